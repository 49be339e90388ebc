/*
 * Loads fixed-layout binary tables into ID-keyed maps, with one QH_Table_* class paired with one
 * QH_Data_* record class. Each table keeps a file name and asks RuntimeCommon.GetZipBuffer for
 * that file's bytes. It then reads a header of two Int32 values and a string that must match the
 * class's expected text. Initialize skips a block of Int32 pairs sized by the second header value,
 * then calls the record class's ReadMemory as many times as the first header value says, rejecting
 * repeated IDs. Each ReadMemory consumes its fields in a fixed order from the shared reader, so
 * the next record starts exactly where the previous one ended.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Holds MysteryCavernMonster records keyed by ID; the map starts as a freshly constructed one and
/// is filled only by Initialize, which the lookup methods then read from.
/// </summary>
public class QH_Table_MysteryCavernMonster : QH_Table_Base
{
	/// <summary>
	/// Keyed by each record's ID property; Initialize replaces this whole object rather than adding
	/// to it.
	/// </summary>
	private AlleFen.QHDictionary<int, QH_Data_MysteryCavernMonster> m_dataArray = new AlleFen.QHDictionary<int, QH_Data_MysteryCavernMonster>();
	private string fileName = string.Empty;
	/// <summary>
	/// Expected text of the header string. CheckVersion and Initialize compare against a literal
	/// with the same text rather than this constant, so editing only the constant does not change
	/// what they accept.
	/// </summary>
	private const string FILE_MD5_CODE = "1C6BD7ADFA7B3336CCD912A7017C0F4F";
	public QH_Table_MysteryCavernMonster(string fileName)
	{
		this.fileName = fileName;
	}

	/// <summary>
	/// Reads only the header and throws if its string differs from the expected text. It changes no
	/// state, and Initialize repeats the same check itself, so calling this first is not required.
	/// </summary>
	public void CheckVersion()
	{
		byte[] zipBuffer = RuntimeCommon.GetZipBuffer(this.fileName);
		MemoryStream input = new MemoryStream(zipBuffer);
		BinaryReader binaryReader = new BinaryReader(input);
		// The two header counts are read and dropped only to move the reader to the version string
		// that follows them.
		binaryReader.ReadInt32();
		binaryReader.ReadInt32();
		string text = RuntimeCommon.ReadString(binaryReader);
		if (text != "1C6BD7ADFA7B3336CCD912A7017C0F4F")
		{
			throw new Exception("文件" + this.fileName + "版本验证失败");
		}
	}

	/// <summary>
	/// Layout read here: Int32 record count, Int32 pair count, version string, that many Int32
	/// pairs, then the records. For example, a header of 3 and 2 consumes 16 bytes of pairs before
	/// the first of 3 records. A negative pair count makes the array allocation throw
	/// OverflowException, and a buffer that ends early makes BinaryReader throw
	/// EndOfStreamException partway.
	/// </summary>
	public void Initialize()
	{
		// New records are collected in a local dictionary and assigned only at the end, so a load
		// that throws after this point leaves the map as it stood after Clear.
		this.m_dataArray.Clear();
		byte[] zipBuffer = RuntimeCommon.GetZipBuffer(this.fileName);
		MemoryStream input = new MemoryStream(zipBuffer);
		BinaryReader binaryReader = new BinaryReader(input);
		int num = binaryReader.ReadInt32();
		int num2 = binaryReader.ReadInt32();
		string text = RuntimeCommon.ReadString(binaryReader);
		if (text != "1C6BD7ADFA7B3336CCD912A7017C0F4F")
		{
			throw new Exception("文件" + this.fileName + "版本验证失败");
		}
		int[] array = new int[num2];
		int[] array2 = new int[num2];
		Dictionary<int, QH_Data_MysteryCavernMonster> dictionary = new Dictionary<int, QH_Data_MysteryCavernMonster>();
		// The pairs go into local arrays that are not kept after the method returns; reading them
		// is what positions the reader at the first record.
		for (int i = 0; i < num2; i++)
		{
			array[i] = binaryReader.ReadInt32();
			array2[i] = binaryReader.ReadInt32();
		}
		// The header's record count alone decides how many records are read; a negative count
		// reads none, bytes left after the last record are ignored, and a record that runs past
		// the end throws from the reader.
		for (int j = 0; j < num; j++)
		{
			QH_Data_MysteryCavernMonster qH_Data_MysteryCavernMonster = new QH_Data_MysteryCavernMonster();
			qH_Data_MysteryCavernMonster.ReadMemory(binaryReader);
			// A repeated ID throws with a message naming the file and the ID instead of letting
			// Dictionary.Add fail with its generic ArgumentException, and the whole load stops
			// there.
			if (dictionary.ContainsKey(qH_Data_MysteryCavernMonster.ID))
			{
				throw new Exception("文件" + this.fileName + "有重复项 ID : " + qH_Data_MysteryCavernMonster.ID);
			}
			dictionary.Add(qH_Data_MysteryCavernMonster.ID, qH_Data_MysteryCavernMonster);
		}
		// This assignment is the only place the table's contents change after Clear.
		this.m_dataArray = new AlleFen.QHDictionary<int, QH_Data_MysteryCavernMonster>(dictionary);
	}

	public bool Contains(int ID)
	{
		return this.m_dataArray.ContainsKey(ID);
	}

	/// <summary>
	/// Returns null for an unknown ID rather than throwing, so callers must check the result or
	/// call Contains first.
	/// </summary>
	public QH_Data_MysteryCavernMonster GetElement(int ID)
	{
		if (this.m_dataArray.ContainsKey(ID))
		{
			return this.m_dataArray[ID];
		}
		return null;
	}

	public int Count()
	{
		return this.m_dataArray.Count;
	}

	/// <summary>
	/// Returns the stored map itself rather than a copy made here; after a later Initialize this
	/// field refers to a different map object.
	/// </summary>
	public AlleFen.QHDictionary<int, QH_Data_MysteryCavernMonster> Datas()
	{
		return this.m_dataArray;
	}
}
/// <summary>
/// One stage row: counted enemy ID pairs, a single boss pair, counted drop pairs, then the TongGuan
/// fields, money and battle scene ID, exposed through get-only properties.
/// </summary>
public class QH_Data_MysteryCavernStage : QH_Data_Base
{
	private int m_nId;

	private List<Int2> m_arrayEnemyIds = new List<Int2>();

	private Int2 m_n2EnemyBossId;

	private List<Int2> m_arrayDropItem = new List<Int2>();

	private int m_nTongGuanType;

	private int m_nTongGuanData;

	private string m_TongGuanDes;

	private int m_nSucMoney;

	private int m_nBattleSceneId;

	/// <summary>
	/// ID and Id both return m_nId; the tables key on ID.
	/// </summary>
	public int ID
	{
		get
		{
			return this.m_nId;
		}
	}

	public int Id
	{
		get
		{
			return this.m_nId;
		}
	}

	public List<Int2> EnemyIds
	{
		get
		{
			return this.m_arrayEnemyIds;
		}
	}

	public Int2 EnemyBossId
	{
		get
		{
			return this.m_n2EnemyBossId;
		}
	}

	public List<Int2> DropItem
	{
		get
		{
			return this.m_arrayDropItem;
		}
	}

	public int TongGuanType
	{
		get
		{
			return this.m_nTongGuanType;
		}
	}

	public int TongGuanData
	{
		get
		{
			return this.m_nTongGuanData;
		}
	}

	public string TongGuanDes
	{
		get
		{
			return this.m_TongGuanDes;
		}
	}

	public int SucMoney
	{
		get
		{
			return this.m_nSucMoney;
		}
	}

	public int BattleSceneId
	{
		get
		{
			return this.m_nBattleSceneId;
		}
	}

	/// <summary>
	/// Fields must be read in exactly this order because it mirrors the record layout. Example: an
	/// enemy count of 2 consumes 4 Int32 values, the boss 2 more and a drop count of 0 none. Before
	/// the TongGuanDes string, the record has therefore used 1+1+4+2+1+2 = 11 Int32 values, or 44
	/// bytes.
	/// </summary>
	public void ReadMemory(BinaryReader reader)
	{
		this.m_nId = reader.ReadInt32();
		// A count of zero or less adds nothing. The lists are appended to and never cleared, so a
		// second call on the same object would add to existing entries.
		int num = reader.ReadInt32();
		for (int i = 0; i < num; i++)
		{
			// C# evaluates arguments left to right, so the first Int32 in the file becomes the
			// first Int2 component.
			this.m_arrayEnemyIds.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
		}
		// The boss is always exactly one pair, with no count before it.
		this.m_n2EnemyBossId = new Int2(reader.ReadInt32(), reader.ReadInt32());
		num = reader.ReadInt32();
		for (int j = 0; j < num; j++)
		{
			this.m_arrayDropItem.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
		}
		this.m_nTongGuanType = reader.ReadInt32();
		this.m_nTongGuanData = reader.ReadInt32();
		// The description sits between Int32 fields, so the length RuntimeCommon.ReadString
		// consumes decides where SucMoney is read from.
		this.m_TongGuanDes = RuntimeCommon.ReadString(reader);
		this.m_nSucMoney = reader.ReadInt32();
		this.m_nBattleSceneId = reader.ReadInt32();
	}
}
/// <summary>
/// Same loading scheme as the monster table, applied to stage records read by
/// QH_Data_MysteryCavernStage.ReadMemory from the shared reader.
/// </summary>
public class QH_Table_MysteryCavernStage : QH_Table_Base
{
	private AlleFen.QHDictionary<int, QH_Data_MysteryCavernStage> m_dataArray = new AlleFen.QHDictionary<int, QH_Data_MysteryCavernStage>();
	private string fileName = string.Empty;
	private const string FILE_MD5_CODE = "2FDA778419E9A68B69A9F191D056EFA7";
	public QH_Table_MysteryCavernStage(string fileName)
	{
		this.fileName = fileName;
	}

	public void CheckVersion()
	{
		byte[] zipBuffer = RuntimeCommon.GetZipBuffer(this.fileName);
		MemoryStream input = new MemoryStream(zipBuffer);
		BinaryReader binaryReader = new BinaryReader(input);
		binaryReader.ReadInt32();
		binaryReader.ReadInt32();
		string text = RuntimeCommon.ReadString(binaryReader);
		// Same literal-versus-constant pairing as the other tables: this text and FILE_MD5_CODE
		// are separate copies.
		if (text != "2FDA778419E9A68B69A9F191D056EFA7")
		{
			throw new Exception("文件" + this.fileName + "版本验证失败");
		}
	}

	public void Initialize()
	{
		this.m_dataArray.Clear();
		byte[] zipBuffer = RuntimeCommon.GetZipBuffer(this.fileName);
		MemoryStream input = new MemoryStream(zipBuffer);
		BinaryReader binaryReader = new BinaryReader(input);
		int num = binaryReader.ReadInt32();
		int num2 = binaryReader.ReadInt32();
		string text = RuntimeCommon.ReadString(binaryReader);
		if (text != "2FDA778419E9A68B69A9F191D056EFA7")
		{
			throw new Exception("文件" + this.fileName + "版本验证失败");
		}
		int[] array = new int[num2];
		int[] array2 = new int[num2];
		Dictionary<int, QH_Data_MysteryCavernStage> dictionary = new Dictionary<int, QH_Data_MysteryCavernStage>();
		for (int i = 0; i < num2; i++)
		{
			array[i] = binaryReader.ReadInt32();
			array2[i] = binaryReader.ReadInt32();
		}
		// A new QH_Data_MysteryCavernStage per record matters because its ReadMemory only appends
		// to its lists.
		for (int j = 0; j < num; j++)
		{
			QH_Data_MysteryCavernStage qH_Data_MysteryCavernStage = new QH_Data_MysteryCavernStage();
			qH_Data_MysteryCavernStage.ReadMemory(binaryReader);
			if (dictionary.ContainsKey(qH_Data_MysteryCavernStage.ID))
			{
				throw new Exception("文件" + this.fileName + "有重复项 ID : " + qH_Data_MysteryCavernStage.ID);
			}
			dictionary.Add(qH_Data_MysteryCavernStage.ID, qH_Data_MysteryCavernStage);
		}
		this.m_dataArray = new AlleFen.QHDictionary<int, QH_Data_MysteryCavernStage>(dictionary);
	}

	public bool Contains(int ID)
	{
		return this.m_dataArray.ContainsKey(ID);
	}

	public QH_Data_MysteryCavernStage GetElement(int ID)
	{
		if (this.m_dataArray.ContainsKey(ID))
		{
			return this.m_dataArray[ID];
		}
		return null;
	}

	public int Count()
	{
		return this.m_dataArray.Count;
	}

	public AlleFen.QHDictionary<int, QH_Data_MysteryCavernStage> Datas()
	{
		return this.m_dataArray;
	}
}
/// <summary>
/// One market row: name, mall flag, description, enable and VIP values, followed by three counted
/// lists.
/// </summary>
public class QH_Data_MythicalAnimalsMarket : QH_Data_Base
{
	private int m_nId;

	private string m_Name;

	private int m_nMallFlag;

	private string m_Descripe;

	private int m_nEnable;

	private int m_nVipLevel;

	private List<Int2> m_arrayDailyRestockTime = new List<Int2>();

	private List<int> m_arrayDailyRestockMaxCount = new List<int>();

	private List<int> m_arrayRestockConsume = new List<int>();

	public int ID
	{
		get
		{
			return this.m_nId;
		}
	}

	public int Id
	{
		get
		{
			return this.m_nId;
		}
	}

	public string Name
	{
		get
		{
			return this.m_Name;
		}
	}

	public int MallFlag
	{
		get
		{
			return this.m_nMallFlag;
		}
	}

	public string Descripe
	{
		get
		{
			return this.m_Descripe;
		}
	}

	public int Enable
	{
		get
		{
			return this.m_nEnable;
		}
	}

	public int VipLevel
	{
		get
		{
			return this.m_nVipLevel;
		}
	}

	public List<Int2> DailyRestockTime
	{
		get
		{
			return this.m_arrayDailyRestockTime;
		}
	}

	public List<int> DailyRestockMaxCount
	{
		get
		{
			return this.m_arrayDailyRestockMaxCount;
		}
	}

	public List<int> RestockConsume
	{
		get
		{
			return this.m_arrayRestockConsume;
		}
	}

	/// <summary>
	/// Three counted lists follow the six fixed fields. Example: counts of 2, 2 and 1 read 4 Int32
	/// values for the restock times, 2 for the max counts and 1 for the consumes, besides the three
	/// count values themselves.
	/// </summary>
	public void ReadMemory(BinaryReader reader)
	{
		this.m_nId = reader.ReadInt32();
		this.m_Name = RuntimeCommon.ReadString(reader);
		this.m_nMallFlag = reader.ReadInt32();
		this.m_Descripe = RuntimeCommon.ReadString(reader);
		this.m_nEnable = reader.ReadInt32();
		this.m_nVipLevel = reader.ReadInt32();
		int num = reader.ReadInt32();
		for (int i = 0; i < num; i++)
		{
			this.m_arrayDailyRestockTime.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
		}
		num = reader.ReadInt32();
		for (int j = 0; j < num; j++)
		{
			// Unlike DailyRestockTime, this list and RestockConsume hold one Int32 per entry, so
			// each counted entry is 4 bytes rather than 8.
			this.m_arrayDailyRestockMaxCount.Add(reader.ReadInt32());
		}
		num = reader.ReadInt32();
		for (int k = 0; k < num; k++)
		{
			this.m_arrayRestockConsume.Add(reader.ReadInt32());
		}
	}
}
/// <summary>
/// Loads market records with the same header check, pair skip and duplicate-ID rule as the other
/// tables.
/// </summary>
public class QH_Table_MythicalAnimalsMarket : QH_Table_Base
{
	private AlleFen.QHDictionary<int, QH_Data_MythicalAnimalsMarket> m_dataArray = new AlleFen.QHDictionary<int, QH_Data_MythicalAnimalsMarket>();
	private string fileName = string.Empty;
	private const string FILE_MD5_CODE = "CD21D18AFBAD391847219A48F909B1D3";
	public QH_Table_MythicalAnimalsMarket(string fileName)
	{
		this.fileName = fileName;
	}

	public void CheckVersion()
	{
		byte[] zipBuffer = RuntimeCommon.GetZipBuffer(this.fileName);
		MemoryStream input = new MemoryStream(zipBuffer);
		BinaryReader binaryReader = new BinaryReader(input);
		binaryReader.ReadInt32();
		binaryReader.ReadInt32();
		string text = RuntimeCommon.ReadString(binaryReader);
		if (text != "CD21D18AFBAD391847219A48F909B1D3")
		{
			throw new Exception("文件" + this.fileName + "版本验证失败");
		}
	}

	public void Initialize()
	{
		this.m_dataArray.Clear();
		byte[] zipBuffer = RuntimeCommon.GetZipBuffer(this.fileName);
		MemoryStream input = new MemoryStream(zipBuffer);
		BinaryReader binaryReader = new BinaryReader(input);
		int num = binaryReader.ReadInt32();
		int num2 = binaryReader.ReadInt32();
		string text = RuntimeCommon.ReadString(binaryReader);
		if (text != "CD21D18AFBAD391847219A48F909B1D3")
		{
			throw new Exception("文件" + this.fileName + "版本验证失败");
		}
		int[] array = new int[num2];
		int[] array2 = new int[num2];
		Dictionary<int, QH_Data_MythicalAnimalsMarket> dictionary = new Dictionary<int, QH_Data_MythicalAnimalsMarket>();
		for (int i = 0; i < num2; i++)
		{
			array[i] = binaryReader.ReadInt32();
			array2[i] = binaryReader.ReadInt32();
		}
		for (int j = 0; j < num; j++)
		{
			QH_Data_MythicalAnimalsMarket qH_Data_MythicalAnimalsMarket = new QH_Data_MythicalAnimalsMarket();
			qH_Data_MythicalAnimalsMarket.ReadMemory(binaryReader);
			if (dictionary.ContainsKey(qH_Data_MythicalAnimalsMarket.ID))
			{
				throw new Exception("文件" + this.fileName + "有重复项 ID : " + qH_Data_MythicalAnimalsMarket.ID);
			}
			dictionary.Add(qH_Data_MythicalAnimalsMarket.ID, qH_Data_MythicalAnimalsMarket);
		}
		this.m_dataArray = new AlleFen.QHDictionary<int, QH_Data_MythicalAnimalsMarket>(dictionary);
	}

	public bool Contains(int ID)
	{
		return this.m_dataArray.ContainsKey(ID);
	}

	public QH_Data_MythicalAnimalsMarket GetElement(int ID)
	{
		if (this.m_dataArray.ContainsKey(ID))
		{
			return this.m_dataArray[ID];
		}
		return null;
	}

	public int Count()
	{
		return this.m_dataArray.Count;
	}

	public AlleFen.QHDictionary<int, QH_Data_MythicalAnimalsMarket> Datas()
	{
		return this.m_dataArray;
	}
}
/// <summary>
/// One goods row: a level, a list of three-value fixed drops, a list of four-value drops and a
/// final drop count.
/// </summary>
public class QH_Data_MythicalAnimalsMarketGoods : QH_Data_Base
{
	private int m_nId;

	private int m_nLevel;

	private List<Int3> m_arrayFixedDrop = new List<Int3>();

	private List<Int4> m_arrayDrop = new List<Int4>();

	private int m_nDropCount;

	public int ID
	{
		get
		{
			return this.m_nId;
		}
	}

	public int Id
	{
		get
		{
			return this.m_nId;
		}
	}

	public int Level
	{
		get
		{
			return this.m_nLevel;
		}
	}

	public List<Int3> FixedDrop
	{
		get
		{
			return this.m_arrayFixedDrop;
		}
	}

	public List<Int4> Drop
	{
		get
		{
			return this.m_arrayDrop;
		}
	}

	public int DropCount
	{
		get
		{
			return this.m_nDropCount;
		}
	}

	/// <summary>
	/// Example: a fixed-drop count of 1 reads 3 Int32 values and a drop count of 2 reads 8. With
	/// ID, level, both counts and DropCount, the record spans 1+1+1+3+1+8+1 = 16 Int32 values, or
	/// 64 bytes.
	/// </summary>
	public void ReadMemory(BinaryReader reader)
	{
		this.m_nId = reader.ReadInt32();
		this.m_nLevel = reader.ReadInt32();
		int num = reader.ReadInt32();
		for (int i = 0; i < num; i++)
		{
			this.m_arrayFixedDrop.Add(new Int3(reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32()));
		}
		num = reader.ReadInt32();
		for (int j = 0; j < num; j++)
		{
			this.m_arrayDrop.Add(new Int4(reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32()));
		}
		// DropCount is a separate field read after both lists, not the count that sized
		// m_arrayDrop earlier in the record.
		this.m_nDropCount = reader.ReadInt32();
	}
}
/// <summary>
/// Loads goods records keyed by ID; as in the other tables, a duplicate ID aborts the load and
/// GetElement returns null for unknown IDs.
/// </summary>
public class QH_Table_MythicalAnimalsMarketGoods : QH_Table_Base
{
	private AlleFen.QHDictionary<int, QH_Data_MythicalAnimalsMarketGoods> m_dataArray = new AlleFen.QHDictionary<int, QH_Data_MythicalAnimalsMarketGoods>();
	private string fileName = string.Empty;
	private const string FILE_MD5_CODE = "A3B90A58892D2B1B8C043B3C489AD788";
	public QH_Table_MythicalAnimalsMarketGoods(string fileName)
	{
		this.fileName = fileName;
	}

	public void CheckVersion()
	{
		byte[] zipBuffer = RuntimeCommon.GetZipBuffer(this.fileName);
		MemoryStream input = new MemoryStream(zipBuffer);
		BinaryReader binaryReader = new BinaryReader(input);
		binaryReader.ReadInt32();
		binaryReader.ReadInt32();
		string text = RuntimeCommon.ReadString(binaryReader);
		if (text != "A3B90A58892D2B1B8C043B3C489AD788")
		{
			throw new Exception("文件" + this.fileName + "版本验证失败");
		}
	}

	public void Initialize()
	{
		this.m_dataArray.Clear();
		byte[] zipBuffer = RuntimeCommon.GetZipBuffer(this.fileName);
		MemoryStream input = new MemoryStream(zipBuffer);
		BinaryReader binaryReader = new BinaryReader(input);
		int num = binaryReader.ReadInt32();
		int num2 = binaryReader.ReadInt32();
		string text = RuntimeCommon.ReadString(binaryReader);
		if (text != "A3B90A58892D2B1B8C043B3C489AD788")
		{
			throw new Exception("文件" + this.fileName + "版本验证失败");
		}
		int[] array = new int[num2];
		int[] array2 = new int[num2];
		Dictionary<int, QH_Data_MythicalAnimalsMarketGoods> dictionary = new Dictionary<int, QH_Data_MythicalAnimalsMarketGoods>();
		for (int i = 0; i < num2; i++)
		{
			array[i] = binaryReader.ReadInt32();
			array2[i] = binaryReader.ReadInt32();
		}
		for (int j = 0; j < num; j++)
		{
			QH_Data_MythicalAnimalsMarketGoods qH_Data_MythicalAnimalsMarketGoods = new QH_Data_MythicalAnimalsMarketGoods();
			qH_Data_MythicalAnimalsMarketGoods.ReadMemory(binaryReader);
			if (dictionary.ContainsKey(qH_Data_MythicalAnimalsMarketGoods.ID))
			{
				throw new Exception("文件" + this.fileName + "有重复项 ID : " + qH_Data_MythicalAnimalsMarketGoods.ID);
			}
			dictionary.Add(qH_Data_MythicalAnimalsMarketGoods.ID, qH_Data_MythicalAnimalsMarketGoods);
		}
		this.m_dataArray = new AlleFen.QHDictionary<int, QH_Data_MythicalAnimalsMarketGoods>(dictionary);
	}

	public bool Contains(int ID)
	{
		return this.m_dataArray.ContainsKey(ID);
	}

	public QH_Data_MythicalAnimalsMarketGoods GetElement(int ID)
	{
		// Checks ContainsKey before indexing, so a missing ID takes the null branch instead of
		// reaching the indexer.
		if (this.m_dataArray.ContainsKey(ID))
		{
			return this.m_dataArray[ID];
		}
		return null;
	}

	public int Count()
	{
		return this.m_dataArray.Count;
	}

	public AlleFen.QHDictionary<int, QH_Data_MythicalAnimalsMarketGoods> Datas()
	{
		return this.m_dataArray;
	}
}
/// <summary>
/// One row of two name strings with an ID; the strings are stored as read and nothing here combines
/// them.
/// </summary>
public class QH_Data_NameRandom : QH_Data_Base
{
	private int m_nId;

	private string m_FrontName;

	private string m_BackName;

	public int ID
	{
		get
		{
			return this.m_nId;
		}
	}

	public int Id
	{
		get
		{
			return this.m_nId;
		}
	}

	public string FrontName
	{
		get
		{
			return this.m_FrontName;
		}
	}

	public string BackName
	{
		get
		{
			return this.m_BackName;
		}
	}

	/// <summary>
	/// Both strings come from RuntimeCommon.ReadString, so how many bytes each takes is decided
	/// there, and the second begins where the first ended.
	/// </summary>
	public void ReadMemory(BinaryReader reader)
	{
		this.m_nId = reader.ReadInt32();
		this.m_FrontName = RuntimeCommon.ReadString(reader);
		this.m_BackName = RuntimeCommon.ReadString(reader);
	}
}
/// <summary>
/// Loads name records with the same header check, pair skip and duplicate-ID rule as the other
/// tables.
/// </summary>
public class QH_Table_NameRandom : QH_Table_Base
{
	private AlleFen.QHDictionary<int, QH_Data_NameRandom> m_dataArray = new AlleFen.QHDictionary<int, QH_Data_NameRandom>();
	private string fileName = string.Empty;
	private const string FILE_MD5_CODE = "0C2A45BC0662321F242724DB57288D66";
	public QH_Table_NameRandom(string fileName)
	{
		this.fileName = fileName;
	}

	public void CheckVersion()
	{
		byte[] zipBuffer = RuntimeCommon.GetZipBuffer(this.fileName);
		MemoryStream input = new MemoryStream(zipBuffer);
		BinaryReader binaryReader = new BinaryReader(input);
		binaryReader.ReadInt32();
		binaryReader.ReadInt32();
		string text = RuntimeCommon.ReadString(binaryReader);
		if (text != "0C2A45BC0662321F242724DB57288D66")
		{
			throw new Exception("文件" + this.fileName + "版本验证失败");
		}
	}

	public void Initialize()
	{
		this.m_dataArray.Clear();
		byte[] zipBuffer = RuntimeCommon.GetZipBuffer(this.fileName);
		MemoryStream input = new MemoryStream(zipBuffer);
		BinaryReader binaryReader = new BinaryReader(input);
		int num = binaryReader.ReadInt32();
		int num2 = binaryReader.ReadInt32();
		string text = RuntimeCommon.ReadString(binaryReader);
		if (text != "0C2A45BC0662321F242724DB57288D66")
		{
			throw new Exception("文件" + this.fileName + "版本验证失败");
		}
		int[] array = new int[num2];
		int[] array2 = new int[num2];
		Dictionary<int, QH_Data_NameRandom> dictionary = new Dictionary<int, QH_Data_NameRandom>();
		for (int i = 0; i < num2; i++)
		{
			array[i] = binaryReader.ReadInt32();
			array2[i] = binaryReader.ReadInt32();
		}
		for (int j = 0; j < num; j++)
		{
			QH_Data_NameRandom qH_Data_NameRandom = new QH_Data_NameRandom();
			qH_Data_NameRandom.ReadMemory(binaryReader);
			if (dictionary.ContainsKey(qH_Data_NameRandom.ID))
			{
				throw new Exception("文件" + this.fileName + "有重复项 ID : " + qH_Data_NameRandom.ID);
			}
			dictionary.Add(qH_Data_NameRandom.ID, qH_Data_NameRandom);
		}
		// Only a complete, duplicate-free set of name records ever reaches m_dataArray.
		this.m_dataArray = new AlleFen.QHDictionary<int, QH_Data_NameRandom>(dictionary);
	}

	public bool Contains(int ID)
	{
		return this.m_dataArray.ContainsKey(ID);
	}

	public QH_Data_NameRandom GetElement(int ID)
	{
		if (this.m_dataArray.ContainsKey(ID))
		{
			return this.m_dataArray[ID];
		}
		return null;
	}

	public int Count()
	{
		return this.m_dataArray.Count;
	}

	public AlleFen.QHDictionary<int, QH_Data_NameRandom> Datas()
	{
		return this.m_dataArray;
	}
}
/// <summary>
/// One row of three strings, Config, Type and Desc, stored as read; nothing here parses Config or
/// Type.
/// </summary>
public class QH_Data_NewBarracksConfig : QH_Data_Base
{
	private int m_nId;

	private string m_Config;

	private string m_Type;

	private string m_Desc;

	public int ID
	{
		get
		{
			return this.m_nId;
		}
	}

	public int Id
	{
		get
		{
			return this.m_nId;
		}
	}

	public string Config
	{
		get
		{
			return this.m_Config;
		}
	}

	public string Type
	{
		get
		{
			return this.m_Type;
		}
	}

	public string Desc
	{
		get
		{
			return this.m_Desc;
		}
	}

	/// <summary>
	/// The order ID, Config, Type, Desc must match the file. Swapping two ReadString calls would
	/// still load without error but put each text in the wrong field.
	/// </summary>
	public void ReadMemory(BinaryReader reader)
	{
		this.m_nId = reader.ReadInt32();
		this.m_Config = RuntimeCommon.ReadString(reader);
		this.m_Type = RuntimeCommon.ReadString(reader);
		this.m_Desc = RuntimeCommon.ReadString(reader);
	}
}
/// <summary>
/// Loads barracks config records keyed by ID, following the same header, pair-skip and duplicate
/// rules as the other tables.
/// </summary>
public class QH_Table_NewBarracksConfig : QH_Table_Base
{
	private AlleFen.QHDictionary<int, QH_Data_NewBarracksConfig> m_dataArray = new AlleFen.QHDictionary<int, QH_Data_NewBarracksConfig>();
	private string fileName = string.Empty;
	private const string FILE_MD5_CODE = "A3BAC49DCB9E5472C571BA8025EE9126";
	public QH_Table_NewBarracksConfig(string fileName)
	{
		this.fileName = fileName;
	}

	public void CheckVersion()
	{
		byte[] zipBuffer = RuntimeCommon.GetZipBuffer(this.fileName);
		MemoryStream input = new MemoryStream(zipBuffer);
		BinaryReader binaryReader = new BinaryReader(input);
		binaryReader.ReadInt32();
		binaryReader.ReadInt32();
		string text = RuntimeCommon.ReadString(binaryReader);
		if (text != "A3BAC49DCB9E5472C571BA8025EE9126")
		{
			throw new Exception("文件" + this.fileName + "版本验证失败");
		}
	}

	public void Initialize()
	{
		this.m_dataArray.Clear();
		byte[] zipBuffer = RuntimeCommon.GetZipBuffer(this.fileName);
		MemoryStream input = new MemoryStream(zipBuffer);
		BinaryReader binaryReader = new BinaryReader(input);
		int num = binaryReader.ReadInt32();
		int num2 = binaryReader.ReadInt32();
		string text = RuntimeCommon.ReadString(binaryReader);
		if (text != "A3BAC49DCB9E5472C571BA8025EE9126")
		{
			throw new Exception("文件" + this.fileName + "版本验证失败");
		}
		int[] array = new int[num2];
		int[] array2 = new int[num2];
		Dictionary<int, QH_Data_NewBarracksConfig> dictionary = new Dictionary<int, QH_Data_NewBarracksConfig>();
		for (int i = 0; i < num2; i++)
		{
			array[i] = binaryReader.ReadInt32();
			array2[i] = binaryReader.ReadInt32();
		}
		for (int j = 0; j < num; j++)
		{
			QH_Data_NewBarracksConfig qH_Data_NewBarracksConfig = new QH_Data_NewBarracksConfig();
			qH_Data_NewBarracksConfig.ReadMemory(binaryReader);
			if (dictionary.ContainsKey(qH_Data_NewBarracksConfig.ID))
			{
				throw new Exception("文件" + this.fileName + "有重复项 ID : " + qH_Data_NewBarracksConfig.ID);
			}
			dictionary.Add(qH_Data_NewBarracksConfig.ID, qH_Data_NewBarracksConfig);
		}
		// As in the other tables, the map is swapped in only after every record has been read.
		this.m_dataArray = new AlleFen.QHDictionary<int, QH_Data_NewBarracksConfig>(dictionary);
	}

	public bool Contains(int ID)
	{
		return this.m_dataArray.ContainsKey(ID);
	}

	/// <summary>
	/// Returns null for an ID absent from the last successful load, or for any ID if Initialize has
	/// not filled the map.
	/// </summary>
	public QH_Data_NewBarracksConfig GetElement(int ID)
	{
		if (this.m_dataArray.ContainsKey(ID))
		{
			return this.m_dataArray[ID];
		}
		return null;
	}

	public int Count()
	{
		return this.m_dataArray.Count;
	}

	public AlleFen.QHDictionary<int, QH_Data_NewBarracksConfig> Datas()
	{
		return this.m_dataArray;
	}
}
