/*
 * Holds client state for the treasure-grab feature and builds sorted antique lists from the item
 * bag and the fragment table. Server Sm_Grab messages overwrite the scalar fields and refill
 * playerInfos or onceGrabGoods through the two Sync methods. GetSurplusCDTime turns
 * nextAddSuplusTimes into seconds left against server time. The static helpers chain together:
 * GetAntiqueFragments collects owned fragments, GetAntiqueIds picks antique ids, GetAntiqueInfos
 * builds and sorts AntiqueInfo objects, and GetAntiqueInfosByType filters them. AntiqueInfo pairs
 * an antique with its fragments and decides whether all of them are held.
 */
using System;
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;
using AlleFen;

public class SData_FindTreasure
{
    //总的数据
    /// <summary>被抓夺时间：仇恨冷却时间</summary>
    public long garrisonTime;
    /// <summary>剩余次数</summary>
    public int surplusTimes;
    /// <summary>已购买次数</summary>
    public int hasBuyGrabTimes;
    /// <summary>是否战胜敌人，true成功，false失败</summary>
    public bool fightResult;
    /// <summary>文物ID</summary>
    public int treasureId;
    /// <summary>碎片ID</summary>
    public int fragmentId;
    /// <summary>敌人名字</summary>
    public byte[] enemyName;
    /// <summary>剩余次数增加的时间戳。单位:(秒)</summary>
    public long nextAddSuplusTimes;

    /// <summary>找回文物类型 GrabType.DOUBLES 双倍 GrabType.TEN 十连抓  GrabType.ONCE 一连抓</summary>
    public GrabType grabBattleType;

    /// <summary>所有玩家的数据，第一个是自己的数据</summary>
    public List<Sm_Grab_PlayerInfo> playerInfos = new List<Sm_Grab_PlayerInfo>();

    /// <summary>抓夺奖励列表</summary>
    public List<Sm_Grab_BattleGoods> tenGrabGoods = new List<Sm_Grab_BattleGoods>();
    public List<Sm_Grab_DropGoods> onceGrabGoods = new List<Sm_Grab_DropGoods>();


    public SData_FindTreasure()
    {
    }

    //计算剩余时间
    public int GetSurplusCDTime()
    {
        // A zero or negative timestamp means no refill is pending, so the method returns 0 without
        // reading server time.
        if (nextAddSuplusTimes <= 0) return 0;

        //计算剩余的cd时间
        DateTime nextAddSurplusDTime = TimeUtils.GetDateTime(nextAddSuplusTimes.ToString());
        DateTime nowTime = TimeUtils.GetServerDateTime();
        TimeSpan cdTimeSpane = nextAddSurplusDTime.Subtract(nowTime);
        // The cast drops fractions, so 12.8 seconds left gives 12. A refill time already past
        // gives a negative value, which is clamped to 0 below.
        int cdTime = (int)cdTimeSpane.TotalSeconds;
        if (cdTime <= 0)
        {
            cdTime = 0;
        }
        return cdTime;
    }



    /// <summary>
    /// 同步搜索玩家
    /// </summary>
    /// <param name="msg"></param>
    public void SyncSearchPlayer(Sm_Grab msg)
    {
        // Only these three scalars are taken from the search reply; the fight fields keep their
        // previous values.
        surplusTimes = msg.surplusTimes;
        hasBuyGrabTimes = msg.hasBuyGrabTimes;
        fragmentId = msg.chipId;

        //玩家列表
        playerInfos.Clear();
        playerInfos.AddRange(msg.playerInfo);
        // Non-robot players are moved ahead of robots. List.Sort is not stable, so players of the
        // same kind may change relative order.
        playerInfos.Sort(ComparePlayerSort);
    }

    /// <summary>
    /// 同步战斗结果
    /// </summary>
    /// <param name="msg"></param>
    public void SyncGoToBattle(Sm_Grab msg)
    {
        // The battle reply replaces the result fields and the drop list. hasBuyGrabTimes and
        // playerInfos are left as they were.
        fightResult = msg.fightResult;
        fragmentId = msg.chipId;
        enemyName = msg.enemyName;
        surplusTimes = msg.surplusTimes;
        nextAddSuplusTimes = msg.nextAddSuplusTimes;

        onceGrabGoods.Clear();
        onceGrabGoods.AddRange(msg.dropGoods);
    }




    /// <summary>存在的古董碎片的全部信息</summary>
    public static QHDictionary<int, ItemBase> GetAntiqueFragments()
    {
        QHDictionary<int, ItemBase> temp = new QHDictionary<int, ItemBase>();
        // The bag dictionary's values are copied into an indexable list. Only ANTIQUEFragment
        // items are kept, keyed by tableId.
        QHList<ItemBase> list = new QHList<ItemBase>(DataManager.Instance.data_itemBag.itemNotInBagList.Values);
        for (int i = 0; i < list.Count; i++)
        {
            ItemBase item = list[i];
            if (item.mTableType == ITEM_TABLE_TYPE.ANTIQUEFragment)
            {
                temp.Add(item.tableId, item);
            }
        }
        return temp;
    }

    /// <summary>存在的所有古董的ID列表</summary>
    public static List<int> GetAntiqueIds()
    {
        List<int> temp = new List<int>();
        QHDictionary<int, ItemBase> fragment = GetAntiqueFragments();
        QHDictionary<int, QH_Data_ItemTemplate_AntiqueFragment> fdatas = TableManager.Instance.CheckTableItemTemplate_AntiqueFragment.Datas();
        for (int i = 0; i < fdatas.keyList.Count; i++)
        {
            int tableid = fdatas.keyList[i];
            QH_Data_ItemTemplate_AntiqueFragment ftdata = fdatas[tableid];
            // An antique is listed if any of its fragments is owned or its fragment row has
            // Display == 1. The Contains check keeps each antique id once when several fragments
            // point to it. Output order follows the table's key order.
            if (fragment.ContainsKey(tableid) || ftdata.Display == 1)
            {
                if (!temp.Contains(ftdata.AntiqueId))
                {
                    temp.Add(ftdata.AntiqueId);
                }
            }
        }
        return temp;
    }

    /// <summary>所有存在的古董数据，默认顺序形</summary>
    public static List<AntiqueInfo> GetAntiqueInfos()
    {
        List<AntiqueInfo> temp = new List<AntiqueInfo>();
        List<int> ids = GetAntiqueIds();
        for (int i = 0; i < ids.Count; i++)
        {
            int antiqueId = ids[i];
            AntiqueInfo info = new AntiqueInfo(antiqueId);
            // For each antique the whole fragment table is scanned, and every row whose AntiqueId
            // matches is attached. Owned and unowned fragments are both included.
            QHDictionary<int, QH_Data_ItemTemplate_AntiqueFragment> fdatas = TableManager.Instance.CheckTableItemTemplate_AntiqueFragment.Datas();
            for (int j = 0; j < fdatas.keyList.Count; j++)
            {
                int tableid = fdatas.keyList[j];
                QH_Data_ItemTemplate_AntiqueFragment ftdata = fdatas[tableid];
                if (ftdata.AntiqueId == antiqueId)
                {
                    info.SetAntiqueFragment(tableid);
                }
            }
            temp.Add(info);
        }
        // The final order comes from CompareSort, not from table order.
        temp.Sort(CompareSort);

        return temp;
    }

    /// <summary>根据分类id，查询拥有的古董数据</summary>
    public static List<AntiqueInfo> GetAntiqueInfosByType(int index)
    {
        List<AntiqueInfo> temp = new List<AntiqueInfo>();
        List<AntiqueInfo> infos = GetAntiqueInfos();
        // Index 0 selects equipType 5 and index 1 selects 6. Any other index falls back to 5.
        int findType = 5;
        if (index == 0)
        {//军备
            findType = 5;
        }
        else if (index == 1)
        {//陵墓
            findType = 6;
        }

        for (int i = 0; i < infos.Count; i++)
        {
            AntiqueInfo info = infos[i];
            if (info.antique.equipType == findType)
            {
                temp.Add(info);
            }
        }

        return temp;
    }

    /// <summary>根据ID查找古董数据</summary>
    public static AntiqueInfo GetAntiqueById(List<AntiqueInfo> list, AntiqueInfo data)
    {
        // An empty list gives null. A null data, or no entry with the same antique tableId, gives
        // the first entry, so callers always get a selection from a non-empty list.
        if (list.Count <= 0) return null;
        if (data == null) return list[0];
        for (int i = 0; i < list.Count; i++)
        {
            AntiqueInfo info = list[i];
            if (info.antique.tableId == data.antique.tableId)
            {
                return info;
            }
        }
        return list[0];
    }

    /// <summary>玩家排序顺序</summary>
    public static int ComparePlayerSort(Sm_Grab_PlayerInfo data1, Sm_Grab_PlayerInfo data2)
    {
        // Robots sort after non-robots. Two players of the same kind compare equal.
        if (data1.isRobot && !data2.isRobot)
        {
            return 1;
        }
        else if (!data1.isRobot && data2.isRobot)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>古董信息排序顺序, 可合成的 》 品质低的 》 id高的</summary>
    public static int CompareSort(AntiqueInfo data1, AntiqueInfo data2)
    {
        // Compoundable antiques come first, then lower Quality, then higher tableId. For example,
        // two non-compoundable antiques of Quality 2 with tableIds 10 and 20 sort with 20 first.
        if (data1.CanCompund() && !data2.CanCompund())
        {
            return -1;
        }
        else if (!data1.CanCompund() && data2.CanCompund())
        {
            return 1;
        }

        if (data1.antique.Quality < data2.antique.Quality)
        {
            return -1;
        }
        else if (data1.antique.Quality > data2.antique.Quality)
        {
            return 1;
        }

        if (data1.antique.tableId > data2.antique.tableId)
        {
            return -1;
        }
        else if (data1.antique.tableId < data2.antique.tableId)
        {
            return 1;
        }

        return 0;
    }
}

/// <summary>
/// 古董信息
/// </summary>
public class AntiqueInfo
{
    public ItemBase antique;
    public List<ItemBase> antiqueFragments = new List<ItemBase>();

    public AntiqueInfo(int id)
    {
        // The antique item is created from the antique id, not taken from the bag.
        ItemBase item = new ItemBase(id);
        antique = item;

        antiqueFragments.Clear();
    }

    public void SetAntiqueFragment(int id)
    {
        // The owned-fragment dictionary is rebuilt on every call. An owned fragment is added with
        // its bag data, including size. Otherwise a new ItemBase is created for that id.
        QHDictionary<int, ItemBase> dic = SData_FindTreasure.GetAntiqueFragments();
        if (dic.ContainsKey(id))
        {
            ItemBase item = dic[id];
            antiqueFragments.Add(item);
        }
        else
        {
            ItemBase item = new ItemBase(id);
            antiqueFragments.Add(item);
        }
    }

    /// <summary>古董合成条件是否达成</summary>
    public bool CanCompund()
    {
        // The result is true unless some fragment has size <= 0. An antique with no fragments
        // counts as compoundable because the loop never runs.
        bool canCompund = true;
        for (int i = 0; i < antiqueFragments.Count; i++)
        {
            ItemBase item = antiqueFragments[i];
            if (item.size <= 0)
            {
                canCompund = false;
            }
        }
        return canCompund;
    }
}
