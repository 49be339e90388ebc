/*
 * Holds five floats as a Unity-serializable value with index access, colon-separated parsing and
 * formatting, equality and component-wise arithmetic. Parse and TryParse split the text on colons,
 * need exactly Length parts and store each number through the indexer, so the first part becomes
 * field1 and the fifth becomes field5. Operators return new values and leave their operands
 * unchanged; an instance changes only through Set, the indexer setter or direct field writes.
 */
using System.Globalization;
using UnityEngine;

[System.Serializable]
public struct Float5
{
	public const int Length = 5;
	public float field1;
	public float field2;
	public float field3;
	public float field4;
	public float field5;

	public Float5 (float field1, float field2, float field3, float field4, float field5)
	{
		this.field1 = field1;
		this.field2 = field2;
		this.field3 = field3;
		this.field4 = field4;
		this.field5 = field5;
	}

	public static Float5 Zero {
		get { return new Float5 (0, 0, 0, 0, 0); }
	}

	public static Float5 MaxValue {
		get { return new Float5 (float.MaxValue, float.MaxValue, float.MaxValue, float.MaxValue, float.MaxValue); }
	}

	public static Float5 MinValue {
		// float.MinValue is the most negative finite float, not the smallest positive one.
		get { return new Float5 (float.MinValue, float.MinValue, float.MinValue, float.MinValue, float.MinValue); }
	}

	/// <summary>
	/// Position 0 to 4 maps to field1 to field5 so the parse loops can write fields by number; any
	/// other index throws.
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
			default:
				throw new System.IndexOutOfRangeException ("Invalid Float5 index!");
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
			default:
				throw new System.IndexOutOfRangeException ("Invalid Float5 index!");
			}
		}
	}

	/// <summary>
	/// Exactly five parts are required. Each is read with the invariant culture, so a point is the
	/// decimal separator whatever the machine's culture. A null string throws from Split.
	/// </summary>
	public static bool TryParse (string param, out Float5 result)
	{
		result = Zero;
		// "1:2:3:4" gives four parts and fails the count; "1:2:3:4:" gives five, but the empty
		// last part fails the number check.
		string[] ps = param.Split (':');
		if (ps.Length != Length) {
			return false;
		}
		Float5 n = Zero;
		for (int i = 0; i < ps.Length; i++) {
			float p = 0;
			// NumberStyles.Float allows surrounding spaces, a sign and exponents, and
			// AllowThousands takes commas as group separators, so "1,000" reads as 1000.
			if (!float.TryParse (ps [i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out p)) {
				return false;
			}
			n [i] = p;
		}
		// result is written only after all five parts parse, so a failure partway leaves it at
		// Zero.
		result = n;
		return true;
	}

	/// <summary>
	/// Returns Zero on a wrong count or a bad part, so failure looks like "0:0:0:0:0"; a null
	/// string throws from Split here too.
	/// </summary>
	public static Float5 Parse (string param)
	{
		string[] ps = param.Split (':');
		if (ps.Length != Length) {
			return Zero;
		}
		Float5 n = Zero;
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
		if (!(other is Float5)) {
			return false;
		}
		Float5 o = (Float5)other;
		// float.Equals counts NaN as equal to NaN, while the == operator below does not.
		return field1.Equals (o.field1) && field2.Equals (o.field2) && field3.Equals (o.field3) && field4.Equals (o.field4) && field5.Equals (o.field5);
	}

	public override int GetHashCode ()
	{
		// Hashing is left to the ValueType default instead of mixing the fields as Float2 to
		// Float4 do; any change must give values that Equals treats as equal the same hash.
		return base.GetHashCode ();
	}

	/// <summary>
	/// Because Float5 is a struct, calling Set on a value read from a property changes only that
	/// copy.
	/// </summary>
	public void Set (float new_1, float new_2, float new_3, float new_4, float new_5)
	{
		field1 = new_1;
		field2 = new_2;
		field3 = new_3;
		field4 = new_4;
		field5 = new_5;
	}

	public override string ToString ()
	{
		return string.Format ("{0}:{1}:{2}:{3}:{4}", field1, field2, field3, field4, field5);
	}

	public string ToString (string format)
	{
		// Each component uses the float format string, so ToString("F1") writes every component
		// with one decimal between colons.
		return string.Format ("{0}:{1}:{2}:{3}:{4}", field1.ToString (format), field2.ToString (format), field3.ToString (format), field4.ToString (format), field5.ToString (format));
	}

	#region Operator

	public static Float5 operator + (Float5 a, Float5 b)
	{
		return new Float5 (a.field1 + b.field1, a.field2 + b.field2, a.field3 + b.field3, a.field4 + b.field4, a.field5 + b.field5);
	}

	public static Float5 operator / (Float5 a, float d)
	{
		// A zero divisor follows float rules: nonzero components become infinities and zero
		// components become NaN.
		return new Float5 (a.field1 / d, a.field2 / d, a.field3 / d, a.field4 / d, a.field5 / d);
	}

	public static bool operator == (Float5 lhs, Float5 rhs)
	{
		return lhs.field1 == rhs.field1 && lhs.field2 == rhs.field2 && lhs.field3 == rhs.field3 && lhs.field4 == rhs.field4 && lhs.field5 == rhs.field5;
	}

	public static bool operator != (Float5 lhs, Float5 rhs)
	{
		return lhs.field1 != rhs.field1 || lhs.field2 != rhs.field2 || lhs.field3 != rhs.field3 || lhs.field4 != rhs.field4 || lhs.field5 != rhs.field5;
	}

	public static Float5 operator * (Float5 a, float d)
	{
		return new Float5 (a.field1 * d, a.field2 * d, a.field3 * d, a.field4 * d, a.field5 * d);
	}

	public static Float5 operator * (float d, Float5 a)
	{
		// Same result as the other multiply, so the scalar may go on either side.
		return new Float5 (a.field1 * d, a.field2 * d, a.field3 * d, a.field4 * d, a.field5 * d);
	}

	public static Float5 operator - (Float5 a, Float5 b)
	{
		return new Float5 (a.field1 - b.field1, a.field2 - b.field2, a.field3 - b.field3, a.field4 - b.field4, a.field5 - b.field5);
	}

	public static Float5 operator - (Float5 a)
	{
		// Gives a new value with every sign flipped; the operand is left unchanged.
		return new Float5 (-a.field1, -a.field2, -a.field3, -a.field4, -a.field5);
	}

	#endregion
}
