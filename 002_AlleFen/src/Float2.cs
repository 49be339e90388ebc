/*
 * Holds a pair of floats that Unity can serialize, and gives them index access, colon-separated
 * text parsing and formatting, equality, hashing, conversion to Unity vectors and component-wise
 * arithmetic. Parse and TryParse split the text on colons and write each number through the
 * indexer in order, so part 0 lands in field1. Every operator and conversion returns a new value;
 * an instance changes only through Set, the indexer setter or direct field writes.
 */
using System.Globalization;
using UnityEngine;

[System.Serializable]
public struct Float2
{
	public const int Length = 2;
	public float field1;
	public float field2;

	public Float2 (float field1, float field2)
	{
		this.field1 = field1;
		this.field2 = field2;
	}

	public static Float2 Zero {
		get { return new Float2 (0, 0); }
	}

	public static Float2 MaxValue {
		get { return new Float2 (float.MaxValue, float.MaxValue); }
	}

	/// <summary>
	/// float.MinValue is the most negative finite float, not the smallest positive one, so this is
	/// the lowest pair representable.
	/// </summary>
	public static Float2 MinValue {
		get { return new Float2 (float.MinValue, float.MinValue); }
	}

	/// <summary>
	/// Maps a position to a field so the parse loops can fill fields by number; any index other
	/// than 0 or 1 throws.
	/// </summary>
	public float this [int index] {
		get {
			switch (index) {
			case 0:
				return field1;
			case 1:
				return field2;
			default:
				throw new System.IndexOutOfRangeException ("Invalid Float2 index!");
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
				throw new System.IndexOutOfRangeException ("Invalid Float2 index!");
			}
		}
	}

	/// <summary>
	/// Exactly two parts are required, so "1:2:3" fails. float.TryParse reads with the invariant
	/// culture, so a point is the decimal separator whatever the machine's culture.
	/// </summary>
	public static bool TryParse (string param, out Float2 result)
	{
		result = Zero;
		// An empty string splits into one empty part and so fails the count check; a null string
		// throws from Split.
		string[] ps = param.Split (':');
		if (ps.Length != Length) {
			return false;
		}
		Float2 n = Zero;
		for (int i = 0; i < ps.Length; i++) {
			float p = 0;
			// NumberStyles.Float allows surrounding spaces, a sign and an exponent, and
			// AllowThousands accepts commas as group separators, so " 1.5 : 2 " gives (1.5, 2) and
			// "1,000:2" gives (1000, 2).
			if (!float.TryParse (ps [i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out p)) {
				return false;
			}
			n [i] = p;
		}
		// result is assigned only after every part parses, so a failure on the second part still
		// leaves result at Zero.
		result = n;
		return true;
	}

	/// <summary>
	/// Returns Zero on a wrong part count or an unparsable part, so bad input looks the same as
	/// "0:0"; TryParse tells the two apart.
	/// </summary>
	public static Float2 Parse (string param)
	{
		string[] ps = param.Split (':');
		if (ps.Length != Length) {
			return Zero;
		}
		Float2 n = Zero;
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
		if (!(other is Float2)) {
			return false;
		}
		Float2 o = (Float2)other;
		// float.Equals counts NaN as equal to NaN, while the == operator below does not, so the
		// two disagree when a field is NaN.
		return field1.Equals (o.field1) && field2.Equals (o.field2);
	}

	public override int GetHashCode ()
	{
		// The shift binds tighter than the XOR, so this is h1 ^ (h2 << 2); swapping the two fields
		// therefore usually changes the hash.
		return field1.GetHashCode () ^ field2.GetHashCode () << 2;
	}

	public void Set (float new_1, float new_2)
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

	public Vector2 ToVector2 ()
	{
		return new Vector2 (field1, field2);
	}

	public Vector3 ToVector3 ()
	{
		// Unity's two-argument Vector3 constructor sets z to 0.
		return new Vector3 (field1, field2);
	}

	#region Addition
	public static float GetDistance (Float2 a, Float2 b)
	{
		// Example: a = (4,5) and b = (1,1) give size (3,4), then sqrt(9 + 16) = 5.
		Float2 size = a - b;
		return Mathf.Sqrt (Mathf.Pow (size.field1, 2) + Mathf.Pow (size.field2, 2));
	}

	/// <summary>
	/// Returns the length: (3,4) gives 5.
	/// </summary>
	public float magnitude {
		get {
			return Mathf.Sqrt (Mathf.Pow (field1, 2) + Mathf.Pow (field2, 2));
		}
	}
	#endregion

	#region Operator

	public static Float2 operator + (Float2 a, Float2 b)
	{
		return new Float2 (a.field1 + b.field1, a.field2 + b.field2);
	}

	public static Float2 operator / (Float2 a, float d)
	{
		// Dividing by zero follows float rules: nonzero components become infinities and zero
		// components become NaN.
		return new Float2 (a.field1 / d, a.field2 / d);
	}

	public static bool operator == (Float2 lhs, Float2 rhs)
	{
		return lhs.field1 == rhs.field1 && lhs.field2 == rhs.field2;
	}

	public static bool operator != (Float2 lhs, Float2 rhs)
	{
		return lhs.field1 != rhs.field1 || lhs.field2 != rhs.field2;
	}

	public static Float2 operator * (Float2 a, float d)
	{
		return new Float2 (a.field1 * d, a.field2 * d);
	}

	public static Float2 operator * (float d, Float2 a)
	{
		return new Float2 (a.field1 * d, a.field2 * d);
	}

	public static Float2 operator - (Float2 a, Float2 b)
	{
		return new Float2 (a.field1 - b.field1, a.field2 - b.field2);
	}

	public static Float2 operator - (Float2 a)
	{
		return new Float2 (-a.field1, -a.field2);
	}

	#endregion
}
