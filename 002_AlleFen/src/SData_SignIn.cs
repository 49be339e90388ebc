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
}
