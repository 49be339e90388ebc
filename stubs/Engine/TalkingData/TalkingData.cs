// Stands in for the TalkingData Game Analytics SDK (TalkingDataGA, TDGAAccount, TDGAVirtualCurrency, TDGAItem, TDGAMission):
// nothing leaves the process; every call is recorded in memory, in order, in TalkingDataGA.Calls.
using System;
using System.Collections.Generic;

public static class TalkingDataGA
{
	public static readonly List<string> Calls = new List<string>();
	public static bool Started { get; private set; }

	internal static void Record(string call, params object[] args)
	{
		lock (Calls) Calls.Add(call + "(" + string.Join(", ", args) + ")");
	}

	public static void OnStart(string appId, string channelId) { Started = true; Record("OnStart", appId, channelId); }
	public static void OnEnd() { Started = false; Record("OnEnd"); }
	/// <summary>
	/// Returns a fixed empty string; the SDK returns the identifier it assigns to the device.
	/// </summary>
	public static string GetDeviceId() { return string.Empty; }

	public static void OnEvent(string actionId, Dictionary<string, object> parameters)
	{
		List<string> pairs = new List<string>();
		if (parameters != null)
			foreach (KeyValuePair<string, object> p in parameters) pairs.Add(p.Key + "=" + p.Value);
		Record("OnEvent", actionId, "{" + string.Join(", ", pairs) + "}");
	}
}

public class TDGAAccount
{
	public static TDGAAccount Current { get; private set; }
	public string AccountId { get; private set; }
	public string AccountName { get; private set; }
	public Enum AccountType { get; private set; }
	public int Level { get; private set; }
	public string GameServer { get; private set; }

	public static TDGAAccount SetAccount(string accountId)
	{
		TalkingDataGA.Record("TDGAAccount.SetAccount", accountId);
		if (Current == null || Current.AccountId != accountId) Current = new TDGAAccount { AccountId = accountId };
		return Current;
	}

	public void SetAccountType(Enum type) { AccountType = type; TalkingDataGA.Record("TDGAAccount.SetAccountType", type); }
	public void SetAccountName(string accountName) { AccountName = accountName; TalkingDataGA.Record("TDGAAccount.SetAccountName", accountName); }
	public void SetLevel(int level) { Level = level; TalkingDataGA.Record("TDGAAccount.SetLevel", level); }
	public void SetGameServer(string gameServer) { GameServer = gameServer; TalkingDataGA.Record("TDGAAccount.SetGameServer", gameServer); }
}

public static class TDGAVirtualCurrency
{
	public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
	{
		TalkingDataGA.Record("TDGAVirtualCurrency.OnChargeRequest", orderId, iapId, currencyAmount, currencyType, virtualCurrencyAmount, paymentType);
	}
	public static void OnChargeSuccess(string orderId) { TalkingDataGA.Record("TDGAVirtualCurrency.OnChargeSuccess", orderId); }
	public static void OnReward(double virtualCurrencyAmount, string reason) { TalkingDataGA.Record("TDGAVirtualCurrency.OnReward", virtualCurrencyAmount, reason); }
}

public static class TDGAItem
{
	public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency) { TalkingDataGA.Record("TDGAItem.OnPurchase", item, itemNumber, priceInVirtualCurrency); }
	public static void OnUse(string item, int itemNumber) { TalkingDataGA.Record("TDGAItem.OnUse", item, itemNumber); }
}

public static class TDGAMission
{
	public static void OnBegin(string missionId) { TalkingDataGA.Record("TDGAMission.OnBegin", missionId); }
	public static void OnCompleted(string missionId) { TalkingDataGA.Record("TDGAMission.OnCompleted", missionId); }
	public static void OnFailed(string missionId, string cause) { TalkingDataGA.Record("TDGAMission.OnFailed", missionId, cause); }
}
