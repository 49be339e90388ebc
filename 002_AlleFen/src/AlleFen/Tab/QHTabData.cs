/*
 * Holds one row of a tab-separated table and turns its text cells into typed values when they are
 * asked for. The constructor splits the row on tabs and pairs each cell, by position, with a
 * column name and a declared Type, storing them by name in mData. All reads go through
 * GetData(string), which parses the stored text again on every call by checking the column's Type
 * against a fixed chain of supported types. The generic and out-Type overloads both call it.
 * Nothing is cached, so each read of a list column builds a new list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace AlleFen.Tab
{
    public class QHTabData
    {
        /// <summary>
        /// One cell of the row: the column name it is stored under, the Type that GetData uses to
        /// pick a parser, and the raw text from the row.
        /// </summary>
        public class ColumData
        {
            public string method;
            public Type type;
            /// <summary>
            /// Raw cell text as split from the row. It is never replaced by a parsed value, so
            /// every GetData call parses it again.
            /// </summary>
            public string data;
            public ColumData(string method, Type type, string data)
            {
                this.method = method;
                this.type = type;
                this.data = data;
            }
        }
        /// <summary>
        /// Row identifier passed in by the caller; it is not read from the row text.
        /// </summary>
        public int ID;
        /// <summary>
        /// Cells keyed by column name. GetData looks every column up here, and a name that was
        /// never added counts as a missing column.
        /// </summary>
        public QHDictionary<string, ColumData> mData = new QHDictionary<string, ColumData>();
        /// <summary>
        /// methodList and columnType are parallel by index: entry i gives the name and the Type of
        /// the i-th tab-separated cell in datastring.
        /// </summary>
        public QHTabData(int id, QHList<String> methodList, QHList<System.Type> columnType, string datastring)
        {
            ID = id;
            // Split keeps empty fields, so "7\t\tfoo" gives ["7","","foo"]. The middle column is
            // stored with empty text rather than skipped.
            String[] strings = datastring.Split('\t');
            for (int i = 0; i < methodList.Count; ++i)
            {
                // A row with fewer cells than column names stops here, so the later columns are
                // never added and GetData returns null for them. Cells past methodList.Count are
                // ignored. columnType is read with the same i, so it needs at least as many
                // entries as are read.
                if (i >= strings.Length) break;
                mData.Add(methodList[i], new ColumData(methodList[i], columnType[i], strings[i]));
            }
        }

        /// <summary>
        /// 取字段值
        /// </summary>
        /// <param name="method">列名</param>
        /// <param name="colum_type">列类型</param>
        /// <returns>列值，不存在此列时为 null</returns>
        public object GetData(string method, out Type colum_type)
        {
            // A missing column gives a null value together with a marker type rather than an
            // exception.
            if (!mData.ContainsKey(method))
            {
                // typeof(System.Nullable) is the static helper class and not a real column type. A
                // caller can compare against it to tell a missing column from a present column
                // whose value comes back null.
                colum_type = typeof(System.Nullable);
                return null;
            }
            // The type comes from the stored cell. The value is then parsed by the single-argument
            // overload, which looks the name up again.
            colum_type = mData[method].type;
            return GetData(method);
        }



        /// <summary>
        /// 取列值
        /// </summary>
        public T GetData<T>(string method)
        {
            // Missing columns and unsupported types both come back as null here and become
            // default(T): 0 for int, false for bool, null for lists and strings.
            object obj = GetData(method);
            // This is an unboxing cast, so T must match the column's declared type exactly.
            // GetData<int> works on an int column. GetData<long> or GetData<float> on that column
            // throws InvalidCastException.
            if (obj != null) return (T)obj;
            return default(T);
        }

        /// <summary>
        /// 取列值
        /// </summary>
        public object GetData(string method)
        {
            // Each branch below compares the declared Type with ==, so only exact matches count.
            // Any other type falls through to the final return null.
            if (!mData.ContainsKey(method)) return null;
            //如果 int
            if (mData[method].type == typeof(int))
            {
                int value = 0;
                // int.TryParse sets value to 0 when it fails, so "abc" or an empty cell reads as 0
                // instead of throwing. The list branches handle this case differently.
                int.TryParse(mData[method].data, out value);
                return value;
            }
            else
            //如果 Int2
            if (mData[method].type == typeof(Int2))
            {
                // The result is whatever Int2.TryParse writes to value. Its return value is
                // ignored, so a bad cell never throws in this branch. The Int3 to Int7 branches
                // follow the same pattern.
                Int2 value = Int2.Zero;
                Int2.TryParse(mData[method].data, out value);
                return value;
            }
            else
            //如果 Int3
            if (mData[method].type == typeof(Int3))
            {
                Int3 value = Int3.Zero;
                Int3.TryParse(mData[method].data, out value);
                return value;
            }
            else
            //如果 Int4
            if (mData[method].type == typeof(Int4))
            {
                Int4 value = Int4.Zero;
                Int4.TryParse(mData[method].data, out value);
                return value;
            }
            else
            //如果 Int5
            if (mData[method].type == typeof(Int5))
            {
                Int5 value = Int5.Zero;
                Int5.TryParse(mData[method].data, out value);
                return value;
            }
            else
            //如果 Int6
            if (mData[method].type == typeof(Int6))
            {
                Int6 value = Int6.Zero;
                Int6.TryParse(mData[method].data, out value);
                return value;
            }
            else
            //如果 Int7
            if (mData[method].type == typeof(Int7))
            {
                Int7 value = Int7.Zero;
                Int7.TryParse(mData[method].data, out value);
                return value;
            }
            else
            //如果 list int
            if (mData[method].type == typeof(List<int>))
            {
                // An empty or null cell gives an empty list. Otherwise every comma-separated piece
                // must parse. "1,2,3" gives [1,2,3], but "1,,3" or a trailing comma in "1,2,"
                // yields an empty piece that fails int.TryParse.
                List<int> value = new List<int>();
                if (!string.IsNullOrEmpty(mData[method].data))
                {
                    string[] strings = mData[method].data.Split(',');
                    for (int i = 0; i < strings.Length; ++i)
                    {
                        int temp = 0;
                        if (int.TryParse(strings[i],out temp))
                        {
                            value.Add(temp);
                        }
                        else
                        {
                            // The throw ends the whole call, so a half-built list is never
                            // returned. Single-value columns fall back quietly instead.
                            throw new TabErrorException("args parse Error");
                        }
                    }
                }
                return value;
            }
            else
            //如果 list Int2
            if (mData[method].type == typeof(List<Int2>))
            {
                List<Int2> value = new List<Int2>();
                if (!string.IsNullOrEmpty(mData[method].data))
                {
                    // The cell is split on commas before Int2.TryParse sees it, so the text of
                    // each Int2 entry can contain no comma. The same holds for the other Int and
                    // Float vector lists below.
                    string[] strings = mData[method].data.Split(',');
                    for (int i = 0; i < strings.Length; ++i)
                    {
                        Int2 temp = Int2.Zero;
                        if (Int2.TryParse(strings[i], out temp))
                        {
                            value.Add(temp);
                        }
                        else
                        {
                            throw new TabErrorException("args parse Error");
                        }
                    }
                }
                return value;
            }
            else
            //如果 list Int3
            if (mData[method].type == typeof(List<Int3>))
            {
                List<Int3> value = new List<Int3>();
                // In this branch the split runs before the emptiness check. For an empty cell the
                // pieces are never used and the result is still an empty list.
                string[] strings = mData[method].data.Split(',');
                if (!string.IsNullOrEmpty(mData[method].data))
                {
                    for (int i = 0; i < strings.Length; ++i)
                    {
                        Int3 temp = Int3.Zero;
                        if (Int3.TryParse(strings[i], out temp))
                        {
                            value.Add(temp);
                        }
                        else
                        {
                            throw new TabErrorException("args parse Error");
                        }
                    }
                }
                return value;
            }
            else
            //如果 list Int4
            if (mData[method].type == typeof(List<Int4>))
            {
                // Same pattern as the other lists: an empty cell gives an empty list, and any
                // piece that Int4.TryParse rejects throws TabErrorException.
                List<Int4> value = new List<Int4>();
                if (!string.IsNullOrEmpty(mData[method].data))
                {
                    string[] strings = mData[method].data.Split(',');
                    for (int i = 0; i < strings.Length; ++i)
                    {
                        Int4 temp = Int4.Zero;
                        if (Int4.TryParse(strings[i], out temp))
                        {
                            value.Add(temp);
                        }
                        else
                        {
                            throw new TabErrorException("args parse Error");
                        }
                    }
                }
                return value;
            }
            else
            //如果 list Int5
            if (mData[method].type == typeof(List<Int5>))
            {
                List<Int5> value = new List<Int5>();
                if (!string.IsNullOrEmpty(mData[method].data))
                {
                    string[] strings = mData[method].data.Split(',');
                    for (int i = 0; i < strings.Length; ++i)
                    {
                        Int5 temp = Int5.Zero;
                        if (Int5.TryParse(strings[i], out temp))
                        {
                            value.Add(temp);
                        }
                        else
                        {
                            throw new TabErrorException("args parse Error");
                        }
                    }
                }
                return value;
            }
            else
            //如果 list Int6
            if (mData[method].type == typeof(List<Int6>))
            {
                // Int6 list: each comma piece must parse, and any failure throws instead of
                // skipping the entry.
                List<Int6> value = new List<Int6>();
                if (!string.IsNullOrEmpty(mData[method].data))
                {
                    string[] strings = mData[method].data.Split(',');
                    for (int i = 0; i < strings.Length; ++i)
                    {
                        Int6 temp = Int6.Zero;
                        if (Int6.TryParse(strings[i], out temp))
                        {
                            value.Add(temp);
                        }
                        else
                        {
                            throw new TabErrorException("args parse Error");
                        }
                    }
                }
                return value;
            }
            else
            //如果 list Int7
            if (mData[method].type == typeof(List<Int7>))
            {
                // Int7 list: the last integer-vector list. It follows the same empty-cell and
                // throw-on-failure rules as the branches above it.
                List<Int7> value = new List<Int7>();
                if (!string.IsNullOrEmpty(mData[method].data))
                {
                    string[] strings = mData[method].data.Split(',');
                    for (int i = 0; i < strings.Length; ++i)
                    {
                        Int7 temp = Int7.Zero;
                        if (Int7.TryParse(strings[i], out temp))
                        {
                            value.Add(temp);
                        }
                        else
                        {
                            throw new TabErrorException("args parse Error");
                        }
                    }
                }
                return value;
            }

            else
            //如果 float
            if (mData[method].type == typeof(Single))
            {
                // Single is the same type as float, so columns declared either way land here. The
                // boxed float is returned.
                float value = 0.0f;
                // float.TryParse uses the invariant culture, so "1.5" reads as 1.5 whatever the
                // machine's culture. A failed parse gives 0.
                float.TryParse(mData[method].data, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value);
                return value;
            }
            else
            //如果 Float2
            if (mData[method].type == typeof(Float2))
            {
                // As with Int2, the result is whatever Float2.TryParse writes. A failed parse does
                // not throw. Float3 to Float7 below behave the same way.
                Float2 value = Float2.Zero;
                Float2.TryParse(mData[method].data, out value);
                return value;
            }
            else
            //如果 Float3
            if (mData[method].type == typeof(Float3))
            {
                Float3 value = Float3.Zero;
                Float3.TryParse(mData[method].data, out value);
                return value;
            }
            else
            //如果 Float4
            if (mData[method].type == typeof(Float4))
            {
                Float4 value = Float4.Zero;
                Float4.TryParse(mData[method].data, out value);
                return value;
            }
            else
            //如果 Float5
            if (mData[method].type == typeof(Float5))
            {
                Float5 value = Float5.Zero;
                Float5.TryParse(mData[method].data, out value);
                return value;
            }
            else
            //如果 Float6
            if (mData[method].type == typeof(Float6))
            {
                Float6 value = Float6.Zero;
                Float6.TryParse(mData[method].data, out value);
                return value;
            }
            else
            //如果 Float7
            if (mData[method].type == typeof(Float7))
            {
                Float7 value = Float7.Zero;
                Float7.TryParse(mData[method].data, out value);
                return value;
            }
            else
            //如果 list float
            if (mData[method].type == typeof(List<float>))
            {
                // An empty cell gives an empty list. "0.5,1.25" splits into "0.5" and "1.25" and
                // gives [0.5, 1.25]. A piece such as "x" or an empty piece from ",," throws.
                List<float> value = new List<float>();
                if (!string.IsNullOrEmpty(mData[method].data))
                {
                    string[] strings = mData[method].data.Split(',');
                    for (int i = 0; i < strings.Length; ++i)
                    {
                        float temp = 0;
                        // List entries parse with the invariant culture as well, so a dot is the
                        // decimal separator and comma remains the list separator.
                        if (float.TryParse(strings[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out temp))
                        {
                            value.Add(temp);
                        }
                        else
                        {
                            throw new TabErrorException("args parse Error");
                        }
                    }
                }
                return value;
            }
            else
            //如果 list Float2
            if (mData[method].type == typeof(List<Float2>))
            {
                // Float2 list: comma pieces are each passed to Float2.TryParse, and a rejected
                // piece throws TabErrorException.
                List<Float2> value = new List<Float2>();
                if (!string.IsNullOrEmpty(mData[method].data))
                {
                    string[] strings = mData[method].data.Split(',');
                    for (int i = 0; i < strings.Length; ++i)
                    {
                        Float2 temp = Float2.Zero;
                        if (Float2.TryParse(strings[i], out temp))
                        {
                            value.Add(temp);
                        }
                        else
                        {
                            throw new TabErrorException("args parse Error");
                        }
                    }
                }
                return value;
            }
            else
            //如果 list Float3
            if (mData[method].type == typeof(List<Float3>))
            {
                List<Float3> value = new List<Float3>();
                if (!string.IsNullOrEmpty(mData[method].data))
                {
                    string[] strings = mData[method].data.Split(',');
                    for (int i = 0; i < strings.Length; ++i)
                    {
                        Float3 temp = Float3.Zero;
                        if (Float3.TryParse(strings[i], out temp))
                        {
                            value.Add(temp);
                        }
                        else
                        {
                            throw new TabErrorException("args parse Error");
                        }
                    }
                }
                return value;
            }
            else
            //如果 list Float4
            if (mData[method].type == typeof(List<Float4>))
            {
                // Float4 list: same rules. An empty cell gives an empty list, and a bad piece
                // aborts the call with TabErrorException.
                List<Float4> value = new List<Float4>();
                if (!string.IsNullOrEmpty(mData[method].data))
                {
                    string[] strings = mData[method].data.Split(',');
                    for (int i = 0; i < strings.Length; ++i)
                    {
                        Float4 temp = Float4.Zero;
                        if (Float4.TryParse(strings[i], out temp))
                        {
                            value.Add(temp);
                        }
                        else
                        {
                            throw new TabErrorException("args parse Error");
                        }
                    }
                }
                return value;
            }
            else
            //如果 list Float5
            if (mData[method].type == typeof(List<Float5>))
            {
                List<Float5> value = new List<Float5>();
                if (!string.IsNullOrEmpty(mData[method].data))
                {
                    string[] strings = mData[method].data.Split(',');
                    for (int i = 0; i < strings.Length; ++i)
                    {
                        Float5 temp = Float5.Zero;
                        if (Float5.TryParse(strings[i], out temp))
                        {
                            value.Add(temp);
                        }
                        else
                        {
                            throw new TabErrorException("args parse Error");
                        }
                    }
                }
                return value;
            }
            else
            //如果 list Float6
            if (mData[method].type == typeof(List<Float6>))
            {
                // Float6 list: same comma split and throw-on-failure rule as the other vector
                // lists.
                List<Float6> value = new List<Float6>();
                if (!string.IsNullOrEmpty(mData[method].data))
                {
                    string[] strings = mData[method].data.Split(',');
                    for (int i = 0; i < strings.Length; ++i)
                    {
                        Float6 temp = Float6.Zero;
                        if (Float6.TryParse(strings[i], out temp))
                        {
                            value.Add(temp);
                        }
                        else
                        {
                            throw new TabErrorException("args parse Error");
                        }
                    }
                }
                return value;
            }
            else
            //如果 list Float7
            if (mData[method].type == typeof(List<Float7>))
            {
                // Float7 list: the last vector list branch. Only an exact List<Float7> declared
                // type reaches it.
                List<Float7> value = new List<Float7>();
                if (!string.IsNullOrEmpty(mData[method].data))
                {
                    string[] strings = mData[method].data.Split(',');
                    for (int i = 0; i < strings.Length; ++i)
                    {
                        Float7 temp = Float7.Zero;
                        if (Float7.TryParse(strings[i], out temp))
                        {
                            value.Add(temp);
                        }
                        else
                        {
                            throw new TabErrorException("args parse Error");
                        }
                    }
                }
                return value;
            }
            else
            // 如果 string 
            if (mData[method].type == typeof(string))
            {
                // When the column exists, a string column never returns null: null or empty text
                // becomes string.Empty. Any other text is returned as it was split from the row,
                // with no trimming.
                if (string.IsNullOrEmpty(mData[method].data)) return string.Empty;
                else return mData[method].data;
            }
            else
            //如果 list string
            if (mData[method].type == typeof(List<string>))
            {
                // Unlike the numeric lists, string lists never throw. Pieces are kept as they are,
                // so "a, b" gives ["a"," b"] and "a,,b" gives ["a","","b"]. Only a fully empty
                // cell gives an empty list.
                List<string> value = new List<string>();
                if (!string.IsNullOrEmpty(mData[method].data))
                {
                    string[] strings = mData[method].data.Split(',');
                    for (int i = 0; i < strings.Length; ++i)
                    {
                        value.Add(strings[i]);
                    }
                }
                return value;
            }
            else
            // 如果 bool 
            if (mData[method].type == typeof(bool))
            {
                bool ret = false;
                // bool.TryParse accepts "true" or "false" in any letter case. Text such as "1" or
                // "yes" fails and leaves ret false, so it reads as false without an error.
                bool.TryParse(mData[method].data, out ret);
                return ret;
            }
            // Reached for any declared type not matched above, such as double or long. The caller
            // gets null, the same as for a missing column, so the two cases look alike through
            // this overload.
            return null;
        }

    }
}
