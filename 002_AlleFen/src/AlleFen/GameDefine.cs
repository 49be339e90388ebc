/*
 * Numbers the game's resources and per-character battle actions. ResourceID gives each loadable
 * item, from gameplay units to UI windows and building bubbles, an implicit integer in declaration
 * order, so inserting or reordering a member shifts every value after it. BATTLE_CHARACTER_ACTION
 * instead pins each action to an explicit value from 0 to 10, which keeps those numbers stable
 * when members move.
 */
using AlleFen.BattleAutoClient;

namespace AlleFen 
{
	/// <summary>
	/// Every member takes the previous value plus one, so a resource's numeric identity depends
	/// only on its position in this list; any stored or transmitted IDs must be kept in step with
	/// it.
	/// </summary>
	public enum ResourceID
	{
		//-------------------------------
		// unuse
		NONE,
		
		//-------------------------------
		// gameplay
		//----dynamic--------------------
		HERO,
		/// <summary>
		/// Counting from NONE = 0, HERO is 1 and SOLDIER is 2; the section comments only group
		/// members and add no gap.
		/// </summary>
		SOLDIER,
		
		//-------------------------------
		// gameobjects
		//----static--------------------
		UIROOT,
		/// <summary>
		/// UIROOT is 3 and UI_LOADING 4, and numbering continues unbroken through the UI window
		/// entries below.
		/// </summary>
		UI_LOADING,
		UI_CONNECTING,
		UI_QHSDK,
		UI_BINDACCOUNT,
		UI_LOGIN,
		UI_REGISTER,
		UI_NOTICE,
		UI_BLACKBACK,
		UI_RESOURCELIST,
		UI_CITY_MAIN,
		UI_STORY,
		UI_TIP,
		UI_SYSTEM_OPERATION,
		UI_BUILDING_CONSTRUCT,
		UI_BATTLE_PAUSE,
		UI_BATTLE_MAIN_EX,
		UI_CHAT,
		UI_GMWindow,
		UI_ResouceBuilding,
		UI_StoreHouse,
		UI_BuildingLevelUp,
		UI_SecondConfirm,
		UI_VipSecondConfirm,
		UI_ItemInfo,	//道具详情
		UI_MainBag,
		UI_ItemSale,
		UI_MainBagFull,
		UI_ENERGY_BUY,
		
		//------TOOLS-------
		UI_BlackSmith,
		UI_BlacksmithBag,
		UI_BlacksmithFurnace,
		UI_BlacksmithFurnaceItem,
		UI_EquipReinforce,
		UI_EquipWash,
		UI_RiseStar,
		UI_Merge,
		
		UI_MISSION_COMMON,
		UI_MISSION_DAILY,
		UI_MISSION_REWARDS,
		
		UI_PROMPT,
		
		/// <summary>
		/// Bubble and building-name entries sit between UI windows in the same sequence, so they
		/// share the one numbering rather than having a range of their own.
		/// </summary>
		RESIDENCE_BUBBLE, //民居气泡
		WOOD_BUBBLE, //林场气泡
		LEVELUP_BUBBLE,	//升级建筑气泡
		TAVERN_BUBBLE,	//酒馆气泡
		MARKET_BUBBLE,	//集市气泡
		BLACKSMITH_BUBBLE,	//铁匠铺气泡
		HEROROAD_BUBBLE,	//校场气泡
		CITYHALL_BUBBLE,	//官府气泡
		MAIL_BUBBLE,	//邮件气泡
		BUILDING_NAME,	//建筑名称
		
		UI_MARKET,
		
		UI_HEROTEAM,
		UI_HEROINFO,
		UI_HEROEQUIPCHANGE,			
		UI_SKILLINFO,
		UI_PVE,
		UI_PVE_STAGE,
		UI_PVE_SELECTHERO,
		UI_PVE_BATTLEWIN,
		UI_PVE_BATTLELOSE,
		UI_PVE_BOSSBATTLEWIN,
		UI_PVE_CHAPTER_REWARDS,
		UI_PVE_MOPUPREWARDS,


        UI_TAVERN,			// 酒馆界面
        UI_TAVERNINFO,		// 英雄详情
        UI_TAVERNGAIN,		// 酒馆招募界面
        UI_MAIL,
        UI_TEXTMAIL,
        UI_ATTACHMENTMAIL,
        
        UI_PLAYERUPGRADE,	// 玩家升级界面

        // 外发引导界面
        UI_OUTPUTGUIDE,
		
		UI_NEWPLAYERGUIDE,	//新手特殊指引界面
		
		UI_PVP,
		UI_PVPATTACK,
		UI_PVPRECORD,
		UI_PVPSHOP,
		UI_PVPFORMATION,
		UI_PVPRANK,
		
		UI_LeaguebossRanking,
		UI_LeagueBoss_Reward,
		
		UI_HEROOFROAD,				//校场页面
		UI_HEROOFROADTYPE1,			//校场页面   | 武将培养方式： 订阅|抽卡
		UI_HEROOFROADTYPE2,			//校场页面   | 抽卡界面说明	
		
		UI_TAVERNGETHERO,			//武将传记
		UI_ITEMUSE,					//获取道具界面
		
		UI_TrialTower,				//试炼塔主界面
		UI_TrialTower_Reward,		//试炼塔奖励界面
		UI_TrialTower_Attack,		//试炼塔战斗记录界面
		UI_TrialTowerShop,			//试炼塔商店界面
		
		UI_PlayerInfo,				//聊天（玩家信息）
		UI_ChangeName,
		UI_ChangeHead,
		UI_ChatBlackList,
		
		UI_SignIn,					//签到界面
		
		UI_FragmentForge,
		
		UI_HeroUpGrade,
		UI_HeroUpGradeRule,

        UI_ExchangePackege,
		
		UI_VIP,
		
		UI_MyLeague,
		UI_AddOrCreateLeague,
		UI_LeagueManage,
		UI_LeagueLog,
		
		UI_Activity,
		
		UI_VipGiftBag,
		
		UI_Worship,					//武将膜拜界面
		
		UI_OnLineAward,				//在线领奖界面
		
		UI_CountryBattleMain,		//国战主界面
		UI_CountryBattleShop,		//国战商店
		UI_CountryBattleAward,		//国战排行榜
		UI_CountryBattleFight,		//国战加速面
		UI_CountryBattleOption,		//国战军报
		
		UI_CountryBattleEdit,		//编辑队伍提示界面
		UI_CountryBattleCreate,		//创建军团
		UI_DartOrRetreat,			//押镖 or 撤退					
		UI_NewBarracks,				//新兵营
		UI_NewBarracksDetail,		//新兵营详情
		UI_CountryBattleClose,		//国战开始赛季五分钟提示
		UI_RestrainRule,			//克制介绍界面
		UI_CountryBattleResult,		//国战战报结果界面
		UI_CountryBattlePost,		//驿站界面
		UI_CountryBattlePostRule,	//驿站规则界面
		UI_AutoFightEnd,			//自动战斗界面
		UI_MainBagGetItem,	//物品获得界面
		UI_FirstCharge,     //首冲礼包
		UI_CountryBattleHelp,		//帮助界面
		
		UI_NewCityHall,				//新官府界面
		UI_NewCityHallAward,		//新官府界面领奖
		UI_CommonRule,				//通用规则界面
		
		UI_SelectArea,				//国战选域界面
		UI_SelectCountry,			//国战选国家
		
		UI_FindTreasure,			//鱼肉界面
		UI_GrabFragment,			//夺宝界面
		UI_OnceGrabResult,			//夺宝界面一次夺宝结果
		UI_TenGrabResult,			//夺宝界面十次夺宝结果
		UI_LeagueContribute,		//盟贡
		
		UI_PostShop,				//驿站商店
		
		UI_LieutenantInfo,			//副将信息
		UI_LieutenantList,			//副将列表
		
		UI_MysteriousCave,			//山洞界面
		UI_MysteriousCaveRank,		//排行榜界面
		UI_MysteriousCavePreviewBox,//山洞预览界面
		UI_LieutenantLevelUp,		//副将升级界面
		
		UI_FandQ,					//穹顶之下
		
		UI_FunctionList,			//功能开启列表
		
		UI_LimitGodHero,			//限时神将王
		UI_LimitGodHero_Gain,		//单次限时兑换
		UI_LimitGodHero_TotalsGain,	//端午兑换
		
		UI_PvpNew,					//武将索引列表
		UI_Pvp_OfficerUp,			//提升编制
		UI_PVP_OfficerDetails,		//武将详情
		UI_PVP_OfficerRank,			//武将排行榜
		UI_PvpOfficerShop,			//武勋商城
		UI_PvpOfficerMatch ,		//武将匹配列表
		UI_PvpOfficerVS ,   		//武将对决
		UI_MissionOfferReard,		//悬赏任务
		UI_MissionRandomReward,     //悬赏任务随机奖励
		
		UI_LifeLong,
		UI_LifeLongRewards,
		UI_LifeLongShakeRewards,

		UI_SanguoRank,				//三国战绩
		UI_SanguoRankeReward,       //三国战绩奖励

		UI_VipBag,					//每日特惠
		
		UI_Discount,
		UI_Luck,
		/// <summary>
		/// COUNT takes the value right after UI_Luck; members declared below it keep counting
		/// upward, so their values are larger than COUNT.
		/// </summary>
		COUNT,

		/// <summary>
		/// UI_RankPlayerInfo, the first member after COUNT, is therefore COUNT + 1.
		/// </summary>
		UI_RankPlayerInfo,

		UI_Present,					//天赋树

		UI_Pool,//宝池
		UI_PoolHero,//英雄宝池
		UI_ItemUsePool,//使用道具获得宝池道具
		UI_MystreyShop,//云游商人
		UI_PoolFront,//宝池今日前置

		UI_Magic,
		UI_CountryWar,
		UI_ForageShop,

		UI_LangYanExplain,
		UI_CountryReward,
		UI_CountryWarBattle,
		UI_Acitvity2015,
		/// <summary>
		/// UI_ACTIVITY differs from UI_Activity only by case; C# treats them as distinct members
		/// with their own values, as with UI_WORSHIP and UI_Worship.
		/// </summary>
		UI_ACTIVITY,
		UI_ACTIVITYLEAGUEBOSS,
		UI_ActivityPostWar,
		UI_ActivityStateWel,
		UI_ACTIVITYTOWER,
		UI_ActivityWorship,
		UI_Altar,
		UI_COUNTERWAR,
		UI_CountryBattle,
		UI_CountryBattleDeclare,
		UI_CountryBattleHistory,
		UI_CountryBattleJoin,
		UI_CountryBattleList,
		UI_CountryBattleTeam,
		UI_DailyIncome,
		UI_HEROPANEL,
		UI_HEROTEAMALL,
		UI_ITEMPANEL,
		UI_MAIN,
		UI_MainBag_EX,
		UI_MainPower,
		UI_MISSION_ACTIVITY,
		UI_OfficerInfluence,
		UI_OfficerInfluenceGain,
		UI_OfficerInfluenceRank,
		UI_OfficerRankReward,
		UI_PoolRefresh,
		UI_PresentNotification,
		UI_PvpOfficer,
		UI_PvpOfficerReward,
		UI_WORSHIP,

    }
}


namespace AlleFen.BattleAutoClient 
{
	/// <summary>
	/// Each action has an explicit value, so these numbers stay fixed even if members are
	/// reordered.
	/// </summary>
	public enum BATTLE_CHARACTER_ACTION 
	{ 
		NONE = 0,
		STAND = 1,
		MOVE = 2,
		ATTACK = 3,
		NORMALSKILL = 4,
		SKILL = 5,
		DEAD = 6,
		VICTORY = 7,
		FAILED = 8,
		RUSH = 9,
		/// <summary>
		/// COUNT = 10 equals the ten actions NONE through RUSH, so it can size arrays indexed by
		/// action.
		/// </summary>
		COUNT = 10
	};
}
