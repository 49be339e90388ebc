/*
 * Holds one payment record read field by field from the table file; integers and strings are
 * interleaved, so only the exact read order in ReadMemory decodes it.
 */
using System.IO;

public class QH_Data_Payment : QH_Data_Base
{
	private int m_nId;
	private int m_nInnerId;
	private string m_PlatformType;
	private int m_nPlatformMoney;
	private int m_nVipMoneyCount;
	private string m_GoodName;
	private int m_nGoodPrice;
	private int m_nExtraVipMoney;
	private string m_RechargeTitle;
	private string m_RechargeDes;
	private string m_RechargeIcon;
	private int m_nMonthCardFlag;
	private string m_RegisterInnerMsg;
	private int m_nMonthCarDay;
	private int m_nLimitBuyDay;
	private int m_nFirstpayment;
	private int m_nFirstExtraVipMoney;
	private int m_nShowEffect;
	public QH_Data_Payment() { }
	
	/// <summary>
	/// ID and Id are the same m_nId value; the table keys records by ID.
	/// </summary>
	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public int InnerId { get { return m_nInnerId; } }
	public string PlatformType { get { return m_PlatformType; } }
	public int PlatformMoney { get { return m_nPlatformMoney; } }
	public int VipMoneyCount { get { return m_nVipMoneyCount; } }
	public string GoodName { get { return m_GoodName; } }
	public int GoodPrice { get { return m_nGoodPrice; } }
	public int ExtraVipMoney { get { return m_nExtraVipMoney; } }
	public string RechargeTitle { get { return m_RechargeTitle; } }
	public string RechargeDes { get { return m_RechargeDes; } }
	public string RechargeIcon { get { return m_RechargeIcon; } }
	public int MonthCardFlag { get { return m_nMonthCardFlag; } }
	public string RegisterInnerMsg { get { return m_RegisterInnerMsg; } }
	public int MonthCarDay { get { return m_nMonthCarDay; } }
	public int LimitBuyDay { get { return m_nLimitBuyDay; } }
	public int Firstpayment { get { return m_nFirstpayment; } }
	public int FirstExtraVipMoney { get { return m_nFirstExtraVipMoney; } }
	public int ShowEffect { get { return m_nShowEffect; } }
	
	/// <summary>
	/// Reads twelve Int32 values (48 bytes) and six strings in the order listed; the strings' byte
	/// length is set by RuntimeCommon.ReadString's format.
	/// </summary>
	public void ReadMemory(System.IO.BinaryReader reader)
	{
		m_nId =  reader.ReadInt32();
		m_nInnerId =  reader.ReadInt32();
		// PlatformType is read between InnerId and PlatformMoney; inserting or moving a field here
		// shifts every later integer and string.
		m_PlatformType = RuntimeCommon.ReadString(reader);
		m_nPlatformMoney =  reader.ReadInt32();
		m_nVipMoneyCount =  reader.ReadInt32();
		m_GoodName = RuntimeCommon.ReadString(reader);
		m_nGoodPrice =  reader.ReadInt32();
		m_nExtraVipMoney =  reader.ReadInt32();
		m_RechargeTitle = RuntimeCommon.ReadString(reader);
		m_RechargeDes = RuntimeCommon.ReadString(reader);
		m_RechargeIcon = RuntimeCommon.ReadString(reader);
		// MonthCardFlag sits between RechargeIcon and RegisterInnerMsg in the stream, apart from
		// MonthCarDay, which follows that string.
		m_nMonthCardFlag =  reader.ReadInt32();
		m_RegisterInnerMsg = RuntimeCommon.ReadString(reader);
		m_nMonthCarDay =  reader.ReadInt32();
		m_nLimitBuyDay =  reader.ReadInt32();
		m_nFirstpayment =  reader.ReadInt32();
		m_nFirstExtraVipMoney =  reader.ReadInt32();
		m_nShowEffect =  reader.ReadInt32();
	}
}
