/*
 * Holds one rank reward row: an ID plus three lists of Int2 pairs, each list stored in the file as
 * a count followed by its pairs.
 */
using System.IO;
using UnityEngine;
using System.Collections.Generic;

public class QH_Data_RankReward : QH_Data_Base
{
	private int m_nId;
	private List<Int2> m_arrayMysteryCavern = new List<Int2>();
	private List<Int2> m_arrayPvp = new List<Int2>();
	private List<Int2> m_arrayMilitaryRank = new List<Int2>();

	public QH_Data_RankReward() {}
	public int ID{
		get{return m_nId;}
	}

	public int Id{
		get{return m_nId;}
	}

	public List<Int2> MysteryCavern{
		get{return m_arrayMysteryCavern;}
	}

	public List<Int2> Pvp{
		get{return m_arrayPvp;}
	}

	public List<Int2> MilitaryRank{
		get{return m_arrayMilitaryRank;}
	}

	/// <summary>
	/// ReadMemory appends to the lists and never clears them, so each instance is read once.
	/// </summary>
	public void ReadMemory(System.IO.BinaryReader reader )
	{
		m_nId = reader.ReadInt32();
		// Lists are read in MysteryCavern, Pvp, MilitaryRank order; a count of 0 leaves a list
		// empty, and since C# evaluates arguments left to right, the first Int32 of each pair
		// becomes the first Int2 component.
		int nLen = reader.ReadInt32();
		for (int i = 0; i < nLen; i++)
			m_arrayMysteryCavern.Add(new Int2(reader.ReadInt32(),reader.ReadInt32()));
		nLen = reader.ReadInt32();
		for (int i = 0; i < nLen; i++)
			m_arrayPvp.Add(new Int2(reader.ReadInt32(),reader.ReadInt32()));
		nLen = reader.ReadInt32();
		for (int i = 0; i < nLen; i++)
			m_arrayMilitaryRank.Add(new Int2(reader.ReadInt32(),reader.ReadInt32()));
	}
}
