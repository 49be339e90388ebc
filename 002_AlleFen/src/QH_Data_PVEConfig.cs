using System;
using System.IO;
using AlleFen;

/////////////////////////////////////////////////////////////////////////
//
//		PVEConfig 数据项
//
//

public class QH_Data_PVEConfig : QH_Data_Base
{
	/// <summary>
	/// 数据项ID
	/// </summary>
	private int m_nId;

	/// <summary>
	/// 变量
	/// </summary>
	private string m_Config;

	/// <summary>
	/// 数据类型
	/// </summary>
	private string m_Type;

	/// <summary>
	/// 说明
	/// </summary>
	private string m_Desc;

	/// <summary>
	/// 构造函数
	/// </summary>
	public QH_Data_PVEConfig()
	{
	}
	
	/// <summary>
	/// 主键ID
	/// </summary>
	public int ID
	{
		get {return m_nId;}
	}

	/// <summary>
	/// 主键ID
	/// </summary>
	public int Id
	{
		get {return m_nId;}
	}
	
	/// <summary>
	/// 变量
	/// </summary>
	public string Config
	{
		get {return m_Config;}
	}
	
	/// <summary>
	/// 数据类型
	/// </summary>
	public string Type
	{
		get {return m_Type;}
	}
	
	/// <summary>
	/// 说明
	/// </summary>
	public string Desc
	{
		get {return m_Desc;}
	}
	///////////////////////////////////////////////////////////////
	
	/// <summary>
	/// 从内存流中读取
	/// </summary>
	public void ReadMemory(BinaryReader reader)
	{
		// One Int32 and then three strings, in file order. The value stays text, and its type name
		// is kept beside it, so any conversion is up to the caller.
		m_nId = reader.ReadInt32();
		// Strings go through RuntimeCommon.ReadString, so their on-disk encoding is whatever that
		// helper reads.
		m_Config = RuntimeCommon.ReadString(reader);
		m_Type = RuntimeCommon.ReadString(reader);
		m_Desc = RuntimeCommon.ReadString(reader);
	}
}
