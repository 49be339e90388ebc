/*
 * Hero picker for a country-battle team. It lists the owned heroes as head icons and lets the
 * player place up to five of them into formation slots. Placed heroes can be rearranged by drag
 * and drop, and the chosen slot and hero pairs are then sent to the server. SetData fills the hero
 * list and the fight-power total for the team being edited. Placed heads live in mSelectHeroList,
 * keyed by slot index, and that map drives the power sum, click and drop handling, and the create
 * request. A handler for server message 461 is registered in OnStart and removed in OnDisable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlleFen;
using soldaNia.mProject.gameServer.protos;
using UnityEngine;

public class QHUI_CountryBattle_CreateTeam : UIBase
{
    public GameObject HeroHeadCopy;
    public QH_Grid mGrid;
    public UIButton buttonClose;
    public UIButton[] tabList;
    public UILabel[] tabLabelList;
    public UILabel labelFightPower;
    public UILabel labelFightPowerValue;
    public Transform[] selectHeroPosOrigin;
    public GameObject selectHeroContainer;
    public UILabel labelStartBattle;
    public UILabel labelTitle;
    public UILabel[] labelHeroPosFront;
    public UILabel[] labelHeroPosBack;
    public UILabel labelInTeam;


    /// <summary>
    /// Tab filter currently shown. Its integer value also serves as the index of the tab that
    /// RefreshTab draws as pressed.
    /// </summary>
    protected CHARACTER_CLASS mCurrentTab;

    /// <summary>
    /// Pool of head icons in the scrolling grid, reused by GetHeroUI. Position i matches the event
    /// index that InitHeroList passes to OnClickHero.
    /// </summary>
    protected QHList<QHUI_HeroHead> mHeadList = new QHList<QHUI_HeroHead>();

    /// <summary>
    /// Heads placed in formation, keyed by slot index rather than by hero.
    /// </summary>
    protected QHDictionary<int, QHUI_HeroHead> mSelectHeroList = new QHDictionary<int, QHUI_HeroHead>();
    /// <summary>
    /// Table IDs of heroes already in any of the player's teams. InitHeroList rebuilds it, and
    /// SortRule and OnClickHero read it.
    /// </summary>
    protected QHList<int> heroInTeam = new QHList<int>();

    /// <summary>
    /// Offset added to a head's local position when it is taken out, so it drifts 100 units up
    /// while it fades.
    /// </summary>
    protected Vector3 unSelectTranslate = new Vector3(0.0f, 100.0f, 0.0f);

    protected bool isInitialize;

    public TweenAlpha[] mEffectList;

    // Use this for initialization
    public override void OnStart()
    {
        // Slot mapping and button wiring run only while the UI is not yet initialized; the code
        // after this block runs on every start.
        if (isUIInitialized == false)
        {
            // Entry j of the config holds the slot number for selectHeroPosOrigin[j]. Slots 0 to 5
            // are searched in order, so selectHeroPos ends up sorted by slot number. For example,
            // a config of 3,0,... puts selectHeroPosOrigin[1] at selectHeroPos[0]. A slot number
            // missing from the config is skipped, so later transforms land at positions lower than
            // their slot number.
            var heroSelectPosition = LocalBattleConfig.GetIntListValue("HeroSelectPosition");
            for (var i = 0; i < 6; i++)
            {
                for (var j = 0; j < heroSelectPosition.Count; j++)
                {
                    if (heroSelectPosition[j] != i)
                    {
                        continue;
                    }
                    
                    selectHeroPos.Add(selectHeroPosOrigin[j]);
                    // The drop target is given its slot number so that drag and drop report slots
                    // rather than transforms.
                    selectHeroPosOrigin[j].GetComponent<QHUI_DropHero>().index = i;

                    break;
                    
                }
            }
            RefreshLabel();
            // Each tab button gets its own delegate whose single parameter is the class to filter
            // by. NONE on tab 0 means all heroes are shown.
            var eventDelegate = (EventDelegate)null;
            eventDelegate = new EventDelegate(this, "OnClickTab");
            eventDelegate.parameters[0] = new EventDelegate.Parameter(CHARACTER_CLASS.NONE);
            tabList[0].onClick.Add(eventDelegate);
            eventDelegate = new EventDelegate(this, "OnClickTab");
            eventDelegate.parameters[0] = new EventDelegate.Parameter(CHARACTER_CLASS.SWORDMAN);
            tabList[1].onClick.Add(eventDelegate);
            eventDelegate = new EventDelegate(this, "OnClickTab");
            eventDelegate.parameters[0] = new EventDelegate.Parameter(CHARACTER_CLASS.LANCER);
            tabList[2].onClick.Add(eventDelegate);
            eventDelegate = new EventDelegate(this, "OnClickTab");
            eventDelegate.parameters[0] = new EventDelegate.Parameter(CHARACTER_CLASS.ARCHER);
            tabList[3].onClick.Add(eventDelegate);
            eventDelegate = new EventDelegate(this, "OnClickClose");
            buttonClose.onClick.Add(eventDelegate);
        }
        // Every open starts on the all-heroes tab with the list scrolled to the top.
        mCurrentTab = CHARACTER_CLASS.NONE;
        RefreshTab();
        ResetPanel();
        GGameMsgProcess.Instance.AddMsgNotify(461, OnReceiveCountrybattle);
        base.OnStart();
    }

   public override void OnDisable()
    {
        // Formation heads are separate instances created in OnClickHero, so they are destroyed
        // here, while the grid heads in mHeadList are kept for reuse.
        isInitialize = false;
        for (var index = 0; index < mSelectHeroList.Count; index++)
            Destroy(mSelectHeroList[mSelectHeroList.keyList[index]].gameObject);
        mSelectHeroList.Clear();

        GGameMsgProcess.Instance.DeleteMsgNotify(461, OnReceiveCountrybattle);
    }

    private void RefreshTab()
    {
        // Only the tab whose index equals the current class value gets the pressed sprite and a
        // white label; the others get the raised sprite and a muted label colour.
        for (var index = 0; index < tabList.Length; ++index)
        {
            if ((int)mCurrentTab == index)
            {
                tabList[index].normalSprite = "com_BT_12_Down";
                tabList[index].gameObject.GetComponent<UISprite>().spriteName = "com_BT_12_Down";
                tabLabelList[index].color = Color.white;
            }
            else
            {
                tabList[index].normalSprite = "com_BT_12_Up";
                tabList[index].gameObject.GetComponent<UISprite>().spriteName = "com_BT_12_Up";
                tabLabelList[index].color = new Color32(156, 133, 108, byte.MaxValue);
            }
        }
    }

    protected int teamId;
    /// <summary>
    /// Stores the team being edited, which OnClickCreate later sends with the request, then builds
    /// the list and the power total.
    /// </summary>
    public void SetData(int index)
    {
        teamId = index;

        
        InitHeroList();
        RefreshFightPower();
    }

    #region Hero

    public void InitHeroList()
    {
        // Team membership is gathered before sorting because SortRule reads heroInTeam.
        heroInTeam.Clear();
        var data = DataManager.Instance.data_CountryBattle.myTeamList;
        for (int i = 0; i < data.Count; i++)
        {
            CountryBattle_TeamInfo team = data[data.keyList[i]];
            for (int j = 0; j < team.heroList.Count; j++)
            {
                heroInTeam.Add(team.heroList[team.heroList.keyList[j]]);
            }
        }
        // Owned heroes are sorted so heroes not yet in a team come first, highest level and then
        // highest fight power at the top.
        var sortedHeroList = new QHList<SData_Hero>(DataManager.Instance.data_HeroTeam.mHasHeroList.Values);
        
        sortedHeroList.Sort(SortRule);
            
        for (var i = 0; i < sortedHeroList.Count; ++i)
        {
            var hero = sortedHeroList[i];
            // Head i is reused or created, and its click event carries i so that OnClickHero can
            // find it again in mHeadList.
            var heroUI = GetHeroUI(i);
            heroUI.SetData(hero);
            heroUI.SetEvent(gameObject, "OnClickHero", i);
            heroUI.NormalHead();
            // Heroes already in a team get a marker, and OnClickHero ignores clicks on them.
            if (heroInTeam.Contains(hero.tableID))
            {
                heroUI.SetPoint(true);
            }
            else
            {
                heroUI.SetPoint(false);
            }
        }

        // Heads left over from a longer earlier list are hidden rather than destroyed.
        for (var i = sortedHeroList.Count; i < mHeadList.Count; ++i)
        {
            mHeadList[i].gameObject.SetActive(false);
        }

        mGrid.SetPosition();
    }

    /// <summary>
    /// Returns the pooled head at index and reactivates it. When the pool is too short, it
    /// instantiates a new head under the grid, named Hero_0000, Hero_0001 and so on, and appends
    /// it.
    /// </summary>
    private QHUI_HeroHead GetHeroUI(int index)
    {
        if (index < mHeadList.Count)
        {
            mHeadList[index].gameObject.SetActive(true);
            return mHeadList[index];
        }
        
        var obj = Instantiate(HeroHeadCopy) as GameObject;
        obj.name = string.Format("Hero_{0:d4}", index);
        Common.AddChildToGameObject(mGrid.gameObject, obj);
        mHeadList.Add(obj.GetComponent<QHUI_HeroHead>());

        return obj.GetComponent<QHUI_HeroHead>();
    }

    #endregion

    /// <summary>
    /// Heroes in a team sort after the rest; within each group the order is by level, then fight
    /// power, both descending.
    /// </summary>
    public int SortRule(SData_Hero a, SData_Hero b)
    {
        // Example: a free level 30 hero against a free level 25 hero gives 25 - 30 = -5, so the
        // level 30 hero comes first. Two level 30 heroes with fight powers 1200 and 1500 give 300,
        // so the 1500 hero comes first.
        var aInTeam = heroInTeam.Contains(a.tableID);
        var bInTeam = heroInTeam.Contains(b.tableID);
        if (aInTeam != bInTeam)
        {
            return aInTeam ? 1 : -1;
        }
        if (a.level != b.level)
            return b.level - a.level;
        return b.fightPower - a.fightPower;
    }

    /// <summary>
    /// Fills the static texts from the language table; it is called from the one-time setup in
    /// OnStart.
    /// </summary>
    private void RefreshLabel()
    {
        tabLabelList[0].text = LanguageManager.GetValue("Common.SelectHero_Subtitle01");
        tabLabelList[1].text = LanguageManager.GetValue("Common.SelectHero_Subtitle03");
        tabLabelList[2].text = LanguageManager.GetValue("Common.SelectHero_Subtitle04");
        tabLabelList[3].text = LanguageManager.GetValue("Common.SelectHero_Subtitle02");

        labelStartBattle.text = LanguageManager.GetValue("Nation.War_KeepTheTeam");
        labelTitle.text = LanguageManager.GetValue("Nation.War_KeepTheTeam");

        for (int i = 0; i < labelHeroPosFront.Length; i++)
        {
            labelHeroPosFront[i].text = LanguageManager.GetValue("Common.Battle_FrontArmy");
        }

        for (int i = 0; i < labelHeroPosBack.Length; i++)
        {
            labelHeroPosBack[i].text = LanguageManager.GetValue("Common.Battle_BackArmy");
        }

        labelInTeam.text = LanguageManager.GetValue("Nation.War_HeroInTeam");
    }

    private void RefreshSelectHero()
    {
        RefreshFightPower();
    }

    /// <summary>
    /// Sums the fight power of each hero in formation and shows the total beside a localized
    /// caption; an empty formation shows 0.
    /// </summary>
    private void RefreshFightPower()
    {
        var num = 0;
        for (int index = 0; index < mSelectHeroList.keyList.Count; index++)
        {
            num += mSelectHeroList[mSelectHeroList.keyList[index]].sHeroData.fightPower;
        }
        labelFightPower.text = LanguageManager.GetValue("Common.SelectHero_Power") + ":";
        labelFightPowerValue.text = num.ToString();
    }

    #region Events

    // Move to the select formation.
    public void OnClickHero(int index)
    {
        // A click on a grid head toggles its hero: one already in formation is taken out,
        // otherwise the hero is added to a free slot.
        var hero = mHeadList[index];

        // Heroes that belong to another team cannot be picked.
        if (heroInTeam.Contains(hero.sHeroData.tableID))
        {
            return;
        }

        for (int i = 0; i < mSelectHeroList.keyList.Count; i++)
        {
            // A story hero in formation cannot be removed by clicking its grid head; the player
            // sees a notice instead.
            if (mSelectHeroList[mSelectHeroList.keyList[i]].sHeroData.isStoryHero == true)
            {
                if (mSelectHeroList[mSelectHeroList.keyList[i]].sHeroData.tableID == hero.sHeroData.tableID)
                {
                    UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.SelectHero_Notice_HeroBattle"));
                    return;
                }
            }
            else if (mSelectHeroList[mSelectHeroList.keyList[i]].sHeroData.tableID == hero.sHeroData.tableID)
            {
                // To take the hero out, the grid head is lit again, and the formation copy floats
                // up, fades and loses its click handler before it leaves the map.
                hero.NormalHead();
                var item = mSelectHeroList[mSelectHeroList.keyList[i]];
                item.MoveTo(item.transform.localPosition + unSelectTranslate);
                item.FadeSelf();
                item.SetEvent(null, string.Empty, null);
                mSelectHeroList.Remove(mSelectHeroList.keyList[i]);
                RefreshSelectHero();

                return;
            }
        }

        // Five is the formation cap, and the limit effect flashes along with the prompt.
        if (mSelectHeroList.Count >= 5)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.GoBattle_HeroMax_Prompt"));
            PlayHeroEnouphEffect();
            
            return;
        }

        // A separate head instance is made for the formation, so the grid keeps its own head,
        // shown dark while the hero is placed.
        var selectObj = Instantiate(HeroHeadCopy) as GameObject;
        // The slot is chosen while the new head is not yet in mSelectHeroList, so the search only
        // sees slots taken by other heroes.
        var selectIndex = GetHeroIndex(hero.sHeroData.tableData);
        Common.AddChildToGameObject(selectHeroContainer, selectObj);
        var select = selectObj.GetComponent<QHUI_HeroHead>();

        mSelectHeroList.Add(selectIndex, select);

        hero.DarkHead();
        
        // The drag component carries the slot index that OnDropHero receives as its start slot.
        var drag = selectObj.AddComponent<QHUI_DragDropHero>();
        drag.index = selectIndex;
        selectObj.GetComponent<QHUI_DragDropHero>().SetEvent(gameObject, "OnDropHero", null);
        // Scrolling is turned off on the copy, so dragging it moves the hero instead of scrolling
        // the list.
        selectObj.GetComponent<UIDragScrollView>().enabled = false;
        select.SetData(hero.sHeroData);
        select.SetEvent(gameObject, "OnClickSelectHero", select);
        // The copy starts at the grid head's world position and tweens to its slot, so it appears
        // to fly out of the list.
        select.transform.position = hero.transform.position;
        PlaySelectheroSound(select.tableData);
        select.MoveTo(selectHeroPos[selectIndex].transform.localPosition);

        RefreshSelectHero();
    }

    public void OnClickSelectHero(QHUI_HeroHead heroUI)
    {
        // Finds the slot key of the clicked formation head. A head that is not found, or a story
        // hero, stays where it is.
        var heroStart = -1;
        for (var i = 0; i < mSelectHeroList.keyList.Count; i++)
        {
            var key = mSelectHeroList.keyList[i];
            if (heroUI == mSelectHeroList[key])
            {
                heroStart = key;
                break;
            }
        }
        
        if (heroStart == -1)
        {
            return;
        }
        
        if (!mSelectHeroList.ContainsKey(heroStart))
        {
            return;
        }
        
        heroUI = mSelectHeroList[heroStart];

        if (heroUI.sHeroData.isStoryHero == true)
        {
            return;
        }
        
        mSelectHeroList.Remove(heroStart);

        // Lights the grid head with the same table ID again, found by a linear scan.
        for (var i = 0; i < mHeadList.Count; i++)
        {
            if (heroUI.sHeroData.tableID == mHeadList[i].sHeroData.tableID)
            {
                mHeadList[i].NormalHead();
                break;
            }
        }

        heroUI.MoveTo(heroUI.transform.localPosition + unSelectTranslate);
        heroUI.FadeSelf();
        heroUI.SetEvent(null, string.Empty, null);
        RefreshSelectHero();
           
    }

    /// <summary>
    /// Shows only grid heads whose hero type equals the chosen class, or every head for NONE.
    /// Clicking the current tab does nothing.
    /// </summary>
    public void OnClickTab(CHARACTER_CLASS type)
    {
        if (type == mCurrentTab)
        {
            return;
        }

        mCurrentTab = type;
        for (var i = 0; i < mHeadList.Count; ++i)
        {
            if (type == CHARACTER_CLASS.NONE || (int)type == mHeadList[i].tableData.Type)
            {
                mHeadList[i].gameObject.SetActive(true);
            }
            else
            {
                mHeadList[i].gameObject.SetActive(false);
            }
        }

        RefreshTab();
        mGrid.SetPosition();
        ResetPanel();
    }
    /// <summary>
    /// field1 is the slot the drag started from; field2 is the slot it was dropped on, or -1 when
    /// it was dropped outside any slot.
    /// </summary>
    public void OnDropHero(Int2 index2)
    {
        var startIndex = index2.field1;

        // Same position or drag out of screen.
        if (index2.field2 == -1 || index2.field2 == index2.field1)
        {
            // When dropped outside or back on its own slot, the head tweens back to where it was.
            if (mSelectHeroList.ContainsKey(startIndex))
            {
                mSelectHeroList[startIndex].MoveTo(selectHeroPos[startIndex].transform.localPosition);
            }
        }
            // Swap two position.
        else if (mSelectHeroList.ContainsKey(index2.field2))
        {
            // An occupied target swaps the two heads' drag indexes and map entries. The displaced
            // head tweens to the start slot while the dragged one snaps to the target. A story
            // hero at the target blocks the swap and sends the dragged head back.
            var endItem = mSelectHeroList[index2.field2];
            if (endItem.sHeroData.isStoryHero == true)
            {
                mSelectHeroList[startIndex].MoveTo(selectHeroPos[startIndex].transform.localPosition);
                return;
            }
            endItem.gameObject.GetComponent<QHUI_DragDropHero>().index = index2.field1;
            mSelectHeroList[index2.field1].gameObject.GetComponent<QHUI_DragDropHero>().index = index2.field2;
            mSelectHeroList[index2.field2] = mSelectHeroList[index2.field1];
            mSelectHeroList[index2.field1] = endItem;
            endItem.MoveTo(selectHeroPos[index2.field1].transform.localPosition);
            mSelectHeroList[index2.field2].transform.localPosition = selectHeroPos[index2.field2].transform.localPosition;
        }
            // Drag to an empty position.
        else
        {
            // An empty target re-keys the head to the new slot and snaps it there.
            var item = mSelectHeroList[index2.field1];
            mSelectHeroList.Remove(index2.field1);
            mSelectHeroList.Add(index2.field2, item);
            item.transform.localPosition = selectHeroPos[index2.field2].transform.localPosition;
            item.GetComponent<QHUI_DragDropHero>().index = index2.field2;
        }
    }

    /// <summary>
    /// Restarts each warning tween from its beginning, so repeated overflows replay the effect.
    /// </summary>
    private void PlayHeroEnouphEffect()
    {
        for (var i = 0; i < mEffectList.Length; i++)
        {
            mEffectList[i].tweenFactor = 0.0f;
            mEffectList[i].Play(true);
        }
    }
    
    #endregion

    /// <summary>
    /// The grid sits inside a scroll view one level up. Setting its scroll bar to 0 and updating
    /// moves the list back to the top.
    /// </summary>
    public void ResetPanel()
    {
        mGrid.transform.parent.GetComponent<UIScrollView>().verticalScrollBar.value = 0.0f;
        mGrid.transform.parent.GetComponent<UIScrollView>().UpdatePosition();
    }

    private void PlaySelectheroSound(QH_Data_HeroBase data)
    {
        SoundManager.instance.PlaySE(data.SelectSound);
    }

    protected QHList<Transform> selectHeroPos = new QHList<Transform>();
    
    /// <summary>
    /// Picks a slot for a new hero. Type 3 heroes are searched from the last slot down to slot 1,
    /// so they never get slot 0; other types are searched from slot 0 upward. The method returns -1
    /// when nothing in that range is free. With six slots and slots 0 and 1 taken, another type
    /// gets slot 2 and a type 3 hero gets slot 5.
    /// </summary>
    public int GetHeroIndex(QH_Data_HeroBase data)
    {
        if (data.Type != 3)
        {
            for (var i = 0; i < selectHeroPos.Count; i++)
            {
                if (!mSelectHeroList.ContainsKey(i))
                {
                    return i;
                }
            }
        }
        else
        {
            for (var i = selectHeroPos.Count - 1; i > 0; --i)
            {
                if (!mSelectHeroList.ContainsKey(i))
                {
                    return i;
                }
            }
        }
        return -1;
    }

    #region Button Events

    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.CountryBattleCreate);
    }

    /// <summary>
    /// Sends one (slot, table ID) pair per formation hero for teamId. With no hero placed, it shows
    /// a notice and sends nothing. The window stays open until OnReceiveCountrybattle sees a join
    /// success.
    /// </summary>
    public void OnClickCreate()
    {
        var heroList = new QHList<Int2>();
        for (var i = 0; i < mSelectHeroList.Count; ++i)
        {
            var index = mSelectHeroList.keyList[i];
            var tableId = mSelectHeroList[index].sHeroData.tableID;

            heroList.Add(new Int2(index, tableId));
        }

        if (heroList.Count == 0)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.SelectHero_Notice_HeroSelect"));
            return;
        }

        QHUICtr_CountryBattle.Instance.RequestCreateTeam(teamId, heroList);
    }
    
    /// <summary>
    /// Message 461 with any other action leaves the window open.
    /// </summary>
    private void OnReceiveCountrybattle(GTCPMessage message)
    {
        var mess = message as NSMCountryBattle;
        if (mess.msg.action == Sm_CountryWar.Action.ACTION_JOIN_SUCC)
        {
            UIManager.Instance.CloseUIWindow(UITYPE.CountryBattleCreate);
        }
    }

    #endregion
}
