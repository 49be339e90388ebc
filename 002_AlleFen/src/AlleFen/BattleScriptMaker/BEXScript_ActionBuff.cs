/*
 * A buff step, kind B: ToScript writes charId, buffId and level joined by '|', and SetCodeClass
 * reads the same three back in that order, throwing FormatException when fewer come.
 */
namespace AlleFen.BattleScriptMaker
{
	public class BEXScript_ActionBuff : BEXScript_ActionBase
	{
		public int charId;
		public int buffId;
		public int level;

		public BEXScript_ActionBuff()
		{
			k = BATTLEEX_SCRIPTTYPE.B;
		}

		public void Initialize(int charId, int buffId, int level)
		{
			this.charId = charId;
			this.buffId = buffId;
			this.level = level;
		}

		public override void ToScript()
		{
			k = BATTLEEX_SCRIPTTYPE.B;
			Write(charId, buffId, level);
		}

		public override void SetCodeClass(string code)
		{
			string[] v = Read(code, 3);
			charId = ToInt(v[0]);
			buffId = ToInt(v[1]);
			level = ToInt(v[2]);
		}
	}
}
