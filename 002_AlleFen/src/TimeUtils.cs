using System;
using UnityEngine;

/// <summary>
/// Server timestamps are milliseconds since 1970-01-01 UTC, shown in local time. The server clock
/// is the last DataManager.serverTime plus the real time passed since it changed.
/// </summary>
public static class TimeUtils
{
	private static readonly DateTime epoch = new DateTime (1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
	private static long lastServerTime;
	private static float lastServerTimeAt;

	public static DateTime GetDateTime (string timeStamp)
	{
		long ms;
		if (!long.TryParse (timeStamp, out ms)) {
			ms = 0;
		}
		return epoch.AddMilliseconds (ms).ToLocalTime ();
	}

	public static DateTime GetServerDateTime ()
	{
		long serverTime = DataManager.Instance.serverTime;
		if (serverTime <= 0) {
			return DateTime.Now;
		}
		if (serverTime != lastServerTime) {
			lastServerTime = serverTime;
			lastServerTimeAt = Time.realtimeSinceStartup;
		}
		return GetDateTime (serverTime.ToString ()).AddSeconds (Time.realtimeSinceStartup - lastServerTimeAt);
	}

	/// <summary>
	/// The device clock in milliseconds since 1970-01-01 UTC.
	/// </summary>
	public static long CurDateTimeTimeStamp ()
	{
		return (long)(DateTime.UtcNow - epoch).TotalMilliseconds;
	}
}
