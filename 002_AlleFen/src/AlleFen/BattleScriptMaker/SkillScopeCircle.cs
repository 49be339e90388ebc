/*
 * A skill scope that accepts any character whose grid-center distance from the attacker is at most
 * a radius read from the scope parameter.
 */
namespace AlleFen.BattleScriptMaker
{
	/// <summary>
	/// Targets within radius (ScopeParam) of the attacker.
	/// </summary>
	public class SkillScopeCircle : SkillScopeBase
	{
		public float radius;

		public SkillScopeCircle(SKILLSCOPE_TYPE scopeType, SKILL_TARGET_TYPE targetType, SKILL_TARGET_SORT_TYPE sortType, string scopeParam, int scopeCount,
			SKILLAREA_TYPE areaType, string areaParam, int areaCount)
			: base(scopeType, targetType, sortType, scopeParam, scopeCount, areaType, areaParam, areaCount)
		{
			// &= keeps a failed area parse from the base; a missing or unparsable first number
			// leaves radius 0 and initialized false.
			initialized &= TryParse(scopeParam, 0, out radius);
		}

		public override bool InScope(BEXScript_Character attacker, BEXScript_Character character)
		{
			return Distance(attacker, character) <= radius;
		}
	}
}
