/*
 * Loads the story table. A byte buffer fetched for fileName is read with a BinaryReader in three
 * parts: a header (record count, index count, version string), a block of index pairs, then the
 * records, which are stored by ID. CheckVersion reads only the header and throws when the string
 * differs from FILE_MD5_CODE. Initialize repeats that check and parses everything. It must run
 * before Contains, GetElement, Count or Datas can see any rows, since the dictionary starts empty.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Collections.Generic;


public class QH_Table_Story : QH_Table_Base
{
    const string FILE_MD5_CODE = "761F77E31E79873439C849B35B12D0C5";

    string fileName = string.Empty;
    /// <summary>
    /// Initialize replaces this whole at its end. Datas hands out the field itself, so callers
    /// should fetch it again after a reload.
    /// </summary>
    AlleFen.QHDictionary<int, QH_Data_Story> m_dataArray = new AlleFen.QHDictionary<int, QH_Data_Story>();

    public QH_Table_Story(string fileName)
    {
        this.fileName = fileName;
    }

    public void CheckVersion()
    {
        byte[] buf = RuntimeCommon.GetZipBuffer(fileName);
        
        MemoryStream fileMemoryStream = new MemoryStream(buf);
        BinaryReader reader = new BinaryReader(fileMemoryStream);

        // The two counts are read only to reach the version string that follows them.
        reader.ReadInt32();
        reader.ReadInt32();

        string fileCode = RuntimeCommon.ReadString(reader);
        if (fileCode != FILE_MD5_CODE)
        {
            throw new Exception("文件" + fileName + "版本验证失败");
        }
    }

    public void Initialize()
    {
        // Clear runs before any read, so if a later step throws the table is left empty rather
        // than holding old rows.
        m_dataArray.Clear();
        byte[] buf = RuntimeCommon.GetZipBuffer(fileName);

        MemoryStream fileMemoryStream = new MemoryStream(buf);
        BinaryReader reader = new BinaryReader(fileMemoryStream);

        Int32 count = reader.ReadInt32();
        Int32 indexCount = reader.ReadInt32();

        string fileCode = RuntimeCommon.ReadString(reader);

        if (fileCode != FILE_MD5_CODE)
        {
            throw new Exception("文件" + fileName + "版本验证失败");
        }

        Int32[] indexArrayIndex = new Int32[indexCount];
        Int32[] indexArrayID = new Int32[indexCount];

        Dictionary<int, QH_Data_Story> tempTable = new Dictionary<int, QH_Data_Story>();

        for (Int32 i = 0; i < indexCount; ++i)
        {
            indexArrayIndex[i] = reader.ReadInt32();
            indexArrayID[i] = reader.ReadInt32();
        }

        for (Int32 i = 0; i < count; ++i)
        {
            QH_Data_Story tdata = new QH_Data_Story();
            tdata.ReadMemory(reader);

            if (tempTable.ContainsKey(tdata.ID))
            {
                throw new Exception("文件" + fileName + "有重复项 ID : " + tdata.ID);
            }

            tempTable.Add(tdata.ID, tdata);
        }

        m_dataArray = new AlleFen.QHDictionary<int, QH_Data_Story>(tempTable);
    }

    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }

    public QH_Data_Story GetElement(Int32 ID)
    {
        if (m_dataArray.ContainsKey(ID))
        {
            return m_dataArray[ID];
        }
        else
        {
            return null;
        }
    }

    public int Count()
    {
        return m_dataArray.Count;
    }

    public AlleFen.QHDictionary<int, QH_Data_Story> Datas()
    {
        return m_dataArray;
    }

}
