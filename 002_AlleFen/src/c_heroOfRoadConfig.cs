/*
 * Defines a config row with an int ID and three strings (Config, Type, Desc), and the table that
 * loads such rows from a named file buffer into a lookup by ID. ReadMemory reads the ID and then
 * the three strings through RuntimeCommon.ReadString. The table validates the header hash before
 * it reads any record.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AlleFen;
using ProtoBuf;

//武将之路系统配置

public class QH_Data_HeroOfRoadConfig : QH_Data_Base
{
    private int m_nId;
    private string m_Config;
    private string m_Type;
    private string m_Desc;

    public QH_Data_HeroOfRoadConfig()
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

    public string Config
    {
        get { return m_Config; }
    }

    public string Type
    {
        get { return m_Type; }
    }

    public string Desc
    {
        get { return m_Desc; }
    }

    /// <summary>
    /// The field order here is the file's column order; swapping two ReadString calls would
    /// silently put values into the wrong properties, since all three are strings.
    /// </summary>
    public void ReadMemory(BinaryReader reader)
    {
        m_nId = reader.ReadInt32();
        m_Config = RuntimeCommon.ReadString(reader);
        m_Type = RuntimeCommon.ReadString(reader);
        m_Desc = RuntimeCommon.ReadString(reader);
    }
}
//配表 武将之路系统配置

public class QH_Table_HeroOfRoadConfig : QH_Table_Base
{
    private const string FILE_MD5_CODE = "A3BAC49DCB9E5472C571BA8025EE9126";
    private string fileName = string.Empty;

    private QHDictionary<int, QH_Data_HeroOfRoadConfig> m_dataArray = new QHDictionary<int, QH_Data_HeroOfRoadConfig>();

    public QH_Table_HeroOfRoadConfig(string fileName)
    {
        this.fileName = fileName;
    }

    public void CheckVersion()
    {
        byte[] buffer = RuntimeCommon.GetZipBuffer(this.fileName);
        MemoryStream ms = new MemoryStream(buffer);
        BinaryReader reader = new BinaryReader(ms);

        // Both counts are read here only to move the reader on to the hash string that follows
        // them.
        int nArraySize = reader.ReadInt32();
        int nActorSize = reader.ReadInt32();

        string fileMD5Code = RuntimeCommon.ReadString(reader);

        if (fileMD5Code != FILE_MD5_CODE)
        {
            throw new System.Exception("文件" + this.fileName + "版本验证失败");
        }
    }

    /// <summary>
    /// Must run before Contains, GetElement, Count or Datas can see file rows; until then they work
    /// on the dictionary created by the field initializer.
    /// </summary>
    public void Initialize()
    {
        m_dataArray.Clear();

        byte[] buffer = RuntimeCommon.GetZipBuffer(this.fileName);
        MemoryStream ms = new MemoryStream(buffer);
        BinaryReader reader = new BinaryReader(ms);

        int nArraySize = reader.ReadInt32();
        int nActorSize = reader.ReadInt32();

        string fileMD5Code = RuntimeCommon.ReadString(reader);

        if (fileMD5Code != FILE_MD5_CODE)
        {
            throw new System.Exception("文件" + this.fileName + "版本验证失败");
        }

        int[] listIndex = new int[nActorSize];
        int[] listSize = new int[nActorSize];

        Dictionary<int, QH_Data_HeroOfRoadConfig> dictionary = new Dictionary<int, QH_Data_HeroOfRoadConfig>();

        for (int i = 0; i < nActorSize; i++)
        {
            listIndex[i] = reader.ReadInt32();
            listSize[i] = reader.ReadInt32();
        }

        // Each pass consumes one whole record; with nArraySize 0 the table loads with no rows and
        // no error.
        for (int i = 0; i < nArraySize; i++)
        {
            QH_Data_HeroOfRoadConfig data = new QH_Data_HeroOfRoadConfig();
            data.ReadMemory(reader);

            if (dictionary.ContainsKey(data.ID))
            {
                throw new System.Exception("文件" + this.fileName + "有重复项 ID : " + data.ID);
            }

            dictionary.Add(data.ID, data);
        }

        m_dataArray = new QHDictionary<int, QH_Data_HeroOfRoadConfig>(dictionary);
    }

    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }

    public QH_Data_HeroOfRoadConfig GetElement(int ID)
    {
        if (m_dataArray.ContainsKey(ID))
        {
            return m_dataArray[ID];
        }

        return null;
    }

    public int Count()
    {
        return m_dataArray.Count;
    }

    /// <summary>
    /// Returns the live dictionary object. The next Initialize calls Clear on this same object and
    /// then assigns a new one, so a caller keeping this reference does not see the reloaded rows.
    /// </summary>
    public QHDictionary<int, QH_Data_HeroOfRoadConfig> Datas()
    {
        return m_dataArray;
    }
}
