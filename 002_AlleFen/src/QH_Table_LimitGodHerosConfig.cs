/*
 * Loads an ID-keyed table of rows, each holding a key, a value and a description string, from a
 * binary buffer fetched by file name, and answers lookups by ID. QH_Table_LimitGodHerosConfig
 * reads a header, checks its version string against a fixed constant, and steps past a block of
 * index pairs. It then hands one shared BinaryReader to a fresh QH_Data_LimitGodHerosConfig per
 * row, so the rows are parsed back to back. Contains, GetElement, Count and Datas only see rows
 * after Initialize has finished without throwing. CheckVersion validates the header alone.
 */
using System;
using System.IO;
using System.Collections.Generic;
using AlleFen;

public class QH_Data_LimitGodHerosConfig : QH_Data_Base
{
    private int m_ID;
    private string m_Key;
    private string m_Value;
    private string m_Describe;
    
    public QH_Data_LimitGodHerosConfig()
    {
    }

    public int ID
    {
        get { return m_ID; }
    }

	public int Id
    {
        get { return m_ID; }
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
        // Fields must be read in the writer's order: an Int32 ID, then three strings through
        // RuntimeCommon.ReadString. Reading one out of order shifts every later row.
        m_ID = reader.ReadInt32();
        m_Key = RuntimeCommon.ReadString(reader);
		m_Value = RuntimeCommon.ReadString(reader);
		m_Describe = RuntimeCommon.ReadString(reader);

	}
}
public class QH_Table_LimitGodHerosConfig : QH_Table_Base
{
    /// <summary>
    /// Compared verbatim with the version string in the file header; any difference makes
    /// CheckVersion and Initialize throw.
    /// </summary>
    private const string FILE_MD5_CODE = "A3BAC49DCB9E5472C571BA8025EE9126";
    private string fileName = string.Empty;
    //----------- data ------------
    private QHDictionary<int, QH_Data_LimitGodHerosConfig> m_dataArray = new QHDictionary<int, QH_Data_LimitGodHerosConfig>();

    public QH_Table_LimitGodHerosConfig(string fileName)
    {
        this.fileName = fileName;

    }

    public void CheckVersion()
    {
        byte[] bytes = RuntimeCommon.GetZipBuffer(fileName);
        MemoryStream memoryStream = new MemoryStream(bytes);
        BinaryReader reader = new BinaryReader(memoryStream);
        // The two header counts are read here only to move past them, because the version string
        // follows these two 4-byte integers.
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
        // Clear runs before any parsing, and m_dataArray is replaced only at the end, so a throw
        // below leaves it in its cleared state.
        m_dataArray.Clear();
        byte[] bytes = RuntimeCommon.GetZipBuffer(fileName);
        MemoryStream memoryStream = new MemoryStream(bytes);
        BinaryReader reader = new BinaryReader(memoryStream);
        int nElement = reader.ReadInt32();
        int nIndex = reader.ReadInt32();
        string fileVersion = RuntimeCommon.ReadString(reader);
        if (fileVersion != FILE_MD5_CODE)
        {
            throw new Exception("文件" + fileName + "版本验证失败");
        }

        int[] keys = new int[nIndex];
		int[] valueIndex = new int[nIndex];
		Dictionary<int, QH_Data_LimitGodHerosConfig> tempArray = new Dictionary<int, QH_Data_LimitGodHerosConfig>();        

		// Each index entry is two Int32 values, so nIndex = 3 consumes 24 bytes. These reads must
		// come before the row loop so the reader sits on the first row.
		for (int i = 0; i < nIndex; i++) {
			keys[i] = reader.ReadInt32();
			valueIndex[i] = reader.ReadInt32();
		}
		for (int i = 0; i < nElement; i++) {
			QH_Data_LimitGodHerosConfig temp = new QH_Data_LimitGodHerosConfig ();
			temp.ReadMemory (reader);

			// A repeated ID throws with the file name and that ID ("file … has duplicate item
			// ID").
			if (tempArray.ContainsKey (temp.ID)) {

				throw new Exception("文件" + fileName + "有重复项 ID : " + temp.ID);

			} else {
				
				tempArray.Add (temp.ID, temp);
			}
		}
        m_dataArray = new QHDictionary<int,QH_Data_LimitGodHerosConfig>(tempArray);
	}
//-----------------------------------------------------------
    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }
    
    public QH_Data_LimitGodHerosConfig GetElement(int ID)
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

    public QHDictionary<int, QH_Data_LimitGodHerosConfig> Datas()
    {
        return m_dataArray;
    }
}
