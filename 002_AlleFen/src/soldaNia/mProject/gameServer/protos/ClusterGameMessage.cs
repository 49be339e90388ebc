/*
 * Declares one GTCPMessage subclass per incoming message. Each constructor stamps the inherited
 * msgId with a fixed number. Each ReadFromStream override fills the public msg field by
 * deserializing one specific Sm_ type from the stream through RecvMessageBuilder. The classes
 * share no state, and no two of them use the same id. Only the id and the payload type differ
 * between classes, so code that handles a message reads msg after ReadFromStream has run.
 */
namespace soldaNia.mProject.gameServer.protos
{
    using System.IO;
    
    
    /// <summary>
    /// Id 330 selects an Sm_PlayerUpgrade payload. The id belongs to the class, so every instance
    /// carries the same value.
    /// </summary>
    public class NSMPlayerUpgrade : GTCPMessage
    {
        
        public Sm_PlayerUpgrade msg;
        
        public NSMPlayerUpgrade()
        {
            this.msgId = 330;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            // Each call overwrites msg with the deserialized result.
            this.msg = (Sm_PlayerUpgrade)(RecvMessageBuilder.Deserialize<Sm_PlayerUpgrade>(stream));
        }
    }
    /// <summary>
    /// Id 361 opens a run of odd ids from 361 to 369. The rest of that run is spread through the
    /// file in NSMMilitaryRank, NSMLifeLong, NSMSanguoRank and NSMRoulette.
    /// </summary>
    public class NSMPvp : GTCPMessage
    {
        
        public Sm_Pvp msg;
        
        public NSMPvp()
        {
            this.msgId = 361;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            // If deserialization throws, msg keeps its earlier value, because the assignment never
            // happens.
            this.msg = (Sm_Pvp)(RecvMessageBuilder.Deserialize<Sm_Pvp>(stream));
        }
    }
    /// <summary>
    /// Id 351 is declared between 361 and 380, so the order of classes in the file does not follow
    /// the id order.
    /// </summary>
    public class NSMHeroOfRoad : GTCPMessage
    {
        
        public Sm_HeroOfRoad msg;
        
        public NSMHeroOfRoad()
        {
            this.msgId = 351;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            this.msg = (Sm_HeroOfRoad)(RecvMessageBuilder.Deserialize<Sm_HeroOfRoad>(stream));
        }
    }
    /// <summary>
    /// Id 380 with Sm_Barracks. NSMNewBarracks further down is a separate class with id 481 and its
    /// own payload type.
    /// </summary>
    public class NSMBarracks : GTCPMessage
    {
        
        public Sm_Barracks msg;
        
        public NSMBarracks()
        {
            this.msgId = 380;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            this.msg = (Sm_Barracks)(RecvMessageBuilder.Deserialize<Sm_Barracks>(stream));
        }
    }
    /// <summary>
    /// Id 391. Here, as in every class in this file, msg stays null until ReadFromStream runs,
    /// because the constructor only sets the id.
    /// </summary>
    public class NSMTrialTower : GTCPMessage
    {
        
        public Sm_TrialTower msg;
        
        public NSMTrialTower()
        {
            this.msgId = 391;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            this.msg = (Sm_TrialTower)(RecvMessageBuilder.Deserialize<Sm_TrialTower>(stream));
        }
    }
    /// <summary>
    /// The class name is singular, but the payload type is Sm_NewPlayerGuides.
    /// </summary>
    public class NSMNewPlayerGuide : GTCPMessage
    {
        
        public Sm_NewPlayerGuides msg;
        
        public NSMNewPlayerGuide()
        {
            this.msgId = 341;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            this.msg = (Sm_NewPlayerGuides)(RecvMessageBuilder.Deserialize<Sm_NewPlayerGuides>(stream));
        }
    }
    /// <summary>
    /// The payload type is spelled Sm_Sigin; use that exact spelling when referring to it.
    /// </summary>
    public class NSMSignIn : GTCPMessage
    {
        
        public Sm_Sigin msg;
        
        public NSMSignIn()
        {
            // The unqualified msgId resolves to the same inherited field as this.msgId in the
            // other classes.
            msgId = 401;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            msg = (Sm_Sigin)(RecvMessageBuilder.Deserialize<Sm_Sigin>(stream));
        }
    }
    /// <summary>
    /// Id 421 with Sm_ResourceBuy.
    /// </summary>
    public class NSMResourceBuy : GTCPMessage
    {
        
        public Sm_ResourceBuy msg;
        
        public NSMResourceBuy()
        {
            msgId = 421;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            msg = (Sm_ResourceBuy)(RecvMessageBuilder.Deserialize<Sm_ResourceBuy>(stream));
        }
    }
    /// <summary>
    /// Id 441 with Sm_OnlineRewards.
    /// </summary>
    public class NSMOnlineRewards : GTCPMessage
    {
        
        public Sm_OnlineRewards msg;
        
        public NSMOnlineRewards()
        {
            msgId = 441;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            msg = (Sm_OnlineRewards)(RecvMessageBuilder.Deserialize<Sm_OnlineRewards>(stream));
        }
    }
    /// <summary>
    /// The payload type Sm_Consortia does not match the class name, so search by the Sm_ type when
    /// tracing this message.
    /// </summary>
    public class NSMLeague : GTCPMessage
    {
        
        public Sm_Consortia msg;
        
        public NSMLeague()
        {
            this.msgId = 431;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            this.msg = (Sm_Consortia)(RecvMessageBuilder.Deserialize<Sm_Consortia>(stream));
        }
    }
    /// <summary>
    /// Id 451 with Sm_Activities.
    /// </summary>
    public class NSMActivities : GTCPMessage
    {
        
        public Sm_Activities msg;
        
        public NSMActivities()
        {
            this.msgId = 451;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            this.msg = (Sm_Activities)(RecvMessageBuilder.Deserialize<Sm_Activities>(stream));
        }
    }
    /// <summary>
    /// Id 411 carries Sm_Present, another payload not named after its class.
    /// </summary>
    public class NSMExchangePackage : GTCPMessage
    {
        
        public Sm_Present msg;
        
        public NSMExchangePackage()
        {
            this.msgId = 411;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            this.msg = (Sm_Present)(RecvMessageBuilder.Deserialize<Sm_Present>(stream));
        }
    }
    /// <summary>
    /// Id 461 with Sm_CountryWar. NSMKingdom uses the neighbouring id 463, and NSMPost (501)
    /// carries Sm_CountryWarPost.
    /// </summary>
    public class NSMCountryBattle : GTCPMessage
    {
        
        public Sm_CountryWar msg;
        
        public NSMCountryBattle()
        {
            this.msgId = 461;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            this.msg = (Sm_CountryWar)(RecvMessageBuilder.Deserialize<Sm_CountryWar>(stream));
        }
    }
    /// <summary>
    /// Id 481 with Sm_NewBarracks, separate from NSMBarracks at 380.
    /// </summary>
    public class NSMNewBarracks : GTCPMessage
    {
        
        public Sm_NewBarracks msg;
        
        public NSMNewBarracks()
        {
            this.msgId = 481;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            this.msg = (Sm_NewBarracks)(RecvMessageBuilder.Deserialize<Sm_NewBarracks>(stream));
        }
    }
    /// <summary>
    /// Id 491 with Sm_AutoBattleScript.
    /// </summary>
    public class NSMAutoBattleScript : GTCPMessage
    {
        
        public Sm_AutoBattleScript msg;
        
        public NSMAutoBattleScript()
        {
            this.msgId = 491;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            this.msg = (Sm_AutoBattleScript)(RecvMessageBuilder.Deserialize<Sm_AutoBattleScript>(stream));
        }
    }
    /// <summary>
    /// The class name is short, but the payload is Sm_CountryWarPost.
    /// </summary>
    public class NSMPost : GTCPMessage
    {
        
        public Sm_CountryWarPost msg;
        
        public NSMPost()
        {
            this.msgId = 501;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            this.msg = (Sm_CountryWarPost)(RecvMessageBuilder.Deserialize<Sm_CountryWarPost>(stream));
        }
    }
    /// <summary>
    /// The payload type is spelled Sm_FuncionSwitch.
    /// </summary>
    public class NSMFunctionSwitch : GTCPMessage
    {
        
        public Sm_FuncionSwitch msg;
        
        public NSMFunctionSwitch()
        {
            this.msgId = 511;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            this.msg = (Sm_FuncionSwitch)(RecvMessageBuilder.Deserialize<Sm_FuncionSwitch>(stream));
        }
    }
    /// <summary>
    /// Id 521 with Sm_Payment. NSMOrder uses 531 and its own Sm_Order type, so the two are read
    /// independently.
    /// </summary>
    public class NSMPayment : GTCPMessage
    {
        
        public Sm_Payment msg;
        
        public NSMPayment()
        {
            this.msgId = 521;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            this.msg = (Sm_Payment)(RecvMessageBuilder.Deserialize<Sm_Payment>(stream));
        }
    }
    public class NSMOrder : GTCPMessage
    {
        
        public Sm_Order msg;
        
        public NSMOrder()
        {
            this.msgId = 531;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            this.msg = (Sm_Order)(RecvMessageBuilder.Deserialize<Sm_Order>(stream));
        }
    }
    /// <summary>
    /// Id 541 with Sm_NewCityHallAffairs.
    /// </summary>
    public class NSMNewCityHallAffairs : GTCPMessage
    {
        
        public Sm_NewCityHallAffairs msg;
        
        public NSMNewCityHallAffairs()
        {
            this.msgId = 541;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            this.msg = (Sm_NewCityHallAffairs)(RecvMessageBuilder.Deserialize<Sm_NewCityHallAffairs>(stream));
        }
    }
    /// <summary>
    /// NSMNGrab maps id 551 to Sm_Grab.
    /// </summary>
    public class NSMNGrab : GTCPMessage
    {
        
        public Sm_Grab msg;
        
        public NSMNGrab()
        {
            this.msgId = 551;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            this.msg = (Sm_Grab)(RecvMessageBuilder.Deserialize<Sm_Grab>(stream));
        }
    }
    /// <summary>
    /// Id 561 with Sm_MysteryCavern.
    /// </summary>
    public class NSMMysteryCavern : GTCPMessage
    {
        
        public Sm_MysteryCavern msg;
        
        public NSMMysteryCavern()
        {
            this.msgId = 561;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            this.msg = (Sm_MysteryCavern)(RecvMessageBuilder.Deserialize<Sm_MysteryCavern>(stream));
        }
    }
    /// <summary>
    /// Id 571 with Sm_Lieutenant.
    /// </summary>
    public class NSMLieutenant : GTCPMessage
    {
        
        public Sm_Lieutenant msg;
        
        public NSMLieutenant()
        {
            this.msgId = 571;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            this.msg = (Sm_Lieutenant)(RecvMessageBuilder.Deserialize<Sm_Lieutenant>(stream));
        }
    }
    /// <summary>
    /// Id 591 is declared before 581, which is used by NSMDiscountAndLimitBuy.
    /// </summary>
    public class NSMLimitGodHero : GTCPMessage
    {
        
        public Sm_LimitGodHero msg;
        
        public NSMLimitGodHero()
        {
            this.msgId = 591;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            this.msg = (Sm_LimitGodHero)(RecvMessageBuilder.Deserialize<Sm_LimitGodHero>(stream));
        }
    }
    /// <summary>
    /// Id 581 with Sm_DiscountAndLimitBuy.
    /// </summary>
    public class NSMDiscountAndLimitBuy : GTCPMessage
    {
        
        public Sm_DiscountAndLimitBuy msg;
        
        public NSMDiscountAndLimitBuy()
        {
            this.msgId = 581;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            this.msg = (Sm_DiscountAndLimitBuy)(RecvMessageBuilder.Deserialize<Sm_DiscountAndLimitBuy>(stream));
        }
    }
    /// <summary>
    /// Id 363 with Sm_MilitaryRank, part of the odd run that starts at 361.
    /// </summary>
    public class NSMMilitaryRank : GTCPMessage
    {
        
        public Sm_MilitaryRank msg;
        
        public NSMMilitaryRank()
        {
            this.msgId = 363;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            this.msg = (Sm_MilitaryRank)(RecvMessageBuilder.Deserialize<Sm_MilitaryRank>(stream));
        }
    }
    /// <summary>
    /// Id 365 with Sm_LifeLong.
    /// </summary>
    public class NSMLifeLong : GTCPMessage
    {
        
        public Sm_LifeLong msg;
        
        public NSMLifeLong()
        {
            this.msgId = 365;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            this.msg = (Sm_LifeLong)(RecvMessageBuilder.Deserialize<Sm_LifeLong>(stream));
        }
    }
    /// <summary>
    /// Id 367. The payload type is spelled Sm_RANK, in capitals.
    /// </summary>
    public class NSMSanguoRank : GTCPMessage
    {
        
        public Sm_RANK msg;
        
        public NSMSanguoRank()
        {
            this.msgId = 367;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            this.msg = (Sm_RANK)(RecvMessageBuilder.Deserialize<Sm_RANK>(stream));
        }
    }
    /// <summary>
    /// Id 261 with Sm_Heros. It is the second-lowest id here, after 243 in NSMMysteryMarket.
    /// </summary>
    public class NSMHeroInfo : GTCPMessage
    {
        
        public Sm_Heros msg;
        
        public NSMHeroInfo()
        {
            this.msgId = 261;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            this.msg = (Sm_Heros)(RecvMessageBuilder.Deserialize<Sm_Heros>(stream));
        }
    }
    /// <summary>
    /// Id 369, the last of the odd run, carries Sm_Luck.
    /// </summary>
    public class NSMRoulette : GTCPMessage
    {
        
        public Sm_Luck msg;
        
        public NSMRoulette()
        {
            this.msgId = 369;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            this.msg = (Sm_Luck)(RecvMessageBuilder.Deserialize<Sm_Luck>(stream));
        }
    }
    /// <summary>
    /// Id 243, the lowest id in the file, with Sm_MysteryMarket.
    /// </summary>
    public class NSMMysteryMarket : GTCPMessage
    {
        
        public Sm_MysteryMarket msg;
        
        public NSMMysteryMarket()
        {
            this.msgId = 243;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            this.msg = (Sm_MysteryMarket)(RecvMessageBuilder.Deserialize<Sm_MysteryMarket>(stream));
        }
    }
    /// <summary>
    /// Id 373 with Sm_Magic.
    /// </summary>
    public class NSMMagicEquip : GTCPMessage
    {
        
        public Sm_Magic msg;
        
        public NSMMagicEquip()
        {
            this.msgId = 373;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            this.msg = (Sm_Magic)(RecvMessageBuilder.Deserialize<Sm_Magic>(stream));
        }
    }
    /// <summary>
    /// Id 463 with Sm_Kingdom. A new message follows the same shape: set an id not used above in
    /// the constructor, and deserialize its Sm_ type in ReadFromStream.
    /// </summary>
    public class NSMKingdom : GTCPMessage
    {
        
        public Sm_Kingdom msg;
        
        public NSMKingdom()
        {
            this.msgId = 463;
        }
        
        public override void ReadFromStream(Stream stream)
        {
            this.msg = (Sm_Kingdom)(RecvMessageBuilder.Deserialize<Sm_Kingdom>(stream));
        }
    }
}
