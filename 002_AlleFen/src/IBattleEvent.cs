using UnityEngine;
/// <summary>
/// Each action has two variants (1 and 2) next to each other, so an action's second variant is its
/// first variant plus one, for example ATTACK2 = ATTACK1 + 1 = 5.
/// </summary>
public enum ANIMATION_ACTION_TYPE
{
    IDLE1 = 0,
    IDLE2,
    RUN1,       //跑
    RUN2,       //再跑
    ATTACK1,    //攻击
    ATTACK2,    //再攻击
    HIT1,       //挨打
    HIT2,       //再挨打
    DIE1,       //死亡 
    DIE2,       //再死亡
    SKILL1,     
    SKILL2,
    SKILL3,
    SKILL4,
    SKILL5,
    SKILL6,
    JUMP1,      //跳
    JUMP2,      //再跳
    VICTORY,    //胜利
    FAILED,     //失败
};

/// <summary>
/// Values 0 to 3 run in order; NONE is 5, and 4 is unused.
/// </summary>
public enum HERO_COUNTRY
{
    WEI = 0,
    SHU,
    WU,
    QUN,

    /// <summary>
    /// Differs from CountryType, where WEI is 1; convert between the two explicitly rather than
    /// casting.
    /// </summary>
    NONE = 5
};

public enum HERO_SEX
{
    EUNUCH = 0, //宦官
    MAN,        //男
    WOMAN,      //女
    HIDEYOSI,
}


/// <summary>
/// MUDEKI is set explicitly to 10, and 9 is unassigned.
/// </summary>
public enum BATTLE_LIMITACTION
{
    NONE = 0,   //无
    STOP_MOVE,  //不能移动
    STOP_ATTACK,//不能攻击
    STOP_SKILL, //不能使用技能
    FROZE,      //冻结(不能移动、同时禁止攻击与技能.)
    CHARM,      //魅惑(反打)
    CHAOS,      //混乱
    FLY,        //飞行
    MUDEKI = 10,      //无敌
};

public enum ActivityType
{
    FirstCharge = 4,
    OnLine = 1000, //在线有礼
    LimitGodHero = 2000,//限时神将
};

/// <summary>
/// The values have gaps (8 to 10, 20), so COUNT (23) is one past the highest value, not the number
/// of members.
/// </summary>
public enum BUILDINGTYPE
{
    /// <summary>
    /// 无
    /// </summary>
    NONE = 0,

    /// <summary>
    /// 主城
    /// </summary>
    CITYHALL,

    /// <summary>
    /// 仓库
    /// </summary>
    STOREHOUSE,

    /// <summary>
    /// 木材(藤木)
    /// </summary>
    WOOD,

    /// <summary>
    /// 众贤堂
    /// </summary>
    HERO,

    /// <summary>
    /// 铁匠铺(兑换所)
    /// </summary>
    BLACKSMITH,

    /// <summary>
    /// 酒馆
    /// </summary>
    TAVERN,

    /// <summary>
    /// 府邸
    /// </summary>
    RESIDENCE,

    /// <summary>
    /// 兵营
    /// </summary>
    BARRACKS = 11,

    /// <summary>
    /// 演武场
    /// </summary>
    PVP = 12,

    /// <summary>
    /// 市场
    /// </summary>
    MARKET = 13,

    /// <summary>
    /// 传送门
    /// </summary>
    PORTAL = 14,

    /// <summary>
    /// 城门
    /// </summary>
    GATE = 15,

    /// <summary>
    /// 炼碳池
    /// </summary>
    POOL = 16,

    /// <summary>
    /// 联盟台
    /// </summary>
    LEAGUE = 17,

    /// <summary>
    /// 军械营
    /// </summary>
    TRIALTOWER = 18,

    /// <summary>
    /// 邮箱
    /// </summary>
    MAILBOX = 19,

    /// <summary>
    /// 石材(花岗岩)
    /// </summary>
    STONE = 21,

    /// <summary>
    /// 国战
    /// </summary>
    COUNTRYWAR = 22,

    /// <summary>
    /// 建筑类型数量
    /// </summary>
    COUNT,
    FORGE = BLACKSMITH,
    HERO_ROAT = PORTAL,
    NewBarracks = BARRACKS,
    TRAILTOWER = TRIALTOWER,
    CHESSBOARDPOOL = POOL,
    COUNTRYSCENE = COUNTRYWAR,
    LEAGUEHALL = LEAGUE,
    LUMBER = WOOD,
    MAIL = MAILBOX,
    PVE = GATE,
    PVP_HOME = 20,
    SILVER_STOREHOUSE = RESIDENCE,
    GOLDMINE = 24,
    FOODBANK = 25,
    WOODBANK = WOOD,

}

public enum BUILDSTATE
{
    NOTBUILD = 0,
    BUILDING = 1,
    NORMAL = 2,
    GAIN = 3,
    UPGRADE = 4,
    NONE = NOTBUILD,
}

public enum CHARACTER_CLASS
{
    NONE = 0,
    SWORDMAN,   //剑士
    LANCER,     //枪兵
    ARCHER,     //弓兵
    COUNT,      //数量
};

/// <summary>
/// These values are likely exchanged with other code, so keep them fixed.
/// </summary>
public enum ChatType
{
    Normal = 0,     // 聊天
    Sociaty = 1,    // 军团
    Private = 2,    // 私聊
};

public enum BlackSmith_State
{
    Reinforce = 0,
    Wash = 1,
    Merge,
    RiseStar,
}

public enum BlackSmith_TabType
{
    Equipment = 0,          // 装备
    Antique = 1,            // 宝物
}


public enum CODEDYNAMICOBJECT_TYPE
{
    NONE = 0,
    NORMAL,
    GAMEOBJECT,
    VECTOR2,
    VECTOR3,
    VECTOR4,
    COLOR
};

public enum BATTLE_OBJECT_TYPE
{
    NONE = 0,
    SOLDIER,    //士兵
    HERO,       //英雄
    COUNT,      //数量
};

public enum BATTLE_SIDE
{
    NONE = 0,
    A,          //A方
    B,          //B方
    COUNT,      // 数量
}


/// <summary>
/// Only 0, 1 and 2 are defined; values that other code receives must stay within this range.
/// </summary>
public enum CONNECTING_FLAG
{
    /// <summary>
    /// 处于连接中
    /// </summary>
    ON_CONNECT = 0,

    /// <summary>
    /// 已断开
    /// </summary>
    ON_DISCONNECT = 1,

    /// <summary>
    /// 连接发生错误
    /// </summary>
    ON_TCPConnectError = 2,
}

public enum CONNECTION_STATE
{
    NOTHING = 0,	//什么都没有发生
    CONNECTING,	    //开始连接
    CONNECTED,	    //连接成功
    CONNECTFAIL,    //连接失败
    DISCONNECTED,   //断开连接
};

public enum DEBUGTYPE
{
    /// <summary>
    /// 测试状态
    /// </summary>
    DEBUG = 0,
    /// <summary>
    /// 发行状态
    /// </summary>
    RELEASE = 1,
};

/// <summary>
/// Values 6 to 10 are unused; TYPE1 to TYPE10 map onto 11 to 20.
/// </summary>
public enum AccountType
{
    /// <summary>
    /// 游客
    /// </summary>
    ANONYMOUS = 0,
    /// <summary>
    /// 注册用户
    /// </summary>
    REGISTERED = 1,
    /// <summary>
    /// 新浪微博
    /// </summary>
    SINA_WEIBO = 2,
    /// <summary>
    /// QQ登陆
    /// </summary>
    QQ = 3,
    /// <summary>
    /// QQ微博登陆
    /// </summary>
    QQ_WEIBO = 4,
    /// <summary>
    /// 91平台登陆
    /// </summary>
    ND91 = 5,

    /// <summary>
    /// 预留
    /// </summary>
    TYPE1 = 11,
    TYPE2 = 12,
    TYPE3 = 13,
    TYPE4 = 14,
    TYPE5 = 15,
    TYPE6 = 16,
    TYPE7 = 17,
    TYPE8 = 18,
    TYPE9 = 19,
    TYPE10 = 20,
};

public enum GAMESTATE
{
    /// <summary>
    /// 测试状态
    /// </summary>
    DEBUG = 0,
    /// <summary>
    /// 发行状态
    /// </summary>
    RELEASE = 1,
};

/// <summary>
/// Base attributes run 0 to 24; EXSKILLDAM resumes at 25, so COUNT is 27 and covers only the base
/// block.
/// </summary>
public enum HERO_ATTR
{
    /// <summary>
    /// 无
    /// </summary>
    NONE = 0,
    /// <summary>
    /// 武力成长
    /// </summary>
    MIGHTGROWTH,
    /// <summary>
    /// 统率成长
    /// </summary>
    LEADERSHIPGROWTH,
    /// <summary>
    /// 智力成长
    /// </summary>
    WISDOMGROWTH,
    /// <summary>
    /// 武力
    /// </summary>
    MIGHT,
    /// <summary>
    /// 统率
    /// </summary>
    LEADERSHIP,
    /// <summary>
    /// 智力
    /// </summary>
    WISDOM,
    /// <summary>
    /// 最大生命
    /// </summary>
    MAXHP,
    /// <summary>
    /// 最大怒气
    /// </summary>
    MAXMP,
    /// <summary>
    /// 生命恢复
    /// </summary>
    HPREC,
    /// <summary>
    /// 怒气恢复速度
    /// </summary>
    MPSPD,
    /// <summary>
    /// 初始怒气值
    /// </summary>
    MPINI,
    /// <summary>
    /// 怒气恢复
    /// </summary>
    MPREC,
    /// <summary>
    /// 物理攻击
    /// </summary>
    PHYATK,
    /// <summary>
    /// 物理防御
    /// </summary>
    PHYDEF,
    /// <summary>
    /// 魔法攻击
    /// </summary>
    MAGATK,
    /// <summary>
    /// 魔法防御
    /// </summary>
    MAGDEF,
    /// <summary>
    /// 物理暴击
    /// </summary>
    PHYCRI,
    /// <summary>
    /// 魔法暴击
    /// </summary>
    MAGCRI,
    /// <summary>
    /// 物理穿透
    /// </summary>
    PHYPIERCE,
    /// <summary>
    /// 魔法穿透
    /// </summary>
    MAGPIERCE,
    /// <summary>
    /// 吸血
    /// </summary>
    HPSTEAL,
    /// <summary>
    /// 命中
    /// </summary>
    HIT,
    /// <summary>
    /// 闪避
    /// </summary>
    DODGE,
    //防御技能伤害(绝招消耗)
    EXSKILLDAM = 25,
    //防御技能减免(绝招消耗)
    EXSKILLDEF,
    //原始数量
    COUNT,
    /// <summary>
    /// Ratio entries are 1000 plus the matching base attribute: MaxHp_Ratio 1007 is MAXHP (7), and
    /// PhyAtk_Ratio 1013 is PHYATK (13).
    /// </summary>
    MaxHp_Ratio = 1007,
    PhyAtk_Ratio = 1013,
    PhyDef_Ratio = 1014,
    MagAtk_Ratio = 1015,
    MagDef_Ratio = 1016,
    /// <summary>
    /// 攻击速度
    /// </summary>
    ATKSPD = 2001,
    /// <summary>
    /// 受物理伤害降低
    /// </summary>
    DmgDownFromPhy = 2002,
    /// <summary>
    /// 受魔法伤害降低
    /// </summary>
    DmgDownFromMag = 2003,
    /// <summary>
    /// 对魏国伤害提升
    /// </summary>
    DmgUpToWei = 2004,

    /// <summary>
    /// 对蜀国伤害提高
    /// </summary>
    DmgUpToShu = 2005,
    /// <summary>
    /// 对吴国伤害提高
    /// </summary>
    DmgUpToWu = 2006,
    /// <summary>
    /// 对群雄伤害提高
    /// </summary>
    DmgUpToQun = 2007,
    /// <summary>
    /// 受魏国伤害降低
    /// </summary>
    DmgDownFromWei = 2008,
    /// <summary>
    /// 受蜀国伤害降低
    /// </summary>
    DmgDownFromShu = 2009,

    /// <summary>
    /// 受吴国伤害降低
    /// </summary>
    DmgDownFromWu = 2010,
    /// <summary>
    /// 受群雄伤害降低
    /// </summary>
    DmgDownFromQun = 2011,
    /// <summary>
    /// 对男性伤害提升
    /// </summary>
    DmgUpToMan = 2012,
    /// <summary>
    /// 对女性伤害提升
    /// </summary>
    DmgUpToWoman = 2013,
    /// <summary>
    /// 对宦官伤害提升
    /// </summary>
    DmgUpToEunuch = 2014,
    /// <summary>
    /// 移动速度
    /// </summary>
    MoveSpd = 2015,
    /// <summary>
    /// 武力成长加成
    /// </summary>
    MIGHTGROWTHPLUS = 2016,
    /// <summary>
    /// 统率成长加成
    /// </summary>
    LEADERSHIPGROWTHPLUS = 2017,
    /// <summary>
    /// 智力成长加成
    /// </summary>
    WISDOMGROWTHPLUS = 2018,
};

/// <summary>
/// Value 5 is unused, so code that iterates this enum must not assume the values are contiguous.
/// </summary>
public enum ITEM_TABLE_TYPE
{
    ALL = 0,
    MATERIAL = 1,
    EQUIPMENT = 2,
    ANTIQUE = 3,
    Reserve = 4,
    HeroFragment = 6,
    ANTIQUEFragment = 7,
    EQUIPMENTFragment = 8,
    SItem = 9,
    Lieutenant = 10
};

public enum ITEM_TYPE
{
    /// <summary>
    /// 一般道具
    /// </summary>
    NORMAL_ITEM = 1,

    /// <summary>
    /// 特殊道具
    /// </summary>
    SPECIAL_ITEM = 2,
}

public enum ItemUI_Type
{
    Type_Normal = 0,                // 物品
    Type_Simple = 1,                // 简略
    Type_NoState = 2,               // 无状态
    Type_OnlyNum = 3,
};

public enum QH_Table_PVPConfig_Define
{
    CountryBattlePost_BuyTimesByVip = 1142,
};

public enum PvpAutoFightType
{
    Normal = 0,
    Report = 1,
};

/// <summary>
/// The order fixes the numeric values; add new scenes at the end only.
/// </summary>
public enum SCENETYPE
{
    NONE = 0,           //无
    CHECKANDDOWNLOAD,   //检测是否有补丁需要下载
    LOGIN,              //登陆界面
    MAINCITY,           //主城
    BATTLE,             //战场(需要回复体力)
    HERO_ROAD,          //卧龙之路 
    BATTLE_PVP,         //战场-PVP(需要回复体力)
    TUTORIAL,           //新手教程
    TOWER,              //千人斩 
    COUNTRYBATTLE,      //国家战场
    BATTLE_WAR,         //国战战场
    POST_WAR,           //镇守战场
    FINDTREASURE,       //寻宝
    MYSTERIOUSCAVE,     //神秘洞穴
    LEAGUEBOSS,         //联盟Boss
};

public enum SHOW_EFFECT
{
    NONE = 0,    //无
    TRANSLATION, //平移
    FADE,        //淡入淡出
    ZOOM,        //放缩
    COUNT        //数量
};

public enum SKILLAREA_TYPE
{
    NONE = 0,   //无目标
    SINGLE,     //单体目标
    CIRCLE,     //圆圈目标
    COLUMN,     //直线目标
};

public enum SKILLEFFECT_TYPE
{
    NONE = 0,       //无
    BONE_RESOURCE,  //骨骼特效
    FLYITEM,        //飞行道具
    MOVE,           //移动
    WARP,           //瞬移
    BACKGROUND,     //背景变换
    INVERSE,        //反向
    CAMERAZOOM,     //镜头拉伸
    ANIMATION,      //动画
};

/// <summary>
/// NONE is -1, so the values cannot be used directly as zero-based array indices.
/// </summary>
public enum SKILLSCOPE_TYPE
{
    NONE = -1,      //无代表本身
    PARENT = 0,     //聚焦
    CIRCLE = 1,     //圆
    LINE,           //直线
    LINE_NEAR,      //直线,靠近(短)
    LINE_FAR,       //直线,较远(长)
    LINE_STATIC,    //直线静态(长-提升)
    COUNT           //数量
};

public enum SKILL_TARGET_SORT_TYPE
{
    NONE = 0,   //无
    MINHP_FIRST, //最少血量优先
	MAXHP_FIRST, //最多血量优先
    HERO_FIRST, //先选择英雄
    SOLDIER_FIRST, //先选择士兵
};

/// <summary>
/// The groups start at 0, 11, 21 and 30; the tens digit marks enemy, own side or all, and the units
/// digit marks all, soldiers or heroes in the first three groups.
/// </summary>
public enum SKILL_TARGET_TYPE
{
    NONE = -1,  //无代表本身(ONLY_TARGET查找本身)
    ONLY_TARGET = 0, //聚焦目标
    ENEMY_ALL,      //敌方所有人
    ENEMY_SOLDIER,  //敌方小兵
    ENEMY_HERO,     //敌方英雄
    ENEMY,          //敌方
    SELF_ALL = 11,  // 己方所有
    SELF_SOLDIER,   // 己方士兵
    SELF_HERO,      // 己方英雄
    ALL_ALL = 21,   //所有人
    ALL_SOLDIER,    //所有小兵(己方+敌方)
    ALL_HERO,       //所有英雄(己方+敌方)
    SELF = 30,
};

public enum SKILL_TRIGGER_TYPE
{
    NONE = 0,
    NORMAL_ATTACK = 1,  //触发类型-普通攻击
    TIME_AUTO = 2,      //定时释放
    BY_ATTACK = 3,      //攻击触发
    KILL = 4,           //击杀触发
    HP_STATE = 5,       //血量状态触发
    AT_START = 6,       //系统触发-开始时候
    REVENGE = 7,        //反击
}

/// <summary>
/// The numbering starts at -1, like SKILLSCOPE_TYPE and SKILL_TARGET_TYPE.
/// </summary>
public enum SKILL_TYPE
{
    NONE = -1,      //无代表本身
    NORMAL = 0,     //被动技能-普通攻击 
    TRIGGER = 1,    //主动技能-触发
    PASSIVE = 2,    //被动技能
    ACTIVE = 3,     //主动技能-RM绝招
    ACTIVE_SMALL = 4,//主动技能-RM小绝招
    DAMAGE_ATTACK = 5,//伤害攻击
    ATTACK = 6,     //攻击
};

public enum TCPCONNECT_ERROR
{
    /// <summary>
    /// 连接失败
    /// </summary>
    CONNECT_FAIL = 0,

    /// <summary>
    /// 服务器主动断开了连接
    /// </summary>
    SERVER_DISCONNECT,

    /// <summary>
    /// Send过程出现错误
    /// </summary>
    SEND_ERROR,

    /// <summary>
    /// Recv过程出现错误
    /// </summary>
    RECV_ERROR,
};

/// <summary>
/// The explicit values jump both forward and back, so some later implicit values can collide; COUNT
/// is not the number of windows.
/// </summary>
public enum UITYPE
{
    NONE = 0,
    REGISTER,                 //注册                   未合并
    LOGIN,                    //登录                   未合并
    CITYMAIN,                 //主城                   未合并
    BLACKBACK,                //黑色背景               未合并
    SYSTEM_OPERATION,         //系统设置               未合并

    STORY,                    //故事                   已合并
    BUILDING_CONSTRUCT,       //建筑建造               已合并

    BATTLE_PAUSE = 9,         //战斗设置               已合并
    BATTLE_MAIN_EX = 10,      //战斗扩展               已合并

    CHAT,                     //聊天                   未合并

    GMWINDOW= 12,             //GM                           

    BUILDINGRESOURCE,          //建筑红利                   
    BUILDSTOREHOUSE,          //建筑扩建                     
    BUILDINGLEVELUP,          //建筑升级 

    TIP,                      //Tip
    ITEMINFO,
	MAINBAG,                 //玩家物品背包                      
	ITEMSALE,                // 出售界面
    MAINBAGFULL,             //背包满(背包扩展提示) 
    ENERGY_BUY,               // 购买体力界面

    BLACKSMITH,               // 兑换所

    BLACKSMITHBAG,                // 炼药坊背包界面
    BLACKSMITHFURNACE,            // 炼药坊软硬装备界面
    BLACKSMITHFURNACEITEM,        // 炼药坊软硬装备
    EQUIPREINFORCE,            // 装备强化界面
    EQUIPWASH,                  // 装备洗练
    RISESTAR,                   // 升星
    MERGE,                      // 复合

    MISSION_COMMON,    // 常规任务界面
    MISSION_DAILY,     // 日常任务界面
    MISSION_REWARDS,     // 任务奖励界面

    MARKET,     // 市场界面

    HEROTEAM,     // 英雄育成界面
	HEROINFO,     // 英雄详细界面
	HEROEQUIPCHANGE,         //装备更换界面
    SKILLINFO,                //英雄技能

    QHSDK,

    PVE,              // pve 玩法界面
    PVE_STAGE,        // 关卡信息界面
    PVE_CHAPTER_REWARDS,        // 章节奖励界面
    PVE_SELECTHERO,        // 出征选择英雄界面
    PVE_MOPUPREWARDS,        // 扫荡奖励界面
    PVE_BATTLEWIN,        // 普通战场胜利结算界面
    PVE_BATTLELOSE,        // 普通战场失败界面

    TAVERN,              // 酒馆界面
    TAVERNINFO,           // 酒馆信息界面
    TAVERNGAIN,           // 酒馆抽奖界面     

    MAIL = 51,     // 邮箱界面
    TEXTMAIL,     // 文本邮件
    ATTACHMENTMAIL,   // 附件邮件

    PLAYERUPGRADE,          //玩家升级UI
    OUTPUTGUIDE,			//产出途径

    NEWPLAYERGUIDE,

    PVP,         // 竞技
	PVPATTACK = 59,   // 攻打人
	PVPRECORD,	 // 挑战纪录
	PVPSHOP,	// 战功商店
    PVPFORMATION,   // 编队
    HEROOFROAD,     // 三国之路
    TAVERNGETHERO = 66,    //展示抽取到的新武将
    ITEMUSE = 69,    // 背包出售使用界面

    NOTICE = 70,        // 系统公告界面

    TRIALTOWER,             // 千人斩
    TRIALTOWER_REWARD,      // 千人斩奖励
    TRIALTOWER_ATTACK,      // 千人斩战斗
    TRIALTOWERSHOP = 75,    //千人斩商店
    PLAYERINFO = 77,        // 玩家信息
    CHANGENAME,             // 改名
    CHANGEHEAD,             // 换头像
    CHATBLACKLIST,          // 黑名单
    SIGNIN = 81,             // 签到
    FRAGMENTFORGE,             // 碎片合成

    HEROUPGRADE,      //英雄进阶
    HEROUPGRADE_RULE,  //进阶规则界面
    EXCHANGE_PACKEGE, //礼包兑换界面

    VIP,		//会员
    MYLEAGUE,	//我的联盟

    ADDORCREATELEAGUE,	//加入或者创建联盟
    LEAGUEMANAGE,       //联盟审批
    LEAGUELOG,          //联盟日志

    /// <summary>
    /// 活动
    /// </summary>
    Activity = 91,

    VipGiftBag = 92,        // VIP礼包

    Worship = 93,			// 膜拜

    OnLineAward = 94,       // 在线有礼

    PvpRank = 95,       // 积分排行

    CountryBattle_Main = 96,    // 国战
    CountryBattle_Award = 97,   // 国战
    CountryBattle_Shop = 98,    // 国战
    CountryBattle_Fight = 99,   // 国战
    CountryBattleTeam_Option = 100, // 国战
    CountryBattleTeam_Edit = 102,   // 国战
    CountryBattleCreate = 103,      // 国战
    DartAndRetreat = 104,           // 押(送)镖与夺镖
    NewBarracks = 105,
    NewBarracksDetail = 106,
    CountryBattleClose = 107,       // 国战
    RestrainRule = 108,
    CountryBattleResult = 109,      // 国战

    COUNTRYBATTLE_POST = 111,       // 国战-镇守
    COUNTRYBATTLE_POSTRULE,         // 国战-镇守奖励表
    AutoFightEnd,                   // 挂机奖励结算界面

    MainBagGetItem,                 // 主背包获得

    FirstCharge,                    //首冲
    BindAccount,                    //绑定账户
    CountryBattleHelp,              //国战帮助

    NewCityHall,                //主城/皇宫
    NewCityHallAward,           //主城奖励查看界面

    CommonRule,					//规则界面
    SelectArea,         //区域选择
    SelectCountry,      //国家选择
    FindTreasure,       //寻宝
    GrabFragment,    //夺宝
    OnceGrabResult,  //夺宝-抽一次结果
    TenGrabResult,     //夺宝--十连抽结果界面

    LeagueContribute,   //联盟贡献

    HEROOFROADTYPE1,//精英事件界面
    HEROOFROADTYPE2,//传闻事件界面

    POSTSHOP,       //镇守-兑换商城

    /// <summary>
    /// Set to 134 while the entries after it (MysteriousCave onward) are given 131 to 133 and 136,
    /// so LIEUTENANTLIST becomes 135.
    /// </summary>
    LIEUTENANT = 134,//武将副将
    LIEUTENANTLIST,//副将列表选择界面

    /// <summary>
    /// Numbering restarts at 131, below the 134 given to LIEUTENANT above.
    /// </summary>
    MysteriousCave = 131,			// 神秘洞穴
    MysteriousCaveRank,				// 神秘洞穴排行榜
    MysteriousCavePreviewBox,		// 神秘洞穴宝箱预览

    LIEUTENANTLEVELUP = 136,      //副将武将升级

    FandQ,      //反馈

    FunctionList,               //功能列表

    LimitGodHero,           //限时神将
    LimitGodHeroGain,       //限时神将抽卡
    LimitGodHeroTotalsGain, //限时神将排行榜
    LeagueBossBattleHarmRanking,    //联盟Boss战斗伤害排行

    PvpNew,                 //新版竞技
    PvpOfficerUp,           //新版竞技升级
    PvpOfficerTetail,       //新版竞技详情
    PvpOfficerRank,         //新版竞技排行
    PvpOfficerShop,         //新版竞技商店
    PvpOfficerMatch,        //新版竞技匹配
    PvpOfficerVS,           //新版竞技匹配成功

    MissionOfferReward,     //悬赏领取界面
    PVE_BOSSBATTLEWIN,      //Boss战
    LeagueBossReward,       //联盟Boss奖励

    MISSIONRANDOMREWARD, // 任务随机奖励

    LifeLong,     //终身反馈界面

    LifeLongRewards,    // 终身反馈领取奖励界面
    LifeLongShakeRewards,   // 新年摇红包界面
    SanguoRank,      //推举三国排行
    SanguoRankeReward,      //三国排行界面

    VipBag,                     //VIP额外礼包

    Discount,               //折扣界面 

    RankPlayerInfo,         //排行榜玩家详情
    Luck,                   // 手气推荐
    Present,//送礼界面
    Pool,//预备兵界面
    PoolHero,//预备兵卡牌对话框界面
    ItemUsePool,//预备兵卡牌投放界面

    /// <summary>
    /// The values from here on are not in order: 168, 175, 174, 169 and up.
    /// </summary>
    MysteryShop = 168,          // 神秘商店

    PoolFront = 175,//预备兵2.0界面

    Magic = 174,                // 奇门

    /// <summary>
    /// The implicit values after this run 170 to 173, next to Magic at 174 and PoolFront at 175.
    /// </summary>
    CountryWar = 169,//国王之战界面
    ForageShop,           // 粮饷兑换

    LangYanExplain,//琅琊推演规则界面

    CountryReward, //国王之战领取界面

    CountryWarBattle,

    /// <summary>
    /// Windows UIManager registers that had no value; numbered from 200 so none meets an earlier one.
    /// </summary>
    ACTIVITY = 200,
    ACTIVITY2015,
    ACTIVITYLEAGUEBOSS,
    ACTIVITYPOSTWAR,
    ACTIVITYSTATEWEL,
    ACTIVITYTOWER,
    ACTIVITYWORSHIP,
    ALTAR,
    COUNTERWAR,
    CountryBattle,
    CountryBattleDeclare,
    CountryBattleHistory,
    CountryBattleJoin,
    CountryBattleList,
    CountryBattleTeam,
    DailyIncome,
    HEROPANEL,
    HEROTEAMALL,
    ITEMPANEL,
    MAIN,
    MAINBAG_EX,
    MainPower,
    MISSION_ACTIVITY,
    OFFICERINFLUENCE,
    OFFICERINFLUENCEGAIN,
    OFFICERINFLUENCERANK,
    OFFICERRANKREWARD,
    PoolRefresh,
    PresentNotification,
    PvpOfficer,
    PvpOfficerReward,
    WORSHIP,

    COUNT
}

public enum LANGUAGETYPE
{
    ChineseSimplified = 0,
    ChineseTraditional = 1,
    Japanese = 2,
    Korean = 3,
    English = 4,
    Count = 5
};

/// <summary>
/// These must match the layer indices set in the Unity project, and layer indices lie between 0 and
/// 31.
/// </summary>
public enum LAYERID
{
    /// <summary>
    /// 地面层(Layer的ID必须对应设置)
    /// </summary>
    LAND = 8,

    /// <summary>
    /// 物件层(Layer的ID必须对应设置)
    /// </summary>
    OBJECT = 9,

    HIDE_UI = 30,

    /// <summary>
    /// UILayer(Layer的ID必须对应设置)
    /// </summary>
    UI = 31,
};

/// <summary>
/// The keys are not in numeric order; each is a fixed value, and they are not positions in a list.
/// </summary>
public enum LeagueConfig_Key
{
    CreateLeagueCost = 1,           //创建联盟消耗
    TotalLeagueMemberNum = 2,       //玩家最大联盟数
    /// <summary>
    /// Icon keys start at 101 and go up by level.
    /// </summary>
    LeagueHead = 101,               //从101开始标记联盟等级图标
    ApplyNum = 12,                  //申请列表最大数目
    LeagueLevelUpCost = 120,        //联盟升级消耗
    LeagueResurrectionHero = 130,   //联盟复活英雄
    LeagueVIPMoneyResurrectionHero = 131, //联盟复活英雄钻石消耗
    LeagueBossOpen = 132,           //联盟Boss开启
};

public enum LeaguePosition
{
    LeagueLeader = 1, //联盟盟主
    NormalMember = 2, //普通成员
};

public enum LeagueLogType
{
    None = 0,
    Kick = 1,
    AddMember = 2,
    Quit = 3,
    LevelUp = 4,
    TechLevelUp = 5,
};



public enum LeagueManageTab
{
    LeagueDesc = 0,          //联盟宣言
    ApplyList = 1,           //联盟审批
    DestroyLeague = 2,       //解散联盟
    LeagueInfo = 3,          //联盟详情
};

public enum MAIL_ICON_TYPE
{
    NONE = 0,        //暂时不去设置图片
    TEXTMAIL_READ = 1,          //读取文本邮件
    TEXTMAIL_UNREAD = 2,          //未读文本邮件附件
    ATTACHMENTMAIL = 3,        //有附件的邮件
};

public enum MAIL_SHOW_TYPE
{
    NONE = 0,
    TEXTMAIL = 1,
    ATTACHMENTMAIL = 2,
};


public enum MissionType
{
    NULL = -1,
    COMMON = 1,//常规任务	
    DAILY = 2,//日常任务
	OFFER=3,//悬赏任务
};

public enum MopUpState
{
    Start = 0,
    End = 1,
};

public enum MyLeagueTab
{
    LeagueMember = 0,   //成员
    LeagueTechTab = 1,  //科技
    LeagueShop = 2,     //商店
    LeagueBoss = 3, //联盟Boss
    LeagueMainBoss = 4,//世界Boss
};

/// <summary>
/// COUNT is one past the last notification and can size a per-type table.
/// </summary>
public enum NOTIYFY_TYPE
{
    NONE = 0,
    SCENE_CHANGE_AFTER, //场景切换完成
    ON_MESSAGE_PROCESS,    //message处理
    OnApplicationLosingFocus,
    OnApplicationFocus,
    OnApplicationQuit,
    OnOpenUIWindow,
    OnBeginOpenUIWindow,
    OnCloseUIWindow,
    OnBeginCloseUI,
    OnTrigerNerPlayerEvent,
    COUNT,
};

/// <summary>
/// Values 2 and 21 are unused; these guide ids are fixed values.
/// </summary>
public enum PlayerGuideType
{
    None = 0,
    SendGainWood = 1,
    ClickSkillTab = 3,
    ClickBuilding = 4,
    ClickAutoBattle = 5,
    ClickReforceEquip = 6,
    ClickGetMissionReward = 7,
    OnHeroActive = 8,
    ClickStudySkill = 9,
    ClickDevelopButton = 10,
    OpenSecondConfirm = 11,

    SkillPowerFull = 12,
    UseSkill = 13,
    ClickScreen = 14,
    HeroLevelUp1 = 15,



    isAutoOpenUI = 16,
    SoliderLevelUp = 17,
    HeroLevelUp = 18,

    TavernOpen = 19,
    BarrackOpen = 20,

    GainMoney = 22,

    ExchangePvpItem = 23,

    OnClickElite = 24,
    PVPOpen = 25,

    ClickHeroUpGrade = 26,
    PveOpen = 27,

    ZhangLiao_Level7 = 28,

    Market_Buy = 29,

    BlackSmith_AntiqueTab = 30,

    OnClickAutoMerge = 31,
    OnClickConfirmSelectMerge = 32,
    OnClickMerge = 33,

    GetLevelAward = 34,
    OpenSelectAntiqueMerge = 35,
    TavernGetOne = 36,

    PveBattleWin = 37,

    PveGetRewardBox = 38,

    PvpBattleWin = 39,

    HeroEquipItem = 40,

    ReceiveHeroInfo = 41,

    OneKeyEquip = 42,

    ClickPveDevelopButton = 43,

    ClickUnLockSkill = 44,
    SkillLevel4 = 45,

    WeaponLevel9 = 46,

    CloseAllUIOnLevelEnough = 47,

    EquipLieutenant = 48,

    OnClickTabLieutenant = 49,

    OnClickAddSoldierButton = 50,

    OnClickOfficialButton = 51,

    OnClickPvpButton = 52,

    OnClickSkillItem = 53,

    OnclickFeast = 54,
};

/// <summary>
/// The gaps are intentional values; do not renumber.
/// </summary>
public enum SkipGuideEvent
{
    isHaveHeroH = 1,
    isOpenHeroUI = 3,
    isGetPveBox = 4,
    isOpenHeroTeamUI = 7,
    isPlayFirstFeast = 8,
    isPlaySecondFeast = 9,
    isGetFirstLevelActive = 11,
    isZhangLiaoCanLevelUp = 12,
    isGuanyuCanEquipWeapon = 13,
    isHaveEquipReinforce = 14,
    isGetSecondLevelActive = 15,
    isLevelEnouph = 16,
    isGuanyuCanEquipTr = 17,
    isSunShangXUpGrade = 20,
    isHaveGuanSuo = 21,
}

public enum TabType
{
    NONE = 0,
    CHECKBOX = 1, 
};



public enum UI_ItemInfo_Type
{
    Normal = 0,     // 普通Item(国战)
    HeroEquip,      // 英雄装备(5星传说-)
}

public enum UI_PRIORITY
{
    SYSTEM = 1,			//系统界面
    MAIN = 2,			//主界面
    FUNCTION = 3		//功能界面
};

public enum UI_HeroHead_Type
{
    Normal = 0,
    Simple,      //简略
}



public enum UPDATE_SPACE
{
    NONE = 0,
    TENTH = 1,
    HALF_SECOND = 2,
    SECOND = 3,
    MINUTE = 4,
};

public enum UpGradeType
{
    classLevelUp,//进阶
    starLevelUp,//升星
};

public enum functionSwitchType
{
    VIP = 0,
    MonthCard = 1,
    Package = 2,
    Recharge = 3,
}  
public enum BattleMode
{
    Dark,//暗雷
    Retreat,//机遇
    Normal,//普通
}

public enum AnimationType
{
    LEVELUP = 1,
    NEXTMAGIC = 2,
    LASTMAGIC = 3,
}

public enum CityState
{
    Battle = 0,
    Normal = 1,
    Dead = 2,
    NoWar = 3,
}

public enum Classtype
{
    Fragment = 0,
    Hero = 1,
}

public enum CountryBattleConfigKey
{
    CountryBattleTeam_LimitLevel = 1,
    ReliveCostItemStr = 3,
    ReliveItemId = 4,
    ReliveTeamCostPerMinute = 5,
    BreakThroughCondition = 22,
    PostMaxBuyTime = 32,
    PostBuyCost = 33,
    PostOpenLevel = 108,
}

public enum CountryBattle_State
{
    None = 0,
    Wait = 1,
    Move = 2,
    Death = 3,
    Battle = 4,
}

public enum CountryType
{
    WEI = 1,
    SHU = 2,
    WU = 3,
}

public enum CountryWarState
{
    NotOpen = 0,
    Prepare = 1,
    Battle = 2,
    Exit = 3,
    Main = 4,
    Unopened = 5,
}

public enum DAY_TYPE
{
    NONE = 0,
    TODAY = 1,
    TOMMOROW = 2,
    AFFTERTOMMROW = 3,
}

public enum Function_Type
{
    HERO = 0,
    BAG = 1,
    MISSION_COMMON = 2,
    MISSION_DAILY = 3,
}

public enum Gender
{
    UNKNOW = 0,
    MALE = 1,
    FEMALE = 2,
}

public enum GrabType
{
    None = 0,
    Grab = 1,
    MopUp = 2,
}

public enum HardType
{
    None = 0,
    CommonLevel = 1,
    EliteLevel = 2,
}

public enum HeroInfo_CardState
{
    CardNormal = 0,
    CardScaleMax = 1,
}

public enum HeroInfo_TabType
{
    Charactor = 0,
    Skill = 1,
    Attr = 2,
    Yoke = 3,
    Lieutenant = 4,
    Elixir = 5,
}

public enum HeroItemState
{
    Activate = 0,
    NoActivate = 1,
    CanActivate = 2,
}

public enum HeroOfRoadType
{
    NONE = 0,
    Normal = 1,
    Extra = 2,
    TreasureHunter = 3,
    MysteriousCave = 4,
}

public enum HeroTypeEnum
{
    ALL = 0,
    SWORDMAN = 1,
    LANCER = 2,
    ARCHER = 3,
}

public enum InstanceType
{
    None = 0,
    Normal = 1,
    Task = 2,
    Output = 3,
}

public enum KEY_ITEM
{
    WASH_STONE = 100000,
}

public enum LimitGodHeroGain_Type
{
    Ten = 0,
    Once = 1,
}

public enum LimitGodHero_ScoreAwardState
{
    CanGet = 0,
    CanNotGet = 1,
    HasGet = 2,
}

public enum NewPlayerGuideCondition
{
    PlayerLevel = 0,
    BuildingLevel = 1,
    UIState = 2,
    Other = 3,
}

public enum ParamType
{
    None = 0,
    Start = 1,
    LatestStage = 2,
    CurrentStage = 3,
}

public enum PlayerInitTable_Key
{
    BuyMoneyProduceTime = 301,
    BuyMoneyCost = 304,
    BuyMoneyMaxTime = 305,
    BuyMoneyInitValue = 306,
}

public enum PvpType
{
    NONE = 0,
    PRINCE = 1,
    OFFICER = 2,
}

/// <summary>
/// COUNT (108) sits above the highest id, but Max is 13; the two do not measure the same thing.
/// </summary>
public enum RESOURCE_TYPE
{
    NONE = 0,
    MONEY = 1,
    VIPMONEY = 2,
    STAMINA = 3,
    EXPLOIT = 4,
    EXP = 5,
    STONE = 10,
    PVPPOINT = 101,
    LOYALTY = 100,
    TRIALPOINT = 102,
    COUNTRYBATTLE = 103,
    LEAGUECONTRIBUTE = 104,
    POSTPOINT = 105,
    JIANGHUN_POINT = 106,
    MAGIC_STONE = 107,
    COUNT = 108,
    Max = 13,
    COIN = MONEY,
    VIP_MONEY = VIPMONEY,
}

public enum RunType
{
    Once = 0,
    PingPong = 1,
    Loop = 2,
    PingPongLoop = 3,
    OnceTime = Once,
}

public enum ServerDataType
{
    Hero = 0,
    PVE = 1,
    ItemBag = 2,
    Mission = 3,
    Active = 4,
    PlayerResource = 5,
    Barrak = 6,
    Player = 7,
    Building = 8,
}

public enum TavernGain_Type
{
    Ten = 0,
    Once = 1,
}
