/*
 * Shows a scrollable list of the player's unfinished random missions for one mission type, along
 * with a final-reward box and progress counters, and reacts to mission replies from the server. On
 * its first frame, Update converts the inspector integer into the mission type; after that it
 * polls a per-type refresh flag in the shared mission data. A set flag leads to initMission, which
 * recycles existing row widgets through a small pool and builds one row for each unfinished
 * mission. Each row calls OnClickGetReward with its table data, and ShowToaster reads that data
 * when the reward reply arrives.
 */
using UnityEngine;
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;
using AlleFen;

public class QHUI_MissionOfferReward : UIBase {
    public GameObject mission;
    public QH_Grid grid;
    public int missTypeInt;
    public UILabel windowNameLb;
    public GameObject mToaster;
    public UILabel labelDes;
    public UILabel labelTimes;
    public UILabel refreshTime;
    public GameObject rewardBtn;
    public GameObject rewardBox;
    private SData_Mission sData_Mission = null;
    private MissionType missType;
    private bool isInited = false;
    /// <summary>
    /// Pool of hidden row widgets. initMission and OnDisable put rows here, and initMission takes
    /// them back before it instantiates any new ones.
    /// </summary>
    protected QHList<QHUI_MissionRandomItem> missionItemCache = new QHList<QHUI_MissionRandomItem>();
    protected QHList<QHUI_MissionRandomItem> missionItemList = new QHList<QHUI_MissionRandomItem>();
    /// <summary>
    /// Set by a row's reward callback and read by ShowToaster when the reward reply arrives. It
    /// stays null until a row is clicked.
    /// </summary>
    private QH_Data_MissionRandom currentMisson = null;
    /// <summary>
    /// Counts down after each rebuild; a value of 0 means no check is pending.
    /// </summary>
    private float timer = 0;
    protected UIScrollView mScrollView = null;
    /// <summary>
    /// Total missions of the current type and how many of them are complete, recomputed on every
    /// rebuild.
    /// </summary>
    private int AllProgres;
    private int hasProgres;
    protected int RefreshTimeCount;

    public override void OnStart()
    {
        rewardBox.transform.FindChild("Mark").gameObject.SetActive(false);

        mScrollView = grid.transform.parent.GetComponent<UIScrollView>();
        // The mission list can scroll only while the new-player guide reports free time.
        if (NewPlayerGuideManager.Instance.isFreeTime)
        {
            mScrollView.enabled = true;
        }
        else
        {
            mScrollView.enabled = false;
        }
        base.OnStart();
        Refresh();

        windowNameLb.text = LanguageManager.GetValue("RandomTasks.Title");//主界面头显示标题  
        refreshTime.text = LanguageManager.GetValue("RandomTasks.Time");
    }
    private void Update() {
        // The first frame only resolves missType and flags it for refresh, so the list is rebuilt
        // for the right type on the next frame.
        if (!isInited) {
            isInited = true;
            missType = EnumUtils<MissionType>.parse(this.missTypeInt);
            QHUICtrl_Mission.Instance.missionType = missType;
            QHUICtrl_Mission.Instance.SData_mission.SetTypeNeedRefresh(missType, true);
            return;
        }
        // The shared per-type flag is cleared as it is consumed, so each external request causes
        // exactly one rebuild.
        if (QHUICtrl_Mission.Instance.SData_mission.GetTypeNeedRefresh(missType)) {
            QHUICtrl_Mission.Instance.SData_mission.SetTypeNeedRefresh(missType, false);
            needRefresh = true;
        }
        if (this.needRefresh) {
            this.Refresh();
        }
        // Half a second after a rebuild, an empty list pushes a finished prompt for COMMON or
        // DAILY; other types push nothing.
        if (timer > 0) {
            timer -= Time.deltaTime;
            if (timer <= 0) {
                if (sData_Mission.MissionRandomPojoDic[missType].Count == 0) {
                    if (missType == MissionType.COMMON) {
                        UIManager.Instance.PushPrompt(LanguageManager.GetValue("Mission. CommonTasks_Notice_TasksEnd"));
                    }
                    else if (missType == MissionType.DAILY) {
                        UIManager.Instance.PushPrompt(LanguageManager.GetValue("Mission. DailyActivities_Notice_ActivitiesEnd"));
                    }
                }
            }
        }
    }
    public override void Refresh() {
        this.initMission(QHUICtrl_Mission.Instance.SData_mission);
        needRefresh = false;
    }

    /// <summary>
    /// Performs the same rebuild as Refresh under another public name.
    /// </summary>
    public void UpdataFresh() {
        this.initMission(QHUICtrl_Mission.Instance.SData_mission);
        needRefresh = false;
    }
    public void OnClickClose() {
        UIManager.Instance.CloseUIWindow(UITYPE.MissionOfferReward);
    }

    /// <summary>
    /// Uses the mission stored by the last row callback. SendRewardsType 1 shows a text toast; any
    /// other value shows the prop rewards as item toasts.
    /// </summary>
    public void ShowToaster() {
        var toaster = mToaster.GetComponent<QHUI_ToasterManager>();
        if (currentMisson.SendRewardsType == 1) {
            var info = new QHList<string>();
            info.Add(LanguageManager.GetValue("Reward.Text_RewardsSentViaEmails"));
            toaster.SetLabelColor(Color.green);
            toaster.AddStringToaster(info);
        }
        else {
            var info = new QHList<Int2>();
            info.AddRange(currentMisson.PropsRewards);
            toaster.SetLabelColor(Color.green);
            toaster.AddGetItemToster(info);
        }
    }
    public void OnClickFinalReward() {
        QHUICtrl_Mission.Instance.RequestGetFinalRewardRandom();
    }

    public void OnHeadFor() {
    }
    /// <summary>
    /// Items already in the pool are ignored, so one widget can't be handed out twice.
    /// </summary>
    protected void InCache(QHUI_MissionRandomItem item) {
        if (this.missionItemCache.Contains(item)) {
            return;
        }
        this.missionItemCache.Add(item);
        item.gameObject.SetActive(false);
    }
    /// <summary>
    /// Takes the most recently pooled item from the end of the list. It returns null when the pool
    /// is empty, which makes the caller instantiate a new row.
    /// </summary>
    protected QHUI_MissionRandomItem GetItemFromCache() {
        if (this.missionItemCache.Count > 0) {
            var item = this.missionItemCache[this.missionItemCache.Count - 1];
            this.missionItemCache.RemoveAt(this.missionItemCache.Count - 1);
            return item;
        }
        return null;
    }
    public void initMission(SData_Mission sData_Mission) {
        // All current rows go back into the pool first; rows still needed are taken out again
        // below.
        for (int j = 0; j < this.missionItemList.Count; j++)
        {
            if (this.missionItemList[j] != null)
            {
                this.InCache(this.missionItemList[j]);
            }
        }
        this.missionItemList.Clear();

        this.sData_Mission = sData_Mission;
        // With a final reward present but not yet received, the box is clickable and its mark
        // shows. Once received, the box is disabled. With neither flag set, the box keeps its
        // previous state.
        if (sData_Mission.hasFinalReward && !sData_Mission.IsFinalReward)
        {
            this.rewardBox.GetComponent<UIButtonScale>().enabled = true;
            this.rewardBox.GetComponent<UIButtonMessage>().enabled = true;
            this.rewardBox.transform.FindChild("Mark").gameObject.SetActive(true);
        }
        else if (sData_Mission.IsFinalReward)
        {
            this.rewardBox.GetComponent<UIButtonScale>().enabled = false;
            this.rewardBox.GetComponent<UIButtonMessage>().enabled = false;
            this.rewardBox.transform.FindChild("Mark").gameObject.SetActive(false);
        }
       
        if (sData_Mission != null && sData_Mission.MissionRandomPojoDic.ContainsKey(missType)) {
            List<SData_MissionPojo> list = sData_Mission.MissionRandomPojoDic[missType];
            this.AllProgres = list.Count;
            this.hasProgres = 0;
            // Completed missions only raise hasProgres and get no row. For example, 5 missions
            // with 2 complete give AllProgres 5, hasProgres 2 and at most 3 rows.
            for (int i = 0; i < list.Count; i++) {
                
                if (list[i].IsComplete)
                {
                    this.hasProgres += 1;

                    if (this.hasProgres >= this.AllProgres)
                    {
                        this.hasProgres = this.AllProgres;
                    }
                    continue;
                }
                SData_MissionPojo info = list[i];
                int id = info.Id;
                // A mission without a row in the random-mission table gets no row in the list.
                if (TableManager.Instance.TableMissionRandom.Contains(id)) {
                    QH_Data_MissionRandom temp = TableManager.Instance.TableMissionRandom.GetElement(id);
                    QHUI_MissionRandomItem item = this.GetItemFromCache();
                    if (item == null)
                    {
                        GameObject newMission = (GameObject)Instantiate(mission);
                        item = newMission.GetComponent<QHUI_MissionRandomItem>();
                        Common.AddChildToGameObject(grid.gameObject, item.gameObject);
                    }
                    // Names come from the position in the full list, padded to four digits: i = 2
                    // gives Mission_0003. Names therefore skip numbers wherever completed missions
                    // were left out.
                    item.gameObject.name = "Mission_"+string.Format("{0:d4}", i + 1);
                    item.gameObject.SetActive(true);
                    item.setData(info, temp, OnClickGetReward);
                    this.missionItemList.Add(item);
                    info = null;
                }
                
            }

            this.labelTimes.text = sData_Mission.hasDon + "/" + sData_Mission.allDon;
            // Starts the half-second delay that Update checks.
            timer = 0.5f;
        }
        LogManager.Instance.Log("Refresh at {0}", Time.time);
        grid.SetPosition();
        // After a rebuild, the grid is repositioned and the scroll bar value is reset to 0.
        mScrollView.verticalScrollBar.value = 0;
        mScrollView.UpdatePosition();
        // The description is a localized format string filled with allDon.
        labelDes.text = string.Format(LanguageManager.GetValue("RandomTasks.Desc"), sData_Mission.allDon);
    }
    /// <summary>
    /// Passed to every row as its reward callback; it only stores the mission for ShowToaster.
    /// </summary>
    private void OnClickGetReward(QH_Data_MissionRandom mission) {
        currentMisson = mission;
    }

    public override void OnEnable() {
        // Listens for message 211 only while enabled; OnDisable removes the listener.
        GGameMsgProcess.Instance.AddMsgNotify(211, new OnMsgProcess(this.OnReponseMsg));
    }

    public override void OnDisable() {
        // Rows are pooled and hidden on disable, so the next rebuild starts from an empty list.
        for (int i = 0; i < this.missionItemList.Count; i++) {
            if (this.missionItemList[i] != null) {
                this.InCache(this.missionItemList[i]);
            }
        }
        this.missionItemList.Clear();
        GGameMsgProcess.Instance.DeleteMsgNotify(211, new OnMsgProcess(this.OnReponseMsg));
    }


    public void OnReponseMsg(GTCPMessage msg) {
        // An OFFER-type window ignores replies while the MISSION_COMMON window isn't open.
        if (missType == MissionType.OFFER && !UIManager.Instance.IsOpen(UITYPE.MISSION_COMMON)) {
            return;
        }
        NSMMission mMsg = msg as NSMMission;
        // A refresh reply requests a partial resync of mission data. A reward reply shows the
        // toast for the mission stored by the last row click.
        if (mMsg.msg.action == Sm_Mission.Action.RESP_RANDOM_FRESH)
        {
            QHUICtrl_Mission.Instance.RequestSysnPartData();
        }
        else if (mMsg.msg.action == Sm_Mission.Action.RESP_RANDOM_REWADS)
        {
            ShowToaster();
        }
    }
}
