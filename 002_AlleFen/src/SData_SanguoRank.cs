/*
 * Holds the PVP ranking rows and the player's own PVP record, with no logic of its own.
 */
using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// The PVP ranking page.
/// </summary>
public class SData_SanguoRank
{
    public List<Sm_Pvp_RankInfo> rankPvp = new List<Sm_Pvp_RankInfo>();
    /// <summary>
    /// Starts as an empty record rather than null, before any ranking data is stored.
    /// </summary>
    public Sm_Pvp_PlayerInfo myPvpInfo = new Sm_Pvp_PlayerInfo();
}
