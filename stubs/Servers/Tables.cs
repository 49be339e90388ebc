// The client's table rows as the stand-ins read them: 002_AlleFen/TableData/<Name>.txt (the text the table writer
// makes the client's tables from), one row a line after the version code and the column types, keyed by the first cell.
// Cells are as written there: a list column is its count, then its values.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Servers
{
	public static class Tables
	{
		static readonly Dictionary<string, Dictionary<int, string[]>> loaded = new Dictionary<string, Dictionary<int, string[]>>();

		public static Dictionary<int, string[]> Rows(string table)
		{
			Dictionary<int, string[]> rows;
			if (loaded.TryGetValue(table, out rows)) return rows;
			rows = new Dictionary<int, string[]>();
			string folder = Path.Combine(Path.GetDirectoryName(ServerHost.FindConfig()), "..", "..", "TableData");
			string[] lines = File.ReadAllLines(Path.Combine(folder, table + ".txt"), Encoding.UTF8);
			for (int n = 2; n < lines.Length; n++)
			{
				if (lines[n].Trim().Length == 0 || lines[n].StartsWith("#")) continue;
				string[] cells = lines[n].TrimEnd('\r').Split('\t');
				rows[int.Parse(cells[0])] = cells;
			}
			loaded[table] = rows;
			return rows;
		}

		/// <summary>
		/// One row's cell as a number, or 0 where the row or the cell is missing or empty.
		/// </summary>
		public static long Number(string table, int id, int cell)
		{
			string[] row;
			long value;
			return Rows(table).TryGetValue(id, out row) && cell < row.Length && long.TryParse(row[cell], out value) ? value : 0;
		}

		/// <summary>
		/// A row's list of (id, count) pairs: the count at the cell, then the pairs (rewards, drops, salaries).
		/// </summary>
		public static Dictionary<int, int> Pairs(string table, int id, int cell)
		{
			Dictionary<int, int> pairs = new Dictionary<int, int>();
			for (int i = 0; i < Number(table, id, cell); i++)
			{
				pairs[(int)Number(table, id, cell + 1 + 2 * i)] = (int)Number(table, id, cell + 2 + 2 * i);
			}
			return pairs;
		}
	}
}
