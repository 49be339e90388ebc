/*
 * A super-skill step, kind S, laid out like the normal-skill step: charId, skillId, skillLevel,
 * then time and spd as floats. Read throws FormatException below five values, before any field
 * changes.
 */
namespace AlleFen.BattleScriptMaker
{
	public class BEXScript_ActionSuperSkill : BEXScript_ActionBase
	{
		public int charId;
		public int skillId;
		public int skillLevel;
		public float time;
		public float spd;

		public BEXScript_ActionSuperSkill()
		{
			k = BATTLEEX_SCRIPTTYPE.S;
		}

		public void Initialize(int charId, int skillId, int skillLevel, float time, float spd)
		{
			this.charId = charId;
			this.skillId = skillId;
			this.skillLevel = skillLevel;
			this.time = time;
			this.spd = spd;
		}

		public override void ToScript()
		{
			k = BATTLEEX_SCRIPTTYPE.S;
			Write(charId, skillId, skillLevel, time, spd);
		}

		public override void SetCodeClass(string code)
		{
			string[] v = Read(code, 5);
			charId = ToInt(v[0]);
			skillId = ToInt(v[1]);
			skillLevel = ToInt(v[2]);
			time = ToFloat(v[3]);
			spd = ToFloat(v[4]);
		}
	}
}
