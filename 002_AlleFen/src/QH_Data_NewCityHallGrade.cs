/*
 * Loads a table whose rows each hold four int32 values (ID, Achievements, TimeWeight,
 * VipMoneyWeight) from a packed binary resource and keys them by ID. QH_Table_NewCityHallGrade
 * validates the header checksum, reads past the row index, then reads the records one after
 * another through QH_Data_NewCityHallGrade.ReadMemory. Lookups stay empty until Initialize
 * succeeds.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.IO;
using AlleFen;
using strTab = System.Collections.Generic.Dictionary<int, QH_Data_NewCityHallGrade>;

#pragma warning disable 219

public class QH_Data_NewCityHallGrade : QH_Data_Base
{
    private int m_nId;
    private int    m_nAchievements;
    private int    m_nTimeWeight;
    private int    m_nVipMoneyWeight;
    
    public int ID
    {
         get { return m_nId; }
    }
    public int Id
    {
         get { return m_nId; }
    }
    public int Achievements
    {
         get { return m_nAchievements; }
    }
    public int TimeWeight
    {
         get { return m_nTimeWeight; }
    }
    public int VipMoneyWeight
    {
         get { return m_nVipMoneyWeight; }
    }
    /// <summary>
    /// Every record is a fixed 16 bytes: four little-endian int32 values in field order. Since
    /// nothing marks the fields, a file written with a different field order would still parse but
    /// fill the wrong properties.
    /// </summary>
    public void ReadMemory(BinaryReader reader)
    {
        m_nId = reader.ReadInt32();
        m_nAchievements = reader.ReadInt32();
        m_nTimeWeight = reader.ReadInt32();
        m_nVipMoneyWeight = reader.ReadInt32();
    }
}


/// <summary>
/// Holds the loaded rows by ID; CheckVersion validates the header only, while Initialize validates
/// it and loads the rows.
/// </summary>
public class QH_Table_NewCityHallGrade : QH_Table_Base
{
    private const string FILE_MD5_CODE = "41892601EB5A9BEB6AAF04040CD0EB68";
    
    private string fileName = string.Empty;
    private QHDictionary<int, QH_Data_NewCityHallGrade> m_dataArray = new QHDictionary<int, QH_Data_NewCityHallGrade>();

    public QH_Table_NewCityHallGrade(string fileName)
    {
        this.fileName = fileName;
    }
    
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
        // Cleared before loading, so on an exception the table is left empty. Dictionaries handed
        // out earlier by Datas() are emptied as well.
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
        Dictionary<int, QH_Data_NewCityHallGrade> tempDictionary = new Dictionary<int, QH_Data_NewCityHallGrade>();
        // The index pairs are read only to move past them; with rowCount 5 this consumes 40 bytes.
        for (int i=0;i<rowCount;++i)
        {
            fieldSize[i] = reader.ReadInt32();
            offsetSize[i] = reader.ReadInt32();
        }
        // col records follow, each 16 bytes, so col 10 means 160 bytes of records.
        for (int i=0;i<col;++i)
        {
            QH_Data_NewCityHallGrade data = new QH_Data_NewCityHallGrade();
            data.ReadMemory(reader);
            
            if (tempDictionary.ContainsKey(data.ID))
            {
                throw new Exception("文件"+ fileName + "有重复项 ID : " + data.ID);
            }
            tempDictionary.Add(data.ID,data);
        }
        // New rows become visible only after the loop finishes without finding a duplicate ID.
        m_dataArray = new QHDictionary<int,QH_Data_NewCityHallGrade>(tempDictionary);
    }
    
    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }
    
    /// <summary>
    /// Returns null for an ID that is not in the table.
    /// </summary>
    public QH_Data_NewCityHallGrade GetElement(int ID)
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
    
    public QHDictionary<int,QH_Data_NewCityHallGrade> Datas()
    {
        return m_dataArray;
    }
}
