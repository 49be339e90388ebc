namespace AlleFen.BattleScriptMaker
{
	/// <summary>
	/// Cm_BEX_TeamInit.type: 1 is a hero (0 a soldier).
	/// </summary>
	public enum CHARACTERTYPE
	{
		PLAYER = 1,
	}
}
