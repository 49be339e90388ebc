/*
 * Holds one skill-experience record, which ReadMemory reads field by field from a binary stream.
 * QH_Table_SkillExp stores it keyed by ID, and Id returns the same value.
 */
using UnityEngine;
using System.IO;
using AlleFen;

public class QH_Data_SkillExp : QH_Data_Base
{
    int m_nId;
    int m_nSkillExp;
    string m_UpgradeSuccess;
    Int2 m_n2UpgradefailedAdd;
    int m_nLr_UpgradeConsumables;
    int m_nRestore;

    public QH_Data_SkillExp()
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

    public int SkillExp
    {
        get { return m_nSkillExp; }
    }

    public string UpgradeSuccess
    {
        get { return m_UpgradeSuccess; }
    }

    public Int2 UpgradefailedAdd
    {
        get { return m_n2UpgradefailedAdd; }
    }

    public int Lr_UpgradeConsumables
    {
        get { return m_nLr_UpgradeConsumables; }
    }

    public int Restore
    {
        get { return m_nRestore; }
    }

    /// <summary>
    /// The reads are ID and SkillExp (8 bytes), one string, an Int2 built from two Int32s in
    /// argument order (8 bytes), then two more Int32s (8 bytes). That is 24 bytes plus the string.
    /// </summary>
    public void ReadMemory(BinaryReader reader)
    {
        m_nId = reader.ReadInt32();
        m_nSkillExp = reader.ReadInt32();
        m_UpgradeSuccess = RuntimeCommon.ReadString(reader);
        m_n2UpgradefailedAdd = new Int2(reader.ReadInt32(), reader.ReadInt32());
        m_nLr_UpgradeConsumables = reader.ReadInt32();
        m_nRestore = reader.ReadInt32();
    }
}
