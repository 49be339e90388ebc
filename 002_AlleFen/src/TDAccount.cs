/*
 * Wraps TalkingData game analytics calls behind one shared instance, so game code reports logins,
 * account level and server, currency charges and rewards, item purchases and use, mission progress
 * and custom events through a single object. Every reporting method first returns without doing
 * anything when running in the macOS or Windows Unity editor. Most then log the call through
 * RuntimeCommon.Log and forward it to the matching TDGA or TalkingDataGA call. Account-scoped
 * calls share the static account handle, which only a login or bind call creates, so OnEnterServer
 * and OnLevelUp have no effect until one of those has run. The string constants are action ids and
 * parameter keys for onEvent.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;

public class TDAccount
{
    /// <summary>
    /// Set only by the single-argument OnLogin, and onEvent copies it into event parameters. The
    /// two-argument OnLogin and OnBindAccount leave it unchanged.
    /// </summary>
    private static string _accountId;

    /// <summary>
    /// Action ids for onEvent and OnEvent: a download failure, a connection error, then the
    /// AID_CLICK_MF_* values naming clicked icons and buttons.
    /// </summary>
    public static readonly string AID_DOWNLOAD_FAIL = "downloadFail";
    public static readonly string AID_GAMECONNECT_ERROR = "gameConnectError";
    public static readonly string AID_CLICK_MF_EVERCARD_ICON = "everCardIcon";
    public static readonly string AID_CLICK_MF_RECHARGE_ICON = "rechargeIcon";
    public static readonly string AID_CLICK_MF_FIRST_RECHARGE_ICON = "firstRechargeIcon";
    public static readonly string AID_CLICK_MF_LIMIT_HERO_ICON = "LimitHeroIcon";
    public static readonly string AID_CLICK_MF_CHEAPACTIVITY_ICON = "cheapActivityIcon";
    public static readonly string AID_CLICK_MF_SIGN_ICON = "signIcon";
    public static readonly string AID_CLICK_MF_HEAD_ICON = "headIcon";
    public static readonly string AID_CLICK_MF_ONLINE_BONUS_ICON = "onlineBonusIcon";
    public static readonly string AID_CLICK_MF_RANK_ICON = "rankIcon";
    public static readonly string AID_CLICK_MF_DAILYMISSION_ICON = "dailyMissionIcon";
    public static readonly string AID_CLICK_MF_MISSION_ICON = "missionIcon";
    public static readonly string AID_CLICK_MF_BAG_ICON = "bagIcon";
    public static readonly string AID_CLICK_MF_HERO_ICON = "heroIcon";
    public static readonly string AID_CLICK_MF_ADDMONEY_BTN = "addMoneyBtn";
	public static readonly string AID_CLICK_MF_ADDGOLD_BTN = "addGoldBtn";
	public static readonly string AID_CLICK_MF_ADDENERGY_BTN = "addEnergyBtn";

	/// <summary>
	/// Action ids for building clicks; the values are plain lower-case names.
	/// </summary>
	public static readonly string AID_CLICK_MF_TAVERN_BUILD = "tavern";
	public static readonly string AID_CLICK_MF_BLACKSMITH_BUILD = "blacksmith";
	public static readonly string AID_CLICK_MF_HEROROAD_BUILD = "heroroad";
	public static readonly string AID_CLICK_MF_BARRACKS_BUILD = "barracks";
	public static readonly string AID_CLICK_MF_PVP_BUILD = "pvp";
	public static readonly string AID_CLICK_MF_MARKET_BUILD = "market";
	public static readonly string AID_CLICK_MF_GATE_BUILD = "gate";
	public static readonly string AID_CLICK_MF_LEAGUE_BUILD = "league";
	public static readonly string AID_CLICK_MF_TRIALTOWER_BUILD = "trialtower";
	public static readonly string AID_CLICK_MF_MAILBOX_BUILD = "mailbox";

    public static readonly string AID_CLICK_PVP_PVP_1 = "pvp1";
    public static readonly string AID_CLICK_PVP_PVP_2 = "pvp2";

    public static readonly string AID_CLICK_HEROINFO_SKILL = "skillInfo";
    public static readonly string AID_CLICK_HEROINFO_LIEUTENANT = "lieutenantInfo";
    public static readonly string AID_CLICK_HEROINFO_YOKE = "yokeInfo";

    public static readonly string AID_CLICK_TAVERN_TAB1 = "tavernTab1";
    public static readonly string AID_CLICK_TAVERN_TAB2 = "tavernTab2";
    public static readonly string AID_CLICK_TAVERN_TAB3 = "tavernTab3";
    public static readonly string AID_CLICK_TAVERN_TAB4 = "tavernTab4";

    /// <summary>
    /// Paired action ids, one sent when a recharge starts and one when it completes.
    /// </summary>
    public static readonly string AID_RECHARGE_BEGIN = "rechargeBegin";
    public static readonly string AID_RECHARGE_COMPLETE = "rechargeComplete";

    /// <summary>
    /// Parameter keys for event dictionaries; onEvent fills APK_ACCOUNT_ID itself when the caller
    /// leaves it out.
    /// </summary>
    public static readonly string APK_ACCOUNT_ID = "accountId";
    public static readonly string APK_PLAYER_ID = "playerId";
    public static readonly string APK_PLAYER_LEVEL = "playerLevel";
    public static readonly string APK_VIP_LEVEL = "vipLevel";
    public static readonly string APK_MONEY = "money";
    public static readonly string APK_VIP_MONEY = "vipMoney";
    public static readonly string APK_HERO_ID = "heroId";
    public static readonly string APK_RECHARGE_MONEY = "rechargeMoney";

    /// <summary>
    /// The single shared instance, since the constructor is private; all state is static, so every
    /// call sees the same account.
    /// </summary>
    public static readonly TDAccount instance = new TDAccount();

    private TDAccount() { }

    /// <summary>
    /// Handle returned by TDGAAccount.SetAccount. Every login or bind call replaces it, and it
    /// stays null until the first one, which is what the null checks in OnEnterServer and OnLevelUp
    /// guard against.
    /// </summary>
    private static TDGAAccount account;

    /// <summary>
    /// Reports an anonymous login by recording the id for onEvent, creating the account handle and
    /// marking it ANONYMOUS. In the editor nothing is stored, so _accountId keeps its old value.
    /// </summary>
    public void OnLogin(string accountId)
    {
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }

        RuntimeCommon.Log(string.Format("[TalkingData] OnLogin. accountId:{0}", accountId));

        _accountId = accountId;

        account = TDGAAccount.SetAccount(accountId);
        account.SetAccountType(AccountType.ANONYMOUS);
    }

    /// <summary>
    /// Reports a registered login: accountId keys the handle and userId becomes its account name,
    /// while _accountId is not touched.
    /// </summary>
    public void OnLogin(string accountId, string userId)
    {
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }

        RuntimeCommon.Log(string.Format("[TalkingData] OnLogin. accountId:{0}, userId:{1}", accountId, userId));

        account = TDGAAccount.SetAccount(accountId);
        account.SetAccountType(AccountType.REGISTERED);
        account.SetAccountName(userId);
    }

    /// <summary>
    /// Runs the same steps as the registered OnLogin when an account is bound, and the latest call
    /// replaces the shared handle.
    /// </summary>
    public void OnBindAccount(string accountId, string userId)
    {
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }

        RuntimeCommon.Log(string.Format("[TalkingData] OnBindAccount. accountId:{0}, userId:{1}", accountId, userId));

        account = TDGAAccount.SetAccount(accountId);
        account.SetAccountType(AccountType.REGISTERED);
        account.SetAccountName(userId);
    }

    public void OnEnterServer(string serverName)
    {
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }
        // Without a handle from a login or bind there is no account to attach the server to, so
        // the call is dropped before logging.
        if (account == null)
        {
            return;
        }

        RuntimeCommon.Log(string.Format("[TalkingData] SetGameServer. serverName:{0}", serverName));

        account.SetGameServer(serverName);
    }

    /// <summary>
    /// Sets the account level, but like OnEnterServer it is skipped until a login or bind has
    /// created the handle.
    /// </summary>
    public void OnLevelUp(int level)
    {
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }
        if (account == null)
        {
            return;
        }

        RuntimeCommon.Log(string.Format("[TalkingData] SetLevel. level:{0}", level));

        account.SetLevel(level);
    }

    /// <summary>
    /// Reports the start of a real-money charge, with amounts passed through unchanged; the orderId
    /// links it to the later OnChargeSuccess call with the same id.
    /// </summary>
    public void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
    {
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }

        RuntimeCommon.Log(string.Format("[TalkingData] OnChargeRequest. orderId:{0}, iapId:{1}, currencyAmount:{2}, currencyType:{3}, virtualCurrencyAmount:{4}, paymentType:{5}"
            , orderId, iapId, currencyAmount, currencyType, virtualCurrencyAmount, paymentType));

        TDGAVirtualCurrency.OnChargeRequest(orderId, iapId, currencyAmount, currencyType, virtualCurrencyAmount, paymentType);
    }

    /// <summary>
    /// Marks the order opened by OnChargeRequest as paid, matched by orderId.
    /// </summary>
    public void OnChargeSuccess(string orderId)
    {
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }

        RuntimeCommon.Log(string.Format("[TalkingData] OnChargeSuccess. orderId:{0}", orderId));

        TDGAVirtualCurrency.OnChargeSuccess(orderId);
    }

    /// <summary>
    /// Reports virtual currency given to the player, labelled by reason.
    /// </summary>
    public void OnReward(double virtualCurrencyAmount, string reason)
    {
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }

        RuntimeCommon.Log(string.Format("[TalkingData] OnReward. virtualCurrencyAmount:{0}, reason:{1}", virtualCurrencyAmount, reason));

        TDGAVirtualCurrency.OnReward(virtualCurrencyAmount, reason);
    }

    /// <summary>
    /// Reports buying itemNumber units of item at a virtual-currency price; like the other item and
    /// mission calls it needs no account handle.
    /// </summary>
    public void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency)
    {
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }

        RuntimeCommon.Log(string.Format("[TalkingData] OnPurchase. item:{0}, itemNumber:{1}, priceInVirtualCurrency:{2}", item, itemNumber, priceInVirtualCurrency));

        TDGAItem.OnPurchase(item, itemNumber, priceInVirtualCurrency);
    }

    public void OnUse(string item, int itemNumber)
    {
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }

        RuntimeCommon.Log(string.Format("[TalkingData] OnUse. item:{0}, itemNumber:{1}", item, itemNumber));

        TDGAItem.OnUse(item, itemNumber);
    }

    /// <summary>
    /// OnBegin opens missionId, and OnCompleted or OnFailed later closes it with the same id.
    /// </summary>
    public void OnBegin(string missionId)
    {
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }

        RuntimeCommon.Log(string.Format("[TalkingData] OnBegin. missionId:{0}", missionId));

        TDGAMission.OnBegin(missionId);
    }

    public void OnCompleted(string missionId)
    {
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }

        RuntimeCommon.Log(string.Format("[TalkingData] OnCompleted. missionId:{0}", missionId));

        TDGAMission.OnCompleted(missionId);
    }

    public void OnFailed(string missionId, string cause)
    {
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }

        RuntimeCommon.Log(string.Format("[TalkingData] OnFailed. missionId:{0}, cause:{1}", missionId, cause));

        TDGAMission.OnFailed(missionId, cause);
    }

    /// <summary>
    /// When the caller has not supplied APK_ACCOUNT_ID and an anonymous login recorded an id, that
    /// id is added to the caller's own dictionary before sending, so the caller sees the extra key
    /// afterwards. parameters must not be null, and nothing is logged here.
    /// </summary>
    public void onEvent(string actionId, Dictionary<String, object> parameters)
    {
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }
        if (!parameters.ContainsKey(APK_ACCOUNT_ID) && !string.IsNullOrEmpty(_accountId))
        {
            parameters.Add(APK_ACCOUNT_ID, _accountId);
        }
        TalkingDataGA.OnEvent(actionId, parameters);
    }

    /// <summary>
    /// Sends parameters exactly as given, with no account id added and no log line.
    /// </summary>
    public static void OnEvent(string actionId, Dictionary<String, object> parameters)
    {
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }

        TalkingDataGA.OnEvent(actionId, parameters);

    }

    /// <summary>
    /// Buckets a VIP money total into a label; each bucket includes its lower bound and excludes
    /// its upper one. For example, 99 gives "&lt; 100", 500 gives "500 - 1000", 19999 gives "10000
    /// - 20000", 20000 or more gives "20000+", and negative values fall into "&lt; 100".
    /// </summary>
    public static string GetVipMoneyRange(int vipMoney)
    {
        if (vipMoney < 100)
        {
            return "< 100";
        }
        else if (vipMoney < 500)
        {
            return "100 - 500";
        }
        else if (vipMoney < 1000)
        {
            return "500 - 1000";
        }
        else if (vipMoney < 2000)
        {
            return "1000 - 2000";
        }
        else if (vipMoney < 5000)
        {
            return "2000 - 5000";
        }
        else if (vipMoney < 10000)
        {
            return "5000 - 10000";
        }
        else if (vipMoney < 20000)
        {
            return "10000 - 20000";
        }
        else
        {
            return "20000+";
        }
    }

}
