/*
 * Defines rows that pair an ID with a level limit, and the table that loads those rows from a
 * buffer named by file and indexes them by ID. Initialize checks the header hash against
 * FILE_MD5_CODE, reads past the index pairs, then calls QH_Data_HeroOfRoad.ReadMemory once per
 * record. The per-record byte layout in ReadMemory must therefore match the file exactly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AlleFen;
using ProtoBuf;

//冒险之路解锁表

public class QH_Data_HeroOfRoad : QH_Data_Base
{
    private int m_nId;
    private int m_nLevelLimit;

    public QH_Data_HeroOfRoad()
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

    public int LevelLimit
    {
        get { return m_nLevelLimit; }
    }

    /// <summary>
    /// Reads exactly eight bytes, the ID and then the level limit; a record of any other width
    /// would shift every later record.
    /// </summary>
    public void ReadMemory(BinaryReader reader)
    {
        m_nId = reader.ReadInt32();
        m_nLevelLimit = reader.ReadInt32();
    }
}
//配表 冒险之路解锁表

public class QH_Table_HeroOfRoad : QH_Table_Base
{
    private const string FILE_MD5_CODE = "F34B12EE1943796C01134E8F74EBDAFF";
    private string fileName = string.Empty;

    private QHDictionary<int, QH_Data_HeroOfRoad> m_dataArray = new QHDictionary<int, QH_Data_HeroOfRoad>();

    public QH_Table_HeroOfRoad(string fileName)
    {
        this.fileName = fileName;
    }

    /// <summary>
    /// Fetches the whole buffer but reads only the two header ints and the hash, so it detects a
    /// mismatched file without building any rows.
    /// </summary>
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

    public void Initialize()
    {
        // m_dataArray is cleared first, but the replacement is assigned only after every record
        // reads cleanly, so a throw part-way never installs a partial table.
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

        Dictionary<int, QH_Data_HeroOfRoad> dictionary = new Dictionary<int, QH_Data_HeroOfRoad>();

        for (int i = 0; i < nActorSize; i++)
        {
            listIndex[i] = reader.ReadInt32();
            listSize[i] = reader.ReadInt32();
        }

        for (int i = 0; i < nArraySize; i++)
        {
            QH_Data_HeroOfRoad data = new QH_Data_HeroOfRoad();
            data.ReadMemory(reader);

            if (dictionary.ContainsKey(data.ID))
            {
                throw new System.Exception("文件" + this.fileName + "有重复项 ID : " + data.ID);
            }

            dictionary.Add(data.ID, data);
        }

        m_dataArray = new QHDictionary<int, QH_Data_HeroOfRoad>(dictionary);
    }

    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }

    /// <summary>
    /// Returns null for an unknown ID; callers must test for null or call Contains first.
    /// </summary>
    public QH_Data_HeroOfRoad GetElement(int ID)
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

    public QHDictionary<int, QH_Data_HeroOfRoad> Datas()
    {
        return m_dataArray;
    }
}
