/*
 * The draw count of a limited god hero gain: once or ten.
 */
using UnityEngine;
using soldaNia.mProject.gameServer.protos;
using System.Collections;
using AlleFen;

public enum LimitGodHeroGain_Type
{
    Once,        // 单次
    Ten,         // 10次
}
