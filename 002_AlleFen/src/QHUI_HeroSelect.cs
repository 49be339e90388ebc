/*
 * Window for picking up to six heroes and hero fragments, counted together, to feed a pool. On
 * enable it builds candidate lists: heroes above level 1 and fragments with a positive count, each
 * sorted. On start it loads earlier picks into allObjs and builds the rows of the current tab.
 * Clicking a hero toggles it directly. Clicking an unpicked fragment opens QHUI_ItemUsePool, which
 * reports the chosen count through SetItemData. OnOkClick writes the values of allObjs back to
 * DataSelectHeros and hands them to parentScript.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using AlleFen;

/// <summary>
/// 卡池魔法石升级
/// </summary>
public class QHUI_HeroSelect : UIBase
{
    public QH_Grid container;
    public GameObject heroItem;
    public GameObject fragItem;
    public UILabel resource;
    public UILabel selectCount;
    public UISprite fragBtn;
    public UISprite heroBtn;
    public UIScrollBar bar;
    public UILabel labelAdd;
    /// <summary>
    /// Hero rows, built in hasHeroList order.
    /// </summary>
    public List<QHUI_HeroItems> scList = new List<QHUI_HeroItems>();
    public Dictionary<int, SData_Hero> selectHeroLsit = new Dictionary<int, SData_Hero>();
    public List<QHUI_FragItem> itemList = new List<QHUI_FragItem>();
    public Dictionary<int, ItemBase> selectFragmentLsit = new Dictionary<int, ItemBase>();
    /// <summary>
    /// Current picks, keyed by heroId for heroes and by FragKey(tableId) for fragments. Its count
    /// is what the "n/6" label shows and what the six-pick limit checks.
    /// </summary>
    public Dictionary<int,object> allObjs = new Dictionary<int,object>();

    public QHUI_Pool parentScript;
    /// <summary>
    /// Which tab is showing. init, OnClickItem and the tab handlers all branch on it.
    /// </summary>
    public Classtype type;
    private int num;
    /// <summary>
    /// The fragment row waiting for a count from the item-use window. SetItemData writes to it.
    /// </summary>
    private QHUI_FragItem mfragItem;

    public List<SData_Hero> hasHeroList = new List<SData_Hero>();
    public List<ItemBase> hasFragList = new List<ItemBase>();

    /// <summary>
    /// Rebuilt each time the window is enabled, so the candidates follow the current hero-team
    /// data.
    /// </summary>
    public override void OnEnable()
    {
        InitHasHeroList();
        InitHasFragList();
    }
    /// <summary>
    /// Loads the earlier confirmed picks into allObjs, keyed by heroId for heroes and FragKey(tableId) for
    /// fragments, so a hero and a fragment with the same number keep separate keys.
    /// </summary>
    public override void OnStart()
    {
        if (DataSelectHeros.AllObjs.Count > 0)
        {
            for (int i = 0; i < DataSelectHeros.AllObjs.Count; i++)
            {
                if (DataSelectHeros.AllObjs[i] is SData_Hero)
                {
                    SData_Hero hero=DataSelectHeros.AllObjs[i] as SData_Hero;
                    int id = hero.heroId;
                    allObjs.Add(id, DataSelectHeros.AllObjs[i]);
                }
                else if (DataSelectHeros.AllObjs[i] is ItemBase)
                {
                    ItemBase item = DataSelectHeros.AllObjs[i] as ItemBase;
                    int id = FragKey(item.tableId);
                    allObjs.Add(id, DataSelectHeros.AllObjs[i]);
                }
            }
        }
        // Row lists are emptied before init fills them again for the current tab.
        scList.Clear();
        selectHeroLsit.Clear();
        itemList.Clear();
        selectFragmentLsit.Clear();
        init();

        // Shows the player's amount of resource 106.
        long resource = DataManager.Instance.data_playerResource.GetResourceNum(106);
        this.resource.text = resource.ToString();
        // Overwrites the count that init set from allObjs with the length of the stored list.
        Setlabel(DataSelectHeros.AllObjs.Count);
        labelAdd.text = LanguageManager.GetValue("MythicalAnimals.HeroResolve_AddTitle");
    }
    /// <summary>
    /// Must be called before confirming, because OnClickConfirm passes the result to parentScript.
    /// </summary>
    public void Setdata(QHUI_Pool script)
    {
        parentScript = script;
    }

    private void InitHasHeroList()
    {
        QHDictionaryEx<int, SData_Hero> heroLsit = DataManager.Instance.data_HeroTeam.mHasHeroList;
        hasHeroList.Clear();
        for (int i = 0; i < heroLsit.Count; i++)
        {
            SData_Hero hero = heroLsit[heroLsit.keyList[i]];
            // Heroes at level 1 or below are never offered.
            if (hero.level <= 1)
                continue;
            hasHeroList.Add(hero);
        }
        // Order: classLevel ascending, then level ascending, then higher heroId first.
        hasHeroList.Sort(CompareHeroRule);
    }

    private void InitHasFragList()
    {
        QHDictionaryEx<int, int> fragDic = DataManager.Instance.data_HeroTeam.mHeroFragmentList;
        hasFragList.Clear();
        for (int i = 0; i < fragDic.Count; i++)
        {
            // Each entry maps an id to an owned fragment count. That count becomes the item's
            // size, which later serves as the denominator of the row label and as the upper limit
            // in the count window.
            int heroID=fragDic.keyList[i];
            int num = fragDic[fragDic.keyList[i]];
            if (num <= 0)
                continue;
            ItemBase item = new ItemBase(heroID);
            item.size = num;
            hasFragList.Add(item);
        }
        hasFragList.Sort(CompareFragRule);
    }

    public void init()
    {
        string spriteName1 = "com_BT_08_Up";
        string spriteName2 = "com_BT_07_Up";

        // The active tab gets spriteName1 and depth 5 and is drawn above the other, which gets
        // depth -1. The scroll bar goes back to the start.
        switch (type)
        {
            case Classtype.Fragment:
                InitFragmentList();
                fragBtn.depth = 5;
                fragBtn.spriteName = spriteName1;
                heroBtn.depth = -1;
                heroBtn.spriteName = spriteName2;
                bar.value = 0;
                break;
            case Classtype.Hero:
                InitHeroList();

                fragBtn.depth = -1;
                fragBtn.spriteName = spriteName2;
                heroBtn.depth = 5;
                heroBtn.spriteName = spriteName1;
                bar.value = 0;
                break;
            default:
                break;
        }
    }
    public void InitHeroList()
    {
        // This dictionary is only checked for null; the rows come from hasHeroList.
        QHDictionaryEx<int, SData_Hero> heroLsit = DataManager.Instance.data_HeroTeam.mHasHeroList;
        scList.Clear();
        if (heroLsit != null)
        {
            Setlabel( allObjs.Count);
            // Every returned object is detached and destroyed and the list is emptied, so
            // GetNewItemObj receives an empty list.
            List<GameObject> freeObjs = Common.GetCanUseItemList(container.gameObject);
            if (freeObjs.Count > 0)
            {
                for (int i = 0; i < freeObjs.Count; i++)
                {
                    freeObjs[i].transform.parent = null;
                    GameObject.Destroy(freeObjs[i]);
                }
                freeObjs.Clear();
            }
            for (int i = 0; i < hasHeroList.Count; i++)
            {
                SData_Hero hero = hasHeroList[i];
                QHUI_HeroItems item = Common.GetNewItemObj<QHUI_HeroItems>(freeObjs, container.gameObject, heroItem);
                // Index 7 gives "HeroItem0007". OnClickItem finds rows by this name, so names must
                // stay unique within a tab.
                item.name = string.Format("HeroItem{0:D4}", i);
                item.SetData(hero);
                item.SetEvent(this.gameObject, "OnClickItem", item.gameObject);
                scList.Add(item);
                // Heroes already in allObjs get their marker back, so earlier picks stay visible
                // after the tab is rebuilt.
                if (allObjs.ContainsKey(hasHeroList[i].heroId))
                {
                    scList[i].SetPonitActive(true);
                }
            }
            Common.UnActiveUnuseItem(freeObjs);
            container.RePosition();
        }
    }
    public void InitFragmentList()
    {
        QHDictionaryEx<int, int> fragmentLsit = DataManager.Instance.data_HeroTeam.mHeroFragmentList;
        itemList.Clear();
        if (fragmentLsit != null)
        {
            Setlabel( allObjs.Count);
            List<GameObject> freeObjs = Common.GetCanUseItemList(container.gameObject);

            if (freeObjs.Count > 0)
            {
                for (int i = 0; i < freeObjs.Count; i++)
                {
                    freeObjs[i].transform.parent = null;
                    GameObject.Destroy(freeObjs[i]);
                }
                freeObjs.Clear();
            }

            for (int i = 0; i < hasFragList.Count; i++)
            {
                int size = hasFragList[i].size;
                if (size <= 0)
                    continue;
                QHUI_FragItem item = Common.GetNewItemObj<QHUI_FragItem>(freeObjs, container.gameObject, fragItem);
                item.name = string.Format("FragItem{0:D4}", i);
                ItemBase frag = hasFragList[i];
                item.SetLabelData(frag);
                // An unpicked fragment shows 0 over its owned count.
                item.SetData(frag,0);
                item.SetEvent(this.gameObject, "OnClickItem", item.gameObject);
                itemList.Add(item);
                if (allObjs.ContainsKey(FragKey(hasFragList[i].tableId)))
                {
                    itemList[i].SetPonitActive(true);
                    // The picked count is read from the stored copy's size, so 3 picked of 10
                    // owned shows "3/10".
                    ItemBase newFrag = allObjs[FragKey(hasFragList[i].tableId)] as ItemBase;
                    int number = newFrag.size;
                    item.SetData(frag,number);
                    item.SetLabelData(frag);
                }
            }
            Common.UnActiveUnuseItem(freeObjs);
            container.RePosition();
        }
    }
    /// <summary>
    /// Finds the clicked row by GameObject name and uses its marker as the picked state. Below six
    /// picks a click toggles; at six, a click can only unpick.
    /// </summary>
    public void OnClickItem(GameObject obj)
    {
        if (type == Classtype.Hero)
        {
            // With six picks, clicking a picked hero unpicks it and the label reads "5/6".
            // Clicking an unpicked hero changes nothing.
            if (allObjs.Count >= 6)
            {
                for (int i = 0; i < scList.Count; i++)
                {
                    if (scList[i].name == obj.name)
                    {
                        if (scList[i].point.activeSelf)
                        {
                            scList[i].SetPonitActive(false);
                            if (scList[i].heroData != null)
                            {
                                selectHeroLsit.Remove(scList[i].heroData.heroId);
                                if (allObjs.ContainsKey(scList[i].heroData.heroId))
                                {
                                    allObjs.Remove(scList[i].heroData.heroId);
                                }
                            }
                        }
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < scList.Count; i++)
                {
                    if (scList[i].name == obj.name)
                    {
                        if (scList[i].point.activeSelf)
                        {
                            scList[i].SetPonitActive(false);
                            if (scList[i].heroData != null)
                            {
                                if (allObjs.ContainsKey(scList[i].heroData.heroId))
                                {
                                    allObjs.Remove(scList[i].heroData.heroId);
                                }
                            }
                        }
                        else
                        {
                            scList[i].SetPonitActive(true);
                            if (scList[i].heroData != null)
                            {
                                if (!allObjs.ContainsKey(scList[i].heroData.heroId))
                                {
                                    allObjs.Add(scList[i].heroData.heroId, scList[i].heroData);
                                }
                            }
                        }
                        break;
                    }
                }
            }
            Setlabel(allObjs.Count);
        }

        // A separate check; the hero branch never changes type, so only one branch runs per click.
        if (type == Classtype.Fragment)
        {
            if (allObjs.Count >= 6)
            {
                for (int i = 0; i < itemList.Count; i++)
                {
                    if (itemList[i].name == obj.name)
                    {
                        if (itemList[i].point.gameObject.activeSelf)
                        {
                            itemList[i].SetPonitActive(false);
                            if (itemList[i].fragData != null)
                            {
                                if (allObjs.ContainsKey(FragKey(itemList[i].fragData.tableId)))
                                {
                                    allObjs.Remove(FragKey(itemList[i].fragData.tableId));
                                }
                            }
                        }
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < itemList.Count; i++)
                {
                    if (itemList[i].name == obj.name)
                    {
                        if (itemList[i].point.gameObject.activeSelf)
                        {
                            itemList[i].SetPonitActive(false);
                            if (itemList[i].fragData != null)
                            {
                                if (allObjs.ContainsKey(FragKey(itemList[i].fragData.tableId)))
                                {
                                    allObjs.Remove(FragKey(itemList[i].fragData.tableId));
                                }
                            }
                        }
                        else
                        {
                            // Picking a fragment is deferred. The row is remembered and the count
                            // window opens, and allObjs changes only when SetItemData returns.
                            // Closing that window without Use leaves the fragment unpicked.
                            mfragItem = itemList[i];
                            OpenItemUse(itemList[i].fragData);
                        }
                        break;
                    }
                }
            }
            Setlabel(allObjs.Count);
        }
    }
    public void OpenItemUse(ItemBase mItem)
    {
        if (UIManager.Instance.OpenUIWindow(UITYPE.ItemUsePool, SHOW_EFFECT.NONE))
        {
            QHUI_ItemUsePool script = UIManager.Instance.GetWindowScript<QHUI_ItemUsePool>(UITYPE.ItemUsePool);
            if (script != null)
            {
                // The window's maximum comes from the item's size, which is the owned count.
                script.SetData(mItem);
            }
        }
    }

    /// <summary>
    /// Called by QHUI_ItemUsePool.OnClickUse with the chosen count. A fresh ItemBase with that
    /// count as its size is stored, while the row's own fragData keeps the owned count.
    /// </summary>
    public void SetItemData(ItemBase mItem, int num)
    {
        if (mfragItem == null)
        {
            LogManager.Instance.LogError("mfragItem is null");
            return;
        }
        ItemBase temp = new ItemBase(mfragItem.fragData.tableId);
        temp.size = num;
        // SetData reads the row's fragData for the total, so choosing 3 of 10 owned shows "3/10".
        mfragItem.SetData(temp,num);

        if (mfragItem.fragData != null)
        {
            // If the fragment is already picked, the stored count stays the same and only the
            // label changes.
            if (!allObjs.ContainsKey(FragKey(temp.tableId)))
            {
                allObjs.Add(FragKey(temp.tableId), temp);
            }
        }
        mfragItem.SetPonitActive(true);
        Setlabel(allObjs.Count);
    }


    private void Setlabel(int num)
    {
        // Four picks show "4/6".
        selectCount.text = num + "/6";
    }

    /// <summary>
    /// Key of a fragment in allObjs, kept apart from hero keys.
    /// </summary>
    private static int FragKey(int tableId)
    {
        // Bitwise complement: tableId 5 becomes -6 and 0 becomes -1. As long as heroIds and
        // tableIds are not negative, heroes and fragments never share a key.
        return ~tableId;
    }
    public void OnClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.PoolHero);
    }
    public void OnOkClick()
    {
        OnClickConfirm();
    }
    /// <summary>
    /// Init also empties HeroLsit and FragLsit, and only AllObjs is refilled. parentScript must
    /// already be set through Setdata.
    /// </summary>
    private void OnClickConfirm(params object[] obj)
    {
        DataSelectHeros.Init();
        List<int> allKeys = new List<int>(allObjs.Keys);
        List<object> objLsit = new List<object>();
        for (int i = 0; i < allKeys.Count; i++)
        {
            objLsit.Add(allObjs[allKeys[i]]);
        }
        DataSelectHeros.SetAllObj(objLsit);

        parentScript.SetAllData(DataSelectHeros.AllObjs);
        UIManager.Instance.CloseUIWindow(UITYPE.PoolHero);
    }

    #region 排序方案

    public int CompareHeroRule(SData_Hero left, SData_Hero right)
    {
        // Example: two heroes with equal classLevel and levels 3 and 5 sort with the level-3 hero
        // first.
        if (left.classLevel != right.classLevel)
            return left.classLevel - right.classLevel;
        if (left.level != right.level)
            return left.level - right.level;
        return right.heroId - left.heroId;
    }

    public int CompareFragRule(ItemBase left, ItemBase right)
    {
        // Lower quality comes first. Among equal quality, the higher tableId comes first.
        if (left.Quality != right.Quality)
            return left.Quality - right.Quality;
        return right.tableId - left.tableId;
    }

    #endregion

    #region 页签切换
    public void OnFragmentClick()
    {
        // A click on the tab that is already open does nothing. Switching tabs rebuilds the rows
        // and resets the scroll bar.
        if (type == Classtype.Fragment)
            return;
        type = Classtype.Fragment;
        init();
    }

    public void OnHeroClick()
    {
        if (type == Classtype.Hero)
            return;
        type = Classtype.Hero;
        init();
    }

    #endregion
}
