using System.Globalization;

namespace AlleFen.BattleScriptMaker
{
	/// <summary>
	/// Where a skill effect looks for its first targets (scope) and how far a hit spreads from each
	/// of them (area). initialized is false when the table's parameters do not parse.
	/// </summary>
	public class SkillScopeBase
	{
		public SKILLSCOPE_TYPE target;
		public SKILL_TARGET_TYPE targetType;
		public SKILL_TARGET_SORT_TYPE sortType;
		public int scopeCount;
		public SKILLAREA_TYPE areaType;
		public float areaRange;
		public int areaCount;
		public bool initialized;

		public SkillScopeBase(SKILLSCOPE_TYPE scopeType, SKILL_TARGET_TYPE targetType, SKILL_TARGET_SORT_TYPE sortType, string scopeParam, int scopeCount,
			SKILLAREA_TYPE areaType, string areaParam, int areaCount)
		{
			target = scopeType;
			this.targetType = targetType;
			this.sortType = sortType;
			this.scopeCount = scopeCount;
			this.areaType = areaType;
			this.areaCount = areaCount;
			initialized = true;
			if (areaType == SKILLAREA_TYPE.CIRCLE || areaType == SKILLAREA_TYPE.COLUMN)
				initialized = TryParse(areaParam, 0, out areaRange);
		}

		/// <summary>
		/// The index-th number of a parameter such as "3" or "3:1" (also ',' separated).
		/// </summary>
		public static bool TryParse(string param, int index, out float value)
		{
			value = 0;
			if (string.IsNullOrEmpty(param))
				return false;
			string[] parts = param.Split(':', ',');
			if (index >= parts.Length)
				return false;
			return float.TryParse(parts[index], NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		}

		public virtual bool InScope(BEXScript_Character attacker, BEXScript_Character character)
		{
			return true;
		}

		/// <summary>
		/// Order of the candidates: the table's sort rule first, then the nearest to the attacker.
		/// </summary>
		public virtual int Compare(BEXScript_Character attacker, BEXScript_Character a, BEXScript_Character b)
		{
			int r = CompareBySort(sortType, a, b);
			if (r != 0)
				return r;
			return Distance(attacker, a).CompareTo(Distance(attacker, b));
		}

		public static int CompareBySort(SKILL_TARGET_SORT_TYPE sortType, BEXScript_Character a, BEXScript_Character b)
		{
			switch (sortType)
			{
				case SKILL_TARGET_SORT_TYPE.MINHP_FIRST:
					return a.mData.hp.CompareTo(b.mData.hp);
				case SKILL_TARGET_SORT_TYPE.MAXHP_FIRST:
					return b.mData.hp.CompareTo(a.mData.hp);
				case SKILL_TARGET_SORT_TYPE.HERO_FIRST:
					return b.isHero.CompareTo(a.isHero);
				case SKILL_TARGET_SORT_TYPE.SOLDIER_FIRST:
					return a.isHero.CompareTo(b.isHero);
			}
			return 0;
		}

		public static float Distance(BEXScript_Character a, BEXScript_Character b)
		{
			return Int2.GetDistance(a.mData.selfCenterGrid, b.mData.selfCenterGrid);
		}

		/// <summary>
		/// +1 when the attacker faces toward growing x, -1 otherwise.
		/// </summary>
		public static int FaceSign(BEXScript_Character attacker)
		{
			return attacker.faceDirection == FACE_DIR.RIGHT ? 1 : -1;
		}
	}
}
