using UnityEngine;

namespace AlleFen.BattleAutoClient
{
	public class BEXScript_TableConfig
	{
		public Int2	worldGridSize = new Int2 (40,20);
		public Int2	teamGridSize = new Int2 (6,6);
		public Float2	worldGrid3DSize = new Float2 (1,1);

		public Int2 centerGrid {
			get {
				// Integer halves: 40x20 gives (20,10); odd sizes round down.
				return new Int2(worldGridSize.field1/2,worldGridSize.field2/2);
			}
			}

		/// <summary>
		/// Centre of a cell in world units, the table's corner at (0,0).
		/// </summary>
		public Float2 GetWorldGridPosition (Int2 grid)
		{
			return new Float2((grid.field1 + 0.5f) * worldGrid3DSize.field1, (grid.field2 + 0.5f) * worldGrid3DSize.field2);
		}
	}
}
