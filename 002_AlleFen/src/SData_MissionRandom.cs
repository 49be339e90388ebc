/*
 * Holds the player's missions from server Sm_Mission messages, grouped by MissionType, along with
 * per-type refresh flags and completion records. Each Set...Data entry point first calls Init,
 * which creates an empty list and a false flag for every MissionType except NULL. It then turns
 * each message entry into an SData_MissionPojo, sorts every list with RandomCompareSort, and flags
 * open mission windows for a redraw. UI code reads MissionRandomPojoDic and polls
 * GetTypeNeedRefresh, while SetCompleteState keeps completion data separately and raises a
 * notification.
 */
using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;
public class SData_MissionRandom
{
    private bool _isFinalReward = false;

    private List<int> delIds = new QHList<int>();

    /// <summary>
    /// Mission lists per type. After Init every non-NULL type has an entry, which the Set methods
    /// rely on when they index by type.
    /// </summary>
    private QHDictionaryEx<MissionType, List<SData_MissionPojo>> _missionRandomPojoDic = new QHDictionaryEx<MissionType, List<SData_MissionPojo>>();

    /// <summary>
    /// Redraw flags per type. Init sets them all to false, and the Set methods turn on only the
    /// types whose window is open.
    /// </summary>
    private Dictionary<MissionType, bool> _typeNeedRefresh = new Dictionary<MissionType, bool>();

    /// <summary>
    /// Completion record per type, replaced as a whole by SetCompleteState.
    /// </summary>
    public QHDictionary<MissionType, Sm_Mission_Complete> MissionCompleteState = new QHDictionary<MissionType, Sm_Mission_Complete>();
    public SData_MissionRandom() { }

    public QHDictionaryEx<MissionType, List<SData_MissionPojo>> MissionRandomPojoDic { get { return _missionRandomPojoDic; } }

    public bool IsFinalReward {
        get { return _isFinalReward; }
    }

    //首日奖励请求特殊处理 日常任务和通用任务
    public void SetFianlRewardData(Sm_Mission msg) {
        // Init drops all earlier missions, so each message replaces the whole state instead of
        // adding to it.
        Init();
        _isFinalReward = msg.isFinalReward;
        for (int i = 0; i < msg.missionPojosLis.Count; i++) {
            Sm_Mission_Pojos missionPojos = msg.missionPojosLis[i];
            // Types that parse to NULL are skipped. Only the first entry of missionPojoLis
            // supplies the done and needed values, so that list must not be empty.
            MissionType type = (MissionType)EnumUtils<MissionType>.parse(missionPojos.type);
            if (type == MissionType.NULL) {
                continue;
            }
            SData_MissionPojo pojo = new SData_MissionPojo(missionPojos.id, missionPojos.type, missionPojos.missionPojoLis[0].hasDoneValue,
                                                            missionPojos.missionPojoLis[0].allNeedValue, missionPojos.isComplete);
            _missionRandomPojoDic[type].Add(pojo);
        }
        Sortrandom();
        if (UIManager.Instance.IsOpen(UITYPE.MissionOfferReward)) {
            SetTypeNeedRefresh(MissionType.OFFER, true);
        }
    }

    //点击刷新
    public void SetRefreshData(Sm_Mission msg) {
        Init();
        _isFinalReward = msg.isFinalReward;
        for (int i = 0; i < msg.missionPojosLis.Count; i++) {
            Sm_Mission_Pojos missionPojos = msg.missionPojosLis[i];
            MissionType type = (MissionType)EnumUtils<MissionType>.parse(missionPojos.type);
            if (type == MissionType.NULL) {
                continue;
            }
            SData_MissionPojo pojo = new SData_MissionPojo(missionPojos.id, missionPojos.type, missionPojos.missionPojoLis[0].hasDoneValue,
                                                            missionPojos.missionPojoLis[0].allNeedValue, missionPojos.isComplete);
            _missionRandomPojoDic[type].Add(pojo);
        }
        Sortrandom();
        //根据关闭打开状态 设置type类型状态
        if (UIManager.Instance.IsOpen(UITYPE.MissionOfferReward)) {
            SetTypeNeedRefresh(MissionType.OFFER, true);
        }
    }
    //点击领取
    public void SetRewardData(Sm_Mission msg) {
        // This path leaves _isFinalReward unchanged, unlike the other Set methods.
        Init();
        for (int i = 0; i < msg.missionPojosLis.Count; i++) {
            Sm_Mission_Pojos missionPojos = msg.missionPojosLis[i];
            MissionType type = (MissionType)EnumUtils<MissionType>.parse(missionPojos.type);
            if (type == MissionType.NULL) {
                continue;
            }
            SData_MissionPojo pojo = new SData_MissionPojo(missionPojos.id, missionPojos.type, missionPojos.missionPojoLis[0].hasDoneValue,
                                                            missionPojos.missionPojoLis[0].allNeedValue, missionPojos.isComplete);
            // Adding goes through AddMission, so an id repeated within this message replaces its
            // earlier entry; older data was already cleared by Init.
            AddMission(type, pojo);
        }
        Sortrandom();
        //暂时兼容代码
        if (UIManager.Instance.IsOpen(UITYPE.MissionOfferReward)) {
            SetTypeNeedRefresh(MissionType.OFFER, true);
        }
    }
    //登陆同步
    public void SetSynsData(Sm_Mission msg) {
        Init();
        _isFinalReward = msg.isFinalReward;
        for (int i = 0; i < msg.missionPojosLis.Count; i++) {
            Sm_Mission_Pojos missionPojos = msg.missionPojosLis[i];
            MissionType type = (MissionType)EnumUtils<MissionType>.parse(missionPojos.type);
            if (type == MissionType.NULL) {
                continue;
            }
            SData_MissionPojo pojo = new SData_MissionPojo(missionPojos.id, missionPojos.type, missionPojos.missionPojoLis[0].hasDoneValue,
                                                            missionPojos.missionPojoLis[0].allNeedValue, missionPojos.isComplete);
            _missionRandomPojoDic[type].Add(pojo);
        }
        Sortrandom();
        //暂时兼容代码
        if (UIManager.Instance.IsOpen(UITYPE.MissionOfferReward)) {
            SetTypeNeedRefresh(MissionType.OFFER, true);
        }
    }
    //一定要用
    private void Init() {
        // Init must run before filling, because the Set methods index _missionRandomPojoDic[type]
        // directly and would fail on a missing key.
        _missionRandomPojoDic.Clear();
        _typeNeedRefresh.Clear();
        Array list = Enum.GetValues(typeof(MissionType));
        for (int index = 0; index < list.Length; index++) {
            MissionType type = (MissionType)list.GetValue(index);
            if (type == MissionType.NULL) {
                continue;
            }
            _missionRandomPojoDic.Add(type, new List<SData_MissionPojo>());
            _typeNeedRefresh.Add(type, false);
        }
    }

    public void SetCompleteState(Sm_Mission msg) {
        // Replaces all completion records, skipping NULL types, and then notifies listeners
        // through EventManager.
        MissionCompleteState.Clear();
        for (int i = 0; i < msg.complete.Count; i++) {
            Sm_Mission_Complete completeState = msg.complete[i];
            MissionType type = (MissionType)EnumUtils<MissionType>.parse(completeState.ctype);
            if (type == MissionType.NULL) {
                continue;
            }
            MissionCompleteState.Add(type, completeState);
        }
        EventManager.DoNotifyMissionState();
    }



    //登陆的时候用
    public void SetSyncAllData(Sm_Mission msg) {
        Init();
        for (int i = 0; i < msg.missionPojosLis.Count; i++) {
            Sm_Mission_Pojos missionPojos = msg.missionPojosLis[i];
            MissionType type = (MissionType)EnumUtils<MissionType>.parse(missionPojos.type);
            if (type == MissionType.NULL) {
                continue;
            }
            SData_MissionPojo pojo = new SData_MissionPojo(missionPojos.id, missionPojos.type, missionPojos.missionPojoLis[0].hasDoneValue,
                                                            missionPojos.missionPojoLis[0].allNeedValue, missionPojos.isComplete);
            _missionRandomPojoDic[type].Add(pojo);
        }
        Sortrandom();

        // Only the common and daily windows are flagged here, not the offer reward window.
        if (UIManager.Instance.IsOpen(UITYPE.MISSION_COMMON)) {
            SetTypeNeedRefresh(MissionType.COMMON, true);
        }
        if (UIManager.Instance.IsOpen(UITYPE.MISSION_DAILY)) {
            SetTypeNeedRefresh(MissionType.DAILY, true);
        }
    }

    private void AddMission(MissionType type, SData_MissionPojo data) {
        // Unknown types are ignored. A matching id is removed before the new entry is appended, so
        // each id appears at most once per list.
        if (_missionRandomPojoDic.ContainsKey(type)) {
            if (ContainId(type, data.Id)) {
                RemoveMission(type, data.Id);
                _missionRandomPojoDic[type].Add(data);
            }
            else {
                _missionRandomPojoDic[type].Add(data);
            }
        }
    }

    private void RemoveMission(MissionType type, int id) {
        if (_missionRandomPojoDic.ContainsKey(type)) {
            // Only the first pojo with this id is removed, and the break stops the loop right
            // after the list changes.
            for (int i = 0; i < _missionRandomPojoDic[type].Count; i++) {
                SData_MissionPojo pojo = _missionRandomPojoDic[type][i];
                if (pojo.Id == id) {
                    _missionRandomPojoDic[type].Remove(pojo);
                    break;
                }
            }
        }
    }

    private bool ContainId(MissionType type, int id) {
        if (_missionRandomPojoDic.ContainsKey(type)) {
            for (int i = 0; i < _missionRandomPojoDic[type].Count; i++) {
                SData_MissionPojo pojo = _missionRandomPojoDic[type][i];
                if (pojo.Id == id)
                    return true;
            }
        }
        return false;
    }

    public void SetTypeNeedRefresh(MissionType type, bool isNeedRefresh) {
        // The dictionary indexer adds the type when it is absent, so flags can be set even for
        // types Init did not create.
        _typeNeedRefresh[type] = isNeedRefresh;
    }

    public bool GetTypeNeedRefresh(MissionType type) {
        // A type that was never set reads as false.
        if (!_typeNeedRefresh.ContainsKey(type))
            return false;
        return _typeNeedRefresh[type];
    }

    //处理排列
    public void Sortrandom() {
        for (int i = 0; i < _missionRandomPojoDic.Keys.Count; i++) {
            MissionType type = _missionRandomPojoDic.Keys[i];
            if (!_missionRandomPojoDic.ContainsKey(type)) {
                continue;
            }
            List<SData_MissionPojo> listPojo = _missionRandomPojoDic[type];
            listPojo.Sort(RandomCompareSort);
        }
    }

    /// <summary>
    /// Missions missing from TableMissionRandom sort last. Then completed missions come before
    /// incomplete ones, lower SortPriority comes first, and finally lower Id. For example, a
    /// completed mission with priority 5 precedes an incomplete one with priority 1, and two
    /// incomplete missions at priority 2 with ids 30 and 12 sort as 12, then 30.
    /// </summary>
    public int RandomCompareSort(SData_MissionPojo data1, SData_MissionPojo data2) {
        QH_Data_MissionRandom lhs = TableManager.Instance.TableMissionRandom.GetElement(data1.Id);
        QH_Data_MissionRandom rhs = TableManager.Instance.TableMissionRandom.GetElement(data2.Id);
        // A missing row for data1 places it after data2, or counts the two as equal when both rows
        // are missing. Each missing row is logged.
        if (lhs == null) {
            LogManager.Instance.LogError("TableMissionRandom id 不存在" + data1.Id);
            return rhs == null ? 0 : 1;
        }
        if (rhs == null) {
            LogManager.Instance.LogError("TableMissionRandom id 不存在" + data2.Id);
            return -1;
        }

        if (data1.IsComplete && !data2.IsComplete) {
            return -1;
        }
        if (!data1.IsComplete && data2.IsComplete) {
            return 1;
        }

        if (lhs.SortPriority < rhs.SortPriority) {
            return -1;
        }
        if (lhs.SortPriority > rhs.SortPriority) {
            return 1;
        }

        if (data1.Id < data2.Id) {
            return -1;
        }
        if (data1.Id > data2.Id) {
            return 1;
        }
        return 0;
    }
}
