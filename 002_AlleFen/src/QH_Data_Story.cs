/*
 * Holds one story record that ReadMemory reads in a fixed field order and exposes through getters.
 * ID and Id return the same value.
 */
using UnityEngine;
using System.IO;
using AlleFen;

public class QH_Data_Story : QH_Data_Base
{
    int m_nId;
    int m_nPosition;
    string m_NameKey;
    string m_Face;
    string m_TextKey;
    string m_Sound;
    bool m_bBlackBack;

    public QH_Data_Story()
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

    public int Position
    {
        get { return m_nPosition; }
    }

    public string NameKey
    {
        get { return m_NameKey; }
    }

    public string Face
    {
        get { return m_Face; }
    }

    public string TextKey
    {
        get { return m_TextKey; }
    }

    public string Sound
    {
        get { return m_Sound; }
    }

    public bool BlackBack
    {
        get { return m_bBlackBack; }
    }

    /// <summary>
    /// Consumes two Int32s (8 bytes), then four strings via RuntimeCommon.ReadString, then one byte
    /// for the Boolean. Changing this order shifts every later record in the same stream.
    /// </summary>
    public void ReadMemory(BinaryReader reader)
    {
        m_nId = reader.ReadInt32();
        m_nPosition = reader.ReadInt32();
        m_NameKey = RuntimeCommon.ReadString(reader);
        m_Face = RuntimeCommon.ReadString(reader);
        m_TextKey = RuntimeCommon.ReadString(reader);
        m_Sound = RuntimeCommon.ReadString(reader);
        m_bBlackBack = reader.ReadBoolean();
    }
}
