/*
 * Defines the trial tower config record (an int ID plus three strings) and the table that loads
 * such records from a byte buffer and keys them by ID. The table's Initialize reads a header of
 * record count, index count and version string, and checks the string against FILE_MD5_CODE. It
 * then steps over indexCount pairs of ints and calls ReadMemory once per record. CheckVersion
 * performs only the header check. Lookups use the dictionary built last, which is empty until
 * Initialize succeeds.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Collections.Generic;

public class QH_Data_TrialTowerConfig : QH_Data_Base
{
    Int32 m_nId;
    String m_Config;
    String m_Type;
    String m_Desc;
    public QH_Data_TrialTowerConfig()
    {
    }

    /// <summary>
    /// ID and Id both return the same field; the table keys its dictionary on ID.
    /// </summary>
    public int ID
    {
        get { return m_nId; }
    }

    public int Id
    {
        get { return m_nId; }
    }

    public String Config
    {
        get { return m_Config; }
    }

    public String Type
    {
        get { return m_Type; }
    }

    public String Desc
    {
        get { return m_Desc; }
    }

    /// <summary>
    /// Fields must be read in this exact order, one int then three strings, because the stream has
    /// no separators. A record read short or long would shift every record after it.
    /// </summary>
    public void ReadMemory(BinaryReader reader)
    {
        this.m_nId = reader.ReadInt32();
        this.m_Config = RuntimeCommon.ReadString(reader);
        this.m_Type = RuntimeCommon.ReadString(reader);
        this.m_Desc = RuntimeCommon.ReadString(reader);
    }
};


public class QH_Table_TrialTowerConfig : QH_Table_Base
{
    const string FILE_MD5_CODE = "A3BAC49DCB9E5472C571BA8025EE9126";

    string fileName = string.Empty;
    AlleFen.QHDictionary<int, QH_Data_TrialTowerConfig> m_dataArray = new AlleFen.QHDictionary<int, QH_Data_TrialTowerConfig>();

    public QH_Table_TrialTowerConfig(string fileName)
    {
        this.fileName = fileName;
    }

    public void CheckVersion()
    {
        byte[] buf = RuntimeCommon.GetZipBuffer(fileName);
        
        MemoryStream fileMemoryStream = new MemoryStream(buf);
        BinaryReader reader = new BinaryReader(fileMemoryStream);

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

        Dictionary<int, QH_Data_TrialTowerConfig> tempTable = new Dictionary<int, QH_Data_TrialTowerConfig>();

        // Each index entry is two ints, so an indexCount of 5 consumes 40 bytes. Skipping these
        // reads would make the record loop start inside the index block.
        for (Int32 i = 0; i < indexCount; ++i)
        {
            indexArrayIndex[i] = reader.ReadInt32();
            indexArrayID[i] = reader.ReadInt32();
        }

        for (Int32 i = 0; i < count; ++i)
        {
            QH_Data_TrialTowerConfig tdata = new QH_Data_TrialTowerConfig();
            tdata.ReadMemory(reader);

            // A repeated ID aborts the whole load with an exception naming the file and ID.
            // Because tempTable is only assigned afterwards, m_dataArray stays the dictionary
            // cleared at the start.
            if (tempTable.ContainsKey(tdata.ID))
            {
                throw new Exception("文件" + fileName + "有重复项 ID : " + tdata.ID);
            }

            tempTable.Add(tdata.ID, tdata);
        }

        m_dataArray = new AlleFen.QHDictionary<int, QH_Data_TrialTowerConfig>(tempTable);
    }

    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }

    public QH_Data_TrialTowerConfig GetElement(Int32 ID)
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

    public AlleFen.QHDictionary<int, QH_Data_TrialTowerConfig> Datas()
    {
        return m_dataArray;
    }

}
