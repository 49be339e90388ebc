/*
 * Shows the player's owned heroes in a scrollable grid, filtered by the selected tab. OnStart
 * builds the tab buttons once, rebuilds the owned-hero dictionary from DataManager, sorts it with
 * GameCommon.BarrackCompareSort, and then selects tab 0. OnClickTab stores curIndex and calls
 * InitData, which reuses or creates one grid cell per matching hero. Each cell is bound to
 * OnHeroItemClick with the hero's position in the filtered list. The detail window opened from a
 * click gets this object and the method name "UpdateData" as its refresh callback. That callback
 * rebuilds and re-sorts the dictionary and redraws the current tab.
 */
using System;
using System.Collections.Generic;




using UnityEngine;
using AlleFen;

/// <summary>
/// Pairs a hero with its zero-based position among the cells shown for the current tab, not its
/// position in the full sorted list.
/// </summary>
public class SData_Hero_1
{
    public SData_Hero_1(int index, SData_Hero data)
    {
        this.index = index;
        this.data = data;
    }
    public int index;
    public SData_Hero data;
}

public class QHUI_Barrack : UIBase
{
    #region UI
    public UILabel titleLabel;
    public QH_Grid grid;
    public GameObject heroItem;
    public UIScrollView scrollView;
    public GameObject[] tabObjs;
    #endregion

    private int type;
    private QHDictionary<int, QHUI_CommonTabButton> tabDics = new QHDictionary<int, QHUI_CommonTabButton>();
    /// <summary>
    /// -1 means no tab is selected, so the OnClickTab(0) call in OnStart is never skipped by its
    /// same-tab guard, even when the window reopens.
    /// </summary>
    private int curIndex = -1;//当前英雄兵营类型
    private QHDictionary<int, SData_Hero> mHasHeroList = new QHDictionary<int, SData_Hero>();
    private List<SData_Hero> heroList = new List<SData_Hero>();

    public override void OnStart()
    {
        // The guard keeps tabs from being registered again when the window is started a second
        // time, because tabDics.Add would otherwise get duplicate keys.
        if (tabDics.Count == 0)
        {
            for (int i = 0; i < tabObjs.Length; i++)
            {
                QHUI_CommonTabButton script = tabObjs[i].GetComponent<QHUI_CommonTabButton>();
                InitTabData(i, script);
            }
        }
        ////兵营显示
        titleLabel.text = LanguageManager.GetValue("Building.Name_Barrack");
        mHasHeroList = new QHDictionary<int, SData_Hero>(DataManager.Instance.data_HeroTeam.mHasHeroList);
        //加载数据按照排序
        mHasHeroList.SortByValue(GameCommon.BarrackCompareSort);

        curIndex = -1;
        OnClickTab(0);
    }

    private void InitHeroData()
    {
        QHDictionaryEx<int, SData_Hero> dicts = DataManager.Instance.data_HeroTeam.mHasHeroList;
        heroList.Clear();
        for (int i = 0; i < dicts.keyList.Count; i++)
        {
            int key = dicts.keyList[i];
            SData_Hero heroData = dicts[key];
            heroList.Add(heroData);
        }
        //英雄排序 排序规则为 星级>品质>level>从低到高
        heroList.Sort(GameCommon.BarrackCompareSort);
    }

    private void UpdateData()
    {
        mHasHeroList = new QHDictionary<int, SData_Hero>(DataManager.Instance.data_HeroTeam.mHasHeroList);
        mHasHeroList.SortByValue(GameCommon.BarrackCompareSort);//加载数据按照排序
        InitData(curIndex);
    }

    private void InitData(int type)
    {
        // Existing grid children are gathered for reuse. GetNewItemObj takes cells from this list
        // or builds new ones from heroItem, and UnActiveUnuseItem hides whatever is left over.
        List<GameObject> itemlist = Common.GetCanUseItemList(grid.gameObject);
        this.type = type;

        int index = 0;

        for (int i = 0; i < mHasHeroList.keyList.Count; i++)
        {
            int key = mHasHeroList.keyList[i];
            SData_Hero heroData = mHasHeroList[key];
            // Type 0 shows every hero; any other tab shows only heroes whose table Type equals it.
            // For example, tab 2 keeps only heroes with Type 2.
            if (type != 0 && heroData.tableData.Type != type)
            {
                continue;
            }

         
            QHUI_Barrack_HeroSoldier heroSoldier = Common.GetNewItemObj<QHUI_Barrack_HeroSoldier>(itemlist, grid.gameObject, heroItem);
            // The name uses i, the position in the whole sorted list, while data gets the filtered
            // counter. If only heroes 0 and 3 match, the names are HeroItem0000 and HeroItem0003,
            // but the indices are 0 and 1.
            heroSoldier.gameObject.name = string.Format("HeroItem{0:D4}", i) + " heroId:" + heroData.tableID.ToString();
            heroSoldier.SetUIData(heroData);
            SData_Hero_1 data = new SData_Hero_1(index, heroData);
            index++;
            // The handler is named as a string, so renaming OnHeroItemClick breaks the click.
            heroSoldier.SetEvent(gameObject, "OnHeroItemClick", data);
        }

        Common.UnActiveUnuseItem(itemlist);
        grid.SetPosition();
    }

    #region 点击事件
    /// <summary>
    /// Tab indices 0 to 3 map to subtitle keys Subtitle01 to Subtitle04; any other index gets an
    /// empty label.
    /// </summary>
    void InitTabData(int index, QHUI_CommonTabButton script)
    {
        string name = string.Empty;
        if (index == 0)
        {
            name = LanguageManager.GetValue("Barrack.Subtitle01");
        }
        else if (index == 1)
        {
            name = LanguageManager.GetValue("Barrack.Subtitle02");
        }
        else if (index == 2)
        {
            name = LanguageManager.GetValue("Barrack.Subtitle03");
        }
        else if (index == 3)
        {
            name = LanguageManager.GetValue("Barrack.Subtitle04");
        }
        script.SetUIData(name, gameObject, index);
        tabDics.Add(index, script);
    }
    private void OnClickTab(int index)
    {
        if (index == curIndex)
        {
            return;
        }

        curIndex = index;
        for (int i = 0; i < tabDics.keyList.Count; i++)
        {
            int key = tabDics.keyList[i];
            QHUI_CommonTabButton script = tabDics[key];
            // Compares against the loop counter rather than the key. The two agree because
            // InitTabData adds the keys 0, 1, 2… in order.
            if (index == i)
            {
                script.SelectState(34);
            }
            else
            {
                script.UnSelectState(34);
            }
        }
        InitData(index);
        // Scrolls back to the top after the grid is rebuilt for the new tab.
        scrollView.verticalScrollBar.value = 0;
        scrollView.UpdatePosition();
    }

    private void OnHeroItemClick(SData_Hero_1 data)
    {
        if (UIManager.Instance.OpenUIWindow(UITYPE.NewBarracksDetail, SHOW_EFFECT.NONE))
        {
            QHUI_BarrackSoldierDetail script = UIManager.Instance.GetWindowScript<QHUI_BarrackSoldierDetail>(UITYPE.NewBarracksDetail);
            // Passes the current filter type, so the detail window knows which tab it came from.
            script.SetType(type);
            // Gives the detail window this object and the "UpdateData" method name, so changes
            // made there redraw this list.
            script.SetUIData(data, gameObject, "UpdateData");
        }
    }
    //关闭Padgui
    private void OnCloseBtnClick()
    {
        OnTween1();
    }
    void OnTween1()
    {
        // CloseWindow runs only when the reversed scale tween finishes, so the window shrinks
        // before it is closed.
        EventDelegate eventDelegate = new EventDelegate(this, "CloseWindow");
        TweenScale tween = gameObject.GetComponent<TweenScale>();
        tween.PlayReverse();
        tween.onFinished.Add(eventDelegate);
    }

    void CloseWindow()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.NewBarracks);
    }
    #endregion

}
