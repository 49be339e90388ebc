/*
 * Loads VIP experience rows, each an ID, a TotalExp int and a VipPrivilege string, from a byte
 * buffer into a dictionary keyed by ID. QH_Table_VipExp reads the header, compares its version
 * string with FILE_MD5_CODE and reads past indexCount int pairs. It then fills a temporary
 * dictionary row by row. That dictionary is assigned to m_dataArray only when every row has loaded
 * without a duplicate ID.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Collections.Generic;

public class QH_Data_VipExp : QH_Data_Base
{
    Int32 m_nId;
    Int32 m_nTotalExp;
    String m_VipPrivilege;
    public QH_Data_VipExp()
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

    public Int32 TotalExp
    {
        get { return m_nTotalExp; }
    }

    public String VipPrivilege
    {
        get { return m_VipPrivilege; }
    }

    public void ReadMemory(BinaryReader reader)
    {
        this.m_nId = reader.ReadInt32();
        // TotalExp is stored as read. No ordering between rows is checked, so values are not
        // guaranteed to rise with ID.
        this.m_nTotalExp = reader.ReadInt32();
        this.m_VipPrivilege = RuntimeCommon.ReadString(reader);
    }
};


public class QH_Table_VipExp : QH_Table_Base
{
    const string FILE_MD5_CODE = "6A2E1CDB469107BD46DFDA7A164C749A";

    string fileName = string.Empty;
    AlleFen.QHDictionary<int, QH_Data_VipExp> m_dataArray = new AlleFen.QHDictionary<int, QH_Data_VipExp>();

    public QH_Table_VipExp(string fileName)
    {
        this.fileName = fileName;
    }

    /// <summary>
    /// Creates its own reader, so it shares no stream position with Initialize.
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

        // Sized by indexCount from the header; with indexCount 4, the loop below reads 8 ints (32
        // bytes).
        Int32[] indexArrayIndex = new Int32[indexCount];
        Int32[] indexArrayID = new Int32[indexCount];

        Dictionary<int, QH_Data_VipExp> tempTable = new Dictionary<int, QH_Data_VipExp>();

        for (Int32 i = 0; i < indexCount; ++i)
        {
            indexArrayIndex[i] = reader.ReadInt32();
            indexArrayID[i] = reader.ReadInt32();
        }

        // count rows are read back to back; a count of 0 gives an empty but valid table.
        for (Int32 i = 0; i < count; ++i)
        {
            QH_Data_VipExp tdata = new QH_Data_VipExp();
            tdata.ReadMemory(reader);

            if (tempTable.ContainsKey(tdata.ID))
            {
                throw new Exception("文件" + fileName + "有重复项 ID : " + tdata.ID);
            }

            tempTable.Add(tdata.ID, tdata);
        }

        // Assigned last, so lookups never see a half-filled dictionary from this load.
        m_dataArray = new AlleFen.QHDictionary<int, QH_Data_VipExp>(tempTable);
    }

    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }

    public QH_Data_VipExp GetElement(Int32 ID)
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

    /// <summary>
    /// Counts loaded rows; 0 before Initialize or after a failed one.
    /// </summary>
    public int Count()
    {
        return m_dataArray.Count;
    }

    public AlleFen.QHDictionary<int, QH_Data_VipExp> Datas()
    {
        return m_dataArray;
    }

}
