/*
 * Static store, shared by every window, for what was picked from a card pool: heroes by key,
 * fragments by key, and one mixed list of both. SetHeroLsit, SetFragLsit and SetAllObj clear their
 * own collection and refill it entry by entry, so holders of the old reference see the new
 * content. The property setters instead swap in a new collection. Init empties all three.
 */
using System.Collections.Generic;

/// <summary>
/// 卡池选中的碎片和卡牌
/// </summary>
public class DataSelectHeros
{
    private static Dictionary<int, SData_Hero> heroLsit = new Dictionary<int, SData_Hero>();
    private static Dictionary<int, ItemBase> fragLsit = new Dictionary<int, ItemBase>();
    private static List<object> allObjs = new List<object>();
    public static Dictionary<int, SData_Hero> HeroLsit
    {
        get { return heroLsit; }
        set { heroLsit = value; }
    }
    public static List<object> AllObjs
    {
        get { return allObjs; }
        set { allObjs = value; }
    }
    public static Dictionary<int, ItemBase> FragLsit
    {
        get { return fragLsit; }
        set { fragLsit = value; }
    }
    public static void SetHeroLsit(Dictionary<int, SData_Hero> Lsit)
    {
        heroLsit.Clear();
        // Keys are copied into a list first, and each value is looked up and added under the same
        // key.
        List<int> keyList = new List<int>(Lsit.Keys);
        for (int i = 0; i < keyList.Count; i++)
        {
            SData_Hero info = Lsit[keyList[i]];
            heroLsit.Add(keyList[i], info);
        }
    }
    public static void SetFragLsit(Dictionary<int, ItemBase> Lsit)
    {
        fragLsit.Clear();
        List<int> keyList = new List<int>(Lsit.Keys);
        for (int i = 0; i < keyList.Count; i++)
        {
            ItemBase info = Lsit[keyList[i]];
            fragLsit.Add(keyList[i], info);
        }
    }

    /// <summary>
    /// 传递的是还有数量
    /// </summary>
    public static void SetAllObj(List<object> Lsit)
    {
        // Only the entries are copied, so later changes to the caller's list do not reach allObjs.
        allObjs.Clear();
        for (int i = 0; i < Lsit.Count; i++)
        {
            allObjs.Add(Lsit[i]);
        }
    }
    /// <summary>
    /// Clears in place rather than replacing, so references already taken through the properties
    /// see the empty collections.
    /// </summary>
    public static void Init()
    {
        heroLsit.Clear();
        fragLsit.Clear();
        allObjs.Clear();
    }
} 
