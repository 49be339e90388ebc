/*
 * A skill-stop step, kind T, with only the character id; Character.AddBuff emits it when a new
 * buff cuts a running super skill.
 */
namespace AlleFen.BattleScriptMaker
{
	public class BEXScript_ActionSkillStop : BEXScript_ActionBase
	{
		public int charId;

		public BEXScript_ActionSkillStop()
		{
			k = BATTLEEX_SCRIPTTYPE.T;
		}

		public void Initialize(int charId)
		{
			this.charId = charId;
		}

		public override void ToScript()
		{
			k = BATTLEEX_SCRIPTTYPE.T;
			Write(charId);
		}

		public override void SetCodeClass(string code)
		{
			string[] v = Read(code, 1);
			charId = ToInt(v[0]);
		}
	}
}
