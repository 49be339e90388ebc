/*
 * Loads an ID-keyed table of message templates from a binary buffer fetched by file name. Each row
 * holds a title, a content string, a list of integer-pair attachments, a sender name and two
 * integer settings. QH_Table_Mail validates the header version, skips the index pairs, and has
 * each new QH_Data_Mail read its row from the shared reader. Because the attachment list is
 * length-prefixed, rows vary in size and are parsed strictly in sequence. Lookups work after
 * Initialize.
 */
using System;
using System.IO;
using System.Collections.Generic;
using AlleFen;

public class QH_Data_Mail : QH_Data_Base
{
    private int m_nId;
    private string m_Title;
    private string m_Content;
    /// <summary>
    /// Filled only by ReadMemory appending, so each instance should be read once; Initialize
    /// creates a fresh instance per row.
    /// </summary>
    private List<Int2> m_arrayattachments = new List<Int2>();
    private string m_SenderName;
    private int m_nStoreDays;
    private int m_nisReadedDelete;
    
    public QH_Data_Mail()
    {
    }

    /// <summary>
    /// ID and Id both return m_nId, which keys the table's dictionary.
    /// </summary>
    public int ID
    {
        get { return m_nId; }
    }

	public int Id
    {
        get { return m_nId; }
    }
    
	public string Title
    {
        get { return m_Title; }
    }
    
	public string Content
    {
        get { return m_Content; }
    }
    
	public List<Int2> attachments
    {
        get{ return m_arrayattachments;}
    }
    
	public string SenderName
    {
        get { return m_SenderName; }
    }
    
	public int StoreDays
    {
        get { return m_nStoreDays; }
    }
    
	public int isReadedDelete
    {
        get { return m_nisReadedDelete; }
    }
    
    public void ReadMemory(BinaryReader reader)
    {
        m_nId = reader.ReadInt32();
        m_Title = RuntimeCommon.ReadString(reader);
		m_Content = RuntimeCommon.ReadString(reader);
        // attachments sit between Content and SenderName as an Int32 count followed by that many
        // pairs. SenderName is found only after the loop consumes count × 8 bytes; a count of 3
        // skips 24 bytes.
        int arraynum;
        arraynum = reader.ReadInt32();
		for(int arrayindex = 0; arrayindex < arraynum; arrayindex++)
		{
			m_arrayattachments.Add(new Int2(reader.ReadInt32(),reader.ReadInt32()));
		}
		m_SenderName = RuntimeCommon.ReadString(reader);
		// StoreDays and isReadedDelete are plain Int32 values read after SenderName and end the
		// row.
		m_nStoreDays = reader.ReadInt32();
		m_nisReadedDelete = reader.ReadInt32();
	}
}
public class QH_Table_Mail : QH_Table_Base
{
    /// <summary>
    /// Compared verbatim with the header version; any mismatch throws in both CheckVersion and
    /// Initialize.
    /// </summary>
    private const string FILE_MD5_CODE = "315D1E2690F24D36E7384E3E6FD53480";
    private string fileName = string.Empty;
    //----------- data ------------
    private QHDictionary<int, QH_Data_Mail> m_dataArray = new QHDictionary<int, QH_Data_Mail>();

    public QH_Table_Mail(string fileName)
    {
        this.fileName = fileName;

    }

    /// <summary>
    /// Reads just the header, leaving m_dataArray untouched.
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
        // m_dataArray is replaced only after every row has loaded, so a throw below leaves it in
        // its cleared state.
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
		Dictionary<int, QH_Data_Mail> tempArray = new Dictionary<int, QH_Data_Mail>();        

		// Consumes the index pairs so the reader reaches the first mail row.
		for (int i = 0; i < nIndex; i++) {
			keys[i] = reader.ReadInt32();
			valueIndex[i] = reader.ReadInt32();
		}
		for (int i = 0; i < nElement; i++) {
			QH_Data_Mail temp = new QH_Data_Mail ();
			temp.ReadMemory (reader);

			// A repeated ID throws with the file name and ID, ending the load.
			if (tempArray.ContainsKey (temp.ID)) {

				throw new Exception("文件" + fileName + "有重复项 ID : " + temp.ID);

			} else {
				
				tempArray.Add (temp.ID, temp);
			}
		}
        m_dataArray = new QHDictionary<int,QH_Data_Mail>(tempArray);
	}
//-----------------------------------------------------------
    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }
    
    /// <summary>
    /// Returns null when no row has this ID.
    /// </summary>
    public QH_Data_Mail GetElement(int ID)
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
    /// Returns the stored dictionary itself, not a copy of its contents.
    /// </summary>
    public QHDictionary<int, QH_Data_Mail> Datas()
    {
        return m_dataArray;
    }
}
