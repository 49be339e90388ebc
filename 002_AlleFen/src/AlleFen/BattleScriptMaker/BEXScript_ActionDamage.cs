/*
 * A damage step, kind H: seven values in a fixed order, with the three flags written as 1 or 0.
 * ToScript and SetCodeClass must keep the same order, and Read needs at least seven parts.
 */
namespace AlleFen.BattleScriptMaker
{
	public class BEXScript_ActionDamage : BEXScript_ActionBase
	{
		public int charId;
		public int attackerId;
		/// <summary>
		/// The amount as the character passed it in, before a shield absorbs any of it; a negative
		/// value is a heal.
		/// </summary>
		public float damage;
		public bool isCritical;
		public bool isMiss;
		public bool isSkill;
		/// <summary>
		/// -1 when the hit did not come from a buff; buff damage has attackerId -1 instead.
		/// </summary>
		public int buffId;

		public BEXScript_ActionDamage()
		{
			k = BATTLEEX_SCRIPTTYPE.H;
		}

		public void Initialize(int charId, int attackerId, float damage, bool isCritical, bool isMiss, bool isSkill, int buffId)
		{
			this.charId = charId;
			this.attackerId = attackerId;
			this.damage = damage;
			this.isCritical = isCritical;
			this.isMiss = isMiss;
			this.isSkill = isSkill;
			this.buffId = buffId;
		}

		public override void ToScript()
		{
			k = BATTLEEX_SCRIPTTYPE.H;
			Write(charId, attackerId, damage, isCritical, isMiss, isSkill, buffId);
		}

		public override void SetCodeClass(string code)
		{
			string[] v = Read(code, 7);
			charId = ToInt(v[0]);
			attackerId = ToInt(v[1]);
			damage = ToFloat(v[2]);
			isCritical = ToBool(v[3]);
			isMiss = ToBool(v[4]);
			isSkill = ToBool(v[5]);
			buffId = ToInt(v[6]);
		}
	}
}
