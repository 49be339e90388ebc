/*
 * Loads a table of step records from a packed binary resource and keys them by ID. Each record
 * mixes int32 values, strings, Int2 pairs and Float2/Float3 vectors. QH_Table_NewPlayerGuide
 * validates the header checksum, reads past the row index, then has a new QH_Data_NewPlayerGuide
 * read each record in turn from the shared reader. Rows are available only after Initialize
 * succeeds; an unknown ID looks up as null.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.IO;
using AlleFen;
using strTab = System.Collections.Generic.Dictionary<int, QH_Data_NewPlayerGuide>;

#pragma warning disable 219

/// <summary>
/// One step record. Its fields are assigned only in ReadMemory and exposed through get-only
/// properties.
/// </summary>
public class QH_Data_NewPlayerGuide : QH_Data_Base
{
    private int    m_nId;
    private string  m_Desc;
    private string  m_Descripe;
    private int    m_nPlayerLevel;
    /// <summary>
    /// Each Int2 field consumes two int32 values, each Float2 field two float32 values, and each
    /// Float3 field three.
    /// </summary>
    private Int2    m_n2UIId;
    private Int2    m_n2BuildingLevel;
    private int    m_nEventId;
    private int    m_nSkipGuideEvent;
    private int    m_nMissionID;
    private string  m_MissionDesc;
    private float    m_fWaitTime;
    private string  m_GuideDesc;
    private Float3    m_f3GuideDescPos;
    private int    m_nGuidePeopleFoward;
    private int    m_nMaskType;
    private string  m_MaskParam;
    private Float2    m_f2MaskSize;
    private Float2    m_f2MaskOffset;
    private Float2    m_f2CameraPos;
    private int    m_nisKeyStep;
    private int    m_nNextGuideId;
    private int    m_nFingerFoward;
    
    public int ID
    {
         get { return m_nId; }
    }
    public int Id
    {
         get { return m_nId; }
    }
    public string Desc
    {
         get { return m_Desc; }
    }
    public string Descripe
    {
         get { return m_Descripe; }
    }
    public int PlayerLevel
    {
         get { return m_nPlayerLevel; }
    }
    public Int2 UIId
    {
         get { return m_n2UIId; }
    }
    public Int2 BuildingLevel
    {
         get { return m_n2BuildingLevel; }
    }
    public int EventId
    {
         get { return m_nEventId; }
    }
    public int SkipGuideEvent
    {
         get { return m_nSkipGuideEvent; }
    }
    public int MissionID
    {
         get { return m_nMissionID; }
    }
    public string MissionDesc
    {
         get { return m_MissionDesc; }
    }
    public float WaitTime
    {
         get { return m_fWaitTime; }
    }
    public string GuideDesc
    {
         get { return m_GuideDesc; }
    }
    public Float3 GuideDescPos
    {
         get { return m_f3GuideDescPos; }
    }
    public int GuidePeopleFoward
    {
         get { return m_nGuidePeopleFoward; }
    }
    public int MaskType
    {
         get { return m_nMaskType; }
    }
    public string MaskParam
    {
         get { return m_MaskParam; }
    }
    public Float2 MaskSize
    {
         get { return m_f2MaskSize; }
    }
    public Float2 MaskOffset
    {
         get { return m_f2MaskOffset; }
    }
    public Float2 CameraPos
    {
         get { return m_f2CameraPos; }
    }
    /// <summary>
    /// Returned as the raw int32 read from the file, not converted to bool.
    /// </summary>
    public int isKeyStep
    {
         get { return m_nisKeyStep; }
    }
    public int NextGuideId
    {
         get { return m_nNextGuideId; }
    }
    public int FingerFoward
    {
         get { return m_nFingerFoward; }
    }
    /// <summary>
    /// The fixed order of reads defines the record. The numeric parts total 14 int32 values and 10
    /// float32 values, which is 96 bytes. The five strings vary in length, so records differ in
    /// size and the next one starts wherever this one's last read ends.
    /// </summary>
    public void ReadMemory(BinaryReader reader)
    {
        m_nId = reader.ReadInt32();
        m_Desc = RuntimeCommon.ReadString(reader);
        m_Descripe = RuntimeCommon.ReadString(reader);
        m_nPlayerLevel = reader.ReadInt32();
        // Two int32 values become the Int2 components in argument order, and the same applies to
        // the next line.
        m_n2UIId = new Int2(reader.ReadInt32(), reader.ReadInt32());
        m_n2BuildingLevel = new Int2(reader.ReadInt32(), reader.ReadInt32());
        m_nEventId = reader.ReadInt32();
        m_nSkipGuideEvent = reader.ReadInt32();
        m_nMissionID = reader.ReadInt32();
        m_MissionDesc = RuntimeCommon.ReadString(reader);
        m_fWaitTime = reader.ReadSingle();
        m_GuideDesc = RuntimeCommon.ReadString(reader);
        // Three float32 values (12 bytes) become the Float3 components in argument order.
        m_f3GuideDescPos = new Float3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
        m_nGuidePeopleFoward = reader.ReadInt32();
        m_nMaskType = reader.ReadInt32();
        m_MaskParam = RuntimeCommon.ReadString(reader);
        // These three Float2 reads consume six float32 values (24 bytes) back to back.
        m_f2MaskSize = new Float2(reader.ReadSingle(), reader.ReadSingle());
        m_f2MaskOffset = new Float2(reader.ReadSingle(), reader.ReadSingle());
        m_f2CameraPos = new Float2(reader.ReadSingle(), reader.ReadSingle());
        m_nisKeyStep = reader.ReadInt32();
        m_nNextGuideId = reader.ReadInt32();
        m_nFingerFoward = reader.ReadInt32();
    }
}


/// <summary>
/// Holds the step records by ID; CheckVersion validates the header only, while Initialize validates
/// it and loads the records.
/// </summary>
public class QH_Table_NewPlayerGuide : QH_Table_Base
{
    private const string FILE_MD5_CODE = "B3EDC0A0FFCB06216028E7D273C53EB6";
    
    private string fileName = string.Empty;
    private QHDictionary<int, QH_Data_NewPlayerGuide> m_dataArray = new QHDictionary<int, QH_Data_NewPlayerGuide>();

    public QH_Table_NewPlayerGuide(string fileName)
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
        // Cleared first, so a failed load leaves the table empty, including any instance handed
        // out earlier by Datas().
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
        Dictionary<int, QH_Data_NewPlayerGuide> tempDictionary = new Dictionary<int, QH_Data_NewPlayerGuide>();
        // Moves the reader past rowCount index pairs, 8 bytes each, so it reaches the first
        // record.
        for (int i=0;i<rowCount;++i)
        {
            fieldSize[i] = reader.ReadInt32();
            offsetSize[i] = reader.ReadInt32();
        }
        for (int i=0;i<col;++i)
        {
            QH_Data_NewPlayerGuide data = new QH_Data_NewPlayerGuide();
            data.ReadMemory(reader);
            
            // A repeated ID aborts the load with an exception naming the file and the ID.
            if (tempDictionary.ContainsKey(data.ID))
            {
                throw new Exception("文件"+ fileName + "有重复项 ID : " + data.ID);
            }
            tempDictionary.Add(data.ID,data);
        }
        m_dataArray = new QHDictionary<int,QH_Data_NewPlayerGuide>(tempDictionary);
    }
    
    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }
    
    /// <summary>
    /// Returns null when the ID is absent rather than throwing.
    /// </summary>
    public QH_Data_NewPlayerGuide GetElement(int ID)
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
    /// Returns the live dictionary, which a later Initialize clears before assigning a replacement.
    /// </summary>
    public QHDictionary<int,QH_Data_NewPlayerGuide> Datas()
    {
        return m_dataArray;
    }
}
