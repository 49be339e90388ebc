/*
 * Holds three floats as a Unity-serializable value with positional index access, colon-separated
 * parsing and formatting, equality, hashing, conversion to Unity vectors and to Float2, and
 * component-wise arithmetic. Parse and TryParse split on colons, require exactly Length parts and
 * store each number through the indexer, so part i goes to field i+1. Operators build new values;
 * an instance changes only through Set, the indexer setter or field writes.
 */
using System.Globalization;
using UnityEngine;

[System.Serializable]
public struct Float3
{
	public const int Length = 3;
	public float field1;
	public float field2;
	public float field3;

	public Float3 (float field1, float field2, float field3)
	{
		this.field1 = field1;
		this.field2 = field2;
		this.field3 = field3;
	}

	public static Float3 Zero {
		get { return new Float3 (0, 0, 0); }
	}

	public static Float3 MaxValue {
		get { return new Float3 (float.MaxValue, float.MaxValue, float.MaxValue); }
	}

	/// <summary>
	/// float.MinValue is the most negative finite float, not the smallest positive one.
	/// </summary>
	public static Float3 MinValue {
		get { return new Float3 (float.MinValue, float.MinValue, float.MinValue); }
	}

	/// <summary>
	/// Lets the parse loops write fields by position; index 0 is field1 and anything outside 0 to 2
	/// throws.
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
			default:
				throw new System.IndexOutOfRangeException ("Invalid Float3 index!");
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
				throw new System.IndexOutOfRangeException ("Invalid Float3 index!");
			}
		}
	}

	/// <summary>
	/// Exactly three parts are required. Parsing follows the invariant culture, so a point is the
	/// decimal separator whatever the machine's culture.
	/// </summary>
	public static bool TryParse (string param, out Float3 result)
	{
		result = Zero;
		// "1:2" gives two parts and fails the count check; "1:2:" gives three parts, but the empty
		// last part fails the number check below.
		string[] ps = param.Split (':');
		if (ps.Length != Length) {
			return false;
		}
		Float3 n = Zero;
		for (int i = 0; i < ps.Length; i++) {
			float p = 0;
			// AllowThousands treats a comma as a group separator under the invariant culture, so
			// "1,5:0:0" reads as (15, 0, 0), while surrounding spaces and exponents such as "1e2"
			// are accepted.
			if (!float.TryParse (ps [i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out p)) {
				return false;
			}
			n [i] = p;
		}
		// result is set only after all three parts parse, so a failure partway through still
		// leaves it at Zero.
		result = n;
		return true;
	}

	/// <summary>
	/// Any failure returns Zero, so bad input looks the same as "0:0:0"; use TryParse when the
	/// difference matters.
	/// </summary>
	public static Float3 Parse (string param)
	{
		string[] ps = param.Split (':');
		if (ps.Length != Length) {
			return Zero;
		}
		Float3 n = Zero;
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
		if (!(other is Float3)) {
			return false;
		}
		Float3 o = (Float3)other;
		// float.Equals counts NaN as equal to NaN, unlike the == operator below.
		return field1.Equals (o.field1) && field2.Equals (o.field2) && field3.Equals (o.field3);
	}

	public override int GetHashCode ()
	{
		// Shifts bind tighter than XOR, so this is h1 ^ (h2 << 2) ^ (h3 >> 2); the different
		// shifts make permuted components usually hash differently.
		return field1.GetHashCode () ^ field2.GetHashCode () << 2 ^ field3.GetHashCode () >> 2;
	}

	public void Set (float new_1, float new_2, float new_3)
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

	public Vector2 ToVector2 ()
	{
		// Drops field3.
		return new Vector2 (field1, field2);
	}

	public Vector3 ToVector3 ()
	{
		return new Vector3 (field1, field2, field3);
	}

	/// <summary>
	/// Drops field3 and keeps the first two components in order.
	/// </summary>
	public Float2 ToFloat2 ()
	{
		return new Float2 (field1, field2);
	}

	#region Operator

	public static Float3 operator + (Float3 a, Float3 b)
	{
		return new Float3 (a.field1 + b.field1, a.field2 + b.field2, a.field3 + b.field3);
	}

	public static Float3 operator / (Float3 a, float d)
	{
		// A zero divisor follows float rules: nonzero components become infinities and zero
		// components become NaN.
		return new Float3 (a.field1 / d, a.field2 / d, a.field3 / d);
	}

	public static bool operator == (Float3 lhs, Float3 rhs)
	{
		return lhs.field1 == rhs.field1 && lhs.field2 == rhs.field2 && lhs.field3 == rhs.field3;
	}

	public static bool operator != (Float3 lhs, Float3 rhs)
	{
		return lhs.field1 != rhs.field1 || lhs.field2 != rhs.field2 || lhs.field3 != rhs.field3;
	}

	public static Float3 operator * (Float3 a, float d)
	{
		return new Float3 (a.field1 * d, a.field2 * d, a.field3 * d);
	}

	public static Float3 operator * (float d, Float3 a)
	{
		return new Float3 (a.field1 * d, a.field2 * d, a.field3 * d);
	}

	public static Float3 operator - (Float3 a, Float3 b)
	{
		return new Float3 (a.field1 - b.field1, a.field2 - b.field2, a.field3 - b.field3);
	}

	public static Float3 operator - (Float3 a)
	{
		// Gives a new value; the operand is left unchanged.
		return new Float3 (-a.field1, -a.field2, -a.field3);
	}

	#endregion
}
