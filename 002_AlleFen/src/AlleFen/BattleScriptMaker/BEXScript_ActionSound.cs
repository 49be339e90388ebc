/*
 * A sound step, kind K, placed at a grid cell rather than tied to a character; the cell comes
 * first, then type, id and index as ints, parsed back in that same order.
 */
namespace AlleFen.BattleScriptMaker
{
	public class BEXScript_ActionSound : BEXScript_ActionBase
	{
		public Int2 position;
		public int type;
		public int id;
		public int index;

		public BEXScript_ActionSound()
		{
			k = BATTLEEX_SCRIPTTYPE.K;
		}

		public void Initialize(Int2 position, int type, int id, int index)
		{
			this.position = position;
			this.type = type;
			this.id = id;
			this.index = index;
		}

		public override void ToScript()
		{
			k = BATTLEEX_SCRIPTTYPE.K;
			Write(position, type, id, index);
		}

		public override void SetCodeClass(string code)
		{
			string[] v = Read(code, 4);
			position = Int2.Parse(v[0]);
			type = ToInt(v[1]);
			id = ToInt(v[2]);
			index = ToInt(v[3]);
		}
	}
}
