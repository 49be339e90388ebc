/*
 * Holds one sign-in row: a Date value and a list of Int2 gift pairs read as a count followed by
 * pairs.
 */
using System.IO;
using UnityEngine;
using System.Collections.Generic;

public class QH_Data_Signin : QH_Data_Base
{
	private int m_nDate;
	private List<Int2> m_arrayGift = new List<Int2>();

	public QH_Data_Signin() {}
	/// <summary>
	/// ID returns the Date field, so any lookup keyed by ID uses the date.
	/// </summary>
	public int ID{
		get{return m_nDate;}
	}

	public int Date{
		get{return m_nDate;}
	}

	public List<Int2> Gift{
		get{return m_arrayGift;}
	}

	public void ReadMemory(System.IO.BinaryReader reader )
	{
		m_nDate = reader.ReadInt32();
		int nLen = reader.ReadInt32();
		for (int i = 0; i < nLen; i++)
			m_arrayGift.Add(new Int2(reader.ReadInt32(),reader.ReadInt32()));
	}
}
