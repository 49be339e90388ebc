/*
 * Drives the pre-battle lineup screen: the player picks up to five owned heroes from a paged list,
 * places them in six slots, and sees the enemy lineup and the restraint lines between facing
 * heroes. Each SetXxx entry point fixes enterType, then runs InitSelectHero, InitHeroList,
 * RefreshLabel, InitEnemyHero and RefreshArmyRestrain in that order, and isInitialize blocks setup
 * again until OnDisable clears it. Clicks, drag drops and the auto button edit mSelectHeroList,
 * keyed by slot index, and each change recomputes power and restraint. ConfirmStartBattle saves
 * the lineup per mode and sends the matching request.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using soldaNia.mProject.gameServer.protos;
using Countries = soldaNia.mProject.gameServer.protos.Sm_HeroOfRoad_ChapterInfo.Country;
using ProtoBuf;
using AlleFen;

public class QHUI_Pve_SelectHero : UIBase
{
#region MemberValue
	/// <summary>
	/// There are six slots, but every add path (OnClickHero, OnClickAuto, InitSelectHero) caps the
	/// lineup at maxHeroNum - 1, that is five heroes, so at least one slot always stays empty.
	/// </summary>
	protected const int maxHeroNum = 6;							//最大可选择武将数量
	public GameObject				HeroHeadCopy;				//武将头部克隆
	/// <summary>
	/// Grid that holds the pooled list heads; InitHeroList calls its SetPosition after showing or
	/// hiding heads so the layout matches the visible count.
	/// </summary>
	public QH_Grid					mGrid;						//武将头部克隆列表
	/// <summary>
	/// Pool of left-list heads, reused across pages by GetHeroUI; index i here is also the int
	/// passed back to OnClickHero, so the order must match the order InitHeroList fills them in.
	/// </summary>
	protected QHList<QHUI_HeroHead> mHeadList = new QHList<QHUI_HeroHead>();					//武将克隆列表
	/// <summary>
	/// Maps a slot index (0 to 5, the same index used into selectHeroPos) to the cloned head
	/// standing in that slot; the clones are owned by this screen and destroyed in OnDisable.
	/// </summary>
	protected QHDictionary<int, QHUI_HeroHead> mSelectHeroList = new QHDictionary<int, QHUI_HeroHead>();
																//始终保证有序 mSelectHeroId[0]表示1队第一个..依次类推
	protected QHDictionary<int, QHUI_HeroHead> enemyHeroList = new QHDictionary<int, QHUI_HeroHead>();
	/// <summary>
	/// Built once in OnStart so that selectHeroPos[k] is the origin transform for slot k; every key
	/// of mSelectHeroList and enemyHeroList indexes into this list.
	/// </summary>
	protected QHList<Transform>	selectHeroPos = new QHList<Transform> ();			//  出战位置
	/// <summary>
	/// Offset added to a placed head's local position when it is removed, so it slides up while
	/// FadeSelf hides it.
	/// </summary>
	protected Vector3 unSelectTranslate = new Vector3(0, 100, 0);
	public UIButton					buttonClose;									//关闭按钮

	public UILabel					labelFightPower;							//我的战力

	public UILabel					labelFightPowerValue;						//我的战力值

	/// <summary>
	/// Scene-order slot transforms; OnStart reorders them into selectHeroPos using the
	/// HeroSelectPosition config list, so this array and enemyHero must be at least as long as that
	/// list.
	/// </summary>
	public	Transform[]				selectHeroPosOrigin;						//  出战原点位置
	public	GameObject				selectHeroContainer;						//  出战克隆位置
	/// <summary>
	/// Tweens replayed from zero by PlayHeroEnouphEffect whenever the player tries to add a sixth
	/// hero.
	/// </summary>
	public	TweenAlpha[]			mEffectList;								// 阵容提示栏目

	public	UILabel					labelStartBattle;							// 开始战斗 or 重新打一次
	public	UILabel[]				labelHeroPosFront;							// 水平战位置前
	public	UILabel[]				labelHeroPosBack;							// 水平战位置后
	public	UILabel					labelMyName;								// 我的名字
	public	UILabel					labelEnemyName;								// 敌人的名字
	public	GameObject[]			enemyHero;									// 敌人英雄
	public	UISprite[]				spriteRestrainLine;							// 克制线
	public	UISprite[]				spriteRestrainWord;							// 克制文字

	public	UILabel					labelEnemyFightPower;						// 敌人的战力
	public	UILabel					labelEnemyFightPowerValue;					// 敌人的战力值

	public	GameObject				myHeroContainer;							// 我的阵型容器（用于判断是否3队）
	public	GameObject				enemyHeroContainer;							// 敌人的队伍容器
	public	GameObject				restrainContainer;							// 阵营克制容器 
	public GameObject leftButton;
	public GameObject rightButton;
	/// <summary>
	/// Only meaningful for EnterType.PVE; InitEnemyHero and ConfirmStartBattle read the PVE stage
	/// table with it.
	/// </summary>
	protected int	mStageId;													//  战场id
	/// <summary>
	/// Raw battle id bytes for PVP; converted with RuntimeCommon.GetStringByBuffer to find the
	/// enemy record and sent back unchanged with the PVP battle request.
	/// </summary>
	protected byte[]	battleId;
	/// <summary>
	/// When true on a PVE stage with story heroes, ConfirmStartBattle replaces the battle lineup
	/// with the stage's story heroes.
	/// </summary>
	protected bool					isFirstAttack;								// 是否第一次进入
	protected EnterType				enterType;									// 进入战斗类型

	protected Cm_Pvp.BattleType				mBattleType;						//  进入战斗类型
	protected Sm_Pvp_Enemy					enemyPvpInfo;						//  进入战斗对手信息

	/// <summary>
	/// Key into the HeroOfRoad content table and into data_HeroOfRoad.chapterInfoDics; set to -1
	/// while the treasure and cave setters search the table, and left at -1 if no row of the wanted
	/// type exists.
	/// </summary>
	protected int							funcId;								// 系统id
	/// <summary>
	/// Static copy of funcId, written only by SetHeroOfRoadData so that other classes can read the
	/// last chapter opened here.
	/// </summary>
	public static int MYfunID; 
	protected int							hardLevel;							// 难度
	protected Sm_Grab_PlayerInfo			grabEnemyInfo;						// 夺宝的敌人信息
	protected QH_Data_HeroOfRoad_Content	heroOfRoadTableData;				// 配表霸业的

	/// <summary>
	/// Mysterious cave stage key, used both for the enemy table lookup and for the cave fight
	/// request.
	/// </summary>
	protected int							layerId;							// 层id

	private Layer 									layer;
	private List<Sm_TrialTower_Hero>				trailTowerHeroInfos;
	protected bool							isInitialize;
	/// <summary>
	/// Zero-based page of the left hero list; each page shows maxHeroNum heads, and OnStart resets
	/// it to 0 each time the window starts.
	/// </summary>
	public int								currentPage;
	/// <summary>
	/// Last valid page index, computed in OnStart from the owned hero count.
	/// </summary>
	protected int							maxPage;
	protected Sm_CountryWarPost				postInfo;
	protected string						countryName;
	protected Sm_MilitaryRank_HeroIdAndLoc	heroInfo;
	/// <summary>
	/// Selects which data source fills the lineup, which enemy lineup is shown, which heroes are
	/// blocked and which request ConfirmStartBattle sends.
	/// </summary>
	public enum EnterType
	{
		PVE,
		PVP,
		HERO_OF_ROAD,
		STORE_PVP_HERO,
		TRIALTOWER,
		PostChallenge,//挑战武官
		OfficerSTOREHERO,//武官storehero
		LeagueBoss,
		CountryWar,
	}
#endregion
#region Life
	public override void OnStart()
	{
		// One-time wiring of slots, enemy heads, labels and the close button; the name, page count
		// and page reset below run on every start.
		if(!isUIInitialized)
		{
			// The config list gives, for each scene origin j, the slot index it represents; for
			// each slot i the inner loop finds the origin whose entry equals i. Example: with list
			// [1,0,3,2,5,4], slot 0 maps to origin 1 and slot 1 to origin 0. Every value 0 to 5
			// must appear once, or selectHeroPos ends up short and later slot indexes go out of
			// range.
			QHList<int> posList = LocalBattleConfig.GetIntListValue("HeroSelectPosition");
			for(int i = 0; i < maxHeroNum; ++i)
			{
				for(int j = 0; j < posList.Count; ++j)
				{
					if(posList[j] == i)
					{
						selectHeroPos.Add(selectHeroPosOrigin[j]);
						// The drop target on the origin learns its slot index, so drag and drop
						// events report slot indexes rather than origin indexes.
						selectHeroPosOrigin[j].GetComponent<QHUI_DropHero>().index = i;
						// Enemy heads are keyed by the same slot index as the player's heads, so
						// slot k on both sides faces the same restraint line.
						enemyHeroList.Add(i,enemyHero[j].GetComponent<QHUI_HeroHead>());
						break;
					}
				}
			}
			for(int i = 0; i < labelHeroPosFront.Length; ++i)
			{
				labelHeroPosFront[i].text = LanguageManager.GetValue("Common.Battle_FrontArmy");
			}
			for(int i = 0; i < labelHeroPosBack.Length; ++i)
			{
				labelHeroPosBack[i].text = LanguageManager.GetValue("Common.Battle_BackArmy");
			}
			for(int i = 0; i < enemyHero.Length; ++i)
			{
				QHUI_HeroHead hero = enemyHero[i].GetComponent<QHUI_HeroHead>();
				// Clicking an enemy head passes the head itself to OnClickEnemyHero, which shows
				// its tips if it holds data.
				hero.SetEvent(gameObject,"OnClickEnemyHero", hero);
			}
			EventDelegate ed = null;
			ed = new EventDelegate(this,"OnClickClose");
			buttonClose.onClick.Add(ed);

			labelEnemyFightPower.text = LanguageManager.GetValue("Common.SelectHero_Power");
			labelFightPower.text = LanguageManager.GetValue("Common.SelectHero_Power");
		}
		labelMyName.text = DataManager.Instance.data_player.name;
		// Integer division gives the last page index. Example: 13 owned heroes give (13 - 1) / 6 =
		// 2, so pages 0, 1 and 2; with one to six heroes the result is 0, and with none (-1) / 6
		// truncates to 0 as well.
		maxPage=(DataManager.Instance.data_HeroTeam.mHasHeroList.Count-1)/maxHeroNum;
		currentPage=0;
		base.OnStart();
	}
	public override void OnDisable()
	{
		// Clearing the flag here is what lets the next SetXxx call rebuild the lineup the next
		// time the window opens.
		isInitialize = false;
		// Placed heads are clones made by InitSelectHero, OnClickHero or OnClickAuto, so they are
		// destroyed rather than pooled; the pooled left-list heads in mHeadList survive.
		for(int i = 0; i < mSelectHeroList.Count;++i)
		{
			QHUI_HeroHead hero = mSelectHeroList[mSelectHeroList.keyList[i]];
			Destroy(hero.gameObject);
		}
		mSelectHeroList.Clear();
	}
#endregion
#region SetParameter
	public void SetData(int stageId,bool isFirst)
	{//PVE战斗数据
		// Repeated setup calls while the window is still initialised are ignored, so the current
		// lineup edits are kept.
		if(isInitialize)
		{
			return;
		}
		enterType = EnterType.PVE; 
		this.mStageId = stageId;
		isFirstAttack = isFirst;
		// InitSelectHero must run before InitHeroList, which darkens list heads already in
		// mSelectHeroList, and InitEnemyHero must run before RefreshArmyRestrain, which reads
		// which enemy heads are active.
		InitSelectHero();
		InitHeroList();
		RefreshLabel();
		InitEnemyHero();
		RefreshArmyRestrain();
		isInitialize = true;
	}
	public void SetPvpData(byte[] id,Cm_Pvp.BattleType battleType,Sm_Pvp_Enemy enemyInfo)
	{//pvp战斗数据
		if(isInitialize)
		{
			return;
		}
		enterType = EnterType.PVP;
		mBattleType = battleType; 
		this.enemyPvpInfo = enemyInfo;
		this.battleId = id;
		InitSelectHero();
		InitHeroList();
		RefreshLabel();
		InitEnemyHero();
		RefreshArmyRestrain();
		isInitialize = true;
	}
	//试炼塔
	public void SetData(Layer layer, List<soldaNia.mProject.gameServer.protos.Sm_TrialTower_Hero> heroInfos)
	{//PVE战斗数据
		if(isInitialize)
		{
			return;
		}
		enterType = EnterType.TRIALTOWER;
		this.layer = layer;
		// The list is copied, so later changes to the caller's list do not affect the enemy lineup
		// shown here.
		trailTowerHeroInfos = new List<Sm_TrialTower_Hero>(heroInfos);
		InitSelectHero();
		InitHeroList();
		RefreshLabel();
		InitEnemyHero();
		RefreshArmyRestrain();
		isInitialize = true;
	}

	public void SetOfficerDataMach()
	{
		if(isInitialize)
		{
			return;
		}
		enterType = EnterType.PostChallenge;
		InitSelectHero();
		InitHeroList();
		RefreshLabel();
		InitEnemyHero();
		RefreshArmyRestrain();
		isInitialize = true;
	}//武官选择英雄
	public void SetOfficerData()
	{
		if(isInitialize)
		{
			return;
		}
		enterType = EnterType.OfficerSTOREHERO;
		InitSelectHero();
		InitHeroList();
		RefreshLabel();
		InitEnemyHero();
		RefreshArmyRestrain();
		isInitialize = true;
	}
	public void SetStorePvpHeroData()
	{
		if(isInitialize)
		{
			return;
		}
		enterType = EnterType.STORE_PVP_HERO;
		InitSelectHero();
		InitHeroList();
		RefreshLabel();
		InitEnemyHero();
		RefreshArmyRestrain();
		isInitialize = true;
	}

	public void SetLeagueBossData()
	{
		if(isInitialize)
		{
			return;
		}
		enterType = EnterType.LeagueBoss;
		InitSelectHero();
		InitHeroList();
		RefreshLabel();
		InitEnemyHero();
		RefreshArmyRestrain();
		isInitialize = true;
	}

	public void SetCountryWarData()
	{
		if (isInitialize) {
			return;
		}
		enterType = EnterType.CountryWar;
		InitSelectHero ();
		InitHeroList ();
		RefreshLabel ();
		InitEnemyHero ();
		RefreshArmyRestrain ();
		isInitialize = true;
	}

	public void SetHeroOfRoadData(int funcId, int hardLevel)
	{//霸业 英雄界面
		if(isInitialize)
		{
			return;
		}
		enterType = EnterType.HERO_OF_ROAD; 
		this.funcId = funcId;
		// The table row is cached because InitHeroList, InitSelectHero, OnClickHero, OnClickAuto
		// and ConfirmStartBattle all branch on its Type.
		this.heroOfRoadTableData = TableManager.Instance.TableHeroOfRoad_Content.GetElement(funcId);
		this.hardLevel = hardLevel;
		InitSelectHero();
		InitHeroList();
		RefreshLabel();
		InitEnemyHero();
		RefreshArmyRestrain();
		isInitialize = true;
		// MYfunID is written only after setup finished, so it is set only by this entry point.
		MYfunID = funcId; 
	}
	public void SetFindTreasureData(Sm_Grab_PlayerInfo enemyInfo)
	{//寻宝 英雄界面
		if(isInitialize)
		{
			return;
		}
		// Treasure hunting reuses the HERO_OF_ROAD mode; the sub-type comes from the table row
		// found below, which every later branch reads through heroOfRoadTableData.Type.
		enterType = EnterType.HERO_OF_ROAD; 

		var tables = TableManager.Instance.TableHeroOfRoad_Content.Datas();
		funcId = -1;
		// Takes the first row in key order whose Type is TreasureHunter; its key becomes funcId,
		// which InitSelectHero uses to load and save the lineup.
		for(int i = 0; i < tables.keyCount; i++){
			var key = tables.keyList[i];
			var data = tables[key];
			if(data != null && data.Type == (int)HeroOfRoadType.TreasureHunter){

				funcId = key;
				heroOfRoadTableData = data;
				break;
			}

		}

		// With no matching row the setup stops before building anything and isInitialize stays
		// false, so a later call can try again.
		if(funcId == -1){

			LogManager.Instance.LogError("策划童鞋们， HeroOfRoad_Content中不存在夺宝类型哦 请检查婊!!");
			return;
		}

		grabEnemyInfo = enemyInfo;
		// A null enemy only logs here; setup continues, and InitEnemyHero logs again and shows no
		// enemy heroes.
		if(enemyInfo == null)
			LogManager.Instance.LogError("SetFindTreasureData Error (Sm_Grab_PlayerInfo enemyInfo) is null!!");
		
		InitSelectHero();
		InitHeroList();
		RefreshLabel();
		InitEnemyHero();
		RefreshArmyRestrain();
		isInitialize = true;
	}

	public void SetMysteriousCaveData(int layerId)
	{//神秘洞穴 英雄界面
		if(isInitialize)
		{
			return;
		}
		// Same pattern as the treasure setter: mode HERO_OF_ROAD, with the cave sub-type taken
		// from the first matching table row.
		enterType = EnterType.HERO_OF_ROAD; 

		this.layerId = layerId;

		var tables = TableManager.Instance.TableHeroOfRoad_Content.Datas();
		funcId = -1;
		// funcId is searched for again here, so the cave lineup is stored under the key of the
		// first MysteriousCave row.
		for(int i = 0; i < tables.keyCount; i++){
			var key = tables.keyList[i];
			var data = tables[key];
			if(data != null && data.Type == (int)HeroOfRoadType.MysteriousCave){

				funcId = key;
				heroOfRoadTableData = data;
				break;
			}
		}

		// Without a cave row in the table, setup stops and isInitialize stays false.
		if(funcId == -1){

			LogManager.Instance.LogError("策划童鞋们， HeroOfRoad_Content中不存在神秘洞穴类型哦 请检查婊!!");
			return;
		}

		InitSelectHero();
		InitHeroList();
		RefreshLabel();
		InitEnemyHero();
		RefreshArmyRestrain();
		isInitialize = true;
	}
#endregion
#region InitLeftHeroList
	public void InitHeroList()
	{
		// Rebuilt and re-sorted on each call (each page turn too), so the page contents always
		// follow SortRule over the current owned heroes.
		QHList<SData_Hero>  heroList = new QHList<SData_Hero>(DataManager.Instance.data_HeroTeam.mHasHeroList.Values);
		heroList.Sort(SortRule);

		// Page slice bounds. Example: 13 heroes on page 1 give start 6 and end min(12, 13) = 12;
		// on page 2, start 12 and end 13.
		int start = currentPage * maxHeroNum;
		int end = (start + maxHeroNum >heroList.Count)?heroList.Count:start + maxHeroNum;
		// Page 0 hides the left arrow and shows the right one even when maxPage is also 0;
		// OnClickNextPage then ignores the press because currentPage equals maxPage.
		if(currentPage==0){
			leftButton.SetActive(false);
			rightButton.SetActive(true);			
		}
		else if(currentPage==maxPage){
			leftButton.SetActive(true);
			rightButton.SetActive(false);	
		}
		else{
			leftButton.SetActive(true);

			rightButton.SetActive(true);						
		}
		int count = 0; 
		for(int i = start; i < end; ++i){
			
			SData_Hero hero = heroList[i];
			// count is the position on this page, so head 0 is always the first hero of the page
			// whatever the page number.
			QHUI_HeroHead ui = GetHeroUI(count);
			ui.SetData(hero);
			bool isFull = false;
			// A list hero already placed in the lineup is darkened and marked; placed story heroes
			// are skipped here, so they never darken a list entry.
			for(int j = 0; j < mSelectHeroList.keyList.Count; ++j)
			{
				if(mSelectHeroList[mSelectHeroList.keyList[j]].sHeroData.isStoryHero)
						continue;
				if(mSelectHeroList[mSelectHeroList.keyList[j]].sHeroData.tableID == hero.tableID)
				{
					isFull = true;
					break;
				}
			}
			if(isFull)
			{
				ui.DarkHead();
				ui.SetPoint(true);
			}
			// TrailTowe
			if(enterType == EnterType.TRIALTOWER)
			{
				float percent = DataManager.Instance.data_TrialTower.GetPlayerHeroHpPercent(hero.tableID);
				ui.SetHp(percent,isFull);
			}
			else if(enterType == EnterType.LeagueBoss){
				if(IsDeadHeroOnConsortiaBoss(hero.heroId) == true){
					
					LogManager.Instance.LogDev("Is dead hero. " + hero.heroId);
					ui.SetLeagueBossHeadDie(true);
				}
				else{
					
					LogManager.Instance.LogDev("Is alive hero. " + hero.heroId);
					ui.SetLeagueBossHeadDie(false);
				}
			}
			else if(enterType == EnterType.HERO_OF_ROAD)
			{
				// Requires heroOfRoadTableData to be set, which every HERO_OF_ROAD setter does
				// before calling this.
				var type = (HeroOfRoadType)heroOfRoadTableData.Type;
				if(type == HeroOfRoadType.MysteriousCave){
					
					// MysteriousCave
					bool isDie = false;
					// Checks the cave's dead hero ids against hero.heroId; a match marks the head
					// dead, otherwise it is shown alive.
					foreach(var key in DataManager.Instance.data_MysteriousCave.deadHeroesId.Keys){
						
						if(key == hero.heroId){
							
							LogManager.Instance.LogDev("Is dead hero. " + hero.heroId);
							isDie = true;
							ui.SetDead(true);
							break;
						}
					}
					
					if(isDie == false){
						
						LogManager.Instance.LogDev("Is alive hero. " + hero.heroId);
						ui.SetMysteriousCaveHeadDie(false);
					}
				}
				else if( type == HeroOfRoadType.Extra)
				{
					// Nationality is stored zero-based and the chapter country one-based, hence +
					// 1. Example: Nationality 1 matches a country with value 2. A matching or
					// Nationality 3 hero gets SetheadUI(false); any other gets SetheadUI(true).
					if( DataManager.Instance.data_HeroOfRoad.chapterInfoDics[funcId].country == (Countries)(hero.tableData.Nationality + 1))
						ui.SetheadUI(false);
					else if(hero.tableData.Nationality==3)
						ui.SetheadUI(false);
					else
						ui.SetheadUI(true);
				}
				else if(type == HeroOfRoadType.Normal)
				{
					// Normal chapters only flag heroes of the chapter's country as recommended;
					// nobody is blocked.
					if(DataManager.Instance.data_HeroOfRoad.chapterInfoDics[funcId].country == (Countries)(hero.tableData.Nationality + 1))
						ui.SetRecommend(true);
					else
						ui.SetRecommend(false);
				}
			}
			else if(enterType == EnterType.CountryWar)
			{

			}

			
			// The page position is the click argument, and OnClickHero reads mHeadList[count] to
			// get this head back.
			ui.SetEvent(gameObject,"OnClickHero", count);
			++count;
		}

		// Pooled heads beyond this page's count are hidden, not destroyed, so GetHeroUI can reuse
		// them on a fuller page.
		for(int i = count; i < mHeadList.Count; ++i)
		{
			mHeadList[i].gameObject.SetActive(false);
		}

		mGrid.SetPosition();
	}

	/// <summary>
	/// Returns the pooled head for a page position, activating it, or makes a new clone under the
	/// grid when the pool is too small. Example: index 7 is named "Hero_0007".
	/// </summary>
	private QHUI_HeroHead GetHeroUI(int index)
	{
		if (index < mHeadList.Count)
		{
			mHeadList[index].gameObject.SetActive(true);
			return mHeadList[index];
		}
		GameObject gameObject = Instantiate(HeroHeadCopy) as GameObject;
		gameObject.name = string.Format("Hero_{0:d4}",index);
		Common.AddChildToGameObject(this.mGrid.gameObject,gameObject);
		mHeadList.Add(gameObject.GetComponent<QHUI_HeroHead>());
		return gameObject.GetComponent<QHUI_HeroHead>();
	}

	/// <summary>
	/// Higher level first, then higher class level, then lower tableID; the subtractions stay small
	/// for these fields, so they give the sign the sort needs.
	/// </summary>
	public int SortRule(SData_Hero a, SData_Hero b)
	{
		if(a.level != b.level)
		{
			return b.level - a.level;
		}
		if(a.classLevel != b.classLevel){
			return b.classLevel - a.classLevel;
		}


		return  a.tableID - b.tableID;
	}
#endregion

#region InitRightEnemyHeroList
	//初始化敌人英雄
	public void InitEnemyHero()
	{
		// Store-defence modes have no opponent, so the name is blanked and restraint lines are
		// hidden; every other mode shows the container and the lines are chosen by
		// RefreshArmyRestrain.
		if(enterType == EnterType.STORE_PVP_HERO)
		{
			labelEnemyName.text = string.Empty;
			restrainContainer.SetActive(false);
		}
		else if(enterType == EnterType.OfficerSTOREHERO)
		{
			labelEnemyName.text = string.Empty;
			restrainContainer.SetActive(false);
		}
		else
		{
			restrainContainer.SetActive(true);
		}
		
		// Filled per mode with slot index to enemy hero; the loop at the end shows a head for each
		// filled slot and hides the rest.
		QHDictionary<int,SData_Hero> heroList = new QHDictionary<int, SData_Hero>();
		int enemyFightPower = 0;
		if(enterType == EnterType.PVE)
		{
			labelEnemyName.text = LanguageManager.GetValue("Pve.Txt_EnemyName");
			QH_Data_PVEStage stageElement = TableManager.Instance.TablePVEStage.GetElement(mStageId);
			// With no stage row the method returns before the display loop, so enemy heads and the
			// enemy power label keep whatever they showed before.
			if(stageElement == null)
			{
				LogManager.Instance.Log(mStageId + "stage is not exsit", 0);
				return;
			}
			// The boss entry is a pair of slot index (field1) and hero id (field2); stage enemies
			// use the same pair layout, and a repeated slot index would make Add fail.
			if(TABLE.IsInvalid(stageElement.EnemyBossId) == false)
			{
				heroList.Add(stageElement.EnemyBossId.field1,new SData_Hero(stageElement.EnemyBossId.field2));
			}
			for(int i = 0 ; i < stageElement.EnemyIds.Count; ++i)
			{
				heroList.Add(stageElement.EnemyIds[i].field1,new SData_Hero(stageElement.EnemyIds[i].field2));
			}
		}
		else if(enterType == EnterType.PostChallenge)
		{
			labelEnemyName.text = string.Empty;
			restrainContainer.SetActive(false);
		}
		else if(enterType == EnterType.PVP)
		{
			// The challenge list and the plunder records are both looked up by the battle id
			// string; the looked-up record supplies only the displayed name.
			string enemyId = RuntimeCommon.GetStringByBuffer(enemyPvpInfo.enemyId);
			Sm_Pvp_PlayerInfo info = null;
			string id = RuntimeCommon.GetStringByBuffer(battleId);
			if (this.mBattleType == Cm_Pvp.BattleType.BT_CHALLENGE)
			{
				info = DataManager.Instance.data_Pvp.pvpInfo.enemys[id];
			}
			else if(this.mBattleType == Cm_Pvp.BattleType.TO_PLUNDER)
			{
				info = DataManager.Instance.data_Pvp.pvpInfo.records[id].plunderInfo;
			}
			labelEnemyName.text = RuntimeCommon.GetStringByBuffer(info.name);
			for(int i = 0; i < enemyPvpInfo.defendHeros.Count; ++i)
			{
				// The defenders carry their own slot index, so the server decides where each enemy
				// stands.
				int index = enemyPvpInfo.defendHeros[i].idx;
				SData_Hero hero = new SData_Hero(enemyPvpInfo.defendHeros[i]);
				heroList.Add(index,hero);
			}
		}
		else if(enterType == EnterType.TRIALTOWER)
		{
			// Trial tower builds its own list, shows enemy HP from data_TrialTower and returns
			// early, so the shared loop with its full HP bars is skipped.
			if(this.layer.layerEnemyIdx == 0)
				labelEnemyName.text = RuntimeCommon.GetStringByBuffer(this.layer.enemyInfo.enemyName);
			else if(this.layer.layerEnemyIdx == 1)
				labelEnemyName.text = RuntimeCommon.GetStringByBuffer(this.layer.enemyInfo.enemyName);
			else
				labelEnemyName.text = RuntimeCommon.GetStringByBuffer(this.layer.enemyInfo.enemyName);
			
			for(int i = 0; i < trailTowerHeroInfos.Count;++i)
			{
				SData_Hero hero = new SData_Hero(trailTowerHeroInfos[i]);
				int index = trailTowerHeroInfos[i].idx;
				heroList.Add(index,hero);
			}

			for(int i=0;i<enemyHeroList.Count;++i)
			{
				int index = enemyHeroList.keyList[i];
				if(heroList.ContainsKey(index))
				{
					enemyHeroList[index].gameObject.SetActive(true);
					SData_Hero hero = heroList[index];
					enemyHeroList[index].SetData(hero);
					// Enemy HP is looked up by the layer's enemy index and the hero's tableID, and
					// each shown enemy adds its fightPower to the total.
					float percent = DataManager.Instance.data_TrialTower.GetEnemyHeroHpPercent(layer.layerEnemyIdx,hero.tableID);
					enemyHeroList[index].SetHp(percent,false);
					enemyFightPower += hero.fightPower;
				}
				else
				{
					enemyHeroList[index].gameObject.SetActive(false);
				}	
			}
			labelEnemyFightPowerValue.text = enemyFightPower.ToString();
			return;

		}
		else if (enterType == EnterType.LeagueBoss)
		{
			labelEnemyName.text = LanguageManager.GetValue("Pve.Txt_EnemyName");
			
			var boss = TableManager.Instance.TableConsortiaLeagueBoss.GetElement(DataManager.Instance.data_League.boss.bossLevelId);
			// Missing boss data or no boss picked in the league window returns before the display
			// loop, leaving enemy heads unchanged.
			if (boss == null) {
				
				return;
			}
			
			if (QHUI_MyLeague.selectedBossIndex < 0){
				
				return;
			}
			
			// The chosen boss is one slot and hero pair taken from QHUI_MyLeague; an invalid pair
			// shows no enemy.
			Int2 enemyHero = QHUI_MyLeague.isPlayerSelectBoss;
			if(TABLE.IsInvalid(enemyHero) == false)
			{
				SData_Hero hero = new SData_Hero(enemyHero.field2);
				heroList.Add(enemyHero.field1,hero);
			}
		}
		else if(enterType == EnterType.HERO_OF_ROAD)
		{
			HeroOfRoadType type = (HeroOfRoadType)heroOfRoadTableData.Type;
			if(type == HeroOfRoadType.Extra ||type == HeroOfRoadType.Normal)
			{
				labelEnemyName.text = LanguageManager.GetValue("Pve.Txt_EnemyName");
				QH_Data_HeroOfRoad_Content element = TableManager.Instance.TableHeroOfRoad_Content.GetElement(funcId);
				if(element == null)
				{
					return;
				}
				Sm_HeroOfRoad_ChapterInfo chapterInfo = DataManager.Instance.data_HeroOfRoad.chapterInfoDics[funcId];
				// Hard_Level holds three entries per difficulty, one per country. Example: country
				// 2 on difficulty 3 gives (2 - 1) + (3 - 1) * 3 = 7, so Hard_Level[7] is the drop
				// table id.
				int index = (int)chapterInfo.country - 1 + (hardLevel - 1) * 3;
				int dropTableId = element.Hard_Level[index];
				QH_Data_HardLevelDropGoods dropItem = TableManager.Instance.TableHardLevelDropGoods.GetElement(dropTableId);
				if(dropItem == null)
				{
					return;
				}
				if(TABLE.IsInvalid( dropItem.EnemyBossId) == false)
				{
					SData_Hero hero = new SData_Hero(dropItem.EnemyBossId.field2);
					heroList.Add(dropItem.EnemyBossId.field1,hero);
				}
				for(int i = 0 ; i < dropItem.EnemyIds.Count; ++i)
				{
					SData_Hero hero = new SData_Hero(dropItem.EnemyIds[i].field2);
					heroList.Add(dropItem.EnemyIds[i].field1,hero);
				}
			}
			else if(type == HeroOfRoadType.TreasureHunter)
			{
				if(grabEnemyInfo == null)
				{
					LogManager.Instance.LogError("服务器数据为空 呵呵 Sm_Grab_PlayerInfo grabEnemyInfo is null!!!");
				}
				else
				{
					// A null player name shows as empty; the enemy heroes again bring their own
					// slot index in idx.
					labelEnemyName.text = grabEnemyInfo.playerName==null?string.Empty: RuntimeCommon.GetStringByBuffer(grabEnemyInfo.playerName);
					for(int i = 0 ; i < grabEnemyInfo.heroInfo.Count; ++i)
					{
						int index = grabEnemyInfo.heroInfo[i].idx;
						SData_Hero hero = new SData_Hero(grabEnemyInfo.heroInfo[i]);
						heroList.Add(index,hero);
					}
				}
			}
			else if(type == HeroOfRoadType.MysteriousCave)
			{
				labelEnemyName.text = LanguageManager.GetValue("Pve.Txt_EnemyName");
				QH_Data_MysteryCavernStage element = TableManager.Instance.TableMysteryCavernStage.GetElement(layerId);
				if(element == null)
				{
					return;
				}
                if (TABLE.IsInvalid(element.EnemyBossId) == false)
				{
					// Cave enemies are monster rows, not hero rows, and are wrapped in SData_Hero
					// through the monster constructor.
					QH_Data_MysteryCavernMonster monster = TableManager.Instance.TableMysteryCavernMonster.GetElement(element.EnemyBossId.field2);
					SData_Hero hero = new SData_Hero(monster);
					heroList.Add(element.EnemyBossId.field1, hero);
				}
				for(int i = 0 ; i < element.EnemyIds.Count; ++i)
				{
					QH_Data_MysteryCavernMonster monster = TableManager.Instance.TableMysteryCavernMonster.GetElement(element.EnemyIds[i].field2);
					SData_Hero hero = new SData_Hero(monster);
					heroList.Add(element.EnemyIds[i].field1, hero);
				}
			}
		}
		else if(enterType == EnterType.CountryWar)
		{
			// heroList stays empty in this mode, so the loop below hides every enemy head and sets
			// the power label to 0.
			labelEnemyName.text = string.Empty;
			labelEnemyFightPowerValue.text = string.Empty;
		}
		
		for(int i=0;i<enemyHeroList.Count;++i)
		{
			int index = enemyHeroList.keyList[i];
			if(heroList.ContainsKey(index))
			{
				enemyHeroList[index].gameObject.SetActive(true);
				SData_Hero hero = heroList[index];
				enemyHeroList[index].SetData(hero);
                // Full HP is set and the bar then hidden, so enemy heads outside trial tower never
                // show an HP bar.
                enemyHeroList[index].SetHp(1f, false);
				enemyHeroList[index].hpBar.gameObject.SetActive(false);
				enemyFightPower += hero.fightPower;
			}
			else
			{
				enemyHeroList[index].gameObject.SetActive(false);
			}
		}
		// Enemy power is the sum of fightPower over the shown enemy heads only.
		labelEnemyFightPowerValue.text = enemyFightPower.ToString();
	}
#endregion
	#region RefreshArmyRestrain
	public void RefreshArmyRestrain()
	{//更新阵营克制           
		QHList<int> posList = LocalBattleConfig.GetIntListValue("HeroSelectPosition");
		SData_Hero aHero0 = null;
		SData_Hero bHero0 = null;
		int ahero0Pos = 0;
		int bhero0Pos = 0;
		int ahero0index = posList [1];
		if (mSelectHeroList.ContainsKey (ahero0index)) {
			aHero0 = mSelectHeroList [ahero0index].sHeroData;
			ahero0Pos = 1;
		}
		
		// Enemy presence is read from the head's active state, which InitEnemyHero sets, so that
		// method must already have run.
		if (enemyHeroList [ahero0index].gameObject.activeSelf) {
			bHero0 = enemyHeroList [ahero0index].sHeroData;
			bhero0Pos = 1;
		}
		
		ahero0index = posList [0];
		if (aHero0 == null && mSelectHeroList.ContainsKey(ahero0index)) {
			aHero0 = mSelectHeroList[ahero0index].sHeroData;
			ahero0Pos = 2;
		}
		if (bHero0 == null && enemyHeroList [ahero0index].gameObject.activeSelf) {
			bHero0 = enemyHeroList [ahero0index].sHeroData;
			bhero0Pos = 2;
		}
		if (aHero0 == null || bHero0 == null) {
			spriteRestrainLine [0].gameObject.SetActive (false);
			spriteRestrainWord [0].gameObject.SetActive (false);
		} else {
			// Example: my hero only in the fallback slot (position 2) and the enemy in the first
			// slot (position 1) pass 2 and 1, which setRestrainEffect turns into one of its four
			// line placements.
			setRestrainEffect (0, ahero0Pos, bhero0Pos, compareArmyRestrain (aHero0, bHero0));
		}
		
		SData_Hero aHero1 = null;
		SData_Hero bHero1 = null;
		int ahero1Pos = 0;
		int bhero1Pos = 0;
		int ahero1index = posList [3];
		if (mSelectHeroList.ContainsKey (ahero1index)) {
			aHero1 = mSelectHeroList [ahero1index].sHeroData;
			ahero1Pos = 1;
		}
		
		if (enemyHeroList [ahero1index].gameObject.activeSelf) {
			bHero1 = enemyHeroList [ahero1index].sHeroData;
			bhero1Pos = 1;
		}
		
		ahero1index = posList [2];
		if (aHero1 == null && mSelectHeroList.ContainsKey(ahero1index)) {
			aHero1 = mSelectHeroList[ahero1index].sHeroData;
			ahero1Pos = 2;
		}
		if (bHero1 == null && enemyHeroList [ahero1index].gameObject.activeSelf) {
			bHero1 = enemyHeroList [ahero1index].sHeroData;
			bhero1Pos = 2;
		}
		if (aHero1 == null || bHero1 == null) {
			spriteRestrainLine [1].gameObject.SetActive (false);
			spriteRestrainWord [1].gameObject.SetActive (false);
		} else {
			setRestrainEffect (1, ahero1Pos, bhero1Pos, compareArmyRestrain (aHero1, bHero1));
		}
		
		SData_Hero aHero2 = null;
		SData_Hero bHero2 = null;
		int ahero2Pos = 0;
		int bhero2Pos = 0;
		int ahero2index = posList [5];
		if (mSelectHeroList.ContainsKey (ahero2index)) {
			aHero2 = mSelectHeroList [ahero2index].sHeroData;
			ahero2Pos = 1;
		}
		
		if (enemyHeroList [ahero2index].gameObject.activeSelf) {
			bHero2 = enemyHeroList [ahero2index].sHeroData;
			bhero2Pos = 1;
		}
		
		ahero2index = posList [4];
		if (aHero2 == null && mSelectHeroList.ContainsKey(ahero2index)) {
			aHero2 = mSelectHeroList[ahero2index].sHeroData;
			ahero2Pos = 2;
		}
		if (bHero2 == null && enemyHeroList [ahero2index].gameObject.activeSelf) {
			bHero2 = enemyHeroList [ahero2index].sHeroData;
			bhero2Pos = 2;
		}
		if (aHero2 == null || bHero2 == null) {
			spriteRestrainLine [2].gameObject.SetActive (false);
			spriteRestrainWord [2].gameObject.SetActive (false);
		} else {
			setRestrainEffect (2, ahero2Pos, bhero2Pos, compareArmyRestrain (aHero2, bHero2));
		}
	}
	
	/// <summary>
	/// Returns 1 when a restrains b, -1 when b restrains a (or a's table gives a non-positive
	/// factor), and 0 otherwise. Restrain strings are "soldierId:factor" pairs joined by commas and
	/// must parse as int and double, or Parse throws. Example: a's row "3:0.2" against b with
	/// soldierId 3 gives 1.
	/// </summary>
	public int compareArmyRestrain(SData_Hero a, SData_Hero b)
	{
		QH_Data_NewBarrracks barrracksElement = TableManager.Instance.TableNewBarrracks.GetElement (a.soldierId);
		// If a's soldier has no barracks row, the result is 0 without checking b's row.
		if (barrracksElement == null) {
			return 0;
		}
		if(barrracksElement.Restrain != string.Empty)
		{
			string[] split = barrracksElement.Restrain.Split(',');
			for (int i = 0; i < split.Length; ++i)
			{
				string[] split1 = split[i].Split(':');
				int key = int.Parse(split1[0]);
				if (key != b.soldierId)
					continue;
				// The factor uses the invariant culture so that a "." decimal point parses the
				// same on every device locale.
				double number = double.Parse(split1[1], CultureInfo.InvariantCulture);
				if (number > 0)
					return 1;
				else
					return -1;
			}
		}
		// Only reached when a's row has no entry for b's soldier; b's row is then read with the
		// signs reversed, so a positive factor for a there gives -1.
		barrracksElement = TableManager.Instance.TableNewBarrracks.GetElement (b.soldierId);
		if (barrracksElement == null) {
			return 0;
		}
		if(barrracksElement.Restrain != string.Empty)
		{
			string[] split = barrracksElement.Restrain.Split(',');
			for (int i = 0; i < split.Length; ++i)
			{
				string[] split1 = split[i].Split(':');
				int key = int.Parse(split1[0]);
				if (key != a.soldierId)
					continue;
				double number = double.Parse(split1[1], CultureInfo.InvariantCulture);
				if (number > 0)
					return -1;
				else
					return 1;
			}
		}	
		return 0;
	}

	/// <summary>
	/// Hides the line for 0, picks one sprite pair for -1 and another for 1, then places and sizes
	/// the line from four fixed cases of (my position, enemy position).
	/// </summary>
	private void setRestrainEffect(int line,int aPos,int bPos,int result)
	{
		if(result == 0)
		{
			spriteRestrainLine[line].gameObject.SetActive(false);
			spriteRestrainWord[line].gameObject.SetActive(false);
			return;
		}
		spriteRestrainLine[line].gameObject.SetActive(true);
		spriteRestrainWord[line].gameObject.SetActive(true);
		if(result == -1)
		{
			spriteRestrainWord[line].spriteName = "image_PVE_18";
			spriteRestrainLine[line].spriteName = "image_PVE_16";
		}
		else
		{
			spriteRestrainWord[line].spriteName = "image_PVE_17";
			spriteRestrainLine[line].spriteName = "image_PVE_15";
		}
		// Any position pair other than the four cases below keeps the line's previous offset and
		// width; RefreshArmyRestrain only passes 1 or 2 here.
		if(aPos == 1 && bPos == 1)
		{
			Vector3 trans = spriteRestrainLine[line].transform.localPosition;
			trans.x = 0;
			spriteRestrainLine[line].transform.localPosition = trans;
			spriteRestrainLine[line].width = 168;
		}
		else if(aPos == 1 && bPos == 2)
		{
			Vector3 trans = spriteRestrainLine[line].transform.localPosition;
			trans.x = 76;
			spriteRestrainLine[line].transform.localPosition = trans;
			spriteRestrainLine[line].width = 318;
		}
		else if(aPos == 2 && bPos == 1)
		{
			Vector3 trans = spriteRestrainLine[line].transform.localPosition;
			trans.x = -79;
			spriteRestrainLine[line].transform.localPosition = trans;
			spriteRestrainLine[line].width = 318;
		}
		else if(aPos == 2 && bPos == 2)
		{
			Vector3 trans = spriteRestrainLine[line].transform.localPosition;
			trans.x = -5;
			spriteRestrainLine[line].transform.localPosition = trans;
			spriteRestrainLine[line].width = 480;
		}
	}
	#endregion
#region OperatorHero
	public void InitSelectHero()
	{
		// Slot index to hero tableID, loaded from the per-mode store; PostChallenge and
		// OfficerSTOREHERO share the same officer list.
		QHDictionary<int,int> selectHeroList = new QHDictionary<int, int>();
		if(enterType == EnterType.PVE)
		{
			selectHeroList = PlayerPrefManager.GetDicListValue_KIntVInt(PlayerPrefManager.pveHeroList);
			
		}
		else if(enterType == EnterType.PVP)
		{
			selectHeroList = PlayerPrefManager.GetDicListValue_KIntVInt(PlayerPrefManager.pvpHeroList);
		}
		else if(enterType == EnterType.HERO_OF_ROAD)
		{
			selectHeroList = QHUICtr_HeroOfRoad.GetHeroList(funcId);
		}
		else if(enterType == EnterType.STORE_PVP_HERO)
		{
			selectHeroList = QHUICtr_Pvp.GetHeroList();
		}
		else if(enterType == EnterType.OfficerSTOREHERO)
		{
			selectHeroList = QHUICtr_Pvp.GetOfficerHeroList();
		}
		else if(enterType == EnterType.TRIALTOWER)
		{
			selectHeroList = DataManager.Instance.data_TrialTower.heroList;
		}
		else if(enterType == EnterType.LeagueBoss){
			selectHeroList = PlayerPrefManager.GetDicListValue_KIntVInt(PlayerPrefManager.leagueBossHeroList);
		}
		else if(enterType == EnterType.PostChallenge)
		{
			selectHeroList = QHUICtr_Pvp.GetOfficerHeroList();
		}
		else if(enterType == EnterType.CountryWar)
		{			
			selectHeroList = PlayerPrefManager.GetDicListValue_KIntVInt(PlayerPrefManager.countryWarHeroList);
		}
		
		// onBattleHeroList is shared with other screens and rebuilt here from the saved lineup
		// before the heads are made.
		DataManager.Instance.onBattleHeroList.Clear();
		// A saved lineup with more than five entries is dropped whole, and the screen starts
		// empty.
		if(selectHeroList.Count > maxHeroNum - 1)
		{
			selectHeroList.Clear();
		}
		for(int i = 0; i < selectHeroList.keyList.Count;++i)
		{
			int selectHeroId = selectHeroList[selectHeroList.keyList[i]];
			// If any saved hero is no longer owned, the whole saved lineup for this mode is reset
			// and the loop stops; the Clear also drops entries already added, so the screen starts
			// empty.
			if(!DataManager.Instance.data_HeroTeam.mHasHeroList.ContainsKey(selectHeroId))
			{
				DataManager.Instance.onBattleHeroList.Clear();
				if(enterType == EnterType.PVE)
				{
					PlayerPrefManager.SetDicListValue_KIntVInt(PlayerPrefManager.pveHeroList, new QHDictionary<int, int>());
				}
				else if (enterType == EnterType.LeagueBoss){
					
					PlayerPrefManager.SetDicListValue_KIntVInt(PlayerPrefManager.leagueBossHeroList, new QHDictionary<int,int>());
				}
				else if(enterType == EnterType.PVP)
				{
					PlayerPrefManager.SetDicListValue_KIntVInt(PlayerPrefManager.pvpHeroList, new QHDictionary<int, int>());
				}
				else if(enterType == EnterType.HERO_OF_ROAD)
				{
					QHUICtr_HeroOfRoad.InitHeroList(funcId);
				}
				else if(enterType == EnterType.STORE_PVP_HERO)
				{
					PlayerPrefManager.SetDicListValue_KIntVInt(PlayerPrefManager.pvpDefendHeroList, new QHDictionary<int, int>());
				}
				else if(enterType == EnterType.OfficerSTOREHERO)
				{
					PlayerPrefManager.SetDicListValue_KIntVInt(PlayerPrefManager.pvpDefendHeroList, new QHDictionary<int, int>());
					Debug.LogError("shezhi");
				}
				else if(enterType == EnterType.CountryWar)
				{
					PlayerPrefManager.SetDicListValue_KIntVInt(PlayerPrefManager.countryWarHeroList, new QHDictionary<int, int>());
				}
				break;
			}
			DataManager.Instance.onBattleHeroList.Add(selectHeroList.keyList[i],DataManager.Instance.data_HeroTeam.mHasHeroList[selectHeroId]);
		}
		QHDictionary<int,SData_Hero> heroList = DataManager.Instance.onBattleHeroList;

		mSelectHeroList.Clear();
		for(int i = 0; i < heroList.keyList.Count; ++i)
		{
			int index = heroList.keyList[i];
			// Trial tower heroes with no HP left are not placed, though they stay in
			// onBattleHeroList.
			if(enterType == EnterType.TRIALTOWER)
			{
				if(DataManager.Instance.data_TrialTower.GetPlayerHeroHpPercent(heroList[index].tableID) <= 0)
				{
					continue;
				}
			}

			if(enterType == EnterType.LeagueBoss)
			{
				// The league boss dead list is checked by tableID here, and a dead hero is left
				// out of the lineup.
				if(IsDeadHeroOnConsortiaBoss(heroList[index].tableID) == true)
				{
					continue;
				}
			}

			if(enterType == EnterType.HERO_OF_ROAD)
			{
				HeroOfRoadType type = (HeroOfRoadType)heroOfRoadTableData.Type;
				if(type == HeroOfRoadType.MysteriousCave)
				{
					if(DataManager.Instance.data_MysteriousCave.deadHeroesId.ContainsKey(heroList[index].tableID))
						continue;
				}
				else if(type == HeroOfRoadType.Extra)
				{
					// In Extra chapters only heroes of the chapter's country, or Nationality 3,
					// are placed; others from the saved list are skipped.
					if(DataManager.Instance.data_HeroOfRoad.chapterInfoDics[funcId].country != (Countries)(heroList[index].tableData.Nationality + 1)&& heroList[index].tableData.Nationality != 3)// 三国无双 可以使用
						continue;
				}
			}
			
			GameObject hero = Instantiate(HeroHeadCopy) as GameObject ;
			Common.AddChildToGameObject(selectHeroContainer, hero);
			QHUI_HeroHead heroUI = hero.GetComponent<QHUI_HeroHead>();
			mSelectHeroList.Add(index,heroUI);
			heroUI.SetRecommend(false);
			// The drag component carries the slot index and reports drops to OnDropHero; the
			// scroll drag is turned off so dragging a placed head does not scroll the list.
			hero.AddComponent<QHUI_DragDropHero>().index = index;
			hero.GetComponent<QHUI_DragDropHero>().SetEvent(gameObject,"OnDropHero",null);
			hero.GetComponent<UIDragScrollView>().enabled = false;
			
			heroUI.SetData(heroList[index]);
			heroUI.SetEvent(gameObject,"OnClickSelectHero",heroUI);
			
			if(enterType == EnterType.TRIALTOWER)
			{
				float percent = DataManager.Instance.data_TrialTower.GetPlayerHeroHpPercent(heroList[index].tableID);
				heroUI.SetHp(percent,false);
			}
			else if(enterType == EnterType.HERO_OF_ROAD)
			{
				HeroOfRoadType recommandHeroType = (HeroOfRoadType)heroOfRoadTableData.Type;
				if( recommandHeroType == HeroOfRoadType.Normal){//小怪推荐
					if(DataManager.Instance.data_HeroOfRoad.chapterInfoDics[funcId].country == (Countries)(heroList[index].tableData.Nationality + 1))
						{
						heroUI.SetRecommend(true);
						heroUI.ShowCountryMatchEffect(true);
				
					}
					else
						heroUI.SetRecommend(false);
				}
			}
		}
		// Positions are applied after all heads exist, snapping each clone to its slot with no
		// move animation.
		for(int i = 0;i < mSelectHeroList.keyList.Count;++i)
		{
			mSelectHeroList[mSelectHeroList.keyList[i]].transform.localPosition = selectHeroPos[mSelectHeroList.keyList[i]].localPosition;
		}
		RefreshFightPower();
	}
	/// <summary>
	/// Store-defence modes show a notice label, country war its own button text, and every other
	/// mode the attack text.
	/// </summary>
	private void RefreshLabel()
	{
		if(enterType == EnterType.STORE_PVP_HERO)
		{
			labelStartBattle.text = LanguageManager.GetValue("Common.SelectHero_Notice");
		}
		else if(enterType == EnterType.OfficerSTOREHERO)
		{
			labelStartBattle.text = LanguageManager.GetValue("Common.SelectHero_Notice");
		}
		else if(enterType == EnterType.CountryWar)
		{
			labelStartBattle.text = LanguageManager.GetValue("CountryWar.Batton_Battle");
		}
		else
		{
			labelStartBattle.text = LanguageManager.GetValue("Common.SelectHero_Button_Attack");
		}
	}
	/// <summary>
	/// Called after every add or remove so the power total and the restraint lines stay in step
	/// with mSelectHeroList.
	/// </summary>
	private void RefreshSelectHero()
	{
		RefreshFightPower();
		RefreshArmyRestrain();
	}
		private void RefreshFightPower()
	{
		int fightPower = 0;
		for(int i = 0; i < mSelectHeroList.keyList.Count;++i)
		{
			// Story heroes count toward the displayed power too.
			fightPower += mSelectHeroList[mSelectHeroList.keyList[i]].sHeroData.fightPower;
		}
		labelFightPowerValue.text = fightPower.ToString();
	}
	/// <summary>
	/// Puts heads with no table data last and the rest by SortOrder, highest first.
	/// </summary>
	private int SelectHeroSortRule(QHUI_HeroHead a, QHUI_HeroHead b)
	{
		if(a.tableData == null)
			return 1;
		if(b.tableData == null)
			return -1;
		return b.tableData.SortOrder - a.tableData.SortOrder;
	}
#endregion
#region RegistEvent
	public void OnClickClose()
	{
		UIManager.Instance.CloseUIWindow(UITYPE.PVE_SELECTHERO);
	}
	public void OnClickEnemyHero(QHUI_HeroHead hero)
	{
		if(hero.sHeroData == null)
		{
			return;
		}
		// Tips are anchored at the head's world position and sized from its sprite.
		StartCoroutine(GameCommon.PushTips(hero.tableData,hero.transform.position,hero.GetComponent<UISprite>().localSize));
	}
	public void OnClickRestrainRule()
	{
		UIManager.Instance.OpenUIWindow(UITYPE.RestrainRule);
	}
	/// <summary>
	/// Adds a list hero to the lineup or, when it is already placed, removes it. Heroes blocked in
	/// the current mode are ignored, except Extra chapters, which explain the country rule in a
	/// prompt.
	/// </summary>
	public void OnClickHero(int index)
	{
		QHUI_HeroHead heroUI = mHeadList[index];
		if(enterType == EnterType.TRIALTOWER)
		{
			if(DataManager.Instance.data_TrialTower.GetPlayerHeroHpPercent(heroUI.sHeroData.tableID) <= 0)
			{
				return;
			}
		}
		if(enterType == EnterType.LeagueBoss)
		{
			if(IsDeadHeroOnConsortiaBoss(heroUI.sHeroData.tableID) == true)
			{
				return;
			}
		}
		if(enterType == EnterType.HERO_OF_ROAD)
		{
			HeroOfRoadType type = (HeroOfRoadType)heroOfRoadTableData.Type;
			if(type == HeroOfRoadType.MysteriousCave)
			{
				if(DataManager.Instance.data_MysteriousCave.deadHeroesId.ContainsKey(heroUI.sHeroData.tableID))
					return;
			}
			else if(type == HeroOfRoadType.Extra)
			{
				if(DataManager.Instance.data_HeroOfRoad.chapterInfoDics[funcId].country != (Countries)(heroUI.sHeroData.tableData.Nationality + 1) && heroUI.sHeroData.tableData.Nationality != 3)
				{	
					// Country values 1, 2 and 3 pick the Wei, Shu and Wu names for the prompt; any
					// other value leaves the name empty.
					int idx=(int)(DataManager.Instance.data_HeroOfRoad.chapterInfoDics[funcId].country);
					string fromCountry=string.Empty;
					switch(idx)
					{
					case 1:
						fromCountry=LanguageManager.GetValue("CountryBattle_Wei");
						break;
					case 2:
						fromCountry=LanguageManager.GetValue("CountryBattle_Shu");
						break;
					case 3:
						fromCountry=LanguageManager.GetValue("CountryBattle_Wu");
						break;

					}
					UIManager.Instance.PushPrompt(string.Format(LanguageManager.GetValue("HeroOfRoad.Crusade_Prompt"),fromCountry));
					return;
				}
			}
		}
		for(int i = 0; i < mSelectHeroList.keyList.Count;++i)
		{
			// A placed story hero with the same tableID blocks the click with a prompt and cannot
			// be toggled off this way.
			if(mSelectHeroList[mSelectHeroList.keyList[i]].sHeroData.isStoryHero)
			{
				if(mSelectHeroList[mSelectHeroList.keyList[i]].sHeroData.tableID == heroUI.sHeroData.tableID)
				{
					UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.SelectHero_Notice_HeroBattle"));
					return;
				}
			}
			else if(mSelectHeroList[mSelectHeroList.keyList[i]].sHeroData.tableID == heroUI.sHeroData.tableID)
			{
				
				// A second click on a placed hero removes it: the list head is brightened, and the
				// clone slides up, fades and loses its click event before the key is removed.
				heroUI.NormalHead();
				QHUI_HeroHead tempHeroUI = mSelectHeroList[mSelectHeroList.keyList[i]];
				tempHeroUI.MoveTo(tempHeroUI.transform.localPosition + unSelectTranslate);
				tempHeroUI.FadeSelf();
				tempHeroUI.SetEvent(null,string.Empty,null);
				mSelectHeroList.Remove(mSelectHeroList.keyList[i]);
				RefreshSelectHero();
				return;
			}
		}
		// Five placed heroes is the cap; a further add shows a prompt and flashes the lineup tips.
		if(mSelectHeroList.Count >= maxHeroNum-1)
		{
			UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.GoBattle_HeroMax_Prompt"));
			PlayHeroEnouphEffect();
			return;
		}
		
		GameObject hero = Instantiate(HeroHeadCopy) as GameObject ;
		
		// With at most four heads already placed, GetHeroIndex always finds a free slot for this
		// add.
		int indexId= GetHeroIndex(heroUI.sHeroData.tableData);
		Common.AddChildToGameObject(selectHeroContainer, hero);
		QHUI_HeroHead heroUITemp = hero.GetComponent<QHUI_HeroHead>();
		mSelectHeroList.Add(indexId,heroUITemp);
		heroUI.DarkHead();
		heroUITemp.SetRecommend(false);
		hero.AddComponent<QHUI_DragDropHero>().index = indexId;
		hero.GetComponent<QHUI_DragDropHero>().SetEvent(gameObject,"OnDropHero",null);
		hero.GetComponent<UIDragScrollView>().enabled = false;
		heroUITemp.SetData(heroUI.sHeroData);
		heroUITemp.SetEvent(gameObject,"OnClickSelectHero",heroUITemp);
		// The clone starts at the list head's world position and MoveTo below slides it into its
		// slot.
		heroUITemp.transform.position = heroUI.transform.position;
		if(enterType == EnterType.TRIALTOWER)
		{
			float percent = DataManager.Instance.data_TrialTower.GetPlayerHeroHpPercent(heroUI.sHeroData.tableID);
			heroUITemp.SetHp(percent,false);
		}
		else if(enterType == EnterType.HERO_OF_ROAD)
		{
			HeroOfRoadType recommandHeroType = (HeroOfRoadType)heroOfRoadTableData.Type;
			if( recommandHeroType == HeroOfRoadType.Normal)
			{
				// Recommendation here reads the list head's own tableData, while the other paths
				// read the hero data's tableData.
				if(DataManager.Instance.data_HeroOfRoad.chapterInfoDics[funcId].country == (Countries)(heroUI.tableData.Nationality + 1))
				{
					heroUITemp.SetRecommend(true);
					heroUITemp.ShowCountryMatchEffect(true);
				}
				else
					heroUITemp.SetRecommend(false);
			}
		}
		PlaySelectheroSound(heroUITemp.tableData);
		heroUITemp.MoveTo(selectHeroPos[indexId].transform.localPosition);
		
		RefreshSelectHero();
	}
	
	
	/// <summary>
	/// Heroes whose table Type is 3 take the highest free slot, scanning down from the last slot
	/// and stopping before slot 0; all other heroes take the lowest free slot from 0. Returns -1
	/// when no such slot is free.
	/// </summary>
	public int GetHeroIndex(QH_Data_HeroBase data)
	{
		if (data.Type!=3)
		{
			for(int i = 0; i < selectHeroPos.Count; ++i)
			{
				if(mSelectHeroList.ContainsKey(i) == false)
				{
					return i;
				}
			}
		}
		else
		{
			for(int i = selectHeroPos.Count - 1; i > 0; --i)
			{
				if(mSelectHeroList.ContainsKey(i) == false)
				{
					return i;
				}
			}
		}
		return -1;
	}
	
	/// <summary>
	/// Finds the slot by reference equality with the clicked clone; story heroes stay placed, and
	/// others are removed and animated out.
	/// </summary>
	public void OnClickSelectHero(QHUI_HeroHead heroUI)
	{
		int removeId = -1;
		for(int i = 0; i < mSelectHeroList.keyList.Count; ++i)
		{
			int index = mSelectHeroList.keyList[i];
			if(heroUI == mSelectHeroList[index])
			{
				removeId = index;
				break;
			}
		}
		if(removeId ==-1)
		{
			return;
		}
		if(!mSelectHeroList.ContainsKey(removeId))
		{
			return;
		}
		heroUI = mSelectHeroList[removeId];
		if(heroUI.sHeroData.isStoryHero)
		{
			return;
		}
		mSelectHeroList.Remove(removeId);
		// Only the list head with the same tableID among the pooled heads is brightened, so a hero
		// on another page is brightened when its page is next built by InitHeroList.
		for(int i = 0 ; i < mHeadList.Count;++i)
		{
			if(heroUI.sHeroData.tableID == mHeadList[i].sHeroData.tableID)
			{
				mHeadList[i].NormalHead();
				break;
			}
		}
		heroUI.MoveTo(heroUI.transform.localPosition + unSelectTranslate);
		heroUI.FadeSelf();
		heroUI.SetEvent(null,string.Empty,null);
		
		RefreshSelectHero();
	}

	public void OnClickStartBattle()
	{
		// At least one non-story hero must be placed before anything is sent.
		int normalHero = 0;
		bool hasNormalHero = false;
		// 阵容判断
		for(int i = 0; i < mSelectHeroList.Count; ++i )
		{
			if(mSelectHeroList[mSelectHeroList.keyList[i]].sHeroData.isStoryHero == false)
			{
				hasNormalHero = true;
				++normalHero;
			}
		}
		if(!hasNormalHero)
		{
			UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.SelectHero_Notice_HeroSelect"));
			return ;
		}

		// With fewer than five placed, looks for any list head that is usable in this mode and not
		// yet placed, and if one exists asks for confirmation before starting.
		if(mSelectHeroList.Count != maxHeroNum-1)
		{
			bool hasInterHero = false;
			for(int i = 0; i < mHeadList.Count; i++)
			{
				int heroId = mHeadList[i].tableData.Id;

				// TrailTower
				hasInterHero = true;
				if(enterType == EnterType.TRIALTOWER)
				{
					if(DataManager.Instance.data_TrialTower.GetPlayerHeroHpPercent(heroId) == 0f)
					{
						hasInterHero = false;
						continue;
					}
				}


				if(enterType == EnterType.LeagueBoss)
				{
					if(IsDeadHeroOnConsortiaBoss(heroId) == true)
					{
						hasInterHero = false;
						continue;
					}
				}

				if(enterType == EnterType.HERO_OF_ROAD)
				{
					HeroOfRoadType type = (HeroOfRoadType)heroOfRoadTableData.Type;
					if(type == HeroOfRoadType.MysteriousCave)
					{
						if(DataManager.Instance.data_MysteriousCave.deadHeroesId.ContainsKey(heroId))
						{
							hasInterHero = false;
							continue;
						}
					}
					else if(type == HeroOfRoadType.Extra)
					{
						if(DataManager.Instance.data_HeroOfRoad.chapterInfoDics[funcId].country != (Countries)(mHeadList[i].tableData.Nationality + 1) && mHeadList[i].tableData.Nationality != 3)
						{
							hasInterHero = false;
							continue;
						}
					}
				}
				
				for(int j = 0; j < mSelectHeroList.Count;++j)
				{
					if(heroId == mSelectHeroList[mSelectHeroList.keyList[j]].tableData.Id)
					{
						hasInterHero = false;
						break;
					}
				}
				if(hasInterHero == true)
				{
					break;
				}
			}
			if(hasInterHero == true)
			{
                string content = LanguageManager.GetValue("Common.HeroNoFull_Prompt");
                // OK calls ConfirmStartBattle; Cancel just closes the dialog and leaves the lineup
                // as is.
                SecondConfirmData.ButtonData button1 = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, LanguageManager.GetValue("Common.Button_OK"), 0, ConfirmStartBattle);
				SecondConfirmData.ButtonData button2 = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, LanguageManager.GetValue("Common.Button_Cancel"), 0);
				button2.SetButtonSprite("com_BT_05_Up","com_BT_05_Up","com_BT_05_Up","com_BT_05_Up");

				SecondConfirmData data = new SecondConfirmData(LanguageManager.GetValue("Common.BagFull_Title"),content,new SecondConfirmData.ButtonData[]{button1,button2});
				UIManager.Instance.OpenSecondConfirmWindow(data);
				return;
			}
		}
		ConfirmStartBattle(null);
	}
	/// <summary>
	/// Rebuilds the shared battle lists from the current slots, then saves and sends per mode.
	/// selectHeroList maps slot to tableID and leaves out story heroes, so they are neither saved
	/// nor sent.
	/// </summary>
	public void ConfirmStartBattle(object[] arg)
	{
		DataManager.Instance.onBattleHeroList.Clear();
		DataManager.Instance.onBattleHeroOldList.Clear();
		QHDictionary<int,int> selectHeroList= new QHDictionary<int,int>();
		for(int i = 0; i < mSelectHeroList.keyList.Count;++i)
		{
			int index = mSelectHeroList.keyList[i];
			DataManager.Instance.onBattleHeroList.Add(index,mSelectHeroList[index].sHeroData);
			// onBattleHeroOldList gets copies, so later changes to the live hero data do not alter
			// this before-battle snapshot.
			DataManager.Instance.onBattleHeroOldList.Add(new SData_Hero(mSelectHeroList[index].sHeroData));
			if(mSelectHeroList[index].sHeroData.isStoryHero)
			{
				continue;
			}
			selectHeroList.Add(index,mSelectHeroList[index].sHeroData.tableID);
		}
		if(enterType == EnterType.PVE)
		{
			if(isFirstAttack == true)
			{
				QH_Data_PVEStage stage = TableManager.Instance.TablePVEStage.GetElement(mStageId);
				// First-time PVE stages with story heroes replace the battle lineup with them, but
				// the saved list and the GotoBattle call still get the player's picks.
				if(stage.StoryHero.Count != 0)
				{
					DataManager.Instance.onBattleHeroList.Clear();
					for(int i = 0 ; i < stage.StoryHero.Count;++i)
					{
						SData_Hero hero = new SData_Hero(stage.StoryHero[i].field2);
						DataManager.Instance.onBattleHeroList.Add(stage.StoryHero[i].field1,hero);
					}
				}
					
			}
			PlayerPrefManager.SetDicListValue_KIntVInt(PlayerPrefManager.pveHeroList,selectHeroList);
			QHUICtrl_Pve.Instance.GotoBattle(mStageId,selectHeroList);
		}
		else if(enterType == EnterType.PVP)
		{
			PlayerPrefManager.SetDicListValue_KIntVInt(PlayerPrefManager.pvpHeroList,selectHeroList);
			

			List<Sm_Pvp_HeroIdAndLoc> heroInfo = QHUICtr_Pvp.GetHeroIdAndLocList(selectHeroList);
			GGameMsgProcess.Instance.RequestPvpGoToBattle(battleId,heroInfo,mBattleType);
			
		}
		else if(enterType == EnterType.LeagueBoss)
		{
			PlayerPrefManager.SetDicListValue_KIntVInt(PlayerPrefManager.leagueBossHeroList,selectHeroList);
			
			Int2 enemyHeroId = QHUI_MyLeague.isPlayerSelectBoss;
			// The server reply is handled by OnLeagueBossFightStartResponse, which changes scene.
			GGameMsgProcess.Instance.consortiaBossCtrl.SendFightStart(DataManager.Instance.data_League.boss.bossLevelId,enemyHeroId.field2,new EventDelegate(OnLeagueBossFightStartResponse));
		}
		else if(enterType == EnterType.HERO_OF_ROAD)
		{
			HeroOfRoadType type = (HeroOfRoadType)heroOfRoadTableData.Type;
			// The lineup is saved under funcId before any request, for every HERO_OF_ROAD
			// sub-type.
			QHUICtr_HeroOfRoad.SaveHeroList(funcId, selectHeroList);
			if(type == HeroOfRoadType.Normal || type == HeroOfRoadType.Extra)
			{
				// The chapter and difficulty are stored on the controller before the fight request
				// is sent.
				QHUICtr_HeroOfRoad.Instance.curChapterChildId = funcId;
				QHUICtr_HeroOfRoad.Instance.curHardLevel = hardLevel;
				GGameMsgProcess.Instance.RequestHeroOfRoadFight(funcId,hardLevel,GetHeroList(selectHeroList));
			}
			else if(type == HeroOfRoadType.TreasureHunter)
			{
				List<Cm_Grab_myHeroInfo> grabHeroList = QHUICtr_HeroOfRoad.GetFindTreasureHeroInfos(selectHeroList);
				GGameMsgProcess.Instance.RequestGoToBattle_FindTreasure(grabEnemyInfo.emenyId,grabHeroList);
			}
			else if(type == HeroOfRoadType.MysteriousCave)
			{
				GGameMsgProcess.Instance.RequestStartFight_Cave(layerId,GetHeroList(selectHeroList).ToArray());
			}
		}
		else if(enterType == EnterType.STORE_PVP_HERO)
		{
			PlayerPrefManager.SetDicListValue_KIntVInt(PlayerPrefManager.pvpDefendHeroList,selectHeroList);
			List<Sm_Pvp_HeroIdAndLoc> heroInfo = QHUICtr_Pvp.GetHeroIdAndLocList(selectHeroList);
			GGameMsgProcess.Instance.RequestPvpStoreDefend(heroInfo);
		}
		else if(enterType == EnterType.OfficerSTOREHERO)
		{
			// Officer modes save under the controller's officer key, the same list InitSelectHero
			// reads back for them.
			PlayerPrefManager.SetDicListValue_KIntVInt(QHUICtr_Pvp.officerHeroListKey,selectHeroList);
			List<Sm_MilitaryRank_HeroIdAndLoc> heroInfo = QHUICtr_Pvp.GetOfficerHeroIdAndLocList(selectHeroList);
			GGameMsgProcess.Instance.RequestStoreDefend(heroInfo);
		}
		else if(enterType == EnterType.TRIALTOWER)
		{
			// Trial tower keeps its lineup in data_TrialTower instead of player prefs, which is
			// where InitSelectHero reads it.
			DataManager.Instance.data_TrialTower.heroList = selectHeroList;
			QHUICtr_TrialTower.Instance.RequestGoToBattle(layer.layerNum,layer.enemyInfo.enemyId,layer.layerEnemyIdx,GetHeroList(selectHeroList));
		}
		else if(enterType == EnterType.PostChallenge)
		{
			PlayerPrefManager.SetDicListValue_KIntVInt(QHUICtr_Pvp.officerHeroListKey,selectHeroList);
			List<Sm_MilitaryRank_HeroIdAndLoc> heroInfo = QHUICtr_Pvp.GetOfficerHeroIdAndLocList(selectHeroList);
			GGameMsgProcess.Instance.RequestStoreDefend(heroInfo);
			// Post challenge stores the defence lineup first and then asks for a match, in that
			// order.
			GGameMsgProcess.Instance.RequestGetMilitaryRank_Match();
		}
		else if(enterType == EnterType.CountryWar)
		{
			// No lineup change is sent while the country war is in its battle state; a prompt
			// explains instead.
			if(QHUICtr_CountryWar.Instacne.countryWarState == CountryWarState.Battle)
			{
				UIManager.Instance.PushPrompt(LanguageManager.GetValue("CountryWar.Embattle_NoBattlePrompt"));
				return;
			}
			string content = LanguageManager.GetValue("CountryWar.Embattle_BattlePopup");
			SecondConfirmData.ButtonData[] buttons = new SecondConfirmData.ButtonData[2];
			buttons[0] = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, LanguageManager.GetValue("Common.Button_OK"), 0,
			delegate(object[] args) {
				List<Kingdom_Hero_And_Loc> heroInfo = QHUICtr_Pvp.GetHeroIdAndKingdomLocList(selectHeroList);
				GGameMsgProcess.Instance.RequestCountryWarArray(heroInfo);
				PlayerPrefManager.SetDicListValue_KIntVInt(PlayerPrefManager.countryWarHeroList, selectHeroList);
			}, new object[0]);
			buttons[1] = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, LanguageManager.GetValue("Common.Button_Cancel"), 0);
			
			SecondConfirmData data = new SecondConfirmData(LanguageManager.GetValue("Common.BagFull_Title"),content,buttons);
			UIManager.Instance.OpenSecondConfirmWindow(data);
		}
	}
	/// <summary>
	/// When IsBossDead reports true, the open league window refreshes its boss data and this window
	/// closes; otherwise the league page and selected boss are stored and the boss battle scene
	/// loads.
	/// </summary>
	private void OnLeagueBossFightStartResponse()
	{
		if(IsBossDead() == true)
		{
			if(UIManager.Instance.IsOpen(UITYPE.MYLEAGUE))
			{
				var leagueUI = UIManager.Instance.GetWindowScript<QHUI_MyLeague>(UITYPE.MYLEAGUE);
				if(leagueUI)
				{
					leagueUI.UpdateBossData();
				}
			}
			OnClickClose();
			return;
		}
		var boss = TableManager.Instance.TableConsortiaLeagueBoss.GetElement(DataManager.Instance.data_League.boss.bossLevelId);
		if(boss == null)
		{
			LogManager.Instance.LogError("LeagueBoss data not found. id: " + DataManager.Instance.data_League.boss.bossLevelId);
			return;
		}

		// Stored so the league window can return to the same page and boss after the battle.
		DataManager.Instance.data_League.savedPage = 1;
		DataManager.Instance.data_League.savedData = QHUI_MyLeague.selectedBossIndex;
		
		SceneManager.Instance.ChangeScene(boss.BattleSceneId);
	}
	private bool IsBossDead()
	{
		return false;
	}
	/// <summary>
	/// Returns the tableIDs in the dictionary's key order, dropping the slot indexes.
	/// </summary>
	private List<int> GetHeroList(QHDictionary<int,int> heroList)
	{
		List<int> destHeroList = new List<int>();
		for(int i = 0; i < heroList.keyList.Count; i++)
		{
			int index = heroList.keyList[i];
			
			int heroId = heroList[index];
			
			destHeroList.Add(heroId);
		}
		return destHeroList;
	}
	/// <summary>
	/// field1 is the source slot and field2 the target slot, -1 when dropped outside any slot.
	/// Example: (2, -1) or (2, 2) slides the head back to slot 2.
	/// </summary>
	public void OnDropHero(Int2 index2)
	{
		int from = index2.field1;
		if(index2.field2 == -1 || index2.field2 == index2.field1)
		{
			if(mSelectHeroList.ContainsKey(from))
			{
				mSelectHeroList[from].MoveTo(selectHeroPos[from].transform.localPosition);
			}
			return;
		}
		// An occupied target swaps the two heads, unless the target holds a story hero, which
		// never moves, so the dragged head goes back.
		if(mSelectHeroList.ContainsKey(index2.field2))
		{
			QHUI_HeroHead tempHero = (QHUI_HeroHead)mSelectHeroList[index2.field2];
			if(tempHero.sHeroData.isStoryHero)
			{
				mSelectHeroList[from].MoveTo(selectHeroPos[from].transform.localPosition);
				return;
			}
			//情况1，两个武将互换
			tempHero.gameObject.GetComponent<QHUI_DragDropHero>().index = index2.field1;
			mSelectHeroList[index2.field1].gameObject.GetComponent<QHUI_DragDropHero>().index = index2.field2;
			mSelectHeroList[index2.field2] = mSelectHeroList[index2.field1];
			mSelectHeroList[index2.field1] = tempHero;
			tempHero.MoveTo(selectHeroPos[index2.field1].transform.localPosition);
			// The dragged head snaps into place while the displaced one animates to the old slot.
			mSelectHeroList[index2.field2].transform.localPosition =selectHeroPos[index2.field2].transform.localPosition;
		}
		else
		{
			// 情况2，武将换位
			QHUI_HeroHead tempHero = (QHUI_HeroHead)mSelectHeroList[index2.field1];
			// An empty target: the key moves from the old slot to the new one.
			mSelectHeroList.Remove(index2.field1);
			mSelectHeroList.Add(index2.field2,tempHero);
			
			tempHero.transform.localPosition = selectHeroPos[index2.field2].transform.localPosition;
			tempHero.GetComponent<QHUI_DragDropHero>().index = index2.field2;
		}
		// Only restraint is refreshed here, since moving heads does not change which heroes are
		// placed or their power.
		RefreshArmyRestrain();
	}
	/// <summary>
	/// Resetting tweenFactor to 0 replays each tween from the start, even if it was still running.
	/// </summary>
	private void PlayHeroEnouphEffect()
	{
		for(int j = 0; j < mEffectList.Length; ++j)
		{
			mEffectList[j].tweenFactor = 0;
			mEffectList[j].Play(true);
		}
	}
	#endregion
	
	#region Auto
	/// <summary>
	/// Clears the non-story picks and refills up to five by fight power. A first pass allows at
	/// most two heroes of table Type 3 and three of other types; a second pass fills any remaining
	/// room without those per-type limits. Placed story heroes stay and count toward the totals.
	/// </summary>
	private void OnClickAuto()
	{
		int aHeroNum = 0;
		int storyHeroNum = 0;
		QHList<int> selectNormalHero = new QHList<int>();
		for(int i = 0; i < mSelectHeroList.keyList.Count; ++i)
		{
			int index = mSelectHeroList.keyList[i];
			QHUI_HeroHead hero = mSelectHeroList[index];
			if(hero.sHeroData.isStoryHero)
			{
				// storyHeroNum counts placed story heads whose table Type is 3 and aHeroNum the
				// other story heads; both caps below use these counts.
				if(hero.tableData.Type == 3)
				{
					++storyHeroNum;
				}
				else
				{
					++aHeroNum;
				}
			}
			else
			{
				selectNormalHero.Add(index);
				hero.MoveTo(hero.transform.localPosition + unSelectTranslate);
				hero.FadeSelf();
				hero.SetEvent(null,string.Empty,null);
			}
		}

		// A copy of the pool, so the loops below can read list heads without touching the pool
		// itself.
		QHList<QHUI_HeroHead> heroUI = new QHList<QHUI_HeroHead>(mHeadList);
		for(int i = 0; i < heroUI.Count;++i)
		{
			// Heads flagged as unusable for this mode stay dark; all others are brightened before
			// the refill darkens the chosen ones again.
			if(enterType == EnterType.TRIALTOWER)
			{
				if(heroUI[i].isDead == true)
				{
					continue;
				}
			}
			if(enterType == EnterType.HERO_OF_ROAD)
			{
				HeroOfRoadType type = (HeroOfRoadType)heroOfRoadTableData.Type;
				if(type == HeroOfRoadType.MysteriousCave && heroUI[i].isMysterious == true)
				{
					continue;
				}
			}
			if(enterType == EnterType.LeagueBoss)
			{
				if(heroUI[i].isLeagueBoss == true)
				{
					continue;
				}
			}
			if(enterType == EnterType.HERO_OF_ROAD)
			{
				HeroOfRoadType type = (HeroOfRoadType)heroOfRoadTableData.Type;
				if(type == HeroOfRoadType.Extra&& heroUI[i].isNoHero == true)
				{
					continue;
				}
			}

				heroUI[i].NormalHead();
		}

		// Removal is done after the loop above, since that loop walks mSelectHeroList's keys.
		if(selectNormalHero.Count > 0)
		{
			for(int i = 0; i < selectNormalHero.Count;++i)
			{
				mSelectHeroList.Remove(selectNormalHero[i]);
			}
		}
		QHList<SData_Hero> heroList = new QHList<SData_Hero>(DataManager.Instance.data_HeroTeam.mHasHeroList.Values);
		// Owned heroes sorted strongest first, so both passes pick by descending fightPower.
		heroList.Sort(sortFightPower);
		QHList<int> isSelectIndex = new QHList<int>();
		for(int i = 0;i < heroList.Count;++i)
		{
			if(aHeroNum + storyHeroNum >= maxHeroNum -1)
			{
				break;
			}
			SData_Hero hero = heroList[i];
			if(enterType == EnterType.TRIALTOWER)
			{
				if(DataManager.Instance.data_TrialTower.GetPlayerHeroHpPercent(hero.tableData.Id) == 0)
				{	
					continue;
				}
			}
			else if(enterType == EnterType.HERO_OF_ROAD)
			{
				HeroOfRoadType type = (HeroOfRoadType)heroOfRoadTableData.Type;
				if(type == HeroOfRoadType.MysteriousCave)
				{
					if(DataManager.Instance.data_MysteriousCave.deadHeroesId.ContainsKey(hero.tableData.Id))
					{	
						continue;
					}
				}
				else if(type == HeroOfRoadType.Extra)
				{
					if(DataManager.Instance.data_HeroOfRoad.chapterInfoDics[funcId].country != (Countries)(hero.tableData.Nationality + 1) && hero.tableData.Nationality != 3)// 三国无双 可以使用
					{	
						continue;
					}
				}
			}
			else if(enterType == EnterType.LeagueBoss)
			{
				if(IsDeadHeroOnConsortiaBoss(hero.tableData.Id) == true)
				{
					continue;
				}
			}


			if(hero.tableData.Type == 3)
			{
				// Type 3 heroes are limited to two in the first pass, and a hero already placed (a
				// kept story hero with the same id) is skipped.
				if(storyHeroNum >= 2)
				{
					continue;
				}
				bool hasHero = false;
				for(int j = 0; j < mSelectHeroList.keyList.Count;++j)
				{
					if(mSelectHeroList[mSelectHeroList.keyList[j]].tableData.Id == hero.tableData.Id)
					{	
						hasHero = true;
						break;
					}
				}
				if(hasHero == true)
				{
					continue;
				}
				++storyHeroNum;
			}
			else
			{
				// Other heroes are limited to three in the first pass. Example: with five strong
				// Type 3 heroes owned, the first pass takes two of them plus the three strongest
				// others.
				if(aHeroNum >= 3)
				{
					continue;
				}
				bool hasHero = false;
				for(int j = 0; j < mSelectHeroList.keyList.Count;++j)
				{
					if(mSelectHeroList[mSelectHeroList.keyList[j]].tableData.Id == hero.tableData.Id)
					{	
						hasHero = true;
						break;
					}
				}
				if(hasHero == true)
				{
					continue;
				}
				++aHeroNum;
			}
			// Indexes picked in the first pass are recorded so the second pass skips them.
			isSelectIndex.Add(i);
			GameObject hero1 = Instantiate(HeroHeadCopy) as GameObject ;
			int indexId= GetHeroIndex(hero.tableData);
			Common.AddChildToGameObject(selectHeroContainer, hero1);
			QHUI_HeroHead heroUITemp = hero1.GetComponent<QHUI_HeroHead>();
			heroUITemp.SetRecommend(false);
			mSelectHeroList.Add(indexId,heroUITemp);
			bool hasObj = false;
			for(int j = 0; j < heroUI.Count; ++j)
			{
				if(heroUI[j].sHeroData.tableID == hero.tableID)
				{
					heroUI[j].DarkHead();
					heroUITemp.transform.position = heroUI[j].transform.position;
					hasObj = true;
					break;
				}
			}
			// A hero whose head is not on the current page starts from the first list head's
			// position.
			if(!hasObj)
			{
				heroUITemp.transform.position = heroUI[0].transform.position;
			}
			hero1.AddComponent<QHUI_DragDropHero>().index = indexId;
			hero1.GetComponent<QHUI_DragDropHero>().SetEvent(gameObject,"OnDropHero",null);
			hero1.GetComponent<UIDragScrollView>().enabled = false;
			heroUITemp.SetData(hero);



			if(enterType == EnterType.TRIALTOWER)
			{
				float percent = DataManager.Instance.data_TrialTower.GetPlayerHeroHpPercent(hero.tableID);
				heroUITemp.SetHp(percent,false);
			}
			else if(enterType == EnterType.HERO_OF_ROAD)
			{
					HeroOfRoadType recommandHeroType = (HeroOfRoadType)heroOfRoadTableData.Type;
					if(recommandHeroType == HeroOfRoadType.Normal)
					{
						if(DataManager.Instance.data_HeroOfRoad.chapterInfoDics[funcId].country == (Countries)(hero.tableData.Nationality + 1))
					{
						heroUITemp.SetRecommend(true);
						heroUITemp.ShowCountryMatchEffect(true);
					}
					else
						heroUITemp.SetRecommend(false);

				}
			}
			heroUITemp.SetEvent(gameObject,"OnClickSelectHero",heroUITemp);
			heroUITemp.MoveTo(selectHeroPos[indexId].transform.localPosition);
		}
		
		// Second pass: runs only when the first left room, for example when fewer than three
		// non-Type-3 heroes are usable, and fills by power regardless of type.
		for(int i = 0 ; i < heroList.Count;++i)
		{
			if(aHeroNum + storyHeroNum >= maxHeroNum -1)
			{
				break;
			}
			if(isSelectIndex.Contains(i))
			{
				continue;
			}
			SData_Hero hero = heroList[i];
			
			if(enterType == EnterType.TRIALTOWER)
			{
				if(DataManager.Instance.data_TrialTower.GetPlayerHeroHpPercent(hero.tableData.Id) == 0f)
				{	
					continue;
				}
			}
			else if(enterType == EnterType.HERO_OF_ROAD)
			{
				HeroOfRoadType type = (HeroOfRoadType)heroOfRoadTableData.Type;
				if(type == HeroOfRoadType.MysteriousCave)
				{
					if(DataManager.Instance.data_MysteriousCave.deadHeroesId.ContainsKey(hero.tableData.Id))
					{	
						continue;
					}
				}
				else if(type == HeroOfRoadType.Extra)
				{
					if(DataManager.Instance.data_HeroOfRoad.chapterInfoDics[funcId].country != (Countries)(hero.tableData.Nationality + 1) && hero.tableData.Nationality!=3)// 三国无双 可以使用
					{	
						continue;
					}
				}
			}
			else if(enterType == EnterType.LeagueBoss)
			{
				if(IsDeadHeroOnConsortiaBoss(hero.tableData.Id) == true)
				{
					continue;
				}
			}



			if(hero.tableData.Type == 3)
			{
				bool isinsert = false;
				for(int j = 0; j < mSelectHeroList.keyList.Count; ++j)
				{
					if(mSelectHeroList[mSelectHeroList.keyList[j]].tableData.Id == hero.tableData.Id)
					{
						isinsert = true;
						break;
					}
				}
				if(isinsert == true)
				{
					continue;
				}
				++storyHeroNum;
			}
			else
			{
				bool isinsert = false;
				for(int j = 0; j < mSelectHeroList.keyList.Count; ++j)
				{
					if(mSelectHeroList[mSelectHeroList.keyList[j]].tableData.Id == hero.tableData.Id)
					{
						isinsert = true;
						break;
					}
				}
				if(isinsert == true)
				{
					continue;
				}
				++aHeroNum;
			}
			isSelectIndex.Add(i);
			GameObject hero1 = Instantiate(HeroHeadCopy) as GameObject;
			int indexId= GetHeroIndex(hero.tableData);
			Common.AddChildToGameObject(selectHeroContainer, hero1);
			QHUI_HeroHead heroUITemp = hero1.GetComponent<QHUI_HeroHead>();
			
			mSelectHeroList.Add(indexId,heroUITemp);
			bool hasObj = false;
			for(int j = 0; j < heroUI.Count; ++j)
			{
				if(heroUI[j].sHeroData.tableID == hero.tableID)
				{
					heroUI[j].DarkHead();
					heroUITemp.transform.position = heroUI[j].transform.position;
					hasObj = true;
					break;
				}
			}
			if(!hasObj)
			{
				heroUITemp.transform.position = heroUI[0].transform.position;
			}
			hero1.AddComponent<QHUI_DragDropHero>().index = indexId;
			hero1.GetComponent<QHUI_DragDropHero>().SetEvent(gameObject,"OnDropHero",null);
			hero1.GetComponent<UIDragScrollView>().enabled = false;
			heroUITemp.SetData(hero);
			if(enterType == EnterType.TRIALTOWER)
			{
				float percent = DataManager.Instance.data_TrialTower.GetPlayerHeroHpPercent(hero.tableID);
				heroUITemp.SetHp(percent,false);
			}
			else if(enterType == EnterType.HERO_OF_ROAD)
			{
				HeroOfRoadType recommandHeroType = (HeroOfRoadType)heroOfRoadTableData.Type;
				if( recommandHeroType == HeroOfRoadType.Normal){
					if(DataManager.Instance.data_HeroOfRoad.chapterInfoDics[funcId].country == (Countries)(hero.tableData.Nationality + 1))
						{
						heroUITemp.SetRecommend(true);
						heroUITemp.ShowCountryMatchEffect(true);
					}
					else{
						heroUITemp.SetRecommend(false);

					}

				}
			}
			heroUITemp.SetEvent(gameObject,"OnClickSelectHero",heroUITemp);
			heroUITemp.MoveTo(selectHeroPos[indexId].transform.localPosition);
		}
		
		RefreshSelectHero();
		// In league boss mode an empty pick (every usable hero dead) is reported with a prompt.
		if(enterType == EnterType.LeagueBoss)
		{
			if(isSelectIndex.Count == 0)
			{
				UIManager.Instance.PushPrompt(LanguageManager.GetValue("ConsortiaBoss.HeroDeath_Prompt"));
			}
		}
		// Tells the new-player guide that auto lineup was pressed, while the guide is open.
		if(NewPlayerGuideManager.Instance.isGuideOpen)
		{
			NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.ClickAutoBattle);
		}
	}
	
	/// <summary>
	/// True when the id is in the league boss record's list of dead heroes for this player.
	/// </summary>
	private bool IsDeadHeroOnConsortiaBoss(int heroId)
	{
		var info = DataManager.Instance.data_League.boss;
		for(int i = 0 ; i < info.myInfo.deadHeroIdList.Length;++i)
		{
			if(	info.myInfo.deadHeroIdList[i] == heroId)
			{
				return true;	
			}
		}
		return false;
	}
	
	/// <summary>
	/// Strongest first; used by OnClickAuto.
	/// </summary>
	public int sortFightPower(SData_Hero a, SData_Hero b)
	{
		return b.fightPower - a.fightPower;
	}
#endregion
	private void PlaySelectheroSound(QH_Data_HeroBase data)
	{
		SoundManager.instance.PlaySE(data.SelectSound);
	}
#region buttom adjusting

	/// <summary>
	/// Moves forward one page unless already on maxPage, then rebuilds the visible heads.
	/// </summary>
	void OnClickNextPage()
	{
		if(currentPage==maxPage)
		{
			return;
		}
		else
		{
			currentPage++;
			InitHeroList();				
		}
	}
	/// <summary>
	/// Moves back one page unless already on page 0; InitHeroList runs only after a page change.
	/// </summary>
	void OnClickLastPage()
	{
		if(currentPage==0)
		{
			return;
		}
		else
		{
			currentPage--;
		}
		InitHeroList();
	}
#endregion
}
