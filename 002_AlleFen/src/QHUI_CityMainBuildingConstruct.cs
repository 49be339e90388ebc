/*
 * Shows a construction countdown over a city building, with the remaining seconds, a progress bar
 * and the cost to clear the cooldown. Each frame it moves to the building's screen position.
 * SetData stores the building script and calls Refresh, which finds the cameras, works out the
 * remaining time and activates the object; Update does nothing until then. Drags on the overlay
 * are passed to the city scene's tap handler so the map can still be dragged through it.
 */
using UnityEngine;

/// <summary>
///  建筑建造进度界面
/// </summary>
public class QHUI_CityMainBuildingConstruct : UIBase
{

    public UILabel labelCD;                     // CD时间
    public UILabel labelNeedVip;                // 立刻完成花费
    public UIButton buttonSpeedUp;              // 加速按钮
    public UISlider sliderTime;                 // 进度条

    protected CityBuilding mBuildingScript;     // 建筑脚本
    protected Camera mCamera;                   // 摄像机
    protected Camera mUICamera;                 // UI摄像机
    protected int mCDTime;                      // 剩余时间
    protected int mMaxCdTime;                   // 最大时间
    protected float deltaTime;                  // 误差时间

    public SceneCityMain cityMain;    //小地图拖动功能
    
    public override void OnStart()
    {
        cityMain = GameObject.FindObjectOfType<SceneCityMain>();
        base.OnStart();
    }

    public override void OnEnable()
    {
        GGameMsgProcess.Instance.AddMsgNotify((ushort)GMessageDefine.MsgTypeGameServer.SM_BUILDINGS, OnReceiveBuildingInfo);
        base.OnEnable();
    }

    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify((ushort)GMessageDefine.MsgTypeGameServer.SM_BUILDINGS, OnReceiveBuildingInfo);
        base.OnDisable();
    }

    void Update()
    {
        // mCamera is set only in Refresh, so the countdown and positioning wait for SetData.
        if (mCamera == null)
        {
            return;
        }
        deltaTime += Time.deltaTime;
        if (deltaTime > 1f)
        {
            // Once per second, one second is taken off the count and the label and bar are
            // redrawn. At 0 the count stays where it is.
            if (mCDTime > 0)
            {
                deltaTime -= 1;
                --mCDTime;
                SetTime();
                sliderTime.value = (mMaxCdTime - mCDTime) / (float)mMaxCdTime;
            }
        }
        SetSelfPosition();
    }

    public void SetData(CityBuilding script)
    {
        mBuildingScript = script;
        Refresh();
    }

    public override void Refresh()
    {
        if (mCamera == null)
        {
            mCamera = SceneManager.Instance.sceneAIObject.GetComponent<SceneCityMain>().mCityCameraPath.mainItem.FindChild("MainCamera").GetComponent<Camera>();
        }
        if (mUICamera == null)
        {
            mUICamera = UIManager.Instance.GetUICamera();
        }

        // Remaining time is buildTime minus the real time elapsed since setTime, rounded down and
        // clamped at 0. For example, buildTime 300, setTime 100 and a clock of 160.5 give 239.
        mCDTime = Mathf.FloorToInt(mBuildingScript.mSMData.buildTime - (Time.realtimeSinceStartup - mBuildingScript.mSMData.setTime));
        if (mCDTime < 0)
        {
            mCDTime = 0;
        }
        int level = 0;
        if (mBuildingScript.mSMData != null)
        {
            level = mBuildingScript.mSMData.level;
        }
        // The full duration is Cost_Time at the current level, and the bar shows the elapsed
        // share. A duration of 300 with 239 left gives 61 / 300 ≈ 0.20.
        mMaxCdTime = mBuildingScript.mData.Cost_Time[level];
        SetSelfPosition();
        SetTime();
        sliderTime.value = (mMaxCdTime - mCDTime) / (float)mMaxCdTime;
        Int2 data = TableManager.Instance.TableClearCdConfig.GetElement(1).Building_CostVIPMoney;
        // The clear cost uses the same formula as the level-up panel, and it is recomputed only in
        // Refresh, not in Update.
        labelNeedVip.text = ((mCDTime / data.field1 + 1) * data.field2).ToString();
        this.gameObject.SetActive(true);
    }

    private void SetSelfPosition()
    {
        Vector3 pos = mCamera.WorldToScreenPoint(mBuildingScript.transform.position);
        // Screen coordinates start at the bottom-left corner, so half the UI camera's pixel size
        // is subtracted to centre the origin. Point (800, 400) on a 1280 × 720 camera becomes
        // (160, 40).
        pos = new Vector3(pos.x - mUICamera.pixelWidth / 2f, pos.y - mUICamera.pixelHeight / 2f, 0);
        this.transform.localPosition = pos;
    }

    private void SetTime()
    {
        int hour = mCDTime / 3600;
        int minute = (mCDTime / 60) % 60;
        int second = mCDTime % 60;
        labelCD.text = string.Format("{0:d2}", hour) + ":" + string.Format("{0:d2}", minute) + ":" + string.Format("{0:d2}", second);
    }

    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.BUILDING_CONSTRUCT);
    }

    public void OnClickSpeedUp()
    {
        Int2 data = TableManager.Instance.TableClearCdConfig.GetElement(1).Building_CostVIPMoney;
        int costMoney = (mCDTime / data.field1 + 1) * data.field2;
        if (costMoney > DataManager.Instance.data_playerResource.GetResourceNum((int)RESOURCE_TYPE.VIPMONEY))
        {
            GameCommon.PushPromptResourceNotEnough((int)RESOURCE_TYPE.VIPMONEY);
        }
        else
        {
            GGameMsgProcess.Instance.RequestClearBuildCd(mBuildingScript.mSMData.id);
        }
        // The window closes whether or not the request was sent.
        UIManager.Instance.CloseUIWindow(UITYPE.BUILDING_CONSTRUCT);
    }

    /// <summary>
    /// 拖动功能是从这里引出到小地图拖动功能，切记。
    /// </summary>
    /// <param name="delta"></param>
    public void OnDrag(Vector2 delta)
    {
        cityMain.mTapScript.OnDrag(delta);
    }
    void OnDragStart()
    {
        cityMain.mTapScript.OnDragStart();
    }
    void OnDragEnd()
    {
        cityMain.mTapScript.OnDragEnd();
    }

    public void OnReceiveBuildingInfo(GTCPMessage message)
    {
    }

}
