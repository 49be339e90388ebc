/*
 * Keeps the player's server-side state in one shared instance, made the first time Instance is
 * read. Each data_ field is one part of that state; many GGameMsgProcess handlers pass an incoming
 * message to the matching part, through SetData or a like call, and windows read the parts. Clear,
 * which the constructor calls, swaps every part for a new empty object and empties the three hero
 * lists, so a new session starts from blank parts.
 */
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Holds everything the game server has sent about the player; the message processors fill it and
/// the windows read it. Clear drops it all, as on logout.
/// </summary>
public class DataManager
{
    private static DataManager instance;

    public static DataManager Instance
    {
        get
        {
            // The first read makes the instance; Clear resets its contents but never replaces the
            // instance itself.
            if (instance == null)
            {
                instance = new DataManager();
            }
            return instance;
        }
    }

    /// <summary>服务器时间</summary>
    public long serverTime = 0;

    public SData_Player data_player;
    public SData_PlayerResource data_playerResource;
    public SData_ItemBag data_itemBag;
    /// <summary>
    /// The player's own heroes and hero fragments: OnSMHeros replaces them on a sync-all and merges
    /// or deletes single entries on other actions.
    /// </summary>
    public SData_HeroTeam data_HeroTeam;
    /// <summary>
    /// Not the player's own heroes: GGameMsgProcess.SetOtherPlayerItems refills its specialItemList
    /// with another player's equipment when a reply about that player comes in.
    /// </summary>
    public SData_Hero data_HeroInfo;
    public SData_Buildings data_buildings;
    public SData_BuildingResource data_buildingResource;
    public SData_BuildingStoreHouse data_buildingStoreHouse;
    public SData_CityHallAffairs data_CityHallAffairs;
    public SData_Chat data_chat;
    public SData_GMAndChat data_gmandchat;
    public SData_FunctionSwitch data_FunctionSwitch;
    public SData_League data_League;
    public SData_CountryBattle data_CountryBattle;
    public SData_Activities data_Activities;
    public SData_DiscountAndLimitBuy data_DiscountAndLimitBuy;
    public SData_TrialTower data_TrialTower;
    public SData_Pve sData_Pve;
    public SData_Post data_Post;
    public SData_MysteriousCave data_MysteriousCave;
    public SData_HeroOfRoad data_HeroOfRoad;
    public SData_Tavern data_Tavern;
    public SData_Pvp data_Pvp;
    public SData_MilitaryRank data_MilitaryRank;
    public SData_MilitaryRank_Market data_MilitaryRank_Market;
    public SData_LimitGodHero data_LimitGodHero;
    public SData_EnergyRule data_EnergyRule;
    public SData_Mail data_Mail;
    public SData_FindTreasure data_FindTreasure;
    public SData_NewBarracks data_NewBarracks;
    public SData_OnLineAward data_OnlineAward;
    public SData_EquipReinforce data_equipReinforce;
    public SData_Payment data_Payment;
    public SData_Order data_Order;
    public SData_LifeLong data_LifeLong;
    public SData_LifeLongRoll data_LifeLongRoll;
    public SData_LifeLongResource data_LifeLongResource;
    public SData_SignIn data_SignIn;
    public SData_Magic data_Magic;

    /// <summary>上阵武将</summary>
    public QHDictionary<int, SData_Hero> onBattleHeroList = new QHDictionary<int, SData_Hero>();
    public QHList<SData_Hero> onBattleHeroOldList = new QHList<SData_Hero>();
    /// <summary>神秘洞窟战斗的武将属性</summary>
    public List<Sm_HeroAttrList> data_BattleHeroAttrList = new List<Sm_HeroAttrList>();

    public DataManager()
    {
        // The field initializers have made the three lists before this runs, so Clear can empty
        // them; Clear also gives every data_ field its first value, so none is null after
        // construction.
        Clear();
    }

    /// <summary>
    /// Replaces every part with a fresh, empty one, so nothing of the last player is left.
    /// </summary>
    public void Clear()
    {
        // Parts are replaced, not emptied: a reference to a part taken before Clear still points
        // at the old object, with the last player's data in it, so readers fetch parts through
        // Instance each time.
        serverTime = 0;
        data_player = new SData_Player();
        data_playerResource = new SData_PlayerResource();
        data_itemBag = new SData_ItemBag();
        data_HeroTeam = new SData_HeroTeam();
        data_HeroInfo = new SData_Hero();
        data_buildings = new SData_Buildings();
        data_buildingResource = new SData_BuildingResource();
        data_buildingStoreHouse = new SData_BuildingStoreHouse();
        data_CityHallAffairs = new SData_CityHallAffairs();
        data_chat = new SData_Chat();
        data_gmandchat = new SData_GMAndChat();
        data_FunctionSwitch = new SData_FunctionSwitch();
        data_League = new SData_League();
        data_CountryBattle = new SData_CountryBattle();
        data_Activities = new SData_Activities();
        data_DiscountAndLimitBuy = new SData_DiscountAndLimitBuy();
        data_TrialTower = new SData_TrialTower();
        sData_Pve = new SData_Pve();
        data_Post = new SData_Post();
        data_MysteriousCave = new SData_MysteriousCave();
        data_HeroOfRoad = new SData_HeroOfRoad();
        data_Tavern = new SData_Tavern();
        data_Pvp = new SData_Pvp();
        data_MilitaryRank = new SData_MilitaryRank();
        data_MilitaryRank_Market = new SData_MilitaryRank_Market();
        data_LimitGodHero = new SData_LimitGodHero();
        data_EnergyRule = new SData_EnergyRule();
        data_Mail = new SData_Mail();
        data_FindTreasure = new SData_FindTreasure();
        data_NewBarracks = new SData_NewBarracks();
        data_OnlineAward = new SData_OnLineAward();
        data_equipReinforce = new SData_EquipReinforce();
        data_Payment = new SData_Payment();
        data_Order = new SData_Order();
        data_LifeLong = new SData_LifeLong();
        data_LifeLongRoll = new SData_LifeLongRoll();
        data_LifeLongResource = new SData_LifeLongResource();
        data_SignIn = new SData_SignIn();
        data_Magic = new SData_Magic();
        // The hero lists are emptied in place instead, so references held to them stay valid
        // across Clear.
        onBattleHeroList.Clear();
        onBattleHeroOldList.Clear();
        // data_BattleHeroAttrList holds hero attributes for a mysterious-cave fight; each
        // successful fight-start reply clears and refills it.
        data_BattleHeroAttrList.Clear();
    }
}
