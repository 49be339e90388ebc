using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Reads the Config text of row id of a config table (any QH_Table_*Config: GetElement(int) and a
/// Config string) as T. Lists are comma separated with elements of type E ("10,20,50"); Int2 and
/// the other IntN/FloatN use their colon form ("1:2").
/// </summary>
public static class ConfigLoaderUtils
{
	public static T Parse<T, E> (object table, int id)
	{
		string text = GetConfig (table, id);
		Type type = typeof(T);
		if (type == typeof(List<E>)) {
			List<E> list = new List<E> ();
			if (!string.IsNullOrEmpty (text)) {
				string[] parts = text.Split (',');
				for (int i = 0; i < parts.Length; i++) {
					list.Add ((E)ParseValue (parts [i], typeof(E)));
				}
			}
			return (T)(object)list;
		}
		return (T)ParseValue (text, type);
	}

	private static string GetConfig (object table, int id)
	{
		if (table == null) {
			throw new ArgumentNullException ("table");
		}
		MethodInfo getElement = table.GetType ().GetMethod ("GetElement", new Type[] { typeof(int) });
		object row = getElement.Invoke (table, new object[] { id });
		if (row == null) {
			throw new KeyNotFoundException (string.Format ("{0} has no row {1}", table.GetType ().Name, id));
		}
		PropertyInfo config = row.GetType ().GetProperty ("Config");
		return (string)config.GetValue (row, null);
	}

	private static object ParseValue (string text, Type type)
	{
		text = text == null ? string.Empty : text.Trim ();
		if (type == typeof(string)) {
			return text;
		}
		if (type == typeof(int)) {
			return int.Parse (text);
		}
		if (type == typeof(long)) {
			return long.Parse (text);
		}
		if (type == typeof(float)) {
			return float.Parse (text, System.Globalization.CultureInfo.InvariantCulture);
		}
		if (type == typeof(bool)) {
			return text == "1" || string.Equals (text, "true", StringComparison.OrdinalIgnoreCase);
		}
		MethodInfo parse = type.GetMethod ("Parse", BindingFlags.Public | BindingFlags.Static, null, new Type[] { typeof(string) }, null);
		if (parse != null) {
			return parse.Invoke (null, new object[] { text });
		}
		return Convert.ChangeType (text, type);
	}
}
