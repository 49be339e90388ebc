/*
 * Loads an ID-keyed table whose rows are fixed-size records: an ID, two integer pairs, a mail ID
 * and twelve integer triples, read from a binary buffer fetched by file name. QH_Table_LuckChance
 * checks the header's version string against its constant and skips the index pairs. It then
 * creates one QH_Data_LuckChance per row and lets it consume its fields from the shared reader.
 * Duplicate IDs abort loading. Contains, GetElement, Count and Datas read the dictionary that
 * Initialize builds, so Initialize must run first.
 */
using System;
using System.IO;
using System.Collections.Generic;
using AlleFen;

public class QH_Data_LuckChance : QH_Data_Base
{
    private int m_nId;
    private Int2 m_n2Expend;
    private Int2 m_n2Extra;
    private int m_nmailID;
    private Int3 m_n3reward1;
    private Int3 m_n3reward2;
    private Int3 m_n3reward3;
    private Int3 m_n3reward4;
    private Int3 m_n3reward5;
    private Int3 m_n3reward6;
    private Int3 m_n3reward7;
    private Int3 m_n3reward8;
    private Int3 m_n3reward9;
    private Int3 m_n3reward10;
    private Int3 m_n3reward11;
    private Int3 m_n3reward12;
    
    public QH_Data_LuckChance()
    {
    }

    /// <summary>
    /// ID and Id both return m_nId; ID is what Initialize uses as the dictionary key.
    /// </summary>
    public int ID
    {
        get { return m_nId; }
    }

	public int Id
    {
        get { return m_nId; }
    }
    
	public Int2 Expend
    {
        get { return m_n2Expend;}
    }
    
	public Int2 Extra
    {
        get { return m_n2Extra;}
    }
    
	public int mailID
    {
        get { return m_nmailID; }
    }
    
	public Int3 reward1
    {
        get { return m_n3reward1;}
    }
    
	public Int3 reward2
    {
        get { return m_n3reward2;}
    }
    
	public Int3 reward3
    {
        get { return m_n3reward3;}
    }
    
	public Int3 reward4
    {
        get { return m_n3reward4;}
    }
    
	public Int3 reward5
    {
        get { return m_n3reward5;}
    }
    
	public Int3 reward6
    {
        get { return m_n3reward6;}
    }
    
	public Int3 reward7
    {
        get { return m_n3reward7;}
    }
    
	public Int3 reward8
    {
        get { return m_n3reward8;}
    }
    
	public Int3 reward9
    {
        get { return m_n3reward9;}
    }
    
	public Int3 reward10
    {
        get { return m_n3reward10;}
    }
    
	public Int3 reward11
    {
        get { return m_n3reward11;}
    }
    
	public Int3 reward12
    {
        get { return m_n3reward12;}
    }
    
    public void ReadMemory(BinaryReader reader)
    {
        // Each row is a fixed 168 bytes: 4 for the ID, 8 for each of the two Int2 values (16), 4
        // for mailID, and 12 for each of the twelve Int3 triples (144). 4 + 16 + 4 + 144 = 168.
        m_nId = reader.ReadInt32();
        // C# evaluates constructor arguments left to right, so the first ReadInt32 fills the first
        // Int2 component and the second fills the next.
        m_n2Expend = new Int2(reader.ReadInt32(),reader.ReadInt32());
		m_n2Extra = new Int2(reader.ReadInt32(),reader.ReadInt32());
		m_nmailID = reader.ReadInt32();
		// reward1 through reward12 are read strictly in numbered order; swapping any two lines
		// would assign the file's triples to the wrong properties.
		m_n3reward1 = new Int3(reader.ReadInt32(),reader.ReadInt32(),reader.ReadInt32());
		m_n3reward2 = new Int3(reader.ReadInt32(),reader.ReadInt32(),reader.ReadInt32());
		m_n3reward3 = new Int3(reader.ReadInt32(),reader.ReadInt32(),reader.ReadInt32());
		m_n3reward4 = new Int3(reader.ReadInt32(),reader.ReadInt32(),reader.ReadInt32());
		m_n3reward5 = new Int3(reader.ReadInt32(),reader.ReadInt32(),reader.ReadInt32());
		m_n3reward6 = new Int3(reader.ReadInt32(),reader.ReadInt32(),reader.ReadInt32());
		m_n3reward7 = new Int3(reader.ReadInt32(),reader.ReadInt32(),reader.ReadInt32());
		m_n3reward8 = new Int3(reader.ReadInt32(),reader.ReadInt32(),reader.ReadInt32());
		m_n3reward9 = new Int3(reader.ReadInt32(),reader.ReadInt32(),reader.ReadInt32());
		m_n3reward10 = new Int3(reader.ReadInt32(),reader.ReadInt32(),reader.ReadInt32());
		m_n3reward11 = new Int3(reader.ReadInt32(),reader.ReadInt32(),reader.ReadInt32());
		m_n3reward12 = new Int3(reader.ReadInt32(),reader.ReadInt32(),reader.ReadInt32());

	}
}
public class QH_Table_LuckChance : QH_Table_Base
{
    /// <summary>
    /// Compared verbatim with the header's version string by both CheckVersion and Initialize.
    /// </summary>
    private const string FILE_MD5_CODE = "C8065A1B4AD16009FD60407FC879E291";
    private string fileName = string.Empty;
    //----------- data ------------
    private QHDictionary<int, QH_Data_LuckChance> m_dataArray = new QHDictionary<int, QH_Data_LuckChance>();

    public QH_Table_LuckChance(string fileName)
    {
        this.fileName = fileName;

    }

    /// <summary>
    /// Stops after the version string, so no row is parsed and m_dataArray is left untouched.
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
        // Cleared before anything is read, and replaced only after the last row, so a version or
        // duplicate failure leaves it in its cleared state.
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
		Dictionary<int, QH_Data_LuckChance> tempArray = new Dictionary<int, QH_Data_LuckChance>();        

		// Reading nIndex pairs moves the reader past the index block. For example, nIndex = 10
		// skips 80 bytes before the first 168-byte row.
		for (int i = 0; i < nIndex; i++) {
			keys[i] = reader.ReadInt32();
			valueIndex[i] = reader.ReadInt32();
		}
		// Each ReadMemory call consumes one whole row; nElement = 5 reads 5 × 168 = 840 bytes
		// after the index block.
		for (int i = 0; i < nElement; i++) {
			QH_Data_LuckChance temp = new QH_Data_LuckChance ();
			temp.ReadMemory (reader);

			// A repeated ID throws with the file name and ID, stopping the load before m_dataArray
			// is reassigned.
			if (tempArray.ContainsKey (temp.ID)) {

				throw new Exception("文件" + fileName + "有重复项 ID : " + temp.ID);

			} else {
				
				tempArray.Add (temp.ID, temp);
			}
		}
        m_dataArray = new QHDictionary<int,QH_Data_LuckChance>(tempArray);
	}
//-----------------------------------------------------------
    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }
    
    /// <summary>
    /// Returns null when the ID is absent, so callers need a null check or a prior Contains call.
    /// </summary>
    public QH_Data_LuckChance GetElement(int ID)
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
    /// Returns the stored dictionary itself, so changes a caller makes to it show up in later
    /// Contains and GetElement calls.
    /// </summary>
    public QHDictionary<int, QH_Data_LuckChance> Datas()
    {
        return m_dataArray;
    }
}
