/*
 * Gives data-row classes a reflection-based dump to tab-separated text. GetMethod builds a
 * three-line header: the word Description, then the public property names, then a type tag per
 * property from GetTypeString. ToTab builds one row with each property's value in the same
 * GetProperties order, and it joins list properties with commas. It relies on IsCustomArray to
 * spot those lists, so the two type tables must list the same List types.
 */
using System;
using System.Reflection;
using System.Collections.Generic;

public class QH_Data_Base {
	
    #region Method
	/// <summary>
	/// For properties Id (int) and Cells (List&lt;Int2&gt;), this returns
	/// "Description\nId\tCells\nint\tarrayint2\n".
	/// </summary>
	public string GetMethod()
	{
		string retStr = string.Empty;
		PropertyInfo[] properties = GetType().GetProperties();
		retStr = retStr + "Description\n";
        for (int i = 0; i < properties.Length; i++)
        {
            if (i != 0)
            {
                retStr = retStr + "\t";
            }
            retStr = retStr + properties[i].Name;
        }
        retStr = retStr + "\n";
        // The second loop emits the type tags in the same property order, so tag i describes name
        // i.
        for (int i = 0; i < properties.Length; i++)
        {
            if (i != 0)
            {
                retStr = retStr + "\t";
            }
            retStr = retStr + GetTypeString(properties[i].PropertyType);
        }
        retStr = retStr + "\n";
        return retStr;
	}

    /// <summary>
    /// Matches exact types only. Scalars map to their lowercase name, and a List&lt;T&gt; of a
    /// supported element maps to "array" plus that element's tag.
    /// </summary>
    protected string GetTypeString(System.Type type)
    {
        if (type == typeof(int))
        {
            return "int";
        }
        if (type == typeof(Int2))
        {
            return "int2";
        }
        if (type == typeof(Int3))
        {
            return "int3";
        }
        if (type == typeof(Int4))
        {
            return "int4";
        }
        if (type == typeof(Int5))
        {
            return "int5";
        }
        if (type == typeof(Int6))
        {
            return "int6";
        }
        if (type == typeof(Int7))
        {
            return "int7";
        }
        if (type == typeof(float))
        {
            return "float";
        }
        if (type == typeof(Float2))
        {
            return "float2";
        }
        if (type == typeof(Float3))
        {
            return "float3";
        }
        if (type == typeof(Float4))
        {
            return "float4";
        }
        if (type == typeof(Float5))
        {
            return "float5";
        }
        if (type == typeof(Float6))
        {
            return "float6";
        }
        if (type == typeof(Float7))
        {
            return "float7";
        }
        if(type == typeof(List<int>))
        {
            return "arrayint";
        }
        if (type == typeof(List<Int2>))
        {
            return "arrayint2";
        }
        if (type == typeof(List<Int3>))
        {
            return "arrayint3";
        }
        if (type == typeof(List<Int4>))
        {
            return "arrayint4";
        }
        if (type == typeof(List<Int5>))
        {
            return "arrayint5";
        }
        if (type == typeof(List<Int6>))
        {
            return "arrayint6";
        }
        if (type == typeof(List<Int7>))
        {
            return "arrayint7";
        }
        if (type == typeof(List<float>))
        {
            return "arrayfloat";
        }
        if (type == typeof(List<Float2>))
        {
            return "arrayfloat2";
        }
        if (type == typeof(List<Float3>))
        {
            return "arrayfloat3";
        }
        if (type == typeof(List<Float4>))
        {
            return "arrayfloat4";
        }
        if (type == typeof(List<Float5>))
        {
            return "arrayfloat5";
        }
        if (type == typeof(List<Float6>))
        {
            return "arrayfloat6";
        }
        if (type == typeof(List<Float7>))
        {
            return "arrayfloat7";
        }
        if(type == typeof(bool))
        {
            return "bool";
        }
        if (type == typeof(List<bool>))
        {
            return "arraybool";
        }
        if (type == typeof(string))
        {
            return "string";
        }
        if (type == typeof(List<string>))
        {
            return "arraystring";
        }

        // Any unlisted type, such as long, double or an enum, is tagged "string".
        return "string";
    }
	#endregion

    #region ToTab
    /// <summary>
    /// Produces one tab-separated line ending in a newline, with cells in the same order as the
    /// GetMethod header.
    /// </summary>
    public string ToTab()
    {
        string retStr = string.Empty;
        // GetProperties returns public instance and static properties, including inherited ones,
        // so base-class properties also become cells.
        PropertyInfo[] properties = this.GetType().GetProperties();
        for(int i = 0; i < properties.Length; i ++)
        {
            if(i != 0)
            {
                retStr = retStr + "\t";
            }
            object returnValue = properties[i].GetValue(this, null);
            // List columns are joined with ','; a null list, like a null scalar, leaves the
            // cell empty.
            if(IsCustomArray(properties[i].PropertyType))
            {
                // Count and Item are read through reflection because the element type differs for
                // each list property; a list [1,2,3] becomes "1,2,3".
                PropertyInfo countProperty = properties[i].PropertyType.GetProperty("Count");
                int count = returnValue == null ? 0 : (int)countProperty.GetValue(returnValue, null);
                for (int j = 0; j < count; j++)
                {
                    PropertyInfo itemProperty = properties[i].PropertyType.GetProperty("Item");
                    object itemTemp = itemProperty.GetValue(returnValue, new object[] { j });
                    if (j != 0)
                    {
                        retStr = retStr + ",";
                    }
                    // Elements use their own ToString, so Int2 or Float2 cells take whatever text
                    // those types produce.
                    retStr = retStr + itemTemp.ToString();
                }
            }
            else if(!(returnValue == null))
            {
                // Line breaks become the two characters backslash and n, so a multi-line string
                // stays inside one row.
                retStr = retStr + returnValue.ToString().Replace("\n", "\\n");
            }
        }  
        retStr = retStr + "\n";
        return retStr;
    }

    /// <summary>
    /// Must list the same List types that GetTypeString tags as arrays. A list type missing here
    /// would fall through to ToString in ToTab and write the type name, such as
    /// "System.Collections.Generic.List`1[System.Int32]", instead of its elements.
    /// </summary>
    protected bool IsCustomArray(System.Type type)
    {
        if (type == typeof(List<int>))
        {
            return true;
        }
        if (type == typeof(List<Int2>))
        {
            return true;
        }
        if (type == typeof(List<Int3>))
        {
            return true;
        }
        if (type == typeof(List<Int4>))
        {
            return true;
        }
        if (type == typeof(List<Int5>))
        {
            return true;
        }
        if (type == typeof(List<Int6>))
        {
            return true;
        }
        if (type == typeof(List<Int7>))
        {
            return true;
        }
        if (type == typeof(List<float>))
        {
            return true;
        }
        if (type == typeof(List<Float2>))
        {
            return true;
        }
        if (type == typeof(List<Float3>))
        {
            return true;
        }
        if (type == typeof(List<Float4>))
        {
            return true;
        }
        if (type == typeof(List<Float5>))
        {
            return true;
        }
        if (type == typeof(List<Float6>))
        {
            return true;
        }
        if (type == typeof(List<Float7>))
        {
            return true;               
        }
        if (type == typeof(List<bool>))
        {
            return true;
        }
        if (type == typeof(List<string>))
        {
            return true;
        }
        return false;
    }
    #endregion
}
