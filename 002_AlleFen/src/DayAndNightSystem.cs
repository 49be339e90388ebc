/*
 * Lazily created singleton whose IsDay treats device-clock hours 6 through 17 as day.
 */
using System;
using UnityEngine;

public class DayAndNightSystem
{
    public DayAndNightSystem() { }

    protected static DayAndNightSystem _instance = null;

    public static DayAndNightSystem instance
    {
        get
        {
            if (_instance == null) _instance = new DayAndNightSystem();
            return _instance;
        }
    }

    public bool IsDay()
    {
        DateTime date = DateTime.Now;
        if (date.Hour >= 6 && date.Hour < 18)
            return true;
        else
            return false;
    }
}
