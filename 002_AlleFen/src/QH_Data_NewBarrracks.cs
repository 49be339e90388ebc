/*
 * Loads a configuration table from a packed binary resource and serves its rows by integer ID.
 * QH_Table_NewBarrracks gets the bytes from RuntimeCommon.GetZipBuffer and reads a header of two
 * int32 counts and a checksum string. It rejects the file unless the checksum equals
 * FILE_MD5_CODE, reads past an index of int32 pairs, then has a new QH_Data_NewBarrracks read each
 * record with ReadMemory. All records come from one shared BinaryReader in sequence, so each
 * ReadMemory must consume exactly its own bytes for the next record to start in the right place.
 * Rows become available only after Initialize succeeds.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.IO;
using AlleFen;
using strTab = System.Collections.Generic.Dictionary<int, QH_Data_NewBarrracks>;

#pragma warning disable 219

/// <summary>
/// One row of the table. Its fields are assigned only inside ReadMemory and exposed through
/// get-only properties. The list properties return the backing List instances themselves, so a
/// caller that changes such a list changes the row.
/// </summary>
public class QH_Data_NewBarrracks : QH_Data_Base
{
    private int    m_nId;
    private string  m_NameKey;
    private string  m_DescriptionKey;
    private int    m_nType;
    private string  m_Restrain;
    private string  m_Photo;
    private string  m_TypeIcon;
    private string  m_Head;
    private string  m_Model;
    private Float3  m_f3ModelScale;
    private string  m_SoundDeath;
    private string  m_UpdateNeedResource;
    private int    m_nNeedSkillPoint;
    /// <summary>
    /// Each entry comes from two int32 values read in order. The list starts empty and only
    /// ReadMemory appends to it.
    /// </summary>
    private List<Int2>  m_arrayAddSoliderLevel = new List<Int2>();
    private List<int>  m_arrayAttackList = new List<int>();
    private List<int>  m_arraySkillList = new List<int>();
    /// <summary>
    /// The attributes from m_Might through m_ExSkillDef are kept as the strings read from the file;
    /// this class does no parsing or conversion on them.
    /// </summary>
    private string  m_Might;
    private string  m_Leadership;
    private string  m_Wisdom;
    private string  m_MaxMp;
    private string  m_MaxHp;
    private string  m_PhyAtk;
    private string  m_MagAtk;
    private string  m_PhyDef;
    private string  m_MagDef;
    private string  m_PhyCri;
    private string  m_MagCri;
    private string  m_PhyPierce;
    private string  m_MagPierce;
    private string  m_HpSteal;
    private string  m_Hit;
    private string  m_Dodge;
    private string  m_ExSkillDam;
    private string  m_ExSkillDef;
    private List<int>  m_arrayAttackOrder = new List<int>();
    private List<Int2>  m_arrayGridCost = new List<Int2>();
    private float    m_fAttackRange;
    private string    m_AtkSpd;
    private string    m_MoveSpd;
    private float    m_fAIRange;
    
    /// <summary>
    /// ID and Id both return m_nId; the table keys its dictionary on ID.
    /// </summary>
    public int ID
    {
         get { return m_nId; }
    }
    public int Id
    {
         get { return m_nId; }
    }
    public string NameKey
    {
         get { return m_NameKey; }
    }
    public string DescriptionKey
    {
         get { return m_DescriptionKey; }
    }
    public int Type
    {
         get { return m_nType; }
    }
    public string Restrain
    {
         get { return m_Restrain; }
    }
    public string Photo
    {
         get { return m_Photo; }
    }
    public string TypeIcon
    {
         get { return m_TypeIcon; }
    }
    public string Head
    {
         get { return m_Head; }
    }
    public string Model
    {
         get { return m_Model; }
    }
    public Float3 ModelScale
    {
         get { return m_f3ModelScale; }
    }
    public string SoundDeath
    {
         get { return m_SoundDeath; }
    }
    public string UpdateNeedResource
    {
         get { return m_UpdateNeedResource; }
    }
    public int NeedSkillPoint
    {
         get { return m_nNeedSkillPoint; }
    }
    public List<Int2> AddSoliderLevel
    {
         get { return m_arrayAddSoliderLevel; }
    }
    public List<int> AttackList
    {
         get { return m_arrayAttackList; }
    }
    public List<int> SkillList
    {
         get { return m_arraySkillList; }
    }
    public string Might
    {
         get { return m_Might; }
    }
    public string Leadership
    {
         get { return m_Leadership; }
    }
    public string Wisdom
    {
         get { return m_Wisdom; }
    }
    public string MaxMp
    {
         get { return m_MaxMp; }
    }
    public string MaxHp
    {
         get { return m_MaxHp; }
    }
    public string PhyAtk
    {
         get { return m_PhyAtk; }
    }
    public string MagAtk
    {
         get { return m_MagAtk; }
    }
    public string PhyDef
    {
         get { return m_PhyDef; }
    }
    public string MagDef
    {
         get { return m_MagDef; }
    }
    public string PhyCri
    {
         get { return m_PhyCri; }
    }
    public string MagCri
    {
         get { return m_MagCri; }
    }
    public string PhyPierce
    {
         get { return m_PhyPierce; }
    }
    public string MagPierce
    {
         get { return m_MagPierce; }
    }
    public string HpSteal
    {
         get { return m_HpSteal; }
    }
    public string Hit
    {
         get { return m_Hit; }
    }
    public string Dodge
    {
         get { return m_Dodge; }
    }
    public string ExSkillDam
    {
         get { return m_ExSkillDam; }
    }
    public string ExSkillDef
    {
         get { return m_ExSkillDef; }
    }
    public List<int> AttackOrder
    {
         get { return m_arrayAttackOrder; }
    }
    public List<Int2> GridCost
    {
         get { return m_arrayGridCost; }
    }
    public float AttackRange
    {
         get { return m_fAttackRange; }
    }
    public string AtkSpd
    {
         get { return m_AtkSpd; }
    }
    public string MoveSpd
    {
         get { return m_MoveSpd; }
    }
    public float AIRange
    {
         get { return m_fAIRange; }
    }
    /// <summary>
    /// The order of reads here is the record layout. Reordering, adding or removing a read shifts
    /// every later field and every following record. Strings are read through
    /// RuntimeCommon.ReadString, so their byte length depends on that method. The lists are
    /// appended to without being cleared; Initialize creates a fresh instance for each record.
    /// </summary>
    public void ReadMemory(BinaryReader reader)
    {
        m_nId = reader.ReadInt32();
        m_NameKey = RuntimeCommon.ReadString(reader);
        m_DescriptionKey = RuntimeCommon.ReadString(reader);
        m_nType = reader.ReadInt32();
        m_Restrain = RuntimeCommon.ReadString(reader);
        m_Photo = RuntimeCommon.ReadString(reader);
        m_TypeIcon = RuntimeCommon.ReadString(reader);
        m_Head = RuntimeCommon.ReadString(reader);
        m_Model = RuntimeCommon.ReadString(reader);
        // Reads three float32 values (12 bytes) and passes them as the Float3 components in
        // argument order.
        m_f3ModelScale = new Float3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
        m_SoundDeath = RuntimeCommon.ReadString(reader);
        m_UpdateNeedResource = RuntimeCommon.ReadString(reader);
        m_nNeedSkillPoint = reader.ReadInt32();
        // Each list is length-prefixed: an int32 count, then that many entries. A count of 2 here
        // is followed by four int32 values, so the list takes 4 + 2 × 8 = 20 bytes. A count of 0
        // leaves the list empty and reads nothing more.
        int listaddsoliderlevelCount = reader.ReadInt32();
        for (int i=0;i<listaddsoliderlevelCount;++i)
        {
            Int2 objaddsoliderlevel = new Int2(reader.ReadInt32(), reader.ReadInt32());
            m_arrayAddSoliderLevel.Add(objaddsoliderlevel);
        }
        int listattacklistCount = reader.ReadInt32();
        for (int i=0;i<listattacklistCount;++i)
        {
            int objattacklist = reader.ReadInt32();
            m_arrayAttackList.Add(objattacklist);
        }
        int listskilllistCount = reader.ReadInt32();
        for (int i=0;i<listskilllistCount;++i)
        {
            int objskilllist = reader.ReadInt32();
            m_arraySkillList.Add(objskilllist);
        }
        m_Might = RuntimeCommon.ReadString(reader);
        m_Leadership = RuntimeCommon.ReadString(reader);
        m_Wisdom = RuntimeCommon.ReadString(reader);
        m_MaxMp = RuntimeCommon.ReadString(reader);
        m_MaxHp = RuntimeCommon.ReadString(reader);
        m_PhyAtk = RuntimeCommon.ReadString(reader);
        m_MagAtk = RuntimeCommon.ReadString(reader);
        m_PhyDef = RuntimeCommon.ReadString(reader);
        m_MagDef = RuntimeCommon.ReadString(reader);
        m_PhyCri = RuntimeCommon.ReadString(reader);
        m_MagCri = RuntimeCommon.ReadString(reader);
        m_PhyPierce = RuntimeCommon.ReadString(reader);
        m_MagPierce = RuntimeCommon.ReadString(reader);
        m_HpSteal = RuntimeCommon.ReadString(reader);
        m_Hit = RuntimeCommon.ReadString(reader);
        m_Dodge = RuntimeCommon.ReadString(reader);
        m_ExSkillDam = RuntimeCommon.ReadString(reader);
        m_ExSkillDef = RuntimeCommon.ReadString(reader);
        int listattackorderCount = reader.ReadInt32();
        for (int i=0;i<listattackorderCount;++i)
        {
            int objattackorder = reader.ReadInt32();
            m_arrayAttackOrder.Add(objattackorder);
        }
        int listgridcostCount = reader.ReadInt32();
        for (int i=0;i<listgridcostCount;++i)
        {
            Int2 objgridcost = new Int2(reader.ReadInt32(), reader.ReadInt32());
            m_arrayGridCost.Add(objgridcost);
        }
        // AttackRange and AIRange are read as float32 values, while the two speeds between them
        // are strings.
        m_fAttackRange = reader.ReadSingle();
        m_AtkSpd = RuntimeCommon.ReadString(reader);
        m_MoveSpd = RuntimeCommon.ReadString(reader);
        m_fAIRange = reader.ReadSingle();
    }
}


/// <summary>
/// Owns the ID-keyed rows loaded from the file named at construction. CheckVersion only validates
/// the header; Initialize validates it again and then loads the rows.
/// </summary>
public class QH_Table_NewBarrracks : QH_Table_Base
{
    /// <summary>
    /// Compared with the checksum string stored in the file header. A mismatch is rejected before
    /// any record is parsed.
    /// </summary>
    private const string FILE_MD5_CODE = "A368D3BA652F13CF50AC535E3C2A7C98";
    
    private string fileName = string.Empty;
    /// <summary>
    /// Starts as an empty QHDictionary and is replaced as a whole at the end of a successful
    /// Initialize.
    /// </summary>
    private QHDictionary<int, QH_Data_NewBarrracks> m_dataArray = new QHDictionary<int, QH_Data_NewBarrracks>();

    public QH_Table_NewBarrracks(string fileName)
    {
        this.fileName = fileName;
    }
    
    /// <summary>
    /// Reads the two counts only to move the reader to the checksum string. Returns normally when
    /// the checksum matches and throws otherwise, naming the file.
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
        // Clearing happens before anything can throw, so a checksum mismatch or a duplicate ID
        // leaves the table empty. A dictionary handed out earlier by Datas() is this same instance
        // and is emptied too; the new rows go into a fresh instance.
        m_dataArray.Clear();
        byte[] buffer = RuntimeCommon.GetZipBuffer(fileName);
        MemoryStream stream = new MemoryStream(buffer);
        BinaryReader reader = new BinaryReader(stream);
        // col is the number of records parsed below. rowCount is the number of int32 pairs in the
        // index between the header and the records.
        int col = reader.ReadInt32();
        int rowCount = reader.ReadInt32();
        string md5Code = RuntimeCommon.ReadString(reader);
        if (md5Code != FILE_MD5_CODE)
        {
            throw new Exception("文件" + fileName + "版本验证失败");
        }
        int[] fieldSize = new int[rowCount];
        int[] offsetSize = new int[rowCount];
        Dictionary<int, QH_Data_NewBarrracks> tempDictionary = new Dictionary<int, QH_Data_NewBarrracks>();
        // Reading these pairs moves the reader past the index. With rowCount 3, 24 bytes are
        // consumed and the first record starts right after them.
        for (int i=0;i<rowCount;++i)
        {
            fieldSize[i] = reader.ReadInt32();
            offsetSize[i] = reader.ReadInt32();
        }
        for (int i=0;i<col;++i)
        {
            QH_Data_NewBarrracks data = new QH_Data_NewBarrracks();
            data.ReadMemory(reader);
            
            // A repeated ID aborts the whole load with an exception naming the file and the ID.
            // Nothing loaded so far survives, because tempDictionary is dropped and m_dataArray
            // was already cleared.
            if (tempDictionary.ContainsKey(data.ID))
            {
                throw new Exception("文件"+ fileName + "有重复项 ID : " + data.ID);
            }
            tempDictionary.Add(data.ID,data);
        }
        // Reached only when every record loaded without error; all rows become visible in this one
        // assignment.
        m_dataArray = new QHDictionary<int,QH_Data_NewBarrracks>(tempDictionary);
    }
    
    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }
    
    /// <summary>
    /// Returns null for an unknown ID instead of throwing, so callers check the result or call
    /// Contains first.
    /// </summary>
    public QH_Data_NewBarrracks GetElement(int ID)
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
    /// Returns the table's own dictionary instance, not a snapshot.
    /// </summary>
    public QHDictionary<int,QH_Data_NewBarrracks> Datas()
    {
        return m_dataArray;
    }
}
