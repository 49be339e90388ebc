/*
 * Builds trial tower requests and sends them to the game server. Each request is a fresh
 * NCMTrialTower whose inner message carries one action plus only the fields that action reads, and
 * every one goes out through Send. The lazily created instance holds no request state, so requests
 * can be made in any order; nothing here waits for a reply. The static price lookup reads only the
 * trial tower market goods table.
 */
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Trial tower requests; the replies are kept in DataManager.data_TrialTower.
/// </summary>
public class QHUICtr_TrialTower
{
    private static QHUICtr_TrialTower _instance = null;
    public static QHUICtr_TrialTower Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new QHUICtr_TrialTower();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Opens the trial tower window with no show effect. The args are ignored, and the null return
    /// gives the caller no coroutine to wait on.
    /// </summary>
    public UnityEngine.Coroutine OpenTrialTower(params object[] args)
    {
        UIManager.Instance.OpenUIWindow(UITYPE.TRIALTOWER, SHOW_EFFECT.NONE);
        return null;
    }

    private void Send(NCMTrialTower msg)
    {
        GameClient.Instance.SendMessage(msg);
    }

    public void RequestSync()
    {
        NCMTrialTower msg = new NCMTrialTower();
        msg.msg.action = Cm_TrialTower.Action.SYNC;
        Send(msg);
    }

    public void RequestReset()
    {
        NCMTrialTower msg = new NCMTrialTower();
        msg.msg.action = Cm_TrialTower.Action.RESET;
        Send(msg);
    }

    public void RequestEnemyInfo(int layerNum, byte[] enemyId, int layerEnemyIdx)
    {
        NCMTrialTower msg = new NCMTrialTower();
        msg.msg.action = Cm_TrialTower.Action.GET_ENEMY_INFO;
        msg.msg.layerNum = layerNum;
        msg.msg.enemyId = enemyId;
        msg.msg.layerEnemyIdx = layerEnemyIdx;
        Send(msg);
    }

    public void RequestGoToBattle(int layerNum, byte[] enemyId, int layerEnemyIdx, List<int> heroIds)
    {
        NCMTrialTower msg = new NCMTrialTower();
        msg.msg.action = Cm_TrialTower.Action.GO_TO_BATTLE;
        msg.msg.layerNum = layerNum;
        msg.msg.enemyId = enemyId;
        msg.msg.layerEnemyIdx = layerEnemyIdx;
        // Appends every given hero id in order to the message's heroId list. A null heroIds would
        // throw here before anything is sent.
        msg.msg.heroId.AddRange(heroIds);
        Send(msg);
    }

    /// <summary>
    /// Reports a battle the client played. The win flag becomes battleResult; the battle sequence
    /// and layer flag pass through unchanged.
    /// </summary>
    public void RequestBattleEnd(bool win, long battleSeq, bool layerFlag)
    {
        NCMTrialTower msg = new NCMTrialTower();
        msg.msg.action = Cm_TrialTower.Action.CLIENT_BATTLE_RESULT;
        msg.msg.battleResult = win;
        msg.msg.battleSeq = battleSeq;
        msg.msg.layerFlag = layerFlag;
        Send(msg);
    }

    public void RequestGetReward(int layerNum)
    {
        NCMTrialTower msg = new NCMTrialTower();
        msg.msg.action = Cm_TrialTower.Action.GET_REWARDS;
        msg.msg.layerNum = layerNum;
        Send(msg);
    }

    public void RequestSyncGoods()
    {
        NCMTrialTower msg = new NCMTrialTower();
        msg.msg.action = Cm_TrialTower.Action.SYNC_GOODS;
        Send(msg);
    }

    public void RequestPointExchange(Sm_TrialTower_Goods goods)
    {
        NCMTrialTower msg = new NCMTrialTower();
        msg.msg.action = Cm_TrialTower.Action.POINTEXCHANGE;
        // The whole goods entry is sent, not just an id, so callers pass the entry as they hold
        // it.
        msg.msg.buyGood = goods;
        Send(msg);
    }

    public void RequestRefreshGoods()
    {
        NCMTrialTower msg = new NCMTrialTower();
        msg.msg.action = Cm_TrialTower.Action.REFRESH_GOODS;
        Send(msg);
    }

    /// <summary>
    /// Price of a goods slot of the market row goodBzId: the fixed entry at idx when it holds the
    /// item, otherwise the first entry of the item (FixedDrop price in field3, Drop in field4);
    /// 0 for an unknown row or item.
    /// </summary>
    public static int GetTowerMarketPrice(int id, int idx, int goodBzId)
    {
        QH_Data_TrialTowerMarketGoods goods = TableManager.Instance.TableTrialTowerMarketGoods.GetElement(goodBzId);
        if (goods == null)
        {
            return 0;
        }
        // An entry at idx for the same item takes priority over an earlier FixedDrop match.
        // Example: with FixedDrop items [7, 9, 7], id 7 and idx 2, this returns entry 2's field3,
        // not entry 0's.
        if (idx >= 0 && idx < goods.FixedDrop.Count && goods.FixedDrop[idx].field1 == id)
        {
            return goods.FixedDrop[idx].field3;
        }
        // This fallback runs when idx is out of range or names another item. It takes the first
        // FixedDrop match and only then searches Drop, whose price sits in field4.
        for (int i = 0; i < goods.FixedDrop.Count; i++)
        {
            if (goods.FixedDrop[i].field1 == id)
            {
                return goods.FixedDrop[i].field3;
            }
        }
        for (int i = 0; i < goods.Drop.Count; i++)
        {
            if (goods.Drop[i].field1 == id)
            {
                return goods.Drop[i].field4;
            }
        }
        return 0;
    }
}
