// Stands in for NGUI's ByteReader: reads "key = value" lines of a text buffer into a dictionary.
using System.Collections.Generic;
using System.Text;

public class ByteReader
{
	private readonly string[] mLines;

	public ByteReader(byte[] bytes)
	{
		string text = bytes == null ? string.Empty : Encoding.UTF8.GetString(bytes);
		if (text.Length > 0 && text[0] == '\uFEFF') text = text.Substring(1);
		mLines = text.Split('\n');
	}

	/// <summary>
	/// One entry a line; blank lines and lines starting with "//" are skipped, the key and the
	/// value are trimmed, and a later key replaces an earlier one.
	/// </summary>
	public Dictionary<string, string> ReadDictionary()
	{
		Dictionary<string, string> dict = new Dictionary<string, string>();
		foreach (string raw in mLines)
		{
			string line = raw.Trim();
			if (line.Length == 0 || line.StartsWith("//")) continue;
			int eq = line.IndexOf('=');
			if (eq < 0) continue;
			dict[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
		}
		return dict;
	}
}
