/*
 * An effect-at-a-point step, kind O: the character, the effect and integer x and y, written as
 * four '|'-separated values and read back in the same order, with FormatException below four.
 */
namespace AlleFen.BattleScriptMaker
{
	public class BEXScript_ActionEffectTarget : BEXScript_ActionBase
	{
		public int charId;
		public int effectId;
		public int x;
		public int y;

		public BEXScript_ActionEffectTarget()
		{
			k = BATTLEEX_SCRIPTTYPE.O;
		}

		public void Initialize(int charId, int effectId, int x, int y)
		{
			this.charId = charId;
			this.effectId = effectId;
			this.x = x;
			this.y = y;
		}

		public override void ToScript()
		{
			k = BATTLEEX_SCRIPTTYPE.O;
			Write(charId, effectId, x, y);
		}

		public override void SetCodeClass(string code)
		{
			string[] v = Read(code, 4);
			charId = ToInt(v[0]);
			effectId = ToInt(v[1]);
			x = ToInt(v[2]);
			y = ToInt(v[3]);
		}
	}
}
