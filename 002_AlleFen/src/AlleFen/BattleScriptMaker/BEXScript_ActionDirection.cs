/*
 * A facing step, kind D: the character id and its new direction as the FACE_DIR int, which
 * Character.FaceTo emits only when the facing actually changes.
 */
namespace AlleFen.BattleScriptMaker
{
	public class BEXScript_ActionDirection : BEXScript_ActionBase
	{
		public int charId;
		public int dir;

		public BEXScript_ActionDirection()
		{
			k = BATTLEEX_SCRIPTTYPE.D;
		}

		public void Initialize(int charId, int dir)
		{
			this.charId = charId;
			this.dir = dir;
		}

		public override void ToScript()
		{
			k = BATTLEEX_SCRIPTTYPE.D;
			Write(charId, dir);
		}

		public override void SetCodeClass(string code)
		{
			string[] v = Read(code, 2);
			charId = ToInt(v[0]);
			dir = ToInt(v[1]);
		}
	}
}
