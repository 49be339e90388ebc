/*
 * Loads the sign-in table from the file named at construction and serves its QH_Data_Signin rows
 * by ID. The stream starts with an Int32 row count, an Int32 column count and a code string that
 * must equal FILE_MD5_CODE. One pair of Int32s per column follows, then the rows back to back.
 * CheckVersion validates only that header. Initialize validates it again, parses every row and
 * replaces the lookup, and the query methods read whatever Initialize last stored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using AlleFen;

public class QH_Table_Signin : QH_Table_Base
{
    const string FILE_MD5_CODE = "2AEDF0CA0025574C65E768D67D09004C";
    string fileName = string.Empty;
    QHDictionary<int, QH_Data_Signin> m_dataArray = new QHDictionary<int, QH_Data_Signin>();

    public QH_Table_Signin(string fileName)
    {
        this.fileName = fileName;
    }

    public void CheckVersion()
    {
        byte[] bytes = RuntimeCommon.GetZipBuffer(fileName);
        MemoryStream ms = new MemoryStream(bytes);
        BinaryReader reader = new BinaryReader(ms);
        // The row and column counts are read only to move past them to the code string.
        reader.ReadInt32();
        reader.ReadInt32();

        string md5Code = RuntimeCommon.ReadString(reader);
        if (md5Code != FILE_MD5_CODE) {
            throw new Exception("文件" + fileName + "版本验证失败");
        }
    }

    /// <summary>
    /// Throws on a code mismatch or a repeated ID. Clear runs before any reading and the field is
    /// replaced only after every row has parsed, so a throw leaves m_dataArray as Clear left it.
    /// </summary>
    public void Initialize()
    {
        m_dataArray.Clear();
        byte[] bytes = RuntimeCommon.GetZipBuffer(fileName);
        MemoryStream ms = new MemoryStream(bytes);
        BinaryReader reader = new BinaryReader(ms);

        int count = reader.ReadInt32();
        int column = reader.ReadInt32();

        string md5Code = RuntimeCommon.ReadString(reader);
        if (md5Code != FILE_MD5_CODE) {
            throw new Exception("文件" + fileName + "版本验证失败");
        }

        int[] isSortArray = new int[column];
        int[] clientVersionArray = new int[column];
        Dictionary<int, QH_Data_Signin> dataArray = new Dictionary<int, QH_Data_Signin>();

        // These per-column pairs must be read even though only the rows are kept. Skipping them
        // would make the first row start inside them.
        for (int i = 0; i < column; i++) {
            isSortArray[i] = reader.ReadInt32();
            clientVersionArray[i] = reader.ReadInt32();
        }

        for (int i = 0; i < count; i++) {
            QH_Data_Signin data = new QH_Data_Signin();
            data.ReadMemory(reader);
            if (dataArray.ContainsKey(data.ID)) {
                throw new Exception("文件" + fileName + "有重复项 ID : " + data.ID);
            }
            dataArray.Add(data.ID, data);
        }
        m_dataArray = new QHDictionary<int, QH_Data_Signin>(dataArray);
    }

    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }

    /// <summary>
    /// Returns null for an unknown ID instead of throwing.
    /// </summary>
    public QH_Data_Signin GetElement(int ID)
    {
        if (m_dataArray.ContainsKey(ID)) {
            return m_dataArray[ID];
        }
        return null;
    }

    public int Count()
    {
        return m_dataArray.Count;
    }

    public QHDictionary<int, QH_Data_Signin> Datas()
    {
        return m_dataArray;
    }
}
