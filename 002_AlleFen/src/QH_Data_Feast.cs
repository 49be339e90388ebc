/*
 * Reads one feast record in a fixed layout with no lists: an id, eight strings, two integers, two
 * Int2 pairs, an integer flag, another string and a last Int2 pair. Every field is a plain value
 * or a string, so a repeated ReadMemory call overwrites the whole row, and ID and Id both return
 * m_nId.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table Feast; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_Feast : QH_Data_Base
{
	private int m_nId;
	private string m_Name;
	private string m_Descripe;
	private string m_FirstDescripe;
	private string m_TenLotteryDescripe;
	private string m_Icon;
	private string m_IconBack;
	private string m_BackgroundFrame;
	private string m_Banner;
	private int m_nMinVipLevel;
	private int m_nShowMinVipLevel;
	private Int2 m_n2Price;
	private Int2 m_n2TenLotteryPrice;
	private int m_nIsCanTenLottery;
	private string m_RefreshCd;
	private Int2 m_n2FirstFreeDrop;

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_Name = RuntimeCommon.ReadString(reader);
		m_Descripe = RuntimeCommon.ReadString(reader);
		m_FirstDescripe = RuntimeCommon.ReadString(reader);
		m_TenLotteryDescripe = RuntimeCommon.ReadString(reader);
		m_Icon = RuntimeCommon.ReadString(reader);
		m_IconBack = RuntimeCommon.ReadString(reader);
		m_BackgroundFrame = RuntimeCommon.ReadString(reader);
		m_Banner = RuntimeCommon.ReadString(reader);
		m_nMinVipLevel = reader.ReadInt32();
		m_nShowMinVipLevel = reader.ReadInt32();
		// Each Int2 here is two consecutive Int32 values, and the first read goes to the first
		// constructor argument because C# evaluates arguments left to right.
		m_n2Price = new Int2(reader.ReadInt32(), reader.ReadInt32());
		m_n2TenLotteryPrice = new Int2(reader.ReadInt32(), reader.ReadInt32());
		// m_nIsCanTenLottery is read as a full Int32, not a Boolean, so it takes four bytes and
		// keeps whatever number is stored.
		m_nIsCanTenLottery = reader.ReadInt32();
		// RefreshCd is a string between two fixed-size fields, so where FirstFreeDrop is read from
		// depends on how many bytes RuntimeCommon.ReadString consumes here.
		m_RefreshCd = RuntimeCommon.ReadString(reader);
		m_n2FirstFreeDrop = new Int2(reader.ReadInt32(), reader.ReadInt32());
	}

	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public string Name { get { return m_Name; } }
	public string Descripe { get { return m_Descripe; } }
	public string FirstDescripe { get { return m_FirstDescripe; } }
	public string TenLotteryDescripe { get { return m_TenLotteryDescripe; } }
	public string Icon { get { return m_Icon; } }
	public string IconBack { get { return m_IconBack; } }
	public string BackgroundFrame { get { return m_BackgroundFrame; } }
	public string Banner { get { return m_Banner; } }
	public int MinVipLevel { get { return m_nMinVipLevel; } }
	public int ShowMinVipLevel { get { return m_nShowMinVipLevel; } }
	public Int2 Price { get { return m_n2Price; } }
	public Int2 TenLotteryPrice { get { return m_n2TenLotteryPrice; } }
	public int IsCanTenLottery { get { return m_nIsCanTenLottery; } }
	public string RefreshCd { get { return m_RefreshCd; } }
	public Int2 FirstFreeDrop { get { return m_n2FirstFreeDrop; } }
}
