/*
 * Keeps sign-in state from Sm_Sigin messages. The signed flag and the month count come only from
 * sync and sign-in answers, and the year and month only when the message's year is positive;
 * otherwise the device date taken at construction stays. The reward list is replaced with a copy
 * whenever the message has one.
 */
using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Monthly sign-in state.
/// </summary>
public class SData_SignIn
{
    public int signInCount;
    public bool isSignInToday = false;
    public int currentYear = DateTime.Now.Year;
    public int currentMonth = DateTime.Now.Month;
    public List<Sm_Sigin_IdAndCount> idAndCountList = new List<Sm_Sigin_IdAndCount>();

    public void SetData(Sm_Sigin data)
    {
        if (data.action == Sm_Sigin.Action.RESP_SYNC || data.action == Sm_Sigin.Action.RESP_SIGINRESULT)
        {
            isSignInToday = data.isSignin;
            signInCount = data.monthSignCount;
            if (data.year > 0)
            {
                currentYear = data.year;
                currentMonth = data.month;
            }
        }
        if (data.idAndCount.Count > 0)
        {
            idAndCountList = new List<Sm_Sigin_IdAndCount>(data.idAndCount);
        }
    }
}
