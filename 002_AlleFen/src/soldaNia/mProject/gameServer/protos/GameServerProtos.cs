/*
 * Defines the game-server message wrappers built on GTCPMessage. Each outbound NCM class creates
 * its payload when it is constructed and sets msgId. Callers fill the public payload field, and
 * WriteToStream serializes that payload with SendMessageBuilder. Each inbound NSM class only sets
 * msgId and leaves msg null until ReadFromStream fills it through RecvMessageBuilder. Ids 131, 161
 * and 260 are each shared by two request classes, so such requests differ only in payload
 * contents. The last few request classes keep their payload in a field named meg instead of msg.
 */
using System;
using System.IO;

namespace soldaNia.mProject.gameServer.protos
{
    /// <summary>
    /// Network communication msg
    /// </summary>
    public class NCM_HeartBeat : GTCPMessage
    {
        /// <summary>
        /// The payload type comes from the galvebex library namespace, as does the reconnect
        /// request's.
        /// </summary>
        public galvebex.lib.network.protos.CM_HeartBeat msg = new galvebex.lib.network.protos.CM_HeartBeat();

    	public NCM_HeartBeat()
        {
            // Heartbeat uses id 1. Reconnect requests use 2, and their reply wrapper NSM_Reconnect
            // uses 3.
            msgId = 1;
        }

    	public override void WriteToStream(Stream stream)
        {
            // This method writes only the payload. The id stays on the wrapper in msgId.
            SendMessageBuilder.Serialize(msg, stream);
        }
    }

    /// <summary>
    /// Network communication msg
    /// </summary>
    public class NCM_Reconnect : GTCPMessage
    {
        /// <summary>
        /// The payload starts at its defaults, and any fields the request needs have to be set
        /// before sending.
        /// </summary>
        public galvebex.lib.network.protos.Cm_Reconnect msg = new galvebex.lib.network.protos.Cm_Reconnect();

    	public NCM_Reconnect()
        {
            msgId = 2;
        }

    	public override void WriteToStream(Stream stream)
        {
            SendMessageBuilder.Serialize(msg, stream);
        }
    }

    /// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMLogin : GTCPMessage
    {
		/// <summary>
		/// The caller fills in the login payload. The server's answer is read through NSMLogin
		/// under id 112.
		/// </summary>
		public Cm_Login_GameServer msg = new Cm_Login_GameServer();
		
		public NCMLogin()
		{
			// Login is 110 and logout is 111, so both sit just below the login reply's 112.
			msgId = 110;
		}
		
		public override void  WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMLogout : GTCPMessage
    {
		public Cm_Logout_GameServer msg = new Cm_Logout_GameServer();
		
		public NCMLogout()
		{
			msgId = 111;
		}
		
		public override void  WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCM_Player : GTCPMessage
    {
		public Cm_Player msg = new Cm_Player();
		
		public NCM_Player()
		{
			msgId = 121;
			// The constructor defaults the action to QUERY, so a bare new NCM_Player() is already
			// a complete request. Player data comes back through NSMPlayer under id 120, one below
			// this id.
			msg.action = Cm_Player.Action.QUERY;
		}
		
		public override void  WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCM_Buildings : GTCPMessage
    {
		public Cm_Buildings msg = new Cm_Buildings();
		
		public NCM_Buildings()
		{
			msgId = 131;
			// The constructor defaults the action to READ. NCM_BuildingsOperation reuses id 131
			// and the same payload type for other actions.
			msg.action = Cm_Buildings.Action.READ;
		}
		
		public override void  WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCM_BuildingsOperation : GTCPMessage
    {
		public Cm_Buildings msg = new Cm_Buildings();
		
		/// <summary>
		/// The action and buildingId come from the arguments. For example, new
		/// NCM_BuildingsOperation(5, someAction) targets building 5 under id 131.
		/// </summary>
		public NCM_BuildingsOperation(int id, Cm_Buildings.Action action)
		{
			msgId = 131;
			msg.action = action;
			msg.buildingId = id;
		}
		
		public override void  WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCM_GMCommand : GTCPMessage
    {
		public Cm_GmCommand msg = new Cm_GmCommand();
		
		public NCM_GMCommand(byte[] content)
        {
            // GM commands use 600, next to the inbound ids 601 (NSMDebug) and 602
            // (NSMItemChangeLog).
            msgId = 600;

			msg.action = Cm_GmCommand.Action.SEND;
			// The action is fixed to SEND, and the command itself travels as the raw bytes passed
			// in.
			msg.content = content;
		}
		
		public override void  WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCM_ResidenceResource : GTCPMessage
    {
		public Cm_Residences msg = new Cm_Residences();
		
		public NCM_ResidenceResource(int id, Cm_Residences.Action action)
		{
		    // Residence operations go out as 180. NSMResidence reads replies under 181.
		    msgId = 180;
			msg.action = action;
			msg.buildingId = id;
		}
		
		public override void  WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCM_WoodMaker : GTCPMessage
    {
		public Cm_Sawmills msg = new Cm_Sawmills();
		
		public NCM_WoodMaker(int id, Cm_Sawmills.Action action)
		{
		    // Sawmill operations use 370 with a Cm_Sawmills payload. The matching inbound wrapper
		    // NSMWoodMaker uses 371.
		    msgId = 370;
			msg.action = action;
			msg.buildingId = id;
		}
		
		public override void  WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCM_IncreaseMainBag : GTCPMessage
    {
		public Cm_ItemBag msg = new Cm_ItemBag();
		
		public NCM_IncreaseMainBag()
		{
			msgId = 161;
			// The action is fixed to EXTEND. NCM_ItemOperation shares id 161 and accepts any
			// action, and bag contents arrive through NSMItemBag under 160.
			msg.action = Cm_ItemBag.Action.EXTEND;
		}
		
		public override void  WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCM_ItemOperation : GTCPMessage
    {
		public Cm_ItemBag msg = new Cm_ItemBag();
		
		public NCM_ItemOperation(Cm_ItemBag.Action action)
		{
			msgId = 161;
			// Only the action is set; any other payload fields the operation needs are filled in
			// by the caller.
			msg.action = action;
		}
		
		public override void  WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCM_EquipReinforce : GTCPMessage
    {
		public Cm_EquipmentReinforce msg = new Cm_EquipmentReinforce();
		
		public NCM_EquipReinforce()
		{
			// Equipment reinforce is 220. NSMReinforce reads the response under 221.
			msgId = 220;
		}
		
		public override void  WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCM_EquipWash : GTCPMessage
    {
		public Cm_EquipmentWash msg = new Cm_EquipmentWash();
		
		public NCM_EquipWash()
		{
			// Equipment wash is 222. NSMWash uses 223.
			msgId = 222;
		}
		
		public override void  WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCM_RiseStar : GTCPMessage
    {
		public Cm_AntiqueRisesAstral msg = new Cm_AntiqueRisesAstral();
		
		public NCM_RiseStar()
		{
			// The Cm_AntiqueRisesAstral request is 230. NSMAntiqueRiseStar reads 231.
			msgId = 230;
		}
		
		public override void  WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
    /// <summary>
    /// Network communication msg
    /// </summary>
    public class NCM_Merge : GTCPMessage
    {
		public Cm_AntiqueUpgrade msg = new Cm_AntiqueUpgrade();
		
		public NCM_Merge()
		{
			// The Cm_AntiqueUpgrade request is 232. NSMAntiqueMerge reads 233.
			msgId = 232;
		}
		
		public override void  WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCM_Hero : GTCPMessage
    {
		public Cm_Heros msg = new Cm_Heros();
		
		public NCM_Hero()
		{
			// NCMHeroInfo uses the same id 260 and payload type. Hero data arrives through
			// NSMHeros under 261.
			msgId = 260;
		}
		
		public override void  WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCM_Tavern : GTCPMessage
    {
		public Cm_Tavern msg = new Cm_Tavern();
		
		public NCM_Tavern()
		{
			// Tavern requests are 270. NSMTavern uses 271.
			msgId = 270;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCM_Mission : GTCPMessage
    {
		public Cm_Mission msg = new Cm_Mission();
		
		public NCM_Mission()
		{
			// Mission requests are 210. NSMMission uses 211.
			msgId = 210;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCM_Market : GTCPMessage
    {
		public Cm_Market msg = new Cm_Market();
		
		public NCM_Market()
		{
			// Market requests are 240, and NSMMarket uses 241. NCMMysteryShop sends a separate
			// payload type under 242.
			msgId = 240;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCM_Marquee : GTCPMessage
    {
		public Cm_Marquee msg = new Cm_Marquee();
		
		public NCM_Marquee()
		{
			// Marquee requests are 470. Marquee data comes back packed in NSMMarqueePack under
			// 472.
			msgId = 470;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCM_Pve : GTCPMessage
    {
		public Cm_Pve msg = new Cm_Pve();
		
		public NCM_Pve()
		{
			// PvE requests are 280. NSMPve reads 281.
			msgId = 280;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCM_Blacksmith : GTCPMessage
    {
		public Cm_Blacksmith msg = new Cm_Blacksmith();
		
		public NCM_Blacksmith()
		{
			// Blacksmith requests are 290. NSMBlacksmith uses 291.
			msgId = 290;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMEnergyRule : GTCPMessage
    {
		public Cm_EnergyRule msg = new Cm_EnergyRule();
		
		public NCMEnergyRule()
		{
			// Energy rule requests are 300. NSMEnergyRule uses 301.
			msgId = 300;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMCityHallAffairs : GTCPMessage
    {
		public Cm_CityHallAffairs msg = new Cm_CityHallAffairs();
		
		public NCMCityHallAffairs()
		{
			// City hall affairs requests are 310, and NSMCityHallAffairs uses 311.
			// NCMNewCityHallAffairs sends a different payload type under 540.
			msgId = 310;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMMail : GTCPMessage
    {
		public Cm_Mail msg = new Cm_Mail();
		
		public NCMMail()
		{
			// Mail requests are 320. NSMMail reads 321.
			msgId = 320;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMPvp : GTCPMessage
    {
		public Cm_Pvp msg = new Cm_Pvp();
		
		public NCMPvp()
		{
			// PvP is 360. Ids 362, 364, 366 and 368 go to NCMMilitaryRank, NCMLifeLong,
			// NCMSanguoRank and NCMRoulette.
			msgId = 360;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}

	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMHeroOfRoad : GTCPMessage
    {
		public Cm_HeroOfRoad msg = new Cm_HeroOfRoad();
		
		public NCMHeroOfRoad()
		{
			// The Cm_HeroOfRoad payload is sent under 350.
			msgId = 350;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
		
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMBarracks : GTCPMessage
    {
		public Cm_Barracks msg = new Cm_Barracks();
		
		public NCMBarracks()
		{
			// Barracks requests are 381. NCMNewBarracks uses a separate Cm_NewBarracks payload
			// under 480.
			msgId = 381;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}

	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMTrialTower : GTCPMessage
    {
		public Cm_TrialTower msg = new Cm_TrialTower();
		
		public NCMTrialTower()
		{
			// Trial tower requests use 390.
			msgId = 390;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMNewPlayerGuide : GTCPMessage
    {
		public Cm_NewPlayerGuides msg = new Cm_NewPlayerGuides();
		
		public NCMNewPlayerGuide()
		{
			// The Cm_NewPlayerGuides payload goes out under 340.
			msgId = 340;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
        /// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMSignIn : GTCPMessage
    {
		public Cm_Signin msg = new Cm_Signin();

		public NCMSignIn()
		{
			// Sign-in requests use 400.
			msgId = 400;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
		
		/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMPresent : GTCPMessage
    {
		public Cm_Present msg = new Cm_Present();
		
		public NCMPresent()
		{
			// Present requests use 410.
			msgId = 410;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}

	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMResourceBuy : GTCPMessage
    {
		public Cm_ResourceBuy msg = new Cm_ResourceBuy();
		
		public NCMResourceBuy()
		{
			// Resource purchase requests use 420.
			msgId = 420;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMOnlineRewards : GTCPMessage
    {
		public Cm_OnlineRewards msg = new Cm_OnlineRewards();
		
		public NCMOnlineRewards()
		{
			// Online reward requests use 440.
			msgId = 440;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMActivities : GTCPMessage
    {
		public Cm_Activities msg = new Cm_Activities();
		
		public NCMActivities()
		{
			// Activity requests use 450.
			msgId = 450;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMLeague : GTCPMessage
    {
		/// <summary>
		/// The class name aside, the payload is a Cm_Consortia, sent under 430.
		/// </summary>
		public Cm_Consortia msg = new Cm_Consortia();
		
		public NCMLeague()
		{
			msgId = 430;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMCountryBattle : GTCPMessage
    {
		public Cm_CountryWar msg = new Cm_CountryWar();
		
		public NCMCountryBattle()
		{
			// Country war requests use 460. NCMKingdom uses 462, and NCMPost sends
			// Cm_CountryWarPost under 500.
			msgId = 460;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMNewBarracks : GTCPMessage
    {
		public Cm_NewBarracks msg = new Cm_NewBarracks();
		
		public NCMNewBarracks()
		{
			// The Cm_NewBarracks payload goes out under 480, separate from NCMBarracks at 381.
			msgId = 480;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMAutoBattleScript : GTCPMessage
    {
		public Cm_AutoBattleScript msg = new Cm_AutoBattleScript();
		
		public NCMAutoBattleScript()
		{
			// Auto battle script requests use 490.
			msgId = 490;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}

	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMPost : GTCPMessage
    {
		public Cm_CountryWarPost msg = new Cm_CountryWarPost();
		
		public NCMPost()
		{
			// The Cm_CountryWarPost payload is sent under 500.
			msgId = 500;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
    /// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMPayment : GTCPMessage
    {
        public Cm_Payment msg = new Cm_Payment();

        public NCMPayment()
        {
            // Payment requests use 520. NCMOrder follows at 530.
            msgId = 520;
        }

        public override void WriteToStream(Stream stream)
        {
            SendMessageBuilder.Serialize(msg, stream);
        }
    }

    /// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMOrder : GTCPMessage
    {
        public Cm_Order msg = new Cm_Order();

        public NCMOrder()
        {
            // Order requests use 530.
            msgId = 530;
        }

        public override void WriteToStream(Stream stream)
        {
            SendMessageBuilder.Serialize(msg, stream);
        }
    }

    /// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMNewCityHallAffairs : GTCPMessage
    {
        public Cm_NewCityHallAffairs msg = new Cm_NewCityHallAffairs();
		
		public NCMNewCityHallAffairs()
		{
			// The Cm_NewCityHallAffairs payload uses 540, apart from NCMCityHallAffairs at 310.
			msgId = 540;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
    
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMGrab : GTCPMessage
    {
		public Cm_Grab msg = new Cm_Grab();
		
		public NCMGrab()
		{
			// Grab requests use 550.
			msgId = 550;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMMysteryCavern : GTCPMessage
    {
		public Cm_MysteryCavern msg = new Cm_MysteryCavern();
		
		public NCMMysteryCavern()
		{
			// Mystery cavern requests use 560.
			msgId = 560;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
        
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMLieutenant : GTCPMessage
    {
		public Cm_Lieutenant msg = new Cm_Lieutenant();
		
		public NCMLieutenant()
		{
			// Lieutenant requests use 570.
			msgId = 570;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMLimitGodHero : GTCPMessage
    {
		public Cm_LimitGodHero msg = new Cm_LimitGodHero();
		
		public NCMLimitGodHero()
		{
			// Cm_LimitGodHero requests use 590.
			msgId = 590;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMDiscountAndLimitBuy : GTCPMessage
    {
		public Cm_DiscountAndLimitBuy msg = new Cm_DiscountAndLimitBuy();
		
		public NCMDiscountAndLimitBuy()
		{
			// Discount and limit-buy requests use 580.
			msgId = 580;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMMilitaryRank : GTCPMessage
    {
		public Cm_MilitaryRank msg = new Cm_MilitaryRank();
		
		public NCMMilitaryRank()
		{
			// Military rank requests use 362.
			msgId = 362;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMLifeLong : GTCPMessage
    {
		public Cm_LifeLong msg = new Cm_LifeLong();
		
		public NCMLifeLong()
		{
			// Cm_LifeLong requests use 364.
			msgId = 364;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMSanguoRank : GTCPMessage
    {
		public Cm_RANK msg = new Cm_RANK();
		
		public NCMSanguoRank()
		{
			// The Cm_RANK payload is sent under 366.
			msgId = 366;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
        
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMHeroInfo : GTCPMessage
    {
		/// <summary>
		/// This class has the same id 260 and payload type as NCM_Hero, so both classes produce the
		/// same message when their payload fields match.
		/// </summary>
		public Cm_Heros msg = new Cm_Heros();
		
		public NCMHeroInfo()
		{
			msgId = 260;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(msg, stream);
		}
	}
        
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMRoulette : GTCPMessage
    {
		/// <summary>
		/// The field is named meg, so the reflection lookup of "msg" in GameClient.SendMessage
		/// finds nothing and this message is sent without a NetPromptManager report.
		/// </summary>
		public Cm_Luck meg = new Cm_Luck();
		
		public NCMRoulette()
		{
			// Roulette requests use 368, with a Cm_Luck payload.
			msgId = 368;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(meg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMMysteryShop : GTCPMessage
    {
		/// <summary>
		/// The payload also sits in meg, so the send report is skipped. The id is 242, one above
		/// NSMMarket's 241.
		/// </summary>
		public Cm_MysteryMarket meg = new Cm_MysteryMarket();
		
		public NCMMysteryShop()
		{
			msgId = 242;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(meg, stream);
		}
	}
        
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMMagicEquip : GTCPMessage
    {
		public Cm_Magic meg = new Cm_Magic();
		
		public NCMMagicEquip()
		{
			// Cm_Magic requests use 372, so they sit just above the sawmill ids 370 and 371.
			msgId = 372;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(meg, stream);
		}
	}
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NCMKingdom : GTCPMessage
    {
		/// <summary>
		/// The payload is stored in meg like the three classes above. Kingdom requests use 462,
		/// next to country war at 460.
		/// </summary>
		public Cm_Kingdom meg = new Cm_Kingdom();
		
		public NCMKingdom()
		{
			msgId = 462;
		}
		
		public override void WriteToStream(Stream stream)
		{
			SendMessageBuilder.Serialize(meg, stream);
		}
	}
		
    /// <summary>
    /// Network communication msg
    /// </summary>
    public class NSMItemChangeLog : GTCPMessage
    {
        /// <summary>
        /// This stays null until ReadFromStream runs, so it is only readable after a message has
        /// been received and decoded.
        /// </summary>
        public Sm_ItemChangeLog msg;
		
		public NSMItemChangeLog()
        {
            msgId = 602;
        }

		public override void ReadFromStream(Stream stream)
        {
            // Each call replaces msg with a newly deserialized object rather than merging into the
            // old one.
            msg=RecvMessageBuilder.Deserialize<Sm_ItemChangeLog>(stream);
        }
    }

    /// <summary>
    /// Network communication msg
    /// </summary>
    public class NSM_Reconnect : GTCPMessage
    {
        public galvebex.lib.network.protos.Sm_Reconnect msg;

        public NSM_Reconnect()
        {
            // The reconnect reply is 3, one above the reconnect request's 2.
            msgId = 3;
        }

        public override void ReadFromStream(Stream stream)
        {
            msg=RecvMessageBuilder.Deserialize<galvebex.lib.network.protos.Sm_Reconnect>(stream);
        }
    }

    /// <summary>
    /// Network communication msg
    /// </summary>
    public class NSMLogin : GTCPMessage
    {
        public Sm_Login_GameServer msg;
		
		public NSMLogin()
        {
            // The login reply is 112, following the login and logout requests at 110 and 111.
            msgId = 112;
        }

		public override void ReadFromStream(Stream stream)
        {
            msg=RecvMessageBuilder.Deserialize<Sm_Login_GameServer>(stream);
        }
    }
	
    /// <summary>
    /// Network communication msg
    /// </summary>
    public class NSMPlayer : GTCPMessage
    {
        public Sm_Player msg;
		
		public NSMPlayer()
        {
            // Player data is received under 120, while NCM_Player queries go out as 121.
            msgId = 120;
        }

		public override void ReadFromStream(Stream stream)
        {
            msg=RecvMessageBuilder.Deserialize<Sm_Player>(stream);
        }
    }
    
    /// <summary>
    /// Network communication msg
    /// </summary>
    public class NSMResourcePoint : GTCPMessage
    {
        public Sm_ResourcePoint msg;
		
		public NSMResourcePoint()
        {
            // Resource point data has id 171 and no matching request class.
            msgId = 171;
        }

		public override void ReadFromStream(Stream stream)
        {
            msg=RecvMessageBuilder.Deserialize<Sm_ResourcePoint>(stream);
        }
    }
    
    /// <summary>
    /// Network communication msg
    /// </summary>
    public class NSMBuildings : GTCPMessage
    {
        public Sm_Buildings msg;
		
		public NSMBuildings()
        {
            // Building data is received under 130, while building requests use 131.
            msgId = 130;
        }

		public override void ReadFromStream(Stream stream)
        {
            msg=RecvMessageBuilder.Deserialize<Sm_Buildings>(stream);
        }
    }
	
    /// <summary>
    /// Network communication msg
    /// </summary>
    public class NSMResidence : GTCPMessage
    {
        public Sm_Residences msg;
		
		public NSMResidence()
        {
            // Residence data uses 181, one above the residence request's 180.
            msgId = 181;
        }

		public override void ReadFromStream(Stream stream)
        {
            msg=RecvMessageBuilder.Deserialize<Sm_Residences>(stream);
        }
    }
    
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NSMWoodMaker : GTCPMessage
    {
        public Sm_Sawmills msg;
		
		public NSMWoodMaker()
        {
            // Sawmill data uses 371, paired with the NCM_WoodMaker request at 370.
            msgId = 371;
        }

		public override void ReadFromStream(Stream stream)
        {
            msg=RecvMessageBuilder.Deserialize<Sm_Sawmills>(stream);
        }
    }
    
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NSMStoreHouse : GTCPMessage
    {
        public Sm_Storehouse msg;
		
		public NSMStoreHouse()
        {
            // Storehouse data is received under 191.
            msgId = 191;
        }

		public override void ReadFromStream(Stream stream)
        {
            msg=RecvMessageBuilder.Deserialize<Sm_Storehouse>(stream);
        }
    }
    
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NSMItemBag : GTCPMessage
    {
        public Sm_ItemBag msg;
		
		public NSMItemBag()
        {
            // Item bag contents come in under 160, while bag requests go out under 161.
            msgId = 160;
        }

		public override void ReadFromStream(Stream stream)
        {
            msg=RecvMessageBuilder.Deserialize<Sm_ItemBag>(stream);
        }
    }
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NSMReinforce : GTCPMessage
    {
        public Sm_EquipmentReinforce msg;
		
		public NSMReinforce()
        {
            // Reinforce results use 221, after the request's 220.
            msgId = 221;
        }

		public override void ReadFromStream(Stream stream)
        {
            msg=RecvMessageBuilder.Deserialize<Sm_EquipmentReinforce>(stream);
        }
    }
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NSMWash : GTCPMessage
    {
        public Sm_EquipmentWash msg;
		
		public NSMWash()
        {
            // Wash results use 223, after the request's 222.
            msgId = 223;
        }

		public override void ReadFromStream(Stream stream)
        {
            msg=RecvMessageBuilder.Deserialize<Sm_EquipmentWash>(stream);
        }
    }
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NSMAntiqueRiseStar : GTCPMessage
    {
        public Sm_AntiqueRisesAstral msg;
		
		public NSMAntiqueRiseStar()
        {
            // Rise-star results use 231.
            msgId = 231;
        }

		public override void ReadFromStream(Stream stream)
        {
            msg=RecvMessageBuilder.Deserialize<Sm_AntiqueRisesAstral>(stream);
        }
    }
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NSMAntiqueMerge : GTCPMessage
    {
        public Sm_AntiqueUpgrade msg;
		
		public NSMAntiqueMerge()
        {
            // Upgrade results use 233.
            msgId = 233;
        }

		public override void ReadFromStream(Stream stream)
        {
            msg=RecvMessageBuilder.Deserialize<Sm_AntiqueUpgrade>(stream);
        }
    }
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NSMMission : GTCPMessage
    {
        public Sm_Mission msg;
		
		public NSMMission()
        {
            // Mission data uses 211.
            msgId = 211;
        }

		public override void ReadFromStream(Stream stream)
        {
            msg=RecvMessageBuilder.Deserialize<Sm_Mission>(stream);
        }
    }
	
    /// <summary>
    /// Network communication msg
    /// </summary>
    public class NSMServerTime : GTCPMessage
    {
        public Sm_ServerTime msg;

        public NSMServerTime()
        {
            // Server time arrives under 150 and has no matching request class.
            msgId = 150;
        }

        public override void ReadFromStream(Stream stream)
        {
            msg=RecvMessageBuilder.Deserialize<Sm_ServerTime>(stream);
        }
    }
    
    /// <summary>
    /// Network communication msg
    /// </summary>
    public class NSMNotice : GTCPMessage
    {
        public Sm_NoticeOnlyKey msg;

        public NSMNotice()
        {
            // Notices arrive as a Sm_NoticeOnlyKey payload under 140.
            msgId = 140;
        }

        public override void ReadFromStream(Stream stream)
        {
            msg=RecvMessageBuilder.Deserialize<Sm_NoticeOnlyKey>(stream);
        }
    }
    
    /// <summary>
    /// Network communication msg
    /// </summary>
    public class NSMMarket : GTCPMessage
    {
        public Sm_Market msg;
		
		public NSMMarket()
        {
            msgId = 241;
        }

		public override void ReadFromStream(Stream stream)
        {
            msg=RecvMessageBuilder.Deserialize<Sm_Market>(stream);
        }
    }

    /// <summary>
    /// Network communication msg
    /// </summary>
    public class NSMMarqueePack : GTCPMessage
    {
        public Sm_MarqueePack msg;

        public NSMMarqueePack()
        {
            // Marquee data is read under 472, while marquee requests go out as 470.
            msgId = 472;
        }

        public override void ReadFromStream(Stream stream)
        {
            msg = RecvMessageBuilder.Deserialize<Sm_MarqueePack>(stream);
        }
    }
    
    /// <summary>
    /// Network communication msg
    /// </summary>
    public class NSMHeros : GTCPMessage
    {
        public Sm_Heros msg;
		
		public NSMHeros()
        {
            // Hero data uses 261 and answers both request classes that send 260.
            msgId = 261;
        }

		public override void ReadFromStream(Stream stream)
        {
            msg=RecvMessageBuilder.Deserialize<Sm_Heros>(stream);
        }
    }
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NSMPve : GTCPMessage
    {
        public Sm_Pve msg;
		
		public NSMPve()
        {
            // PvE data uses 281.
            msgId = 281;
        }

		public override void ReadFromStream(Stream stream)
        {
            msg=RecvMessageBuilder.Deserialize<Sm_Pve>(stream);
        }
    }
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NSMDebug : GTCPMessage
    {
        public Sm_DebugText msg;
		public NSMDebug()
        {
            // Debug text uses 601, between the GM command request's 600 and the item change log's
            // 602.
            msgId = 601;
        }

		public override void ReadFromStream(Stream stream)
        {
            msg = RecvMessageBuilder.Deserialize<Sm_DebugText>(stream);
        }
    }
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NSMTavern : GTCPMessage
    {
        public Sm_Tavern msg;
		
		public NSMTavern()
        {
            // Tavern data uses 271.
            msgId = 271;
        }

		public override void ReadFromStream(Stream stream)
        {
            msg = RecvMessageBuilder.Deserialize<Sm_Tavern>(stream);
        }
    }
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NSMBlacksmith : GTCPMessage
    {
	   	public Sm_Blacksmith msg;
		
		public NSMBlacksmith()
        {
            // Blacksmith data uses 291.
            msgId = 291;
        }

		public override void ReadFromStream(Stream stream)
        {
            msg = RecvMessageBuilder.Deserialize<Sm_Blacksmith>(stream);
        }
    }
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NSMEnergyRule : GTCPMessage
    {
	   	public Sm_EnergyRule msg;
		
		public NSMEnergyRule()
        {
            // Energy rule data uses 301.
            msgId = 301;
        }

		public override void ReadFromStream(Stream stream)
        {
            msg = RecvMessageBuilder.Deserialize<Sm_EnergyRule>(stream);
        }
    }
	
	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NSMCityHallAffairs : GTCPMessage
    {
	   	public Sm_CityHallAffairs msg;
		
		public NSMCityHallAffairs()
        {
            // City hall affairs data uses 311.
            msgId = 311;
        }

		public override void ReadFromStream(Stream stream)
        {
            msg = RecvMessageBuilder.Deserialize<Sm_CityHallAffairs>(stream);
        }
    }

	/// <summary>
    /// Network communication msg
    /// </summary>
    public class NSMMail : GTCPMessage
    {
	   	public Sm_Mail msg;
		
		public NSMMail()
        {
            msgId = 321;
        }

		public override void ReadFromStream(Stream stream)
        {
            // Mail data is deserialized into msg under id 321, as the response counterpart of
            // NCMMail's 320.
            msg = RecvMessageBuilder.Deserialize<Sm_Mail>(stream);
        }
    }
}
