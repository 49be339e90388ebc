/// <summary>
/// Holds three ints as a serializable value with colon-separated text "a:b:c": TryParse reads it
/// field by field through the indexer into a local copy, and ToString writes it back. Equality,
/// hashing and arithmetic work on the fields pairwise.
/// </summary>
[System.Serializable]
public struct Int3
{
	public const int Length = 3;
	public int field1;
	public int field2;
	public int field3;

	public Int3 (int field1, int field2, int field3)
	{
		this.field1 = field1;
		this.field2 = field2;
		this.field3 = field3;
	}

	public static Int3 Zero {
		get { return new Int3 (0, 0, 0); }
	}

	public static Int3 MaxValue {
		get { return new Int3 (int.MaxValue, int.MaxValue, int.MaxValue); }
	}

	public static Int3 MinValue {
		get { return new Int3 (int.MinValue, int.MinValue, int.MinValue); }
	}

	/// <summary>
	/// Maps 0, 1 and 2 to field1, field2 and field3; index 3 or a negative index throws
	/// IndexOutOfRangeException.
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
			default:
				throw new System.IndexOutOfRangeException ("Invalid Int3 index!");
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
			default:
				throw new System.IndexOutOfRangeException ("Invalid Int3 index!");
			}
		}
	}

	/// <summary>
	/// Needs exactly three parts: "1:2:3" gives (1,2,3), "1:2" fails, and "1:x:3" fails at the
	/// second part. A failed parse leaves result as Zero and never partly filled, since n is copied
	/// out only at the end.
	/// </summary>
	public static bool TryParse (string param, out Int3 result)
	{
		result = Zero;
		string[] ps = param.Split (':');
		if (ps.Length != Length) {
			return false;
		}
		Int3 n = Zero;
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

	public static Int3 Parse (string param)
	{
		Int3 n;
		TryParse (param, out n);
		return n;
	}

	/// <summary>
	/// Only a boxed Int3 can be equal; an Int2 with matching fields is not.
	/// </summary>
	public override bool Equals (object other)
	{
		if (!(other is Int3)) {
			return false;
		}
		return this == (Int3)other;
	}

	/// <summary>
	/// Built from the same three fields that == compares, so equal values hash alike, as Dictionary
	/// keys need.
	/// </summary>
	public override int GetHashCode ()
	{
		return System.HashCode.Combine (field1, field2, field3);
	}

	public void Set (int new_1, int new_2, int new_3)
	{
		field1 = new_1;
		field2 = new_2;
		field3 = new_3;
	}

	public override string ToString ()
	{
		return string.Format ("{0}:{1}:{2}", field1, field2, field3);
	}

	public string ToString (string format)
	{
		return string.Format ("{0}:{1}:{2}", field1.ToString (format), field2.ToString (format), field3.ToString (format));
	}

	#region Operator

	public static Int3 operator + (Int3 a, Int3 b)
	{
		return new Int3 (a.field1 + b.field1, a.field2 + b.field2, a.field3 + b.field3);
	}

	public static Int3 operator / (Int3 a, int d)
	{
		return new Int3 (a.field1 / d, a.field2 / d, a.field3 / d);
	}

	public static bool operator == (Int3 lhs, Int3 rhs)
	{
		return lhs.field1 == rhs.field1 && lhs.field2 == rhs.field2 && lhs.field3 == rhs.field3;
	}

	public static bool operator != (Int3 lhs, Int3 rhs)
	{
		return !(lhs == rhs);
	}

	/// <summary>
	/// Each field is multiplied in int arithmetic, which wraps in the default unchecked context
	/// rather than throwing.
	/// </summary>
	public static Int3 operator * (Int3 a, int d)
	{
		return new Int3 (a.field1 * d, a.field2 * d, a.field3 * d);
	}

	public static Int3 operator * (int d, Int3 a)
	{
		return a * d;
	}

	public static Int3 operator - (Int3 a, Int3 b)
	{
		return new Int3 (a.field1 - b.field1, a.field2 - b.field2, a.field3 - b.field3);
	}

	public static Int3 operator - (Int3 a)
	{
		return new Int3 (-a.field1, -a.field2, -a.field3);
	}

	#endregion
}
