/*
 * Forwards the scheduling and cancelling of notifications to a static Android Java class, which is
 * created on first use and then reused. Every public call returns at once in the Unity editor on
 * macOS or Windows. Callers pass a delay in milliseconds and an enum type, which goes to Java as
 * its int value.
 */
using UnityEngine;

public class LocalNotificationPlugin
{
	public enum NotificationType
	{
		Once,
		ElapsedRealtimeWakeup,
		RepeatDay
	}

    /// <summary>
    /// Null until Init runs, then stays set for the rest of the process.
    /// </summary>
    private static AndroidJavaClass ajc;

	private static void Init()
	{
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }

        if (ajc != null)
        {
            return;
        }
        ajc = new AndroidJavaClass("com.zenlevia.localnotification.Plugin");
	}

	public static void ScheduleLocalNotification(string contentText, long timeMillis, NotificationType type)
	{
        // Uses the one string as ticker, title and content.
        ScheduleLocalNotification(contentText, contentText, contentText, timeMillis, type);
	}

	public static void ScheduleLocalNotification(string tickerText, string contentTitle, string contentText, long timeMillis, NotificationType type)
	{
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }
        RuntimeCommon.Log("ScheduleLocalNotification " + tickerText);
		Init();
		// The enum goes across as an int: Once is 0, ElapsedRealtimeWakeup is 1 and RepeatDay is
		// 2.
		ajc.CallStatic("ScheduleLocalNotification", new object[]
		{
			tickerText,
			contentTitle,
			contentText,
			timeMillis,
			(int)type
		});
	}

	public static void ScheduleLocalNotification2(string tickerText, string contentTitle, string contentText, long timeMillis, long intervalMillis, NotificationType type)
	{
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }
		Init();
		ajc.CallStatic("ScheduleLocalNotification2", new object[]
		{
			tickerText,
			contentTitle,
			contentText,
			timeMillis,
			intervalMillis,
			(int)type
		});
	}

	public static void CancelLocalNotification(string tickerText, string contentTitle, string contentText)
	{
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }

        Init();
		// Only the three text strings are passed here, with no time or type.
		ajc.CallStatic("CancelLocalNotification", new object[]
		{
			tickerText,
			contentTitle,
			contentText
		});
	}
}
