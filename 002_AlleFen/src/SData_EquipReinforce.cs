/*
 * Keeps the equipment reinforce cooldown as a count of seconds plus the realtime moment it was
 * set. GetReinforceCdTime derives the time left from those two, with no per-frame ticking.
 */
using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Equipment reinforce cooldown.
/// </summary>
public class SData_EquipReinforce
{
    public bool canReinforce = true;
    public int reinforceCdTime;
    private float setTime;

    public void SetCd(int seconds, bool canReinforce)
    {
        reinforceCdTime = seconds;
        this.canReinforce = canReinforce;
        setTime = UnityEngine.Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Seconds of cooldown left, never below 0.
    /// </summary>
    public int GetReinforceCdTime()
    {
        // For example, 60 s set at realtime 100.0 and read at 125.7 gives 60 - 25 = 35.
        int left = reinforceCdTime - (int)(UnityEngine.Time.realtimeSinceStartup - setTime);
        return left < 0 ? 0 : left;
    }

    public void SetData(Sm_EquipmentReinforce data)
    {
        // Other actions leave the cooldown as it is.
        if (data.action == Sm_EquipmentReinforce.Action.QueryCd || data.action == Sm_EquipmentReinforce.Action.ClearCd || data.action == Sm_EquipmentReinforce.Action.EQUIPMENTREINFORCE)
        {
            SetCd(data.cdTime, data.canReinforce);
        }
    }
}
