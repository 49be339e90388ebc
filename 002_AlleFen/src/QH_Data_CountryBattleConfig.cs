/*
 * One table row with an integer key and three strings, all filled by ReadMemory in a fixed order
 * from a reader already positioned at the row; ID and Id return the same key.
 */
using System;
using System.IO;
using AlleFen;
//此文件为自动生成,请不要修改
public class QH_Data_CountryBattleConfig : QH_Data_Base
{
	private int m_nId;
	private string m_Config;
	private string m_Type;
	private string m_Desc;
	
	public QH_Data_CountryBattleConfig()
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
	
	public string Config
	{
		get { return m_Config; }
	}
	
	public string Type
	{
		get { return m_Type; }
	}
	
	public string Desc
	{
		get { return m_Desc; }
	}
	
	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_Config = RuntimeCommon.ReadString(reader);
		m_Type = RuntimeCommon.ReadString(reader);
		m_Desc = RuntimeCommon.ReadString(reader);
	}
	
}
