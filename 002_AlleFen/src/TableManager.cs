/*
 * Holds one loaded instance per game table in a name-keyed cache and hands each out through a
 * typed property. A getter calls Load, which on first access builds the table through its string
 * constructor, runs the table's own parameterless Initialize and caches it, so later calls return
 * the same object. Initialize() touches the getter of each listed table whose file exists, loading
 * those tables ahead of use. Initialize(tabTables) instead fills row classes from QHTabTable data
 * by reflection and overwrites the cache under each table's name. Both overloads end by setting
 * IsInitialize, and tables that neither reaches are still loaded by their getters on demand.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using AlleFen;
using AlleFen.Tab;

/// <summary>
/// Every fixed-data table of the game. Each QH_Table_* is read by its Initialize from
/// PersistentDataTablePath + name + TableExtension; a table is loaded the first time it is asked for,
/// or all at once by Initialize.
/// </summary>
public class TableManager
{
	/// <summary>
	/// Created on first access to Instance and never replaced, so the table cache below is shared
	/// by every caller.
	/// </summary>
	private static TableManager instance;

	public static TableManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new TableManager();
			}
			return instance;
		}
	}

	/// <summary>
	/// Only Initialize() reads this list, and it loads the tables in this order. Each name must be
	/// the suffix of a table class returned by some non-Check property, so Buff needs a property of
	/// type QH_Table_Buff. Otherwise PropertyOf yields null, GetProperty(null) throws
	/// ArgumentNullException, and the remaining names are not loaded. The names are also file
	/// names: Buff is looked for at PersistentDataTablePath + "Buff" + TableExtension.
	/// </summary>
	private static readonly string[] TableNames = new string[] { "Activities", "ActivityGroups", "BattleGuide", "Buff", "Building", "BuildingAllConfig", "Businessman", "ChatConfig", "ClearCdConfig", "ConsortiaAuthority", "ConsortiaBossBonus", "ConsortiaConfig", "ConsortiaContribute", "ConsortiaBoss", "ConsortiaMarket", "ConsortiaMarketGoods", "ConsortiaTechnology", "CountryBattleConfig", "CountryBattleMarket", "CountryBattleMarketGoods", "CountryBattlePost", "CountryBattlePostMarket", "CountryBattlePostMarketGoods", "CountryBattle_City", "CountryBattle_City_MonstersIdOfArmy", "DiscountAndLimitBuy", "EquipmentSet", "Feast", "FunctionOpenLevel", "FunctionOpenList", "FunctionUnlock", "GMCommand", "GrabConfig", "HardLevelDropGoods", "HeroAttrType", "HeroBase", "HeroExp", "HeroLevelLimit", "HeroOfRoadConfig", "HeroOfRoad_Content", "HeroYokeEffect", "ItemBagConfig", "ItemTemplate_Antique", "ItemTemplate_AntiqueFragment", "ItemTemplate_Equipment", "ItemTemplate_EquipmentFragment", "ItemTemplate_Lieutenant", "ItemTemplate_Material", "ItemTemplate_Reserve", "KingdomsWarConfig", "KingdomsWarFodder", "KingdomsWarReward", "Language", "LifeLongVipMoney", "LimitGodHero", "LimitGodHeroRankAwards", "LimitGodHeroTotalsAwards", "LuckChance", "Mail", "MythicalAnimalsMarket", "Mission", "MissionConfig", "MissionRandom", "MysteryCavernConfig", "MysteryCavernMonster", "MysteryCavernStage", "NameRandom", "NewBarracksConfig", "NewBarrracks", "NewPlayerGuide", "OnlineRewards", "PVEChapter", "PVEConfig", "PVEMonster", "PVEStage", "PVPConfig", "Payment", "PlayerExp", "PlayerInitConfig", "RankReward", "ResourceConfig", "ResourceProduce", "SceneList", "Signin", "SkillBase", "SkillEffect", "SkillExp", "Story", "TrialTowerConfig", "TrialTowerFloor", "TrialTowerMarket", "VipConfig", "VipExp", "PVPMarketGoods", "ShieldLanguage", "TrialTowerMarketGoods" };

	/// <summary>
	/// Cache keyed by table name: Load adds to it and returns from it, and LoadTab overwrites
	/// entries. A table is stored only after it loaded without an exception, so a failed load is
	/// retried on the next access.
	/// </summary>
	private QHDictionary<string, QH_Table_Base> tables = new QHDictionary<string, QH_Table_Base>();
	/// <summary>
	/// Set by both Initialize overloads once their loop finishes, whether or not any table was
	/// loaded. An exception inside the loop leaves it as it was, and nothing here sets it back to
	/// false.
	/// </summary>
	private bool isInitialize = false;

	public bool IsInitialize
	{
		get { return isInitialize; }
	}

	/// <summary>
	/// Loads every table whose file is present; a wrong version code or a repeated id throws. A table
	/// without a file is left to load (and fail) when it is first asked for.
	/// </summary>
	public void Initialize()
	{
		for (int i = 0; i < TableNames.Length; i++)
		{
			// A missing file skips that table instead of failing the whole pass.
			if (File.Exists(RuntimeCommon.PersistentDataTablePath + TableNames[i] + RuntimeCommon.TableExtension))
			{
				// Reading the property runs its getter, which calls Load only to fill the cache;
				// the returned table is discarded. A table already cached is not read again. If a
				// table's own Initialize throws, Load unwraps the exception, but GetValue wraps
				// what a getter throws, so the caller receives a TargetInvocationException and the
				// remaining names are skipped.
				GetType().GetProperty(PropertyOf(TableNames[i])).GetValue(this, null);
			}
		}
		isInitialize = true;
	}

	/// <summary>
	/// The battle maker hands over the tables that came with a battle as text. Each row fills the
	/// fields of the table's row class whose names match the columns (m_Name, m_nName, m_n2Name,
	/// m_fName, m_bName, m_arrayName); a repeated id throws as a table file's does. Tables not
	/// handed over are read from their files when first asked for.
	/// </summary>
	public void Initialize(QHDictionary<string, QHTabTable> tabTables)
	{
		// Keys are taken in keyList order. A key with no matching QH_Table_ property is skipped
		// without error, unlike a name in TableNames.
		for (int i = 0; i < tabTables.keyList.Count; i++)
		{
			string property = PropertyOf(tabTables.keyList[i]);
			if (property != null)
			{
				// Only the property's type is used; the getter is not called, so no file is read
				// for this table. A TabErrorException from LoadTab reaches the caller directly and
				// leaves the later keys unloaded.
				LoadTab(GetType().GetProperty(property).PropertyType, tabTables[tabTables.keyList[i]]);
			}
		}
		isInitialize = true;
	}

	/// <summary>
	/// Builds a table object without calling its Initialize and fills its private m_dataArray from
	/// the tab. It relies on a table constructor that takes the name string, and on a public
	/// parameterless row constructor. m_dataArray must be a non-public instance field of a generic
	/// type whose second type argument is the row class and whose Add(key, value) and ContainsKey
	/// accept an int id. The finished table is cached under tab.name, so a getter finds it only
	/// when tab.name equals the name that getter passes to Load.
	/// </summary>
	private void LoadTab(Type tableType, QHTabTable tab)
	{
		QH_Table_Base table = (QH_Table_Base)Activator.CreateInstance(tableType, tab.name);
		FieldInfo arrayField = tableType.GetField("m_dataArray", BindingFlags.NonPublic | BindingFlags.Instance);
		object rows = arrayField.GetValue(table);
		Type dataType = arrayField.FieldType.GetGenericArguments()[1];
		// Only non-public instance fields of the row class can receive a column; public fields are
		// never matched.
		FieldInfo[] dataFields = dataType.GetFields(BindingFlags.NonPublic | BindingFlags.Instance);
		FieldInfo[] columnFields = new FieldInfo[tab.columns.Count];
		QHList<Type> columnTypes = new QHList<Type>();
		for (int c = 0; c < tab.columns.Count; c++)
		{
			// A column matches a field named m_ + optional prefix + column, ignoring case. Column
			// Level matches m_Level, m_nLevel, m_n2Level, m_fLevel, m_bLevel or m_arrayLevel, but
			// not m_sLevel. Because the prefix is optional and case is ignored, column ame also
			// matches m_Name, with the N taken as the prefix. Regex.Escape keeps characters such
			// as a dot in a column name literal.
			Regex pattern = new Regex("^m_(n\\d?|f\\d?|b|array)?" + Regex.Escape(tab.columns[c]) + "$", RegexOptions.IgnoreCase);
			// When several fields match, the first in GetFields order wins, and reflection does
			// not guarantee that order.
			columnFields[c] = Array.Find(dataFields, f => pattern.IsMatch(f.Name));
			// A column without a field is typed as string, keeping the list one entry per column,
			// as QHTabData receives it alongside tab.columns.
			columnTypes.Add(columnFields[c] == null ? typeof(string) : columnFields[c].FieldType);
		}
		// Add is looked up once per table; ContainsKey is looked up again for every row below.
		MethodInfo add = rows.GetType().GetMethod("Add");
		for (int r = 0; r < tab.rows.Count; r++)
		{
			// The tab yields the row's id before any field is set; it keys both the duplicate
			// check and the Add.
			int id = tab.GetId(tab.rows[r]);
			QHTabData row = new QHTabData(id, tab.columns, columnTypes, tab.rows[r]);
			object data = Activator.CreateInstance(dataType);
			for (int c = 0; c < columnFields.Length; c++)
			{
				// Unmatched columns are not read at all. A null from GetData leaves the field at
				// whatever the row constructor gave it.
				object value = columnFields[c] == null ? null : row.GetData(tab.columns[c]);
				if (value != null)
				{
					// FieldInfo.SetValue throws ArgumentException when the value's type cannot be
					// assigned to the field.
					columnFields[c].SetValue(data, value);
				}
			}
			// Example: two rows with id 7 in table Buff throw "table Buff has a repeated id: 7" at
			// the second row. The table is cached only after the loop, so the rows added so far
			// are dropped with it and any Buff already cached stays in place.
			if ((bool)rows.GetType().GetMethod("ContainsKey").Invoke(rows, new object[] { id }))
			{
				throw new TabErrorException("table " + tab.name + " has a repeated id: " + id);
			}
			add.Invoke(rows, new object[] { id, data });
		}
		// Marked loaded just as Load marks a table read from its file.
		table.isInitialized = true;
		// Indexer assignment rather than Add, so a second hand-over of the same table replaces the
		// first, and so does a hand-over after a file load.
		tables[tab.name] = table;
	}

	/// <summary>
	/// Matches by the property's type name rather than its own name, because some properties are
	/// named differently from their table: ConsortiaBoss is reached through
	/// TableConsortiaLeagueBoss. Check* properties are passed over; they return the same types and
	/// load under the same names anyway. Returns null when no property has type QH_Table_ + name.
	/// </summary>
	private static string PropertyOf(string name)
	{
		foreach (PropertyInfo p in typeof(TableManager).GetProperties())
		{
			if (!p.Name.StartsWith("Check") && p.PropertyType.Name == "QH_Table_" + name)
			{
				return p.Name;
			}
		}
		return null;
	}

	/// <summary>
	/// The name is the cache key: TableBuilding and CheckTableBuilding both pass Building and so
	/// share one instance.
	/// </summary>
	private T Load<T>(string name) where T : QH_Table_Base
	{
		if (tables.ContainsKey(name))
		{
			return (T)tables[name];
		}
		T table = (T)Activator.CreateInstance(typeof(T), name);
		try
		{
			// GetMethod finds only a public Initialize without parameters. Without one it returns
			// null, and the Invoke call throws NullReferenceException, which the catch below does
			// not handle.
			typeof(T).GetMethod("Initialize", Type.EmptyTypes).Invoke(table, null);
		}
		catch (TargetInvocationException e)
		{
			// Rethrows the table's own exception in place of the reflection wrapper. Nothing is
			// cached, so the next access tries the load again.
			throw e.InnerException;
		}
		table.isInitialized = true;
		tables.Add(name, table);
		return table;
	}

	/// <summary>
	/// A getter can throw on its first access when the file is missing or cannot be read. A table
	/// handed over through Initialize(tabTables) under the same name is returned instead of the
	/// file.
	/// </summary>
	public QH_Table_Activities TableActivities { get { return Load<QH_Table_Activities>("Activities"); } }
	public QH_Table_ActivityGroups TableActivityGroups { get { return Load<QH_Table_ActivityGroups>("ActivityGroups"); } }
	public QH_Table_BattleGuide TableBattleGuide { get { return Load<QH_Table_BattleGuide>("BattleGuide"); } }
	public QH_Table_Buff TableBuff { get { return Load<QH_Table_Buff>("Buff"); } }
	public QH_Table_Building TableBuilding { get { return Load<QH_Table_Building>("Building"); } }
	public QH_Table_BuildingAllConfig TableBuildingAllConfig { get { return Load<QH_Table_BuildingAllConfig>("BuildingAllConfig"); } }
	public QH_Table_Businessman TableBusinessman { get { return Load<QH_Table_Businessman>("Businessman"); } }
	public QH_Table_ChatConfig TableChatConfig { get { return Load<QH_Table_ChatConfig>("ChatConfig"); } }
	public QH_Table_ClearCdConfig TableClearCdConfig { get { return Load<QH_Table_ClearCdConfig>("ClearCdConfig"); } }
	public QH_Table_ConsortiaAuthority TableConsortiaAuthority { get { return Load<QH_Table_ConsortiaAuthority>("ConsortiaAuthority"); } }
	public QH_Table_ConsortiaBossBonus TableConsortiaBossBonus { get { return Load<QH_Table_ConsortiaBossBonus>("ConsortiaBossBonus"); } }
	public QH_Table_ConsortiaConfig TableConsortiaConfig { get { return Load<QH_Table_ConsortiaConfig>("ConsortiaConfig"); } }
	public QH_Table_ConsortiaContribute TableConsortiaContribute { get { return Load<QH_Table_ConsortiaContribute>("ConsortiaContribute"); } }
	/// <summary>
	/// Property and table names differ here: this property reads the ConsortiaBoss table.
	/// </summary>
	public QH_Table_ConsortiaBoss TableConsortiaLeagueBoss { get { return Load<QH_Table_ConsortiaBoss>("ConsortiaBoss"); } }
	public QH_Table_ConsortiaMarket TableConsortiaMarket { get { return Load<QH_Table_ConsortiaMarket>("ConsortiaMarket"); } }
	public QH_Table_ConsortiaMarketGoods TableConsortiaMarketGoods { get { return Load<QH_Table_ConsortiaMarketGoods>("ConsortiaMarketGoods"); } }
	public QH_Table_ConsortiaTechnology TableConsortiaTechnology { get { return Load<QH_Table_ConsortiaTechnology>("ConsortiaTechnology"); } }
	public QH_Table_CountryBattleConfig TableCountryBattleConfig { get { return Load<QH_Table_CountryBattleConfig>("CountryBattleConfig"); } }
	public QH_Table_CountryBattleMarket TableCountryBattleMarket { get { return Load<QH_Table_CountryBattleMarket>("CountryBattleMarket"); } }
	public QH_Table_CountryBattleMarketGoods TableCountryBattleMarketGoods { get { return Load<QH_Table_CountryBattleMarketGoods>("CountryBattleMarketGoods"); } }
	public QH_Table_CountryBattlePost TableCountryBattlePost { get { return Load<QH_Table_CountryBattlePost>("CountryBattlePost"); } }
	public QH_Table_CountryBattlePostMarket TableCountryBattlePostMarket { get { return Load<QH_Table_CountryBattlePostMarket>("CountryBattlePostMarket"); } }
	public QH_Table_CountryBattlePostMarketGoods TableCountryBattlePostMarketGoods { get { return Load<QH_Table_CountryBattlePostMarketGoods>("CountryBattlePostMarketGoods"); } }
	public QH_Table_CountryBattle_City TableCountryBattle_City { get { return Load<QH_Table_CountryBattle_City>("CountryBattle_City"); } }
	public QH_Table_CountryBattle_City_MonstersIdOfArmy TableCountryBattle_City_MonstersIdOfArmy { get { return Load<QH_Table_CountryBattle_City_MonstersIdOfArmy>("CountryBattle_City_MonstersIdOfArmy"); } }
	public QH_Table_DiscountAndLimitBuy TableDiscountAndLimitBuy { get { return Load<QH_Table_DiscountAndLimitBuy>("DiscountAndLimitBuy"); } }
	public QH_Table_EquipmentSet TableEquipmentSet { get { return Load<QH_Table_EquipmentSet>("EquipmentSet"); } }
	public QH_Table_Feast TableFeast { get { return Load<QH_Table_Feast>("Feast"); } }
	public QH_Table_FunctionOpenLevel TableFunctionOpenLevel { get { return Load<QH_Table_FunctionOpenLevel>("FunctionOpenLevel"); } }
	public QH_Table_FunctionOpenList TableFunctionOpenList { get { return Load<QH_Table_FunctionOpenList>("FunctionOpenList"); } }
	public QH_Table_FunctionUnlock TableFunctionUnlock { get { return Load<QH_Table_FunctionUnlock>("FunctionUnlock"); } }
	public QH_Table_GMCommand TableGMCommand { get { return Load<QH_Table_GMCommand>("GMCommand"); } }
	public QH_Table_GrabConfig TableGrabConfig { get { return Load<QH_Table_GrabConfig>("GrabConfig"); } }
	public QH_Table_HardLevelDropGoods TableHardLevelDropGoods { get { return Load<QH_Table_HardLevelDropGoods>("HardLevelDropGoods"); } }
	public QH_Table_HeroAttrType TableHeroAttrType { get { return Load<QH_Table_HeroAttrType>("HeroAttrType"); } }
	public QH_Table_HeroBase TableHeroBase { get { return Load<QH_Table_HeroBase>("HeroBase"); } }
	public QH_Table_HeroExp TableHeroExp { get { return Load<QH_Table_HeroExp>("HeroExp"); } }
	public QH_Table_HeroLevelLimit TableHeroLevelLimit { get { return Load<QH_Table_HeroLevelLimit>("HeroLevelLimit"); } }
	public QH_Table_HeroOfRoadConfig TableHeroOfRoadConfig { get { return Load<QH_Table_HeroOfRoadConfig>("HeroOfRoadConfig"); } }
	public QH_Table_HeroOfRoad_Content TableHeroOfRoad_Content { get { return Load<QH_Table_HeroOfRoad_Content>("HeroOfRoad_Content"); } }
	public QH_Table_HeroYokeEffect TableHeroYokeEffect { get { return Load<QH_Table_HeroYokeEffect>("HeroYokeEffect"); } }
	public QH_Table_ItemBagConfig TableItemBagConfig { get { return Load<QH_Table_ItemBagConfig>("ItemBagConfig"); } }
	public QH_Table_ItemTemplate_Antique TableItemTemplate_Antique { get { return Load<QH_Table_ItemTemplate_Antique>("ItemTemplate_Antique"); } }
	public QH_Table_ItemTemplate_AntiqueFragment TableItemTemplate_AntiqueFragment { get { return Load<QH_Table_ItemTemplate_AntiqueFragment>("ItemTemplate_AntiqueFragment"); } }
	public QH_Table_ItemTemplate_Equipment TableItemTemplate_Equipment { get { return Load<QH_Table_ItemTemplate_Equipment>("ItemTemplate_Equipment"); } }
	public QH_Table_ItemTemplate_EquipmentFragment TableItemTemplate_EquipmentFragment { get { return Load<QH_Table_ItemTemplate_EquipmentFragment>("ItemTemplate_EquipmentFragment"); } }
	public QH_Table_ItemTemplate_Lieutenant TableItemTemplate_Lieutenant { get { return Load<QH_Table_ItemTemplate_Lieutenant>("ItemTemplate_Lieutenant"); } }
	public QH_Table_ItemTemplate_Material TableItemTemplate_Material { get { return Load<QH_Table_ItemTemplate_Material>("ItemTemplate_Material"); } }
	public QH_Table_ItemTemplate_Reserve TableItemTemplate_Reserve { get { return Load<QH_Table_ItemTemplate_Reserve>("ItemTemplate_Reserve"); } }
	/// <summary>
	/// The three KingdomsWar properties lack the Table prefix; PropertyOf still finds them by their
	/// type.
	/// </summary>
	public QH_Table_KingdomsWarConfig KingdomsWarConfig { get { return Load<QH_Table_KingdomsWarConfig>("KingdomsWarConfig"); } }
	public QH_Table_KingdomsWarFodder KingdomsWarFodder { get { return Load<QH_Table_KingdomsWarFodder>("KingdomsWarFodder"); } }
	public QH_Table_KingdomsWarReward KingdomsWarReward { get { return Load<QH_Table_KingdomsWarReward>("KingdomsWarReward"); } }
	public QH_Table_Language TableLanguage { get { return Load<QH_Table_Language>("Language"); } }
	public QH_Table_LifeLongVipMoney TableLifeLongVipMoney { get { return Load<QH_Table_LifeLongVipMoney>("LifeLongVipMoney"); } }
	public QH_Table_LimitGodHero TableLimitGodHero { get { return Load<QH_Table_LimitGodHero>("LimitGodHero"); } }
	public QH_Table_LimitGodHeroRankAwards TableLimitGodHeroRankAwards { get { return Load<QH_Table_LimitGodHeroRankAwards>("LimitGodHeroRankAwards"); } }
	public QH_Table_LimitGodHeroTotalsAwards TableLimitGodHeroTotalsAwards { get { return Load<QH_Table_LimitGodHeroTotalsAwards>("LimitGodHeroTotalsAwards"); } }
	/// <summary>
	/// Reads the LuckChance table despite the property name.
	/// </summary>
	public QH_Table_LuckChance TableLuckConfig { get { return Load<QH_Table_LuckChance>("LuckChance"); } }
	public QH_Table_Mail TableMail { get { return Load<QH_Table_Mail>("Mail"); } }
	/// <summary>
	/// Reads the MythicalAnimalsMarket table despite the property name.
	/// </summary>
	public QH_Table_MythicalAnimalsMarket TableMarketConfig { get { return Load<QH_Table_MythicalAnimalsMarket>("MythicalAnimalsMarket"); } }
	public QH_Table_Mission TableMission { get { return Load<QH_Table_Mission>("Mission"); } }
	public QH_Table_MissionConfig TableMissionConfig { get { return Load<QH_Table_MissionConfig>("MissionConfig"); } }
	public QH_Table_MissionRandom TableMissionRandom { get { return Load<QH_Table_MissionRandom>("MissionRandom"); } }
	public QH_Table_MysteryCavernConfig TableMysteryCavernConfig { get { return Load<QH_Table_MysteryCavernConfig>("MysteryCavernConfig"); } }
	public QH_Table_MysteryCavernMonster TableMysteryCavernMonster { get { return Load<QH_Table_MysteryCavernMonster>("MysteryCavernMonster"); } }
	public QH_Table_MysteryCavernStage TableMysteryCavernStage { get { return Load<QH_Table_MysteryCavernStage>("MysteryCavernStage"); } }
	public QH_Table_NameRandom TableNameRandom { get { return Load<QH_Table_NameRandom>("NameRandom"); } }
	public QH_Table_NewBarracksConfig TableNewBarracksConfig { get { return Load<QH_Table_NewBarracksConfig>("NewBarracksConfig"); } }
	public QH_Table_NewBarrracks TableNewBarrracks { get { return Load<QH_Table_NewBarrracks>("NewBarrracks"); } }
	public QH_Table_NewPlayerGuide TableNewPlayerGuide { get { return Load<QH_Table_NewPlayerGuide>("NewPlayerGuide"); } }
	public QH_Table_OnlineRewards TableOnlineRewards { get { return Load<QH_Table_OnlineRewards>("OnlineRewards"); } }
	public QH_Table_PVEChapter TablePVEChapter { get { return Load<QH_Table_PVEChapter>("PVEChapter"); } }
	public QH_Table_PVEConfig TablePVEConfig { get { return Load<QH_Table_PVEConfig>("PVEConfig"); } }
	public QH_Table_PVEMonster TablePVEMonster { get { return Load<QH_Table_PVEMonster>("PVEMonster"); } }
	public QH_Table_PVEStage TablePVEStage { get { return Load<QH_Table_PVEStage>("PVEStage"); } }
	public QH_Table_PVPConfig TablePVPConfig { get { return Load<QH_Table_PVPConfig>("PVPConfig"); } }
	public QH_Table_Payment TablePayment { get { return Load<QH_Table_Payment>("Payment"); } }
	public QH_Table_PlayerExp TablePlayerExp { get { return Load<QH_Table_PlayerExp>("PlayerExp"); } }
	public QH_Table_PlayerInitConfig TablePlayerInitConfig { get { return Load<QH_Table_PlayerInitConfig>("PlayerInitConfig"); } }
	public QH_Table_RankReward TableRankReward { get { return Load<QH_Table_RankReward>("RankReward"); } }
	public QH_Table_ResourceConfig TableResourceConfig { get { return Load<QH_Table_ResourceConfig>("ResourceConfig"); } }
	public QH_Table_ResourceProduce TableResourceProduce { get { return Load<QH_Table_ResourceProduce>("ResourceProduce"); } }
	public QH_Table_SceneList TableSceneList { get { return Load<QH_Table_SceneList>("SceneList"); } }
	public QH_Table_Signin TableSignin { get { return Load<QH_Table_Signin>("Signin"); } }
	public QH_Table_SkillBase TableSkillBase { get { return Load<QH_Table_SkillBase>("SkillBase"); } }
	public QH_Table_SkillEffect TableSkillEffect { get { return Load<QH_Table_SkillEffect>("SkillEffect"); } }
	public QH_Table_SkillExp TableSkillExp { get { return Load<QH_Table_SkillExp>("SkillExp"); } }
	public QH_Table_Story TableStory { get { return Load<QH_Table_Story>("Story"); } }
	public QH_Table_TrialTowerConfig TableTrialTowerConfig { get { return Load<QH_Table_TrialTowerConfig>("TrialTowerConfig"); } }
	public QH_Table_TrialTowerFloor TableTrialTowerFloor { get { return Load<QH_Table_TrialTowerFloor>("TrialTowerFloor"); } }
	public QH_Table_TrialTowerMarket TableTrialTowerMarket { get { return Load<QH_Table_TrialTowerMarket>("TrialTowerMarket"); } }
	public QH_Table_VipConfig TableVipConfig { get { return Load<QH_Table_VipConfig>("VipConfig"); } }
	public QH_Table_VipExp TableVipExp { get { return Load<QH_Table_VipExp>("VipExp"); } }
	/// <summary>
	/// Each Check* property returns the very object of its Table* counterpart, since both pass the
	/// same name to Load; PropertyOf never picks one of these.
	/// </summary>
	public QH_Table_Building CheckTableBuilding { get { return Load<QH_Table_Building>("Building"); } }
	public QH_Table_CountryBattleMarket CheckTableCountryBattleMarket { get { return Load<QH_Table_CountryBattleMarket>("CountryBattleMarket"); } }
	public QH_Table_CountryBattle_City CheckTableCountryBattle_City { get { return Load<QH_Table_CountryBattle_City>("CountryBattle_City"); } }
	public QH_Table_HeroBase CheckTableHeroBase { get { return Load<QH_Table_HeroBase>("HeroBase"); } }
	public QH_Table_ItemTemplate_AntiqueFragment CheckTableItemTemplate_AntiqueFragment { get { return Load<QH_Table_ItemTemplate_AntiqueFragment>("ItemTemplate_AntiqueFragment"); } }
	public QH_Table_KingdomsWarConfig CheckTableKingdomsWarConfig { get { return Load<QH_Table_KingdomsWarConfig>("KingdomsWarConfig"); } }
	public QH_Table_Payment CheckTablePayment { get { return Load<QH_Table_Payment>("Payment"); } }
	public QH_Table_SkillBase CheckTableSkillBase { get { return Load<QH_Table_SkillBase>("SkillBase"); } }
	/// <summary>
	/// These three are listed in TableNames like the rest, so Initialize() loads them even though
	/// they sit after the Check* block.
	/// </summary>
	public QH_Table_PVPMarketGoods TablePVPMarketGoods { get { return Load<QH_Table_PVPMarketGoods>("PVPMarketGoods"); } }
	public QH_Table_ShieldLanguage TableShieldLanguage { get { return Load<QH_Table_ShieldLanguage>("ShieldLanguage"); } }
	public QH_Table_TrialTowerMarketGoods TableTrialTowerMarketGoods { get { return Load<QH_Table_TrialTowerMarketGoods>("TrialTowerMarketGoods"); } }
}
