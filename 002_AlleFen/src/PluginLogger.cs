/*
 * Formats gameplay events into short colon-separated strings and hands each to
 * PlatformTool.DataLog2 under a fixed key, so the active platform decides where, or whether, each
 * event is recorded.
 */
using UnityEngine;
using soldaNia.mProject.centerServer.protos;

public class PluginLogger
{
	protected static PluginLogger _instance = null;
	public static PluginLogger Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new PluginLogger();
			}
			return _instance;
		}
	}

	/// <summary>
	/// On the 360 group of platforms, "Level" also makes DataLog2 submit player data.
	/// </summary>
	public const string LOG_LEVEL = "Level";
	public const string LOG_REWARD = "Reward";
	public const string LOG_ONPURCHASE = "OnPurchase";
	public const string LOG_PVE = "PVE";

	public void LogLevel(int playerLevel)
	{
		string log = string.Format("{0}", playerLevel);
		PlatformTool.instance.DataLog2(LOG_LEVEL, log);
	}

	public void LogReward(long count, string reason)
	{
		string log = string.Format("{0}:{1}", count, reason);
		PlatformTool.instance.DataLog2(PluginLogger.LOG_REWARD, log);
	}

	public void LogPurchase(string itemName, long count, double price)
	{
		string log = string.Format("{0}:{1}:{2}", itemName, count, price);
		PlatformTool.instance.DataLog2(PluginLogger.LOG_ONPURCHASE, log);
	}

	public void LogPVEState(int id, int state)
	{
		string log = string.Format("{0}:{1}", id, state);
		// State 2 gets a ":Failed" suffix: id 12 with state 2 logs "12:2:Failed", while state 1
		// logs "12:1".
		if (state == 2)
		{
			log += ":Failed";
		}
		
		PlatformTool.instance.DataLog2(PluginLogger.LOG_PVE, log);
	}
}
