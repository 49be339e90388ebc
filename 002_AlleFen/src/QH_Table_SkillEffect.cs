/*
 * Reads the skill-effect file into a dictionary of QH_Data_SkillEffect keyed by ID. The header
 * holds an Int32 row count, an Int32 column count and a code string that has to match
 * FILE_MD5_CODE, followed by two Int32s per column. After the header, records are parsed one after
 * another by QH_Data_SkillEffect.ReadMemory. CheckVersion stops after the code check, while
 * Initialize goes on to build the dictionary the lookup methods use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using AlleFen;

public class QH_Table_SkillEffect : QH_Table_Base
{
    const string FILE_MD5_CODE = "5DD8F1D80BD95A5139580E079AA3344F";
    string fileName = string.Empty;
    QHDictionary<int, QH_Data_SkillEffect> m_dataArray = new QHDictionary<int, QH_Data_SkillEffect>();

    public QH_Table_SkillEffect(string fileName)
    {
        this.fileName = fileName;
    }

    public void CheckVersion()
    {
        byte[] bytes = RuntimeCommon.GetZipBuffer(fileName);
        MemoryStream ms = new MemoryStream(bytes);
        BinaryReader reader = new BinaryReader(ms);
        // The two counts are discarded here because only the code string matters for this check.
        reader.ReadInt32();
        reader.ReadInt32();

        string md5Code = RuntimeCommon.ReadString(reader);
        if (md5Code != FILE_MD5_CODE) {
            throw new Exception("文件" + fileName + "版本验证失败");
        }
    }

    public void Initialize()
    {
        // The field is emptied before parsing but replaced only once every record has been read,
        // so any exception below leaves it in the state Clear left it.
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
        Dictionary<int, QH_Data_SkillEffect> dataArray = new Dictionary<int, QH_Data_SkillEffect>();

        // Each column contributes 8 header bytes; with column = 5, records start 40 bytes after
        // the code string.
        for (int i = 0; i < column; i++) {
            isSortArray[i] = reader.ReadInt32();
            clientVersionArray[i] = reader.ReadInt32();
        }

        for (int i = 0; i < count; i++) {
            QH_Data_SkillEffect data = new QH_Data_SkillEffect();
            data.ReadMemory(reader);
            // A second record with the same ID stops the load with an exception naming the file
            // and that ID.
            if (dataArray.ContainsKey(data.ID)) {
                throw new Exception("文件" + fileName + "有重复项 ID : " + data.ID);
            }
            dataArray.Add(data.ID, data);
        }
        m_dataArray = new QHDictionary<int, QH_Data_SkillEffect>(dataArray);
    }

    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }

    public QH_Data_SkillEffect GetElement(int ID)
    {
        // A missing ID yields null, so callers must check before using the result.
        if (m_dataArray.ContainsKey(ID)) {
            return m_dataArray[ID];
        }
        return null;
    }

    public int Count()
    {
        return m_dataArray.Count;
    }

    public QHDictionary<int, QH_Data_SkillEffect> Datas()
    {
        return m_dataArray;
    }
}
