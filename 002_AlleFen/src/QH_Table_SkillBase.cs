/*
 * Loads QH_Data_SkillBase records from a file and indexes them by ID. Initialize reads a header of
 * row count, column count and a code string compared with FILE_MD5_CODE. It then skips one Int32
 * pair per column and lets each record's ReadMemory consume its own bytes in turn. CheckVersion
 * reads just that header to validate the file without parsing rows. The other members only query
 * the dictionary that Initialize last built.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using AlleFen;

public class QH_Table_SkillBase : QH_Table_Base
{
    const string FILE_MD5_CODE = "BBBA15B0BDE12B764A376538A78A519C";
    string fileName = string.Empty;
    QHDictionary<int, QH_Data_SkillBase> m_dataArray = new QHDictionary<int, QH_Data_SkillBase>();

    public QH_Table_SkillBase(string fileName)
    {
        this.fileName = fileName;
    }

    public void CheckVersion()
    {
        byte[] bytes = RuntimeCommon.GetZipBuffer(fileName);
        MemoryStream ms = new MemoryStream(bytes);
        BinaryReader reader = new BinaryReader(ms);
        // Skips the row and column counts, since the code string comes right after them.
        reader.ReadInt32();
        reader.ReadInt32();

        string md5Code = RuntimeCommon.ReadString(reader);
        if (md5Code != FILE_MD5_CODE) {
            throw new Exception("文件" + fileName + "版本验证失败");
        }
    }

    public void Initialize()
    {
        // Clearing happens first, but the new dictionary is assigned only at the end. A mismatch
        // or duplicate-ID exception therefore leaves the field cleared rather than holding the
        // earlier rows.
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
        Dictionary<int, QH_Data_SkillBase> dataArray = new Dictionary<int, QH_Data_SkillBase>();

        // Example: column = 3 means 3 × 8 = 24 bytes of per-column Int32 pairs before the first
        // record.
        for (int i = 0; i < column; i++) {
            isSortArray[i] = reader.ReadInt32();
            clientVersionArray[i] = reader.ReadInt32();
        }

        for (int i = 0; i < count; i++) {
            QH_Data_SkillBase data = new QH_Data_SkillBase();
            data.ReadMemory(reader);
            // A duplicate ID aborts the whole load with an exception that carries the file name
            // and the ID.
            if (dataArray.ContainsKey(data.ID)) {
                throw new Exception("文件" + fileName + "有重复项 ID : " + data.ID);
            }
            dataArray.Add(data.ID, data);
        }
        m_dataArray = new QHDictionary<int, QH_Data_SkillBase>(dataArray);
    }

    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }

    public QH_Data_SkillBase GetElement(int ID)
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

    /// <summary>
    /// Hands out the stored dictionary itself, not a copy.
    /// </summary>
    public QHDictionary<int, QH_Data_SkillBase> Datas()
    {
        return m_dataArray;
    }
}
