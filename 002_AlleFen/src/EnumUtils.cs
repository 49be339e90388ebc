using System;

public static class EnumUtils<T> where T : struct
{
	/// <summary>
	/// A value that names no member of T gives default(T).
	/// </summary>
	public static T parse (int value)
	{
		if (Enum.IsDefined (typeof(T), value)) {
			return (T)Enum.ToObject (typeof(T), value);
		}
		return default(T);
	}

	public static T parse (string value)
	{
		int number;
		if (int.TryParse (value, out number)) {
			return parse (number);
		}
		T result;
		if (Enum.TryParse<T> (value, true, out result)) {
			return result;
		}
		return default(T);
	}
}
