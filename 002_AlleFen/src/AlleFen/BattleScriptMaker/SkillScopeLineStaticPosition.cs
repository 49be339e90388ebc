namespace AlleFen.BattleScriptMaker
{
	/// <summary>
	/// A line of fixed length (position, ScopeParam) along the attacker's facing; moves, warps and
	/// fly items of this scope go to its end.
	/// </summary>
	public class SkillScopeLineStaticPosition : SkillScopeLine
	{
		public int position;

		public SkillScopeLineStaticPosition(SKILLSCOPE_TYPE scopeType, SKILL_TARGET_TYPE targetType, SKILL_TARGET_SORT_TYPE sortType, string scopeParam, int scopeCount,
			SKILLAREA_TYPE areaType, string areaParam, int areaCount)
			: base(scopeType, targetType, sortType, scopeParam, scopeCount, areaType, areaParam, areaCount)
		{
			position = (int)length;
		}
	}
}
