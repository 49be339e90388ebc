/*
 * Tracks production figures for resource buildings, one BuildingResourceUnit per building id.
 * Building messages reach OnReceiveBuildingInfo, which only serves residence, gold mine and lumber
 * table types; it creates or reuses the unit and derives the per-tick output and storage cap from
 * the building's level. Residence and sawmill messages reach the OnReceiveResourceInfo overloads,
 * which record the stored amount and timing and flag the matching main-city building script to
 * redraw. Either path may create a unit first, so a unit can exist before its building data is
 * linked.
 */
using UnityEngine;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

//建筑资源管理
public class SData_BuildingResource
{
    /// <summary>
    /// Keyed by building id; keyList gives the order GetResourceProduceSpeed walks.
    /// </summary>
    protected QHDictionary<int, BuildingResourceUnit> buildingResourceList = new QHDictionary<int, BuildingResourceUnit>();

    public void OnReceiveBuildingInfo(SData_Building buildingInfo)
    {
        BuildingResourceUnit anUnit = null;
        int id = buildingInfo.id;

        int type = TableManager.Instance.TableBuilding.GetElement(id).Type;
        // Other building types get no unit from this method.
        if (type != (int)BUILDINGTYPE.RESIDENCE && type != (int)BUILDINGTYPE.GOLDMINE && type != (int)BUILDINGTYPE.LUMBER)
        {
            return;
        }

        if (buildingResourceList.ContainsKey(id))
        {
            anUnit = buildingResourceList[id];
        }
        else
        {
            anUnit = new BuildingResourceUnit();
            buildingResourceList.Add(buildingInfo.id, anUnit);
        }

        // The unit keeps this same SData_Building object, so later in-place updates to it are seen
        // by GetProduceSpeedHour.
        anUnit.SetBuildingInfo(buildingInfo);
    }

    public void OnReceiveResourceInfo(Sm_Residences data)
    {
        BuildingResourceUnit anUnit = null;
        for (int i = 0; i < data.residencePojo.Count; i++)
        {
            Sm_ResidencePojo infoData = data.residencePojo[i];
            if (buildingResourceList.ContainsKey(infoData.buildingId))
            {
                anUnit = buildingResourceList[infoData.buildingId];
            }
            else
            {
                anUnit = new BuildingResourceUnit();
                buildingResourceList.Add(infoData.buildingId, anUnit);
            }
            anUnit.SetResourceInfo(infoData);
        }
    }

    public void OnReceiveResourceInfo(Sm_Sawmills data)
    {
        BuildingResourceUnit anUnit = null;
        for (int i = 0; i < data.sawmillPojo.Count; i++)
        {
            Sm_SawmillPojo infoData = data.sawmillPojo[i];
            if (buildingResourceList.ContainsKey(infoData.buildingId))
            {
                anUnit = buildingResourceList[infoData.buildingId];
            }
            else
            {
                anUnit = new BuildingResourceUnit();
                buildingResourceList.Add(infoData.buildingId, anUnit);
            }
            anUnit.SetResourceInfo(infoData);
        }
    }

    public BuildingResourceUnit GetBuildingResourceUnit(int id)
    {
        if (buildingResourceList.ContainsKey(id))
        {
            return buildingResourceList[id];
        }
        return null;
    }

    /// <summary>
    /// Sums the hourly rate of every unit whose resourceType equals type; returns 0 when none
    /// match.
    /// </summary>
    public int GetResourceProduceSpeed(int type)
    {
        int totalProduceSpeed = 0;
        for (int i = 0; i < buildingResourceList.keyList.Count; i++)
        {
            int index = buildingResourceList.keyList[i];
            BuildingResourceUnit anUnit = buildingResourceList[index];
            if (anUnit.resourceType == type)
            {
                totalProduceSpeed += anUnit.GetProduceSpeedHour();
            }
        }
        return totalProduceSpeed;
    }
}


public class BuildingResourceUnit
{
    protected SData_Building mBuildingData = null;

    public int resourceType = 0;
    public int produceSpeed = 0;
    public int maxStoreValue = 0;
    public int mStoreResource = 0;
    public int mRefreshTime = 0;
    public int mDelayTime = 0;

    public float setTime = 0;

    public BuildingResourceUnit()
    {
        // The tick length comes from row 1 of the resource config table and feeds both the delay
        // and the per-tick rate.
        mRefreshTime = TableManager.Instance.TableResourceConfig.GetElement(1).ProduceTimeUnit;
    }

    public void SetBuildingInfo(SData_Building data)
    {
        mBuildingData = data;

        RefreshProduceInfo();
    }

    public void SetResourceInfo(Sm_ResidencePojo data)
    {
        mStoreResource = data.unrevenueResourceNum;
        // For example, a tick of 60 and unrevenueTimes 20 give mDelayTime 40; setTime records when
        // these values arrived.
        mDelayTime = mRefreshTime - data.unrevenueTimes;
        setTime = Time.realtimeSinceStartup;

        // The building's script is flagged to refresh its resource display only in the main city
        // scene with a live scene object.
        if (SceneManager.Instance.currentScene == SCENETYPE.MAINCITY && SceneManager.Instance.sceneAIObject != null)
        {
            CityResourceBuilding mScript = (CityResourceBuilding)SceneManager.Instance.sceneAIObject.GetComponent<SceneCityMain>().GetBuildingScript(data.buildingId);
            if (mScript != null)
            {
                mScript.isNeedUpdateResource = true;
            }
        }
    }

    public void SetResourceInfo(Sm_SawmillPojo data)
    {
        mStoreResource = data.unrevenueResourceNum;
        mDelayTime = mRefreshTime - data.unrevenueTimes;
        setTime = Time.realtimeSinceStartup;

        if (SceneManager.Instance.currentScene == SCENETYPE.MAINCITY && SceneManager.Instance.sceneAIObject != null)
        {
            CityResourceBuilding mScript = (CityResourceBuilding)SceneManager.Instance.sceneAIObject.GetComponent<SceneCityMain>().GetBuildingScript(data.buildingId);
            if (mScript != null)
            {
                mScript.isNeedUpdateResource = true;
            }
        }
    }

    protected void RefreshProduceInfo()
    {
        QH_Data_Building aTableData = TableManager.Instance.CheckTableBuilding.GetElement(mBuildingData.id);
        resourceType = aTableData.Type;
        QH_Data_ResourceProduce resourceProduce = TableManager.Instance.TableResourceProduce.GetElement(resourceType);

        //根据等级寻找表格数据值
        int totalProduceSpeedHour = GetProduceSpeedHour();
        // Splits the hourly rate into ticks per hour: 600 per hour with mRefreshTime 60 gives 600
        // / floor(3600 / 60) = 10 per tick.
        produceSpeed = totalProduceSpeedHour / Mathf.FloorToInt(3600.0f / mRefreshTime);

        int maxValue = 0;
        // Table entries are (level threshold, value) pairs read in order. The value of the last
        // threshold at or below the level wins, and the scan stops at the first higher threshold.
        // For example, (1,100),(5,500),(10,1000) at level 7 gives 500, and a level below the first
        // threshold gives 0.
        for (int i = 0; i < resourceProduce.Maxstorage.Count; ++i)
        {
            if (mBuildingData.level >= resourceProduce.Maxstorage[i].field1)
            {
                maxValue = resourceProduce.Maxstorage[i].field2;
            }
            else
            {
                break;
            }
        }
        maxStoreValue = maxValue;
    }

    /// <summary>
    /// Uses the same threshold scan as the storage cap, over ProductionSpeed, based on resourceType
    /// and the linked building's level.
    /// </summary>
    public int GetProduceSpeedHour()
    {
        QH_Data_ResourceProduce resourceProduce = TableManager.Instance.TableResourceProduce.GetElement(resourceType);
        int totalProduceSpeedHour = 0;
        for (int i = 0; i < resourceProduce.ProductionSpeed.Count; ++i)
        {
            if (mBuildingData.level >= resourceProduce.ProductionSpeed[i].field1)
            {
                totalProduceSpeedHour = resourceProduce.ProductionSpeed[i].field2;
            }
            else
            {
                break;
            }
        }
        return totalProduceSpeedHour;
    }
}
