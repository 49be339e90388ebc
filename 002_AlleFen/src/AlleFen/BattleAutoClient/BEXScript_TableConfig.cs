using UnityEngine;

namespace AlleFen.BattleAutoClient
{
	public class BEXScript_TableConfig
	{
		public static Int2	worldGridSize = new Int2 (40,20);
		public static Int2	teamGridSize = new Int2 (6,6);

		public static Int2 centerGrid {
			get {
				// Integer halves: 40x20 gives (20,10); odd sizes round down.
				return new Int2(worldGridSize.field1/2,worldGridSize.field2/2);
			}
			}
	}
}
