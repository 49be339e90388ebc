/*
 * Occupancy grid for the battle field: each cell holds the id of the unit on it, or -1 when the
 * cell is empty. Cells are addressed by `Int2` with `field1` as the column (x) and `field2` as the
 * row (y). `CanSetValue` checks placement before `SetValue` writes, and `RemoveValue` clears cells
 * by id or by position. The static `GetGridDistance` overloads give the smallest cell-to-cell
 * distance between single cells or sets of cells.
 */
using UnityEngine;
using AlleFen;

namespace AlleFen.BattleAutoClient
{
	public class BEXScript_Table
	{
		private int[,]		    mData;
		private int[]			rowA;
		private int[]			rowB;
		private int				mColumn;
		private int				mRow;

		public BEXScript_Table (Int2 size) : this(size.field1,size.field2)
		{
		}

		public BEXScript_Table (int column,int row) 
		{
			mColumn = column;
			mRow = row;

			// Storage is row-major, `[y, x]`: in a 3-column by 2-row table, grid (2,1) is
			// `mData[1,2]`.
			mData = new int[row,column];
			for(int i = 0 ;i < row;i ++)
			{
				for(int j = 0;j < column;j ++)
				{
					mData[i,j] = -1;
				}
			}

			rowA = new int[row];
			rowB = new int[row];
			for(int i = 0;i < row;i ++) 
			{
				rowA[i] = 0;
				rowB[i] = 0;
			}
		}

		public int column
		{
			get { return mColumn;}
		} 

		public int row
		{
			get { return mRow;}

		}

		public bool InTable(Int2 grid)
		{
			return InTable(grid.field1,grid.field2);
		}

		public bool InTable(int x,int y) 
		{
			if(x < 0 || x >= mColumn ||  y < 0 || y >= mRow) return false;
			return true;
		}

		public int GetValue (Int2 grid)
		{
			if(InTable(grid)) {
				return mData[grid.field2,grid.field1];
			}
			// Off-table grids read as -1, the same as an empty cell.
			return -1;
		}

		public bool SetValue(QHList<Int2> grids,int id)
		{
			// Stops at the first off-table grid, but grids before it have already been written.
			for(int i = 0;i < grids.Count;i ++) {
				if(!SetValue(grids[i],id)) {
					return false;
				}
			}
			return true;
		}

		public bool SetValue(Int2 grid,int id) 
		{
			if( InTable(grid) ) {
				mData[grid.field2,grid.field1] = id;
				return true;
			}
			else {
				return false;
			}
		}

		public bool RemoveValue (int id)
		{
			// Negative ids return false without scanning; otherwise every cell holding the id is
			// cleared, and the method returns true if at least one was.
			if(id < 0) return false;
			bool b = false;
			for(int i = 0;i < row;i ++) {
				for(int j = 0;j < column;j ++) {
					if(mData[i,j] == id) {
						mData[i,j] = -1;
						b = true;
					}
				}
			}
			return b;
		}
		
		public bool RemoveValue (Int2 grid)
		{
			return SetValue(grid,-1);
		}

		public bool RemoveValue (QHList<Int2> grids)
		{
			if(grids == null || grids.Count <= 0)  return false;
			
			bool b = SetValue(grids,-1);
			return b;
		}

		public bool CanSetValue(QHList<Int2> grids,int id)
		{
			for(int i = 0;i < grids.Count;i ++) {
				if(!InTable(grids[i])) return false;
				int v = GetValue(grids[i]);
				// A cell already holding the same id counts as free, so a unit can be re-placed
				// over its own footprint.
				if(v != -1 && v != id) return false;
			}
			return true;
		}

		public bool CanSetValue(Int2 grid,int id)
		{
			// There is no `InTable` check here: an off-table grid reads -1, so this returns true.
			int v = GetValue(grid);
			return v == -1 || v == id;
		}

		public static float GetGridDistance(Int2 gridA,Int2 gridB)
		{
			return Int2.GetDistance(gridA,gridB);
		}

		public static float GetGridDistance(QHList<Int2> gridsA,QHList<Int2> gridsB)
		{
			// Keeps the minimum over all pairs; if either list is empty, the result is
			// `float.MaxValue`.
			float gap = float.MaxValue;
			for(int i = 0; i < gridsA.Count ; i ++) {
				for(int j = 0; j < gridsB.Count; j ++) {
					float gapTemp = Int2.GetDistance(gridsA[i],gridsB[j]);
					if(gapTemp < gap) gap = gapTemp;
				}
			}
			
			return gap;
		}
		
		public static float GetGridDistance(QHList<Int2> gridsA,Int2 gridB)
		{
			float gap = float.MaxValue;
			for(int i = 0; i < gridsA.Count ; i ++) {
				float gapTemp = Int2.GetDistance(gridsA[i],gridB);
				if(gapTemp < gap) gap = gapTemp;
			}
			
			return gap;
		}
		
		public static float GetGridDistance(Int2 gridA,QHList<Int2> gridsB)
		{
			return GetGridDistance(gridsB,gridA);
		}

	}
}
