// Makes the table files the client's QH_Table_* classes read, from text rows.
// Input: one text file a table, TableData/<Name>.txt, tab-separated:
//   line 1: the table's version code (its FILE_MD5_CODE)
//   line 2: the column types in the order the row's ReadMemory reads them: int, float, bool, string
//   then one row a line; blank lines and lines starting with # are skipped. An empty int, float or bool
//   cell writes nothing: a list column past its count (count 0, then empty cells) stays out of the row.
// Output: <Name>.txt, a zip holding one entry: row count, index count (0), the version code, the rows.
// Usage: dotnet run --project tools/TableWriter [TableData folder] [output folder]
using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;

public static class TableWriter
{
	public static int Main(string[] args)
	{
		string root = Directory.GetCurrentDirectory();
		while (root != null && !File.Exists(Path.Combine(root, "Game.csproj"))) root = Path.GetDirectoryName(root);
		root = root ?? Directory.GetCurrentDirectory();
		string from = args.Length > 0 ? args[0] : Path.Combine(root, "002_AlleFen", "TableData");
		string to = args.Length > 1 ? args[1] : Path.Combine(root, "002_AlleFen", "StreamingAssets", "Tables");
		Console.WriteLine("tables: " + WriteAll(from, to) + " written to " + to);
		return 0;
	}

	public static int WriteAll(string fromFolder, string toFolder)
	{
		Directory.CreateDirectory(toFolder);
		string[] files = Directory.GetFiles(fromFolder, "*.txt");
		foreach (string file in files)
			File.WriteAllBytes(Path.Combine(toFolder, Path.GetFileName(file)), Write(File.ReadAllLines(file, Encoding.UTF8), Path.GetFileName(file)));
		return files.Length;
	}

	public static byte[] Write(string[] lines, string name)
	{
		string code = lines[0].Trim();
		string[] types = lines[1].Trim().Split('\t');
		MemoryStream rows = new MemoryStream();
		BinaryWriter w = new BinaryWriter(rows);
		int count = 0;
		for (int n = 2; n < lines.Length; n++)
		{
			if (lines[n].Trim().Length == 0 || lines[n].StartsWith("#")) continue;
			string[] cells = lines[n].TrimEnd('\r').Split('\t');
			if (cells.Length != types.Length) throw new Exception(name + " line " + (n + 1) + ": " + cells.Length + " cells, " + types.Length + " columns");
			for (int c = 0; c < types.Length; c++) WriteCell(w, types[c], cells[c]);
			count++;
		}
		MemoryStream body = new MemoryStream();
		BinaryWriter head = new BinaryWriter(body);
		head.Write(count);
		head.Write(0);
		WriteString(head, code);
		head.Write(rows.ToArray());

		MemoryStream zip = new MemoryStream();
		using (ZipOutputStream z = new ZipOutputStream(zip))
		{
			z.PutNextEntry(new ZipEntry(name) { Size = body.Length });
			body.WriteTo(z);
			z.CloseEntry();
		}
		return zip.ToArray();
	}

	static void WriteCell(BinaryWriter w, string type, string cell)
	{
		if (cell.Length == 0 && type != "string") return;
		switch (type)
		{
			case "int": w.Write(int.Parse(cell)); break;
			case "float": w.Write(float.Parse(cell, System.Globalization.CultureInfo.InvariantCulture)); break;
			case "bool": w.Write(cell == "1" || cell.ToLower() == "true"); break;
			case "string": WriteString(w, cell.Replace("\\t", "\t").Replace("\\n", "\n")); break;
			default: throw new Exception("unknown column type " + type);
		}
	}

	static void WriteString(BinaryWriter w, string s)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(s);
		w.Write(bytes.Length);
		w.Write(bytes);
	}
}
