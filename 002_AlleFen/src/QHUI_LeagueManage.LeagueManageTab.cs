using UnityEngine;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
///为公会管理功能 管理公会类型的枚举
/// </summary>
public enum LeagueManageTab
{
	LeagueDesc,
	ApplyList,
	DestroyLeague,
	LeagueInfo,
}
