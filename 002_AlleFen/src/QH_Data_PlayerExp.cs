/*
 * Holds one player experience row, an ID plus an Exp value, which ReadMemory fills from two
 * consecutive Int32s.
 */
using System.IO;
using UnityEngine;

public class QH_Data_PlayerExp : QH_Data_Base
{
	private int m_nId;
	private int m_nExp;

	public QH_Data_PlayerExp() {}
	public int ID{
		get{return m_nId;}
	}

	public int Id{
		get{return m_nId;}
	}

	public int Exp{
		get{return m_nExp;}
	}

	public void ReadMemory(System.IO.BinaryReader reader )
	{
		m_nId = reader.ReadInt32();
		m_nExp = reader.ReadInt32();
	}
}
