namespace AlleFen.BattleScriptMaker
{
	/// <summary>
	/// Targets in front of the attacker: up to length cells along its facing and at most width
	/// rows aside (ScopeParam "length" or "length:width"). LINE_FAR takes the farthest first.
	/// </summary>
	public class SkillScopeLine : SkillScopeBase
	{
		public float length;
		public float width;

		public SkillScopeLine(SKILLSCOPE_TYPE scopeType, SKILL_TARGET_TYPE targetType, SKILL_TARGET_SORT_TYPE sortType, string scopeParam, int scopeCount,
			SKILLAREA_TYPE areaType, string areaParam, int areaCount)
			: base(scopeType, targetType, sortType, scopeParam, scopeCount, areaType, areaParam, areaCount)
		{
			initialized &= TryParse(scopeParam, 0, out length);
			if (!TryParse(scopeParam, 1, out width))
				width = 0;
		}

		public override bool InScope(BEXScript_Character attacker, BEXScript_Character character)
		{
			Int2 d = character.mData.selfCenterGrid - attacker.mData.selfCenterGrid;
			int ahead = d.field1 * FaceSign(attacker);
			return ahead >= 0 && ahead <= length && System.Math.Abs(d.field2) <= width;
		}

		public override int Compare(BEXScript_Character attacker, BEXScript_Character a, BEXScript_Character b)
		{
			if (target == SKILLSCOPE_TYPE.LINE_FAR)
			{
				int r = CompareBySort(sortType, a, b);
				if (r != 0)
					return r;
				return Distance(attacker, b).CompareTo(Distance(attacker, a));
			}
			return base.Compare(attacker, a, b);
		}
	}
}
