using System;

namespace AlleFen.Tab
{
	/// <summary>
	/// A table as tab-separated text: the first line names the columns (the first is the id), each
	/// further line is one row. Rows stay text until the table's row fields give them their types.
	/// </summary>
	public class QHTabTable
	{
		public string name;
		public QHList<string> columns = new QHList<string> ();
		public QHList<string> rows = new QHList<string> ();

		public QHTabTable (string name, string data)
		{
			this.name = name;
			string[] lines = (data ?? string.Empty).Split ('\n');
			for (int i = 0; i < lines.Length; i++) {
				string line = lines [i].TrimEnd ('\r');
				if (line.Length == 0) {
					continue;
				}
				if (columns.Count == 0) {
					columns.AddRange (line.Split ('\t'));
				} else {
					rows.Add (line);
				}
			}
		}

		/// <summary>
		/// The row's id, its first column; a row without a number there is a table error.
		/// </summary>
		public int GetId (string row)
		{
			int id;
			if (!int.TryParse (row.Split ('\t') [0], out id)) {
				throw new TabErrorException ("table " + name + ": bad id in row " + row);
			}
			return id;
		}
	}
}
