/*
 * Loads a table keyed by a level number, where each row holds six variable-length lists of integer
 * pairs, from a binary buffer fetched by file name. QH_Table_MagicEquipment validates the header
 * version and skips the index pairs. It then gives each new QH_Data_MagicEquipment the shared
 * reader. Each list in a row is stored as a count followed by that many pairs, so row sizes differ
 * and must be read sequentially. Lookups by level work once Initialize has built the dictionary.
 */
using System;
using System.IO;
using System.Collections.Generic;
using AlleFen;

public class QH_Data_MagicEquipment : QH_Data_Base
{
    private int m_nlevel;
    /// <summary>
    /// Each list is created with the object and only appended to by ReadMemory, so an instance must
    /// be read once. Initialize builds a new instance for every row.
    /// </summary>
    private List<Int2> m_arrayMagicEquipment1 = new List<Int2>();
    private List<Int2> m_arrayMagicEquipment2 = new List<Int2>();
    private List<Int2> m_arrayMagicEquipment3 = new List<Int2>();
    private List<Int2> m_arrayMagicEquipment4 = new List<Int2>();
    private List<Int2> m_arrayMagicEquipment5 = new List<Int2>();
    private List<Int2> m_arraycost = new List<Int2>();
    
    public QH_Data_MagicEquipment()
    {
    }

    /// <summary>
    /// ID returns the level, so the table's dictionary is keyed by level, and two rows with the
    /// same level make Initialize throw.
    /// </summary>
    public int ID
    {
        get { return m_nlevel; }
    }

	public int level
    {
        get { return m_nlevel; }
    }
    
	public List<Int2> MagicEquipment1
    {
        get{ return m_arrayMagicEquipment1;}
    }
    
	public List<Int2> MagicEquipment2
    {
        get{ return m_arrayMagicEquipment2;}
    }
    
	public List<Int2> MagicEquipment3
    {
        get{ return m_arrayMagicEquipment3;}
    }
    
	public List<Int2> MagicEquipment4
    {
        get{ return m_arrayMagicEquipment4;}
    }
    
	public List<Int2> MagicEquipment5
    {
        get{ return m_arrayMagicEquipment5;}
    }
    
	public List<Int2> cost
    {
        get{ return m_arraycost;}
    }
    
    public void ReadMemory(BinaryReader reader)
    {
        m_nlevel = reader.ReadInt32();
        // Every list is an Int32 count followed by that many pairs. A count of 2 consumes 4 + 2 ×
        // 8 = 20 bytes; a count of 0 or less reads no pairs and leaves the list empty.
        int arraynum;
        arraynum = reader.ReadInt32();
		for(int arrayindex = 0; arrayindex < arraynum; arrayindex++)
		{
			m_arrayMagicEquipment1.Add(new Int2(reader.ReadInt32(),reader.ReadInt32()));
		}
        // The lists are read in fixed order, MagicEquipment1 to 5 and then cost; each count is
        // read only after the previous list's pairs are consumed.
        arraynum = reader.ReadInt32();
		for(int arrayindex = 0; arrayindex < arraynum; arrayindex++)
		{
			m_arrayMagicEquipment2.Add(new Int2(reader.ReadInt32(),reader.ReadInt32()));
		}
        arraynum = reader.ReadInt32();
		for(int arrayindex = 0; arrayindex < arraynum; arrayindex++)
		{
			m_arrayMagicEquipment3.Add(new Int2(reader.ReadInt32(),reader.ReadInt32()));
		}
        arraynum = reader.ReadInt32();
		for(int arrayindex = 0; arrayindex < arraynum; arrayindex++)
		{
			m_arrayMagicEquipment4.Add(new Int2(reader.ReadInt32(),reader.ReadInt32()));
		}
        arraynum = reader.ReadInt32();
		for(int arrayindex = 0; arrayindex < arraynum; arrayindex++)
		{
			m_arrayMagicEquipment5.Add(new Int2(reader.ReadInt32(),reader.ReadInt32()));
		}
        arraynum = reader.ReadInt32();
		for(int arrayindex = 0; arrayindex < arraynum; arrayindex++)
		{
			// cost is the last field of a row, so after this loop the reader sits at the next
			// row's level integer.
			m_arraycost.Add(new Int2(reader.ReadInt32(),reader.ReadInt32()));
		}
	}
}
public class QH_Table_MagicEquipment : QH_Table_Base
{
    /// <summary>
    /// Must match the header's version string exactly, or loading throws before any row is read.
    /// </summary>
    private const string FILE_MD5_CODE = "B8BC3DF9C54FCD3117DC280D2063BE31";
    private string fileName = string.Empty;
    //----------- data ------------
    private QHDictionary<int, QH_Data_MagicEquipment> m_dataArray = new QHDictionary<int, QH_Data_MagicEquipment>();

    public QH_Table_MagicEquipment(string fileName)
    {
        this.fileName = fileName;

    }

    /// <summary>
    /// Checks only the header and version, without building rows.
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
        // m_dataArray is replaced only at the end, so a throw below leaves it in its cleared
        // state.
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
		Dictionary<int, QH_Data_MagicEquipment> tempArray = new Dictionary<int, QH_Data_MagicEquipment>();        

		// Consumes nIndex pairs of Int32 so the variable-length rows below start at the right
		// offset.
		for (int i = 0; i < nIndex; i++) {
			keys[i] = reader.ReadInt32();
			valueIndex[i] = reader.ReadInt32();
		}
		// Because rows vary in length, this loop cannot skip or reorder rows; each ReadMemory must
		// finish before the next row's level can be read.
		for (int i = 0; i < nElement; i++) {
			QH_Data_MagicEquipment temp = new QH_Data_MagicEquipment ();
			temp.ReadMemory (reader);

			if (tempArray.ContainsKey (temp.ID)) {

				throw new Exception("文件" + fileName + "有重复项 ID : " + temp.ID);

			} else {
				
				tempArray.Add (temp.ID, temp);
			}
		}
        m_dataArray = new QHDictionary<int,QH_Data_MagicEquipment>(tempArray);
	}
//-----------------------------------------------------------
    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }
    
    /// <summary>
    /// Takes a level value; unknown levels give null rather than an exception.
    /// </summary>
    public QH_Data_MagicEquipment GetElement(int ID)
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
    /// Returns the stored dictionary itself, so changes made through it affect later lookups.
    /// </summary>
    public QHDictionary<int, QH_Data_MagicEquipment> Datas()
    {
        return m_dataArray;
    }
}
