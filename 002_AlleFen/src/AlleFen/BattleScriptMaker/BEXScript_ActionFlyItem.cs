/*
 * A flying-item step, kind F, from one Int2 cell to another. Each Int2 is written through
 * Convert.ToString and read back with Int2.Parse, so the two must agree on one text form without
 * '|'.
 */
namespace AlleFen.BattleScriptMaker
{
	public class BEXScript_ActionFlyItem : BEXScript_ActionBase
	{
		public int charId;
		public int effectId;
		public Int2 from;
		public Int2 to;

		public BEXScript_ActionFlyItem()
		{
			k = BATTLEEX_SCRIPTTYPE.F;
		}

		public void Initialize(int charId, int effectId, Int2 from, Int2 to)
		{
			this.charId = charId;
			this.effectId = effectId;
			this.from = from;
			this.to = to;
		}

		public override void ToScript()
		{
			k = BATTLEEX_SCRIPTTYPE.F;
			Write(charId, effectId, from, to);
		}

		public override void SetCodeClass(string code)
		{
			string[] v = Read(code, 4);
			charId = ToInt(v[0]);
			effectId = ToInt(v[1]);
			from = Int2.Parse(v[2]);
			to = Int2.Parse(v[3]);
		}
	}
}
