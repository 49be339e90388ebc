/*
 * Builds the rows and pop-ups of two Sanguo ranking lists, a skill icon with a level-based
 * tooltip, and a monthly sign-in calendar, all as NGUI components on top of UIBase. The PvP rank
 * window pages its data four rows at a time and fills one row component per entry. Each row looks
 * up its reward preview in the rank reward table, keyed by rank, and can open the shared reward
 * window with that rank's full reward list. The sign-in window rebuilds its day cells from
 * DataManager data whenever message 401 reports success. Day cells route clicks back to the window
 * by method name. Item and hero tips are also routed back by method name.
 */
using UnityEngine;
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;
using AlleFen;

/// <summary>
/// One row of the officer ranking list. SetData must run first, because OnClickGain and OnclickIcon
/// read the rank and player id it stores.
/// </summary>
public class QHUI_Sanguo_OfficerRankItem : UIBase
{ 
	public UISprite spriteIcon;
	public UISprite spritevipLevel;
	public UISprite spriteRankeValue;
	public UILabel labelRankValue;
    public UILabel labelName;
    public UILabel labelScore;
    public UILabel labelOfficer;
    public UILabel labelWinTimes;
    public GameObject gain;
    public GameObject effect;

    public UISprite spBG;

    /// <summary>
    /// Kept from SetData and used by OnClickGain as the key into the rank reward table.
    /// </summary>
    int rank = 0;
    /// <summary>
    /// Player id bytes passed unchanged to RequestPlayerInfo when the head icon is clicked.
    /// </summary>
    byte[] id;
    
    public void SetData(int rank,int iconId,int score,int officer,int winTimes,UISprite vipLevel,string name,Color color,byte[] id)
    {
        this.id = id;
        this.rank = rank;
        // Any rank of 3 or less shows the effect, which includes 0 and negative values as well as
        // the top three.
        if (rank <= 3)
        {
            effect.SetActive(true);
        }
        else
        {
            effect.SetActive(false);
        }
        // Ranks 1 to 3 get a medal sprite and an empty rank label. Other ranks get no sprite and
        // show the number as text, so exactly one of the two is visible.
        spriteRankeValue.spriteName = SpritePath(rank);
        labelRankValue.text = VipHeadIcon(rank); 
        spriteIcon.spriteName = GameCommon.GetPlayerHeadById(iconId);
        labelScore.text = score.ToString();
        // An officer value of 0 shows the literal "Non". Any other value is looked up as a post id
        // in the country battle post table and localized.
        labelOfficer.text = officer == 0 ? "Non" : LanguageManager.GetValue(TableManager.Instance.TableCountryBattlePost.GetElement(officer).PostName);
        labelWinTimes.text = winTimes.ToString();
        // The vipLevel sprite is only a carrier: its name, width and height are copied onto this
        // row's own sprite.
        spritevipLevel.spriteName = vipLevel.spriteName;
        spritevipLevel.width = vipLevel.width;
        spritevipLevel.height = vipLevel.height;
        spBG.spriteName = SpBg(rank); 
        labelName.text = name;
        labelRankValue.color = color;
        labelName.color = color;
        labelScore.color = color;
        labelOfficer.color = color;
        labelWinTimes.color = color;

        // The reward table is keyed by rank, so a rank with no table row cannot be shown here.
        QHDictionary<int, QH_Data_RankReward> DbMilitaryReward = TableManager.Instance.TableRankReward.Datas();

        ItemBase itemBase = new ItemBase(); 
        QHUI_Item qhui_Item = gain.GetComponent<QHUI_Item>(); 
        // Only the first MilitaryRank entry is previewed: field1 is the item table id and field2
        // the amount shown on the item cell.
        int tableId = DbMilitaryReward[rank].MilitaryRank[0].field1;
        int size = DbMilitaryReward[rank].MilitaryRank[0].field2;
        itemBase.SetData(tableId);
	    itemBase.size = size; 

        // The cell reports clicks to this row by the name "OpenTips", so that string must match
        // the private method below.
        qhui_Item.SetEvent(gameObject, "OpenTips", qhui_Item.gameObject);
        qhui_Item.SetData(itemBase);
    }
    public void OnClickGain()
    { 
        QHDictionary<int, QH_Data_RankReward> DbMilitaryReward = TableManager.Instance.TableRankReward.Datas();
        if (UIManager.Instance.OpenUIWindow(UITYPE.SanguoRankeReward, SHOW_EFFECT.NONE))
        {
            QHUI_Sanguo_Rewards uiWindow = UIManager.Instance.GetWindowScript<QHUI_Sanguo_Rewards>(UITYPE.SanguoRankeReward);
            // The reward window gets the whole MilitaryRank list for this rank, not just the first
            // entry previewed in the row.
            uiWindow.SetData(DbMilitaryReward[rank].MilitaryRank, rank);
        }
    }
    /// <summary>
    /// Medal sprite for ranks 1 to 3; any other rank gets an empty sprite name.
    /// </summary>
    string SpritePath(int rank)
    {
        string Path = string.Empty;
        switch (rank)
        {
            case 1: Path = "image_Paihang05"; break;
            case 2: Path = "image_Paihang06"; break;
            case 3: Path = "image_Paihang07"; break;
            default: Path = string.Empty ; break;
        }
        return Path;
    }
    /// <summary>
    /// Despite its name, this returns the rank label text: empty for ranks 1 to 3, where the medal
    /// sprite is shown instead, and the number otherwise, e.g. rank 7 gives "7".
    /// </summary>
    public string VipHeadIcon(int rank)
    {
        string Path = string.Empty;
        switch (rank)
        {
            case 1: Path = string.Empty; break;
            case 2: Path = string.Empty; break;
            case 3: Path = string.Empty; break;
            default: Path = rank.ToString(); break;
        }
        return Path;
    }
    /// <summary>
    /// Row background by rank: three distinct frames for the top three and one shared frame for
    /// everyone else.
    /// </summary>
    public string SpBg(int rank)
    {
        string Path =string.Empty;
        switch (rank)
        {
            case 1: Path = "com_BK_1_Zi"; break;
            case 2: Path = "com_BK_2_lan"; break;
            case 3: Path = "com_BK_3_lv"; break;
            default: Path = "com_BK_4"; break;
        }
        return Path;
    }
	/// <summary>
	/// Reached through the "OpenTips" message set up in SetData. obj is the item cell, which must
	/// carry both a QHUI_Item and a UIWidget; the tip is placed at the cell and sized from the
	/// widget.
	/// </summary>
	private void OpenTips( GameObject obj )
	{
		ItemBase tempItem = obj.GetComponent<QHUI_Item>().mItem;
        Common.StartCoroutine(GameCommon.PushTips(tempItem, obj.transform.position, obj.GetComponent<UIWidget>().localSize));
	}
    ///请求玩家数据
    public void OnclickIcon()
    { 
        GGameMsgProcess.Instance.RequestPlayerInfo(id);
    }
}



/// <summary>
/// PvP ranking window: SetData takes the whole ranking once, and the page buttons then rebuild the
/// grid with four entries per page.
/// </summary>
public class QHUI_Sanguo_PvpRank : UIBase
{   
	public UILabel labelRank;
	public UILabel labelName; 
	public UILabel labelLevel;
	public UILabel labelPower;
    public UILabel labelGain;
	public UILabel labelMyRank;
	public UILabel labelMyRankValue;
	public UILabel labelMyLevel;
	public UILabel labelMyLevelValue;
	public UILabel labelMyPower; 
	public UILabel labelMyPowerValue;
	public UILabel labelPage;
    public GameObject item;
	public QH_Grid grid;
    public UILabel labelTime;

	/// <summary>
	/// 1-based page index, kept within 1..maxPage by the page buttons.
	/// </summary>
	int curPage;
	int maxPage;

	QH_Table_RankReward tableData;
    SData_SanguoRank data;

    /// <summary>
    /// Stores the data and resets paging to page 1. If the player's own PvP info is missing, the
    /// "my" values show "-" and the method returns early, so no rows are built and the header texts
    /// are not set.
    /// </summary>
    public void SetData(SData_SanguoRank data)
    {
        this.data = data;

        Sm_Pvp_PlayerInfo info = data.myPvpInfo;
        if (info == null)
        {
            labelMyRankValue.text = "-";
            labelMyLevelValue.text = "-";
            labelMyPowerValue.text = "-";
            LogManager.Instance.LogError("myPvpInfo == null   请检查源数据");
            return;
        }         
		labelMyRankValue.text = data.myPvpInfo.pvpRank.ToString() ;
		labelMyLevelValue.text = data.myPvpInfo.level.ToString();
		labelMyPowerValue.text = data.myPvpInfo.sumBattleValue.ToString();

        // Four entries per page, rounded up, e.g. 10 entries give ceil(2.5) = 3 pages. An empty
        // list still counts as one page so the label reads "1/1".
        maxPage = Mathf.CeilToInt(data.rankPvp.Count / 4f) ;
        if( maxPage == 0 )
            maxPage = 1;
        curPage = 1;
        
        SetUIdata(curPage);
        
        labelRank.text = LanguageManager.GetValue("Ranking.Title_01");
        labelName.text = LanguageManager.GetValue("Ranking.Title_02");
        labelLevel.text = LanguageManager.GetValue("Ranking.Title_03");
        labelPower.text = LanguageManager.GetValue("Ranking.Title_06");
		labelGain.text = LanguageManager.GetValue("Ranking.Title_05");
        labelMyRank.text = LanguageManager.GetValue("MineRanking.Title_01");
        labelMyLevel.text = LanguageManager.GetValue("MineRanking.Title_02");
        labelMyPower.text = LanguageManager.GetValue("MineRanking.Title_04");
        labelTime.text = LanguageManager.GetValue("Ranking.Mail_Txt02") ;
    }

    /// <summary>
    /// Rebuilds the visible rows. The range is derived from curPage, e.g. page 3 of 10 entries
    /// gives start 8 and end 11, clamped to 9. An empty list gives end -1, so no rows are created.
    /// </summary>
    public void SetUIdata(int page)
    { 
        List<GameObject> itemList = Common.GetCanUseItemList(grid.gameObject);
        int startIndex = (curPage - 1) * 4;
        int endIndex = curPage * 4 - 1;
        if (endIndex >= data.rankPvp.Count)
            endIndex = data.rankPvp.Count - 1;

        // Every existing row is detached and destroyed, not reused, so the list passed to
        // GetNewItemObj is empty afterwards and each visible entry gets a fresh row.
        if (itemList.Count > 0)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                itemList[i].transform.parent = null;
                Destroy(itemList[i]);
            }
            itemList.Clear();
        }

        for (int i = startIndex; i <= endIndex; i++)
        {
            QHUI_Sanguo_PvpRankItem uiItem = Common.GetNewItemObj<QHUI_Sanguo_PvpRankItem>(itemList, grid.gameObject, item);
            // The zero-padded index keeps row names in entry order, e.g. "Item0008".
            uiItem.gameObject.name = string.Format("Item{0:D4}", i);

            int rank = data.rankPvp[i].rank;
            int iconId = data.rankPvp[i].playerInfo.headId;
            int power = (int)data.rankPvp[i].playerInfo.sumBattleValue;
            int level = (int)data.rankPvp[i].playerInfo.level;
            string name = CommonVariable.GetStringByBuffer(data.rankPvp[i].playerInfo.name);
            byte[] id = data.rankPvp[i].playerInfo.playerId;
            // This sprite only carries a name and size into the row's SetData. Permanent status
            // takes precedence over any VIP level of 1 or more; players with neither get the gray
            // 88x88 frame.
            UISprite vipLevel = new UISprite();
            if (data.rankPvp[i].playerInfo.isLifeLong)
            {
                vipLevel.spriteName = "image_Paihang08";
                vipLevel.width = 132;
                vipLevel.height = 91;
            }
            else if (data.rankPvp[i].playerInfo.vipLv >= 1)
            {
                vipLevel.spriteName = "image_Paihang09";
                vipLevel.width = 132;
                vipLevel.height = 91;
            }
            else
            {
                vipLevel.spriteName = "com_GeZi_101_Gray";
                vipLevel.width = 88;
                vipLevel.height = 88;
            } 
            Color color = new Color();
		    if( data.myPvpInfo == null )
            {
                color = Color.white;
            }
            else if (data.rankPvp[i].playerInfo.pvpRank == data.myPvpInfo.pvpRank)
            {
                color = new Color(1, 0.8862745f, 0.2627451f, 1);
            }
            else
            {
                color = Color.white; 
            }
            // The argument order follows QHUI_Sanguo_PvpRankItem.SetData: rank, icon, level,
            // power.
            uiItem.SetData(rank, iconId, level, power, vipLevel, name, color, id); 
        }

        labelPage.text = string.Format("{0}/{1}", curPage, maxPage);

        // Called after the rows are built so the grid lays out the new children.
        grid.SetPosition();
    }

    /// <summary>
    /// Does nothing on the first page. Otherwise it steps back and rebuilds the rows.
    /// </summary>
    public void OnClickLastPage()
    {
        if (curPage <= 1)
            return;
        curPage--; 
        SetUIdata(curPage);
    }

    /// <summary>
    /// Does nothing on the last page. Otherwise it steps forward and rebuilds the rows.
    /// </summary>
    public void OnClickNextPage()
    {
        if (curPage >= maxPage)
            return;
        curPage++;
        SetUIdata(curPage); 
    }
	public void OnClickGain() 
    {}
}




/// <summary>
/// One PvP ranking row. It works like the officer row, but shows level and power and takes its
/// rewards from the Pvp list of the rank reward table.
/// </summary>
public class QHUI_Sanguo_PvpRankItem : UIBase
{
    public UISprite spriteRankeValue;
    public UISprite spriteIcon;
    public UISprite spriteVipLevel;
    public UILabel labelRankValue;
    public UILabel labelName;
    public UILabel labelLevel;
    public UILabel labelPower;
    public GameObject gain;
    public GameObject effect;

    public UISprite spBG;

    int rank = 0;
    byte[] id;
    public void SetData(int rank, int iconId, int level, int power, UISprite VipLevel, string name,Color color, byte[] id)
    {
        this.rank = rank;
        this.id = id;
        // As in the officer row, any rank of 3 or less, including 0 or below, turns the effect on.
        if (rank <= 3)
        {
            effect.SetActive(true);
        }
        else
        {
            effect.SetActive(false);
        }
        spriteRankeValue.spriteName = SpritePath(rank);
        // Empty for ranks 1 to 3, where the medal sprite takes over, and the number for any other
        // rank.
        labelRankValue.text = RankLabel(rank);
        labelName.text = name;
        spriteIcon.spriteName = GameCommon.GetPlayerHeadById(iconId);
        spBG.spriteName =  SpBg(rank);
		spriteVipLevel.spriteName = VipLevel.spriteName ;
		spriteVipLevel.width = VipLevel.width;
		spriteVipLevel.height = VipLevel.height;
        labelLevel.text = level.ToString();
        labelPower.text = power.ToString();

        QHDictionary<int, QH_Data_RankReward> DbMilitaryReward = TableManager.Instance.TableRankReward.Datas();

        ItemBase itemBase = new ItemBase();
        QHUI_Item qhui_Item = gain.GetComponent<QHUI_Item>();
        // Previews only the first Pvp reward entry: field1 is the item table id and field2 the
        // amount.
        int tableId = DbMilitaryReward[rank].Pvp[0].field1;
        int size = DbMilitaryReward[rank].Pvp[0].field2;
        itemBase.SetData(tableId);
        itemBase.size = size;

        labelRankValue.color = color;
        labelName.color = color;
        labelLevel.color = color;
        labelPower.color = color;

        // Item cell clicks come back to OpenTips by name, so the string and the method name must
        // stay in step.
        qhui_Item.SetEvent(gameObject, "OpenTips", qhui_Item.gameObject);
        qhui_Item.SetData(itemBase);
    }
    public void OnClickGain()
    { 
        QHDictionary<int, QH_Data_RankReward> DbMilitaryReward = TableManager.Instance.TableRankReward.Datas();
        if (UIManager.Instance.OpenUIWindow(UITYPE.SanguoRankeReward, SHOW_EFFECT.NONE))
        {
            QHUI_Sanguo_Rewards uiWindow = UIManager.Instance.GetWindowScript<QHUI_Sanguo_Rewards>(UITYPE.SanguoRankeReward);
            // Passes the full Pvp reward list for this rank to the shared reward window.
            uiWindow.SetData(DbMilitaryReward[rank].Pvp ,rank);
        }
    }
    string SpritePath(int rank)
    {
        string Path = string.Empty;
        switch (rank)
        {
            case 1: Path = "image_Paihang05"; break;
            case 2: Path = "image_Paihang06"; break;
            case 3: Path = "image_Paihang07"; break;
            default: Path = string.Empty; break;
        }
        return Path;
    }
    public string RankLabel(int rank)
    {
        string Path = string.Empty;
        switch (rank)
        {
            case 1: Path = string.Empty; break;
            case 2: Path = string.Empty; break;
            case 3: Path = string.Empty; break;
            default: Path = rank.ToString(); break;
        }
        return Path;
    }
    public string SpBg(int rank)
    {
        string Path = string.Empty;
        switch (rank)
        {
            case 1: Path = "com_BK_1_Zi"; break;
            case 2: Path = "com_BK_2_lan"; break;
            case 3: Path = "com_BK_3_lv"; break;
            default: Path = "com_BK_4"; break;
        }
        return Path;
    }
    /// <summary>
    /// Message target for the item cell. It reads the cell's item and anchors the tip to the cell's
    /// position and widget size.
    /// </summary>
    private void OpenTips(GameObject obj)
    {
        ItemBase tempItem = obj.GetComponent<QHUI_Item>().mItem;
        Common.StartCoroutine(GameCommon.PushTips(tempItem, obj.transform.position, obj.GetComponent<UIWidget>().localSize));
    }
    ///请求玩家数据
    public void OnclickIcon()
    {
        GGameMsgProcess.Instance.RequestPlayerInfo(id);
    }

}




/// <summary>
/// Reward list window shared by both ranking rows. Each row passes it a list of item id and amount
/// pairs through SetData, which fills the grid at once.
/// </summary>
public class QHUI_Sanguo_Rewards : UIBase
{
    public GameObject ui_Item;
    public UILabel labelTile;
    public UILabel labelGet;
    public UILabel labelHasGet;
    public UILabel labelNotGet;
    public UIButton canGetBtn;
    public UIButton hasGetBtn; 
    public UIButton canNotGetBtn;
	public GameObject rewardsParent;

    public UILabel labelText1;
    public UILabel labelText2;

    List<Int2> propsRewards;
    SData_LifeLong data; 
    /// <summary>
    /// Stored by SetData (the caller's rank) but not read by Init.
    /// </summary>
    int id = -1;

    public void OnClickClose()
    {
        // This closes the LifeLongRewards window type, while OnClose and OnOk close
        // SanguoRankeReward.
        UIManager.Instance.CloseUIWindow(UITYPE.LifeLongRewards);
    }
    /// <summary>
    /// Fills the fixed title and button texts from the language table once the window starts.
    /// </summary>
    public override void OnStart()
    {
        labelTile.text = LanguageManager.GetValue("LifeLong.BoxReward_Title");
        labelGet.text = LanguageManager.GetValue("Indiana_Confirm");
        labelHasGet.text = LanguageManager.GetValue("Common.Button_Received");
        labelNotGet.text = LanguageManager.GetValue("Common.Button_Receive");
    }
    /// <summary>
    /// propsRewards must be non-null, because Init reads its Count straight away.
    /// </summary>
    public void SetData(List<Int2> propsRewards, int id)
    {
        this.propsRewards = propsRewards;
        this.id = id; 
        Init();
    }
    public void Init()
    {
        // Cells already under the parent are collected so they can be reused before new ones are
        // created.
        List<GameObject> itemList = Common.GetCanUseItemList(rewardsParent.gameObject);
        // New cells are reused or created for each reward, and leftover cells from a longer
        // earlier list are hidden after the loop.
        for (int index = 0; index < propsRewards.Count; index++)
        {
            QHUI_Item item = Common.GetNewItemObj<QHUI_Item>(itemList, rewardsParent.gameObject, ui_Item);
            item.gameObject.name = string.Format("Item{0:D4}", index);
            ItemBase itemDate = new ItemBase();
            // field1 is the item table id and field2 the amount shown on the cell.
            int tableId = propsRewards[index].field1;
            int count = propsRewards[index].field2;
            itemDate.SetData(tableId);
            itemDate.size = count;
            item.SetData(itemDate);
            // The cell prefab must have a child named "ItemName" with a UILabel. It is given the
            // localized item name.
            UILabel labelName = item.transform.FindChild("ItemName").GetComponent<UILabel>();
            labelName.text = LanguageManager.GetValue(itemDate.Name);
        }
        // Hides leftover cells from an earlier, longer list. It runs before the grid layout so
        // only visible cells are positioned.
        Common.UnActiveUnuseItem(itemList);
        rewardsParent.gameObject.GetComponent<QH_Grid>().SetPosition();
    }


	public void OnClose()
	{
		UIManager.Instance.CloseUIWindow( UITYPE.SanguoRankeReward );
	}
	
	/// <summary>
	/// Confirming does the same as closing.
	/// </summary>
	public void OnOk()
	{
		OnClose();
	}
}

/// <summary>
/// Skill slot icon for a hero. SetData decides the locked or unlocked look from the hero's learned
/// level, and OnClick builds the tooltip text from the same level.
/// </summary>
public class QHUI_Skill: UIBase 
{
	public UISprite skillIcon; 
    public UISprite spLock;
    public UILabel labelLevel;
    public UISprite spriteSkillQuality;

    public QH_Data_SkillBase skillTableData;
    public SData_Hero sData;

    private bool isLock = false;
     /// <summary>
     /// Not used by any method shown here.
     /// </summary>
     protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty); 
    /// <summary>
    /// index is the slot position. It only matters for locked skills, where it picks a fixed
    /// quality frame.
    /// </summary>
    public void SetData( SData_Hero dataHero, int skillId, int index )
	{
        sData = dataHero;
        skillTableData = TableManager.Instance.TableSkillBase.GetElement(skillId);

		skillIcon.spriteName = skillTableData.SkillIcon;

		// The level is field1 of the hero's entry for this skill. A missing entry and a stored 0
		// both count as not learned.
		int level = 0;
		if( dataHero.skillList.ContainsKey( skillTableData.Id ) )
			level = dataHero.skillList[ skillTableData.Id ].field1;
        if (level == 0)
        {
            isLock = true;
            this.skillIcon.color = Color.gray;
            this.labelLevel.text = string.Empty;
        }
        else
        {
            isLock = false;
            this.skillIcon.color = Color.white;
            this.labelLevel.text = level.ToString();
        }

        if (!isLock)
        {
            // Unlocked skills take their quality frame from the hero's class level. Locked slots 0
            // to 4 use the fixed values 2, 4, 7, 9 and 11. Any higher index leaves the previous
            // sprite name in place.
            spriteSkillQuality.spriteName = GameCommon.GetHeroSkillForm(dataHero.classLevel);
            spLock.gameObject.SetActive(false);
        }
        else
        {
            switch (index)
            {
                case 0: spriteSkillQuality.spriteName = GameCommon.GetHeroSkillForm(2); break;
                case 1: spriteSkillQuality.spriteName = GameCommon.GetHeroSkillForm(4); break;
                case 2: spriteSkillQuality.spriteName = GameCommon.GetHeroSkillForm(7); break;
                case 3: spriteSkillQuality.spriteName = GameCommon.GetHeroSkillForm(9); break;
                case 4: spriteSkillQuality.spriteName = GameCommon.GetHeroSkillForm(11); break;
                default: break;
            } 
            spLock.gameObject.SetActive(true);
        }
 
    }

    public void SetEvent()
	{
    }

	/// <summary>
	/// Builds the tooltip text. An unlearned skill shows its level-zero text. A learned one fills
	/// "{0}", "{1}" and so on from DescripeFormula, evaluated with hero_skill_lv set to the current
	/// level.
	/// </summary>
	private void OnClick()
	{ 
		string skillName = LanguageManager.GetValue( skillTableData.NameKey );
		string skillDes = string.Empty;
		int lv = 0;
		if ( sData.skillList.ContainsKey( skillTableData.Id ) )
		{
			lv = sData.skillList[ skillTableData.Id ].field1;
		}
		if ( lv == 0 )	///未学习 
		{
			skillDes = LanguageManager.GetValue( skillTableData.LevelZeroDescriptionKey );
		}
		else
		{
			skillDes = LanguageManager.GetValue( skillTableData.DescriptionKey );
			if ( skillTableData.DescripeFormula.Count > 0 )
			{ 
				Dictionary< string, float > keyValuePairs = new Dictionary<string, float>();
				keyValuePairs.Add( "hero_skill_lv", lv );
				

				for ( int i = 0; i < skillTableData.DescripeFormula.Count; i++ )
				{
                    // Each formula entry has the form "precision:expression". Only the part after
                    // the first colon and before any second colon is parsed, and a non-numeric
                    // precision makes int.Parse throw.
                    string[] descript1 = skillTableData.DescripeFormula[i].Split( new char[ 1 ] { ':' } );
					int precision = int.Parse( descript1[ 0 ] );
                    AlleFen.Formula.FormulaStringFx forumula = new AlleFen.Formula.FormulaStringFx(descript1[1]);

                    float result = forumula.GetData(keyValuePairs);
					// Negative results are shown as 0.
					if ( result < 0f )
					{
						result = 0;
					}
					// The result is truncated, not rounded, to the given number of decimals, e.g.
					// precision 1 and 12.37 give 123.7, then 123, then 12.3.
					result *= Mathf.Pow( 10f, precision );
					int roudDown = Mathf.FloorToInt( result );
					result = roudDown / Mathf.Pow( 10f, precision );

					skillDes = skillDes.Replace( "{" + i.ToString() + "}", result.ToString() );
				}
			}
		}
        
        // The tip is sized from the icon's parent, which must carry a UISprite.
        StartCoroutine(GameCommon.PushTips(skillName, skillDes, skillIcon.transform.position, skillIcon.transform.parent.GetComponent<UISprite>().localSize));
	}

    /// <summary>
    /// Clearing the table row means SetData must run again after the icon is re-enabled, before
    /// OnClick can use it.
    /// </summary>
    public override void OnDisable()
    {
        skillTableData = null;
    }
}








/// <summary>
/// Monthly sign-in window. It draws one cell per day of the current month from DataManager data,
/// sends sign-in requests when a cell is clicked, and redraws and shows rewards when the server
/// answers with message 401.
/// </summary>
public class QHUI_SignIn : UIBase
{
    public UILabel signTitleText;
    public UILabel signInMark;
    public QH_Grid grid;

    public GameObject dayItemObj;
    public GameObject mToaster;
    public UILabel hintLabel;

    private SData_SignIn data_SignIn;
    private int oldAddUpGoal;
    GameObject effect;

    /// <summary>
    /// The refresh-time hint is set only while isUIInitialized is still false, checked before
    /// base.OnStart runs. The day cells are rebuilt on every start.
    /// </summary>
    public override void OnStart()
    {
        if (!isUIInitialized)
        {
            hintLabel.text = LanguageManager.GetValue("Common.Refresh_Time");
        }

        base.OnStart();

        InitUIData();
    }

    /// <summary>
    /// Re-reads the sign-in state from DataManager each time, so it is also the refresh path used
    /// by OnReponseMsg.
    /// </summary>
    public void InitUIData()
    {
        data_SignIn = DataManager.Instance.data_SignIn;
        signTitleText.text = string.Format(LanguageManager.GetValue("Common.Sign_MonthGift"), data_SignIn.currentMonth);
        if (data_SignIn.isSignInToday)
        {
            signInMark.text = LanguageManager.GetValue("Common.Sign_SignedToday");
            signInMark.color = Color.green;
        }
        else
        {
            signInMark.text = LanguageManager.GetValue("Common.Sign_UnSignToday");
            signInMark.color = Color.red;
        }

        SetDayItem();
    }

    public void SetDayItem()
    {
        // One cell per calendar day, e.g. 29 for February of a leap year. The month's Gift list
        // must have at least that many entries.
        int daysToDisplayAmount = System.DateTime.DaysInMonth(data_SignIn.currentYear, data_SignIn.currentMonth);
        QH_Data_Signin signInTableEntries = TableManager.Instance.TableSignin.GetElement(data_SignIn.currentMonth);
        List<GameObject> itemList = Common.GetCanUseItemList(grid.gameObject);
        for (int index = 0; index < daysToDisplayAmount; index++)
        {
            QHUI_SignIn_DayItem dayItem = Common.GetNewItemObj<QHUI_SignIn_DayItem>(itemList, grid.gameObject, dayItemObj);
            dayItem.gameObject.name = string.Format("DayItem{0:D4}", index);
            Int2 itemSignIn = signInTableEntries.Gift[index];
            ItemBase itemInfo = new ItemBase(itemSignIn.field1);
            itemInfo.size = itemSignIn.field2;

            // With signInCount 5, days 1 to 5 are marked as signed. If today is not yet signed,
            // the cell at index 5 (day 6) is flagged as today's claim.
            bool isSignIn = data_SignIn.signInCount >= index + 1;
            bool isToday = !data_SignIn.isSignInToday && data_SignIn.signInCount == index;
            // Table ids from 410000 to 419999 are shown as heroes with tip type 2. Every other id
            // is an item cell with type 1. The vip badge is hidden in both branches.
            if (itemInfo.tableId >= 410000 && itemInfo.tableId < 420000)
            {
                dayItem.SetHeroData(itemInfo, isSignIn, index + 1, isToday, false, 0);
                dayItem.SetUI_ItemEvent(gameObject, "OpenTips2", 2);
            }
            else
            {
                dayItem.SetItemData(itemInfo, isSignIn, index + 1, isToday, false, 10);
                dayItem.SetUI_ItemEvent(gameObject, "OpenTips1", 1);
            }
            // The cell passes itself as the message, so OnClickDayItem receives the clicked
            // QHUI_SignIn_DayItem.
            dayItem.SetEvent(gameObject, "OnClickDayItem", dayItem);
        }
        Common.UnActiveUnuseItem(itemList);
        grid.SetPosition();

        ((UIScrollView)grid.parent.GetComponent<UIScrollView>()).verticalScrollBar.value = 0;
    }

    /// <summary>
    /// If today is already signed, only cells after the signed count react, by showing the reward
    /// tip. If not, the next unsigned day sends the sign-in request and later days show tips.
    /// Already signed days do nothing in either case.
    /// </summary>
    private void OnClickDayItem(QHUI_SignIn_DayItem dayItem)
    {
        if (data_SignIn.isSignInToday)
        {
            if (dayItem.day > data_SignIn.signInCount)
            {
                if (dayItem.type == 1)
                {
                    dayItem.ui_Item.OnClick();
                }
                else
                {
                    dayItem.ui_HeroHead.OnClick();
                }
                return;
            }
        }
        else
        {
            if (dayItem.day <= data_SignIn.signInCount)
                return;
            if (dayItem.day == data_SignIn.signInCount + 1)
            {
                // Rewards that count as items need a free bag cell before the request goes out. If
                // the bag is full, nothing is sent.
                if (!IsItemSignInReward(dayItem.day))
                {
                    GGameMsgProcess.Instance.RequestSignIn();
                }
                else if (GameCommon.IsItemBagCellEnough())
                {
                    GGameMsgProcess.Instance.RequestSignIn();
                }
            }
            else if (dayItem.day > data_SignIn.signInCount + 1)
            {
                if (dayItem.type == 1)
                {
                    dayItem.ui_Item.OnClick();
                }
                else
                {
                    dayItem.ui_HeroHead.OnClick();
                }
                return;
            }
        }
    }
     
    /// <summary>
    /// Target of the "OpenTips1" message set for item cells.
    /// </summary>
    private void OpenTips1(GameObject obj)
    {
        ItemBase itemInfo = obj.GetComponent<QHUI_Item>().mItem;
        Common.StartCoroutine(GameCommon.PushTips(itemInfo, obj.transform.position, obj.GetComponent<UIWidget>().localSize));
    }

    /// <summary>
    /// Target of the "OpenTips2" message set for hero cells. It reads the hero's table row to build
    /// the tip.
    /// </summary>
    private void OpenTips2(GameObject obj)
    {
        QH_Data_HeroBase heroData = obj.GetComponent<QHUI_HeroHead>().tableData;
        Common.StartCoroutine(GameCommon.PushTips(heroData, obj.transform.position, obj.GetComponent<UIWidget>().localSize));
    }

    /// <summary>
    /// The day argument is not read: the gift checked is Gift[signInCount], which is the next day
    /// to claim and matches day - 1 when called from OnClickDayItem. It returns true for table ids
    /// above 9999.
    /// </summary>
    private bool IsItemSignInReward(int day)
    {
        QH_Data_Signin signInTableEntries = TableManager.Instance.TableSignin.GetElement(data_SignIn.currentMonth);
        if (signInTableEntries.Gift[data_SignIn.signInCount].field1 > 9999)
            return true;
        return false;
    }

    /// <summary>
    /// Shows every reward from the last sign-in result. Hero ids (410000 to 419999) open the hero
    /// window, and each other reward gets its own green toaster entry with a single-item list.
    /// </summary>
    private void ShowSignInToaster()
    {
        List<Sm_Sigin_IdAndCount> signAwardList = DataManager.Instance.data_SignIn.idAndCountList;
        for (int index = 0; index < signAwardList.Count; index++)
        {
            Sm_Sigin_IdAndCount signAward = signAwardList[index];
            if (signAward.id >= 410000 && signAward.id < 420000)
            {
                OpenGetHero(signAward.id, signAward.isConvert);
            }
            else
            {
                QHUI_ToasterManager toaster = mToaster.GetComponent<QHUI_ToasterManager>();
                var getItemList = new QHList<Int2>();
                Int2 field = new Int2(signAward.id, signAward.count);
                getItemList.Add(field);
                toaster.SetLabelColor(Color.green);
                toaster.AddGetItemToster(getItemList);
            }
        }
    }

    /// <summary>
    /// Opens the tavern hero window and, when its script is found, passes the hero row and the
    /// isConvert flag.
    /// </summary>
    private void OpenGetHero(int id, bool flag)
    {
        QH_Data_HeroBase heroTableEntries = TableManager.Instance.TableHeroBase.GetElement(id);
        if (UIManager.Instance.OpenUIWindow(UITYPE.TAVERNGETHERO, SHOW_EFFECT.NONE))
        {
            QHUI_Tavern_GetHero windowScript = UIManager.Instance.GetWindowScript<QHUI_Tavern_GetHero>(UITYPE.TAVERNGETHERO);
            if (windowScript != null)
                windowScript.SetData(heroTableEntries, flag);
        }
    }

    public void OnClickCloseBtn()
    {
        OnTween2();
    }

    private void OnTween2()
    {
        // The tween calls CloseWindow by name when the 0.4 second slide-out ends, so the string
        // must match that method.
        EventDelegate callback = new EventDelegate(this, "CloseWindow");
        TweenManager.PositionOutLeft(gameObject, 0.4f, callback);
    }
    
    private void CloseWindow()
    {
        // The tween components added for the slide are removed before closing, so they are not
        // left on the window object.
        if (GetComponent<TweenPosition>() != null)
            Destroy(GetComponent<TweenPosition>());
        if (GetComponent<TweenScale>() != null)
            Destroy(GetComponent<TweenScale>());
        
        UIManager.Instance.CloseUIWindow(UITYPE.SIGNIN);
    }

    /// <summary>
    /// Listens for sign-in message 401 only while the window is enabled. OnDisable removes the same
    /// handler and clears any pending toasts.
    /// </summary>
    public override void OnEnable()
    {
        GGameMsgProcess.Instance.AddMsgNotify(401, OnReponseMsg);
    }

    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify(401, OnReponseMsg);
        mToaster.GetComponent<QHUI_ToasterManager>().Clear();
    }

    /// <summary>
    /// A successful sync only redraws the cells. A successful sign-in result also plays a sound and
    /// shows the rewards. The backup action with result 0 redraws and shows rewards without the
    /// sound. Nonzero result codes change nothing.
    /// </summary>
    public void OnReponseMsg(GTCPMessage msg)
    {
        NSMSignIn msgSignIn = msg as NSMSignIn;
        if (msgSignIn.msg.action == Sm_Sigin.Action.RESP_SYNC)
        {
            if (msgSignIn.msg.resultCode == 0)
            {
                InitUIData();
            }
        }
        else if (msgSignIn.msg.action == Sm_Sigin.Action.RESP_SIGINRESULT)
        {
            if (msgSignIn.msg.resultCode == 0)
            {
                InitUIData();
                SoundManager.StaticPlaySE("Sound/SE/UISE_LingQuBaoXiang01");
                ShowSignInToaster();
            }
        }
        else if (msgSignIn.msg.action == Sm_Sigin.Action.SIGIN_NORMAL_BACKUP && msgSignIn.msg.resultCode == 0)
        {
            InitUIData();
            ShowSignInToaster();
        }
    }
}

/// <summary>
/// One day cell in the sign-in grid. It shows either an item or a hero head and forwards its own
/// click to a receiver by method name.
/// </summary>
public class QHUI_SignIn_DayItem : UIBase
{
    public GameObject ui_HeroObj;
    public GameObject ui_ItemObj;
    public GameObject mark;
    public GameObject cover;
    public GameObject effect;
    public GameObject vip;
    public UILabel vipNum;

    public QHUI_Item ui_Item;
    public QHUI_HeroHead ui_HeroHead;
    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

    /// <summary>
    /// The 1-based day number, compared with signInCount in OnClickDayItem.
    /// </summary>
    public int day;
    /// <summary>
    /// 1 means the item cell is used and 2 the hero cell. OnClickDayItem uses this to pick which
    /// one to click for a tip.
    /// </summary>
    public int type;

    public void SetEvent(GameObject reciever, string function, object message)
    {
        mEventData.reciever = reciever;
        mEventData.function = function;
        mEventData.message = message;
    }

    /// <summary>
    /// Wires the tip message on whichever sub-cell the type selects. Any type other than 1 or 2
    /// stores the type but wires nothing.
    /// </summary>
    public void SetUI_ItemEvent(GameObject reciever, string function, int type)
    {
        this.type = type;
        if (type == 1)
        {
            ui_Item.SetEvent(reciever, function, ui_ItemObj);
        }
        else if (type == 2)
        {
            ui_HeroHead.SetEvent(reciever, function, ui_HeroObj);
        }
    }

    public void SetItemData(ItemBase itemBase, bool isSignIn, int day, bool isToday, bool isVip, int vipNum)
    {
        ui_HeroObj.SetActive(false);
        ui_ItemObj.SetActive(true);

        ui_Item = ui_ItemObj.GetComponent<QHUI_Item>();
        ui_Item.SetData(itemBase);

        // The signed mark and the cover are shown together for days that are already claimed.
        mark.SetActive(isSignIn);
        cover.SetActive(isSignIn);

        vip.SetActive(isVip);
        // The VIP text is always written, even when the badge object is hidden.
        this.vipNum.text = "V" + vipNum.ToString();

        // The highlight shows only on today's cell while it is still unsigned.
        this.effect.gameObject.SetActive(isToday && !isSignIn);

        this.day = day;
    }

    /// <summary>
    /// Mirrors SetItemData but shows the hero head, built from the reward's table id.
    /// </summary>
    public void SetHeroData(ItemBase itemBase, bool isSignIn, int day, bool isToday, bool isVip, int vipNum)
    {
        ui_ItemObj.SetActive(false);
        ui_HeroObj.SetActive(true);

        ui_HeroHead = ui_HeroObj.GetComponent<QHUI_HeroHead>();
        ui_HeroHead.SetData(itemBase.tableId);

        mark.SetActive(isSignIn);
        cover.SetActive(isSignIn);

        vip.SetActive(isVip);
        this.vipNum.text = "V" + vipNum.ToString();

        this.effect.gameObject.SetActive(isToday && !isSignIn);

        this.day = day;
    }

    /// <summary>
    /// Forwards the click only when both a receiver and a function name are set. The stored
    /// message, the cell itself in the sign-in window, is passed as the argument.
    /// </summary>
    public void OnClick()
    {
        if (this.mEventData.reciever != null && !string.IsNullOrEmpty(this.mEventData.function))
            this.mEventData.reciever.SendMessage(this.mEventData.function, (object)this.mEventData.message);
    }
}
