/*
 * Runs the league window, which has four tabs: members, technology, shop and boss. OnStart picks
 * the first tab from the saved page flag, draws the cached member and tech data, then asks the
 * server to sync. Replies come to the two handlers registered in OnEnable, and OnReceiveLeagueInfo
 * routes each action to the matching Refresh methods, which all read
 * DataManager.Instance.data_League. Every list reuses pooled item instances cloned from template
 * objects and hides the surplus ones. The boss tab syncs through the boss controller and then
 * shows either the boss list or the active boss view with enemy bars, damage ranking and reward
 * chests.
 */
using UnityEngine;
using System.Collections;
using AlleFen;
using AlleFen.Utils;
using soldaNia.mProject.gameServer.protos;
using System;

public class QHUI_MyLeague : UIBase
{
    /// <summary>
    /// Page size of the member list. The page count is (count - 1) / 6 + 1 with integer division,
    /// so 13 members give 12/6+1 = 3 pages. An empty list gives -1/6+1 = 1 page, because the
    /// division truncates toward zero.
    /// </summary>
    protected const int memberNum = 6;
    /// <summary>
    /// Set by OnClickLeagueBossBar to the BattlePosition entry of the active boss level at the
    /// chosen bar index. It is static, so the value outlives this window instance.
    /// </summary>
    public static Int2 isPlayerSelectBoss;
    /// <summary>
    /// Slot index into shopItemList of the highlighted goods, or -1 for none. OnDisable unselects
    /// the slot and resets this to -1, so the next shop refresh starts again from slot 0.
    /// </summary>
    protected int currentSelectShopItem = -1;
    public UILabel labelTabMember;
    public UILabel labelTabTech;
    public UILabel labelTabShop;
    public UILabel labelLeagueName;
    public UILabel labeTradeBoss;
    public UILabel labelLeagueMemberNum;
    public UILabel labelLeagueLevel;
    public UILabel labelLeagueId;
    public UILabel labelDesc;
    public UILabel labelLog;
    public UILabel labelManage;
    public UISprite spriteHead;
    public GameObject copyMember;
    public UILabel labelPage;
    public QH_Grid mGrid;
    public UILabel labelQuit;
    public UILabel labelWorship;
    public UILabel labelKick;
    public UILabel labelChat;
    public UILabel labelOptionName;
    public UILabel labelOptionPositon;
    public UISprite spriteOptionHead;
    public UILabel labelOptionLevel;
    public GameObject optionContainer;
    public GameObject buttonManage;
    public GameObject buttonQuit;
    public GameObject leagueManagePoint;
    public UISprite[] spriteTabList;
    public GameObject buttonBoss;
    public UILabel labelBuild;
    public UILabel labelTechDesc;
    public GameObject copyTechItem;
    public QH_Grid techGrid;
    public UILabel labelTechLevelUp;
    public UILabel labelLeagueBoss;
    public GameObject leagueBossItem;
    public QH_Grid bossGrid;
    public GameObject mainBoss;
    public UILabel explaniLabel;
    public UILabel harmRankingLabel;
    public UILabel resurrectionLabel;
    public UILabel challengeLabel;
    public UILabel resurrectionLabell;
    public UILabel PlayerHarmLabel;
    public UILabel PlayerHarmValueLabel;
    public QH_Grid bossEnemyBarGrid;
    public GameObject bossLeagueBar;
    public QH_Grid bossCurrentHarmRankGrid;
    public GameObject harmRankingItem;
    public QH_Grid bossWeekHarmRanlGrid;
    public GameObject WeekhramRankingItem;
    public GameObject LeagueBossButton;
    public GameObject[] OutPutTreasureChests;
    public GameObject resurrectionContatiner;
    public UILabel resurrectionVIPMoneyHaroLable;
    /// <summary>
    /// Set to true by RefreshBossReviveInfo once the free revives reach zero.
    /// OnClickResurrectionHero reads it to choose between the free confirm dialog and the paid one.
    /// </summary>
    private bool isVIPMoney;
    /// <summary>
    /// True once a bar with a living boss is selected. RefreshLeagueBossBar clears it and then
    /// recomputes it on each boss refresh, and OnClickchallenge refuses to start a fight while it
    /// is false.
    /// </summary>
    private bool isSelectBoss;
    protected QHList<QHUI_LeagueShopItem> shopItemList = new QHList<QHUI_LeagueShopItem>();
    public GameObject memberContianer;
    public GameObject techContainer;
    public GameObject shopContainer;
    public GameObject bossContainer;
    public GameObject MainbossContainer;
    public UILabel labelNextRefreshTime;
    public UILabel labelChange;
    public GameObject copyShopItem;
    public QH_Grid shopGrid;
    public UILabel labelSimpleDescTitle;
    public UILabel labelSimpleDesc;
    public UILabel labelItemName;
    public UILabel labelItemDesc;
    public UILabel labelAttrTitle;
    public UILabel labelAttrValue;
    public UISprite spriteShopResourceIcon;
    public UILabel labelPrice;
    public UILabel labelBuy;
    public UISprite spriteItemQuality;
    public UISprite spriteItemIcon;
    public GameObject bossTabHintPoint;
    protected ItemBase currentSelectItem;
    /// <summary>
    /// The page is 1-based. RefreshMemberInfo may step it back when members disappear, and
    /// OnClickNextPage stops when it equals maxPage.
    /// </summary>
    protected int currentPage = 1;
    protected int maxPage = 1;
    /// <summary>
    /// These pools only grow, by instantiating templates in the Get...Script helpers. A refresh
    /// reuses the first N entries and deactivates the rest, so slot i always holds the i-th visible
    /// row.
    /// </summary>
    protected QHList<QHUI_LeagueMember> memberList = new QHList<QHUI_LeagueMember>();
    protected QHList<QHUI_TechItem> techList = new QHList<QHUI_TechItem>();
    protected QHList<QHUI_LeagueBoss> leagueBossList = new QHList<QHUI_LeagueBoss>();
    protected QHList<QHUI_LeagueBossBar> leagueBossEnemyBar = new QHList<QHUI_LeagueBossBar>();    
    protected QHList<QHUI_LeagueCurrentHarmRank> leagueCurrentHarmRank = new QHList<QHUI_LeagueCurrentHarmRank>();
    protected QHList<QHUI_BossBattleHarmRankingItem> leagueWeekHramRank = new QHList<QHUI_BossBattleHarmRankingItem>();
    /// <summary>
    /// The member whose option panel is open, set by RefreshPlayerOption. Kick, worship and chat
    /// all act on this record.
    /// </summary>
    protected LeagueMemberInfo optionPlayerInfo;
    protected MyLeagueTab currentTab;
    protected MainBossItem MainbossItem;
    /// <summary>
    /// Set by RefreshShopContainer when goods data arrives. It is cleared on disable and after a
    /// resync is requested, and it gates both the shop timer and the contribute-button check in
    /// Update.
    /// </summary>
    protected bool isInitShop = false;
    /// <summary>
    /// Copied from data_League.lastRefreshTime. isNeedSyncShop compares the server time against it
    /// to decide when the goods must be fetched again.
    /// </summary>
    protected System.DateTime nextRefreshShopTime;
    protected float tickTime = 0;
    /// <summary>
    /// Index of the selected enemy bar, or -1 for none. It is static, so the selection survives
    /// reopening the window. RefreshLeagueBossBar restores it and CheckCurrentBossDead validates
    /// it.
    /// </summary>
    public static int selectedBossIndex = -1;
    public UILabel labelConribute;
    public GameObject buttonContribute;
    /// <summary>
    /// Result of the last CanContribute call. It lets the "donation full" prompt fire only on the
    /// call where the state turns from open to full, not on every frame.
    /// </summary>
    private bool isContribute = false;
    private int requestedBonusIndex;
    protected bool IsBossMain;

    /// <summary>
    /// Maps player name to damage for the rows of the current ranking shown, and is rebuilt by
    /// ShowBossLevelUI. Dictionary.Add throws if two shown rows carry the same player name.
    /// </summary>
    protected System.Collections.Generic.Dictionary<string, long> playerRankInfor = new System.Collections.Generic.Dictionary<string, long>();
    /// <summary>
    /// Draws from cached data first and then requests syncs, so the window opens filled and the
    /// replies redraw it through OnReceiveLeagueInfo. InitLabel runs only while isUIInitialized is
    /// false. currentTab must be chosen before RefreshTab, because RefreshTab shows the container
    /// for that tab and starts the boss sync for the boss tab.
    /// </summary>
    public override void OnStart()
    {
        if (!this.isUIInitialized)
        {
            this.InitLabel();
        }
        // The authority table row is looked up by the numeric value of the player's own position.
        // Any Dissolve right above zero swaps the quit button for the manage button, so such a
        // player cannot quit from this window.
        QH_Data_ConsortiaAuthority personInfoAuthority = TableManager.Instance.TableConsortiaAuthority.GetElement((int)DataManager.Instance.data_League.myLeague.positon);
        if (personInfoAuthority.Dissolve > 0)
        {
            this.buttonManage.SetActive(true);
            this.buttonQuit.SetActive(false);
        }
        else
        {
            this.buttonManage.SetActive(false);
            this.buttonQuit.SetActive(true);
        }

        this.maxPage = (DataManager.Instance.data_League.myLeague.memberList.Count - 1) / QHUI_MyLeague.memberNum + 1;

        // A saved page of 1 opens the boss tab. OnSyncBossResponse resets savedPage to 0 once the
        // boss view is drawn, so this redirect applies to a single opening.
        if (DataManager.Instance.data_League.savedPage == 1)
        {
            currentTab = MyLeagueTab.LeagueBoss;
        }
        else
        {
            currentTab = MyLeagueTab.LeagueMember;
        }

        this.RefreshMemberContainer();
        this.RefreshTechContainer();
        this.RefreshTab();

        DataManager.Instance.data_League.RequestSync();
        GGameMsgProcess.Instance.RequestSyncLeagueShop();
        GGameMsgProcess.Instance.RequestSyncContributeInfo();
        DataManager.Instance.data_League.CheckIsBeWorship();
        base.OnStart();
    }

    /// <summary>
    /// The handlers for messages 431 and 171 stay registered only between OnEnable and OnDisable,
    /// so a hidden window gets no league or resource updates. The scale tween plays forward on
    /// every enable, and OnClickClose plays it in reverse.
    /// </summary>
    public override void OnEnable()
    {
        GGameMsgProcess.Instance.AddMsgNotify(431, OnReceiveLeagueInfo);
        GGameMsgProcess.Instance.AddMsgNotify(171, this.OnReceiveResourceInfo);
        base.OnEnable();
        this.GetComponent<TweenScale>().PlayForward();
    }

    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify(431, OnReceiveLeagueInfo);
        GGameMsgProcess.Instance.DeleteMsgNotify(171, this.OnReceiveResourceInfo);
        // The old highlight is cleared before the index is reset, so a reopened shop shows no
        // stale selection and RefreshSelectItem falls back to slot 0.
        if (this.currentSelectShopItem != -1)
        {
            this.shopItemList[currentSelectShopItem].SetUnSelect();
            this.currentSelectShopItem = -1;
        }
        // Stops the shop timer in Update while the window is hidden. The next goods reply sets the
        // flag again through RefreshShopContainer.
        this.isInitShop = false;
        this.optionContainer.SetActive(false);
    }

    private void Update()
    {
        if (this.isInitShop)
        {
            tickTime += Time.deltaTime;
            // Checks the refresh deadline about once a second rather than every frame. Once the
            // server time passes nextRefreshShopTime, one sync is requested and polling stops
            // until the reply turns isInitShop back on.
            if (tickTime > 1.0f)
            {
                tickTime = 0;
                if (this.isNeedSyncShop())
                {
                    GGameMsgProcess.Instance.RequestSyncLeagueShop();
                    this.isInitShop = false;
                }
            }
            // This runs every frame while the shop is initialised. CanContribute pushes a "full"
            // prompt only when the donation state turns from open to full.
            ReFreshContribute(CanContribute());
        }
        // Copies the boss hint flag onto the tab dot only when the two differ, so SetActive is not
        // called every frame.
        if (bossTabHintPoint.activeInHierarchy != DataManager.Instance.data_League.boss.hintPoint)
        {
            bossTabHintPoint.SetActive(DataManager.Instance.data_League.boss.hintPoint);
        }
    }

    /// <summary>
    /// Fills the static localized captions. The contribute button starts hidden, and Update shows
    /// it once CanContribute returns true while the shop is initialized.
    /// </summary>
    private void InitLabel()
    {
        labelTabMember.text = LanguageManager.GetValue("Consortia.Hall_Subtitle");
        labelTabTech.text = LanguageManager.GetValue("ConsortiaTechnology_MainTitle");
        labelTabShop.text = LanguageManager.GetValue("ConsortiaShop_MainTitle");

        labelLog.text = LanguageManager.GetValue("Consortia.Button_Data");
        labelManage.text = LanguageManager.GetValue("Consortia.ManageMember");
        labelQuit.text = LanguageManager.GetValue("Consortia.Button_Exit");

        labelWorship.text = LanguageManager.GetValue("Consortia.Button_Worship");
        labelChat.text = LanguageManager.GetValue("Consortia.Button_PrivateChat");
        labelKick.text = LanguageManager.GetValue("Consortia.Button_ShotOff");

        labelTechDesc.text = LanguageManager.GetValue("ConsortiaTechnology_EffectExplain");
        labelTechLevelUp.text = LanguageManager.GetValue("Common.Button_BuildingUpgrade");

        labelChange.text = LanguageManager.GetValue("Market.Button_InstantRestock");
        labelBuy.text = LanguageManager.GetValue("Common.Button_Buy");

        labelConribute.text = LanguageManager.GetValue("Consortia.Txt_Donate");

        labeTradeBoss.text = LanguageManager.GetValue("ConsortiaBoss.Main_Title");      
        explaniLabel.text = LanguageManager.GetValue("ConsortiaBoss.Button_Rule");
        harmRankingLabel.text = LanguageManager.GetValue("ConsortiaBoss.Button_HurtRanking");
        resurrectionLabel.text = LanguageManager.GetValue("ConsortiaBoss.Button_ReviveHero");
        challengeLabel.text = LanguageManager.GetValue("ConsortiaBoss.Button_Challenge");
        buttonContribute.SetActive(false);
    }

    /// <summary>
    /// Hides all five containers and then shows the one for currentTab. The tab sprites are ordered
    /// 0 member, 1 tech, 2 shop and 3 boss. Any tab value other than the first three branches falls
    /// to the shop branch.
    /// </summary>
    public void RefreshTab()
    {
        memberContianer.SetActive(false);
        techContainer.SetActive(false);
        shopContainer.SetActive(false);
        bossContainer.SetActive(false);
        MainbossContainer.SetActive(false);
        if (currentTab == MyLeagueTab.LeagueMember)
        {
            spriteTabList[0].spriteName = "com_BT_12_Down";
            spriteTabList[1].spriteName = "com_BT_12_Up";
            spriteTabList[2].spriteName = "com_BT_12_Up";
            spriteTabList[3].spriteName = "com_BT_12_Up";
            memberContianer.SetActive(true);
        }
        else if (currentTab == MyLeagueTab.LeagueTechTab)
        {
            spriteTabList[0].spriteName = "com_BT_12_Up";
            spriteTabList[1].spriteName = "com_BT_12_Down";
            spriteTabList[2].spriteName = "com_BT_12_Up";
            spriteTabList[3].spriteName = "com_BT_12_Up";
            techContainer.SetActive(true);
        }
        else if (currentTab == MyLeagueTab.LeagueBoss)
        {
            spriteTabList[0].spriteName = "com_BT_12_Up";
            spriteTabList[1].spriteName = "com_BT_12_Up";
            spriteTabList[2].spriteName = "com_BT_12_Up";
            spriteTabList[3].spriteName = "com_BT_12_Down";
            // Only the league leader position gets the boss button.
            if (DataManager.Instance.data_League.myLeague.positon == LeaguePosition.LeagueLeader)
                buttonBoss.SetActive(true);
            else
                buttonBoss.SetActive(false);
            bossContainer.SetActive(true);
            RefreshLeagueBossContainer();
            // The boss sync reply calls OnSyncBossResponse, which may swap bossContainer for
            // MainbossContainer when a boss level is active.
            GGameMsgProcess.Instance.consortiaBossCtrl.Sync(new EventDelegate(OnSyncBossResponse));
        }
        else
        {
            spriteTabList[0].spriteName = "com_BT_12_Up";
            spriteTabList[1].spriteName = "com_BT_12_Up";
            spriteTabList[2].spriteName = "com_BT_12_Down";
            spriteTabList[3].spriteName = "com_BT_12_Up";
            shopContainer.SetActive(true);
        }
    }

    private void RefreshLeagueInfo()
    {
        LeagueInfo leagueInfo = DataManager.Instance.data_League.myLeague;

        this.labelLeagueName.text = leagueInfo.name;
        // Builds "(members/cap)". The cap is the entry for leagueLevel - 1 in the comma list of
        // config row 2. For example, a list "20,25,30" at level 2 gives "(n/25)". The level must
        // be at least 1 and no greater than the list length.
        this.labelLeagueMemberNum.text = "(" + leagueInfo.leagueMemberNum.ToString() + "/";
        string[] strLeagueNum = TableManager.Instance.TableConsortiaConfig.GetElement(2).Config.Split(',');
        this.labelLeagueMemberNum.text += strLeagueNum[leagueInfo.leagueLevel-1] + ")";
        string LeagueId = leagueInfo.leagueId.ToString();
        // PadLeft already leaves longer strings unchanged, and shorter ids are zero-filled to six
        // digits. For example, 42 becomes "ID:000042".
        if (LeagueId.Length < 6)
            LeagueId = LeagueId.PadLeft(6, '0');
        this.labelLeagueId.text = "ID:" + LeagueId;
        this.labelLeagueLevel.text = LanguageManager.GetValue("Hero.HeroDetail_lv_Text") + ":" + DataManager.Instance.data_League.myLeague.leagueLevel.ToString();//军团等级
        this.labelDesc.text =LanguageManager.GetValue("")+ leagueInfo.leagueInternalDesc;

        // Config row 101 holds a comma list of head sprite names, indexed by headId counted from
        // 0.
        string[] spriteHeads = TableManager.Instance.TableConsortiaConfig.GetElement(101).Config.Split(',');
        this.spriteHead.spriteName = spriteHeads[leagueInfo.headId];

        GGameMsgProcess.Instance.RequestSyncContributeInfo();
        bossTabHintPoint.SetActive(DataManager.Instance.data_League.boss.hintPoint);
    }

    /// <summary>
    /// The league header is drawn first, then the page label, then the rows. RefreshMemberInfo can
    /// step currentPage back when the list has shrunk.
    /// </summary>
    private void RefreshMemberContainer()
    {
        this.RefreshLeagueInfo();
        this.RefreshPageInfo();
        this.RefreshMemberInfo();

        this.RefreshLeaguePoint();
    }

    private void RefreshPageInfo()
    {
        this.maxPage = (DataManager.Instance.data_League.myLeague.memberList.Count - 1) / memberNum + 1;
        this.labelPage.text = this.currentPage.ToString() + "/" + this.maxPage.ToString();
    }

    /// <summary>
    /// Shows rows [startIndex, endIndex) of the member list in pool slots counted from 0. For
    /// example, with 13 members on page 3, startIndex is 12 and endIndex is 18, clipped to 13. Slot
    /// 0 then shows member 12 and slots 1 and up are hidden.
    /// </summary>
    private void RefreshMemberInfo()
    {
        QHList<LeagueMemberInfo> memberInfoList = DataManager.Instance.data_League.myLeague.memberList;

        int startIndex = (this.currentPage - 1) * memberNum;

        // This walks the page back while its first index is past the end of the list. That happens
        // when members leave or are kicked while a later page is open. If the list is empty, the
        // loop stops at page 1.
        while (startIndex >= memberInfoList.Count && this.currentPage > 1)
        {
            this.currentPage--;
            startIndex = (this.currentPage - 1) * memberNum;
        }

        int endIndex = startIndex + memberNum;

        if (endIndex > memberInfoList.Count)
        {
            endIndex = memberInfoList.Count;
        }
        int index = 0;
        for (int i = startIndex; i < endIndex; i++)
        {
            QHUI_LeagueMember script = GetMemberScript(index);
            // Each row's click event carries the pool slot, not the list index. OnClickMember
            // therefore reads the member back from memberList[slot].data.
            script.SetEvent(this.gameObject, "OnClickMember", index);
            script.SetData(memberInfoList[i]);
            index++;
        }

        for (int i = index; i < memberList.Count; i++)
        {
            memberList[i].gameObject.SetActive(false);
        }
        this.mGrid.SetPosition();
    }

    /// <summary>
    /// Returns pool slot index, reactivating an existing row or cloning copyMember under the grid.
    /// A new row is appended at the end, so callers must ask for slots in order 0, 1, 2 for the
    /// slot and list position to match, which the refresh loop does.
    /// </summary>
    private QHUI_LeagueMember GetMemberScript(int index)
    {
        QHUI_LeagueMember script = null;
        if (memberList.Count > index)
        {
            script = memberList[index];
            script.gameObject.SetActive(true);
        }
        else
        {
            GameObject obj = Instantiate(copyMember) as GameObject;
            Common.AddChildToGameObject(mGrid.gameObject, obj);
            obj.name = index.ToString();
            script = obj.GetComponent<QHUI_LeagueMember>();
            this.memberList.Add(script);
        }
        return script;
    }

    /// <summary>
    /// Fills the option panel for the clicked member. The kick button appears only when the
    /// viewer's Kick authority is strictly greater than the target's, so two members of equal rank
    /// cannot kick each other.
    /// </summary>
    private void RefreshPlayerOption(LeagueMemberInfo info)
    {
        this.optionPlayerInfo = info;
        this.labelOptionName.text = info.name;
        this.labelOptionPositon.text = GameCommon.GetLeaguePosition(info.positon);
        this.labelOptionLevel.text = info.level.ToString();
        spriteOptionHead.spriteName = GameCommon.GetPlayerHeadById(info.headId);

        QH_Data_ConsortiaAuthority personInfoAuthority = TableManager.Instance.TableConsortiaAuthority.GetElement((int)DataManager.Instance.data_League.myLeague.positon);
        QH_Data_ConsortiaAuthority selectPersonInfoAuthority = TableManager.Instance.TableConsortiaAuthority.GetElement((int)info.positon);
        if (personInfoAuthority.Kick > selectPersonInfoAuthority.Kick)
        {
            this.labelKick.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            this.labelKick.transform.parent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The manage dot lights when applications are pending or the hasNewJoin flag is set. Nothing
    /// changes when the player has no league.
    /// </summary>
    public void RefreshLeaguePoint()
    {
        if (DataManager.Instance.data_League.myLeague != null)
        {
            if (DataManager.Instance.data_League.myLeague.applyList.Count > 0 || DataManager.Instance.data_League.myLeague.hasNewJoin)
            {
                leagueManagePoint.SetActive(true);
            }
            else
            {
                leagueManagePoint.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows one item per row of the technology table, in keyList order, under the current build
    /// points. Because index advances with i, the pool slot always equals the row position.
    /// </summary>
    private void RefreshTechContainer()
    {
        labelBuild.text = LanguageManager.GetValue("Consortia.Txt_BuildPoint_1") + DataManager.Instance.data_League.myLeague.buildPoint.ToString();

        QHDictionary<int, QH_Data_ConsortiaTechnology> techDic = TableManager.Instance.TableConsortiaTechnology.Datas();
        int index = 0;
        for (int i = 0; i < techDic.Count; i++)
        {
            QHUI_TechItem script = GetTechItemScript(index);
            script.SetData(techDic[techDic.keyList[i]]);
            index++;
        }

        for (int i = index; i < techList.Count; i++)
        {
            techList[i].gameObject.SetActive(false);
        }
        techGrid.SetPosition();
    }

    /// <summary>
    /// Same pooling rule as GetMemberScript. Setting name on the component renames its GameObject,
    /// giving zero-padded names such as item0003.
    /// </summary>
    private QHUI_TechItem GetTechItemScript(int index)
    {
        QHUI_TechItem script = null;
        if (index < techList.Count)
        {
            script = techList[index];
            script.gameObject.SetActive(true);
        }
        else
        {
            GameObject obj = Instantiate(copyTechItem) as GameObject;
            script = obj.GetComponent<QHUI_TechItem>();
            script.name = "item" + index.ToString().PadLeft(4, '0');
            Common.AddChildToGameObject(techGrid.gameObject, obj);
            this.techList.Add(script);
        }
        return script;
    }

    /// <summary>
    /// Shows one entry per row of the boss level table and hides the surplus pool entries. New
    /// entries get this object as their event receiver through SetEventReceiver.
    /// </summary>
    private void RefreshLeagueBossContainer()
    {
        QHDictionary<int, QH_Data_ConsortiaBoss> leagueBoss = TableManager.Instance.TableConsortiaLeagueBoss.Datas();
        int index = 0;
        for (int i = 0; i < leagueBoss.Count; i++)
        {
            QHUI_LeagueBoss script = GetLeagueBossItem(index);
            script.SetData(leagueBoss[leagueBoss.keyList[i]]);
            index++;
        }

        for (int i = index; i < leagueBossList.Count; i++)
        {
            leagueBossList[i].gameObject.SetActive(false);
        }

        this.bossGrid.SetPosition();
    }

    QHUI_LeagueBoss GetLeagueBossItem(int index)
    {
        QHUI_LeagueBoss script = null;
        if (index < leagueBossList.Count)
        {
            script = leagueBossList[index];
            script.gameObject.SetActive(true);
        }
        else
        {
            GameObject obj = Instantiate(leagueBossItem) as GameObject;
            script = obj.GetComponent<QHUI_LeagueBoss>();
            script.name = "item" + index.ToString().PadLeft(4, '0');
            script.SetEventReceiver(gameObject);
            Common.AddChildToGameObject(bossGrid.gameObject, obj);
            this.leagueBossList.Add(script);
        }

        return script;
    }

    /// <summary>
    /// Opening is refused silently when the league level is below OpenLevel. When the first Expend
    /// entry asks for more of item field1 than the bag holds (count field2), a shortage prompt
    /// appears instead. Otherwise the open request and a boss sync are sent together, and the sync
    /// reply redraws the tab.
    /// </summary>
    private void OnBossOpen(QH_Data_ConsortiaBoss data)
    {
        if(DataManager.Instance.data_League.myLeague.leagueLevel<data.OpenLevel)
        {
            return;
        }
        if (data.Expend != null && data.Expend.Count > 0)
        {
            if (data.Expend[0].field2 > DataManager.Instance.data_itemBag.GetNormalItemNum(data.Expend[0].field1))
            {
                GameCommon.PushPromptResourceNotEnough(data.Expend[0].field1);
                return;
            }
        }
        GGameMsgProcess.Instance.consortiaBossCtrl.OpenBoss(data.ID, new EventDelegate(OnBossOpenResponse));
        GGameMsgProcess.Instance.consortiaBossCtrl.Sync(new EventDelegate(OnSyncBossResponse));
    }

    /// <summary>
    /// A bossLevelId of 0 means no boss level is active, so the view is left as it is. Otherwise
    /// the main boss view is rebuilt from the current cached boss data.
    /// </summary>
    private void OnBossOpenResponse()
    {
        if (DataManager.Instance.data_League.boss.bossLevelId == 0)
        {
            return;
        }
        else
        {
            ShowBossLevelUI();
        }
    }

    public void OpenBossMain()
    {
        if (DataManager.Instance.data_League.boss.bossLevelId == 0)
        {
            return;
        }
        else
        {
            ShowBossLevelUI();
        }
    }

    /// <summary>
    /// Looks up the table row of the active boss level and feeds it to the main boss display and to
    /// the enemy bars built from it.
    /// </summary>
    private void RefreshMainBoss()
    {
        QH_Data_ConsortiaBoss data = TableManager.Instance.TableConsortiaLeagueBoss.GetElement(DataManager.Instance.data_League.boss.bossLevelId);
        mainBoss.GetComponent<QHUI_LeagueBoss>().SetData(data);
        RefreshLeagueBossBar(data);
    }

    /// <summary>
    /// Shows the free revive count. When it is zero or below, the free label is swapped for the VIP
    /// money container and isVIPMoney is set, which sends later revive clicks to the paid dialog.
    /// </summary>
    private void RefreshBossReviveInfo(SData_League_Boss data)
    {
        resurrectionLabell.text = string.Format(LanguageManager.GetValue("ConsortiaBoss.ReviveHero_FreeRevive"), data.myInfo.remainReviveTimes.ToString());
        if (data.myInfo.remainReviveTimes <=0)
        {
            this.resurrectionLabell.gameObject.SetActive(false);
            this.resurrectionContatiner.SetActive(true);
            this.isVIPMoney = true;
            this.resurrectionVIPMoneyHaroLable.text = data.myInfo.remainReviveTimes.ToString();
        }
        else
        {
            this.resurrectionLabell.gameObject.SetActive(true);
            this.resurrectionContatiner.SetActive(false);
        }
    }

    /// <summary>
    /// Builds one bar per BossHead entry, each unselected and wired to OnClickLeagueBossBar with
    /// its index. It then tries to restore the static selectedBossIndex, which is reset to -1 when
    /// it fails the range check below or its bar reports a dead boss. isSelectBoss ends true only
    /// when a living bar is selected again.
    /// </summary>
    private void RefreshLeagueBossBar(QH_Data_ConsortiaBoss bossLevelData)
    {
        for (int i = 0; i < bossLevelData.BossHead.Count; i++)
        {
            QHUI_LeagueBossBar script = GetLeagueEnemyBossBarItem(i);
            script.SetData(bossLevelData, i);
            script.SetUnSelect();
            script.SetEvent(this.gameObject, "OnClickLeagueBossBar", i);
        }
        isSelectBoss = false;
        if (selectedBossIndex >= 0)
        {
            if (selectedBossIndex >= bossLevelData.BossHead.Count - 1)
            {
                selectedBossIndex = -1;
            }
            else
            {
                QHUI_LeagueBossBar script = GetLeagueEnemyBossBarItem(selectedBossIndex);
                if (false == script.bossIsDead)
                {
                    script.SetSelect();
                    isSelectBoss = true;
                }
                else
                {
                    selectedBossIndex = -1;
                }
            }
        }
        this.bossEnemyBarGrid.SetPosition();
    }

    QHUI_LeagueBossBar GetLeagueEnemyBossBarItem(int index)
    {
        QHUI_LeagueBossBar script = null;
        if (index < leagueBossEnemyBar.Count)
        {
            script = leagueBossEnemyBar[index];
            script.gameObject.SetActive(true);
        }
        else
        {
            GameObject obj = Instantiate(bossLeagueBar) as GameObject;
            script = obj.GetComponent<QHUI_LeagueBossBar>();
            script.name = "bossBar" + index.ToString().PadLeft(4, '0');
            Common.AddChildToGameObject(bossEnemyBarGrid.gameObject, obj);
            this.leagueBossEnemyBar.Add(script);
        }
        return script;
    }

    /// <summary>
    /// Unlike the other pools, this one fills any gap. Asking for index 4 with two rows pooled
    /// creates rows 2, 3 and 4 in one call, and the row at index is returned.
    /// </summary>
    QHUI_LeagueCurrentHarmRank GetLeaguePlayerCurrentHarmRank(int index)
    {
        QHUI_LeagueCurrentHarmRank script = null;
        if (index < leagueCurrentHarmRank.Count)
        {
            script = leagueCurrentHarmRank[index];
            script.gameObject.SetActive(true);
        }
        else for (int i = leagueCurrentHarmRank.Count; i <= index; i++)
            {
                GameObject obj = Instantiate(harmRankingItem) as GameObject;
                script = obj.GetComponent<QHUI_LeagueCurrentHarmRank>();
                script.name = "item" + i.ToString();
                Common.AddChildToGameObject(bossCurrentHarmRankGrid.gameObject, obj);
                this.leagueCurrentHarmRank.Add(script);
            }

        return leagueCurrentHarmRank[index];
    }

    /// <summary>
    /// Marks the shop initialized, which enables the timer in Update. The refresh time is shown
    /// with the "today" text when its Day matches the server date's Day and with the "tomorrow"
    /// text otherwise. It is then stored as the deadline before the goods and the detail panel are
    /// redrawn.
    /// </summary>
    private void RefreshShopContainer()
    {
        if (!this.isInitShop)
        {
            this.isInitShop = true;
        }
        QH_Data_ConsortiaMarket refreshData = TableManager.Instance.TableConsortiaMarket.GetElement(1);
        DateTime date = DataManager.Instance.data_League.lastRefreshTime;
        if (date.Day == TimeUtils.GetServerDateTime().Day)
        {
            this.labelNextRefreshTime.text = string.Format(LanguageManager.GetValue("Market.RestockTime"), date.Hour.ToString().PadLeft(2, '0') + ":" + date.Minute.ToString().PadLeft(2, '0'));
        }
        else
        {
            this.labelNextRefreshTime.text = string.Format(LanguageManager.GetValue("Pvp.Shop_TommorrowStockTime"), date.Hour.ToString().PadLeft(2, '0') + ":" + date.Minute.ToString().PadLeft(2, '0'));
        }
        this.nextRefreshShopTime = date;
        this.RefreshShopItem();
        this.RefreshSelectItem();
    }

    /// <summary>
    /// Turns serverTime into a DateTime through its string form with TimeUtils.GetDateTime. It
    /// returns true once that moment is later than the stored refresh deadline.
    /// </summary>
    private bool isNeedSyncShop()
    {
        System.DateTime serverDate = TimeUtils.GetDateTime(DataManager.Instance.serverTime.ToString());
        if (serverDate > this.nextRefreshShopTime)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Shows one pooled entry per goods record in data_League.shopItemList and hides the surplus
    /// pool entries.
    /// </summary>
    private void RefreshShopItem()
    {
        QHList<LeagueShopItem> shopInfoList = DataManager.Instance.data_League.shopItemList;
        int index = 0;
        for (int i = 0; i < shopInfoList.Count; i++)
        {
            LeagueShopItem itemInfo = shopInfoList[i];
            QHUI_LeagueShopItem script = GetShopItemScript(index);
            script.SetData(itemInfo);
            index++;
        }

        for (int i = index; i < shopItemList.Count; i++)
        {
            shopItemList[i].gameObject.SetActive(false);
        }
        this.shopGrid.SetPosition();
    }

    /// <summary>
    /// With no selection, slot 0 is taken when it is active and has data. A stored index beyond the
    /// pool falls back to slot 0 without changing currentSelectShopItem, and an empty pool leaves
    /// the panel untouched. The buy and price widgets show only for state 0. The detail comes from
    /// the FixedDrop entry at the item's idx in the current goods row.
    /// </summary>
    private void RefreshSelectItem()
    {
        QHUI_LeagueShopItem item = null;
        if (this.currentSelectShopItem == -1)
        {
            if (this.shopItemList.Count > 0)
            {
                item = this.shopItemList[0];
                if (item.gameObject.activeSelf && item.SData != null)
                {
                    this.currentSelectShopItem = 0;
                }
                else
                {
                    return;
                }

            }
        }
        else
        {
            if (this.shopItemList.Count <= this.currentSelectShopItem)
            {
                if (this.shopItemList.Count == 0)
                {
                    return;
                }
                item = this.shopItemList[0];
            }
            else
            {
                item = this.shopItemList[currentSelectShopItem];
            }

        }
        if (item == null)
        {
            return;
        }

        if (item.SData.state == 0)
        {
            this.labelBuy.transform.parent.gameObject.SetActive(true);
            this.labelPrice.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            this.labelBuy.transform.parent.gameObject.SetActive(false);
            this.labelPrice.transform.parent.gameObject.SetActive(false);
        }

        item.SetSelect();

        QH_Data_ConsortiaMarketGoods shopData = TableManager.Instance.TableConsortiaMarketGoods.GetElement(DataManager.Instance.data_League.leagueShopId);
        // In each FixedDrop entry, field1 is the item id used to build the ItemBase, and field3 is
        // the price compared against resource 104.
        Int3 data = shopData.FixedDrop[item.SData.idx];

        this.currentSelectItem = new ItemBase(data.field1);

        // The level line is always formatted with 0, followed by the item's quality grade.
        this.labelSimpleDescTitle.text = string.Format(LanguageManager.GetValue("Common.Item_Level"), 0) + "\n";
        this.labelSimpleDescTitle.text += string.Format(LanguageManager.GetValue("Common.Item_Grade"), currentSelectItem.Quality);
        this.labelItemName.text = LanguageManager.GetValue(this.currentSelectItem.Name);
        this.labelItemDesc.text = LanguageManager.GetValue(this.currentSelectItem.Descripe);
        this.spriteItemIcon.spriteName = this.currentSelectItem.Icon;

        if (this.currentSelectItem.mTableType == ITEM_TABLE_TYPE.HeroFragment)
        {
            this.spriteItemQuality.spriteName = GameCommon.GetFragmentQualitySprite(currentSelectItem.Quality);
        }
        else
        {
            this.spriteItemQuality.spriteName = GameCommon.GetQualitySprite(currentSelectItem.Quality);
        }

        // Cleared before the loops, which append one "name:" line and one value line per BaseAttrs
        // pair. Each pair is an attribute type id and its value, and only equipment and antique
        // items have such pairs.
        this.labelAttrTitle.text = string.Empty;
        this.labelAttrValue.text = string.Empty;

        if (currentSelectItem.mTableType == ITEM_TABLE_TYPE.EQUIPMENT)
        {
            QH_Data_ItemTemplate_Equipment tableData = (QH_Data_ItemTemplate_Equipment)currentSelectItem.mTableData;
            for (int i = 0; i < tableData.BaseAttrs.Count; i++)
            {
                Int2 attrData = tableData.BaseAttrs[i];
                QH_Data_HeroAttrType type = TableManager.Instance.TableHeroAttrType.GetElement(attrData.field1);
                this.labelAttrTitle.text += LanguageManager.GetValue(type.LanguageKey) + ":\n";
                this.labelAttrValue.text += attrData.field2.ToString() + "\n";
            }
        }
        else if (currentSelectItem.mTableType == ITEM_TABLE_TYPE.ANTIQUE)
        {
            QH_Data_ItemTemplate_Antique tableData = (QH_Data_ItemTemplate_Antique)currentSelectItem.mTableData;
            for (int i = 0; i < tableData.BaseAttrs.Count; i++)
            {
                Int2 attrData = tableData.BaseAttrs[i];
                QH_Data_HeroAttrType type = TableManager.Instance.TableHeroAttrType.GetElement(attrData.field1);
                this.labelAttrTitle.text += LanguageManager.GetValue(type.LanguageKey) + ":\n";
                this.labelAttrValue.text += attrData.field2.ToString() + "\n";
            }
        }
        else
        {
            this.labelAttrTitle.text = string.Empty;
            this.labelAttrValue.text = string.Empty;
        }

        // The price turns red through a color prefix when resource 104 is below it.
        // OnReceiveResourceInfo repeats this check whenever resources change.
        int price = data.field3;
        if (DataManager.Instance.data_playerResource.GetResourceNum(104) < price)
        {
            this.labelPrice.text = Common.ColorToUITextString(Color.red) + price.ToString();
        }
        else
        {
            this.labelPrice.text = price.ToString();
        }
    }

    /// <summary>
    /// The click event is bound once, at creation, with the creation index. Since slots never move,
    /// that index stays equal to the slot that OnClickShopItem receives.
    /// </summary>
    private QHUI_LeagueShopItem GetShopItemScript(int index)
    {
        QHUI_LeagueShopItem script = null;
        if (index < shopItemList.Count)
        {
            script = shopItemList[index];
            script.gameObject.SetActive(true);
        }
        else
        {
            GameObject obj = Instantiate(copyShopItem) as GameObject;
            script = obj.GetComponent<QHUI_LeagueShopItem>();
            script.name = "item" + index.ToString().PadLeft(4, '0');
            shopItemList.Add(script);
            Common.AddChildToGameObject(shopGrid.gameObject, obj);
            script.SetEvent(this.gameObject, "OnClickShopItem", index);
        }

        return script;
    }

    /// <summary>
    /// The previous slot is unselected before the new index is stored, so only one item stays
    /// highlighted. RefreshSelectItem then highlights the new slot and redraws the panel.
    /// </summary>
    public void OnClickShopItem(int idx)
    {
        if (this.currentSelectShopItem != -1)
        {
            this.shopItemList[currentSelectShopItem].SetUnSelect();
        }
        this.currentSelectShopItem = idx;
        RefreshSelectItem();
    }

    /// <summary>
    /// Clears every bar's highlight, selects the clicked one and stores it in both statics. The
    /// index must be valid for both the bar pool and the active level's BattlePosition list.
    /// </summary>
    public void OnClickLeagueBossBar(int index)
    {
        selectedBossIndex = index;
        for (int i = 0; i < leagueBossEnemyBar.Count; i++)
        {
            leagueBossEnemyBar[i].SetUnSelect();
        }
        isSelectBoss = true;
        leagueBossEnemyBar[index].SetSelect();

        QH_Data_ConsortiaBoss tableData = TableManager.Instance.TableConsortiaLeagueBoss.GetElement(DataManager.Instance.data_League.boss.bossLevelId);
        isPlayerSelectBoss = tableData.BattlePosition[selectedBossIndex];
    }

    /// <summary>
    /// These are client-side checks only, in order: a selection exists, the item is not sold (state
    /// 0), and resource 104 covers the FixedDrop price. Only then is the buy request sent.
    /// </summary>
    public void OnClickBuy()
    {
        if (this.currentSelectShopItem == -1)
        {
            return;
        }
        LeagueShopItem itemInfo = this.shopItemList[currentSelectShopItem].SData;
        if (itemInfo.state != 0)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("ConsortiaShop_SellOut"));
            return;
        }
        QH_Data_ConsortiaMarketGoods shopData = TableManager.Instance.TableConsortiaMarketGoods.GetElement(DataManager.Instance.data_League.leagueShopId);
        int price = shopData.FixedDrop[itemInfo.idx].field3;
        if (DataManager.Instance.data_playerResource.GetResourceNum(104) < price)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("ConsortiaShop_NoMoney"));
            return;
        }
        GGameMsgProcess.Instance.RequestBuyLeagueShopItem(itemInfo);
    }

    /// <summary>
    /// The daily refresh count comes from DailyRestockMaxCount at the VIP level, clamped to the
    /// last entry. The cost is RestockConsume at the refreshes already used, also clamped. For
    /// example, with costs [10,20,50] and 5 used, the cost is 50. When nothing remains, the VIP
    /// recharge prompt replaces the dialog.
    /// </summary>
    public void OnClickRefreshShop()
    {
        QH_Data_ConsortiaMarket marketData = TableManager.Instance.TableConsortiaMarket.GetElement(1);
        int vipLevel = DataManager.Instance.data_player.vipLevel;
        if (vipLevel >= marketData.DailyRestockMaxCount.Count)
        {
            vipLevel = marketData.DailyRestockMaxCount.Count - 1;
        }
        int totalTime = marketData.DailyRestockMaxCount[vipLevel];
        int needMoney = 0;
        if (DataManager.Instance.data_League.hasRefreshShopTime >= marketData.RestockConsume.Count)
        {
            needMoney = marketData.RestockConsume[marketData.RestockConsume.Count - 1];
        }
        else
        {
            needMoney = marketData.RestockConsume[DataManager.Instance.data_League.hasRefreshShopTime];
        }
        int remainTime = totalTime - DataManager.Instance.data_League.hasRefreshShopTime;
        if (remainTime == 0)
        {
            GameCommon.PushPromptRechargeVip(DataManager.Instance.data_League.hasRefreshShopTime);
            return;
        }
        // ConfirmRefreshShop reads arg[0] as the cost and arg[1] as the remaining count, matching
        // the two trailing values passed here.
        SecondConfirmData.ButtonData btnData = new SecondConfirmData.ButtonData(RESOURCE_TYPE.LEAGUECONTRIBUTE, string.Empty, needMoney, ConfirmRefreshShop, needMoney, remainTime);
        SecondConfirmData confirmData = new SecondConfirmData(LanguageManager.GetValue("Common.BagFull_Title"), string.Format(LanguageManager.GetValue("ConsortiaShop_ImmediatelyStock_1"), needMoney, remainTime), btnData);
        UIManager.Instance.OpenSecondConfirmWindow(confirmData, SHOW_EFFECT.NONE);
    }

    /// <summary>
    /// Checks resource 104 against the cost again at confirm time, since it may have changed while
    /// the dialog was open.
    /// </summary>
    private void ConfirmRefreshShop(object[] arg)
    {
        int needMoney=(int)arg[0];
        int remainTime = (int)arg[1];
        if (DataManager.Instance.data_playerResource.GetResourceNum(104) < needMoney)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("ConsortiaShop_NoMoney"));
            return;
        }
        if (remainTime == 0)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("ConsortiaShop_NoStockChance"));
            return;
        }
        GGameMsgProcess.Instance.RequestRefreshLeagueShop();
    }

    /// <summary>
    /// arg is a pool slot from the row click event. Clicking one's own row does nothing.
    /// </summary>
    public void OnClickMember(object arg)
    {
        int index = (int)arg;
        if (memberList[index].data.playerId == DataManager.Instance.data_player.id)
        {
            return;
        }
        this.RefreshPlayerOption(this.memberList[index].data);
        this.optionContainer.SetActive(true);
    }

    public void OnClickCloseMember()
    {
        this.optionContainer.SetActive(false);
    }

    /// <summary>
    /// The rows are redrawn before the page label, so the label shows the page after any step back
    /// by RefreshMemberInfo.
    /// </summary>
    public void OnClickLastPage()
    {
        if (this.currentPage == 1)
        {
            return;
        }
        this.currentPage--;
        this.RefreshMemberInfo();
        this.RefreshPageInfo();
    }

    public void OnClickNextPage()
    {
        if (currentPage == maxPage)
        {
            return;
        }
        this.currentPage++;
        this.RefreshMemberInfo();
        this.RefreshPageInfo();
    }

    /// <summary>
    /// When a TweenScale is present, closing waits for the reverse tween, whose finish calls
    /// Onfinish to close the window. Without one, the window closes at once.
    /// </summary>
    public void OnClickClose()
    {
        TweenScale tween = GetComponent<TweenScale>();
        if (tween != null)
        {
            EventDelegate eventDelegate = new EventDelegate(this, "Onfinish");
            tween.PlayReverse();
            tween.onFinished.Add(eventDelegate);
        }
        else UIManager.Instance.CloseUIWindow(UITYPE.MYLEAGUE);
    }

    /// <summary>
    /// Only the OK button carries a callback. ConfirmQuit sends the request, and the windows close
    /// in OnReceiveLeagueInfo once a quit reply with resultCode 0 arrives.
    /// </summary>
    public void OnClickQuitLeague()
    {
        SecondConfirmData.ButtonData quitData = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, LanguageManager.GetValue("Common.Button_OK"), 0, ConfirmQuit, null);
        SecondConfirmData.ButtonData cancelData = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, LanguageManager.GetValue("Common.Button_Cancel"), 0);
        cancelData.SetButtonSprite("com_BT_05_Up", "com_BT_05_Up", "com_BT_05_Up", "com_BT_05_Up");
        SecondConfirmData confirmData = new SecondConfirmData(LanguageManager.GetValue("Common.BagFull_Title"), LanguageManager.GetValue("Consortia.Confirm_Exit"), quitData, cancelData);
        UIManager.Instance.OpenSecondConfirmWindow(confirmData, SHOW_EFFECT.NONE);
    }

    public void Onfinish()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.MYLEAGUE);
    }


    private void ConfirmQuit(object[] arg)
    {
        GGameMsgProcess.Instance.RequestQuitLeague();
    }

    public void OnClickManage()
    {
        UIManager.Instance.OpenUIWindow(UITYPE.LEAGUEMANAGE, SHOW_EFFECT.NONE);
    }

    public void OnClickLog()
    {
        UIManager.Instance.OpenUIWindow(UITYPE.LEAGUELOG, SHOW_EFFECT.NONE);
    }

    public void OnClickContribute()
    {
        UIManager.Instance.OpenUIWindow(UITYPE.LeagueContribute, SHOW_EFFECT.NONE);
    }

    public void OnClickKick()
    {
        if (this.optionPlayerInfo != null)
        {
            SecondConfirmData.ButtonData confirmData = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, LanguageManager.GetValue("Common.Button_OK"), 0, ConfirmKick, null);
            SecondConfirmData.ButtonData cancelData = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, LanguageManager.GetValue("Common.Button_Cancel"), 0);
            cancelData.SetButtonSprite("com_BT_05_Up", "com_BT_05_Up", "com_BT_05_Up", "com_BT_05_Up");
            SecondConfirmData data = new SecondConfirmData(LanguageManager.GetValue("Common.BagFull_Title"), LanguageManager.GetValue("Consortia.ShotOff_Ensure"), confirmData, cancelData);
            UIManager.Instance.OpenSecondConfirmWindow(data, SHOW_EFFECT.NONE);
        }

    }

    /// <summary>
    /// The option panel is hidden before the kick request goes out. The list is redrawn when the
    /// kick reply reaches OnReceiveLeagueInfo.
    /// </summary>
    private void ConfirmKick(object[] arg)
    {
        optionContainer.SetActive(false);
        GGameMsgProcess.Instance.RequestKickPlayer(optionPlayerInfo.playerId, optionPlayerInfo.chatServerRole);
    }

    /// <summary>
    /// Worship is allowed only when the viewer's level is strictly below the target's, and only for
    /// players not already in worshipList.
    /// </summary>
    public void OnClickWorship()
    {
        if (DataManager.Instance.data_player.level >= optionPlayerInfo.level)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Consortia.Worship_LevelPrompt"));
            return;
        }
        if (DataManager.Instance.data_League.worshipList.Contains(optionPlayerInfo.playerId))
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Consortia.Worship_Prompt"));
            return;
        }
        if (this.optionPlayerInfo != null)
        {
            GGameMsgProcess.Instance.RequestWorshipPlayer(optionPlayerInfo.playerId, optionPlayerInfo.chatServerRole);
        }
    }

    /// <summary>
    /// Stores the selected member as the private chat target, closes every window and opens the
    /// chat on its private tab.
    /// </summary>
    public void OnClickChat()
    {
        ChatInfo info = new ChatInfo();
        info.name = optionPlayerInfo.name;
        info.playerId = optionPlayerInfo.playerId;
        info.chatServerRole = optionPlayerInfo.chatServerRole;
        DataManager.Instance.data_chat.currentPrivateChatTarget = info;
        OpenChatUI();
    }

    public void OpenChatUI()
    {
        UIManager.Instance.CloseAllUIWindow();
        if (UIManager.Instance.OpenUIWindow(UITYPE.CHAT, SHOW_EFFECT.NONE))
        {
            QHUI_Chat script = UIManager.Instance.GetWindowScript<QHUI_Chat>(UITYPE.CHAT);
            script.OnClickTabPrivate();
        }

    }

    public void OnClickTabMember()
    {
        if (currentTab == MyLeagueTab.LeagueMember)
        {
            return;
        }
        this.currentTab = MyLeagueTab.LeagueMember;
        this.RefreshTab();
    }

    /// <summary>
    /// The tech scroll view is rewound to the start before the tab becomes visible. The shop tab
    /// rewinds its scroll view after RefreshTab has activated the container.
    /// </summary>
    public void OnClickTabTech()
    {
        if (currentTab == MyLeagueTab.LeagueTechTab)
        {
            return;
        }
        UIScrollView scroll = this.techGrid.transform.parent.GetComponent<UIScrollView>();
        scroll.horizontalScrollBar.value = 0;
        scroll.UpdatePosition();
        this.currentTab = MyLeagueTab.LeagueTechTab;
        this.RefreshTab();
        
    }

    public void OnClickTabShop()
    {
        if (currentTab == MyLeagueTab.LeagueShop)
        {
            return;
        }
        this.currentTab = MyLeagueTab.LeagueShop;
        this.RefreshTab();
        UIScrollView scroll = this.shopGrid.transform.parent.GetComponent<UIScrollView>();
        scroll.verticalScrollBar.value = 0;
        scroll.UpdatePosition();
    }

    /// <summary>
    /// The early return keeps a repeated click from sending another boss sync through RefreshTab.
    /// </summary>
    public void OnClickTabBoss()
    {
        if (currentTab == MyLeagueTab.LeagueBoss)
        {
            return;
        }
        this.currentTab = MyLeagueTab.LeagueBoss;
        this.RefreshTab();

    }

    public void OnClickeXplain()
    {
        if (UIManager.Instance.OpenUIWindow(UITYPE.CommonRule, SHOW_EFFECT.NONE))
        {
            QHUI_CommonRule script = UIManager.Instance.GetWindowScript<QHUI_CommonRule>(UITYPE.CommonRule);
            string rule = LanguageManager.GetValue("ConsortiaBoss.Rule_Txt");//玩法解释
            script.SetUIData(rule);
        }
    }

    /// <summary>
    /// The checks run in this order: all bosses dead gives a prompt, no selection gives a prompt, a
    /// dead selected boss returns silently, and a full bag returns. Only then does the hero
    /// selection window open in league boss mode.
    /// </summary>
    public void  OnClickchallenge()
    {
        bool isBossAllDead = true;
        for (int i = 0; i < DataManager.Instance.data_League.boss.bossList.Length; i++)
        {
            if (DataManager.Instance.data_League.boss.bossList[i].bossHp > 0)
            {
                isBossAllDead = false;
                break;
            }        
        }
        if (isBossAllDead)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("ConsortiaBoss.Kill_Prompt"));
            return;
        }
        if (!isSelectBoss)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("ConsortiaBoss.ChoiceBOSS_Prompt"));
            return;
        }
        if (CheckCurrentBossDead() == true)
        {
            return;
        }
        if (false == GameCommon.IsItemBagCellEnough())
        {
            return;
        }
        if (UIManager.Instance.OpenUIWindow(UITYPE.PVE_SELECTHERO, SHOW_EFFECT.NONE))
        {
            QHUI_Pve_SelectHero script = UIManager.Instance.GetWindowScript<QHUI_Pve_SelectHero>(UITYPE.PVE_SELECTHERO);
            script.SetLeagueBossData();
        }

    }

    /// <summary>
    /// A missing selection or an index past bossList counts as dead, and the out-of-range case also
    /// logs an error. Either way OnClickchallenge stops before opening hero selection.
    /// </summary>
    private bool CheckCurrentBossDead()
    {
        if (selectedBossIndex < 0)
            return true;

        if (selectedBossIndex > DataManager.Instance.data_League.boss.bossList.Length - 1)
        {
            LogManager.Instance.LogError("selectedBossIndex is invalid. selectedBossIndex: " + selectedBossIndex);
            return true;
        }

        return DataManager.Instance.data_League.boss.bossList[selectedBossIndex].bossHp <= 0;
    }

    /// <summary>
    /// The free path confirms with ReviveHero. The paid path parses config row 131 as an Int2 and
    /// uses field2 as the price, which is both shown in the text and passed as arg[0] to
    /// ConfirmContribute.
    /// </summary>
    public void OnClickResurrectionHero()
    {
        if (!this.isVIPMoney)
        {

            SecondConfirmData.ButtonData btnData = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, LanguageManager.GetValue("Common.Button_OK"), 0, ReviveHero);
            SecondConfirmData confirmData = new SecondConfirmData(LanguageManager.GetValue("ConsortiaBoss.Button_ReviveHero"),
                LanguageManager.GetValue("ConsortiaBoss.ReviveHero_Prompt"), btnData);
            UIManager.Instance.OpenSecondConfirmWindow(confirmData, SHOW_EFFECT.NONE);
        }
        else
        { 
            string consortia=TableManager.Instance.TableConsortiaConfig.GetElement(131).Config;
            Int2 consortiaValue = Int2.Parse(consortia);
            SecondConfirmData.ButtonData btnData = new SecondConfirmData.ButtonData(RESOURCE_TYPE.VIPMONEY, string.Empty,
                consortiaValue.field2, ConfirmContribute,consortiaValue.field2 );
            SecondConfirmData confirmData = new SecondConfirmData(LanguageManager.GetValue("ConsortiaBoss.Button_ReviveHero"),
                    string.Format(LanguageManager.GetValue("ConsortiaBoss.ReviveHero_YuanBaoPrompt"), consortiaValue.field2), btnData);
            UIManager.Instance.OpenSecondConfirmWindow(confirmData, SHOW_EFFECT.NONE);
        }
        
    }

    /// <summary>
    /// Checks the price against resource 2 and requires at least one dead hero before sending the
    /// paid revive. The boss view is then redrawn at once from cached data, and the reply only
    /// shows a success prompt.
    /// </summary>
    private void ConfirmContribute(object[] arg)
    {
        int value = (int)arg[0];
        if (value > DataManager.Instance.data_playerResource.GetResourceNum(2))
        {
            GameCommon.PushPromptResourceNotEnough(2);
            return;
        }
        if (DataManager.Instance.data_League.boss.myInfo.deadHeroIdList.Length == 0)
       {
           UIManager.Instance.PushPrompt(LanguageManager.GetValue("ConsortiaBoss.Noresurrection_Prompt"));
           return;
       }          
            GGameMsgProcess.Instance.consortiaBossCtrl.ReviveByVipMoney(new EventDelegate(OnReviveByVIPMoney));
            this.OnBossOpenResponse();
       
    }

     /// <summary>
     /// The free revive needs at least one dead hero. Its reply, OnReviveResponse, refreshes the
     /// revive counter before showing the success prompt.
     /// </summary>
     private void ReviveHero(object[] arg)
     {       
             if (DataManager.Instance.data_League.boss.myInfo.deadHeroIdList.Length == 0)
             {
                 UIManager.Instance.PushPrompt(LanguageManager.GetValue("ConsortiaBoss.Noresurrection_Prompt"));
                 return;
             }          
             GGameMsgProcess.Instance.consortiaBossCtrl.Revive(new EventDelegate(OnReviveResponse));
             this.OnBossOpenResponse();
     }

    private void OnReviveResponse()
    {
        RefreshBossReviveInfo(DataManager.Instance.data_League.boss);

        UIManager.Instance.PushPrompt(LanguageManager.GetValue("ConsortiaBoss.ResurrectionSuccess_Prompt"));        
    }

    private void OnReviveByVIPMoney()
    {
        UIManager.Instance.PushPrompt(LanguageManager.GetValue("ConsortiaBoss.ResurrectionSuccess_Prompt"));
    }

    /// <summary>
    /// Opens the ranking window, then finds it among this window's siblings by its clone name and
    /// activates it. The weekly ranking reply sends RefreshData to that same object. If no sibling
    /// has that exact name, Find returns null and the call throws.
    /// </summary>
    public void OnClickharmRanking()
    {
        UIManager.Instance.OpenUIWindow(UITYPE.LeagueBossBattleHarmRanking, SHOW_EFFECT.NONE);
        this.transform.parent.Find("UI_BossharmRanking(Clone)").gameObject.SetActive(true);
        GGameMsgProcess.Instance.consortiaBossCtrl.SyncWeekRank(new EventDelegate(OnSyncWeekRankResponse));
    }

    private void OnSyncWeekRankResponse()
    {
        transform.parent.Find("UI_BossharmRanking(Clone)").SendMessage("RefreshData");
    }

    /// <summary>
    /// Only recolors the price of the selected goods, using the same resource 104 rule as
    /// RefreshSelectItem. Nothing happens when no goods are selected.
    /// </summary>
    public void OnReceiveResourceInfo(GTCPMessage message)
    {
        if (this.currentSelectShopItem == -1)
        {
            return;
        }
        QHUI_LeagueShopItem item = this.shopItemList[currentSelectShopItem];
        QH_Data_ConsortiaMarketGoods shopData = TableManager.Instance.TableConsortiaMarketGoods.GetElement(DataManager.Instance.data_League.leagueShopId);
        Int3 data = shopData.FixedDrop[item.SData.idx];
        int price = data.field3;
        if (DataManager.Instance.data_playerResource.GetResourceNum(104) < price)
        {
            this.labelPrice.text = Common.ColorToUITextString(Color.red) + price.ToString();
        }
        else
        {
            this.labelPrice.text = price.ToString();
        }
    }
    /// <summary>
    /// The manage dot is refreshed for every action, and each action is then tested in turn.
    /// RESP_SYNC stops early when the player no longer has a league. A kick reply with an empty
    /// kicked id closes all windows, while a non-empty one redraws rows, header and page label.
    /// RESP_WORSHIP returns before the remaining tests.
    /// </summary>
    public void OnReceiveLeagueInfo(GTCPMessage message)
    {
        NSMLeague proto = message as NSMLeague;
        this.RefreshLeaguePoint();
        if (proto.msg.action == Sm_Consortia.Action.RESP_SYNC)
        {
            if (DataManager.Instance.data_League.myLeague == null)
            {
                return;
            }
            this.RefreshMemberContainer();
            this.RefreshTechContainer();
            DataManager.Instance.data_League.CheckIsBeWorship();
        }

        if (proto.msg.action == Sm_Consortia.Action.RESP_KICK)
        {
            string beKickPlayerIndex = CommonVariable.GetStringByBuffer(proto.msg.beKickPlayerId);
            if (beKickPlayerIndex != string.Empty)
            {
                this.RefreshMemberInfo();
                this.RefreshLeagueInfo();
                this.RefreshPageInfo();
            }
            else
            {
                UIManager.Instance.CloseAllUIWindow();
            }
        }

        if (proto.msg.action == Sm_Consortia.Action.ACTION_LEVELCHANGE)
        {
            this.RefreshLeagueInfo();
        }
        if (proto.msg.action == Sm_Consortia.Action.RESP_CONTRIBUTE)
        {
            this.RefreshMemberInfo();
            this.RefreshLeagueInfo();
            this.RefreshPageInfo();
        }
        if (proto.msg.action == Sm_Consortia.Action.RESP_DISSOLVE)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Consortia.Worship_Dissolve"));//解散军团

            UIManager.Instance.CloseAllUIWindow();
        }
        if (proto.msg.action == Sm_Consortia.Action.RESP_QUIT_CONSORTIA && proto.msg.resultCode == 0)
        {
            UIManager.Instance.CloseAllUIWindow();
            if (UIManager.Instance.mSystemOperation.mSecondConfirm.gameObject.activeSelf)
            {
                UIManager.Instance.mSystemOperation.mSecondConfirm.CloseUI();
            }
        }
        if (proto.msg.action == Sm_Consortia.Action.RESP_WORSHIP)
        {
            this.RefreshMemberInfo();
            this.optionContainer.SetActive(false);
            return;
        }
        if (proto.msg.action == Sm_Consortia.Action.ACTION_TECH_LEVELUP)
        {
            this.RefreshTechContainer();
        }
        if (proto.msg.action == Sm_Consortia.Action.RESP_UPGRADE_TECH)
        {
            this.RefreshTechContainer();
            this.RefreshLeagueInfo();
        }
        //商店
        if (proto.msg.action == Sm_Consortia.Action.RESP_SYNC_GOODS || proto.msg.action == Sm_Consortia.Action.RESP_POINTEXCHANGE || proto.msg.action == Sm_Consortia.Action.RESP_REFRESH_GOODS)
        {
            this.RefreshShopContainer();
        }
        if (proto.msg.action == Sm_Consortia.Action.ACTION_BUILD_CHANGE)
        {
            this.RefreshTechContainer();
            labelBuild.text = LanguageManager.GetValue("Consortia.Txt_BuildPoint_1") + DataManager.Instance.data_League.myLeague.buildPoint.ToString();
        }
        if (proto.msg.action == Sm_Consortia.Action.ACTION_BUILD_CONTRIBUTE)
        {
            this.RefreshTechContainer();
            labelBuild.text = LanguageManager.GetValue("Consortia.Txt_BuildPoint_1") + DataManager.Instance.data_League.myLeague.buildPoint.ToString();
        }
    }

    /// <summary>
    /// Any contributeId other than -1 hides the button. Otherwise contributeNum is compared with
    /// the per-level entry of config row 2. Each path stores its result in isContribute. If the
    /// previous call returned true and the count is now full, one prompt is pushed, and the stored
    /// false keeps later frames silent.
    /// </summary>
    private bool CanContribute()
    {
        if (DataManager.Instance.data_League.myLeague.contributeId != -1)
        {
            return isContribute = false;
        }
        string[] leagueNum=TableManager.Instance.TableConsortiaConfig.GetElement(2).Config.Split(',');
        //军团等级开放军团人数int
        int leagueLevelOpen=int.Parse(leagueNum[DataManager.Instance.data_League.myLeague.leagueLevel-1]);
        if (DataManager.Instance.data_League.myLeague.contributeNum >= leagueLevelOpen)
        {
            if (isContribute)
                UIManager.Instance.PushPrompt(LanguageManager.GetValue("Consortia_FullDonate"));//捐献成员已满，不能继续捐献
            return isContribute = false;
        }
        return isContribute = true;
    }
    /// <summary>
    /// The parameter shadows the field of the same name and only sets the button's visibility.
    /// </summary>
    private void ReFreshContribute(bool isContribute)
    {
        if (isContribute)
            this.buttonContribute.SetActive(true);
        else
            this.buttonContribute.SetActive(false);
    }

    public void UpdateBossData()
    {
        OnSyncBossResponse();
    }

    /// <summary>
    /// Draws the list view when no boss level is active and the main boss view otherwise. The saved
    /// page and data are cleared only after ShowBossLevelUI has read them, so a saved boss
    /// selection is applied once.
    /// </summary>
    private void OnSyncBossResponse()
    {
        SData_League_Boss bossData = DataManager.Instance.data_League.boss;

        if (bossData.bossLevelId == 0)
        {
            ShowBossLevelListUI();
        }
        else
        {
            ShowBossLevelUI();
        }

        if (DataManager.Instance.data_League.savedPage != 0)
        {
            DataManager.Instance.data_League.savedPage = 0;
            DataManager.Instance.data_League.savedData = null;
        }
    }

    private void ShowBossLevelListUI()
    {

    }

    /// <summary>
    /// Swaps to the main boss container and redraws, in order: boss and bars, revive info, the
    /// current damage ranking, the viewer's damage, and the reward chests. It finally selects a
    /// boss carried over in savedData.
    /// </summary>
    private void ShowBossLevelUI()
    {
        bossContainer.SetActive(false);
        MainbossContainer.SetActive(true);

        RefreshMainBoss();
        SData_League_Boss bossData = DataManager.Instance.data_League.boss;

        RefreshBossReviveInfo(bossData);

        playerRankInfor.Clear();
        int i = 0;
        // At most 10 ranking rows are shown. For example, with 3 entries, rows 0 to 2 show ranks 1
        // to 3 and any pooled rows beyond them are hidden.
        int count = Mathf.Min(10, bossData.curRankList.Length);
        while (i < count)
        {
            playerRankInfor.Add(bossData.curRankList[i].playerName, bossData.curRankList[i].damage);
            QHUI_LeagueCurrentHarmRank script = GetLeaguePlayerCurrentHarmRank(i);
            script.SetData(i + 1, bossData.curRankList[i].playerName, bossData.curRankList[i].damage);
            i = i + 1;
        }
        for (int k = count; k < leagueCurrentHarmRank.Count; k++)
        {
            leagueCurrentHarmRank[k].gameObject.SetActive(false);
        }
        // The viewer's damage is found by name among the shown rows only. Outside the top ten it
        // displays as 0.
        if (playerRankInfor.ContainsKey(DataManager.Instance.data_player.name))
        {
            PlayerHarmLabel.text =LanguageManager.GetValue("ConsortiaBoss.HurtBOSS_Mine");//我的伤害排行
            PlayerHarmValueLabel.text = ToStringUtil.ToAbbreviateString(playerRankInfor[DataManager.Instance.data_player.name], 2);
        }
        else
        {
            PlayerHarmLabel.text = LanguageManager.GetValue("ConsortiaBoss.HurtBOSS_Mine");//我的伤害排行
            PlayerHarmValueLabel.text = ToStringUtil.ToAbbreviateString(0, 2);
        }
        this.bossCurrentHarmRankGrid.SetPosition();

        int bossDeadCount = 0;
        for (int deadCount = 0; deadCount < bossData.bossList.Length; deadCount++)
        {
            if (bossData.bossList[deadCount].bossHp <= 0)
            {
                ++bossDeadCount;
            }
        }

        // A chest index in receivedBonusIdList gets state 2. Otherwise chest j gets state 1 when j
        // is below the dead boss count, else state 0. For example, with 2 dead and none received,
        // chests 0 and 1 are state 1 and the rest are state 0.
        for (int j = 0; j < OutPutTreasureChests.Length; j++)
        {
            OutPutTreasureChests[j].GetComponent<QHUI_LeagueRewards>().SetEvent(this.gameObject, "OnTreasureChestsClick", j);
            OutPutTreasureChests[j].GetComponent<QHUI_LeagueRewards>().openAnimationName = "BossBoxOpen" + (j + 1);
            bool received = false;
            for (int bonusIndex = 0; bonusIndex < bossData.myInfo.receivedBonusIdList.Length; bonusIndex++)
            {
                if (bossData.myInfo.receivedBonusIdList[bonusIndex] == j)
                {
                    OutPutTreasureChests[j].GetComponent<QHUI_LeagueRewards>().SetState(2);
                    received = true;
                    break;
                }
            }
            if (received)
            {
                continue;
            }
            if (j < bossDeadCount)
            {
                OutPutTreasureChests[j].GetComponent<QHUI_LeagueRewards>().SetState(1);
            }
            else
            {
                OutPutTreasureChests[j].GetComponent<QHUI_LeagueRewards>().SetState(0);
            }

        }

        // savedData is read only when savedPage is 1 and it holds a boxed int, the boss index to
        // select.
        if (DataManager.Instance.data_League.savedPage == 1
            && DataManager.Instance.data_League.savedData.GetType() == typeof(int))
        {
            int boss = (int)DataManager.Instance.data_League.savedData;
            SelectBoss(boss);
        }
    }

    /// <summary>选择出现的BOSS</summary>
    private void SelectBoss(int index)
    {
        // Ignores indices outside bossList, bosses with no HP left, and indices with no enemy bar
        // yet. A valid click is deferred by one frame through LateClickBossBar.
        if (index < 0 || index >= DataManager.Instance.data_League.boss.bossList.Length)
        {
            return;
        }

        if (DataManager.Instance.data_League.boss.bossList[index].bossHp <= 0)
        {
            return;
        }

        if (index >= leagueBossEnemyBar.Count)
        {
            return;
        }

        StartCoroutine(LateClickBossBar(index));
    }

    private IEnumerator LateClickBossBar(int index)
    {
        yield return null;
        OnClickLeagueBossBar(index);
    }

    /// <summary>
    /// A claimable chest (state 1) plays its open animation first, and the animation's delegate
    /// then calls OpenRewardUI with the index and state filled into its two parameters. Other
    /// states open the reward window directly.
    /// </summary>
    public void OnTreasureChestsClick(int index)
    {
        QHUI_LeagueRewards obj = OutPutTreasureChests[index].GetComponent<QHUI_LeagueRewards>();
        int curState = OutPutTreasureChests[index].GetComponent<QHUI_LeagueRewards>().GetState();
        if (curState == 1)
        {
            EventDelegate eventDelegate = new EventDelegate(this, "OpenRewardUI");
            eventDelegate.parameters[0].value = index;
            eventDelegate.parameters[1].value = curState;
            obj.PlayOpenAnimation(eventDelegate);
            return;
        }
        OpenRewardUI(index, curState);
    }

    /// <summary>
    /// Rewards come from the active boss level and the chest index. The receive callback is bound
    /// only for a claimable chest, so received or locked chests open for viewing only.
    /// </summary>
    private void OpenRewardUI(int index, int curState)
    {
        QHUI_LeagueBoss_Reward.ItemIdAndCount[] RewardItem = LeagueBossBonusUtil.GetLeagueBossBonus(DataManager.Instance.data_League.boss.bossLevelId, index);
        if (UIManager.Instance.OpenUIWindow(UITYPE.LeagueBossReward,SHOW_EFFECT.NONE))
        {
            QHUI_LeagueBoss_Reward script = UIManager.Instance.GetWindowScript<QHUI_LeagueBoss_Reward>(UITYPE.LeagueBossReward);
            script.SetUIData(RewardItem);
            script.SetState(curState);
            if (curState == 1)
            {
                script.SetEvent(gameObject, "OnTreasureChestsReceive", index);
            }
        }
    }

    /// <summary>
    /// Sends the claim for this chest. The reply prompts and rebuilds the boss view, so the chest
    /// turns to state 2 from the updated receivedBonusIdList.
    /// </summary>
    private void OnTreasureChestsReceive(int index)
    {

        GGameMsgProcess.Instance.consortiaBossCtrl.ReceiveBonus(DataManager.Instance.data_League.boss.bossLevelId, index, new EventDelegate(OnReceiveBonusResponse));
    }

    private void OnReceiveBonusResponse()
    {
        UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common_GetAwardSuccess_Toaster"));
        ShowBossLevelUI();
    }
}
