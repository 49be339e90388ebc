/*
 * Defines a row with an ID, a name, a description, three int lists, and two attribute IDs each
 * followed by an int list. The table class loads these rows by ID from a named file buffer.
 * Initialize validates the header hash, reads past the index pairs, reads nArraySize rows and
 * throws on a repeated ID. In the stream, AttrId1 comes directly before the Effect1 list and
 * AttrId2 directly before Effect2.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AlleFen;
using ProtoBuf;

//羁绊特效

public class QH_Data_HeroYokeEffect : QH_Data_Base
{
    private int m_nId;
    private string m_Name;
    private string m_Desc;
    /// <summary>
    /// The list properties return these same List objects, so a caller that adds or removes items
    /// changes the row held by the table for every other user.
    /// </summary>
    private List<int> m_arrayBelongToHero = new List<int>();
    private List<int> m_arrayYokeHeros = new List<int>();
    private List<int> m_arrayHeroClass = new List<int>();
    private int m_nAttrId1;
    private List<int> m_arrayEffect1 = new List<int>();
    private int m_nAttrId2;
    private List<int> m_arrayEffect2 = new List<int>();

    public QH_Data_HeroYokeEffect()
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

    public string Name
    {
        get { return m_Name; }
    }

    public string Desc
    {
        get { return m_Desc; }
    }

    public List<int> BelongToHero
    {
		get { return m_arrayBelongToHero; }
	}

    public List<int> YokeHeros
    {
		get { return m_arrayYokeHeros; }
	}

    public List<int> HeroClass
    {
		get { return m_arrayHeroClass; }
	}

    public int AttrId1
    {
        get { return m_nAttrId1; }
    }

    public List<int> Effect1
    {
		get { return m_arrayEffect1; }
	}

    public int AttrId2
    {
        get { return m_nAttrId2; }
    }

    public List<int> Effect2
    {
		get { return m_arrayEffect2; }
	}

    public void ReadMemory(BinaryReader reader)
    {
        // Strings are read by RuntimeCommon.ReadString, the same call the table uses for its
        // header hash, so both use one string encoding.
        m_nId = reader.ReadInt32();
        m_Name = RuntimeCommon.ReadString(reader);
        m_Desc = RuntimeCommon.ReadString(reader);

        // Each int list is a count followed by that many ints; for a count of 3 the list takes 4 +
        // 12 = 16 bytes.
        int count = reader.ReadInt32();
        for(int i=0;i<count;i++)
        {
            m_arrayBelongToHero.Add(reader.ReadInt32());
        }

        count = reader.ReadInt32();
        for(int i=0;i<count;i++)
        {
            m_arrayYokeHeros.Add(reader.ReadInt32());
        }

        count = reader.ReadInt32();
        for(int i=0;i<count;i++)
        {
            m_arrayHeroClass.Add(reader.ReadInt32());
        }

        // AttrId1 is a lone int between the HeroClass list and the Effect1 count; reading it out
        // of place would make the next int be taken as a list length.
        m_nAttrId1 = reader.ReadInt32();

        count = reader.ReadInt32();
        for(int i=0;i<count;i++)
        {
            m_arrayEffect1.Add(reader.ReadInt32());
        }

        m_nAttrId2 = reader.ReadInt32();

        count = reader.ReadInt32();
        for(int i=0;i<count;i++)
        {
            m_arrayEffect2.Add(reader.ReadInt32());
        }
    }
}
//配表 羁绊特效

public class QH_Table_HeroYokeEffect : QH_Table_Base
{
    private const string FILE_MD5_CODE = "831012165F9F3B337801ADDAE01FE62F";
    private string fileName = string.Empty;

    private QHDictionary<int, QH_Data_HeroYokeEffect> m_dataArray = new QHDictionary<int, QH_Data_HeroYokeEffect>();

    public QH_Table_HeroYokeEffect(string fileName)
    {
        this.fileName = fileName;
    }

    /// <summary>
    /// Tests the hash alone. Initialize repeats the same header check, so calling this first is not
    /// required for a correct load.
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

        Dictionary<int, QH_Data_HeroYokeEffect> dictionary = new Dictionary<int, QH_Data_HeroYokeEffect>();

        for (int i = 0; i < nActorSize; i++)
        {
            listIndex[i] = reader.ReadInt32();
            listSize[i] = reader.ReadInt32();
        }

        // Rows are added in file order to a plain Dictionary, which is then passed to the
        // QHDictionary constructor for m_dataArray.
        for (int i = 0; i < nArraySize; i++)
        {
            QH_Data_HeroYokeEffect data = new QH_Data_HeroYokeEffect();
            data.ReadMemory(reader);

            if (dictionary.ContainsKey(data.ID))
            {
                throw new System.Exception("文件" + this.fileName + "有重复项 ID : " + data.ID);
            }

            dictionary.Add(data.ID, data);
        }

        m_dataArray = new QHDictionary<int, QH_Data_HeroYokeEffect>(dictionary);
    }

    public bool Contains(int ID)
    {
        return m_dataArray.ContainsKey(ID);
    }

    /// <summary>
    /// A missing ID gives null, not an exception.
    /// </summary>
    public QH_Data_HeroYokeEffect GetElement(int ID)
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

    public QHDictionary<int, QH_Data_HeroYokeEffect> Datas()
    {
        return m_dataArray;
    }
}
