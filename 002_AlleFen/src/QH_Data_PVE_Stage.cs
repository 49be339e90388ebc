/*
 * Holds one PVE stage record read from a binary reader in the table file's fixed order: an ID,
 * three strings, eleven single integers and seven integer pairs.
 */
using System;
using System.IO;

public class QH_Data_PVE_Stage
{
	private int m_nId;
	private string m_Type;
	private string m_Icon;
	private string m_Description;
	private int m_nSceneID;
	private int m_nParentStageID;
	private int m_nEnergy;
	private int m_nStartStoryID;
	private int m_nSuccessStoryID;
	private int m_nFailStoryID;
	private int m_nHero1_ID;
	private int m_nHero2_ID;
	private int m_nHero3_ID;
	private int m_nHero4_ID;
	private int m_nHero5_ID;
	private Int2 m_n2Cavalry;
	private Int2 m_n2Infantry;
	private Int2 m_n2Archer;
	private Int2 m_n2DropItem1;
	private Int2 m_n2DropItem2;
	private Int2 m_n2DropItem3;
	private Int2 m_n2DropItem4;
	public QH_Data_PVE_Stage() { }
	
	/// <summary>
	/// ID and Id both return the same m_nId field.
	/// </summary>
	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public string Type { get { return m_Type; } }
	public string Icon { get { return m_Icon; } }
	public string Description { get { return m_Description; } }
	public int SceneID { get { return m_nSceneID; } }
	public int ParentStageID { get { return m_nParentStageID; } }
	public int Energy { get { return m_nEnergy; } }
	public int StartStoryID { get { return m_nStartStoryID; } }
	public int SuccessStoryID { get { return m_nSuccessStoryID; } }
	public int FailStoryID { get { return m_nFailStoryID; } }
	public int Hero1_ID { get { return m_nHero1_ID; } }
	public int Hero2_ID { get { return m_nHero2_ID; } }
	public int Hero3_ID { get { return m_nHero3_ID; } }
	public int Hero4_ID { get { return m_nHero4_ID; } }
	public int Hero5_ID { get { return m_nHero5_ID; } }
	public Int2 Cavalry { get { return m_n2Cavalry; } }
	public Int2 Infantry { get { return m_n2Infantry; } }
	public Int2 Archer { get { return m_n2Archer; } }
	public Int2 DropItem1 { get { return m_n2DropItem1; } }
	public Int2 DropItem2 { get { return m_n2DropItem2; } }
	public Int2 DropItem3 { get { return m_n2DropItem3; } }
	public Int2 DropItem4 { get { return m_n2DropItem4; } }
	
	/// <summary>
	/// Must be called with the reader at a record's start; on return it sits at the next record.
	/// Apart from the three strings, a record is 26 Int32 values, 104 bytes: the ID, eleven single
	/// integers after the strings, and fourteen inside the seven pairs.
	/// </summary>
	public void ReadMemory(System.IO.BinaryReader reader)
	{
		m_nId =  reader.ReadInt32();
		m_Type = RuntimeCommon.ReadString(reader);
		m_Icon = RuntimeCommon.ReadString(reader);
		m_Description = RuntimeCommon.ReadString(reader);
		m_nSceneID =  reader.ReadInt32();
		m_nParentStageID =  reader.ReadInt32();
		m_nEnergy =  reader.ReadInt32();
		m_nStartStoryID =  reader.ReadInt32();
		m_nSuccessStoryID =  reader.ReadInt32();
		m_nFailStoryID =  reader.ReadInt32();
		// The five hero IDs are five separate consecutive Int32s, not a counted list, so the
		// layout has exactly five hero slots per record.
		m_nHero1_ID =  reader.ReadInt32();
		m_nHero2_ID =  reader.ReadInt32();
		m_nHero3_ID =  reader.ReadInt32();
		m_nHero4_ID =  reader.ReadInt32();
		m_nHero5_ID =  reader.ReadInt32();
		// C# evaluates arguments left to right, so the first Int32 read becomes the first Int2
		// argument. Swapping reads or fields here would not fail; it would misread every later
		// value.
		m_n2Cavalry = new Int2(reader.ReadInt32(), reader.ReadInt32());
		m_n2Infantry = new Int2(reader.ReadInt32(), reader.ReadInt32());
		m_n2Archer = new Int2(reader.ReadInt32(), reader.ReadInt32());
		m_n2DropItem1 = new Int2(reader.ReadInt32(), reader.ReadInt32());
		m_n2DropItem2 = new Int2(reader.ReadInt32(), reader.ReadInt32());
		m_n2DropItem3 = new Int2(reader.ReadInt32(), reader.ReadInt32());
		m_n2DropItem4 = new Int2(reader.ReadInt32(), reader.ReadInt32());
	}
}
