/*
 * Stores the storehouse's stone, wood and money capacities, overwritten together by SetData from
 * the server storehouse message.
 */
using UnityEngine;
using soldaNia.mProject.gameServer.protos;
//资源库数据
public class SData_BuildingStoreHouse
{
    //资源库的最大储存量
    public long maxStoneNum;
    public long maxWoodNum;
    public long maxMoneyNum;

    public void SetData(Sm_Storehouse data)
    {
        maxStoneNum = data.storehousePojo.stone;
        maxWoodNum = data.storehousePojo.wood;
        maxMoneyNum = data.storehousePojo.money;
    }
}
