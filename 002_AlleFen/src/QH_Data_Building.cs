/*
 * Reads one building record that mixes scalars, strings, two Float3 values of three floats each,
 * and six count-prefixed lists, and exposes each field through a getter, with ID and Id as
 * aliases. The lists start empty and are only appended to, so read each instance once. Each list's
 * length comes from its own count in the stream, and ReadMemory does not compare those lengths
 * with m_nMaxLevel or with one another.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table Building; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_Building : QH_Data_Base
{
	private int m_nId;
	private string m_Name;
	private string m_Description;
	private int m_nType;
	private int m_nMaxLevel;
	private string m_BuildingIcon;
	private List<string> m_arrayBuildingPicture = new List<string>();
	private string m_NameCard;
	private Float3 m_f3NameCardOffset;
	private Float3 m_f3NameCardScale;
	private List<int> m_arrayMinPlayerLevel = new List<int>();
	private List<Int2> m_arrayPreposedBuilding = new List<Int2>();
	private List<int> m_arrayCost_Money = new List<int>();
	private List<int> m_arrayCost_VipMoney = new List<int>();
	private List<int> m_arrayCost_Time = new List<int>();

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_Name = RuntimeCommon.ReadString(reader);
		m_Description = RuntimeCommon.ReadString(reader);
		m_nType = reader.ReadInt32();
		m_nMaxLevel = reader.ReadInt32();
		m_BuildingIcon = RuntimeCommon.ReadString(reader);
		int nBuildingPicturesize = reader.ReadInt32();
		for (int n = 0; n < nBuildingPicturesize; ++n)
		{
			m_arrayBuildingPicture.Add(RuntimeCommon.ReadString(reader));
		}
		m_NameCard = RuntimeCommon.ReadString(reader);
		// Offset and scale each take three ReadSingle calls, 12 bytes apiece, passed to the Float3
		// constructor in file order.
		m_f3NameCardOffset = new Float3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
		m_f3NameCardScale = new Float3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
		int nMinPlayerLevelsize = reader.ReadInt32();
		for (int n = 0; n < nMinPlayerLevelsize; ++n)
		{
			m_arrayMinPlayerLevel.Add(reader.ReadInt32());
		}
		// Each Int2 entry consumes two Int32 values, the first read becoming the first argument. A
		// count of 2 here reads 4 + 2×8 = 20 bytes, including the count itself.
		int nPreposedBuildingsize = reader.ReadInt32();
		for (int n = 0; n < nPreposedBuildingsize; ++n)
		{
			m_arrayPreposedBuilding.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
		}
		// The three cost lists are read in the order money, VIP money, time. Reordering these
		// reads would assign every following value to the wrong list.
		int nCost_Moneysize = reader.ReadInt32();
		for (int n = 0; n < nCost_Moneysize; ++n)
		{
			m_arrayCost_Money.Add(reader.ReadInt32());
		}
		int nCost_VipMoneysize = reader.ReadInt32();
		for (int n = 0; n < nCost_VipMoneysize; ++n)
		{
			m_arrayCost_VipMoney.Add(reader.ReadInt32());
		}
		// Cost_Time is the last field of the record.
		int nCost_Timesize = reader.ReadInt32();
		for (int n = 0; n < nCost_Timesize; ++n)
		{
			m_arrayCost_Time.Add(reader.ReadInt32());
		}
	}

	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public string Name { get { return m_Name; } }
	public string Description { get { return m_Description; } }
	public int Type { get { return m_nType; } }
	public int MaxLevel { get { return m_nMaxLevel; } }
	public string BuildingIcon { get { return m_BuildingIcon; } }
	public List<string> BuildingPicture { get { return m_arrayBuildingPicture; } }
	public string NameCard { get { return m_NameCard; } }
	public Float3 NameCardOffset { get { return m_f3NameCardOffset; } }
	public Float3 NameCardScale { get { return m_f3NameCardScale; } }
	public List<int> MinPlayerLevel { get { return m_arrayMinPlayerLevel; } }
	public List<Int2> PreposedBuilding { get { return m_arrayPreposedBuilding; } }
	public List<int> Cost_Money { get { return m_arrayCost_Money; } }
	public List<int> Cost_VipMoney { get { return m_arrayCost_VipMoney; } }
	public List<int> Cost_Time { get { return m_arrayCost_Time; } }
}
