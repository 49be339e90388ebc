namespace AlleFen.BattleScriptMaker
{
	/// <summary>
	/// A character's kind as a bit of a skill effect's type mask (1 &lt;&lt; value).
	/// </summary>
	public enum TargetType
	{
		SOLIDER = 0,
		HERO = 1,
	}
}
