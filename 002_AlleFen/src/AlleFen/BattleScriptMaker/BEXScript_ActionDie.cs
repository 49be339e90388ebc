/*
 * A death step, kind C: charId, dieType and dieId as ints, then attackDirection as text, read back
 * in the same order.
 */
namespace AlleFen.BattleScriptMaker
{
	public class BEXScript_ActionDie : BEXScript_ActionBase
	{
		public int charId;
		public int dieType;
		public int dieId;
		/// <summary>
		/// Kept as plain text with no parsing either way; a null value is written as an empty
		/// string by Convert.ToString.
		/// </summary>
		public string attackDirection;

		public BEXScript_ActionDie()
		{
			k = BATTLEEX_SCRIPTTYPE.C;
		}

		public void Initialize(int charId, int dieType, int dieId, string attackDirection)
		{
			this.charId = charId;
			this.dieType = dieType;
			this.dieId = dieId;
			this.attackDirection = attackDirection;
		}

		public override void ToScript()
		{
			k = BATTLEEX_SCRIPTTYPE.C;
			Write(charId, dieType, dieId, attackDirection);
		}

		public override void SetCodeClass(string code)
		{
			string[] v = Read(code, 4);
			charId = ToInt(v[0]);
			dieType = ToInt(v[1]);
			dieId = ToInt(v[2]);
			attackDirection = v[3];
		}
	}
}
