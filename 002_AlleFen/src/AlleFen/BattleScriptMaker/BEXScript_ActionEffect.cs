/*
 * An effect step, kind E, with markId as plain text before effectId, level and charId;
 * SetCodeClass reads four '|'-separated values in that order and parses all but the first as
 * invariant-culture ints.
 */
namespace AlleFen.BattleScriptMaker
{
	public class BEXScript_ActionEffect : BEXScript_ActionBase
	{
		public string markId;
		public int effectId;
		public int level;
		public int charId;

		public BEXScript_ActionEffect()
		{
			k = BATTLEEX_SCRIPTTYPE.E;
		}

		public void Initialize(string markId, int effectId, int level, int charId)
		{
			this.markId = markId;
			this.effectId = effectId;
			this.level = level;
			this.charId = charId;
		}

		public override void ToScript()
		{
			k = BATTLEEX_SCRIPTTYPE.E;
			Write(markId, effectId, level, charId);
		}

		public override void SetCodeClass(string code)
		{
			string[] v = Read(code, 4);
			markId = v[0];
			effectId = ToInt(v[1]);
			level = ToInt(v[2]);
			charId = ToInt(v[3]);
		}
	}
}
