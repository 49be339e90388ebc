/*
 * Each overload tests one cell type against its empty marks, and a list counts as empty when it is
 * null or has no items. Only the string and int overloads are extension methods, so the float,
 * struct and list ones are called as TABLE.IsInvalid(x).
 */
using System.Collections.Generic;

/// <summary>
/// Tells an empty table cell from a filled one: the exporter writes an empty cell as "", 0 or -1,
/// or all zeros.
/// </summary>
public static class TABLE
{
    public static bool IsInvalid(this string value)
    {
        // Only these exact strings count as empty: " -1" or "0.0" count as filled.
        return string.IsNullOrEmpty(value) || value == "0" || value == "-1";
    }

    public static bool IsInvalid(this int value)
    {
        return value == 0 || value == -1;
    }

    public static bool IsInvalid(float value)
    {
        return value == 0f || value == -1f;
    }

    /// <summary>
    /// (0, -1) counts as filled, because -1 marks emptiness only in the single-value overloads.
    /// </summary>
    public static bool IsInvalid(Int2 value)
    {
        return value.field1 == 0 && value.field2 == 0;
    }

    public static bool IsInvalid(Int3 value)
    {
        return value.field1 == 0 && value.field2 == 0 && value.field3 == 0;
    }

    public static bool IsInvalid(Float2 value)
    {
        return value.field1 == 0f && value.field2 == 0f;
    }

    public static bool IsInvalid(Float3 value)
    {
        return value.field1 == 0f && value.field2 == 0f && value.field3 == 0f;
    }

    public static bool IsInvalid(Float4 value)
    {
        return value.field1 == 0f && value.field2 == 0f && value.field3 == 0f && value.field4 == 0f;
    }

    public static bool IsInvalid<T>(List<T> value)
    {
        return value == null || value.Count == 0;
    }
}
