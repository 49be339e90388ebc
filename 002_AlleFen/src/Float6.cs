/*
 * Holds six floats as a Unity-serializable value with positional index access, colon-separated
 * text parsing and formatting, equality and component-wise arithmetic. Parse and TryParse split on
 * colons, accept only exactly Length parts and write each number through the indexer, so text
 * order matches field1 to field6. Public fields let Unity serialize the value. Operators return
 * new values; an instance changes only through Set, the indexer setter or field writes.
 */
using System.Globalization;
using UnityEngine;

[System.Serializable]
public struct Float6
{
	public const int Length = 6;
	public float field1;
	public float field2;
	public float field3;
	public float field4;
	public float field5;
	public float field6;

	public Float6 (float field1, float field2, float field3, float field4, float field5, float field6)
	{
		this.field1 = field1;
		this.field2 = field2;
		this.field3 = field3;
		this.field4 = field4;
		this.field5 = field5;
		this.field6 = field6;
	}

	public static Float6 Zero {
		get { return new Float6 (0, 0, 0, 0, 0, 0); }
	}

	public static Float6 MaxValue {
		get { return new Float6 (float.MaxValue, float.MaxValue, float.MaxValue, float.MaxValue, float.MaxValue, float.MaxValue); }
	}

	/// <summary>
	/// float.MinValue is the most negative finite float, not the smallest positive one, so this is
	/// the lowest value of every component.
	/// </summary>
	public static Float6 MinValue {
		get { return new Float6 (float.MinValue, float.MinValue, float.MinValue, float.MinValue, float.MinValue, float.MinValue); }
	}

	/// <summary>
	/// Position 0 to 5 maps to field1 to field6 so the parse loops can fill fields by number; any
	/// other index throws IndexOutOfRangeException.
	/// </summary>
	public float this [int index] {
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
				throw new System.IndexOutOfRangeException ("Invalid Float6 index!");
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
				throw new System.IndexOutOfRangeException ("Invalid Float6 index!");
			}
		}
	}

	/// <summary>
	/// Exactly six parts are required. Parsing uses the invariant culture, so a point is the
	/// decimal separator whatever the machine's culture. A null string throws from Split rather than
	/// returning false.
	/// </summary>
	public static bool TryParse (string param, out Float6 result)
	{
		result = Zero;
		// An empty string splits into one empty part and fails the count check; "1:2:3:4:5:" gives
		// six parts, but the empty last one fails the number check.
		string[] ps = param.Split (':');
		if (ps.Length != Length) {
			return false;
		}
		Float6 n = Zero;
		for (int i = 0; i < ps.Length; i++) {
			float p = 0;
			// NumberStyles.Float allows surrounding spaces, a sign and exponents, and
			// AllowThousands accepts commas as group separators, so "1,5" reads as 15 and "2e1" as
			// 20.
			if (!float.TryParse (ps [i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out p)) {
				return false;
			}
			n [i] = p;
		}
		// result is written only after all six parts parse, so a failure on any part leaves it at
		// Zero rather than partly filled.
		result = n;
		return true;
	}

	/// <summary>
	/// Returns Zero on a wrong count or an unparsable part, so bad input looks exactly like
	/// "0:0:0:0:0:0"; TryParse tells the two apart.
	/// </summary>
	public static Float6 Parse (string param)
	{
		string[] ps = param.Split (':');
		if (ps.Length != Length) {
			return Zero;
		}
		Float6 n = Zero;
		for (int i = 0; i < ps.Length; i++) {
			float p = 0;
			if (!float.TryParse (ps [i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out p)) {
				return Zero;
			}
			n [i] = p;
		}
		return n;
	}

	public override bool Equals (object other)
	{
		if (!(other is Float6)) {
			return false;
		}
		Float6 o = (Float6)other;
		// float.Equals counts NaN as equal to NaN, while the == operator below does not, so the
		// two disagree when any field is NaN.
		return field1.Equals (o.field1) && field2.Equals (o.field2) && field3.Equals (o.field3) && field4.Equals (o.field4) && field5.Equals (o.field5) && field6.Equals (o.field6);
	}

	public override int GetHashCode ()
	{
		// Hashing is left to the ValueType default rather than combining the fields as Float2 to
		// Float4 do; any change must give values that Equals treats as equal the same hash.
		return base.GetHashCode ();
	}

	/// <summary>
	/// Because Float6 is a struct, calling Set on a value read from a property changes only the
	/// returned copy.
	/// </summary>
	public void Set (float new_1, float new_2, float new_3, float new_4, float new_5, float new_6)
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

	public string ToString (string format)
	{
		// Each component uses the float format string, so ToString("F2") writes every component
		// with two decimals between colons.
		return string.Format ("{0}:{1}:{2}:{3}:{4}:{5}", field1.ToString (format), field2.ToString (format), field3.ToString (format), field4.ToString (format), field5.ToString (format), field6.ToString (format));
	}

	#region Operator

	public static Float6 operator + (Float6 a, Float6 b)
	{
		return new Float6 (a.field1 + b.field1, a.field2 + b.field2, a.field3 + b.field3, a.field4 + b.field4, a.field5 + b.field5, a.field6 + b.field6);
	}

	public static Float6 operator / (Float6 a, float d)
	{
		// A zero divisor follows float rules: nonzero components become infinities and zero
		// components become NaN.
		return new Float6 (a.field1 / d, a.field2 / d, a.field3 / d, a.field4 / d, a.field5 / d, a.field6 / d);
	}

	public static bool operator == (Float6 lhs, Float6 rhs)
	{
		return lhs.field1 == rhs.field1 && lhs.field2 == rhs.field2 && lhs.field3 == rhs.field3 && lhs.field4 == rhs.field4 && lhs.field5 == rhs.field5 && lhs.field6 == rhs.field6;
	}

	public static bool operator != (Float6 lhs, Float6 rhs)
	{
		// True when any component differs, the exact opposite of ==.
		return lhs.field1 != rhs.field1 || lhs.field2 != rhs.field2 || lhs.field3 != rhs.field3 || lhs.field4 != rhs.field4 || lhs.field5 != rhs.field5 || lhs.field6 != rhs.field6;
	}

	public static Float6 operator * (Float6 a, float d)
	{
		return new Float6 (a.field1 * d, a.field2 * d, a.field3 * d, a.field4 * d, a.field5 * d, a.field6 * d);
	}

	public static Float6 operator * (float d, Float6 a)
	{
		// Same result as the other multiply, so the scalar may go on either side.
		return new Float6 (a.field1 * d, a.field2 * d, a.field3 * d, a.field4 * d, a.field5 * d, a.field6 * d);
	}

	public static Float6 operator - (Float6 a, Float6 b)
	{
		return new Float6 (a.field1 - b.field1, a.field2 - b.field2, a.field3 - b.field3, a.field4 - b.field4, a.field5 - b.field5, a.field6 - b.field6);
	}

	public static Float6 operator - (Float6 a)
	{
		// Gives a new value with each sign flipped; the operand is left unchanged.
		return new Float6 (-a.field1, -a.field2, -a.field3, -a.field4, -a.field5, -a.field6);
	}

	#endregion
}
