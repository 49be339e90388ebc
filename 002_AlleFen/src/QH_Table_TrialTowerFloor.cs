/*
 * Reads trial tower floor rows from a byte buffer and holds them by ID. Each
 * QH_Data_TrialTowerFloor record has a variable length: ID, floor name, two length-prefixed int
 * lists, four int pairs, a scene ID and a cup count. ReadMemory must consume exactly that much for
 * the next record to line up. QH_Table_TrialTowerFloor verifies the header string against
 * FILE_MD5_CODE, skips the index pairs, reads count records and rejects duplicate IDs. Only then
 * does it swap the finished dictionary in.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Collections.Generic;

public class QH_Data_TrialTowerFloor : QH_Data_Base
{
    Int32 m_nId;
    String m_FloorName;
    /// <summary>
    /// Both lists are created with the record and only appended to by ReadMemory, so a record must
    /// be read once; a second call would add to the entries already there.
    /// </summary>
    List<Int32> m_arrayLevel_limit = new List<Int32>();
    List<Int32> m_arrayDroop_list_id = new List<Int32>();
    Int2 m_n2Search_max;
    Int2 m_n2Search_middle;
    Int2 m_n2Search_min;
    Int2 m_n2Search_bad;
    Int32 m_nSceneID;
    int m_ncupNum;
    public QH_Data_TrialTowerFloor()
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

    public String FloorName
    {
        get { return m_FloorName; }
    }

    public List<Int32> Level_limit
    {
        get { return m_arrayLevel_limit; }
    }

    public List<Int32> Droop_list_id
    {
        get { return m_arrayDroop_list_id; }
    }

    public Int2 Search_max
    {
        get { return m_n2Search_max; }
    }

    public Int2 Search_middle
    {
        get { return m_n2Search_middle; }
    }

    public Int2 Search_min
    {
        get { return m_n2Search_min; }
    }

    public Int2 Search_bad
    {
        get { return m_n2Search_bad; }
    }

    public Int32 SceneID
    {
        get { return m_nSceneID; }
    }

    public int cupNum
    {
        get { return m_ncupNum; }
    }

    public void ReadMemory(BinaryReader reader)
    {
        this.m_nId = reader.ReadInt32();
        this.m_FloorName = RuntimeCommon.ReadString(reader);
        // Each list is a 4-byte count followed by that many ints: a count of 2 with values 10 and
        // 20 takes 12 bytes. A count of 0 or below adds nothing.
        int countArray0 = reader.ReadInt32();
        for (Int32 i = 0; i < countArray0; ++i)
        {
            m_arrayLevel_limit.Add(reader.ReadInt32());
        }
        int countArray1 = reader.ReadInt32();
        for (Int32 i = 0; i < countArray1; ++i)
        {
            m_arrayDroop_list_id.Add(reader.ReadInt32());
        }
        // C# evaluates arguments left to right, so the first int read becomes the first component
        // of each pair. The four pairs take 32 bytes in the order max, middle, min, bad.
        this.m_n2Search_max = new Int2(reader.ReadInt32(), reader.ReadInt32());
        this.m_n2Search_middle = new Int2(reader.ReadInt32(), reader.ReadInt32());
        this.m_n2Search_min = new Int2(reader.ReadInt32(), reader.ReadInt32());
        this.m_n2Search_bad = new Int2(reader.ReadInt32(), reader.ReadInt32());
        this.m_nSceneID = reader.ReadInt32();
        this.m_ncupNum = reader.ReadInt32();
    }
};


public class QH_Table_TrialTowerFloor : QH_Table_Base
{
    const string FILE_MD5_CODE = "4EC0ADD2C69203EB8CBF8CF3C62133A0";

    string fileName = string.Empty;
    AlleFen.QHDictionary<int, QH_Data_TrialTowerFloor> m_dataArray = new AlleFen.QHDictionary<int, QH_Data_TrialTowerFloor>();

    public QH_Table_TrialTowerFloor(string fileName)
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

        // count is the number of records and indexCount the number of index pairs. A negative
        // indexCount makes the array allocations below throw.
        Int32 count = reader.ReadInt32();
        Int32 indexCount = reader.ReadInt32();

        string fileCode = RuntimeCommon.ReadString(reader);

        if (fileCode != FILE_MD5_CODE)
        {
            throw new Exception("文件" + fileName + "版本验证失败");
        }

        Int32[] indexArrayIndex = new Int32[indexCount];
        Int32[] indexArrayID = new Int32[indexCount];

        Dictionary<int, QH_Data_TrialTowerFloor> tempTable = new Dictionary<int, QH_Data_TrialTowerFloor>();

        for (Int32 i = 0; i < indexCount; ++i)
        {
            indexArrayIndex[i] = reader.ReadInt32();
            indexArrayID[i] = reader.ReadInt32();
        }

        for (Int32 i = 0; i < count; ++i)
        {
            QH_Data_TrialTowerFloor tdata = new QH_Data_TrialTowerFloor();
            tdata.ReadMemory(reader);

            if (tempTable.ContainsKey(tdata.ID))
            {
                throw new Exception("文件" + fileName + "有重复项 ID : " + tdata.ID);
            }

            tempTable.Add(tdata.ID, tdata);
        }

        m_dataArray = new AlleFen.QHDictionary<int, QH_Data_TrialTowerFloor>(tempTable);
    }

    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }

    /// <summary>
    /// Returns null instead of throwing for an unknown ID, so callers must check the result or call
    /// Contains first.
    /// </summary>
    public QH_Data_TrialTowerFloor GetElement(Int32 ID)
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

    /// <summary>
    /// Returns the dictionary field itself. Initialize assigns a fresh dictionary to the field, so
    /// fetch this again after each reload.
    /// </summary>
    public AlleFen.QHDictionary<int, QH_Data_TrialTowerFloor> Datas()
    {
        return m_dataArray;
    }

}
