/*
 * An idle step, kind I: who waits, on which grid cell and for how long, in the order charId, grid,
 * time; time keeps full float precision through the "R" format.
 */
namespace AlleFen.BattleScriptMaker
{
	public class BEXScript_ActionIdle : BEXScript_ActionBase
	{
		public int charId;
		public Int2 grid;
		public float time;

		public BEXScript_ActionIdle()
		{
			k = BATTLEEX_SCRIPTTYPE.I;
		}

		public void Initialize(int charId, Int2 grid, float time)
		{
			this.charId = charId;
			this.grid = grid;
			this.time = time;
		}

		public override void ToScript()
		{
			k = BATTLEEX_SCRIPTTYPE.I;
			Write(charId, grid, time);
		}

		public override void SetCodeClass(string code)
		{
			string[] v = Read(code, 3);
			charId = ToInt(v[0]);
			grid = Int2.Parse(v[1]);
			time = ToFloat(v[2]);
		}
	}
}
