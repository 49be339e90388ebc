/*
 * Turns game-server traffic into client state. Initialize_impl ties each server message id to its
 * message class and a handler; most handlers check resultCode and give the payload to the matching
 * DataManager part, some forward the message whole to a window controller, and those bound to
 * OnSMNotifyOnly do nothing. Each Request method builds one client message, sets its action and
 * fields, and sends it through GameClient. Login runs as a chain: RequestLogin, then OnSMLogin
 * sets waitingPlayerData and calls RequestPlayerData, and the next player message calls
 * GameMain.OnLoginSucced. Update keeps a heartbeat going while GameClient is connected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Game-server side of the protocol, like ChatServerMsgProcess: one handler per server message,
/// a heartbeat while connected, and the requests sent through GameClient. Handlers put what
/// arrives into DataManager; the AddMsgNotify listeners hear each message after its handler.
/// </summary>
public class GGameMsgProcess : GTCPMsgProcess
{
    /// <summary>
    /// Real time, on Time.realtimeSinceStartup, when the heartbeat clock started or the last
    /// heartbeat was sent; Update measures the interval from it.
    /// </summary>
    protected float lastTime;

    /// <summary>
    /// Seconds between heartbeats, on Time.realtimeSinceStartup as for the chat link.
    /// </summary>
    protected float timeRate = 15;

    /// <summary>
    /// Set by a successful login reply; the first player data after it enters the game.
    /// </summary>
    protected bool waitingPlayerData = false;

    public Net_ConsortiaBossCtrl consortiaBossCtrl = new Net_ConsortiaBossCtrl();

    protected static GGameMsgProcess _instance = null;
    public static GGameMsgProcess Instance
    {
        get
        {
            // Made on first read; every caller shares this one processor, so waitingPlayerData and
            // the heartbeat clock are shared by the whole game.
            if (_instance == null)
            {
                _instance = new GGameMsgProcess();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Each RegMsgProcess ties a message id to the message class for that id and the method that
    /// gets it. Ids bound to OnSMNotifyOnly are still registered so their messages are read, but
    /// this class stores nothing of them.
    /// </summary>
    protected override void Initialize_impl()
    {
        // The reconnect id comes from the center-server id list, not the game-server one, though
        // it is handled on this link.
        RegMsgProcess((int)GMessageDefine.MsgTypeCenter.SM_RECONNECT, typeof(NSM_Reconnect), OnSMReconnect);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_LOGIN, typeof(NSMLogin), OnSMLogin);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_PLAYER, typeof(NSMPlayer), OnSMPlayer);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_RESOURCE_POINT, typeof(NSMResourcePoint), OnSMResourcePoint);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_BUILDINGS, typeof(NSMBuildings), OnSMBuildings);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_RESIDENCES, typeof(NSMResidence), OnSMResidence);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_SAWMILLS, typeof(NSMWoodMaker), OnSMWoodMaker);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_STOREHOUSE, typeof(NSMStoreHouse), OnSMStoreHouse);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_ITEM_BAG, typeof(NSMItemBag), OnSMItemBag);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_EQUIPMENT_REINFORCE, typeof(NSMReinforce), OnSMReinforce);
        // Wash, antique rise and antique upgrade replies all go to the empty OnSMNotifyOnly.
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_EQUIPMENT_WASH, typeof(NSMWash), OnSMNotifyOnly);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_ANTIQUE_RISES_ASTRAL, typeof(NSMAntiqueRiseStar), OnSMNotifyOnly);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_ANTIQUE_UPGRADE, typeof(NSMAntiqueMerge), OnSMNotifyOnly);
        // Mission, market, country-war and mystery-market messages are handed whole to their
        // window controllers, which read them themselves.
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_MISSION, typeof(NSMMission), OnSMMission);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_SERVER_TIME, typeof(NSMServerTime), OnSMServerTime);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_NOTICE, typeof(NSMNotice), OnSMNotice);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_MARKET, typeof(NSMMarket), OnSMMarket);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_MARQUEE_PACK, typeof(NSMMarqueePack), OnSMNotifyOnly);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_HEROS, typeof(NSMHeros), OnSMHeros);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_PVE, typeof(NSMPve), OnSMPve);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_DEBUG, typeof(NSMDebug), OnSMDebug);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_TAVERN, typeof(NSMTavern), OnSMTavern);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_BLACKSMITH, typeof(NSMBlacksmith), OnSMNotifyOnly);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_ENERGY_RULE, typeof(NSMEnergyRule), OnSMEnergyRule);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_CITY_HALL_AFFAIRS, typeof(NSMCityHallAffairs), OnSMNotifyOnly);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_MAIL, typeof(NSMMail), OnSMMail);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_PLAYER_UPGRADE, typeof(NSMPlayerUpgrade), OnSMNotifyOnly);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_PVP, typeof(NSMPvp), OnSMPvp);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_HERO_OF_ROAD, typeof(NSMHeroOfRoad), OnSMHeroOfRoad);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_BARRACKS, typeof(NSMBarracks), OnSMNotifyOnly);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_TRIAL_TOWER, typeof(NSMTrialTower), OnSMTrialTower);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_NEW_PLAYER_GUIDES, typeof(NSMNewPlayerGuide), OnSMNewPlayerGuide);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_SIGNIN, typeof(NSMSignIn), OnSMSignIn);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_RESOURCE_BUY, typeof(NSMResourceBuy), OnSMNotifyOnly);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_ONLINE_REWARDS, typeof(NSMOnlineRewards), OnSMOnlineRewards);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_CONSORTIA, typeof(NSMLeague), OnSMLeague);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_ACTIVITIES, typeof(NSMActivities), OnSMActivities);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_PRESENT, typeof(NSMExchangePackage), OnSMNotifyOnly);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_COUNTRY_WAR, typeof(NSMCountryBattle), OnSMCountryBattle);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_NEW_BARRACKS, typeof(NSMNewBarracks), OnSMNewBarracks);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_AUTO_BATTLE_SCRIPT, typeof(NSMAutoBattleScript), OnSMNotifyOnly);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_COUNTRY_WAR_POST, typeof(NSMPost), OnSMPost);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_FUNCTION_SWITCH, typeof(NSMFunctionSwitch), OnSMFunctionSwitch);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_PAYMENT, typeof(NSMPayment), OnSMPayment);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_ORDER, typeof(NSMOrder), OnSMOrder);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_NEW_CITY_HALL_AFFAIRS, typeof(NSMNewCityHallAffairs), OnSMNewCityHallAffairs);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_GRAB, typeof(NSMNGrab), OnSMGrab);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_MYSTERY_CAVERN, typeof(NSMMysteryCavern), OnSMMysteryCavern);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_LIEUTENANT, typeof(NSMLieutenant), OnSMNotifyOnly);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_LIMIT_GOD_HERO, typeof(NSMLimitGodHero), OnSMLimitGodHero);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_DISCOUNT_AND_LIMIT_BUY, typeof(NSMDiscountAndLimitBuy), OnSMDiscountAndLimitBuy);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_MILITARY_RANK, typeof(NSMMilitaryRank), OnSMMilitaryRank);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_LIFE_LONG, typeof(NSMLifeLong), OnSMNotifyOnly);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_RANK, typeof(NSMSanguoRank), OnSMNotifyOnly);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_LUCK, typeof(NSMRoulette), OnSMRoulette);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_MYSTERY_MARKET, typeof(NSMMysteryMarket), OnSMMysteryMarket);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_MAGIC, typeof(NSMMagicEquip), OnSMNotifyOnly);
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_KINGDOM, typeof(NSMKingdom), OnSMKingdom);

        // The heartbeat clock starts at registration, so the first heartbeat goes out timeRate
        // seconds after this, not at once on connecting.
        lastTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// deltaTime is not read: the interval is measured on real time, so the game's time scale does
    /// not change it. Example with timeRate 15 and lastTime 100: calls at 110 do nothing, and the
    /// first call at 115 or later sends one heartbeat and sets lastTime to that moment.
    /// </summary>
    public void Update(float deltaTime)
    {
        if (GameClient.Instance.state != CONNECTION_STATE.CONNECTED)
        {
            // While not connected no heartbeat is sent and lastTime keeps its old value, so after
            // a long break the first connected Update sends one heartbeat at once.
            return;
        }
        if ((Time.realtimeSinceStartup - lastTime) >= timeRate)
        {
            // lastTime becomes the present time, not lastTime + timeRate, so a late frame moves
            // later beats back instead of sending two close together.
            lastTime = Time.realtimeSinceStartup;
            SendHeartBeat();
        }
    }

    public void SendHeartBeat()
    {
        GameClient.Instance.SendMessage(new NCM_HeartBeat());
    }

    /// <summary>
    /// Needs the center-server link: its local host address and port go in as one "host:port" text,
    /// and playerId and securityCode are turned into bytes like every string field here. OnSMLogin
    /// handles the reply.
    /// </summary>
    public void RequestLogin(string playerId, string securityCode)
    {
        NCMLogin m = new NCMLogin();
        m.msg.playerId = RuntimeCommon.GetBytesFromString(playerId);
        m.msg.securityCode = RuntimeCommon.GetBytesFromString(securityCode);
        m.msg.centerServerAddress = RuntimeCommon.GetBytesFromString(
            CenterServerMsgProcess.Instance.localHostAddress + ":" + CenterClient.Instance.port.ToString()
            );
        LogManager.Instance.Log(string.Format("GameClient.RequestLogin({0})", playerId));
        GameClient.Instance.SendMessage(m);
    }

    public void RequestLogout()
    {
        // Sends a logout message with no fields; DataManager is left as it is.
        GameClient.Instance.SendMessage(new NCMLogout());
    }

    /// <summary>
    /// Unlike RequestLogin it reads the player id and security code kept on CenterClient, so an
    /// earlier login through the center server must have stored them. OnSMReconnect gets the reply
    /// and only logs the result.
    /// </summary>
    public void RequestReconnect()
    {
        NCM_Reconnect m = new NCM_Reconnect();
        m.msg.action = galvebex.lib.network.protos.Cm_Reconnect.Action.RECONNECT;
        m.msg.playerId = RuntimeCommon.GetBytesFromString(CenterClient.Instance.gamePlayerId);
        m.msg.securityCode = RuntimeCommon.GetBytesFromString(CenterClient.Instance.securityCode);
        m.msg.centerServerAddress = RuntimeCommon.GetBytesFromString(
            CenterServerMsgProcess.Instance.localHostAddress + ":" + CenterClient.Instance.port.ToString()
            );
        GameClient.Instance.SendMessage(m);
    }

    /// <summary>
    /// After a login the player's state is asked for; the server answers each in its own message.
    /// The bag comes before the heroes: their first sync makes their attributes only once the bag is in.
    /// </summary>
    public void RequestPlayerData()
    {
        // Called from OnSMLogin; the answer to the player message, handled by OnSMPlayer, is the
        // one that ends login.
        GameClient.Instance.SendMessage(new NCM_Player());
        GameClient.Instance.SendMessage(new NCM_Buildings());
        GameClient.Instance.SendMessage(new NCM_ItemOperation(Cm_ItemBag.Action.SYNC_ALL));
        NCM_Hero heros = new NCM_Hero();
        heros.msg.action = Cm_Heros.Action.SYNC_ALL;
        GameClient.Instance.SendMessage(heros);
    }

    public void RequestGMCommand(string command)
    {
        GameClient.Instance.SendMessage(new NCM_GMCommand(RuntimeCommon.GetBytesFromString(command)));
    }

    /// <summary>
    /// param is not read; the message is sent without fields.
    /// </summary>
    public void RequestIncreaseMainBag(object param)
    {
        GameClient.Instance.SendMessage(new NCM_IncreaseMainBag());
    }

    public void RequestGainBuildingResource(int buildingId, int buildingType)
    {
        // Lumber buildings collect through the sawmill message; every other type, whatever its
        // value, goes as a residence revenue request. OnSMWoodMaker and OnSMResidence both pass
        // their replies to data_buildingResource.
        if (buildingType == (int)BUILDINGTYPE.LUMBER)
        {
            GameClient.Instance.SendMessage(new NCM_WoodMaker(buildingId, Cm_Sawmills.Action.REVENUE));
        }
        else
        {
            GameClient.Instance.SendMessage(new NCM_ResidenceResource(buildingId, Cm_Residences.Action.REVENUE));
        }
    }

    public void RequestRankInfo(int page)
    {
        NCMPost m = new NCMPost();
        // The direction comes from the page data_Post holds now: a lower page asks left, any
        // other, the same page included, asks right. Example: on page 3, asking for 2 sends
        // SEARCH_PAGE_LEFT with page 2, and asking for 3 or 4 sends SEARCH_RIGHT.
        m.msg.action = page < DataManager.Instance.data_Post.currentPage ? Cm_CountryWarPost.Action.SEARCH_PAGE_LEFT : Cm_CountryWarPost.Action.SEARCH_RIGHT;
        m.msg.page = page;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestUpGradeBuilding(int buildingId)
    {
        // The four building requests send the same message with the building id and differ only in
        // action: upgrade, clear cooldown, complete, cooldown over.
        GameClient.Instance.SendMessage(new NCM_BuildingsOperation(buildingId, Cm_Buildings.Action.UPGRADE));
    }

    public void RequestClearBuildCd(int buildingId)
    {
        GameClient.Instance.SendMessage(new NCM_BuildingsOperation(buildingId, Cm_Buildings.Action.CLEAR_CD));
    }

    public void RequestCompleteBuilding(int buildingId)
    {
        GameClient.Instance.SendMessage(new NCM_BuildingsOperation(buildingId, Cm_Buildings.Action.COMPLETE));
    }

    public void RequestBuildCdOver(int buildingId)
    {
        GameClient.Instance.SendMessage(new NCM_BuildingsOperation(buildingId, Cm_Buildings.Action.CD_OVER));
    }

    public void RequestSyncMail()
    {
        // A mail sync names no mail; read and attachment requests name it by its long id. OnSMMail
        // stores each successful reply whole in data_Mail.
        NCMMail m = new NCMMail();
        m.msg.action = Cm_Mail.Action.SYNC;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestReadMail(long id)
    {
        NCMMail m = new NCMMail();
        m.msg.action = Cm_Mail.Action.READ;
        m.msg.id = id;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestGetAttachment(long id)
    {
        NCMMail m = new NCMMail();
        m.msg.action = Cm_Mail.Action.GET_ATTACHMENT;
        m.msg.id = id;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestLuckSync()
    {
        NCMRoulette m = new NCMRoulette();
        // Roulette, kingdom and mystery-shop messages keep their body in a field named meg, not
        // msg.
        m.meg.action = Cm_Luck.Action.SYNC;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestLuckRoll()
    {
        NCMRoulette m = new NCMRoulette();
        m.meg.action = Cm_Luck.Action.ROLL;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestOnlineAward(int id)
    {
        // id is the online award to collect; OnSMOnlineRewards gives a successful reply to
        // data_OnlineAward.
        NCMOnlineRewards m = new NCMOnlineRewards();
        m.msg.action = Cm_OnlineRewards.Action.GET_REWARD;
        m.msg.id = id;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestReinforce(long sid)
    {
        NCM_EquipReinforce m = new NCM_EquipReinforce();
        // Single and one-click reinforce send the same equipment sid and differ only in action;
        // OnSMReinforce stores successful replies in data_equipReinforce.
        m.msg.action = Cm_EquipmentReinforce.Action.EQUIPMENTREINFORCE;
        m.msg.sid = sid;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestOneKeyReinforce(long sid)
    {
        NCM_EquipReinforce m = new NCM_EquipReinforce();
        m.msg.action = Cm_EquipmentReinforce.Action.ONE_CLICK_REINFORCE;
        m.msg.sid = sid;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestClearReinforceCd(object param)
    {
        // param is not read and no equipment id is sent.
        NCM_EquipReinforce m = new NCM_EquipReinforce();
        m.msg.action = Cm_EquipmentReinforce.Action.ClearCd;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestWashEquip(long sid)
    {
        NCM_EquipWash m = new NCM_EquipWash();
        m.msg.action = Cm_EquipmentWash.Action.WASH_EQUIPMENT;
        // The wash message takes itemId as an int, so the long sid is cast to int; the ten-wash
        // and replace requests below do the same.
        m.msg.itemId = (int)sid;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestTenWash(long sid)
    {
        NCM_EquipWash m = new NCM_EquipWash();
        m.msg.action = Cm_EquipmentWash.Action.ONE_KEY_WASH_EQUIPMENT;
        m.msg.itemId = (int)sid;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestReplaceWashAttr(long sid)
    {
        NCM_EquipWash m = new NCM_EquipWash();
        m.msg.action = Cm_EquipmentWash.Action.REPLACE_WASH_ATTRS;
        m.msg.itemId = (int)sid;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestRiseStar(long sid)
    {
        NCM_RiseStar m = new NCM_RiseStar();
        m.msg.action = Cm_AntiqueRisesAstral.Action.RISE;
        m.msg.sid = sid;
        GameClient.Instance.SendMessage(m);
    }

    /// <summary>
    /// Each material is turned into a long with Convert.ToInt64, so boxed ints, longs or numeric
    /// strings all work and a null entry becomes 0; an entry that can't be converted throws before
    /// the message is sent.
    /// </summary>
    public void RequestMerge(long sid, IEnumerable materials)
    {
        NCM_Merge m = new NCM_Merge();
        m.msg.action = Cm_AntiqueUpgrade.Action.ANTIQUEUPGRADE;
        m.msg.sid = sid;
        foreach (object id in materials)
        {
            m.msg.materialSids.Add(Convert.ToInt64(id));
        }
        GameClient.Instance.SendMessage(m);
    }

    public void RequestForge(int itemId)
    {
        NCM_Blacksmith m = new NCM_Blacksmith();
        m.msg.action = Cm_Blacksmith.Action.FORGE_ITEM;
        m.msg.itemId = itemId;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestExplain(IEnumerable sids)
    {
        NCM_Blacksmith m = new NCM_Blacksmith();
        m.msg.action = Cm_Blacksmith.Action.Decompose;
        // Same conversion as RequestMerge; an empty sids sequence still sends a decompose request
        // with no sids.
        foreach (object sid in sids)
        {
            m.msg.sids.Add(Convert.ToInt64(sid));
        }
        GameClient.Instance.SendMessage(m);
    }

    public void RequestFeastOnce(int feastId)
    {
        // A single draw and a ten draw differ only in action; feastId picks the feast, and
        // OnSMTavern stores successful replies in data_Tavern.
        NCM_Tavern m = new NCM_Tavern();
        m.msg.action = Cm_Tavern.Action.DROP;
        m.msg.feastId = feastId;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestFeastTen(int feastId)
    {
        NCM_Tavern m = new NCM_Tavern();
        m.msg.action = Cm_Tavern.Action.TEN_LOTTERY_DROP;
        m.msg.feastId = feastId;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestLevelUpHero(int heroId)
    {
        // Every hero request sets heroId and an action; OnSMHeros merges the heroes or fragments a
        // successful reply carries into data_HeroTeam.
        NCM_Hero m = new NCM_Hero();
        m.msg.action = Cm_Heros.Action.MANUAL_UPGRADE;
        m.msg.heroId = heroId;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestUpGradeHero(int heroId)
    {
        NCM_Hero m = new NCM_Hero();
        m.msg.action = Cm_Heros.Action.UPGRADE_HERO_CLASS;
        m.msg.heroId = heroId;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestExchangeHero(int heroId)
    {
        NCM_Hero m = new NCM_Hero();
        m.msg.action = Cm_Heros.Action.EXCHANGE;
        m.msg.heroId = heroId;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestUnLockHeroSkill(int heroId, int skillId)
    {
        // Unlocking and upgrading a skill name both the hero and the skill.
        NCM_Hero m = new NCM_Hero();
        m.msg.action = Cm_Heros.Action.UNLOCK_SKILL;
        m.msg.heroId = heroId;
        m.msg.skillId = skillId;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestUpSkill(int heroId, int skillId)
    {
        NCM_Hero m = new NCM_Hero();
        m.msg.action = Cm_Heros.Action.UPGRADE_SKILL;
        m.msg.heroId = heroId;
        m.msg.skillId = skillId;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestEquipItem(int heroId, long sid, object equipType)
    {
        NCM_Hero m = new NCM_Hero();
        m.msg.action = Cm_Heros.Action.EQUIP;
        m.msg.heroId = heroId;
        // equipType arrives as an object, an enum value or a number, and Convert.ToInt32 turns it
        // into its int; the long sid is cast to int as equipmentId.
        m.msg.equipmentId = (int)sid;
        m.msg.equipmentType = Convert.ToInt32(equipType);
        GameClient.Instance.SendMessage(m);
    }

    public void RequestUnEquipItem(int heroId, object equipType)
    {
        // No item id is sent, only the hero and the equipment type.
        NCM_Hero m = new NCM_Hero();
        m.msg.action = Cm_Heros.Action.UNEQUIP;
        m.msg.heroId = heroId;
        m.msg.equipmentType = Convert.ToInt32(equipType);
        GameClient.Instance.SendMessage(m);
    }

    public void RequestOneKeyDrop(int heroId)
    {
        NCM_Hero m = new NCM_Hero();
        m.msg.action = Cm_Heros.Action.ONE_KEY_UNEQUIP;
        m.msg.heroId = heroId;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestOneKeyEquip(int heroId, IEnumerable equipmentIds)
    {
        NCM_Hero m = new NCM_Hero();
        m.msg.action = Cm_Heros.Action.ONE_KEY_EQUIP;
        m.msg.heroId = heroId;
        // Each id is converted with Convert.ToInt32; an entry that can't be converted throws
        // before sending, and an empty sequence sends the request with no ids.
        foreach (object id in equipmentIds)
        {
            m.msg.equipmentIds.Add(Convert.ToInt32(id));
        }
        GameClient.Instance.SendMessage(m);
    }

    public void RequestPlayerInfo(object playerId)
    {
        NCM_Hero m = new NCM_Hero();
        m.msg.action = Cm_Heros.Action.SYNC_OTHER;
        // playerId may be raw bytes, sent as they are, or any other value, which is turned to text
        // and then bytes. OnSMHeros passes an RSEP_SYNC_OTHER reply to SetOtherPlayerItems, which
        // fills data_HeroInfo.
        m.msg.playerId = playerId as byte[] ?? RuntimeCommon.GetBytesFromString(Convert.ToString(playerId));
        GameClient.Instance.SendMessage(m);
    }

    public void RequestCompleteNewPlayerGuide(int guideId)
    {
        NCMNewPlayerGuide m = new NCMNewPlayerGuide();
        m.msg.action = Cm_NewPlayerGuides.Action.COMPLETE;
        m.msg.guideId = guideId;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestAllActivityData()
    {
        // SYNC asks for every activity, SYNC_PART for part of them; OnSMActivities stores either
        // reply and raises DoRefreshActivities.
        NCMActivities m = new NCMActivities();
        m.msg.action = Cm_Activities.Action.SYNC;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestPartActivityData()
    {
        NCMActivities m = new NCMActivities();
        m.msg.action = Cm_Activities.Action.SYNC_PART;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestActivityAward(int activityId)
    {
        NCMActivities m = new NCMActivities();
        m.msg.action = Cm_Activities.Action.GET_REWARDS;
        // A successful reward reply raises DoGetAward_Activities instead of the refresh event.
        m.msg.activityId = activityId;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestSyncData_DiscountAndLimitBuy()
    {
        // A successful sync reply raises DoShowActivityWindow; a purchase reply raises
        // DoBuy_DiscountAndLimitBuy instead.
        NCMDiscountAndLimitBuy m = new NCMDiscountAndLimitBuy();
        m.msg.action = Cm_DiscountAndLimitBuy.Action.SYNC;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestBuy_DiscountAndLimitBuy(int activityId)
    {
        NCMDiscountAndLimitBuy m = new NCMDiscountAndLimitBuy();
        m.msg.action = Cm_DiscountAndLimitBuy.Action.BUY;
        m.msg.activityId = activityId;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestSyncLimitGodHeroInfo()
    {
        NCMLimitGodHero m = new NCMLimitGodHero();
        m.msg.action = Cm_LimitGodHero.Action.SYNC_ALL;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestLimitGodHeroDropOnce()
    {
        NCMLimitGodHero m = new NCMLimitGodHero();
        m.msg.action = Cm_LimitGodHero.Action.DROP;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestLimitGodHeroDropTen()
    {
        NCMLimitGodHero m = new NCMLimitGodHero();
        m.msg.action = Cm_LimitGodHero.Action.TEN_LOTTERY_DROP;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestEnterLimitGodHero()
    {
        // Entering and leaving the event are separate actions with no fields; every successful
        // LimitGodHero reply, whatever its action, goes to data_LimitGodHero.
        NCMLimitGodHero m = new NCMLimitGodHero();
        m.msg.action = Cm_LimitGodHero.Action.IN_GOD_HERO;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestExitLimitGodHero()
    {
        NCMLimitGodHero m = new NCMLimitGodHero();
        m.msg.action = Cm_LimitGodHero.Action.EXIT_GOD_HERO;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestGetScoreAward(int awardsId)
    {
        NCMLimitGodHero m = new NCMLimitGodHero();
        m.msg.action = Cm_LimitGodHero.Action.GET_AWARDS;
        m.msg.awardsId = awardsId;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestLifeLongRoll()
    {
        // SM_LIFE_LONG is bound to OnSMNotifyOnly, so replies to this request and the reward
        // request below are stored nowhere in this class.
        NCMLifeLong m = new NCMLifeLong();
        m.msg.action = Cm_LifeLong.Action.ROLL;
        GameClient.Instance.SendMessage(m);
    }

    public void requestLifeLongGetReward(int rewardId)
    {
        NCMLifeLong m = new NCMLifeLong();
        m.msg.action = Cm_LifeLong.Action.REWARD;
        m.msg.rewardId = rewardId;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestSignIn()
    {
        NCMSignIn m = new NCMSignIn();
        // OnSMSignIn gives a successful reply to data_SignIn.
        m.msg.action = Cm_Signin.Action.SINGIN;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestSync_NewBarrack()
    {
        NCMNewBarracks m = new NCMNewBarracks();
        m.msg.action = Cm_NewBarracks.Action.SYNC_ALL;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestAddSoldier(int heroId)
    {
        NCMNewBarracks m = new NCMNewBarracks();
        m.msg.action = Cm_NewBarracks.Action.ADD_SOLDIER;
        // Adding and upgrading soldiers name the hero; OnSMNewBarracks then raises
        // DoRefreshBarracksDetail with the reply's heroId.
        m.msg.heroId = heroId;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestUpgradeSoldier(int heroId)
    {
        NCMNewBarracks m = new NCMNewBarracks();
        m.msg.action = Cm_NewBarracks.Action.UP_SOLDIER_LEVEL;
        m.msg.heroId = heroId;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestBuyUpgradePoint_NewBarrack()
    {
        NCMNewBarracks m = new NCMNewBarracks();
        m.msg.action = Cm_NewBarracks.Action.BUY_TIMES;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestRank_Cave()
    {
        NCMMysteryCavern m = new NCMMysteryCavern();
        // A successful TOTALS reply opens the MysteriousCaveRank window from OnSMMysteryCavern.
        m.msg.action = Cm_MysteryCavern.Action.TOTALS;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestBuyChallengeTimes_Cave()
    {
        NCMMysteryCavern m = new NCMMysteryCavern();
        m.msg.action = Cm_MysteryCavern.Action.BUY_CHALLENGE_TIMES;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestBuyResetTimes_Cave()
    {
        NCMMysteryCavern m = new NCMMysteryCavern();
        m.msg.action = Cm_MysteryCavern.Action.BUY_REST_TIMES;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestReset_Cave()
    {
        NCMMysteryCavern m = new NCMMysteryCavern();
        m.msg.action = Cm_MysteryCavern.Action.RESET;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestMopUp_Cave()
    {
        NCMMysteryCavern m = new NCMMysteryCavern();
        // Sweep, finish and stop name no stage; every successful cave reply refreshes
        // data_MysteriousCave and raises DoRefreshUI_MysteriousCave.
        m.msg.action = Cm_MysteryCavern.Action.SWEEP;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestFinishMopUp_Cave()
    {
        NCMMysteryCavern m = new NCMMysteryCavern();
        m.msg.action = Cm_MysteryCavern.Action.FINISH_SWEEP;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestStopMopUp_Cave()
    {
        NCMMysteryCavern m = new NCMMysteryCavern();
        m.msg.action = Cm_MysteryCavern.Action.STOP_SWEEP;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestStartFight_Cave(int stageId, int[] heroIds)
    {
        NCMMysteryCavern m = new NCMMysteryCavern();
        m.msg.action = Cm_MysteryCavern.Action.START_FIGHT;
        m.msg.stageId = stageId;
        // A successful RESP_START_FIGHT reply loads the heroes' attributes into
        // data_BattleHeroAttrList and starts the cave battle for the reply's stage.
        m.msg.heroId.AddRange(heroIds);
        GameClient.Instance.SendMessage(m);
    }

    public void RequestEndFight_Cave(int stageId, bool isWin, int dieNumber, int usedTime, IEnumerable deadHeroesId)
    {
        NCMMysteryCavern m = new NCMMysteryCavern();
        m.msg.action = Cm_MysteryCavern.Action.END_FIGHT;
        m.msg.stageId = stageId;
        m.msg.isWin = isWin;
        m.msg.dieNumber = dieNumber;
        m.msg.usedTime = usedTime;
        foreach (object id in deadHeroesId)
        {
            // Dead hero ids are converted with Convert.ToInt32 one by one; an entry that can't be
            // converted throws and nothing is sent.
            m.msg.deadHeroesId.Add(Convert.ToInt32(id));
        }
        GameClient.Instance.SendMessage(m);
    }

    public void RequestSync_FindTreasure()
    {
        NCMGrab m = new NCMGrab();
        // A successful sync reply sets garrison time, tries left, bought tries and the next-try
        // time, leaving the searched players as they are.
        m.msg.action = Cm_Grab.Action.SYNC;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestSearchPlayer_FindTreasure(int chipId)
    {
        NCMGrab m = new NCMGrab();
        // A search and a search again are answered alike: OnSMGrab stores the players found and
        // opens GrabFragment, or raises DoRefreshGrabFragment when OpenUIWindow returns false.
        m.msg.action = Cm_Grab.Action.SEARCH_PLAYER;
        m.msg.chipId = chipId;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestRefreshPlayer_FindTreasure(int chipId)
    {
        NCMGrab m = new NCMGrab();
        m.msg.action = Cm_Grab.Action.SEARCH_AGAIN;
        m.msg.chipId = chipId;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestCompound_FindTreasure(int treasureId)
    {
        NCMGrab m = new NCMGrab();
        m.msg.action = Cm_Grab.Action.SYNTHESIS;
        m.msg.treasureId = treasureId;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestBuyGarrisonTime_FindTreasure()
    {
        NCMGrab m = new NCMGrab();
        m.msg.action = Cm_Grab.Action.BUY_GARRISON;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestBuyGrabTimes_FindTreasure()
    {
        NCMGrab m = new NCMGrab();
        m.msg.action = Cm_Grab.Action.BUY_GRAB_TIMES;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestCountryReward()
    {
        NCMKingdom m = new NCMKingdom();
        // Kingdom rewards, food purchases and the defense lineup share one message; OnSMKingdom
        // copies team, enemies, scores and food count into QHUICtr_CountryWar.
        m.meg.action = Cm_Kingdom.Action.REWARD_COUNTRY;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestCountryWarReward()
    {
        NCMKingdom m = new NCMKingdom();
        m.meg.action = Cm_Kingdom.Action.REWARD;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestByForage(int foodId)
    {
        NCMKingdom m = new NCMKingdom();
        m.meg.action = Cm_Kingdom.Action.BUY_FOOD;
        m.meg.foodId = foodId;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestGetMilitaryRank_Goods()
    {
        NCMMilitaryRank m = new NCMMilitaryRank();
        // Military rank requests carry only an action, apart from the goods purchase and defense
        // lineup below; OnSMMilitaryRank stores successful replies and passes them to QHUICtr_Pvp.
        m.msg.action = Cm_MilitaryRank.Action.SYNC_GOODS;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestGetMilitaryRank_Match()
    {
        NCMMilitaryRank m = new NCMMilitaryRank();
        m.msg.action = Cm_MilitaryRank.Action.MATCH;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestGetOfficerSalary()
    {
        NCMMilitaryRank m = new NCMMilitaryRank();
        m.msg.action = Cm_MilitaryRank.Action.MONEY;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestOfficerRank()
    {
        NCMMilitaryRank m = new NCMMilitaryRank();
        m.msg.action = Cm_MilitaryRank.Action.RANK_LIST;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestRefeshOfficerGoods()
    {
        NCMMilitaryRank m = new NCMMilitaryRank();
        m.msg.action = Cm_MilitaryRank.Action.FRESH_SHOP;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestOfficerAddBuy()
    {
        NCMMilitaryRank m = new NCMMilitaryRank();
        m.msg.action = Cm_MilitaryRank.Action.BUY;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestAllPostInfo()
    {
        NCMPost m = new NCMPost();
        // Post requests share one message; successful replies go to data_Post, which also holds
        // the currentPage that RequestRankInfo reads.
        m.msg.action = Cm_CountryWarPost.Action.SYNC_ALL;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestBuyChance()
    {
        NCMPost m = new NCMPost();
        m.msg.action = Cm_CountryWarPost.Action.BUY_BATTLE_TIMES;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestSyncPostShop()
    {
        NCMPost m = new NCMPost();
        m.msg.action = Cm_CountryWarPost.Action.SYNC_GOODS;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestRefreshPostShop()
    {
        NCMPost m = new NCMPost();
        m.msg.action = Cm_CountryWarPost.Action.REFRESH_GOODS;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestTopRankHeroInfo(int postId)
    {
        NCMPost m = new NCMPost();
        m.msg.action = Cm_CountryWarPost.Action.SEARCH_HERO;
        // postId names the post whose top hero is looked up.
        m.msg.postId = postId;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestPvpRank()
    {
        NCMPvp m = new NCMPvp();
        m.msg.action = Cm_Pvp.Action.SYNC_RANK_INFO;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestOrder_NewPayment(int goodId)
    {
        NCMOrder m = new NCMOrder();
        // OnSMOrder gives a successful answer to this request to data_Order.OnGetNewOrder.
        m.msg.action = Cm_Order.Action.CREATE_INNER_ORDER_ID;
        m.msg.goodId = goodId;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestGooglePlay()
    {
        NCM_Player m = new NCM_Player();
        // Uses the player message, like the sync in RequestPlayerData, but with the OPENGOOGLEPLAY
        // action set.
        m.msg.action = Cm_Player.Action.OPENGOOGLEPLAY;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestLevelUpLieutenant(int itemId, IEnumerable consumeItemIds)
    {
        NCMLieutenant m = new NCMLieutenant();
        m.msg.action = Cm_Lieutenant.Action.UPGRADE;
        m.msg.itemId = itemId;
        // Each consumed item id is converted with Convert.ToInt32; an entry that can't be
        // converted throws before sending.
        foreach (object id in consumeItemIds)
        {
            m.msg.consumeItemId.Add(Convert.ToInt32(id));
        }
        GameClient.Instance.SendMessage(m);
    }

    public void RequestHeroOfRoadFight(int chapterChildId, int hardLevel, IEnumerable heroIds)
    {
        NCMHeroOfRoad m = new NCMHeroOfRoad();
        // On success OnSMHeroOfRoad starts the stage from QHUICtr_HeroOfRoad's curChapterChildId
        // and curHardLevel, not from the values sent here, so that controller must hold the same
        // chapter and level when the reply comes.
        m.msg.action = Cm_HeroOfRoad.Action.GET_RESULT;
        m.msg.chapterChildId = chapterChildId;
        m.msg.hardLevel = hardLevel;
        foreach (object id in heroIds)
        {
            m.msg.heroId.Add(Convert.ToInt32(id));
        }
        GameClient.Instance.SendMessage(m);
    }

    public void RequestMarquee(string content)
    {
        NCM_Marquee m = new NCM_Marquee();
        m.msg.action = Cm_Marquee.Action.SEND;
        // The marquee is tagged with the area number kept on CenterClient.
        m.msg.outerRealmId = CenterClient.Instance.areaNumber;
        m.msg.content = RuntimeCommon.GetBytesFromString(content);
        GameClient.Instance.SendMessage(m);
    }

    public void RequestLeagueList()
    {
        // League requests with no fields go through SendLeague, those naming a player through
        // SendLeaguePlayer; OnSMLeague stores successful replies whole in data_League.
        SendLeague(Cm_Consortia.Action.REFRESH);
    }

    public void RequestFindLeague(int leagueId)
    {
        // Finding a league sends its numeric simple id, while joining and dissolving send the
        // league id text as bytes.
        NCMLeague m = NewLeague(Cm_Consortia.Action.FIND);
        m.msg.consortiaSimpleId = leagueId;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestCreateLeague(string name, int headId, string desc)
    {
        NCMLeague m = NewLeague(Cm_Consortia.Action.CREATE_CONSORTIA);
        m.msg.consortiaName = RuntimeCommon.GetBytesFromString(name);
        m.msg.consortiaIconId = headId;
        m.msg.consortiaManifesto = RuntimeCommon.GetBytesFromString(desc);
        GameClient.Instance.SendMessage(m);
    }

    public void RequestApplyLeague(string leagueId)
    {
        NCMLeague m = NewLeague(Cm_Consortia.Action.JOIN_CONSORTIA);
        m.msg.consortiaId = RuntimeCommon.GetBytesFromString(leagueId);
        GameClient.Instance.SendMessage(m);
    }

    public void RequestDestroyLeague(string leagueId)
    {
        NCMLeague m = NewLeague(Cm_Consortia.Action.DISSOLVE);
        m.msg.consortiaId = RuntimeCommon.GetBytesFromString(leagueId);
        GameClient.Instance.SendMessage(m);
    }

    public void RequestQuitLeague()
    {
        SendLeague(Cm_Consortia.Action.QUIT_CONSORTIA);
    }

    public void RequestLevelUpLeague()
    {
        SendLeague(Cm_Consortia.Action.UPGRADE_CONSORTIA);
    }

    public void RequestUpdateLeagueDesc(string outDesc, string insideDesc)
    {
        NCMLeague m = NewLeague(Cm_Consortia.Action.UPDATE_NOTIC);
        m.msg.consortiaManifesto = RuntimeCommon.GetBytesFromString(outDesc);
        // The outer and the inner text are both sent in one request.
        m.msg.insideNoitc = RuntimeCommon.GetBytesFromString(insideDesc);
        GameClient.Instance.SendMessage(m);
    }

    public void RequestApplyPlayerList()
    {
        SendLeague(Cm_Consortia.Action.SYNC_APPLY_LIST);
    }

    public void RequestPassPlayer(string playerId, byte[] serverRole)
    {
        SendLeaguePlayer(Cm_Consortia.Action.AGREE, playerId, serverRole);
    }

    public void RequestRefusePlayer(string playerId, byte[] serverRole)
    {
        SendLeaguePlayer(Cm_Consortia.Action.REFUSE, playerId, serverRole);
    }

    public void RequestKickPlayer(string playerId, byte[] serverRole)
    {
        SendLeaguePlayer(Cm_Consortia.Action.KICK, playerId, serverRole);
    }

    public void RequestWorshipPlayer(string playerId, byte[] serverRole)
    {
        SendLeaguePlayer(Cm_Consortia.Action.WORSHIP, playerId, serverRole);
    }

    public void RequestGetWorship()
    {
        SendLeague(Cm_Consortia.Action.DO_GET_BE_WORSHIP_GIFT);
    }

    public void RequestSyncContributeInfo()
    {
        SendLeague(Cm_Consortia.Action.SYNC_CONTRIBUTE);
    }

    public void RequestContribute(int contributeId)
    {
        NCMLeague m = NewLeague(Cm_Consortia.Action.CONTRIBUTE);
        m.msg.contributeId = contributeId;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestUpGradeTech(int techId)
    {
        NCMLeague m = NewLeague(Cm_Consortia.Action.UPGRADE_TECH);
        m.msg.techId = techId;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestSyncLeagueShop()
    {
        SendLeague(Cm_Consortia.Action.SYNC_GOODS);
    }

    public void RequestRefreshLeagueShop()
    {
        SendLeague(Cm_Consortia.Action.REFRESH_GOODS);
    }

    public void RequestBuyLeagueShopItem(LeagueShopItem item)
    {
        NCMLeague m = NewLeague(Cm_Consortia.Action.POINTEXCHANGE);
        m.msg.buyGood = new Sm_Consortia_Goods();
        // Only the shop item's idx, count and state go into a new goods entry; the rest of the
        // item is not sent.
        m.msg.buyGood.idx = item.idx;
        m.msg.buyGood.count = item.num;
        m.msg.buyGood.status = item.state;
        GameClient.Instance.SendMessage(m);
    }

    private NCMLeague NewLeague(Cm_Consortia.Action action)
    {
        NCMLeague m = new NCMLeague();
        // Shared by every league request: a league message with only its action set.
        m.msg.action = action;
        return m;
    }

    private void SendLeague(Cm_Consortia.Action action)
    {
        GameClient.Instance.SendMessage(NewLeague(action));
    }

    private void SendLeaguePlayer(Cm_Consortia.Action action, string playerId, byte[] serverRole)
    {
        NCMLeague m = NewLeague(action);
        // The player id text becomes bytes; serverRole is passed on as given.
        m.msg.playerId = RuntimeCommon.GetBytesFromString(playerId);
        m.msg.serverRole = serverRole;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestMysteryShopInfo()
    {
        NCMMysteryShop m = new NCMMysteryShop();
        m.meg.action = Cm_MysteryMarket.Action.SYNC;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestRefreshMysteryShopInfo()
    {
        NCMMysteryShop m = new NCMMysteryShop();
        m.meg.action = Cm_MysteryMarket.Action.REFRESH;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestBuyMysteryGoods(Sm_MysteryMarketGoods goods)
    {
        NCMMysteryShop m = new NCMMysteryShop();
        m.meg.action = Cm_MysteryMarket.Action.BUY;
        // Sends the goods' index and also the whole goods entry as it came from the server.
        m.meg.buyGoodsIndex = goods.idx;
        m.meg.buyGood = goods;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestBuyPostShopItem(PostShopItem item)
    {
        NCMPost m = new NCMPost();
        m.msg.action = Cm_CountryWarPost.Action.POINTEXCHANGE;
        m.msg.buyGood = new Sm_CountryWarPost_Goods();
        // Unlike the league shop, a post shop purchase also sends the item's id.
        m.msg.buyGood.id = item.id;
        m.msg.buyGood.idx = item.idx;
        m.msg.buyGood.count = item.num;
        m.msg.buyGood.status = item.state;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestOfficerBuy(Sm_MilitaryRank_Goods goods)
    {
        NCMMilitaryRank m = new NCMMilitaryRank();
        m.msg.action = Cm_MilitaryRank.Action.BUY_GOODS;
        // Only the goods' idx is sent, as goodsId.
        m.msg.goodsId = goods.idx;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestStoreDefend(List<Sm_MilitaryRank_HeroIdAndLoc> heros)
    {
        NCMMilitaryRank m = new NCMMilitaryRank();
        m.msg.action = Cm_MilitaryRank.Action.STOREDEFEND;
        // The lineup is copied in as given; the military-rank, pvp and kingdom defense requests
        // each use their own hero-and-place type.
        m.msg.defendHeros.AddRange(heros);
        GameClient.Instance.SendMessage(m);
    }

    public void RequestPvpStoreDefend(List<Sm_Pvp_HeroIdAndLoc> heros)
    {
        NCMPvp m = new NCMPvp();
        m.msg.action = Cm_Pvp.Action.STOREDEFEND;
        m.msg.defendHeros.AddRange(heros);
        GameClient.Instance.SendMessage(m);
    }

    public void RequestPvpGoToBattle(byte[] targetId, List<Sm_Pvp_HeroIdAndLoc> heros, Cm_Pvp.BattleType battleType)
    {
        NCMPvp m = new NCMPvp();
        // Uses the GO_TO_BATTLE_2 action; targetId is the defender's id as raw bytes, and
        // battleType is passed on as given.
        m.msg.action = Cm_Pvp.Action.GO_TO_BATTLE_2;
        m.msg.bePlunderId = targetId;
        m.msg.plunderHeros.AddRange(heros);
        m.msg.battleType = battleType;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestCountryWarArray(List<Kingdom_Hero_And_Loc> heros)
    {
        NCMKingdom m = new NCMKingdom();
        m.meg.action = Cm_Kingdom.Action.STOREDEFEND;
        m.meg.heroAndLocs.AddRange(heros);
        GameClient.Instance.SendMessage(m);
    }

    public void RequestGoToBattle_FindTreasure(byte[] enemyId, List<Cm_Grab_myHeroInfo> heros)
    {
        NCMGrab m = new NCMGrab();
        m.msg.action = Cm_Grab.Action.GO_TO_BATTLE;
        // A successful reply sets grabBattleType and starts the treasure battle from the reply's
        // script; see OnSMGrab.
        m.msg.enemyId = enemyId;
        m.msg.heroInfo.AddRange(heros);
        GameClient.Instance.SendMessage(m);
    }

    public void RequestMopUp_FindTreasure(byte[] enemyId, int chipId)
    {
        NCMGrab m = new NCMGrab();
        // A mop-up names the enemy and the fragment; the reply fills tenGrabGoods and opens the
        // TenGrabResult window.
        m.msg.action = Cm_Grab.Action.MOPUP;
        m.msg.enemyId = enemyId;
        m.msg.chipId = chipId;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestOrder_Receipt(Cm_Order_Details details)
    {
        NCMOrder m = new NCMOrder();
        m.msg.action = Cm_Order.Action.APPSTORE_RECEIPT;
        // Sends the details of an order not yet completed under the APPSTORE_RECEIPT action.
        m.msg.uncompletedOrderDetails = details;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestUseDdn(int heroId, List<Cm_ItemBundle> items)
    {
        NCM_Hero m = new NCM_Hero();
        m.msg.action = Cm_Heros.Action.USE_DAN;
        m.msg.heroId = heroId;
        m.msg.usedItem.AddRange(items);
        GameClient.Instance.SendMessage(m);
    }

    public void RequestResolve(List<Cm_Resolve> resolves)
    {
        NCM_Hero m = new NCM_Hero();
        m.msg.action = Cm_Heros.Action.RESOLVE;
        m.msg.resolves.AddRange(resolves);
        GameClient.Instance.SendMessage(m);
    }

    public void RequestUseItem(ItemBase item, int count)
    {
        // Special items, the ones with their own sId, use the special action and send that sId
        // too; plain items send only the template id. Example: using 3 of a plain item sends
        // USE_PLAIN_ITEM, its tableId and useCount 3.
        NCM_ItemOperation m = new NCM_ItemOperation(item is SpecialItem ? Cm_ItemBag.Action.USE_SPECIAL_ITEM : Cm_ItemBag.Action.USE_PLAIN_ITEM);
        SetBagItem(m.msg, item);
        m.msg.useCount = count;
        GameClient.Instance.SendMessage(m);
    }

    public void RequestSaleItem(ItemBase item, int count)
    {
        // Same split as RequestUseItem, with sellCount in place of useCount.
        NCM_ItemOperation m = new NCM_ItemOperation(item is SpecialItem ? Cm_ItemBag.Action.SELL_SPECIAL_ITEM : Cm_ItemBag.Action.SELL_PLAIN_ITEM);
        SetBagItem(m.msg, item);
        m.msg.sellCount = count;
        GameClient.Instance.SendMessage(m);
    }

    private void SetBagItem(Cm_ItemBag msg, ItemBase item)
    {
        msg.itemTemplateId = item.tableId;
        SpecialItem special = item as SpecialItem;
        if (special != null)
        {
            // For a plain item itemId is left unset.
            msg.itemId = special.sId;
        }
    }

    public void OnSMReconnect(GTCPMessage message)
    {
        NSM_Reconnect msg = message as NSM_Reconnect;
        // Only logs: a failed reconnect changes no state and starts no new try here.
        if (msg.msg.resultCode == 0)
        {
            LogManager.Instance.Log("GameServer Reconnect Succed");
        }
        else
        {
            LogManager.Instance.LogError("GameServer Reconnect Failed ErrorCode = {0}", msg.msg.resultCode);
        }
    }

    public void OnSMLogin(GTCPMessage message)
    {
        NSMLogin msg = message as NSMLogin;
        // The connecting prompt is taken down before the result is checked, so it goes away on
        // failure as well; a failure only logs and leaves waitingPlayerData false.
        NetPromptManager.Instance.RemoveConnectingPrompt("GameServer.InitConnect");
        if (msg.msg.resultCode != 0)
        {
            LogManager.Instance.LogError("GameServer login failed ErrorCode = {0}", msg.msg.resultCode);
            return;
        }
        // Set before the data is asked for, so the first player reply after this ends login.
        waitingPlayerData = true;
        RequestPlayerData();
    }

    public void OnSMPlayer(GTCPMessage message)
    {
        NSMPlayer msg = message as NSMPlayer;
        // Every player message updates data_player, with no result code check; only the first one
        // after a successful login calls GameMain.OnLoginSucced, because the flag is cleared
        // before the call.
        DataManager.Instance.data_player.SetData(msg.msg);
        if (waitingPlayerData)
        {
            waitingPlayerData = false;
            GameMain.OnLoginSucced();
        }
    }

    public void OnSMResourcePoint(GTCPMessage message)
    {
        NSMResourcePoint msg = message as NSMResourcePoint;
        DataManager.Instance.data_playerResource.SetData(msg.msg);
    }

    public void OnSMBuildings(GTCPMessage message)
    {
        NSMBuildings msg = message as NSMBuildings;
        DataManager.Instance.data_buildings.Set(msg.msg);
    }

    public void OnSMResidence(GTCPMessage message)
    {
        NSMResidence msg = message as NSMResidence;
        DataManager.Instance.data_buildingResource.OnReceiveResourceInfo(msg.msg);
    }

    public void OnSMWoodMaker(GTCPMessage message)
    {
        NSMWoodMaker msg = message as NSMWoodMaker;
        DataManager.Instance.data_buildingResource.OnReceiveResourceInfo(msg.msg);
    }

    public void OnSMStoreHouse(GTCPMessage message)
    {
        NSMStoreHouse msg = message as NSMStoreHouse;
        DataManager.Instance.data_buildingStoreHouse.SetData(msg.msg);
    }

    public void OnSMHeros(GTCPMessage message)
    {
        NSMHeros msg = message as NSMHeros;
        // A failed hero reply changes nothing.
        if (msg.msg.resultCode != 0)
        {
            return;
        }
        SData_HeroTeam team = DataManager.Instance.data_HeroTeam;
        switch (msg.msg.action)
        {
            case Sm_Heros.Action.RSEP_SYNC_ALL:
                team.SetData(msg.msg);
                break;
            case Sm_Heros.Action.RSEP_DELETE_ONE_HERO:
                team.DeleteHero(msg.msg.deleHeroId);
                break;
            case Sm_Heros.Action.RSEP_DELETE_ONE_HERO_FRAGMENT:
                team.DeleteHeroFragment(msg.msg.deleFragmentId);
                break;
            case Sm_Heros.Action.RSEP_SYNC_OTHER:
                SetOtherPlayerItems(msg.msg);
                break;
            default:
                // Any other action merges what it carries: heroes, fragments, both, or, when it
                // carries neither, nothing.
                if (msg.msg.hero.Count > 0)
                {
                    team.UpdateHero(msg.msg);
                }
                if (msg.msg.heroFragment.Count > 0)
                {
                    team.UpdataHeroFragment(msg.msg);
                }
                break;
        }
    }

    /// <summary>
    /// Another player's equipment, read by the equipment view of that player's heroes.
    /// </summary>
    private void SetOtherPlayerItems(Sm_Heros data)
    {
        SData_Hero other = DataManager.Instance.data_HeroInfo;
        // Emptied first, so equipment of a player looked at earlier doesn't stay in the list.
        other.specialItemList.Clear();
        for (int i = 0; i < data.specialCell.Count; i++)
        {
            Sm_SpecialCell cell = data.specialCell[i];
            SpecialItem item = new SpecialItem(cell.itemTemplateId, cell.specialItem);
            // Each special cell becomes a SpecialItem built from its template id and item data,
            // stored under the item's own sId.
            other.specialItemList[item.sId] = item;
        }
    }


    public void OnSMItemBag(GTCPMessage message)
    {
        NSMItemBag msg = message as NSMItemBag;
        if (msg.msg.resultCode == 0)
        {
            DataManager.Instance.data_itemBag.SetData(msg.msg);
        }
    }

    public void OnSMReinforce(GTCPMessage message)
    {
        NSMReinforce msg = message as NSMReinforce;
        if (msg.msg.resultCode == 0)
        {
            DataManager.Instance.data_equipReinforce.SetData(msg.msg);
        }
    }

    public void OnSMMission(GTCPMessage message)
    {
        QHUICtrl_Mission.Instance.OnSMMsg(message);
    }

    public void OnSMServerTime(GTCPMessage message)
    {
        NSMServerTime msg = message as NSMServerTime;
        // Taken whatever the result code; the value is the reply's currentTimeMillis as sent.
        DataManager.Instance.serverTime = msg.msg.currentTimeMillis;
    }

    /// <summary>
    /// A server notice names a language key; its args fill the key's placeholders.
    /// </summary>
    public void OnSMNotice(GTCPMessage message)
    {
        NSMNotice msg = message as NSMNotice;
        // The key and each arg arrive as bytes. Example: a key whose text is "{0} got {1}", with
        // args A and B, gives "A got B". With no args the text is shown as is, braces included;
        // with fewer args than the text's placeholders string.Format throws.
        string text = LanguageManager.GetValue(RuntimeCommon.GetStringByBuffer(msg.msg.key));
        if (msg.msg.arg.Count > 0)
        {
            object[] args = new object[msg.msg.arg.Count];
            for (int i = 0; i < args.Length; i++)
            {
                args[i] = RuntimeCommon.GetStringByBuffer(msg.msg.arg[i]);
            }
            text = string.Format(text, args);
        }
        UIManager.Instance.PushPrompt(text);
    }

    public void OnSMMarket(GTCPMessage message)
    {
        QHUICtrl_Market.Instance.OnSMMsg(message);
    }

    public void OnSMPve(GTCPMessage message)
    {
        NSMPve msg = message as NSMPve;
        if (msg.msg.resultCode == 0)
        {
            DataManager.Instance.sData_Pve.SetData(msg.msg);
        }
        // The Pve controller gets the message whatever the result code, after the data is stored
        // on success.
        QHUICtrl_Pve.Instance.OnSMMsg(message);
    }

    public void OnSMDebug(GTCPMessage message)
    {
        NSMDebug msg = message as NSMDebug;
        LogManager.Instance.Log(RuntimeCommon.GetStringByBuffer(msg.msg.text));
    }

    public void OnSMTavern(GTCPMessage message)
    {
        NSMTavern msg = message as NSMTavern;
        // Tavern, energy, mail, sign-in, online-award, league, post and limit-god-hero replies
        // follow one pattern: a failed reply is dropped, a successful one goes to its DataManager
        // part.
        if (msg.msg.resultCode == 0)
        {
            DataManager.Instance.data_Tavern.SetData(msg.msg);
        }
    }

    public void OnSMEnergyRule(GTCPMessage message)
    {
        NSMEnergyRule msg = message as NSMEnergyRule;
        if (msg.msg.resultCode == 0)
        {
            DataManager.Instance.data_EnergyRule.SetData(msg.msg);
        }
    }

    public void OnSMMail(GTCPMessage message)
    {
        NSMMail msg = message as NSMMail;
        if (msg.msg.resultCode == 0)
        {
            DataManager.Instance.data_Mail.SetData(msg.msg);
        }
    }

    public void OnSMPvp(GTCPMessage message)
    {
        NSMPvp msg = message as NSMPvp;
        if (msg.msg.resultCode == 0)
        {
            DataManager.Instance.data_Pvp.SetData(msg.msg);
        }
        // QHUICtr_Pvp hears every pvp reply, failed ones included.
        QHUICtr_Pvp.Instance.OnPvp(msg.msg);
    }

    public void OnSMHeroOfRoad(GTCPMessage message)
    {
        NSMHeroOfRoad msg = message as NSMHeroOfRoad;
        if (msg.msg.resultCode == 0)
        {
            DataManager.Instance.data_HeroOfRoad.SetData(msg.msg);
            // The refresh event goes out for every successful reply, before a result reply starts
            // the stage.
            EventManager.DoNoticeHeroOfRoadRefresh();
            if (msg.msg.action == Sm_HeroOfRoad.Action.RESP_GET_RESULT)
            {
                SceneManager.Instance.StartHeroRoad(QHUICtr_HeroOfRoad.Instance.curChapterChildId, QHUICtr_HeroOfRoad.Instance.curHardLevel);
            }
        }
    }

    public void OnSMTrialTower(GTCPMessage message)
    {
        NSMTrialTower msg = message as NSMTrialTower;
        if (msg.msg.resultCode == 0)
        {
            DataManager.Instance.data_TrialTower.SetData(msg.msg);
            if (msg.msg.action == Sm_TrialTower.Action.RSEP_GO_TO_BATTLE)
            {
                // The tower battle starts from the layer and enemy index in the reply.
                SceneManager.Instance.StartBattleTower(msg.msg.layerNum, msg.msg.layerEnemyIdx);
            }
        }
    }

    public void OnSMNewPlayerGuide(GTCPMessage message)
    {
        NSMNewPlayerGuide msg = message as NSMNewPlayerGuide;
        if (msg.msg.resultCode == 0 && msg.msg.action == Sm_NewPlayerGuides.Action.RESP_SYNC_ALL)
        {
            // Only a successful sync-all sets the guide id; other guide replies are ignored.
            NewPlayerGuideManager.Instance.SetGuideId(msg.msg.guideId);
        }
    }

    public void OnSMSignIn(GTCPMessage message)
    {
        NSMSignIn msg = message as NSMSignIn;
        if (msg.msg.resultCode == 0)
        {
            DataManager.Instance.data_SignIn.SetData(msg.msg);
        }
    }

    public void OnSMOnlineRewards(GTCPMessage message)
    {
        NSMOnlineRewards msg = message as NSMOnlineRewards;
        if (msg.msg.resultCode == 0)
        {
            DataManager.Instance.data_OnlineAward.SetData(msg.msg);
        }
    }

    public void OnSMLeague(GTCPMessage message)
    {
        NSMLeague msg = message as NSMLeague;
        if (msg.msg.resultCode == 0)
        {
            DataManager.Instance.data_League.SetData(msg.msg);
        }
    }

    public void OnSMActivities(GTCPMessage message)
    {
        NSMActivities msg = message as NSMActivities;
        if (msg.msg.resultCode == 0)
        {
            DataManager.Instance.data_Activities.SetData(msg.msg);
            // The windows hear a taken award apart from a change of the activities.
            if (msg.msg.action == Sm_Activities.Action.RESP_GET_REWARDS)
            {
                EventManager.DoGetAward_Activities();
            }
            else
            {
                EventManager.DoRefreshActivities();
            }
        }
    }

    public void OnSMCountryBattle(GTCPMessage message)
    {
        QHUICtr_CountryBattle.Instance.OnSMMsg(message);
    }

    public void OnSMNewBarracks(GTCPMessage message)
    {
        NSMNewBarracks msg = message as NSMNewBarracks;
        if (msg.msg.resultCode == 0)
        {
            DataManager.Instance.data_NewBarracks.SetData(msg.msg);
            // the hero's troops changed: the barracks' detail draws them again
            if (msg.msg.action == Sm_NewBarracks.Action.RESP_UP_SOLDIER_LEVEL || msg.msg.action == Sm_NewBarracks.Action.RESP_ADD_SOLDIER)
            {
                EventManager.DoRefreshBarracksDetail(msg.msg.heroId);
            }
        }
    }

    public void OnSMPost(GTCPMessage message)
    {
        NSMPost msg = message as NSMPost;
        if (msg.msg.resultCode == 0)
        {
            DataManager.Instance.data_Post.SetData(msg.msg);
        }
    }

    public void OnSMPayment(GTCPMessage message)
    {
        NSMPayment msg = message as NSMPayment;
        if (msg.msg.resultCode == 0)
        {
            DataManager.Instance.data_Payment.SetData(msg.msg);
            // The VIP charge view is refreshed only after a successful payment reply.
            EventManager.DoRefreshVipCharge();
        }
    }

    /// <summary>
    /// A new inner order id goes on to the platform's payment; a receipt reply settles the order
    /// whatever its result code.
    /// </summary>
    public void OnSMOrder(GTCPMessage message)
    {
        NSMOrder msg = message as NSMOrder;
        if (msg.msg.action == Sm_Order.Action.RESP_CREATE_INNER_ORDER_ID)
        {
            if (msg.msg.resultCode == 0)
            {
                DataManager.Instance.data_Order.OnGetNewOrder(msg.msg.newOrder);
            }
        }
        else if (msg.msg.action == Sm_Order.Action.RESP_SYNC_ORDER)
        {
            // The result code is passed on with the details, failure included; other order actions
            // are ignored.
            DataManager.Instance.data_Order.OnCompletedOrders(msg.msg.resultCode, msg.msg.orderDetails);
        }
    }

    public void OnSMNewCityHallAffairs(GTCPMessage message)
    {
        NSMNewCityHallAffairs msg = message as NSMNewCityHallAffairs;
        if (msg.msg.resultCode != 0)
        {
            return;
        }
        // Affairs and rewards may come together or alone; each one present is stored.
        if (msg.msg.affairsInfo != null)
        {
            DataManager.Instance.data_CityHallAffairs.SetAffairsInfo(msg.msg);
        }
        if (msg.msg.rewardsInfo != null)
        {
            DataManager.Instance.data_CityHallAffairs.SetRewardsInfo(msg.msg);
        }
    }

    public void OnSMGrab(GTCPMessage message)
    {
        NSMNGrab msg = message as NSMNGrab;
        if (msg.msg.resultCode != 0)
        {
            return;
        }
        // A failed grab reply is dropped; actions with no case below are ignored.
        SData_FindTreasure data = DataManager.Instance.data_FindTreasure;
        switch (msg.msg.action)
        {
            case Sm_Grab.Action.RESP_SYNC:
                data.garrisonTime = msg.msg.garrison;
                data.surplusTimes = msg.msg.surplusTimes;
                data.hasBuyGrabTimes = msg.msg.hasBuyGrabTimes;
                data.nextAddSuplusTimes = msg.msg.nextAddSuplusTimes;
                break;
            case Sm_Grab.Action.RESP_SEARCH_PLAYER:
            case Sm_Grab.Action.RESP_SEARCH_AGAIN:
                data.SyncSearchPlayer(msg.msg);
                if (!UIManager.Instance.OpenUIWindow(UITYPE.GrabFragment))
                {
                    EventManager.DoRefreshGrabFragment();
                }
                break;
            case Sm_Grab.Action.RESP_GO_TO_BATTLE:
                data.SyncGoToBattle(msg.msg);
                // grabBattleType is set after SyncGoToBattle, then the battle scene starts from
                // the reply's script text.
                data.grabBattleType = GrabType.Grab;
                SceneManager.Instance.StartFindTreasure(RuntimeCommon.GetStringByBuffer(msg.msg.battleScript));
                break;
            case Sm_Grab.Action.RESP_MOPUP:
                data.fragmentId = msg.msg.chipId;
                data.surplusTimes = msg.msg.surplusTimes;
                data.nextAddSuplusTimes = msg.msg.nextAddSuplusTimes;
                // Cleared first, so tenGrabGoods holds only this mop-up's goods.
                data.tenGrabGoods.Clear();
                data.tenGrabGoods.AddRange(msg.msg.battleGoods);
                // the grabs' tries and the fragment won show in the windows below the result
                EventManager.DoRefreshGrabFragment();
                if (UIManager.Instance.OpenUIWindow(UITYPE.TenGrabResult))
                {
                    // InitUIData runs only when OpenUIWindow returns true.
                    UIManager.Instance.GetWindowScript<QHUI_GrabTenBattleResult>(UITYPE.TenGrabResult).InitUIData();
                }
                break;
            case Sm_Grab.Action.RESP_SYNTHESIS:
                // Only the treasure id is kept; no event is raised.
                data.treasureId = msg.msg.treasureId;
                break;
            case Sm_Grab.Action.RESP_GARRISON:
                data.garrisonTime = msg.msg.garrison;
                EventManager.DoBuyGarrisonTime();
                break;
            case Sm_Grab.Action.RESP_BUY_GRAB_TIMES:
                data.surplusTimes = msg.msg.surplusTimes;
                data.hasBuyGrabTimes = msg.msg.hasBuyGrabTimes;
                break;
        }
    }

    public void OnSMMysteryCavern(GTCPMessage message)
    {
        NSMMysteryCavern msg = message as NSMMysteryCavern;
        if (msg.msg.resultCode != 0)
        {
            return;
        }
        // Order matters: on a fight start the hero attributes are in place before the battle
        // starts. After that every successful cave reply refreshes data_MysteriousCave and the
        // cave UI, and a TOTALS reply also opens the rank window.
        if (msg.msg.action == Sm_MysteryCavern.Action.RESP_START_FIGHT)
        {
            // Cleared before AddRange, so only this fight's heroes are held.
            DataManager.Instance.data_BattleHeroAttrList.Clear();
            DataManager.Instance.data_BattleHeroAttrList.AddRange(msg.msg.heroAttrList);
            SceneManager.Instance.StartMysteriousCave(-1, msg.msg.stageId);
        }
        DataManager.Instance.data_MysteriousCave.SetData(msg.msg);
        EventManager.DoRefreshUI_MysteriousCave();
        if (msg.msg.action == Sm_MysteryCavern.Action.RESP_TOTALS)
        {
            UIManager.Instance.OpenUIWindow(UITYPE.MysteriousCaveRank);
        }
    }

    public void OnSMLimitGodHero(GTCPMessage message)
    {
        NSMLimitGodHero msg = message as NSMLimitGodHero;
        if (msg.msg.resultCode == 0)
        {
            DataManager.Instance.data_LimitGodHero.SetData(msg.msg);
        }
    }

    public void OnSMDiscountAndLimitBuy(GTCPMessage message)
    {
        NSMDiscountAndLimitBuy msg = message as NSMDiscountAndLimitBuy;
        if (msg.msg.resultCode == 0)
        {
            DataManager.Instance.data_DiscountAndLimitBuy.SetData(msg.msg);
            // A synced list shows the shop template; a purchase shows what was bought.
            if (msg.msg.action == Sm_DiscountAndLimitBuy.Action.RESP_BUY)
            {
                EventManager.DoBuy_DiscountAndLimitBuy();
            }
            else
            {
                EventManager.DoShowActivityWindow();
            }
        }
    }

    public void OnSMMilitaryRank(GTCPMessage message)
    {
        NSMMilitaryRank msg = message as NSMMilitaryRank;
        if (msg.msg.resultCode != 0)
        {
            return;
        }
        DataManager.Instance.data_MilitaryRank.SetData(msg.msg);
        // The market part is stored only when the reply carries it; the Pvp controller hears every
        // successful reply.
        if (msg.msg.marketInfo != null)
        {
            DataManager.Instance.data_MilitaryRank_Market.SetData(msg.msg.marketInfo);
        }
        QHUICtr_Pvp.Instance.OnMilitaryRank(msg.msg);
    }

    public void OnSMMysteryMarket(GTCPMessage message)
    {
        QHUICtrl_MysteryShop.Instance.OnSMMsg(message);
    }

    public void OnSMKingdom(GTCPMessage message)
    {
        NSMKingdom msg = message as NSMKingdom;
        if (msg.msg.resultCode != 0)
        {
            return;
        }
        QHUICtr_CountryWar ctrl = QHUICtr_CountryWar.Instacne;
        // Team, enemies and scores replace the controller's lists only when the reply carries
        // them, a team that isn't null and lists that aren't empty, so a reply without them keeps
        // the old ones. The food count is always taken.
        if (msg.msg.team != null)
        {
            ctrl.teamList = msg.msg.team;
        }
        if (msg.msg.enemies.Count > 0)
        {
            // enemyList and kingdom_Enemy both point at the reply's list.
            ctrl.enemyList = msg.msg.enemies;
            ctrl.kingdom_Enemy = msg.msg.enemies;
        }
        if (msg.msg.countryScores.Count > 0)
        {
            ctrl.countryScore = msg.msg.countryScores;
        }
        ctrl.foragenumber = msg.msg.food;
        // The forage label is redrawn only while the CountryWar window is open.
        if (UIManager.Instance.IsOpen(UITYPE.CountryWar))
        {
            UIManager.Instance.GetWindowScript<QHUI_CountryWar>(UITYPE.CountryWar).UpdateForage();
        }
    }

    /// <summary>
    /// The wheel window shows the layout on a roll sync and spins on a result.
    /// </summary>
    public void OnSMRoulette(GTCPMessage message)
    {
        NSMRoulette msg = message as NSMRoulette;
        // With no Luck window the reply is dropped; actions other than _Roll and _Result are
        // ignored.
        QHUI_Roulette window = UIManager.Instance.GetWindowScript<QHUI_Roulette>(UITYPE.Luck);
        if (window == null)
        {
            return;
        }
        if (msg.msg.action == Sm_Luck.Action._Roll)
        {
            window.SetData(msg.msg);
        }
        else if (msg.msg.action == Sm_Luck.Action._Result)
        {
            window.StartRoulette(msg.msg);
        }
    }
    public void OnSMFunctionSwitch(GTCPMessage message)
    {
        NSMFunctionSwitch msg = message as NSMFunctionSwitch;
        // Stored with no result code check.
        DataManager.Instance.data_FunctionSwitch.SetData(msg.msg);
    }

    /// <summary>
    /// Messages whose readers are the windows listening for them.
    /// </summary>
    public void OnSMNotifyOnly(GTCPMessage message)
    {
    }
}
