/*
 * Holds one skill-effect record read from a binary table stream and exposes it through getter-only
 * properties. ReadMemory reads the fields in a fixed order with no tags, so it must start at a
 * record boundary and stop exactly at the next one. QH_Table_SkillEffect depends on this to parse
 * records back to back. Scalars are Int32, Single or Boolean reads, strings go through
 * RuntimeCommon.ReadString, and each of the two sound lists is preceded by an Int32 count.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using AlleFen;

public class QH_Data_SkillEffect : QH_Data_Base
{
    int m_nId;
    string m_Description;
    int m_nEffectType;
    int m_nTargetType;
    int m_nSortRule;
    int m_nScopeType;
    string m_ScopeParam;
    int m_nScopeCount;
    int m_nAreaType;
    string m_AreaParam;
    int m_nAreaCount;
    string m_Damage;
    string m_DamageMag;
    int m_nBuffID;
    string m_EffectResource;
    /// <summary>
    /// Both sound lists start empty and grow only in ReadMemory. The getters hand out these same
    /// List instances, not copies.
    /// </summary>
    List<string> m_arraySoundResource = new List<string>();
    List<string> m_arraySoundResource2 = new List<string>();
    int m_nCameraTarget;
    Float3 m_f3ScreenShake;
    bool m_bChangeCharacterFaceTo;
    Float3 m_f3Scale;
    Float3 m_f3Offset;
    Float3 m_f3Angle;
    bool m_bChangeAngle;
    string m_Bone;
    Float2 m_f2Speed;
    float m_fGravity;
    float m_fLifeTime;
    float m_fDestroyTime;
    float m_fFlyEndTime;
    string m_FlyEndResource;
    string m_ActConditions;

    public QH_Data_SkillEffect()
    {

    }

    /// <summary>
    /// ID and Id are interchangeable views of m_nId, which the table uses as the dictionary key.
    /// </summary>
    public int ID
    {
        get { return m_nId; }
    }

    public int Id
    {
        get { return m_nId; }
    }

    public string Description
    {
        get { return m_Description; }
    }

    public int EffectType
    {
        get { return m_nEffectType; }
    }

    public int TargetType
    {
        get { return m_nTargetType; }
    }

    public int SortRule
    {
        get { return m_nSortRule; }
    }

    public int ScopeType
    {
        get { return m_nScopeType; }
    }

    public string ScopeParam
    {
        get { return m_ScopeParam; }
    }

    public int ScopeCount
    {
        get { return m_nScopeCount; }
    }

    public int AreaType
    {
        get { return m_nAreaType; }
    }

    public string AreaParam
    {
        get { return m_AreaParam; }
    }

    public int AreaCount
    {
        get { return m_nAreaCount; }
    }

    public string Damage
    {
        get { return m_Damage; }
    }

    public string DamageMag
    {
        get { return m_DamageMag; }
    }

    public int BuffID
    {
        get { return m_nBuffID; }
    }

    public string EffectResource
    {
        get { return m_EffectResource; }
    }

    public List<string> SoundResource
    {
        get { return m_arraySoundResource; }
    }

    public List<string> SoundResource2
    {
        get { return m_arraySoundResource2; }
    }

    public int CameraTarget
    {
        get { return m_nCameraTarget; }
    }

    public Float3 ScreenShake
    {
        get { return m_f3ScreenShake; }
    }

    public bool ChangeCharacterFaceTo
    {
        get { return m_bChangeCharacterFaceTo; }
    }

    public Float3 Scale
    {
        get { return m_f3Scale; }
    }

    public Float3 Offset
    {
        get { return m_f3Offset; }
    }

    public Float3 Angle
    {
        get { return m_f3Angle; }
    }

    public bool ChangeAngle
    {
        get { return m_bChangeAngle; }
    }

    public string Bone
    {
        get { return m_Bone; }
    }

    public Float2 Speed
    {
        get { return m_f2Speed; }
    }

    public float Gravity
    {
        get { return m_fGravity; }
    }

    public float LifeTime
    {
        get { return m_fLifeTime; }
    }

    public float DestroyTime
    {
        get { return m_fDestroyTime; }
    }

    public float FlyEndTime
    {
        get { return m_fFlyEndTime; }
    }

    public string FlyEndResource
    {
        get { return m_FlyEndResource; }
    }

    public string ActConditions
    {
        get { return m_ActConditions; }
    }

    /// <summary>
    /// The order of the reads is the record layout, so moving any line changes which bytes feed
    /// which field. Calling this twice on one instance overwrites the scalars but appends to the
    /// sound lists.
    /// </summary>
    public void ReadMemory(BinaryReader reader)
    {
        m_nId = reader.ReadInt32();
        m_Description = RuntimeCommon.ReadString(reader);
        m_nEffectType = reader.ReadInt32();
        m_nTargetType = reader.ReadInt32();
        m_nSortRule = reader.ReadInt32();
        m_nScopeType = reader.ReadInt32();
        m_ScopeParam = RuntimeCommon.ReadString(reader);
        m_nScopeCount = reader.ReadInt32();
        m_nAreaType = reader.ReadInt32();
        m_AreaParam = RuntimeCommon.ReadString(reader);
        m_nAreaCount = reader.ReadInt32();
        m_Damage = RuntimeCommon.ReadString(reader);
        m_DamageMag = RuntimeCommon.ReadString(reader);
        m_nBuffID = reader.ReadInt32();
        m_EffectResource = RuntimeCommon.ReadString(reader);
        // Each sound list is an Int32 count followed by that many strings. A count of zero or less
        // leaves the list empty and consumes only the 4 count bytes.
        int count = reader.ReadInt32();
        for (int i = 0; i < count; i++) {
            m_arraySoundResource.Add(RuntimeCommon.ReadString(reader));
        }
        count = reader.ReadInt32();
        for (int i = 0; i < count; i++) {
            m_arraySoundResource2.Add(RuntimeCommon.ReadString(reader));
        }
        // The reads from here through m_f3Angle total 4 + 12 + 1 + 12 + 12 + 12 = 53 bytes. Each
        // Float3 takes three consecutive Singles, assigned to its components in argument order
        // because C# evaluates arguments left to right.
        m_nCameraTarget = reader.ReadInt32();
        m_f3ScreenShake = new Float3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
        m_bChangeCharacterFaceTo = reader.ReadBoolean();
        m_f3Scale = new Float3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
        m_f3Offset = new Float3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
        m_f3Angle = new Float3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
        m_bChangeAngle = reader.ReadBoolean();
        m_Bone = RuntimeCommon.ReadString(reader);
        // Float2 takes two Singles (8 bytes). Four more Singles follow for gravity and the three
        // times, 16 bytes in all.
        m_f2Speed = new Float2(reader.ReadSingle(), reader.ReadSingle());
        m_fGravity = reader.ReadSingle();
        m_fLifeTime = reader.ReadSingle();
        m_fDestroyTime = reader.ReadSingle();
        m_fFlyEndTime = reader.ReadSingle();
        // The two trailing strings end the record, and the next record's Int32 ID follows
        // immediately after them.
        m_FlyEndResource = RuntimeCommon.ReadString(reader);
        m_ActConditions = RuntimeCommon.ReadString(reader);
    }
}
