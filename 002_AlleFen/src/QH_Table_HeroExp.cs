/*
 * Loads the hero experience table from a buffer fetched by file name and serves its rows by
 * integer ID. The buffer starts with a record count, an index-entry count and a hash string that
 * must equal FILE_MD5_CODE. CheckVersion reads only that header, while Initialize reads the
 * header, the index entries and then the records. Construct the table with the file name and call
 * Initialize before using Contains, GetElement, Count or Datas.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AlleFen;
using ProtoBuf;

//配表 指挥官经验表

public class QH_Table_HeroExp : QH_Table_Base
{
    private const string FILE_MD5_CODE = "751CF2CD5684C607F2490712C9DBBDAA";
    private string fileName            = string.Empty;

    private QHDictionary<int, QH_Data_HeroExp> m_dataArray = new QHDictionary<int, QH_Data_HeroExp>();

    public QH_Table_HeroExp(string fileName)
    {
        this.fileName = fileName;
    }

    public void CheckVersion()
    {
        byte[] buffer      = RuntimeCommon.GetZipBuffer(this.fileName);
        MemoryStream ms    = new MemoryStream(buffer);
        BinaryReader reader = new BinaryReader(ms);

        // The header is, in order, the record count and then the count of index entry pairs, both
        // four-byte little-endian ints as BinaryReader reads them; the hash string follows.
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
        m_dataArray.Clear();

        byte[] buffer      = RuntimeCommon.GetZipBuffer(this.fileName);
        MemoryStream ms    = new MemoryStream(buffer);
        BinaryReader reader = new BinaryReader(ms);
        
        int nArraySize     = reader.ReadInt32();
        int nActorSize     = reader.ReadInt32();

        string fileMD5Code = RuntimeCommon.ReadString(reader);

        if (fileMD5Code != FILE_MD5_CODE)
        {
            throw new System.Exception("文件" + this.fileName + "版本验证失败");
        }
        
        // Each index entry is two ints, so with nActorSize 3 the loop below consumes 24 bytes;
        // they must be read so that the reader sits at the first record.
        int[] listIndex    = new int[nActorSize];
        int[] listSize     = new int[nActorSize];

        Dictionary<int, QH_Data_HeroExp> dictionary = new Dictionary<int, QH_Data_HeroExp>();

        for (int i = 0; i < nActorSize; i++ )
        {
            listIndex[ i ] = reader.ReadInt32();
            listSize [ i ] = reader.ReadInt32();
        }

        for (int i = 0; i < nArraySize; i++)
        {
            QH_Data_HeroExp data = new QH_Data_HeroExp();
            data.ReadMemory(reader);

            // A repeated ID aborts the whole load with an exception naming the file and the ID,
            // rather than keeping either row.
            if (dictionary.ContainsKey(data.ID))
            {
                throw new System.Exception("文件" + this.fileName + "有重复项 ID : " + data.ID);
            }

            dictionary.Add(data.ID, data);
        }

        m_dataArray = new QHDictionary<int, QH_Data_HeroExp>(dictionary);
    }

    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }

    public QH_Data_HeroExp GetElement(int ID)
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

    public QHDictionary<int, QH_Data_HeroExp> Datas()
    {
        return m_dataArray;
    }
}
