/*
 * Loads the skill-experience file into a dictionary of QH_Data_SkillExp keyed by ID. The file
 * begins with the row count, the column count and a code string checked against FILE_MD5_CODE,
 * then one Int32 pair per column. After that come the records, each parsed by
 * QH_Data_SkillExp.ReadMemory. CheckVersion validates the code alone. Initialize validates it,
 * parses all rows and swaps in a new dictionary for the query methods.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using AlleFen;

public class QH_Table_SkillExp : QH_Table_Base
{
    const string FILE_MD5_CODE = "0973075EB0268A0CC88FA9C39191AB36";
    string fileName = string.Empty;
    QHDictionary<int, QH_Data_SkillExp> m_dataArray = new QHDictionary<int, QH_Data_SkillExp>();

    public QH_Table_SkillExp(string fileName)
    {
        this.fileName = fileName;
    }

    public void CheckVersion()
    {
        byte[] bytes = RuntimeCommon.GetZipBuffer(fileName);
        MemoryStream ms = new MemoryStream(bytes);
        BinaryReader reader = new BinaryReader(ms);
        // Row and column counts are read only to reach the code string.
        reader.ReadInt32();
        reader.ReadInt32();

        string md5Code = RuntimeCommon.ReadString(reader);
        if (md5Code != FILE_MD5_CODE) {
            throw new Exception("文件" + fileName + "版本验证失败");
        }
    }

    public void Initialize()
    {
        // m_dataArray is cleared up front and reassigned only after the last record. A code
        // mismatch or duplicate ID therefore throws with the field still cleared.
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
        Dictionary<int, QH_Data_SkillExp> dataArray = new Dictionary<int, QH_Data_SkillExp>();

        // Reading these pairs advances the stream past the column header. If the count of reads
        // here were wrong, every record would be parsed from the wrong offset.
        for (int i = 0; i < column; i++) {
            isSortArray[i] = reader.ReadInt32();
            clientVersionArray[i] = reader.ReadInt32();
        }

        for (int i = 0; i < count; i++) {
            QH_Data_SkillExp data = new QH_Data_SkillExp();
            data.ReadMemory(reader);
            // Duplicate IDs throw, naming the file and the ID, so no partial dictionary is stored.
            if (dataArray.ContainsKey(data.ID)) {
                throw new Exception("文件" + fileName + "有重复项 ID : " + data.ID);
            }
            dataArray.Add(data.ID, data);
        }
        m_dataArray = new QHDictionary<int, QH_Data_SkillExp>(dataArray);
    }

    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }

    public QH_Data_SkillExp GetElement(int ID)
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
    /// Returns the live dictionary rather than a copy.
    /// </summary>
    public QHDictionary<int, QH_Data_SkillExp> Datas()
    {
        return m_dataArray;
    }
}
