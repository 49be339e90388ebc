/*
 * Schedules local reminders through LocalNotificationPlugin. The first run of Init sets three
 * daily repeating reminders at 12, 18 and 21 o'clock. A one-off reminder 48 hours ahead is set
 * each time the app loses focus or quits. One component instance is kept across scenes, and a
 * static flag limits Init to one run per process.
 */
using System;
using UnityEngine;

public class MyLocalNotification : MonoBehaviour
{
    public enum MyNotification
    {
        MEAL = 2,
        LONGTIMEAFTER = 5
    }

    private static MyLocalNotification _instance;
    private static bool _inited = false;

    private void Awake()
    {
        if (_instance)
        {
            // Removes only this duplicate component, not its GameObject.
            Destroy(this);
            return;
        }
        _instance = this;
        DontDestroyOnLoad(gameObject);
    }

    private void Start()
    {
        Init();
    }

    public static void Init()
    {
        if (_inited)
        {
            return;
        }
        _inited = true;
        // Reset to 0 before the daily reminders are scheduled.
        PlayerPrefs.SetInt("LocalNotification", 0);

        //每天推送12点的活动通知
        scheduleNotification(12, MyNotification.MEAL);
        //每天推送18点的活动通知
        scheduleNotification(18, MyNotification.MEAL);
        //每天推送21点的活动通知
        scheduleNotification(21, MyNotification.MEAL);
    }

    public static void scheduleNotification(int hour, MyNotification type)
    {
        switch (type)
        {
            case MyNotification.MEAL:
                {
                    DateTime now = DateTime.Now;
                    // An hour equal to the current hour also moves to tomorrow. Example at 14:30:
                    // hour 12 becomes 12:00 tomorrow, about 77,400,000 ms away, while hour 18
                    // stays today, 12,600,000 ms away.
                    if (hour <= now.Hour)
                    {
                        now = now.AddDays(1);
                    }
                    DateTime newTime = new DateTime(now.Year, now.Month, now.Day, hour, 0, 0, 0);
                    TimeSpan ts = newTime - DateTime.Now;
                    long deltaMillis = (long)ts.TotalMilliseconds;
                    LocalNotificationPlugin.ScheduleLocalNotification(LanguageManager.GetValue("PushMessage.Power_LoadTitle"), LanguageManager.GetValue("PushMessage.Power_Title"), LanguageManager.GetValue("PushMessage.Power_Desc"), deltaMillis, LocalNotificationPlugin.NotificationType.RepeatDay);
                }
                break;
            case MyNotification.LONGTIMEAFTER:
                {
                    // Here hour counts hours from now: 48 gives 172,800,000 ms, which fits in an
                    // int before the cast to long.
                    long deltaMillis = hour * 3600000;
                    LocalNotificationPlugin.ScheduleLocalNotification(LanguageManager.GetValue("PushMessage.Power_LoadTitle"), LanguageManager.GetValue("PushMessage.Power_LoadTitle"), LanguageManager.GetValue("PushMessage.Power_LoadDesc"), deltaMillis, LocalNotificationPlugin.NotificationType.Once);
                }
                break;
        }
    }

    public void OnApplicationFocus(bool focus)
    {
        if (!focus)
        {
            scheduleNotification(48, MyNotification.LONGTIMEAFTER);
        }
    }

    public void OnApplicationQuit()
    {
        scheduleNotification(48, MyNotification.LONGTIMEAFTER);
    }
}
