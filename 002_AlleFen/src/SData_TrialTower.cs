/*
 * Tracks trial tower progress from Sm_TrialTower messages and keeps hero hp between fights on the
 * client. SetData resets the counts and floors on sync or reset and merges the floors it receives.
 * It then stores, by action, the chosen enemies, the battle data or the fight result.
 * ClearCurLayerSet drops the per-floor fight state when the floor changes, is passed or the tower
 * is reset. Hp goes in through SaveEnemyHeroHp and recordHerosInfo.SaveHeroHp and comes out as
 * fractions through the Get…HpPercent methods.
 */
using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Trial tower state: floors by number, the floor being fought, the hp heroes keep from fight to
/// fight (own heroes until a reset, enemies until the floor is left) and the tower shop.
/// </summary>
public class SData_TrialTower
{
    /// <summary>
    /// Hp left per hero table id; a hero without a record is at full hp.
    /// </summary>
    public class HerosHpRecord
    {
        public QHDictionary<int, HeroHp> heroHps = new QHDictionary<int, HeroHp>();

        public void SaveHeroHp(int heroId, HeroHp hp)
        {
            heroHps[heroId] = hp;
        }

        public float GetHpPercent(int heroId)
        {
            if (!heroHps.ContainsKey(heroId) || heroHps[heroId].maxHp <= 0)
            {
                return 1f;
            }
            // Negative hp counts as 0. For example, hp 300 of 1200 gives 0.25 and hp -50 gives 0;
            // a record with maxHp 0 or less reads as full.
            return Math.Max(0, heroHps[heroId].hp) / (float)heroHps[heroId].maxHp;
        }
    }

    public QHDictionary<int, Sm_TrialTower_LayerInfo> layerInfos = new QHDictionary<int, Sm_TrialTower_LayerInfo>();
    /// <summary>
    /// The head ids of each floor's enemies, rebuilt whenever that floor arrives with details.
    /// </summary>
    public QHDictionary<int, QHList<int>> allEnemyHeads = new QHDictionary<int, QHList<int>>();
    public int hasResetTimes;
    public int maxResetTimes;
    public List<Sm_TrialTower_Hero> enemyHeros = new List<Sm_TrialTower_Hero>();
    public Sm_TrialTower_Battle_Data battleData = new Sm_TrialTower_Battle_Data();
    public SData_TrialTower_Market marketInfo = new SData_TrialTower_Market();
    public QHDictionary<int, int> heroList = new QHDictionary<int, int>();
    public bool duringLayer = false;
    /// <summary>
    /// One slot per enemy index, set true when that enemy is beaten; its length bounds which
    /// fightEnemyIdx values can be marked.
    /// </summary>
    public bool[] recordFightResult = new bool[3];
    public HerosHpRecord recordHerosInfo = new HerosHpRecord();
    /// <summary>
    /// Enemy hp records keyed by enemy index on the floor being fought.
    /// </summary>
    public QHDictionary<int, HerosHpRecord> enemyHerosInfo = new QHDictionary<int, HerosHpRecord>();
    /// <summary>
    /// The floor and enemy index from the last enemy info answer; a battle result is filed under
    /// fightEnemyIdx.
    /// </summary>
    private int fightLayerNum;
    private int fightEnemyIdx;

    public int SurplusResetCount
    {
        // Clamped at 0, so a max of 2 with 3 resets used gives 0, not -1.
        get { return Math.Max(0, maxResetTimes - hasResetTimes); }
    }

    public void SetData(Sm_TrialTower data)
    {
        if (data.action == Sm_TrialTower.Action.RSEP_SYNC || data.action == Sm_TrialTower.Action.RSEP_RESET)
        {
            hasResetTimes = data.hasResetTimes;
            maxResetTimes = data.maxResetTimes;
            // Floors are cleared only on sync or reset; every other action merges into what is
            // held.
            layerInfos.Clear();
            allEnemyHeads.Clear();
        }
        if (data.action == Sm_TrialTower.Action.RSEP_RESET)
        {
            // A reset heals the player's heroes by dropping their records, then gives up the floor
            // in progress.
            recordHerosInfo = new HerosHpRecord();
            ClearCurLayerSet();
        }
        for (int i = 0; i < data.allLayersInfo.Count; i++)
        {
            Sm_TrialTower_LayerInfo info = data.allLayersInfo[i];
            // A floor sent without details keeps the details already held for it, so a summary
            // update does not lose its enemy list.
            if (info.details == null && layerInfos.ContainsKey(info.layerNum))
            {
                info.details = layerInfos[info.layerNum].details;
            }
            layerInfos[info.layerNum] = info;
            if (info.details != null)
            {
                QHList<int> heads = new QHList<int>();
                for (int j = 0; j < info.details.enemies.Count; j++)
                {
                    heads.Add(info.details.enemies[j].headId);
                }
                allEnemyHeads[info.layerNum] = heads;
            }
        }
        switch (data.action)
        {
            case Sm_TrialTower.Action.RSEP_GET_ENEMY_INFO:
                enemyHeros = data.enemyHeros;
                // Picking an enemy on another floor gives up the old floor before storing the new
                // number. fightLayerNum starts at 0, so the first positive floor also clears.
                if (data.layerNum != fightLayerNum)
                {
                    ClearCurLayerSet();
                }
                fightLayerNum = data.layerNum;
                fightEnemyIdx = data.layerEnemyIdx;
                break;
            case Sm_TrialTower.Action.RSEP_GO_TO_BATTLE:
                if (data.battleData != null)
                {
                    battleData = data.battleData;
                }
                break;
            case Sm_TrialTower.Action.RSEP_CLIENT_BATTLE_RESULT:
                if (data.battleResult != null)
                {
                    // Only a win whose index fits recordFightResult marks that enemy beaten; a
                    // loss marks nothing.
                    if (data.battleResult.battleResult && fightEnemyIdx >= 0 && fightEnemyIdx < recordFightResult.Length)
                    {
                        recordFightResult[fightEnemyIdx] = true;
                    }
                    // duringLayer stays true until the floor is passed, and passing it also resets
                    // the floor state.
                    duringLayer = !data.battleResult.layerHasPass;
                    if (data.battleResult.layerHasPass)
                    {
                        ClearCurLayerSet();
                    }
                }
                break;
        }
        if (data.marketInfo != null)
        {
            marketInfo.goodBzId = data.marketInfo.goodBzId;
            marketInfo.hasRefreshTimes = data.marketInfo.hasRefreshTimes;
            marketInfo.lastRefreshTime = data.marketInfo.lastRefreshTime;
            marketInfo.trialTowerGoods = data.marketInfo.goods;
        }
    }

    /// <summary>
    /// The floor to show first: the lowest whose reward is not taken yet, else the top one.
    /// </summary>
    public int InitLayerNum()
    {
        // Worked cases: floors 1 to 5 with rewards taken on 1 and 2 give 3; all rewards taken
        // gives 5; no floors at all gives 1.
        int top = 1;
        int first = int.MaxValue;
        for (int i = 0; i < layerInfos.keyList.Count; i++)
        {
            Sm_TrialTower_LayerInfo info = layerInfos[layerInfos.keyList[i]];
            top = Math.Max(top, info.layerNum);
            if (!info.hasGetRewards)
            {
                first = Math.Min(first, info.layerNum);
            }
        }
        return first == int.MaxValue ? top : first;
    }

    /// <summary>
    /// Leaving a floor gives it up: its enemies heal and its fights count for nothing.
    /// </summary>
    public void ClearCurLayerSet()
    {
        duringLayer = false;
        // A new array of the same length with every slot false.
        recordFightResult = new bool[recordFightResult.Length];
        enemyHerosInfo.Clear();
    }

    public float GetPlayerHeroHpPercent(int heroId)
    {
        return recordHerosInfo.GetHpPercent(heroId);
    }

    public void SaveEnemyHeroHp(int layerEnemyIdx, int heroId, HeroHp hp)
    {
        if (!enemyHerosInfo.ContainsKey(layerEnemyIdx))
        {
            enemyHerosInfo[layerEnemyIdx] = new HerosHpRecord();
        }
        enemyHerosInfo[layerEnemyIdx].SaveHeroHp(heroId, hp);
    }

    public float GetEnemyHeroHpPercent(int layerEnemyIdx, int heroId)
    {
        // An enemy index with no record reads as full hp.
        if (!enemyHerosInfo.ContainsKey(layerEnemyIdx))
        {
            return 1f;
        }
        return enemyHerosInfo[layerEnemyIdx].GetHpPercent(heroId);
    }
}
