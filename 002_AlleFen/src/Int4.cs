/// <summary>
/// Four ints in one serializable struct, written as "a:b:c:d". Parse and TryParse split on ':' and
/// fill the fields by index 0 to 3 through the indexer. Equals defers to ==, which GetHashCode
/// matches by combining all four fields. The operators return new values and leave their operands
/// unchanged.
/// </summary>
[System.Serializable]
public struct Int4
{
	public const int Length = 4;
	public int field1;
	public int field2;
	public int field3;
	public int field4;

	public Int4 (int field1, int field2, int field3, int field4)
	{
		this.field1 = field1;
		this.field2 = field2;
		this.field3 = field3;
		this.field4 = field4;
	}

	public static Int4 Zero {
		get { return new Int4 (0, 0, 0, 0); }
	}

	public static Int4 MaxValue {
		get { return new Int4 (int.MaxValue, int.MaxValue, int.MaxValue, int.MaxValue); }
	}

	public static Int4 MinValue {
		get { return new Int4 (int.MinValue, int.MinValue, int.MinValue, int.MinValue); }
	}

	/// <summary>
	/// Index 3 reads field4; TryParse writes fields only through this indexer, so its cases decide
	/// which text part fills which field.
	/// </summary>
	public int this [int index] {
		get {
			switch (index) {
			case 0:
				return field1;
			case 1:
				return field2;
			case 2:
				return field3;
			case 3:
				return field4;
			default:
				throw new System.IndexOutOfRangeException ("Invalid Int4 index!");
			}
		}
		set {
			switch (index) {
			case 0:
				field1 = value;
				break;
			case 1:
				field2 = value;
				break;
			case 2:
				field3 = value;
				break;
			case 3:
				field4 = value;
				break;
			default:
				throw new System.IndexOutOfRangeException ("Invalid Int4 index!");
			}
		}
	}

	/// <summary>
	/// int.TryParse accepts a sign and surrounding whitespace, so " 1: -2:3:4" parses; an empty
	/// part, as in "1::3:4", fails.
	/// </summary>
	public static bool TryParse (string param, out Int4 result)
	{
		result = Zero;
		string[] ps = param.Split (':');
		if (ps.Length != Length) {
			return false;
		}
		Int4 n = Zero;
		for (int i = 0; i < ps.Length; i++) {
			int p = 0;
			if (!int.TryParse (ps [i], out p)) {
				return false;
			}
			n [i] = p;
		}
		result = n;
		return true;
	}

	/// <summary>
	/// Gives Zero for text that does not parse, so callers that must tell "0:0:0:0" from bad input
	/// need TryParse.
	/// </summary>
	public static Int4 Parse (string param)
	{
		Int4 n;
		TryParse (param, out n);
		return n;
	}

	public override bool Equals (object other)
	{
		if (!(other is Int4)) {
			return false;
		}
		return this == (Int4)other;
	}

	public override int GetHashCode ()
	{
		return System.HashCode.Combine (field1, field2, field3, field4);
	}

	/// <summary>
	/// Replaces all four fields in place; called on a copy, such as a value read from a list, it
	/// changes only the copy.
	/// </summary>
	public void Set (int new_1, int new_2, int new_3, int new_4)
	{
		field1 = new_1;
		field2 = new_2;
		field3 = new_3;
		field4 = new_4;
	}

	public override string ToString ()
	{
		return string.Format ("{0}:{1}:{2}:{3}", field1, field2, field3, field4);
	}

	/// <summary>
	/// Applies one format to every field: "D2" on (1,2,3,4) gives "01:02:03:04".
	/// </summary>
	public string ToString (string format)
	{
		return string.Format ("{0}:{1}:{2}:{3}", field1.ToString (format), field2.ToString (format), field3.ToString (format), field4.ToString (format));
	}

	#region Operator

	public static Int4 operator + (Int4 a, Int4 b)
	{
		return new Int4 (a.field1 + b.field1, a.field2 + b.field2, a.field3 + b.field3, a.field4 + b.field4);
	}

	public static Int4 operator / (Int4 a, int d)
	{
		return new Int4 (a.field1 / d, a.field2 / d, a.field3 / d, a.field4 / d);
	}

	public static bool operator == (Int4 lhs, Int4 rhs)
	{
		return lhs.field1 == rhs.field1 && lhs.field2 == rhs.field2 && lhs.field3 == rhs.field3 && lhs.field4 == rhs.field4;
	}

	public static bool operator != (Int4 lhs, Int4 rhs)
	{
		return !(lhs == rhs);
	}

	public static Int4 operator * (Int4 a, int d)
	{
		return new Int4 (a.field1 * d, a.field2 * d, a.field3 * d, a.field4 * d);
	}

	public static Int4 operator * (int d, Int4 a)
	{
		return a * d;
	}

	public static Int4 operator - (Int4 a, Int4 b)
	{
		return new Int4 (a.field1 - b.field1, a.field2 - b.field2, a.field3 - b.field3, a.field4 - b.field4);
	}

	/// <summary>
	/// In unchecked arithmetic, negating int.MinValue gives int.MinValue again, so -MinValue equals
	/// MinValue.
	/// </summary>
	public static Int4 operator - (Int4 a)
	{
		return new Int4 (-a.field1, -a.field2, -a.field3, -a.field4);
	}

	#endregion
}
