/*
 * Holds four floats as a Unity-serializable value, with index access, colon-separated text parsing
 * and formatting, equality, hashing and component-wise arithmetic. Parse and TryParse split on
 * colons, insist on exactly Length parts and write the numbers through the indexer, so the text
 * order matches field1 to field4. Operators return new values; an instance changes only through
 * Set, the indexer setter or field writes.
 */
using System.Globalization;
using UnityEngine;

[System.Serializable]
public struct Float4
{
	public const int Length = 4;
	public float field1;
	public float field2;
	public float field3;
	public float field4;

	public Float4 (float field1, float field2, float field3, float field4)
	{
		this.field1 = field1;
		this.field2 = field2;
		this.field3 = field3;
		this.field4 = field4;
	}

	public static Float4 Zero {
		get { return new Float4 (0, 0, 0, 0); }
	}

	public static Float4 MaxValue {
		get { return new Float4 (float.MaxValue, float.MaxValue, float.MaxValue, float.MaxValue); }
	}

	/// <summary>
	/// float.MinValue is the most negative finite float, not the smallest positive one.
	/// </summary>
	public static Float4 MinValue {
		get { return new Float4 (float.MinValue, float.MinValue, float.MinValue, float.MinValue); }
	}

	/// <summary>
	/// Position 0 to 3 maps to field1 to field4 so the parse loops can fill fields by number; other
	/// indexes throw.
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
			default:
				throw new System.IndexOutOfRangeException ("Invalid Float4 index!");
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
				throw new System.IndexOutOfRangeException ("Invalid Float4 index!");
			}
		}
	}

	/// <summary>
	/// Exactly four parts are required; "1:2:3" or "1:2:3:4:5" fail. float.TryParse uses the
	/// invariant culture, so the decimal separator is a point whatever the machine's culture.
	/// </summary>
	public static bool TryParse (string param, out Float4 result)
	{
		result = Zero;
		// An empty string splits into a single empty part and fails the count check; a null string
		// throws from Split instead of returning false.
		string[] ps = param.Split (':');
		if (ps.Length != Length) {
			return false;
		}
		Float4 n = Zero;
		for (int i = 0; i < ps.Length; i++) {
			float p = 0;
			// NumberStyles.Float accepts surrounding spaces, a sign and exponents, so "1e2:-3: 4
			// :0" gives (100, -3, 4, 0); AllowThousands also lets "1,000" read as 1000.
			if (!float.TryParse (ps [i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out p)) {
				return false;
			}
			n [i] = p;
		}
		// result is set only once all four parts parse, so a failure on any part leaves it at
		// Zero.
		result = n;
		return true;
	}

	/// <summary>
	/// Returns Zero for a wrong count or an unparsable part, so bad input is indistinguishable from
	/// "0:0:0:0".
	/// </summary>
	public static Float4 Parse (string param)
	{
		string[] ps = param.Split (':');
		if (ps.Length != Length) {
			return Zero;
		}
		Float4 n = Zero;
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
		if (!(other is Float4)) {
			return false;
		}
		Float4 o = (Float4)other;
		// float.Equals counts NaN as equal to NaN, while the == operator below does not.
		return field1.Equals (o.field1) && field2.Equals (o.field2) && field3.Equals (o.field3) && field4.Equals (o.field4);
	}

	public override int GetHashCode ()
	{
		// Shifts bind tighter than XOR, so this is h1 ^ (h2 << 2) ^ (h3 >> 2) ^ (h4 << 3).
		return field1.GetHashCode () ^ field2.GetHashCode () << 2 ^ field3.GetHashCode () >> 2 ^ field4.GetHashCode () << 3;
	}

	/// <summary>
	/// Because Float4 is a struct, calling Set on a value read from a property changes only that
	/// copy.
	/// </summary>
	public void Set (float new_1, float new_2, float new_3, float new_4)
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

	public string ToString (string format)
	{
		// Each component uses the float format string, so ToString("F2") writes every component
		// with two decimals between colons.
		return string.Format ("{0}:{1}:{2}:{3}", field1.ToString (format), field2.ToString (format), field3.ToString (format), field4.ToString (format));
	}

	#region Operator

	public static Float4 operator + (Float4 a, Float4 b)
	{
		return new Float4 (a.field1 + b.field1, a.field2 + b.field2, a.field3 + b.field3, a.field4 + b.field4);
	}

	public static Float4 operator / (Float4 a, float d)
	{
		// A zero divisor follows float rules: nonzero components become infinities and zero
		// components become NaN.
		return new Float4 (a.field1 / d, a.field2 / d, a.field3 / d, a.field4 / d);
	}

	public static bool operator == (Float4 lhs, Float4 rhs)
	{
		return lhs.field1 == rhs.field1 && lhs.field2 == rhs.field2 && lhs.field3 == rhs.field3 && lhs.field4 == rhs.field4;
	}

	public static bool operator != (Float4 lhs, Float4 rhs)
	{
		// True when any component differs, the exact opposite of ==.
		return lhs.field1 != rhs.field1 || lhs.field2 != rhs.field2 || lhs.field3 != rhs.field3 || lhs.field4 != rhs.field4;
	}

	public static Float4 operator * (Float4 a, float d)
	{
		return new Float4 (a.field1 * d, a.field2 * d, a.field3 * d, a.field4 * d);
	}

	public static Float4 operator * (float d, Float4 a)
	{
		return new Float4 (a.field1 * d, a.field2 * d, a.field3 * d, a.field4 * d);
	}

	public static Float4 operator - (Float4 a, Float4 b)
	{
		return new Float4 (a.field1 - b.field1, a.field2 - b.field2, a.field3 - b.field3, a.field4 - b.field4);
	}

	public static Float4 operator - (Float4 a)
	{
		return new Float4 (-a.field1, -a.field2, -a.field3, -a.field4);
	}

	#endregion
}
