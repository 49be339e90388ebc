/*
 * Tracks a feast's free-draw wait as seconds plus a realtime anchor.
 */
using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// One feast of the tavern: free draw wait (seconds) and draws left.
/// </summary>
public class SData_Feast
{
    public int id;
    public int mFreeTime;
    public bool isFreeTimeExsit = false;
    public bool isFirst = false;
    public int remainCount;
    private float setTime;

    public void SetFreeTime(int seconds)
    {
        mFreeTime = seconds;
        setTime = UnityEngine.Time.realtimeSinceStartup;
    }

    public void Update()
    {
        if (mFreeTime <= 0)
        {
            return;
        }
        // Only whole seconds are taken off, and the anchor moves by the same amount, so fractions
        // carry into the next call.
        int passed = (int)(UnityEngine.Time.realtimeSinceStartup - setTime);
        if (passed > 0)
        {
            mFreeTime = Math.Max(0, mFreeTime - passed);
            setTime += passed;
        }
    }
}
