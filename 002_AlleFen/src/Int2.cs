/*
 * Pairs two ints as a serializable value, such as the (attribute id, value) pair GameCommon
 * formats. Its text form is "a:b", written by ToString and read by TryParse through the indexer;
 * equality, hashing and arithmetic all go field by field.
 */
using UnityEngine;

[System.Serializable]
public struct Int2
{
	public const int Length = 2;
	public int field1;
	public int field2;

	public Int2 (int field1, int field2)
	{
		this.field1 = field1;
		this.field2 = field2;
	}

	public static Int2 Zero {
		get { return new Int2 (0, 0); }
	}

	public static Int2 MaxValue {
		get { return new Int2 (int.MaxValue, int.MaxValue); }
	}

	public static Int2 MinValue {
		get { return new Int2 (int.MinValue, int.MinValue); }
	}

	/// <summary>
	/// Index 0 is field1 and 1 is field2; TryParse fills its result through this, and any other
	/// index throws.
	/// </summary>
	public int this [int index] {
		get {
			switch (index) {
			case 0:
				return field1;
			case 1:
				return field2;
			default:
				throw new System.IndexOutOfRangeException ("Invalid Int2 index!");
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
			default:
				throw new System.IndexOutOfRangeException ("Invalid Int2 index!");
			}
		}
	}

	/// <summary>
	/// Splits on ':' and needs exactly two parts that int.TryParse accepts, so "3:-4" gives (3,-4)
	/// while "3" or "3:4:5" fail; on failure result stays Zero. A null param throws from Split.
	/// </summary>
	public static bool TryParse (string param, out Int2 result)
	{
		result = Zero;
		string[] ps = param.Split (':');
		if (ps.Length != Length) {
			return false;
		}
		Int2 n = Zero;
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
	/// Any failure returns Zero, the same value as for "0:0".
	/// </summary>
	public static Int2 Parse (string param)
	{
		Int2 n;
		TryParse (param, out n);
		return n;
	}

	public override bool Equals (object other)
	{
		if (!(other is Int2)) {
			return false;
		}
		return this == (Int2)other;
	}

	public override int GetHashCode ()
	{
		return System.HashCode.Combine (field1, field2);
	}

	public void Set (int new_1, int new_2)
	{
		field1 = new_1;
		field2 = new_2;
	}

	public override string ToString ()
	{
		return string.Format ("{0}:{1}", field1, field2);
	}

	public string ToString (string format)
	{
		return string.Format ("{0}:{1}", field1.ToString (format), field2.ToString (format));
	}

	public bool IsZero ()
	{
		return field1 == 0 && field2 == 0;
	}

	/// <summary>
	/// Euclidean distance in float: (0,0) to (3,4) gives 5.
	/// </summary>
	public static float GetDistance (Int2 a, Int2 b)
	{
		Int2 size = a - b;
		return Mathf.Sqrt (Mathf.Pow (size.field1, 2) + Mathf.Pow (size.field2, 2));
	}

	#region Operator

	public static Int2 operator + (Int2 a, Int2 b)
	{
		return new Int2 (a.field1 + b.field1, a.field2 + b.field2);
	}

	/// <summary>
	/// Integer division truncates toward zero, so (7,-7)/2 is (3,-3); a d of 0 throws
	/// DivideByZeroException.
	/// </summary>
	public static Int2 operator / (Int2 a, int d)
	{
		return new Int2 (a.field1 / d, a.field2 / d);
	}

	public static bool operator == (Int2 lhs, Int2 rhs)
	{
		return lhs.field1 == rhs.field1 && lhs.field2 == rhs.field2;
	}

	public static bool operator != (Int2 lhs, Int2 rhs)
	{
		return !(lhs == rhs);
	}

	public static Int2 operator * (Int2 a, int d)
	{
		return new Int2 (a.field1 * d, a.field2 * d);
	}

	public static Int2 operator * (int d, Int2 a)
	{
		return a * d;
	}

	public static Int2 operator - (Int2 a, Int2 b)
	{
		return new Int2 (a.field1 - b.field1, a.field2 - b.field2);
	}

	public static Int2 operator - (Int2 a)
	{
		return new Int2 (-a.field1, -a.field2);
	}

	#endregion
}
