/*
 * Loads an ID-keyed table of rows with three strings each, from a binary buffer fetched by file
 * name. QH_Table_MailConfig checks the header version against its constant, reads past the index
 * pairs, and parses one QH_Data_MailConfig per row from the shared reader. It rejects duplicate
 * IDs. Contains, GetElement, Count and Datas depend on Initialize having run.
 */
using System;
using System.IO;
using System.Collections.Generic;
using AlleFen;

public class QH_Data_MailConfig : QH_Data_Base
{
    private int m_nId;
    private string m_Config;
    private string m_Type;
    private string m_Desc;
    
    public QH_Data_MailConfig()
    {
    }

    /// <summary>
    /// ID and Id both return m_nId, the dictionary key used by Initialize.
    /// </summary>
    public int ID
    {
        get { return m_nId; }
    }

	public int Id
    {
        get { return m_nId; }
    }
    
	public string Config
    {
        get { return m_Config; }
    }
    
	public string Type
    {
        get { return m_Type; }
    }
    
	public string Desc
    {
        get { return m_Desc; }
    }
    
    public void ReadMemory(BinaryReader reader)
    {
        // Row layout is Int32 ID, then Config, Type and Desc strings in that order; the order must
        // match the writer exactly.
        m_nId = reader.ReadInt32();
        m_Config = RuntimeCommon.ReadString(reader);
		m_Type = RuntimeCommon.ReadString(reader);
		m_Desc = RuntimeCommon.ReadString(reader);

	}
}
public class QH_Table_MailConfig : QH_Table_Base
{
    /// <summary>
    /// Compared verbatim with the version string in the header of this table's file.
    /// </summary>
    private const string FILE_MD5_CODE = "A3BAC49DCB9E5472C571BA8025EE9126";
    private string fileName = string.Empty;
    //----------- data ------------
    private QHDictionary<int, QH_Data_MailConfig> m_dataArray = new QHDictionary<int, QH_Data_MailConfig>();

    public QH_Table_MailConfig(string fileName)
    {
        this.fileName = fileName;

    }

    /// <summary>
    /// Validates only the header, without parsing rows or changing m_dataArray.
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
        // Header order is element count, index count, version string; both counts are needed
        // before the loops.
        int nElement = reader.ReadInt32();
        int nIndex = reader.ReadInt32();
        string fileVersion = RuntimeCommon.ReadString(reader);
        if (fileVersion != FILE_MD5_CODE)
        {
            throw new Exception("文件" + fileName + "版本验证失败");
        }

        int[] keys = new int[nIndex];
		int[] valueIndex = new int[nIndex];
		Dictionary<int, QH_Data_MailConfig> tempArray = new Dictionary<int, QH_Data_MailConfig>();        

		// Each pair is 8 bytes, so nIndex = 4 advances the reader 32 bytes to the first row.
		for (int i = 0; i < nIndex; i++) {
			keys[i] = reader.ReadInt32();
			valueIndex[i] = reader.ReadInt32();
		}
		for (int i = 0; i < nElement; i++) {
			QH_Data_MailConfig temp = new QH_Data_MailConfig ();
			temp.ReadMemory (reader);

			// A duplicate ID throws before m_dataArray is reassigned at the end.
			if (tempArray.ContainsKey (temp.ID)) {

				throw new Exception("文件" + fileName + "有重复项 ID : " + temp.ID);

			} else {
				
				tempArray.Add (temp.ID, temp);
			}
		}
        m_dataArray = new QHDictionary<int,QH_Data_MailConfig>(tempArray);
	}
//-----------------------------------------------------------
    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }
    
    /// <summary>
    /// Returns null for unknown IDs rather than throwing.
    /// </summary>
    public QH_Data_MailConfig GetElement(int ID)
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
    /// Hands out the live dictionary, so caller changes affect later lookups.
    /// </summary>
    public QHDictionary<int, QH_Data_MailConfig> Datas()
    {
        return m_dataArray;
    }
}
