/*
 * Holds seven ints as a Unity-serializable value with positional index access, colon-separated
 * parsing and formatting, equality and component-wise integer arithmetic. Parse and TryParse split
 * on colons, need exactly Length parts and store each number through the indexer, so part i goes
 * to field i+1. The arithmetic follows C# int rules, so it truncates when dividing and wraps on
 * overflow. Operators return new values; an instance changes only through Set, the indexer setter
 * or field writes.
 */
using UnityEngine;

[System.Serializable]
public struct Int7
{
	public const int Length = 7;
	public int field1;
	public int field2;
	public int field3;
	public int field4;
	public int field5;
	public int field6;
	public int field7;

	public Int7 (int field1, int field2, int field3, int field4, int field5, int field6, int field7)
	{
		this.field1 = field1;
		this.field2 = field2;
		this.field3 = field3;
		this.field4 = field4;
		this.field5 = field5;
		this.field6 = field6;
		this.field7 = field7;
	}

	public static Int7 Zero {
		get { return new Int7 (0, 0, 0, 0, 0, 0, 0); }
	}

	public static Int7 MaxValue {
		get { return new Int7 (int.MaxValue, int.MaxValue, int.MaxValue, int.MaxValue, int.MaxValue, int.MaxValue, int.MaxValue); }
	}

	public static Int7 MinValue {
		// int.MinValue is the most negative int, so this is the lowest value of every component.
		get { return new Int7 (int.MinValue, int.MinValue, int.MinValue, int.MinValue, int.MinValue, int.MinValue, int.MinValue); }
	}

	/// <summary>
	/// Position 0 to 6 maps to field1 to field7 so the parse loops can fill fields by number; any
	/// other index throws.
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
			case 6:
				return field7;
			default:
				throw new System.IndexOutOfRangeException ("Invalid Int7 index!");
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
			case 6:
				field7 = value;
				break;
			default:
				throw new System.IndexOutOfRangeException ("Invalid Int7 index!");
			}
		}
	}

	public static bool TryParse (string param, out Int7 result)
	{
		result = Zero;
		// An empty string splits into one empty part and fails the count check; a null string
		// throws from Split.
		string[] ps = param.Split (':');
		if (ps.Length != Length) {
			return false;
		}
		Int7 n = Zero;
		for (int i = 0; i < ps.Length; i++) {
			int p = 0;
			// With no style or culture given, int.TryParse uses NumberStyles.Integer and the
			// current culture, so spaces and a leading sign are allowed, but "1.5", "1,000" or a
			// value outside the int range fail.
			if (!int.TryParse (ps [i], out p)) {
				return false;
			}
			n [i] = p;
		}
		// result is written only after all seven parts parse, so a failure partway leaves it at
		// Zero.
		result = n;
		return true;
	}

	/// <summary>
	/// Returns Zero on a wrong count or an unparsable part, so bad input looks like
	/// "0:0:0:0:0:0:0".
	/// </summary>
	public static Int7 Parse (string param)
	{
		string[] ps = param.Split (':');
		if (ps.Length != Length) {
			return Zero;
		}
		Int7 n = Zero;
		for (int i = 0; i < ps.Length; i++) {
			int p = 0;
			if (!int.TryParse (ps [i], out p)) {
				return Zero;
			}
			n [i] = p;
		}
		return n;
	}

	public override bool Equals (object other)
	{
		if (!(other is Int7)) {
			return false;
		}
		Int7 o = (Int7)other;
		return field1.Equals (o.field1) && field2.Equals (o.field2) && field3.Equals (o.field3) && field4.Equals (o.field4) && field5.Equals (o.field5) && field6.Equals (o.field6) && field7.Equals (o.field7);
	}

	public override int GetHashCode ()
	{
		// Hashing is left to the ValueType default; any change must give values that Equals treats
		// as equal the same hash.
		return base.GetHashCode ();
	}

	/// <summary>
	/// Because Int7 is a struct, calling Set on a value read from a property changes only that
	/// copy.
	/// </summary>
	public void Set (int new_1, int new_2, int new_3, int new_4, int new_5, int new_6, int new_7)
	{
		field1 = new_1;
		field2 = new_2;
		field3 = new_3;
		field4 = new_4;
		field5 = new_5;
		field6 = new_6;
		field7 = new_7;
	}

	public override string ToString ()
	{
		return string.Format ("{0}:{1}:{2}:{3}:{4}:{5}:{6}", field1, field2, field3, field4, field5, field6, field7);
	}

	public string ToString (string format)
	{
		// Each component uses the int format string, so ToString("D3") turns 7 into "007".
		return string.Format ("{0}:{1}:{2}:{3}:{4}:{5}:{6}"
			, field1.ToString (format)
			, field2.ToString (format)
			, field3.ToString (format)
			, field4.ToString (format)
			, field5.ToString (format)
			, field6.ToString (format)
			, field7.ToString (format));
	}

	#region Operator

	public static Int7 operator + (Int7 a, Int7 b)
	{
		// In the default unchecked context a sum beyond the int range wraps, so int.MaxValue + 1
		// gives int.MinValue.
		return new Int7 (a.field1 + b.field1, a.field2 + b.field2, a.field3 + b.field3, a.field4 + b.field4, a.field5 + b.field5, a.field6 + b.field6, a.field7 + b.field7);
	}

	public static Int7 operator / (Int7 a, int d)
	{
		// Integer division truncates toward zero, so dividing 7 and -7 by 2 gives 3 and -3; a zero
		// divisor throws DivideByZeroException.
		return new Int7 (a.field1 / d, a.field2 / d, a.field3 / d, a.field4 / d, a.field5 / d, a.field6 / d, a.field7 / d);
	}

	public static bool operator == (Int7 lhs, Int7 rhs)
	{
		return lhs.field1 == rhs.field1 && lhs.field2 == rhs.field2 && lhs.field3 == rhs.field3
		&& lhs.field4 == rhs.field4 && lhs.field5 == rhs.field5 && lhs.field6 == rhs.field6 && lhs.field7 == rhs.field7;
	}

	public static bool operator != (Int7 lhs, Int7 rhs)
	{
		return lhs.field1 != rhs.field1 || lhs.field2 != rhs.field2 || lhs.field3 != rhs.field3
		|| lhs.field4 != rhs.field4 || lhs.field5 != rhs.field5 || lhs.field6 != rhs.field6 || lhs.field7 != rhs.field7;
	}

	public static Int7 operator * (Int7 a, int d)
	{
		// In the default unchecked context an overflowing product wraps instead of throwing.
		return new Int7 (a.field1 * d, a.field2 * d, a.field3 * d, a.field4 * d, a.field5 * d, a.field6 * d, a.field7 * d);
	}

	public static Int7 operator * (int d, Int7 a)
	{
		// Same result as the other multiply, so the scalar may go on either side.
		return new Int7 (a.field1 * d, a.field2 * d, a.field3 * d, a.field4 * d, a.field5 * d, a.field6 * d, a.field7 * d);
	}

	public static Int7 operator - (Int7 a, Int7 b)
	{
		return new Int7 (a.field1 - b.field1, a.field2 - b.field2, a.field3 - b.field3, a.field4 - b.field4, a.field5 - b.field5, a.field6 - b.field6, a.field7 - b.field7);
	}

	public static Int7 operator - (Int7 a)
	{
		// In the default unchecked context, negating int.MinValue gives int.MinValue again.
		return new Int7 (-a.field1, -a.field2, -a.field3, -a.field4, -a.field5, -a.field6, -a.field7);
	}

	#endregion
}
