/*
 * Reads one HeroBase row from a BinaryReader into private fields and exposes each one through a
 * getter. ReadMemory walks a long fixed sequence of Int32 values, strings, three singles and nine
 * count-prefixed lists. Each list is an Int32 count followed by that many entries, and a zero or
 * negative count leaves the list empty and reads nothing more for it. The lists are created with
 * the object and only appended to, so each row should be read into a new instance. Getters hand
 * out the row's own List objects, not copies.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table HeroBase; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_HeroBase : QH_Data_Base
{
	private int m_nId;
	private string m_NameKey;
	private string m_DescriptionKey;
	private string m_Trait;
	private int m_nType;
	private int m_nNationality;
	private int m_nEnable;
	private int m_nSortOrder;
	private int m_nInitClassLevel;
	private int m_nInitSolider;
	private string m_HeadResource;
	private string m_CardPath;
	private string m_CardName;
	private string m_ModelResource;
	private Float3 m_f3ModelScale;
	/// <summary>
	/// HeroSound and SkillHead are the only string lists in this row. Their entries are read with
	/// the same RuntimeCommon.ReadString call as the single strings.
	/// </summary>
	private List<string> m_arrayHeroSound = new List<string>();
	private string m_SelectSound;
	private string m_SoundDeath;
	private List<int> m_arraySkillList = new List<int>();
	private int m_nSkillConsumeItemId;
	private List<int> m_arrayAttackOrder = new List<int>();
	private List<Int2> m_arrayFirstAttackOrder = new List<Int2>();
	private List<Int2> m_arrayRisesClassConsume = new List<Int2>();
	private List<int> m_arrayYokeIds = new List<int>();
	private List<int> m_arrayEffectHeros = new List<int>();
	private int m_nHeroFragmentId;
	private int m_nHeroFragmentCount;
	private int m_nEr_FragmentCount;
	private List<Int2> m_arrayAddSoliderResource = new List<Int2>();
	private List<string> m_arraySkillHead = new List<string>();
	private string m_MightGrowth;
	private string m_LeadershipGrowth;
	private string m_WisdomGrowth;

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_NameKey = RuntimeCommon.ReadString(reader);
		m_DescriptionKey = RuntimeCommon.ReadString(reader);
		m_Trait = RuntimeCommon.ReadString(reader);
		m_nType = reader.ReadInt32();
		m_nNationality = reader.ReadInt32();
		m_nEnable = reader.ReadInt32();
		m_nSortOrder = reader.ReadInt32();
		m_nInitClassLevel = reader.ReadInt32();
		m_nInitSolider = reader.ReadInt32();
		m_HeadResource = RuntimeCommon.ReadString(reader);
		m_CardPath = RuntimeCommon.ReadString(reader);
		m_CardName = RuntimeCommon.ReadString(reader);
		m_ModelResource = RuntimeCommon.ReadString(reader);
		// Three 4-byte singles, read in order, build the scale; they are the only floating-point
		// values in the row.
		m_f3ModelScale = new Float3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
		// HeroSound's count sits right after the scale. With a count of 2, the loop reads two
		// strings, and the next read, SelectSound, starts after them.
		int nHeroSoundsize = reader.ReadInt32();
		for (int n = 0; n < nHeroSoundsize; ++n)
		{
			m_arrayHeroSound.Add(RuntimeCommon.ReadString(reader));
		}
		m_SelectSound = RuntimeCommon.ReadString(reader);
		m_SoundDeath = RuntimeCommon.ReadString(reader);
		int nSkillListsize = reader.ReadInt32();
		for (int n = 0; n < nSkillListsize; ++n)
		{
			m_arraySkillList.Add(reader.ReadInt32());
		}
		// SkillConsumeItemId is a lone Int32 between two lists, so it is read after all SkillList
		// entries and before AttackOrder's count.
		m_nSkillConsumeItemId = reader.ReadInt32();
		int nAttackOrdersize = reader.ReadInt32();
		for (int n = 0; n < nAttackOrdersize; ++n)
		{
			m_arrayAttackOrder.Add(reader.ReadInt32());
		}
		// FirstAttackOrder and RisesClassConsume hold pairs, and each entry reads two Int32
		// values, or 8 bytes. A count of 3 therefore consumes 4 + 24 = 28 bytes.
		int nFirstAttackOrdersize = reader.ReadInt32();
		for (int n = 0; n < nFirstAttackOrdersize; ++n)
		{
			m_arrayFirstAttackOrder.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
		}
		int nRisesClassConsumesize = reader.ReadInt32();
		for (int n = 0; n < nRisesClassConsumesize; ++n)
		{
			m_arrayRisesClassConsume.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
		}
		int nYokeIdssize = reader.ReadInt32();
		for (int n = 0; n < nYokeIdssize; ++n)
		{
			m_arrayYokeIds.Add(reader.ReadInt32());
		}
		int nEffectHerossize = reader.ReadInt32();
		for (int n = 0; n < nEffectHerossize; ++n)
		{
			m_arrayEffectHeros.Add(reader.ReadInt32());
		}
		// The three fragment values are plain Int32 values with no count in front of them, and
		// they follow the last EffectHeros entry.
		m_nHeroFragmentId = reader.ReadInt32();
		m_nHeroFragmentCount = reader.ReadInt32();
		m_nEr_FragmentCount = reader.ReadInt32();
		int nAddSoliderResourcesize = reader.ReadInt32();
		for (int n = 0; n < nAddSoliderResourcesize; ++n)
		{
			m_arrayAddSoliderResource.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
		}
		int nSkillHeadsize = reader.ReadInt32();
		for (int n = 0; n < nSkillHeadsize; ++n)
		{
			m_arraySkillHead.Add(RuntimeCommon.ReadString(reader));
		}
		// The three growth strings close the row. Nothing is read after WisdomGrowth, so the
		// stream is left at the start of whatever follows.
		m_MightGrowth = RuntimeCommon.ReadString(reader);
		m_LeadershipGrowth = RuntimeCommon.ReadString(reader);
		m_WisdomGrowth = RuntimeCommon.ReadString(reader);
	}

	/// <summary>
	/// ID and Id both return m_nId, so either name gives the same value.
	/// </summary>
	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public string NameKey { get { return m_NameKey; } }
	public string DescriptionKey { get { return m_DescriptionKey; } }
	public string Trait { get { return m_Trait; } }
	public int Type { get { return m_nType; } }
	public int Nationality { get { return m_nNationality; } }
	public int Enable { get { return m_nEnable; } }
	public int SortOrder { get { return m_nSortOrder; } }
	public int InitClassLevel { get { return m_nInitClassLevel; } }
	public int InitSolider { get { return m_nInitSolider; } }
	public string HeadResource { get { return m_HeadResource; } }
	public string CardPath { get { return m_CardPath; } }
	public string CardName { get { return m_CardName; } }
	public string ModelResource { get { return m_ModelResource; } }
	public Float3 ModelScale { get { return m_f3ModelScale; } }
	public List<string> HeroSound { get { return m_arrayHeroSound; } }
	public string SelectSound { get { return m_SelectSound; } }
	public string SoundDeath { get { return m_SoundDeath; } }
	public List<int> SkillList { get { return m_arraySkillList; } }
	public int SkillConsumeItemId { get { return m_nSkillConsumeItemId; } }
	public List<int> AttackOrder { get { return m_arrayAttackOrder; } }
	public List<Int2> FirstAttackOrder { get { return m_arrayFirstAttackOrder; } }
	public List<Int2> RisesClassConsume { get { return m_arrayRisesClassConsume; } }
	public List<int> YokeIds { get { return m_arrayYokeIds; } }
	public List<int> EffectHeros { get { return m_arrayEffectHeros; } }
	public int HeroFragmentId { get { return m_nHeroFragmentId; } }
	public int HeroFragmentCount { get { return m_nHeroFragmentCount; } }
	public int Er_FragmentCount { get { return m_nEr_FragmentCount; } }
	public List<Int2> AddSoliderResource { get { return m_arrayAddSoliderResource; } }
	public List<string> SkillHead { get { return m_arraySkillHead; } }
	// the growth formulas (of hero_lv and hero_class_lv) that SData_Hero.GenerateAttr finds by the HeroAttrType rows' AttrName
	public string MightGrowth { get { return m_MightGrowth; } }
	public string LeadershipGrowth { get { return m_LeadershipGrowth; } }
	public string WisdomGrowth { get { return m_WisdomGrowth; } }
}
