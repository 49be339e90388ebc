/*
 * Holds one PVE chapter record, filled field by field from a binary reader in the fixed order the
 * table file stores it.
 */
using System.IO;

public class QH_Data_PVE_Chapter
{
	private int m_nId;
	private string m_Name;
	private string m_Icon;
	private int m_nParentChapterID;
	private int m_nLevelRequire;
	private int m_nEnabled;
	public QH_Data_PVE_Chapter() { }
	
	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public string Name { get { return m_Name; } }
	public string Icon { get { return m_Icon; } }
	public int ParentChapterID { get { return m_nParentChapterID; } }
	public int LevelRequire { get { return m_nLevelRequire; } }
	public int Enabled { get { return m_nEnabled; } }
	
	/// <summary>
	/// Expects the reader at the start of a record and leaves it at the start of the next. The
	/// reads below are the file layout, four Int32s (16 bytes) plus two strings, so moving a line
	/// shifts every later field.
	/// </summary>
	public void ReadMemory(System.IO.BinaryReader reader)
	{
		m_nId =  reader.ReadInt32();
		m_Name = RuntimeCommon.ReadString(reader);
		m_Icon = RuntimeCommon.ReadString(reader);
		m_nParentChapterID =  reader.ReadInt32();
		m_nLevelRequire =  reader.ReadInt32();
		m_nEnabled =  reader.ReadInt32();
	}
}
