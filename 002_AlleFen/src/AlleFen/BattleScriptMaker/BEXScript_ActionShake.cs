/*
 * A screen-shake step, kind V, tied to no character: a duration and x and y amounts, all floats,
 * written in "R" form so reading gives back the same values.
 */
namespace AlleFen.BattleScriptMaker
{
	public class BEXScript_ActionShake : BEXScript_ActionBase
	{
		public float time;
		public float x;
		public float y;

		public BEXScript_ActionShake()
		{
			k = BATTLEEX_SCRIPTTYPE.V;
		}

		public void Initialize(float time, float x, float y)
		{
			this.time = time;
			this.x = x;
			this.y = y;
		}

		public override void ToScript()
		{
			k = BATTLEEX_SCRIPTTYPE.V;
			Write(time, x, y);
		}

		public override void SetCodeClass(string code)
		{
			string[] v = Read(code, 3);
			time = ToFloat(v[0]);
			x = ToFloat(v[1]);
			y = ToFloat(v[2]);
		}
	}
}
