/*
 * Loads trial tower market rows from a byte buffer into a dictionary keyed by ID.
 * QH_Data_TrialTowerMarket.ReadMemory decodes one row: ID, two strings, an Enable int, then three
 * length-prefixed lists. The first list holds int pairs and the other two hold plain ints.
 * QH_Table_TrialTowerMarket drives it: the header string must equal FILE_MD5_CODE, the index pairs
 * are read past, and rows are parsed in sequence, since each row's length depends on its list
 * counts.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Collections.Generic;

public class QH_Data_TrialTowerMarket : QH_Data_Base
{
    Int32 m_nId;
    String m_Name;
    String m_Descripe;
    /// <summary>
    /// Stored as read, with no range check.
    /// </summary>
    Int32 m_nEnable;
    /// <summary>
    /// The three lists start empty and ReadMemory appends to them, so they hold one row's data only
    /// if that row is read once.
    /// </summary>
    List<Int2> m_arrayDailyRestockTime = new List<Int2>();
    List<Int32> m_arrayDailyRestockMaxCount = new List<Int32>();
    List<Int32> m_arrayRestockConsume = new List<Int32>();
    public QH_Data_TrialTowerMarket()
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

    public String Name
    {
        get { return m_Name; }
    }

    public String Descripe
    {
        get { return m_Descripe; }
    }

    public Int32 Enable
    {
        get { return m_nEnable; }
    }

    public List<Int2> DailyRestockTime
    {
        get { return m_arrayDailyRestockTime; }
    }

    public List<Int32> DailyRestockMaxCount
    {
        get { return m_arrayDailyRestockMaxCount; }
    }

    public List<Int32> RestockConsume
    {
        get { return m_arrayRestockConsume; }
    }

    public void ReadMemory(BinaryReader reader)
    {
        this.m_nId = reader.ReadInt32();
        this.m_Name = RuntimeCommon.ReadString(reader);
        this.m_Descripe = RuntimeCommon.ReadString(reader);
        this.m_nEnable = reader.ReadInt32();
        // Each time entry is a pair of ints read first component first; a count of 2 takes 4 + 16
        // = 20 bytes. Nothing ties the lengths of these three lists together, so they may differ.
        int countArray2 = reader.ReadInt32();
        for (Int32 i = 0; i < countArray2; ++i)
        {
            m_arrayDailyRestockTime.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
        }
        int countArray3 = reader.ReadInt32();
        for (Int32 i = 0; i < countArray3; ++i)
        {
            m_arrayDailyRestockMaxCount.Add(reader.ReadInt32());
        }
        int countArray4 = reader.ReadInt32();
        for (Int32 i = 0; i < countArray4; ++i)
        {
            m_arrayRestockConsume.Add(reader.ReadInt32());
        }
    }
};


public class QH_Table_TrialTowerMarket : QH_Table_Base
{
    const string FILE_MD5_CODE = "AA0CBAABDC2A9C9C086680CD5519AE34";

    string fileName = string.Empty;
    AlleFen.QHDictionary<int, QH_Data_TrialTowerMarket> m_dataArray = new AlleFen.QHDictionary<int, QH_Data_TrialTowerMarket>();

    public QH_Table_TrialTowerMarket(string fileName)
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
        // The old dictionary is cleared before loading, so any failure below leaves the table
        // empty until a later Initialize succeeds.
        m_dataArray.Clear();
        byte[] buf = RuntimeCommon.GetZipBuffer(fileName);

        MemoryStream fileMemoryStream = new MemoryStream(buf);
        BinaryReader reader = new BinaryReader(fileMemoryStream);

        // The header is two ints then the version string; CheckVersion reads the same prefix and
        // discards the counts.
        Int32 count = reader.ReadInt32();
        Int32 indexCount = reader.ReadInt32();

        string fileCode = RuntimeCommon.ReadString(reader);

        if (fileCode != FILE_MD5_CODE)
        {
            throw new Exception("文件" + fileName + "版本验证失败");
        }

        Int32[] indexArrayIndex = new Int32[indexCount];
        Int32[] indexArrayID = new Int32[indexCount];

        Dictionary<int, QH_Data_TrialTowerMarket> tempTable = new Dictionary<int, QH_Data_TrialTowerMarket>();

        for (Int32 i = 0; i < indexCount; ++i)
        {
            indexArrayIndex[i] = reader.ReadInt32();
            indexArrayID[i] = reader.ReadInt32();
        }

        for (Int32 i = 0; i < count; ++i)
        {
            QH_Data_TrialTowerMarket tdata = new QH_Data_TrialTowerMarket();
            tdata.ReadMemory(reader);

            // Duplicate IDs stop the load instead of letting a later row overwrite an earlier one.
            if (tempTable.ContainsKey(tdata.ID))
            {
                throw new Exception("文件" + fileName + "有重复项 ID : " + tdata.ID);
            }

            tempTable.Add(tdata.ID, tdata);
        }

        m_dataArray = new AlleFen.QHDictionary<int, QH_Data_TrialTowerMarket>(tempTable);
    }

    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }

    /// <summary>
    /// The ContainsKey check makes a missing ID return null rather than throw.
    /// </summary>
    public QH_Data_TrialTowerMarket GetElement(Int32 ID)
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

    public AlleFen.QHDictionary<int, QH_Data_TrialTowerMarket> Datas()
    {
        return m_dataArray;
    }

}
