/*
 * Client controller for the league boss feature. Each request method shows a connecting prompt,
 * stores an optional callback under the action it waits for, and sends a boss sub-message wrapped
 * in a league message through GameClient. Replies arrive in OnReceiveMessage, which dispatches on
 * the action to a handler. The handler copies the reply into DataManager's league boss data,
 * recomputes the hint flag where relevant, and runs the callbacks for that action. Callbacks are
 * grouped per action in _eventDict, so one reply runs every callback waiting on that action.
 */
using soldaNia.mProject.gameServer.protos;
using System;
using System.Collections.Generic;

public class Net_ConsortiaBossCtrl
{
    /// <summary>
    /// Shared by NetworkingStart and NetworkingEnd, so every request and reply add and remove the
    /// same connecting prompt.
    /// </summary>
    private const string connectingPromptKey = "ConsortiaBoss";

    /// <summary>
    /// Callback lists keyed by server action value. A list is created on the first registration for
    /// its action and kept for the controller's lifetime.
    /// </summary>
    private Dictionary<int, List<EventDelegate>> _eventDict = new Dictionary<int, List<EventDelegate>>();

    public Net_ConsortiaBossCtrl()
    {
    }

    /// <summary>
    /// Entry point for all boss replies; any action not listed falls through to the common steps
    /// after the switch. The prompt is removed after dispatch, including for SYNC_HINT_POINT, whose
    /// handler does not remove it itself.
    /// </summary>
    public void OnReceiveMessage(Sm_Consortia_Boss msg)
    {
        switch (msg.action)
        {
            case Sm_Consortia_Boss.Action.SYNC:
                OnSync(msg);
                break;

            case Sm_Consortia_Boss.Action.OPEN:
                OnOpenBoss(msg);
                break;

            case Sm_Consortia_Boss.Action.SYNC_WEEK_RANK:
                OnSyncWeekRank(msg);
                break;

            case Sm_Consortia_Boss.Action.REVIVE:
                OnRevive(msg);
                break;

            case Sm_Consortia_Boss.Action.REVIVE_BY_VIP_MONEY:
                OnReviveByVipMoney(msg);
                break;

            case Sm_Consortia_Boss.Action.RECEIVE_BONUS:
                OnReceiveBonus(msg);
                break;

            case Sm_Consortia_Boss.Action.FIGHT_START:
                OnFightStart(msg);
                break;

            case Sm_Consortia_Boss.Action.FIGHT_RESULT:
                OnFightResult(msg);
                break;

            case Sm_Consortia_Boss.Action.SYNC_BOSS_LIST:
                OnSyncBossList(msg);
                break;

            case Sm_Consortia_Boss.Action.SYNC_HINT_POINT:
                OnSyncHintPoint(msg);
                break;
        }

        NetworkingEnd();

        // Callbacks have already run by this point. OnSync and OnSyncWeekRank store reply data
        // without checking resultCode, while the other data-changing handlers store it only on
        // ErrorCode.OK.
        if (msg.resultCode != 0)
        {
            LogManager.Instance.LogError("Sm_Consortia_Boss result error. code: " + msg.resultCode);
            UIManager.Instance.PushPrompt("Error. code: " + msg.resultCode);
        }
    }

    /// <summary>
    /// Every request method follows the same order: show the prompt, register the callback, then
    /// send. A null callback is ignored, but the request is still sent.
    /// </summary>
    public void Sync(EventDelegate dele)
    {
        NetworkingStart();
        RegisterDelegate((int)Sm_Consortia_Boss.Action.SYNC, dele);

        var boss = new Cm_Consortia_Boss();
        boss.action = Cm_Consortia_Boss.Action.SYNC;
        SendBossMessage(boss);
    }

    /// <summary>
    /// bossLevelId selects the level to open. On success, the boss list in the reply replaces the
    /// stored list.
    /// </summary>
    public void OpenBoss(int bossLevelId, EventDelegate dele)
    {
        NetworkingStart();
        RegisterDelegate((int)Sm_Consortia_Boss.Action.OPEN, dele);

        var boss = new Cm_Consortia_Boss();
        boss.action = Cm_Consortia_Boss.Action.OPEN;
        boss.bossLevelId = bossLevelId;
        SendBossMessage(boss);
    }

    public void SyncWeekRank(EventDelegate dele)
    {
        NetworkingStart();
        RegisterDelegate((int)Sm_Consortia_Boss.Action.SYNC_WEEK_RANK, dele);

        var boss = new Cm_Consortia_Boss();
        boss.action = Cm_Consortia_Boss.Action.SYNC_WEEK_RANK;
        SendBossMessage(boss);
    }

    public void Revive(EventDelegate dele)
    {
        NetworkingStart();
        RegisterDelegate((int)Sm_Consortia_Boss.Action.REVIVE, dele);

        var boss = new Cm_Consortia_Boss();
        boss.action = Cm_Consortia_Boss.Action.REVIVE;
        SendBossMessage(boss);
    }

    public void ReviveByVipMoney(EventDelegate dele)
    {
        NetworkingStart();
        RegisterDelegate((int)Sm_Consortia_Boss.Action.REVIVE_BY_VIP_MONEY, dele);

        var boss = new Cm_Consortia_Boss();
        boss.action = Cm_Consortia_Boss.Action.REVIVE_BY_VIP_MONEY;
        SendBossMessage(boss);
    }

    /// <summary>
    /// Names the bonus by level id and bonus id. On success, the personal info in the reply,
    /// including the received bonus ids, replaces the stored info.
    /// </summary>
    public void ReceiveBonus(int bossLevelId, int bonusId, EventDelegate dele)
    {
        NetworkingStart();
        RegisterDelegate((int)Sm_Consortia_Boss.Action.RECEIVE_BONUS, dele);

        var boss = new Cm_Consortia_Boss();
        boss.action = Cm_Consortia_Boss.Action.RECEIVE_BONUS;
        boss.bossLevelId = bossLevelId;
        boss.bossBonusId = bonusId;
        SendBossMessage(boss);
    }

    public void SendFightStart(int bossLevelId, int bossId, EventDelegate dele)
    {
        NetworkingStart();
        RegisterDelegate((int)Sm_Consortia_Boss.Action.FIGHT_START, dele);

        var boss = new Cm_Consortia_Boss();
        boss.action = Cm_Consortia_Boss.Action.FIGHT_START;
        boss.bossLevelId = bossLevelId;
        boss.bossId = bossId;
        SendBossMessage(boss);
    }

    /// <summary>
    /// Reports a finished fight: the dead hero ids are appended to the proto list along with the
    /// damage dealt and the boss hp left. The callback given here must have at least three
    /// parameters, because OnFightResult writes damageMoney into its third one.
    /// </summary>
    public void SendFightResult(int bossLevelId, int bossId, List<int> deadHeroesId, int bossDamage, int bossHp, EventDelegate dele)
    {
        NetworkingStart();
        RegisterDelegate((int)Sm_Consortia_Boss.Action.FIGHT_RESULT, dele);

        var boss = new Cm_Consortia_Boss();
        boss.action = Cm_Consortia_Boss.Action.FIGHT_RESULT;
        boss.bossLevelId = bossLevelId;
        boss.bossId = bossId;
        boss.deadHeroesId.AddRange(deadHeroesId);
        boss.bossDamage = bossDamage;
        boss.bossHp = bossHp;
        SendBossMessage(boss);
    }

    public void SyncBossList(int bossLevelId, EventDelegate dele)
    {
        NetworkingStart();
        RegisterDelegate((int)Sm_Consortia_Boss.Action.SYNC_BOSS_LIST, dele);

        var boss = new Cm_Consortia_Boss();
        boss.action = Cm_Consortia_Boss.Action.SYNC_BOSS_LIST;
        boss.bossLevelId = bossLevelId;
        SendBossMessage(boss);
    }

    /// <summary>
    /// Every boss request travels inside a league message whose action is BOSS.
    /// </summary>
    private void SendBossMessage(Cm_Consortia_Boss bossMsg)
    {
        NCMLeague request = new NCMLeague();
        request.msg.action = Cm_Consortia.Action.BOSS;
        request.msg.boss = bossMsg;
        GameClient.Instance.SendMessage(request);
    }

    /// <summary>
    /// A bossLevelId of 0 resets the boss list, the ranking and the personal info to empty values,
    /// which makes UpdateHintPoint set the hint to false. Any other level rebuilds all three from
    /// the reply.
    /// </summary>
    private void OnSync(Sm_Consortia_Boss msg)
    {
        NetworkingEnd();

        var boss = DataManager.Instance.data_League.boss;
        boss.bossLevelId = msg.bossLevelId;

        if (msg.bossLevelId == 0)
        {
            boss.bossList = new SData_League_Boss.BossInfo[0];
            boss.curRankList = new SData_League_Boss.RankInfo[0];
            boss.myInfo = new SData_League_Boss.MyInfo();
        }
        else
        {
            boss.bossList = MakeBossList(msg);
            boss.curRankList = MakeRankList(msg.curRankList);
            boss.myInfo = MakeMyInfo(msg);
        }

        UpdateHintPoint();
        ExecuteDelegate((int)Sm_Consortia_Boss.Action.SYNC);
    }

    private void OnOpenBoss(Sm_Consortia_Boss msg)
    {
        NetworkingEnd();

        if (msg.resultCode == (int)ErrorCode.OK)
        {
            var boss = DataManager.Instance.data_League.boss;
            boss.bossList = MakeBossList(msg);
        }

        UpdateHintPoint();
        ExecuteDelegate((int)Sm_Consortia_Boss.Action.OPEN);
    }

    /// <summary>
    /// The week ranking is stored without checking resultCode and is sorted by damage like the
    /// current ranking.
    /// </summary>
    private void OnSyncWeekRank(Sm_Consortia_Boss msg)
    {
        NetworkingEnd();

        var boss = DataManager.Instance.data_League.boss;
        boss.weekRankList = MakeRankList(msg.weekRankList);

        ExecuteDelegate((int)Sm_Consortia_Boss.Action.SYNC_WEEK_RANK);
    }

    /// <summary>
    /// Both revive replies replace only the personal info, which holds the remaining revive count.
    /// </summary>
    private void OnRevive(Sm_Consortia_Boss msg)
    {
        NetworkingEnd();

        if (msg.resultCode == (int)ErrorCode.OK)
        {
            var boss = DataManager.Instance.data_League.boss;
            boss.myInfo = MakeMyInfo(msg);
        }

        ExecuteDelegate((int)Sm_Consortia_Boss.Action.REVIVE);
    }

    private void OnReviveByVipMoney(Sm_Consortia_Boss msg)
    {
        NetworkingEnd();

        if (msg.resultCode == (int)ErrorCode.OK)
        {
            var boss = DataManager.Instance.data_League.boss;
            boss.myInfo = MakeMyInfo(msg);
        }

        ExecuteDelegate((int)Sm_Consortia_Boss.Action.REVIVE_BY_VIP_MONEY);
    }

    private void OnReceiveBonus(Sm_Consortia_Boss msg)
    {
        NetworkingEnd();

        if (msg.resultCode == (int)ErrorCode.OK)
        {
            var boss = DataManager.Instance.data_League.boss;
            boss.myInfo = MakeMyInfo(msg);
        }

        UpdateHintPoint();
        ExecuteDelegate((int)Sm_Consortia_Boss.Action.RECEIVE_BONUS);
    }

    private void OnFightStart(Sm_Consortia_Boss msg)
    {
        NetworkingEnd();

        if (msg.resultCode == (int)ErrorCode.OK)
        {
            var boss = DataManager.Instance.data_League.boss;
            boss.bossList = MakeBossList(msg);
        }

        ExecuteDelegate((int)Sm_Consortia_Boss.Action.FIGHT_START);
    }

    private void OnFightResult(Sm_Consortia_Boss msg)
    {
        NetworkingEnd();

        if (msg.resultCode == (int)ErrorCode.OK)
        {
            var boss = DataManager.Instance.data_League.boss;
            boss.bossList = MakeBossList(msg);
            boss.curRankList = MakeRankList(msg.curRankList);
            boss.myInfo = MakeMyInfo(msg);
        }

        int action = (int)Sm_Consortia_Boss.Action.FIGHT_RESULT;
        if (_eventDict.ContainsKey(action))
        {
            // Writes damageMoney into the third parameter of every waiting callback before they
            // run. Each of those callbacks must therefore have at least three parameters.
            _eventDict[action].ForEach(dele => dele.parameters[2].value = msg.damageMoney);
        }

        ExecuteDelegate((int)Sm_Consortia_Boss.Action.FIGHT_RESULT);
    }

    private void OnSyncBossList(Sm_Consortia_Boss msg)
    {
        NetworkingEnd();

        if (msg.resultCode == (int)ErrorCode.OK)
        {
            var boss = DataManager.Instance.data_League.boss;
            boss.bossList = MakeBossList(msg);
        }

        UpdateHintPoint();
        ExecuteDelegate((int)Sm_Consortia_Boss.Action.SYNC_BOSS_LIST);
    }

    /// <summary>
    /// Takes the hint flag straight from the server without recomputing it; OnReceiveMessage
    /// removes the prompt afterwards.
    /// </summary>
    private void OnSyncHintPoint(Sm_Consortia_Boss msg)
    {
        var boss = DataManager.Instance.data_League.boss;
        boss.hintPoint = msg.hintPoint;
    }

    /// <summary>
    /// Copies only the id and hp of each boss, in reply order. An empty reply list gives an empty
    /// array.
    /// </summary>
    private SData_League_Boss.BossInfo[] MakeBossList(Sm_Consortia_Boss msg)
    {
        SData_League_Boss.BossInfo[] bossList = new SData_League_Boss.BossInfo[msg.bossList.Count];
        for (int i = 0; i < bossList.Length; i++)
        {
            bossList[i] = new SData_League_Boss.BossInfo()
            {
                bossId = msg.bossList[i].bossId,
                bossHp = msg.bossList[i].bossHp
            };
        }

        return bossList;
    }

    /// <summary>
    /// Sorts the source list in place, highest damage first, then copies each name and damage.
    /// Example: for l with 50 and r with 80, diff is 30, so the comparator returns 1 and the 80
    /// entry goes first. List.Sort is not stable, so entries with equal damage can come out in
    /// either order.
    /// </summary>
    private SData_League_Boss.RankInfo[] MakeRankList(List<Sm_Consortia_Boss_RankInfo> src)
    {
        src.Sort(
            delegate (Sm_Consortia_Boss_RankInfo l, Sm_Consortia_Boss_RankInfo r)
            {
                var diff = r.damage - l.damage;
                return diff == 0 ? 0 : (diff < 0 ? -1 : 1);
            }
        );

        var rankList = new SData_League_Boss.RankInfo[src.Count];
        for (int i = 0; i < rankList.Length; i++)
        {
            rankList[i] = new SData_League_Boss.RankInfo()
            {
                playerName = CommonVariable.GetStringByBuffer(src[i].playerName),
                damage = src[i].damage
            };
        }

        return rankList;
    }

    /// <summary>
    /// Copies the revive count and turns the received bonus ids and dead hero ids into arrays.
    /// </summary>
    private SData_League_Boss.MyInfo MakeMyInfo(Sm_Consortia_Boss msg)
    {
        return new SData_League_Boss.MyInfo()
        {
            remainReviveTimes = msg.myInfo.remainReviveTimes,
            receivedBonusIdList = msg.myInfo.receivedBonusIdList.ToArray(),
            deadHeroIdList = msg.myInfo.deadHeroIdList.ToArray()
        };
    }

    private void NetworkingStart()
    {
        NetPromptManager.Instance.AddConnectingPrompt(connectingPromptKey);
    }

    private void NetworkingEnd()
    {
        NetPromptManager.Instance.RemoveConnectingPrompt(connectingPromptKey);
    }

    private void RegisterDelegate(int action, EventDelegate dele)
    {
        RegisterDelegate(action, dele, true);
    }

    /// <summary>
    /// Null callbacks are ignored, and an action's list is created on first use. The oneShot flag
    /// is passed to EventDelegate.Add; the two-argument overload always passes true.
    /// </summary>
    private void RegisterDelegate(int action, EventDelegate dele, bool oneShot)
    {
        if (dele == null)
        {
            return;
        }

        if (_eventDict.ContainsKey(action))
        {
            EventDelegate.Add(_eventDict[action], dele, oneShot);
        }
        else
        {
            List<EventDelegate> delegateList = new List<EventDelegate>();
            EventDelegate.Add(delegateList, dele, oneShot);
            _eventDict.Add(action, delegateList);
        }
    }

    private void UnregisterDelegate(int action, EventDelegate dele)
    {
        if (dele == null)
        {
            return;
        }

        if (_eventDict.ContainsKey(action))
        {
            EventDelegate.Remove(_eventDict[action], dele);
        }
    }

    /// <summary>
    /// Runs the callbacks stored for the action. An action with no registrations does nothing.
    /// </summary>
    private void ExecuteDelegate(int action)
    {
        if (_eventDict.ContainsKey(action))
        {
            EventDelegate.Execute(_eventDict[action]);
        }
    }

    /// <summary>
    /// Recomputes the hint. It is false when no level is open or the boss list is empty. It is true
    /// if any boss has hp above 0 or fewer bonuses were received than there are bosses, and false
    /// otherwise. Example: three bosses all at 0 hp with two bonus ids received gives true; with
    /// three received it gives false.
    /// </summary>
    private void UpdateHintPoint()
    {
        var boss = DataManager.Instance.data_League.boss;

        if (boss.bossLevelId == 0)
        {
            boss.hintPoint = false;
            return;
        }

        if (boss.bossList == null || boss.bossList.Length == 0)
        {
            LogManager.Instance.LogError("bossList is null.");
            boss.hintPoint = false;
            return;
        }

        for (int i = 0; i < boss.bossList.Length; i++)
        {
            if (boss.bossList[i].bossHp > 0)
            {
                boss.hintPoint = true;
                return;
            }
        }

        // A null received list counts as nothing received, so the hint is turned on.
        if (boss.myInfo.receivedBonusIdList == null)
        {
            boss.hintPoint = true;
            return;
        }

        if (boss.myInfo.receivedBonusIdList.Length < boss.bossList.Length)
        {
            boss.hintPoint = true;
            return;
        }

        boss.hintPoint = false;
    }
}
