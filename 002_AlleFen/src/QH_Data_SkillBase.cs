/*
 * Holds one skill record read from a binary table stream and exposes each field through a
 * getter-only property. ReadMemory fills the fields with one fixed sequence of reads and no tags
 * or lengths. The stream must therefore be positioned at the start of a record, and this read
 * order must match the order the data was written in. QH_Table_SkillBase calls ReadMemory once per
 * record and relies on it to consume exactly one record. Every variable-length list is preceded by
 * its own Int32 count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using AlleFen;

public class QH_Data_SkillBase : QH_Data_Base
{
    int m_nId;
    int m_nType;
    string m_NameKey;
    string m_LevelZeroDescriptionKey;
    string m_DescriptionKey;
    /// <summary>
    /// The lists start empty and only ReadMemory adds to them. The list getters return these same
    /// instances, so a caller that edits a returned list changes the stored record.
    /// </summary>
    List<string> m_arrayDescripeFormula = new List<string>();
    string m_SkillIcon;
    string m_BattleValue;
    int m_nhero_class_lv;
    string m_Lr_CanNotAboveLevel;
    int m_nLr_UnlockConsumables;
    float m_fMpCost;
    string m_CoolTime;
    float m_fCpCost;
    string m_ActionAnimation;
    float m_fAnimationTime;
    int m_nActionTriggerType;
    string m_ActionTriggerParam;
    List<int> m_arrayEffectList = new List<int>();
    List<float> m_arrayEffectDelay = new List<float>();
    List<string> m_arrayEffectProb = new List<string>();
    string m_EffectResource;
    Float3 m_f3EffectResourceScale;
    bool m_bEffectIsWorldPosition;
    List<string> m_arrayPassiveAttrs = new List<string>();
    string m_AddDelay;
    string m_SoundResource;

    public QH_Data_SkillBase()
    {

    }

    /// <summary>
    /// ID and Id both return m_nId. The tables use ID as the dictionary key.
    /// </summary>
    public int ID
    {
        get { return m_nId; }
    }

    public int Id
    {
        get { return m_nId; }
    }

    public int Type
    {
        get { return m_nType; }
    }

    public string NameKey
    {
        get { return m_NameKey; }
    }

    public string LevelZeroDescriptionKey
    {
        get { return m_LevelZeroDescriptionKey; }
    }

    public string DescriptionKey
    {
        get { return m_DescriptionKey; }
    }

    public List<string> DescripeFormula
    {
        get { return m_arrayDescripeFormula; }
    }

    public string SkillIcon
    {
        get { return m_SkillIcon; }
    }

    public string BattleValue
    {
        get { return m_BattleValue; }
    }

    public int hero_class_lv
    {
        get { return m_nhero_class_lv; }
    }

    public string Lr_CanNotAboveLevel
    {
        get { return m_Lr_CanNotAboveLevel; }
    }

    public int Lr_UnlockConsumables
    {
        get { return m_nLr_UnlockConsumables; }
    }

    public float MpCost
    {
        get { return m_fMpCost; }
    }

    public string CoolTime
    {
        get { return m_CoolTime; }
    }

    public float CpCost
    {
        get { return m_fCpCost; }
    }

    public string ActionAnimation
    {
        get { return m_ActionAnimation; }
    }

    public float AnimationTime
    {
        get { return m_fAnimationTime; }
    }

    public int ActionTriggerType
    {
        get { return m_nActionTriggerType; }
    }

    public string ActionTriggerParam
    {
        get { return m_ActionTriggerParam; }
    }

    public List<int> EffectList
    {
        get { return m_arrayEffectList; }
    }

    public List<float> EffectDelay
    {
        get { return m_arrayEffectDelay; }
    }

    public List<string> EffectProb
    {
        get { return m_arrayEffectProb; }
    }

    public string EffectResource
    {
        get { return m_EffectResource; }
    }

    public Float3 EffectResourceScale
    {
        get { return m_f3EffectResourceScale; }
    }

    public bool EffectIsWorldPosition
    {
        get { return m_bEffectIsWorldPosition; }
    }

    public List<string> PassiveAttrs
    {
        get { return m_arrayPassiveAttrs; }
    }

    public string AddDelay
    {
        get { return m_AddDelay; }
    }

    public string SoundResource
    {
        get { return m_SoundResource; }
    }

    /// <summary>
    /// The reads follow the declaration order of the fields. Adding, removing or moving one read
    /// shifts every later field, and the table then misreads all the records that follow. The lists
    /// are appended to rather than reset. A second call on the same instance therefore adds more
    /// entries to each list while the scalar fields are overwritten.
    /// </summary>
    public void ReadMemory(BinaryReader reader)
    {
        m_nId = reader.ReadInt32();
        m_nType = reader.ReadInt32();
        m_NameKey = RuntimeCommon.ReadString(reader);
        m_LevelZeroDescriptionKey = RuntimeCommon.ReadString(reader);
        m_DescriptionKey = RuntimeCommon.ReadString(reader);
        // An Int32 count comes first, then that many strings. A count of zero or less skips the
        // loop and leaves the list empty, consuming only the 4 count bytes.
        int count = reader.ReadInt32();
        for (int i = 0; i < count; i++) {
            m_arrayDescripeFormula.Add(RuntimeCommon.ReadString(reader));
        }
        m_SkillIcon = RuntimeCommon.ReadString(reader);
        m_BattleValue = RuntimeCommon.ReadString(reader);
        m_nhero_class_lv = reader.ReadInt32();
        m_Lr_CanNotAboveLevel = RuntimeCommon.ReadString(reader);
        m_nLr_UnlockConsumables = reader.ReadInt32();
        // MpCost and CpCost are stored as 32-bit floats read with ReadSingle, 4 bytes each.
        // CoolTime between them is a string.
        m_fMpCost = reader.ReadSingle();
        m_CoolTime = RuntimeCommon.ReadString(reader);
        m_fCpCost = reader.ReadSingle();
        m_ActionAnimation = RuntimeCommon.ReadString(reader);
        m_fAnimationTime = reader.ReadSingle();
        m_nActionTriggerType = reader.ReadInt32();
        m_ActionTriggerParam = RuntimeCommon.ReadString(reader);
        // count is reused for each following list, and each list has its own prefix. Example:
        // counts 2, 2, 1 mean two Int32 effect IDs (8 bytes), then two float delays (8 bytes),
        // then one probability string.
        count = reader.ReadInt32();
        for (int i = 0; i < count; i++) {
            m_arrayEffectList.Add(reader.ReadInt32());
        }
        count = reader.ReadInt32();
        for (int i = 0; i < count; i++) {
            m_arrayEffectDelay.Add(reader.ReadSingle());
        }
        count = reader.ReadInt32();
        for (int i = 0; i < count; i++) {
            m_arrayEffectProb.Add(RuntimeCommon.ReadString(reader));
        }
        m_EffectResource = RuntimeCommon.ReadString(reader);
        // C# evaluates constructor arguments left to right. The first float read becomes the first
        // Float3 component, and so on, for 12 bytes in all.
        m_f3EffectResourceScale = new Float3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
        // ReadBoolean consumes a single byte, and any nonzero value reads as true.
        m_bEffectIsWorldPosition = reader.ReadBoolean();
        count = reader.ReadInt32();
        for (int i = 0; i < count; i++) {
            m_arrayPassiveAttrs.Add(RuntimeCommon.ReadString(reader));
        }
        m_AddDelay = RuntimeCommon.ReadString(reader);
        m_SoundResource = RuntimeCommon.ReadString(reader);
    }
}
