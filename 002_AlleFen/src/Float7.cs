/*
 * A serializable value type holding seven floats. They can be read as named fields or through an
 * index from 0 to 6, and they support component-wise arithmetic. Text conversion uses ':' between
 * the seven values: TryParse and Parse read such text with the invariant culture, and the ToString
 * overloads write it. As a struct it is copied on assignment, so parsing works on a local copy.
 */
using System;
using System.Globalization;

[Serializable]
public struct Float7
{
    /// <summary>
    /// The parsers require exactly this many ':'-separated parts, and the indexer accepts 0 to
    /// Length - 1.
    /// </summary>
    public const int Length = 7;
    public float field1;
    public float field2;
    public float field3;
    public float field4;
    public float field5;
    public float field6;
    public float field7;


    public Float7(float field1, float field2, float field3, float field4, float field5, float field6, float field7) {
        this.field1 = field1;
        this.field2 = field2;
        this.field3 = field3;
        this.field4 = field4;
        this.field5 = field5;
        this.field6 = field6;
        this.field7 = field7;
    }

    /// <summary>
    /// Returns a default struct, so all seven fields are 0.
    /// </summary>
    public static Float7 Zero { get { return new Float7(); } }

    public static Float7 MaxValue
    { get { return new Float7(float.MaxValue, float.MaxValue, float.MaxValue, float.MaxValue, float.MaxValue, float.MaxValue, float.MaxValue); } }

    public static Float7 MinValue
    { get { return new Float7(float.MinValue, float.MinValue, float.MinValue, float.MinValue, float.MinValue, float.MinValue, float.MinValue); } }

    /// <summary>
    /// Maps index 0 to field1 through index 6 to field7; any other index, including negatives,
    /// throws IndexOutOfRangeException. TryParse and Parse fill their result through this setter.
    /// </summary>
    public float this[int index]
    {
        get
        {
            switch (index)
            {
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
                    throw new IndexOutOfRangeException("Invalid Float7 index!");
            }
        }
        set
        {
            switch (index)
            {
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
                    throw new IndexOutOfRangeException("Invalid Float7 index!");
            }
        }
    }

    //格式变换
    public static bool TryParse(string param, out Float7 result) {
        // result is set before any check, so whenever the method returns false it holds all zeros.
        result = Zero;
        string[] split = param.Split(':');
        // A count mismatch fails early: "1:2:3" has 3 parts and "1:2:3:4:5:6:7:8" has 8.
        if (split.Length != Float7.Length) {
            return false;
        }
        // Parts are written into a local copy, so a parse that fails part-way never leaves partial
        // values in result.
        Float7 temp = Zero;
        for (int i = 0; i < split.Length; i++) {
            float temp_min = 0.0f;
            // Each part is read with the invariant culture, so a point is the decimal separator
            // whatever the machine's culture.
            bool motion = Single.TryParse(split[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out temp_min);
            // One bad part, such as "x" in "1:2:x:4:5:6:7", fails the whole parse.
            if (!motion) {
                return false;
            }
            temp[i] = temp_min;
        }


        result = temp;
        return true;
    }

    //格式变换
    public static Float7 Parse(string param) {
        // Follows the same steps as TryParse, but every failure returns Zero, so a failed parse
        // looks the same as the text "0:0:0:0:0:0:0".
        string[] split = param.Split(':');
        if (split.Length != Float7.Length) {
            return Zero;
        }
        Float7 temp = Zero;
        for (int i = 0; i < split.Length; i++) {
            float temp_min = 0.0f;
            bool motion = Single.TryParse(split[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out temp_min);
            if (!motion) {
                return Zero;
            }
            temp[i] = temp_min;
        }

        return temp;
    }

    /// <summary>
    /// Compares with float.Equals, under which two NaN fields count as equal, whereas == below
    /// reports them unequal.
    /// </summary>
    public override bool Equals(object other) {
        if(!(other is Float7)) {
            return false;
        }

        Float7 self = (Float7)other;
        return field1.Equals(self.field1)
            && field2.Equals(self.field2)
            && field3.Equals(self.field3)
            && field4.Equals(self.field4)
            && field5.Equals(self.field5)
            && field6.Equals(self.field6)
            && field7.Equals(self.field7);
    }

    public override int GetHashCode() {
        return base.GetHashCode();
    }

    public void Set(float new_1, float new_2, float new_3, float new_4, float new_5, float new_6, float new_7) {
        field1 = new_1;
        field2 = new_2;
        field3 = new_3;
        field4 = new_4;
        field5 = new_5;
        field6 = new_6;
        field7 = new_7;
    }

    //重载拼接显示
    public override string ToString() {
        // Joins the fields in order with ':', using the current culture's number formatting; for
        // example (1, 2.5, 0, 0, 0, 0, -1) gives "1:2.5:0:0:0:0:-1".
        return this.field1 + ":" + this.field2 + ":" + this.field3 + ":" + this.field4 + ":" + this.field5 + ":" + this.field6 + ":" + this.field7;
    }

    //重载拼接显示
    public string ToString(string format) {
        // The same format string is applied to each field, so "F1" turns the values above into
        // "1.0:2.5:0.0:0.0:0.0:0.0:-1.0".
        return field1.ToString(format) + ":" + field2.ToString(format) + ":" + field3.ToString(format) + ":" + field4.ToString(format) + ":" + field5.ToString(format) + ":" + field6.ToString(format) + ":" + field7.ToString(format);
    }


    public static Float7 operator +(Float7 a, Float7 b)
    {
        return new Float7(a.field1 + b.field1, a.field2 + b.field2, a.field3 + b.field3, a.field4 + b.field4, a.field5 + b.field5, a.field6 + b.field6, a.field7 + b.field7);
    }

    public static Float7 operator /(Float7 a, float d)
    {
        // Dividing by zero raises no exception; it follows float rules, giving infinities or NaN
        // per field.
        return new Float7(a.field1 / d, a.field2 / d, a.field3 / d, a.field4 / d, a.field5 / d, a.field6 / d, a.field7 / d);
    }

    public static bool operator ==(Float7 lhs, Float7 rhs)
    {
        // Uses float ==, so a NaN in either operand makes the result false.
        return lhs.field1 == rhs.field1 
            && lhs.field2 == rhs.field2 
            && lhs.field3 == rhs.field3 
            && lhs.field4 == rhs.field4 
            && lhs.field5 == rhs.field5 
            && lhs.field6 == rhs.field6 
            && lhs.field7 == rhs.field7;
    }

    public static bool operator !=(Float7 lhs, Float7 rhs)
    {
        // True when at least one field differs, the exact negation of == field by field.
        return lhs.field1 != rhs.field1 
            || lhs.field2 != rhs.field2 
            || lhs.field3 != rhs.field3 
            || lhs.field4 != rhs.field4 
            || lhs.field5 != rhs.field5 
            || lhs.field6 != rhs.field6 
            || lhs.field7 != rhs.field7;
    }

    public static Float7 operator *(Float7 a, float d)
    {
        return new Float7(a.field1 * d, a.field2 * d, a.field3 * d, a.field4 * d, a.field5 * d, a.field6 * d, a.field7 * d);
    }

    public static Float7 operator *(float d, Float7 a)
    {
        // Lets the scalar appear on either side; it gives the same result as a * d.
        return new Float7(a.field1 * d, a.field2 * d, a.field3 * d, a.field4 * d, a.field5 * d, a.field6 * d, a.field7 * d);
    }

    public static Float7 operator -(Float7 a, Float7 b)
    {
        return new Float7(a.field1 - b.field1, a.field2 - b.field2, a.field3 - b.field3, a.field4 - b.field4, a.field5 - b.field5, a.field6 - b.field6, a.field7 - b.field7);
    }

    public static Float7 operator -(Float7 a)
    {
        // Negates every field, giving the same result as Zero - a for finite values.
        return new Float7(-a.field1, -a.field2, -a.field3, -a.field4, -a.field5, -a.field6, -a.field7);
    }
}
