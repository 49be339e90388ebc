/*
 * Holds one row of an item-bag config table, an int ID and three strings, filled by ReadMemory
 * from a BinaryReader in the fixed order ID, Config, Type, Desc. ID and Id both return the same
 * field.
 */
using System;
using System.IO;
using AlleFen;
using ProtoBuf;

public class QH_Data_ItemBagConfig : QH_Data_Base
{
	private int m_nId;
	private string m_Config;
	private string m_Type;
	private string m_Desc;

	public QH_Data_ItemBagConfig()
	{
	}

	public int ID
    {
        get { return m_nId; }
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
