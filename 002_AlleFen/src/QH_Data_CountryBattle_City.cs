/*
 * Reads one city record, including a three-float size and a count-prefixed list of integer ids
 * held in NearCity, and exposes them through getters with ID and Id both returning m_nId. NearCity
 * starts empty and is only appended to.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table CountryBattle_City; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_CountryBattle_City : QH_Data_Base
{
	private int m_nId;
	private string m_CityName;
	private int m_nCountry;
	private int m_nBornPlace;
	private Float3 m_f3CitySize;
	private List<int> m_arrayNearCity = new List<int>();

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_CityName = RuntimeCommon.ReadString(reader);
		m_nCountry = reader.ReadInt32();
		m_nBornPlace = reader.ReadInt32();
		// Three ReadSingle calls, 12 bytes in all, are evaluated left to right and passed to the
		// Float3 constructor in file order. The NearCity count follows directly after them.
		m_f3CitySize = new Float3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
		int nNearCitysize = reader.ReadInt32();
		for (int n = 0; n < nNearCitysize; ++n)
		{
			m_arrayNearCity.Add(reader.ReadInt32());
		}
	}

	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public string CityName { get { return m_CityName; } }
	public int Country { get { return m_nCountry; } }
	public int BornPlace { get { return m_nBornPlace; } }
	public Float3 CitySize { get { return m_f3CitySize; } }
	public List<int> NearCity { get { return m_arrayNearCity; } }
}
