/*
 * A skill-point step, kind P, with both teams' CP; the floats are written in round-trip form with
 * the invariant culture, so reading gives back exactly the same values.
 */
namespace AlleFen.BattleScriptMaker
{
	public class BEXScript_ActionCP : BEXScript_ActionBase
	{
		public float cpA;
		public float cpB;

		public BEXScript_ActionCP()
		{
			k = BATTLEEX_SCRIPTTYPE.P;
		}

		public void Initialize(float cpA, float cpB)
		{
			this.cpA = cpA;
			this.cpB = cpB;
		}

		public override void ToScript()
		{
			k = BATTLEEX_SCRIPTTYPE.P;
			Write(cpA, cpB);
		}

		public override void SetCodeClass(string code)
		{
			string[] v = Read(code, 2);
			cpA = ToFloat(v[0]);
			cpB = ToFloat(v[1]);
		}
	}
}
