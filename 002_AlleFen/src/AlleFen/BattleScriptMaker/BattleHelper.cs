using AlleFen.BattleAutoClient;
namespace AlleFen.BattleScriptMaker
{
	/// <summary>
	/// Damage rules of the script maker. Chances are drawn from the frame and the two characters,
	/// so the same battle always gives the same script.
	/// </summary>
	public class BattleHelper
	{
		public const float CRITICAL_RATE = 1.5f;
		public const float RESTRAINT_RATE = 1.2f;
		public const float DEFENSE_BASE = 100f;

		/// <summary>
		/// The factor a hit's formula damage is multiplied with: defense less pierce (DEFENSE_BASE /
		/// (DEFENSE_BASE + defense)), critical hit, class counter, and the damage up/down
		/// attributes against country, sex and damage kind. isRestraint tells a critical or
		/// countered hit; isHit is false when the target dodged (HIT against DODGE, percent).
		/// </summary>
		public static float GetDmgRate(bool isPhysical, BEXScript_Character attacker, BEXScript_Character target, out bool isRestraint, out bool isHit)
		{
			isRestraint = false;
			isHit = true;
			if (attacker == null || target == null)
				return 0;
			BEXScript_CharacterData a = attacker.mData;
			BEXScript_CharacterData b = target.mData;
			int frame = attacker.mMaker != null ? attacker.mMaker.timeStamp : 0;
			int salt = isPhysical ? 1 : 2;

			float dodge = Clamp((b.GetAttr(HERO_ATTR.DODGE) - a.GetAttr(HERO_ATTR.HIT)) * 0.01f, 0, 0.95f);
			if (dodge > 0 && Roll(frame, attacker.mCharId, target.mCharId, salt) < dodge)
			{
				isHit = false;
				return 0;
			}

			float def = isPhysical ? b.GetAttr(HERO_ATTR.PHYDEF) - a.GetAttr(HERO_ATTR.PHYPIERCE) : b.GetAttr(HERO_ATTR.MAGDEF) - a.GetAttr(HERO_ATTR.MAGPIERCE);
			float rate = DEFENSE_BASE / (DEFENSE_BASE + System.Math.Max(def, 0));

			float critical = Clamp((isPhysical ? a.GetAttr(HERO_ATTR.PHYCRI) : a.GetAttr(HERO_ATTR.MAGCRI)) * 0.01f, 0, 1);
			if (critical > 0 && Roll(frame, attacker.mCharId, target.mCharId, salt + 10) < critical)
			{
				rate *= CRITICAL_RATE;
				isRestraint = true;
			}
			if (IsRestraint(a.mClass, b.mClass))
			{
				rate *= RESTRAINT_RATE;
				isRestraint = true;
			}

			rate *= 1 + a.dmgUpToCountry(b.country) + a.dmgUpToSex(b.sex);
			rate *= 1 - Clamp(b.dmgDownFromCountry(a.country), 0, 1);
			rate *= 1 - Clamp(b.GetAttr(isPhysical ? HERO_ATTR.DmgDownFromPhy : HERO_ATTR.DmgDownFromMag), 0, 1);
			return System.Math.Max(rate, 0);
		}

		/// <summary>
		/// Sword beats archer, lance beats sword, archer beats lance.
		/// </summary>
		public static bool IsRestraint(CHARACTER_CLASS attacker, CHARACTER_CLASS target)
		{
			return (attacker == CHARACTER_CLASS.SWORDMAN && target == CHARACTER_CLASS.ARCHER)
				|| (attacker == CHARACTER_CLASS.LANCER && target == CHARACTER_CLASS.SWORDMAN)
				|| (attacker == CHARACTER_CLASS.ARCHER && target == CHARACTER_CLASS.LANCER);
		}

		/// <summary>
		/// A number in [0, 1) fixed by its arguments.
		/// </summary>
		public static float Roll(int a, int b, int c, int d)
		{
			unchecked
			{
				uint h = 2166136261;
				h = (h ^ (uint)a) * 16777619;
				h = (h ^ (uint)b) * 16777619;
				h = (h ^ (uint)c) * 16777619;
				h = (h ^ (uint)d) * 16777619;
				h ^= h >> 13;
				h *= 0x5bd1e995;
				h ^= h >> 15;
				return (h & 0xFFFFFF) / (float)0x1000000;
			}
		}

		static float Clamp(float v, float min, float max)
		{
			return v < min ? min : (v > max ? max : v);
		}
	}
}
