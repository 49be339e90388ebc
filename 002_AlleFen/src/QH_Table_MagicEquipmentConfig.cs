/*
 * Loads an ID-keyed table of rows holding two strings each, from a binary buffer fetched by file
 * name. QH_Table_MagicEquipmentConfig checks the header's version string against its constant,
 * reads past the index pairs, and then parses one QH_Data_MagicEquipmentConfig per row from the
 * shared reader. Duplicate IDs stop the load, and lookups see rows only after Initialize succeeds.
 */
using System;
using System.IO;
using System.Collections.Generic;
using AlleFen;

public class QH_Data_MagicEquipmentConfig : QH_Data_Base
{
    private int m_nId;
    private string m_MagicEquipmentName;
    private string m_MagicEquipmentPic;
    
    public QH_Data_MagicEquipmentConfig()
    {
    }

    /// <summary>
    /// ID and Id both return m_nId, the key Initialize stores each row under.
    /// </summary>
    public int ID
    {
        get { return m_nId; }
    }

	public int Id
    {
        get { return m_nId; }
    }
    
	public string MagicEquipmentName
    {
        get { return m_MagicEquipmentName; }
    }
    
	public string MagicEquipmentPic
    {
        get { return m_MagicEquipmentPic; }
    }
    
    public void ReadMemory(BinaryReader reader)
    {
        // Layout per row: Int32 ID, then MagicEquipmentName, then MagicEquipmentPic, each string
        // decoded by RuntimeCommon.ReadString in that order.
        m_nId = reader.ReadInt32();
        m_MagicEquipmentName = RuntimeCommon.ReadString(reader);
		m_MagicEquipmentPic = RuntimeCommon.ReadString(reader);

	}
}
public class QH_Table_MagicEquipmentConfig : QH_Table_Base
{
    /// <summary>
    /// Compared verbatim with the header version string; a mismatch throws instead of parsing rows.
    /// </summary>
    private const string FILE_MD5_CODE = "8AAFD1627B7D0F48C8459319B7409DDB";
    private string fileName = string.Empty;
    //----------- data ------------
    private QHDictionary<int, QH_Data_MagicEquipmentConfig> m_dataArray = new QHDictionary<int, QH_Data_MagicEquipmentConfig>();

    public QH_Table_MagicEquipmentConfig(string fileName)
    {
        this.fileName = fileName;

    }

    /// <summary>
    /// Reads the header only, so m_dataArray is unchanged whether or not the check passes.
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
        // The header holds the element count, then the index count, then the version string, all
        // read before any row.
        int nElement = reader.ReadInt32();
        int nIndex = reader.ReadInt32();
        string fileVersion = RuntimeCommon.ReadString(reader);
        if (fileVersion != FILE_MD5_CODE)
        {
            throw new Exception("文件" + fileName + "版本验证失败");
        }

        int[] keys = new int[nIndex];
		int[] valueIndex = new int[nIndex];
		Dictionary<int, QH_Data_MagicEquipmentConfig> tempArray = new Dictionary<int, QH_Data_MagicEquipmentConfig>();        

		// Each entry is two Int32 values, so the loop skips nIndex × 8 bytes to reach the first
		// row.
		for (int i = 0; i < nIndex; i++) {
			keys[i] = reader.ReadInt32();
			valueIndex[i] = reader.ReadInt32();
		}
		for (int i = 0; i < nElement; i++) {
			QH_Data_MagicEquipmentConfig temp = new QH_Data_MagicEquipmentConfig ();
			temp.ReadMemory (reader);

			// A second row with an already-seen ID throws with the file name and ID before
			// m_dataArray is reassigned.
			if (tempArray.ContainsKey (temp.ID)) {

				throw new Exception("文件" + fileName + "有重复项 ID : " + temp.ID);

			} else {
				
				tempArray.Add (temp.ID, temp);
			}
		}
        m_dataArray = new QHDictionary<int,QH_Data_MagicEquipmentConfig>(tempArray);
	}
//-----------------------------------------------------------
    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }
    
    /// <summary>
    /// Returns null for a missing ID; check the result or call Contains first.
    /// </summary>
    public QH_Data_MagicEquipmentConfig GetElement(int ID)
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
    /// Returns the table's own dictionary, so caller edits are visible to Contains and GetElement.
    /// </summary>
    public QHDictionary<int, QH_Data_MagicEquipmentConfig> Datas()
    {
        return m_dataArray;
    }
}
