// Stands in for the game server's city: a new player's buildings (every row of the client's Building table, at level 1)
// and what an upgrade costs as that table has it (Cost_Money and Cost_Time, by the level upgraded from).
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;

namespace Servers
{
	public static class City
	{
		// the cells of a Building row where Cost_Money x5 and Cost_Time x5 begin
		public const int MoneyCell = 23, SecondsCell = 35;

		public static void Seed(Player player)
		{
			foreach (int id in Tables.Rows("Building").Keys)
			{
				player.buildings[id] = 1;
			}
		}

		/// <summary>
		/// The five values of a Building row from the given cell, or null for a building the table lacks.
		/// </summary>
		public static int[] Costs(int buildingId, int firstCell)
		{
			if (!Tables.Rows("Building").ContainsKey(buildingId)) return null;
			int[] values = new int[5];
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = (int)Tables.Number("Building", buildingId, firstCell + i);
			}
			return values;
		}
	}
}
