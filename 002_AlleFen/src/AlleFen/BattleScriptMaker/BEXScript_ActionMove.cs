/*
 * A move step, kind M: charId, the start and end cells and the time the move takes, written in
 * that order; SetCodeClass needs all four and parses time with the invariant culture.
 */
namespace AlleFen.BattleScriptMaker
{
	public class BEXScript_ActionMove : BEXScript_ActionBase
	{
		public int charId;
		public Int2 from;
		public Int2 to;
		public float time;

		public BEXScript_ActionMove()
		{
			k = BATTLEEX_SCRIPTTYPE.M;
		}

		public void Initialize(int charId, Int2 from, Int2 to, float time)
		{
			this.charId = charId;
			this.from = from;
			this.to = to;
			this.time = time;
		}

		public override void ToScript()
		{
			k = BATTLEEX_SCRIPTTYPE.M;
			Write(charId, from, to, time);
		}

		public override void SetCodeClass(string code)
		{
			string[] v = Read(code, 4);
			charId = ToInt(v[0]);
			from = Int2.Parse(v[1]);
			to = Int2.Parse(v[2]);
			time = ToFloat(v[3]);
		}
	}
}
