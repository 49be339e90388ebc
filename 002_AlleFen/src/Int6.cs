/// <summary>
/// Six ints packed into one serializable struct, with the colon-separated text form "a:b:c:d:e:f".
/// Text is read by TryParse, which splits it and stores each part through the indexer, and is
/// written by ToString with the same separator; Parse wraps TryParse and reports failure as Zero.
/// Comparison and hashing use all six fields, and the operators build new values field by field.
/// </summary>
[System.Serializable]
public struct Int6
{
	public const int Length = 6;
	public int field1;
	public int field2;
	public int field3;
	public int field4;
	public int field5;
	public int field6;

	public Int6 (int field1, int field2, int field3, int field4, int field5, int field6)
	{
		this.field1 = field1;
		this.field2 = field2;
		this.field3 = field3;
		this.field4 = field4;
		this.field5 = field5;
		this.field6 = field6;
	}

	public static Int6 Zero {
		get { return new Int6 (0, 0, 0, 0, 0, 0); }
	}

	public static Int6 MaxValue {
		get { return new Int6 (int.MaxValue, int.MaxValue, int.MaxValue, int.MaxValue, int.MaxValue, int.MaxValue); }
	}

	public static Int6 MinValue {
		get { return new Int6 (int.MinValue, int.MinValue, int.MinValue, int.MinValue, int.MinValue, int.MinValue); }
	}

	/// <summary>
	/// Six cases for indexes 0 to 5, one per field; any other index, including 6, throws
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
			case 3:
				return field4;
			case 4:
				return field5;
			case 5:
				return field6;
			default:
				throw new System.IndexOutOfRangeException ("Invalid Int6 index!");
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
			case 4:
				field5 = value;
				break;
			case 5:
				field6 = value;
				break;
			default:
				throw new System.IndexOutOfRangeException ("Invalid Int6 index!");
			}
		}
	}

	/// <summary>
	/// result is set to Zero first, so every early return leaves a defined value. The fields are
	/// built in n and copied out only after all six parts parse: "1:2:3:4:5:6" gives (1,2,3,4,5,6),
	/// while "1:2:3:4:5" returns false.
	/// </summary>
	public static bool TryParse (string param, out Int6 result)
	{
		result = Zero;
		string[] ps = param.Split (':');
		if (ps.Length != Length) {
			return false;
		}
		Int6 n = Zero;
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

	public static Int6 Parse (string param)
	{
		Int6 n;
		TryParse (param, out n);
		return n;
	}

	public override bool Equals (object other)
	{
		if (!(other is Int6)) {
			return false;
		}
		return this == (Int6)other;
	}

	/// <summary>
	/// Combines all six fields, so two values that == calls equal always hash alike.
	/// </summary>
	public override int GetHashCode ()
	{
		return System.HashCode.Combine (field1, field2, field3, field4, field5, field6);
	}

	/// <summary>
	/// Overwrites every field at once; unlike the constructor, it changes an existing variable.
	/// </summary>
	public void Set (int new_1, int new_2, int new_3, int new_4, int new_5, int new_6)
	{
		field1 = new_1;
		field2 = new_2;
		field3 = new_3;
		field4 = new_4;
		field5 = new_5;
		field6 = new_6;
	}

	public override string ToString ()
	{
		return string.Format ("{0}:{1}:{2}:{3}:{4}:{5}", field1, field2, field3, field4, field5, field6);
	}

	/// <summary>
	/// Each field is formatted on its own with the same format string, so "X" on
	/// (10,11,12,13,14,15) gives "A:B:C:D:E:F".
	/// </summary>
	public string ToString (string format)
	{
		return string.Format ("{0}:{1}:{2}:{3}:{4}:{5}", field1.ToString (format), field2.ToString (format), field3.ToString (format), field4.ToString (format), field5.ToString (format), field6.ToString (format));
	}

	#region Operator

	/// <summary>
	/// Adds position by position; int overflow wraps in an unchecked context, so int.MaxValue plus
	/// 1 in a field gives int.MinValue there.
	/// </summary>
	public static Int6 operator + (Int6 a, Int6 b)
	{
		return new Int6 (a.field1 + b.field1, a.field2 + b.field2, a.field3 + b.field3, a.field4 + b.field4, a.field5 + b.field5, a.field6 + b.field6);
	}

	public static Int6 operator / (Int6 a, int d)
	{
		return new Int6 (a.field1 / d, a.field2 / d, a.field3 / d, a.field4 / d, a.field5 / d, a.field6 / d);
	}

	public static bool operator == (Int6 lhs, Int6 rhs)
	{
		return lhs.field1 == rhs.field1 && lhs.field2 == rhs.field2 && lhs.field3 == rhs.field3 && lhs.field4 == rhs.field4 && lhs.field5 == rhs.field5 && lhs.field6 == rhs.field6;
	}

	public static bool operator != (Int6 lhs, Int6 rhs)
	{
		return !(lhs == rhs);
	}

	public static Int6 operator * (Int6 a, int d)
	{
		return new Int6 (a.field1 * d, a.field2 * d, a.field3 * d, a.field4 * d, a.field5 * d, a.field6 * d);
	}

	public static Int6 operator * (int d, Int6 a)
	{
		return a * d;
	}

	public static Int6 operator - (Int6 a, Int6 b)
	{
		return new Int6 (a.field1 - b.field1, a.field2 - b.field2, a.field3 - b.field3, a.field4 - b.field4, a.field5 - b.field5, a.field6 - b.field6);
	}

	public static Int6 operator - (Int6 a)
	{
		return new Int6 (-a.field1, -a.field2, -a.field3, -a.field4, -a.field5, -a.field6);
	}

	#endregion
}
