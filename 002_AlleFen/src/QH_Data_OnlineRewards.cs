/*
 * Loads rows that each hold an int32 ID, an int32 OnlineTime, a count-prefixed list of Int2 pairs
 * and a string, from a packed binary resource. QH_Table_OnlineRewards validates the header
 * checksum, reads past the row index, and reads the records in sequence with
 * QH_Data_OnlineRewards.ReadMemory. Lookups are empty until Initialize succeeds.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.IO;
using AlleFen;
using strTab = System.Collections.Generic.Dictionary<int, QH_Data_OnlineRewards>;

#pragma warning disable 219

public class QH_Data_OnlineRewards : QH_Data_Base
{
    private int    m_nId;
    private int    m_nOnlineTime;
    /// <summary>
    /// Filled only by ReadMemory; the Rewards getter returns this same list.
    /// </summary>
    private List<Int2>  m_arrayRewards = new List<Int2>();
    private string  m_ActivityDes;
    
    public int ID
    {
         get { return m_nId; }
    }
    public int Id
    {
         get { return m_nId; }
    }
    public int OnlineTime
    {
         get { return m_nOnlineTime; }
    }
    public List<Int2> Rewards
    {
         get { return m_arrayRewards; }
    }
    public string ActivityDes
    {
         get { return m_ActivityDes; }
    }
    public void ReadMemory(BinaryReader reader)
    {
        m_nId = reader.ReadInt32();
        m_nOnlineTime = reader.ReadInt32();
        // A count of 3 is followed by six int32 values (24 bytes after the 4-byte count). A count
        // of 0 reads nothing more, and ActivityDes follows immediately.
        int rewardsCount = reader.ReadInt32();
        for (int i=0;i<rewardsCount;++i)
        {
            Int2 objRewards = new Int2(reader.ReadInt32(), reader.ReadInt32());
            m_arrayRewards.Add(objRewards);
        }
        m_ActivityDes = RuntimeCommon.ReadString(reader);
    }
}


public class QH_Table_OnlineRewards : QH_Table_Base
{
    private const string FILE_MD5_CODE = "F6415D9599F861F5BC4DB19ECF40C40F";
    
    private string fileName = string.Empty;
    private QHDictionary<int, QH_Data_OnlineRewards> m_dataArray = new QHDictionary<int, QH_Data_OnlineRewards>();

    public QH_Table_OnlineRewards(string fileName)
    {
        this.fileName = fileName;
    }
    
    /// <summary>
    /// Checks the header only and throws, naming the file, when the checksum differs from
    /// FILE_MD5_CODE.
    /// </summary>
    public void CheckVersion()
    {
        byte[] buffer = RuntimeCommon.GetZipBuffer(fileName);
        MemoryStream stream = new MemoryStream(buffer);
        BinaryReader reader = new BinaryReader(stream);
        int col = reader.ReadInt32();
        int rowCount = reader.ReadInt32();
        string md5Code = RuntimeCommon.ReadString(reader);
        if (md5Code != FILE_MD5_CODE)
        {
            throw new Exception("文件" + fileName + "版本验证失败");
        }
    }
    
    public void Initialize()
    {
        // Emptied before loading, so any exception below leaves the table without rows.
        m_dataArray.Clear();
        byte[] buffer = RuntimeCommon.GetZipBuffer(fileName);
        MemoryStream stream = new MemoryStream(buffer);
        BinaryReader reader = new BinaryReader(stream);
        int col = reader.ReadInt32();
        int rowCount = reader.ReadInt32();
        string md5Code = RuntimeCommon.ReadString(reader);
        if (md5Code != FILE_MD5_CODE)
        {
            throw new Exception("文件" + fileName + "版本验证失败");
        }
        int[] fieldSize = new int[rowCount];
        int[] offsetSize = new int[rowCount];
        Dictionary<int, QH_Data_OnlineRewards> tempDictionary = new Dictionary<int, QH_Data_OnlineRewards>();
        // Each index pair is two int32 values; reading them moves the reader to the first record.
        for (int i=0;i<rowCount;++i)
        {
            fieldSize[i] = reader.ReadInt32();
            offsetSize[i] = reader.ReadInt32();
        }
        for (int i=0;i<col;++i)
        {
            QH_Data_OnlineRewards data = new QH_Data_OnlineRewards();
            data.ReadMemory(reader);
            
            // Duplicate IDs abort the load with an exception naming the file and the ID.
            if (tempDictionary.ContainsKey(data.ID))
            {
                throw new Exception("文件"+ fileName + "有重复项 ID : " + data.ID);
            }
            tempDictionary.Add(data.ID,data);
        }
        m_dataArray = new QHDictionary<int,QH_Data_OnlineRewards>(tempDictionary);
    }
    
    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }
    
    /// <summary>
    /// Returns null for an ID not in the table.
    /// </summary>
    public QH_Data_OnlineRewards GetElement(int ID)
    {
        if (m_dataArray.ContainsKey(ID)) {
            return m_dataArray[ID];
        } else {
            return null;
        }
    }
    
    public int Count()
    {
        return m_dataArray.Count;
    }
    
    public QHDictionary<int,QH_Data_OnlineRewards> Datas()
    {
        return m_dataArray;
    }
}
