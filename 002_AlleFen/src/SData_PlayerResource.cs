using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// The player's resource counts by resource id, as the resource-point message sends them.
/// </summary>
public class SData_PlayerResource
{
    public enum RESOURCE_DATA_ID
    {
        MONEY = 1,
        VIPMONEY = 2,
        STAMINA = 3,
        EXPLOIT = 4,
        EXP = 5,
        WOOD = 6,
        STONE = 10,
    }

    public bool isInitialize = false;

    public QHDictionary<RESOURCE_DATA_ID, long> resourceList = new QHDictionary<RESOURCE_DATA_ID, long>();

    /// <summary>
    /// Each item replaces the count of its id; ids not in the message keep theirs.
    /// </summary>
    public void SetData(Sm_ResourcePoint data)
    {
        for (int i = 0; i < data.items.Count; i++)
        {
            RESOURCE_DATA_ID id = (RESOURCE_DATA_ID)data.items[i].itemId;
            if (resourceList.ContainsKey(id))
            {
                resourceList[id] = data.items[i].count;
            }
            else
            {
                resourceList.Add(id, data.items[i].count);
            }
        }
        isInitialize = true;
    }

    public int GetResourceNum(RESOURCE_DATA_ID id)
    {
        if (resourceList.ContainsKey(id))
        {
            return (int)resourceList[id];
        }
        return 0;
    }

    public int GetResourceNum(int id)
    {
        return GetResourceNum((RESOURCE_DATA_ID)id);
    }

    /// <summary>
    /// Any of the resource enums (RESOURCE_TYPE, PlayerResourceType, EnumResType, RES_TYPE) by its number.
    /// </summary>
    public int GetResourceNum(System.Enum type)
    {
        return GetResourceNum((RESOURCE_DATA_ID)System.Convert.ToInt32(type));
    }
}
