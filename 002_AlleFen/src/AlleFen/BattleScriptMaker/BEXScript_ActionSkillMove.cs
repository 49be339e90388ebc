/*
 * A skill-driven move, kind Y: charId, effectId, the start and end cells and the time.
 * Character.SkillMove emits it with the character's current cell as from, then moves the character
 * on the table at once.
 */
namespace AlleFen.BattleScriptMaker
{
	public class BEXScript_ActionSkillMove : BEXScript_ActionBase
	{
		public int charId;
		public int effectId;
		public Int2 from;
		public Int2 to;
		public float time;

		public BEXScript_ActionSkillMove()
		{
			k = BATTLEEX_SCRIPTTYPE.Y;
		}

		public void Initialize(int charId, int effectId, Int2 from, Int2 to, float time)
		{
			this.charId = charId;
			this.effectId = effectId;
			this.from = from;
			this.to = to;
			this.time = time;
		}

		public override void ToScript()
		{
			k = BATTLEEX_SCRIPTTYPE.Y;
			Write(charId, effectId, from, to, time);
		}

		public override void SetCodeClass(string code)
		{
			string[] v = Read(code, 5);
			charId = ToInt(v[0]);
			effectId = ToInt(v[1]);
			from = Int2.Parse(v[2]);
			to = Int2.Parse(v[3]);
			time = ToFloat(v[4]);
		}
	}
}
