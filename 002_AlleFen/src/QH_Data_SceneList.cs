/*
 * Holds one scene row with numeric ID, Type and Name, four strings, two lists of Int2 pairs and a
 * background picture string. ReadMemory fills them in one fixed sequence, and that sequence is the
 * record layout in the file.
 */
using System;
using System.IO;
using UnityEngine;
using System.Collections.Generic;

public class QH_Data_SceneList : QH_Data_Base
{
	private int m_nId;
	private int m_nType;
	/// <summary>
	/// Name is stored and returned as an Int32, not a string.
	/// </summary>
	private int m_nName;
	private string m_Description;
	private string m_LevelName;
	private string m_BGMResource;
	private string m_BGSResource;
	private List<Int2> m_arrayBuffIdA = new List<Int2>();
	private List<Int2> m_arrayBuffIdB = new List<Int2>();
	private string m_BackgroundPic;

	public QH_Data_SceneList() {}
	public int ID{
		get{return m_nId;}
	}

	public int Id{
		get{return m_nId;}
	}

	public int Type{
		get{return m_nType;}
	}

	public int Name{
		get{return m_nName;}
	}

	public string Description{
		get{return m_Description;}
	}

	public string LevelName{
		get{return m_LevelName;}
	}

	public string BGMResource{
		get{return m_BGMResource;}
	}

	public string BGSResource{
		get{return m_BGSResource;}
	}

	public List<Int2> BuffIdA{
		get{return m_arrayBuffIdA;}
	}

	public List<Int2> BuffIdB{
		get{return m_arrayBuffIdB;}
	}

	public string BackgroundPic{
		get{return m_BackgroundPic;}
	}

	public void ReadMemory(System.IO.BinaryReader reader )
	{
		// The three Int32s come first, then Description, LevelName, BGMResource and BGSResource
		// through RuntimeCommon.ReadString.
		m_nId = reader.ReadInt32();
		m_nType = reader.ReadInt32();
		m_nName = reader.ReadInt32();
		m_Description = RuntimeCommon.ReadString(reader);
		m_LevelName = RuntimeCommon.ReadString(reader);
		m_BGMResource = RuntimeCommon.ReadString(reader);
		m_BGSResource = RuntimeCommon.ReadString(reader);
		// BuffIdA and BuffIdB each start with an Int32 count; a count of 0 adds nothing and moves
		// straight to the next field.
		int nLen = reader.ReadInt32();
		for (int i = 0; i < nLen; i++)
			m_arrayBuffIdA.Add(new Int2(reader.ReadInt32(),reader.ReadInt32()));
		nLen = reader.ReadInt32();
		for (int i = 0; i < nLen; i++)
			m_arrayBuffIdB.Add(new Int2(reader.ReadInt32(),reader.ReadInt32()));
		// BackgroundPic sits after both variable-length lists, so it is read correctly only if
		// both counts were right.
		m_BackgroundPic = RuntimeCommon.ReadString(reader);
	}
}
