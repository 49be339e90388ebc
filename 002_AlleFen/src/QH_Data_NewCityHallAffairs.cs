/*
 * Loads a table of int32 IDs, each paired with a QuestionDesc string, from a packed binary
 * resource. QH_Table_NewCityHallAffairs checks the header checksum, reads past the row index, and
 * has each QH_Data_NewCityHallAffairs read its own record from the shared reader. Lookups return
 * data only after Initialize succeeds.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.IO;
using AlleFen;
using strTab = System.Collections.Generic.Dictionary<int, QH_Data_NewCityHallAffairs>;

#pragma warning disable 219

public class QH_Data_NewCityHallAffairs : QH_Data_Base
{
    private int m_nId;
    private string m_QuestionDesc;
    
    public int ID
    {
         get { return m_nId; }
    }
    public int Id
    {
         get { return m_nId; }
    }
    public string QuestionDesc
    {
         get { return m_QuestionDesc; }
    }
    /// <summary>
    /// Reads an int32 and then a string through RuntimeCommon.ReadString. The table loader relies
    /// on this order to find where the next record begins.
    /// </summary>
    public void ReadMemory(BinaryReader reader)
    {
        m_nId = reader.ReadInt32();
        m_QuestionDesc = RuntimeCommon.ReadString(reader);
    }
}


public class QH_Table_NewCityHallAffairs : QH_Table_Base
{
    private const string FILE_MD5_CODE = "02129F17FB7B792C0C1BBD5684E0DA6D";
    
    private string fileName = string.Empty;
    private QHDictionary<int, QH_Data_NewCityHallAffairs> m_dataArray = new QHDictionary<int, QH_Data_NewCityHallAffairs>();

    public QH_Table_NewCityHallAffairs(string fileName)
    {
        this.fileName = fileName;
    }
    
    /// <summary>
    /// Checks the header only: throws when the stored checksum is not FILE_MD5_CODE, without
    /// parsing any record.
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
        // Emptied before loading, so any exception below leaves the table with no rows.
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
        Dictionary<int, QH_Data_NewCityHallAffairs> tempDictionary = new Dictionary<int, QH_Data_NewCityHallAffairs>();
        // Reads past rowCount pairs of int32 values, 8 bytes per pair, so the reader is positioned
        // at the first record.
        for (int i=0;i<rowCount;++i)
        {
            fieldSize[i] = reader.ReadInt32();
            offsetSize[i] = reader.ReadInt32();
        }
        for (int i=0;i<col;++i)
        {
            QH_Data_NewCityHallAffairs data = new QH_Data_NewCityHallAffairs();
            data.ReadMemory(reader);
            
            // A duplicate ID stops the load with an exception that names the file and the ID.
            if (tempDictionary.ContainsKey(data.ID))
            {
                throw new Exception("文件"+ fileName + "有重复项 ID : " + data.ID);
            }
            tempDictionary.Add(data.ID,data);
        }
        m_dataArray = new QHDictionary<int,QH_Data_NewCityHallAffairs>(tempDictionary);
    }
    
    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }
    
    /// <summary>
    /// A null result means the ID is not in the table.
    /// </summary>
    public QH_Data_NewCityHallAffairs GetElement(int ID)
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
    
    /// <summary>
    /// Returns the live dictionary instance; Initialize clears it and then assigns a new one.
    /// </summary>
    public QHDictionary<int,QH_Data_NewCityHallAffairs> Datas()
    {
        return m_dataArray;
    }
}
