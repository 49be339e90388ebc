/*
 * Builds an in-memory, ID-keyed table of rows holding a key, a value and a description string,
 * from a binary buffer obtained through RuntimeCommon.GetZipBuffer. QH_Table_LoginConfig validates
 * the header's version string and steps over the index section. It then passes the same
 * BinaryReader to each QH_Data_LoginConfig, so each call to ReadMemory consumes exactly one row.
 * Lookups return data only after Initialize completes.
 */
using System;
using System.IO;
using System.Collections.Generic;
using AlleFen;

public class QH_Data_LoginConfig : QH_Data_Base
{
    private int m_nId;
    private string m_Key;
    private string m_Value;
    private string m_Describe;
    
    public QH_Data_LoginConfig()
    {
    }

    /// <summary>
    /// ID and Id both return m_nId, so either name gives the same dictionary key.
    /// </summary>
    public int ID
    {
        get { return m_nId; }
    }

	public int Id
    {
        get { return m_nId; }
    }
    
	public string Key
    {
        get { return m_Key; }
    }
    
	public string Value
    {
        get { return m_Value; }
    }
    
	public string Describe
    {
        get { return m_Describe; }
    }
    
    public void ReadMemory(BinaryReader reader)
    {
        // Read order is Int32 ID, key, value, description. It has to match the file layout byte
        // for byte, or the next row starts mid-field.
        m_nId = reader.ReadInt32();
        m_Key = RuntimeCommon.ReadString(reader);
		m_Value = RuntimeCommon.ReadString(reader);
		m_Describe = RuntimeCommon.ReadString(reader);

	}
}
public class QH_Table_LoginConfig : QH_Table_Base
{
    /// <summary>
    /// Must equal the version string written into the file header; on any mismatch CheckVersion and
    /// Initialize throw "file … version check failed".
    /// </summary>
    private const string FILE_MD5_CODE = "68674D057EE7AB8A904A2EF706D9A110";
    private string fileName = string.Empty;
    //----------- data ------------
    private QHDictionary<int, QH_Data_LoginConfig> m_dataArray = new QHDictionary<int, QH_Data_LoginConfig>();

    public QH_Table_LoginConfig(string fileName)
    {
        this.fileName = fileName;

    }

    /// <summary>
    /// Reads only the two count integers and the version string, so it can reject a mismatched file
    /// without building rows or touching m_dataArray.
    /// </summary>
    public void CheckVersion()
    {
        byte[] bytes = RuntimeCommon.GetZipBuffer(fileName);
        MemoryStream memoryStream = new MemoryStream(bytes);
        BinaryReader reader = new BinaryReader(memoryStream);
        reader.ReadInt32();
        reader.ReadInt32();
        string fileVersion = RuntimeCommon.ReadString(reader);
        if (fileVersion != FILE_MD5_CODE)
        {
            throw new Exception("文件" + fileName + "版本验证失败");
        }
    }
    
    public void Initialize()
    {
        m_dataArray.Clear();
        byte[] bytes = RuntimeCommon.GetZipBuffer(fileName);
        MemoryStream memoryStream = new MemoryStream(bytes);
        BinaryReader reader = new BinaryReader(memoryStream);
        // The header holds the element count, then the index-entry count, then the version string;
        // the two counts drive the loops below.
        int nElement = reader.ReadInt32();
        int nIndex = reader.ReadInt32();
        string fileVersion = RuntimeCommon.ReadString(reader);
        if (fileVersion != FILE_MD5_CODE)
        {
            throw new Exception("文件" + fileName + "版本验证失败");
        }

        int[] keys = new int[nIndex];
		int[] valueIndex = new int[nIndex];
		Dictionary<int, QH_Data_LoginConfig> tempArray = new Dictionary<int, QH_Data_LoginConfig>();        

		// Each pass reads two Int32 values (8 bytes) purely to advance the reader past the index
		// block to the first row.
		for (int i = 0; i < nIndex; i++) {
			keys[i] = reader.ReadInt32();
			valueIndex[i] = reader.ReadInt32();
		}
		for (int i = 0; i < nElement; i++) {
			QH_Data_LoginConfig temp = new QH_Data_LoginConfig ();
			temp.ReadMemory (reader);

			if (tempArray.ContainsKey (temp.ID)) {

				throw new Exception("文件" + fileName + "有重复项 ID : " + temp.ID);

			} else {
				
				tempArray.Add (temp.ID, temp);
			}
		}
        // The rows take effect as a whole only after every row has parsed and passed the duplicate
        // check.
        m_dataArray = new QHDictionary<int,QH_Data_LoginConfig>(tempArray);
	}
//-----------------------------------------------------------
    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }
    
    /// <summary>
    /// Returns null for an unknown ID instead of throwing, so callers must test the result or call
    /// Contains first.
    /// </summary>
    public QH_Data_LoginConfig GetElement(int ID)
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

    public QHDictionary<int, QH_Data_LoginConfig> Datas()
    {
        return m_dataArray;
    }
}
