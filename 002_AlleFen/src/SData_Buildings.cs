/*
 * Keeps every building the server reports, keyed by id. Each message is merged into the existing
 * SData_Building object, so anything holding that object sees the update. The class also answers
 * level lookups by table type or id, and drives all build countdowns through
 * UpDateAllBuildingTime.
 */
using UnityEngine;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

// 建筑列表数据数据
public class SData_Buildings
{
    public bool isInitialize = false;

    public QHDictionary<int, SData_Building> buildingList = new QHDictionary<int, SData_Building>();

    public SData_Buildings()
    {
    }

    public SData_Buildings(Sm_Buildings smdata)
    {
        Set(smdata);
    }

    public void Set(Sm_Buildings smdata)
    {
        for (int i = 0; i < smdata.building.Count; i++)
        {
            AddOrBuilding(smdata.building[i]);
        }

        // isInitialize turns true after the first Set, and nothing here clears it.
        if( !isInitialize)
        {
            isInitialize = true;
        }
    }

    public void AddOrBuilding(Sm_Building smdata)
    {
        // Updating in place rather than replacing keeps the object that the resource data already
        // linked to.
        if (buildingList.ContainsKey(smdata.id))
        {
            buildingList[smdata.id].Set(smdata);
        }
        else
        {
            buildingList.Add(smdata.id ,new SData_Building(smdata) );
        }

    }

    //返回建筑等级  默认本地数据0级；
    public int GetBuildingLevel(BUILDINGTYPE type)
    {
        // Returns the level of the first building in keyList order whose table type matches; 0 if
        // none matches or its table row is missing.
        int level = 0;
        for (int i = 0; i < buildingList.keyList.Count; i++)
        {
            int key = buildingList.keyList[i];
            SData_Building anData = buildingList[key];
            QH_Data_Building anTableData = TableManager.Instance.TableBuilding.GetElement(key);
            if (anTableData != null)
            {
                if (anTableData.Type == (int)type)
                {
                    level = anData.level;
                    break;
                }
            }
        }
        return level;
    }

    /// <summary>
    /// 返回建筑等级  默认本地数据0级；
    /// </summary>
    /// <param name="id">建筑ID</param>
    public int GetBuildingLevelById(int id)
    {
        int level = 0;
        if (buildingList.ContainsKey(id))
        {
            level = buildingList[id].level;
        }
        return level;
    }

    public void UpDateAllBuildingTime()
    {
        QHList<int> keys = buildingList.keyList;
        for (int i = 0; i < keys.Count; i++)
        {
            buildingList[keys[i]].UpDateCdTime();
        }
    }
}
