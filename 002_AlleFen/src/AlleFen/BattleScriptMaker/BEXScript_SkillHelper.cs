/*
 * Chooses who a skill effect hits, in two steps. GetTargetList1 filters the maker's characters by
 * side, kind and scope, orders them and cuts the list to the effect's count. GetTargetList2 takes
 * each of those targets as a center and widens it to a circle or a column of nearby characters,
 * merging everything without duplicates. IsTargetKind is the filter both steps share.
 */
namespace AlleFen.BattleScriptMaker
{
	/// <summary>
	/// Picks the targets of a skill effect. GetTargetList1 takes the effect's scope around the
	/// attacker; GetTargetList2 spreads each of those targets by the effect's area.
	/// </summary>
	public class BEXScript_SkillHelper
	{
		/// <summary>
		/// Whether a living character is of a side and kind the effect may hit. ONLY_TARGET (the
		/// focused target) takes any enemy.
		/// </summary>
		public static bool IsTargetKind(BEXScript_EffectBase effect, BEXScript_Character attacker, BEXScript_Character character)
		{
			if (character == null || character.IsDead())
				return false;
			SKILL_TARGET_TYPE targetType = (SKILL_TARGET_TYPE)effect.tableData.TargetType;
			if (targetType == SKILL_TARGET_TYPE.ONLY_TARGET)
				return character.mData.currentSide != attacker.mData.currentSide;
			// Side and kind are bits in the effect's masks; the & 31 keeps the shift inside an
			// int.
			int side = 1 << (((int)character.mData.currentSide) & 31);
			int kind = 1 << (int)(character.isHero ? TargetType.HERO : TargetType.SOLIDER);
			return (effect.targetSidesMask & side) != 0 && (effect.typeMask & kind) != 0;
		}

		public static QHList<BEXScript_Character> GetTargetList1(BEX_ScriptMaker maker, BEXScript_EffectBase effect, BEXScript_Character attacker)
		{
			QHList<BEXScript_Character> result = new QHList<BEXScript_Character>();
			if (attacker == null || effect.tableData == null)
				return result;
			SKILL_TARGET_TYPE targetType = (SKILL_TARGET_TYPE)effect.tableData.TargetType;
			if (targetType == SKILL_TARGET_TYPE.SELF || targetType == SKILL_TARGET_TYPE.NONE)
			{
				// Self and untargeted effects hit the attacker alone, and hit nothing once the
				// attacker is dead.
				if (!attacker.IsDead())
					result.Add(attacker);
				return result;
			}
			SkillScopeBase scope = effect.scope;
			for (int i = 0; i < maker.mCharacterList.keyList.Count; i++)
			{
				BEXScript_Character character = maker.mCharacterList[maker.mCharacterList.keyList[i]];
				if (!IsTargetKind(effect, attacker, character))
					continue;
				// Without a scope, every living character of the right side and kind qualifies.
				if (scope != null && !scope.InScope(attacker, character))
					continue;
				result.Add(character);
			}
			SKILL_TARGET_SORT_TYPE sortType = (SKILL_TARGET_SORT_TYPE)effect.tableData.SortRule;
			if (scope != null)
				result.Sort((a, b) => scope.Compare(attacker, a, b));
			else
				result.Sort((a, b) =>
				{
					int r = SkillScopeBase.CompareBySort(sortType, a, b);
					// Without a scope, the table's sort rule decides the order, and distance from
					// the attacker breaks ties, nearest first.
					return r != 0 ? r : SkillScopeBase.Distance(attacker, a).CompareTo(SkillScopeBase.Distance(attacker, b));
				});
			int count = targetType == SKILL_TARGET_TYPE.ONLY_TARGET ? 1 : effect.tableData.ScopeCount;
			// A count of 0 or less keeps everyone. Otherwise, for example, ScopeCount 3 with 5
			// candidates keeps the first 3 after sorting.
			if (count > 0 && result.Count > count)
				result.RemoveRange(count, result.Count - count);
			return result;
		}

		public static QHList<BEXScript_Character> GetTargetList2(BEX_ScriptMaker maker, BEXScript_EffectBase effect, QHList<BEXScript_Character> targetList)
		{
			QHList<BEXScript_Character> result = new QHList<BEXScript_Character>();
			if (targetList == null || effect.tableData == null)
				return result;
			SKILLAREA_TYPE areaType = (SKILLAREA_TYPE)effect.tableData.AreaType;
			float range = 0;
			if (areaType == SKILLAREA_TYPE.CIRCLE || areaType == SKILLAREA_TYPE.COLUMN)
			{
				if (!SkillScopeBase.TryParse(effect.tableData.AreaParam, 0, out range))
					areaType = SKILLAREA_TYPE.SINGLE;
			}
			BEXScript_Character attacker = effect.mAttacker;
			for (int i = 0; i < targetList.Count; i++)
			{
				BEXScript_Character center = targetList[i];
				if (center == null || center.IsDead())
					continue;
				// && binds tighter than ||, so this reads as "not an area, or no attacker"; in
				// either case the center alone is taken.
				if (areaType != SKILLAREA_TYPE.CIRCLE && areaType != SKILLAREA_TYPE.COLUMN || attacker == null)
				{
					if (!result.Contains(center))
						result.Add(center);
					continue;
				}
				QHList<BEXScript_Character> area = new QHList<BEXScript_Character>();
				for (int j = 0; j < maker.mCharacterList.keyList.Count; j++)
				{
					BEXScript_Character character = maker.mCharacterList[maker.mCharacterList.keyList[j]];
					// The center is always part of its own area, even when it is not a kind the
					// effect may hit; every other character must pass IsTargetKind.
					if (character != center && !IsTargetKind(effect, attacker, character))
						continue;
					if (areaType == SKILLAREA_TYPE.CIRCLE)
					{
						// The circle's edge is inclusive: a character exactly range away is kept.
						if (SkillScopeBase.Distance(center, character) > range)
							continue;
					}
					else
					{
						// A column runs on from the target away from the attacker, in the target's row.
						Int2 d = character.mData.selfCenterGrid - center.mData.selfCenterGrid;
						// Example: an attacker at x 2 and a center at x 5 give away +1. With range
						// 2, cells x 5 to 7 in the center's row qualify and x 4 does not.
						int away = System.Math.Sign(center.mData.selfCenterGrid.field1 - attacker.mData.selfCenterGrid.field1);
						if (away == 0)
							away = SkillScopeBase.FaceSign(attacker);
						if (d.field2 != 0 || d.field1 * away < 0 || System.Math.Abs(d.field1) > range)
							continue;
					}
					area.Add(character);
				}
				// Characters nearest the center come first, so AreaCount keeps the closest ones.
				area.Sort((a, b) => SkillScopeBase.Distance(center, a).CompareTo(SkillScopeBase.Distance(center, b)));
				int count = effect.tableData.AreaCount;
				// An AreaCount of 0 or less takes the whole area.
				for (int j = 0; j < area.Count && (count <= 0 || j < count); j++)
				{
					// The result keeps first-seen order, and a character inside two areas is added
					// only once.
					if (!result.Contains(area[j]))
						result.Add(area[j]);
				}
			}
			return result;
		}
	}
}
