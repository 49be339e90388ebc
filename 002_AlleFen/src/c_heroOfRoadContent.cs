/*
 * Defines a content row and its table. The row holds an ID, a type, five display strings, an open
 * flag, a level limit, energy, cooldown and experience, followed by lists and a few trailing
 * scalars. ReadMemory decodes all of these in one strict sequence, and each list is stored as an
 * int count followed by that many items. The table class loads these rows from a named file
 * buffer, checks the header hash against FILE_MD5_CODE, indexes the rows by ID and rejects
 * duplicates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AlleFen;
using ProtoBuf;

//冒险之路挑战内容英雄

public class QH_Data_HeroOfRoad_Content : QH_Data_Base
{
    private int m_nId;
    private int m_nType;
    private string m_FuncName;
    private string m_FuncDes;
    private string m_SurplusTimeDes;
    private string m_FuncOpenIcon;
    private string m_FuncCloseIcon;
    private int m_nIsOpen;
    private int m_nLevelLimit;
    private int m_nEnergy;
    private int m_nCd;
    private int m_nExp;

    /// <summary>
    /// List fields are created empty at construction and filled only by ReadMemory's Add calls, so
    /// a second ReadMemory on the same object appends to them instead of replacing them.
    /// </summary>
    private List<Int2> m_arrayLevel_limit = new List<Int2>();
    private List<string> m_arrayHardDes = new List<string>();
    private List<int> m_arrayHard_Level = new List<int>();

    private int m_nFightTimes;
    private List<string> m_arrayopenBgList = new List<string>();
    private List<string> m_arraycloseBgList = new List<string>();
    private List<string> m_arraytabName = new List<string>();
    private string m_hint;
    private List<string> m_arraydropTitle = new List<string>();
    private int m_nBattleSceneId;

    public QH_Data_HeroOfRoad_Content()
    {
    }

    public int ID
    {
        get { return m_nId; }
    }

    public int Id
    {
        get { return m_nId; }
    }

    public int Type
    {
        get { return m_nType; }
    }

    public string FuncName
    {
        get { return m_FuncName; }
    }

    public string FuncDes
    {
        get { return m_FuncDes; }
    }

    public string SurplusTimeDes
    {
        get { return m_SurplusTimeDes; }
    }

    public string FuncOpenIcon
    {
        get { return m_FuncOpenIcon; }
    }

    public string FuncCloseIcon
    {
        get { return m_FuncCloseIcon; }
    }

    public int IsOpen
    {
        get { return m_nIsOpen; }
    }

    public int LevelLimit
    {
        get { return m_nLevelLimit; }
    }

    public int Energy
    {
        get { return m_nEnergy; }
    }

    public int Cd
    {
        get { return m_nCd; }
    }

    public int Exp
    {
        get { return m_nExp; }
    }

    public List<Int2> Level_limit
    {
		get { return m_arrayLevel_limit; }
	}

    public List<string> HardDes
    {
		get { return m_arrayHardDes; }
	}

    public List<int> Hard_Level
    {
		get { return m_arrayHard_Level; }
	}

    public int FightTimes
    {
        get { return m_nFightTimes; }
    }

    public List<string> openBgList
    {
		get { return m_arrayopenBgList; }
	}

    public List<string> closeBgList
    {
		get { return m_arraycloseBgList; }
	}

    public List<string> tabName
    {
		get { return m_arraytabName; }
	}

    public string hint
    {
        get { return m_hint; }
    }

    public List<string> dropTitle
    {
		get { return m_arraydropTitle; }
	}

    public int BattleSceneId
    {
        get { return m_nBattleSceneId; }
    }

    /// <summary>
    /// The sequence is fixed: twelve scalar fields come first, then the lists and scalars below,
    /// interleaved exactly as the file stores them.
    /// </summary>
    public void ReadMemory(BinaryReader reader)
    {
        m_nId = reader.ReadInt32();
        m_nType = reader.ReadInt32();
        m_FuncName = RuntimeCommon.ReadString(reader);
        m_FuncDes = RuntimeCommon.ReadString(reader);
        m_SurplusTimeDes = RuntimeCommon.ReadString(reader);
        m_FuncOpenIcon = RuntimeCommon.ReadString(reader);
        m_FuncCloseIcon = RuntimeCommon.ReadString(reader);
        m_nIsOpen = reader.ReadInt32();
        m_nLevelLimit = reader.ReadInt32();
        m_nEnergy = reader.ReadInt32();
        m_nCd = reader.ReadInt32();
        m_nExp = reader.ReadInt32();

        // Each Level_limit entry takes two consecutive ints into one Int2. C# evaluates the
        // arguments left to right, so the first int read becomes the first constructor argument. A
        // count of 2 consumes 4 + 16 = 20 bytes, including the count itself.
        int count = reader.ReadInt32();
        // A count of zero or less skips the loop and leaves the list empty.
        for(int i=0;i<count;i++)
        {
            m_arrayLevel_limit.Add(new Int2(reader.ReadInt32(),reader.ReadInt32()));
        }

        count = reader.ReadInt32();
        for(int i=0;i<count;i++)
        {
            m_arrayHardDes.Add(RuntimeCommon.ReadString(reader));
        }

        count = reader.ReadInt32();
        for(int i=0;i<count;i++)
        {
            m_arrayHard_Level.Add(reader.ReadInt32());
        }

        // FightTimes sits between the Hard_Level list and the background lists, so it must be read
        // at exactly this point.
        m_nFightTimes = reader.ReadInt32();

        count = reader.ReadInt32();
        for(int i=0;i<count;i++)
        {
            m_arrayopenBgList.Add(RuntimeCommon.ReadString(reader));
        }

        count = reader.ReadInt32();
        for(int i=0;i<count;i++)
        {
            m_arraycloseBgList.Add(RuntimeCommon.ReadString(reader));
        }

        count = reader.ReadInt32();
        for(int i=0;i<count;i++)
        {
            m_arraytabName.Add(RuntimeCommon.ReadString(reader));
        }

        // The hint is a single string between the tabName and dropTitle lists, not a list.
        m_hint = RuntimeCommon.ReadString(reader);

        count = reader.ReadInt32();
        for(int i=0;i<count;i++)
        {
            m_arraydropTitle.Add(RuntimeCommon.ReadString(reader));
        }

        // This is the last field of the record; the next record's ID begins at the following byte.
        m_nBattleSceneId = reader.ReadInt32();
    }
}
//配表 冒险之路挑战内容英雄

public class QH_Table_HeroOfRoad_Content : QH_Table_Base
{
    private const string FILE_MD5_CODE = "9944F4B139BC9C6DB25A9F2366616ACA";
    private string fileName = string.Empty;

    private QHDictionary<int, QH_Data_HeroOfRoad_Content> m_dataArray = new QHDictionary<int, QH_Data_HeroOfRoad_Content>();

    public QH_Table_HeroOfRoad_Content(string fileName)
    {
        this.fileName = fileName;
    }

    /// <summary>
    /// Throws when the hash string in the header differs from FILE_MD5_CODE. Nothing past the
    /// header is read, so record-level errors only surface in Initialize.
    /// </summary>
    public void CheckVersion()
    {
        byte[] buffer = RuntimeCommon.GetZipBuffer(this.fileName);
        MemoryStream ms = new MemoryStream(buffer);
        BinaryReader reader = new BinaryReader(ms);

        int nArraySize = reader.ReadInt32();
        int nActorSize = reader.ReadInt32();

        string fileMD5Code = RuntimeCommon.ReadString(reader);

        if (fileMD5Code != FILE_MD5_CODE)
        {
            throw new System.Exception("文件" + this.fileName + "版本验证失败");
        }
    }

    /// <summary>
    /// Records have variable length and the loop below reaches record n only by reading records 0
    /// to n-1, so a layout mismatch in one record corrupts all the records after it.
    /// </summary>
    public void Initialize()
    {
        m_dataArray.Clear();

        byte[] buffer = RuntimeCommon.GetZipBuffer(this.fileName);
        MemoryStream ms = new MemoryStream(buffer);
        BinaryReader reader = new BinaryReader(ms);

        int nArraySize = reader.ReadInt32();
        int nActorSize = reader.ReadInt32();

        string fileMD5Code = RuntimeCommon.ReadString(reader);

        if (fileMD5Code != FILE_MD5_CODE)
        {
            throw new System.Exception("文件" + this.fileName + "版本验证失败");
        }

        int[] listIndex = new int[nActorSize];
        int[] listSize = new int[nActorSize];

        Dictionary<int, QH_Data_HeroOfRoad_Content> dictionary = new Dictionary<int, QH_Data_HeroOfRoad_Content>();

        for (int i = 0; i < nActorSize; i++)
        {
            listIndex[i] = reader.ReadInt32();
            listSize[i] = reader.ReadInt32();
        }

        for (int i = 0; i < nArraySize; i++)
        {
            QH_Data_HeroOfRoad_Content data = new QH_Data_HeroOfRoad_Content();
            data.ReadMemory(reader);

            if (dictionary.ContainsKey(data.ID))
            {
                throw new System.Exception("文件" + this.fileName + "有重复项 ID : " + data.ID);
            }

            dictionary.Add(data.ID, data);
        }

        m_dataArray = new QHDictionary<int, QH_Data_HeroOfRoad_Content>(dictionary);
    }

    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }

    /// <summary>
    /// Looks up by ID and returns null when the ID is absent, rather than throwing.
    /// </summary>
    public QH_Data_HeroOfRoad_Content GetElement(int ID)
    {
        if (m_dataArray.ContainsKey(ID))
        {
            return m_dataArray[ID];
        }

        return null;
    }

    public int Count()
    {
        return m_dataArray.Count;
    }

    public QHDictionary<int, QH_Data_HeroOfRoad_Content> Datas()
    {
        return m_dataArray;
    }
}
