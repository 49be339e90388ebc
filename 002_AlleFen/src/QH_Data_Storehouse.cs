/*
 * Holds one storehouse record: an ID and three lists of Int32 pairs. ReadMemory reads each list as
 * an Int32 count followed by that many pairs, and QH_Table_Storehouse keys the records by ID.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using AlleFen;

public class QH_Data_Storehouse : QH_Data_Base
{
    int m_nId;
    List<Int2> m_arrayMoneyMaxstorage = new List<Int2>();
    List<Int2> m_arrayWoodMaxstorage = new List<Int2>();
    List<Int2> m_arrayStoneMaxstorage = new List<Int2>();

    public QH_Data_Storehouse()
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

    public List<Int2> MoneyMaxstorage
    {
        get { return m_arrayMoneyMaxstorage; }
    }

    public List<Int2> WoodMaxstorage
    {
        get { return m_arrayWoodMaxstorage; }
    }

    public List<Int2> StoneMaxstorage
    {
        get { return m_arrayStoneMaxstorage; }
    }

    /// <summary>
    /// The lists are appended to, not reset. Example: counts 2, 0, 1 consume 4 (ID) + 4 + 16 + 4 +
    /// 0 + 4 + 8 = 40 bytes. A zero count leaves that list empty.
    /// </summary>
    public void ReadMemory(BinaryReader reader)
    {
        m_nId = reader.ReadInt32();
        int count = reader.ReadInt32();
        for (int i = 0; i < count; i++) {
            m_arrayMoneyMaxstorage.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
        }
        count = reader.ReadInt32();
        for (int i = 0; i < count; i++) {
            m_arrayWoodMaxstorage.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
        }
        count = reader.ReadInt32();
        for (int i = 0; i < count; i++) {
            m_arrayStoneMaxstorage.Add(new Int2(reader.ReadInt32(), reader.ReadInt32()));
        }
    }
}
