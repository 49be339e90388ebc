/*
 * Holds one building's client-side state and runs its build countdown. Set copies a server
 * building message, restarts the timer when the status is BUILDING, and hands itself to the
 * building-resource data's OnReceiveBuildingInfo. UpDateCdTime, called repeatedly, recomputes the
 * seconds left and asks the server once to end the countdown.
 */
using UnityEngine;
using soldaNia.mProject.gameServer.protos;

//建筑数据
public class SData_Building
{
    //建筑唯一ID
    public int id;
    //等级
    public int level;
    //当前状态
    public Sm_Building.Status status;
    //建筑冷却时间
    public int buildTime;
    //冷却开始时间
    public float setTime;
    //剩余时间
    public int lastTime;
    //是否请求过cd结束
    private bool isRequestCdOver = false;

    public SData_Building()
    {

    }

    public SData_Building(Sm_Building smdata)
    {
        Set(smdata);
    }

    public void Set(Sm_Building smdata)
    {
        id = smdata.id;
        level = smdata.level;
        status = smdata.status;
        if (status == Sm_Building.Status.BUILDING)
        {
            buildTime = smdata.timeNeed;
            // setTime is stamped just before lastTime is derived, so lastTime starts at buildTime
            // (for example 120); clearing the flag lets this new build request again.
            setTime = Time.realtimeSinceStartup;
            lastTime = Mathf.FloorToInt(buildTime - (Time.realtimeSinceStartup - setTime));
            isRequestCdOver = false;
        }

        DataManager.Instance.data_buildingResource.OnReceiveBuildingInfo(this);
    }

    /// <summary>
    /// 更新时间  用于cd显示
    /// </summary>
    public void UpDateCdTime()
    {
        if (isRequestCdOver)
        {
            return;
        }
        if (status == Sm_Building.Status.BUILDING)
        {
            lastTime = Mathf.FloorToInt(buildTime - (Time.realtimeSinceStartup - setTime));
            // This fires once less than a second remains: buildTime 60 with 59.4 s elapsed gives
            // floor(0.6) = 0.
            if (lastTime <= 0)
            {
                isRequestCdOver = true;
                //请求cd清0
                GGameMsgProcess.Instance.RequestBuildCdOver(id);
            }
        }
    }
}
