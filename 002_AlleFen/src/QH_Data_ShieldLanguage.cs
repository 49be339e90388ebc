/*
 * Holds one row with an Int32 ID and a string exposed as Chinese, filled by ReadMemory in that
 * order.
 */
using System.IO;
using UnityEngine;

public class QH_Data_ShieldLanguage : QH_Data_Base
{
	private int m_nId;
	private string m_Chinese;

	public QH_Data_ShieldLanguage() {}
	public int ID{
		get{return m_nId;}
	}

	public int Id{
		get{return m_nId;}
	}

	public string Chinese{
		get{return m_Chinese;}
	}

	public void ReadMemory(System.IO.BinaryReader reader )
	{
		m_nId = reader.ReadInt32();
		m_Chinese = RuntimeCommon.ReadString(reader);
	}
}
