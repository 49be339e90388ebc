/*
 * Parses market goods rows for the trial tower and stores them by ID.
 * QH_Data_TrialTowerMarketGoods.ReadMemory reads a row in this order: ID, Level, a length-prefixed
 * list of int triples, a length-prefixed list of int quadruples, and a DropCount.
 * QH_Table_TrialTowerMarketGoods validates the header string against FILE_MD5_CODE and steps over
 * the index pairs. It then reads each row and refuses duplicate IDs before assigning the
 * dictionary.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Collections.Generic;

public class QH_Data_TrialTowerMarketGoods : QH_Data_Base
{
    Int32 m_nId;
    Int32 m_nLevel;
    /// <summary>
    /// FixedDrop and Drop are filled only by ReadMemory, which appends, so each instance should be
    /// read once.
    /// </summary>
    List<Int3> m_arrayFixedDrop = new List<Int3>();
    List<Int4> m_arrayDrop = new List<Int4>();
    Int32 m_nDropCount;
    public QH_Data_TrialTowerMarketGoods()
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

    public Int32 Level
    {
        get { return m_nLevel; }
    }

    public List<Int3> FixedDrop
    {
        get { return m_arrayFixedDrop; }
    }

    public List<Int4> Drop
    {
        get { return m_arrayDrop; }
    }

    public Int32 DropCount
    {
        get { return m_nDropCount; }
    }

    public void ReadMemory(BinaryReader reader)
    {
        this.m_nId = reader.ReadInt32();
        this.m_nLevel = reader.ReadInt32();
        // Triples take 12 bytes each and quadruples 16. With one triple and two quadruples the
        // lists use 4 + 12 + 4 + 32 = 52 bytes. Arguments are evaluated left to right, so
        // components follow stream order.
        int countArray0 = reader.ReadInt32();
        for (Int32 i = 0; i < countArray0; ++i)
        {
            m_arrayFixedDrop.Add(new Int3(reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32()));
        }
        int countArray1 = reader.ReadInt32();
        for (Int32 i = 0; i < countArray1; ++i)
        {
            m_arrayDrop.Add(new Int4(reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32()));
        }
        // DropCount is read after both lists and is not checked against their sizes.
        this.m_nDropCount = reader.ReadInt32();
    }
};


public class QH_Table_TrialTowerMarketGoods : QH_Table_Base
{
    const string FILE_MD5_CODE = "A3B90A58892D2B1B8C043B3C489AD788";

    string fileName = string.Empty;
    AlleFen.QHDictionary<int, QH_Data_TrialTowerMarketGoods> m_dataArray = new AlleFen.QHDictionary<int, QH_Data_TrialTowerMarketGoods>();

    public QH_Table_TrialTowerMarketGoods(string fileName)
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

        // With count 3 and indexCount 3, the string is followed by 24 bytes of index pairs and
        // then three rows.
        Int32 count = reader.ReadInt32();
        Int32 indexCount = reader.ReadInt32();

        string fileCode = RuntimeCommon.ReadString(reader);

        if (fileCode != FILE_MD5_CODE)
        {
            throw new Exception("文件" + fileName + "版本验证失败");
        }

        Int32[] indexArrayIndex = new Int32[indexCount];
        Int32[] indexArrayID = new Int32[indexCount];

        Dictionary<int, QH_Data_TrialTowerMarketGoods> tempTable = new Dictionary<int, QH_Data_TrialTowerMarketGoods>();

        for (Int32 i = 0; i < indexCount; ++i)
        {
            indexArrayIndex[i] = reader.ReadInt32();
            indexArrayID[i] = reader.ReadInt32();
        }

        for (Int32 i = 0; i < count; ++i)
        {
            QH_Data_TrialTowerMarketGoods tdata = new QH_Data_TrialTowerMarketGoods();
            // ReadMemory advances the shared reader, and the next iteration starts where this row
            // ended. A mismatch in row layout therefore corrupts every later row.
            tdata.ReadMemory(reader);

            if (tempTable.ContainsKey(tdata.ID))
            {
                throw new Exception("文件" + fileName + "有重复项 ID : " + tdata.ID);
            }

            tempTable.Add(tdata.ID, tdata);
        }

        m_dataArray = new AlleFen.QHDictionary<int, QH_Data_TrialTowerMarketGoods>(tempTable);
    }

    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }

    /// <summary>
    /// Returns null for an ID that Initialize did not load, including every ID before Initialize
    /// runs.
    /// </summary>
    public QH_Data_TrialTowerMarketGoods GetElement(Int32 ID)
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

    public AlleFen.QHDictionary<int, QH_Data_TrialTowerMarketGoods> Datas()
    {
        return m_dataArray;
    }

}
