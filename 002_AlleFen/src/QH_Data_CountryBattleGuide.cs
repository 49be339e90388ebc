/*
 * Holds one table row: an integer key, three string lists and a trailing string, all filled by
 * ReadMemory from the reader's current position. The list properties return the internal lists
 * themselves, so a caller who edits them changes the loaded row.
 */
using System.IO;
using System.Collections.Generic;
using AlleFen;
//此文件为自动生成,请不要修改
public class QH_Data_CountryBattleGuide : QH_Data_Base
{
	private int m_nId;
	private string m_mainTitle;
	private List<string> m_arrayTitle = new List<string>();
	private List<string> m_arrayDesc = new List<string>();
	private List<string> m_arrayIcon = new List<string>();
	
	public QH_Data_CountryBattleGuide()
	{
	}
	
	public int ID
    { 
		get { return m_nId;}
	} 	
	
	public int Id
	{
		get { return m_nId; }
	}
	
	public List<string> Title
	{
		get { return m_arrayTitle; }
	}
	
	public List<string> Desc
	{
		get { return m_arrayDesc; }
	}
	
	public List<string> Icon
	{
		get { return m_arrayIcon; }
	}
	
	public string mainTitle
	{
		get { return m_mainTitle; }
	}
	
	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		// Each list is stored as a count followed by that many strings, and a count of zero or
		// less adds nothing. Entries are appended, so a second call on the same instance extends
		// the lists instead of replacing them.
		int nTitleCount = reader.ReadInt32();
		for (int i = 0; i < nTitleCount; i++)
		{
			m_arrayTitle.Add(RuntimeCommon.ReadString(reader));
		}
		nTitleCount = reader.ReadInt32();
		for (int i = 0; i < nTitleCount; i++)
		{
			m_arrayDesc.Add(RuntimeCommon.ReadString(reader));
		}
		nTitleCount = reader.ReadInt32();
		for (int i = 0; i < nTitleCount; i++)
		{
			m_arrayIcon.Add(RuntimeCommon.ReadString(reader));
		}
		m_mainTitle = RuntimeCommon.ReadString(reader);
	}
	
}
