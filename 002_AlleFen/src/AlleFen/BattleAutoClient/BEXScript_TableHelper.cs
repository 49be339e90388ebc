/*
 * Converts between grid cells and 3D world positions, using static settings loaded by `Initialize`
 * from `LocalBattleConfig`. The grid is centred on `rootCenterPosition`. Until `Initialize` runs,
 * the sizes are zero.
 */
using UnityEngine;

namespace AlleFen.BattleAutoClient
{
	public class BEXScript_TableHelper
	{
		protected static Float2	_worldGrid3DSize = Float2.Zero;
		protected static Int2	_worldGridSize = Int2.Zero;
		public static Float2	rootCenterPosition = new Float2(0,120);
		public static Float2 	worldGrid3DSize{
			get{ return _worldGrid3DSize;}
		}
		

		public static Float2 	rootPosition {
			get {
				// Example: 40×20 cells of size 1 centred on (0,120) give a table corner at
				// (-20,110).
				return rootCenterPosition - table3DSize * 0.5f;
			}
		}

		public static Float2	table3DSize {
			get {
				return new Float2(_worldGridSize.field1 * worldGrid3DSize.field1,_worldGridSize.field2 * worldGrid3DSize.field2);
			}
		}

		public static void Initialize()
		{
			_worldGridSize = LocalBattleConfig.GetInt2Value("Battle.worldGridSize");
			_worldGrid3DSize = LocalBattleConfig.GetFloat2Value("Battle.worldGrid3DSize");
			rootCenterPosition = LocalBattleConfig.GetFloat2Value("Table.RootCenterPosition");
		}

		public static Vector3 GetWorldGridPosition (Int2 worldgridid)
		{
			// The grid's x maps to world x and its y to world z; the half-cell offset returns the
			// cell centre, so cell (0,0) in the example is (-19.5, 0, 110.5).
			float x = rootPosition.field1 + worldgridid.field1 * worldGrid3DSize.field1;
			x += worldGrid3DSize.field1 * 0.5f;
			float z = rootPosition.field2 + worldgridid.field2 * worldGrid3DSize.field2;
			z += worldGrid3DSize.field2 * 0.5f;
			return new Vector3(x,0f,z);
		}

		public static Int2 GetWorldGridFromPosition (Vector3 position)
		{
			Float2 newpos = Float2.Zero;
			newpos.field1 = position.x - rootPosition.field1;
			newpos.field2 = position.z - rootPosition.field2;
			// Positions before the corner return `Int2.MinValue`. Positions past the far edge are
			// not rejected and give out-of-range cells; in-range offsets are truncated, so (-19.5,
			// _, 110.5) maps back to (0,0).
			if(newpos.field1 >= 0 && newpos.field2 >= 0) {
				Int2 grid = Int2.Zero;
				grid.field1 = (int)(newpos.field1/worldGrid3DSize.field1);
				grid.field2 = (int)(newpos.field2/worldGrid3DSize.field2);
				return grid;
			}
			
			return Int2.MinValue;
		}
	}
}
