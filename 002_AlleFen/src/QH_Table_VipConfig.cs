/*
 * Loads VIP config rows, each an int ID and three strings, from a byte buffer and keeps them in a
 * dictionary keyed by ID. The table checks the header string against FILE_MD5_CODE. That constant
 * has the same value as in the trial tower config table, whose rows share this layout. The table
 * then reads past the index pairs and parses each row. Parse passes this table and an ID on to
 * ConfigLoaderUtils.Parse.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Collections.Generic;

public class QH_Data_VipConfig : QH_Data_Base
{
    Int32 m_nId;
    String m_Config;
    String m_Type;
    String m_Desc;
    public QH_Data_VipConfig()
    {
    }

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
    /// Order matters: ID, Config, Type, Desc. Swapping the string reads would put strings in the
    /// wrong fields without any error.
    /// </summary>
    public void ReadMemory(BinaryReader reader)
    {
        this.m_nId = reader.ReadInt32();
        this.m_Config = RuntimeCommon.ReadString(reader);
        this.m_Type = RuntimeCommon.ReadString(reader);
        this.m_Desc = RuntimeCommon.ReadString(reader);
    }
};


public class QH_Table_VipConfig : QH_Table_Base
{
    const string FILE_MD5_CODE = "A3BAC49DCB9E5472C571BA8025EE9126";

    string fileName = string.Empty;
    AlleFen.QHDictionary<int, QH_Data_VipConfig> m_dataArray = new AlleFen.QHDictionary<int, QH_Data_VipConfig>();

    public QH_Table_VipConfig(string fileName)
    {
        this.fileName = fileName;
    }

    /// <summary>
    /// Reads only up to the version string and leaves the row data untouched, so it can run before
    /// Initialize.
    /// </summary>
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
        // Clearing first means a failed reload leaves no rows.
        m_dataArray.Clear();
        byte[] buf = RuntimeCommon.GetZipBuffer(fileName);

        MemoryStream fileMemoryStream = new MemoryStream(buf);
        BinaryReader reader = new BinaryReader(fileMemoryStream);

        // Two header ints: rows to read and index pairs to skip.
        Int32 count = reader.ReadInt32();
        Int32 indexCount = reader.ReadInt32();

        string fileCode = RuntimeCommon.ReadString(reader);

        if (fileCode != FILE_MD5_CODE)
        {
            throw new Exception("文件" + fileName + "版本验证失败");
        }

        Int32[] indexArrayIndex = new Int32[indexCount];
        Int32[] indexArrayID = new Int32[indexCount];

        Dictionary<int, QH_Data_VipConfig> tempTable = new Dictionary<int, QH_Data_VipConfig>();

        for (Int32 i = 0; i < indexCount; ++i)
        {
            indexArrayIndex[i] = reader.ReadInt32();
            indexArrayID[i] = reader.ReadInt32();
        }

        for (Int32 i = 0; i < count; ++i)
        {
            QH_Data_VipConfig tdata = new QH_Data_VipConfig();
            tdata.ReadMemory(reader);

            // A duplicate ID throws here before Add, whose own duplicate exception would carry no
            // file name.
            if (tempTable.ContainsKey(tdata.ID))
            {
                throw new Exception("文件" + fileName + "有重复项 ID : " + tdata.ID);
            }

            tempTable.Add(tdata.ID, tdata);
        }

        m_dataArray = new AlleFen.QHDictionary<int, QH_Data_VipConfig>(tempTable);
    }

    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }

    /// <summary>
    /// Yields null for an absent ID.
    /// </summary>
    public QH_Data_VipConfig GetElement(Int32 ID)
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

    public AlleFen.QHDictionary<int, QH_Data_VipConfig> Datas()
    {
        return m_dataArray;
    }


    /// <summary>
    /// T and E are passed straight through; this table is the source handed to
    /// ConfigLoaderUtils.Parse.
    /// </summary>
    public T Parse<T, E>(int id)
    {
        return ConfigLoaderUtils.Parse<T, E>(this, id);
    }
}
