/*
 * Defines rows that map an ID to a maximum hero level, and the table that reads them from a named
 * file buffer and looks them up by ID. The header must carry the hash FILE_MD5_CODE before any row
 * is read. Rows are fixed eight-byte pairs of ID and level, read in file order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AlleFen;
using ProtoBuf;

//武将等级上线

public class QH_Data_HeroLevelLimit : QH_Data_Base
{
    private int m_nId;
    private int m_nHeroMaxLevel;

    public QH_Data_HeroLevelLimit()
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

    public int HeroMaxLevel
    {
        get { return m_nHeroMaxLevel; }
    }

    /// <summary>
    /// Reads the ID and then HeroMaxLevel. For example, the bytes 05 00 00 00 3C 00 00 00 give ID 5
    /// and max level 60, since BinaryReader reads little-endian ints.
    /// </summary>
    public void ReadMemory(BinaryReader reader)
    {
        m_nId = reader.ReadInt32();
        m_nHeroMaxLevel = reader.ReadInt32();
    }
}
//配表 武将等级上线表

public class QH_Table_HeroLevelLimit : QH_Table_Base
{
    private const string FILE_MD5_CODE = "A9CEE1245C8F28D9FA3F8F254717E43A";
    private string fileName = string.Empty;

    private QHDictionary<int, QH_Data_HeroLevelLimit> m_dataArray = new QHDictionary<int, QH_Data_HeroLevelLimit>();

    public QH_Table_HeroLevelLimit(string fileName)
    {
        this.fileName = fileName;
    }

    public void CheckVersion()
    {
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
    }

    /// <summary>
    /// The header is read and checked again here, so calling Initialize alone is enough; it throws
    /// on a hash mismatch or a repeated ID.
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

        Dictionary<int, QH_Data_HeroLevelLimit> dictionary = new Dictionary<int, QH_Data_HeroLevelLimit>();

        // Consumes the 2 × nActorSize index ints; their values are kept only in local arrays for
        // the duration of this call.
        for (int i = 0; i < nActorSize; i++)
        {
            listIndex[i] = reader.ReadInt32();
            listSize[i] = reader.ReadInt32();
        }

        for (int i = 0; i < nArraySize; i++)
        {
            QH_Data_HeroLevelLimit data = new QH_Data_HeroLevelLimit();
            data.ReadMemory(reader);

            if (dictionary.ContainsKey(data.ID))
            {
                throw new System.Exception("文件" + this.fileName + "有重复项 ID : " + data.ID);
            }

            dictionary.Add(data.ID, data);
        }

        m_dataArray = new QHDictionary<int, QH_Data_HeroLevelLimit>(dictionary);
    }

    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }

    public QH_Data_HeroLevelLimit GetElement(int ID)
    {
        if (m_dataArray.ContainsKey(ID))
        {
            return m_dataArray[ID];
        }

        return null;
    }

    /// <summary>
    /// Counts the rows in m_dataArray. The plain Dictionary built by Initialize holds exactly
    /// nArraySize entries, because a repeated ID throws.
    /// </summary>
    public int Count()
    {
        return m_dataArray.Count;
    }

    public QHDictionary<int, QH_Data_HeroLevelLimit> Datas()
    {
        return m_dataArray;
    }
}
