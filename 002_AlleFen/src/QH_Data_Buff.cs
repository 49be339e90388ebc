/*
 * Decodes one buff record from a BinaryReader: integer settings, several strings, five
 * count-prefixed lists, a colour and a scale built from consecutive floats, and one more float.
 * The five list fields are created empty with the instance and ReadMemory only appends to them, so
 * a second call on one object would double their contents while the scalars get overwritten. The
 * getters hand out the list objects themselves, so a caller that edits one changes this row.
 */
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One row of table Buff; ReadMemory reads the fields in the order they stand in the file.
/// </summary>
public class QH_Data_Buff : QH_Data_Base
{
	private int m_nId;
	private int m_nGroupID;
	private int m_nPriority;
	private int m_nCountMax;
	private int m_nNextBuffID;
	private string m_lifeTime;
	private List<int> m_arrayLimitActions = new List<int>();
	private List<int> m_arrayImmuneLimit = new List<int>();
	private string m_HpPerSecond;
	private string m_CpPerSecond;
	private string m_CpRecSpeed;
	private string m_Shield;
	private string m_AddCross;
	private List<string> m_arrayParamChange = new List<string>();
	private Float4 m_f4ModelColor;
	private Float3 m_f3ModelScale;
	private float m_fFlyParam;
	private string m_EffectResource;
	private string m_EffectSlot;
	private List<string> m_arrayBuffTextUpKey = new List<string>();
	private List<string> m_arrayBuffTextDownKey = new List<string>();

	public void ReadMemory(BinaryReader reader)
	{
		m_nId = reader.ReadInt32();
		m_nGroupID = reader.ReadInt32();
		m_nPriority = reader.ReadInt32();
		m_nCountMax = reader.ReadInt32();
		m_nNextBuffID = reader.ReadInt32();
		m_lifeTime = RuntimeCommon.ReadString(reader);
		// Each list is a signed Int32 count followed by that many elements. A count of zero or
		// below runs the loop no times, and reading continues straight with the next field.
		int nLimitActionssize = reader.ReadInt32();
		for (int n = 0; n < nLimitActionssize; ++n)
		{
			m_arrayLimitActions.Add(reader.ReadInt32());
		}
		int nImmuneLimitsize = reader.ReadInt32();
		for (int n = 0; n < nImmuneLimitsize; ++n)
		{
			m_arrayImmuneLimit.Add(reader.ReadInt32());
		}
		m_HpPerSecond = RuntimeCommon.ReadString(reader);
		m_CpPerSecond = RuntimeCommon.ReadString(reader);
		m_CpRecSpeed = RuntimeCommon.ReadString(reader);
		m_Shield = RuntimeCommon.ReadString(reader);
		m_AddCross = RuntimeCommon.ReadString(reader);
		// ParamChange elements are strings, so unlike the two integer lists above, their byte
		// length depends on RuntimeCommon.ReadString rather than being four bytes each.
		int nParamChangesize = reader.ReadInt32();
		for (int n = 0; n < nParamChangesize; ++n)
		{
			m_arrayParamChange.Add(RuntimeCommon.ReadString(reader));
		}
		// C# evaluates arguments left to right, so the floats reach the constructor in file order.
		// Each ReadSingle reads four bytes, so the colour takes 16 bytes and the scale below takes
		// 12.
		m_f4ModelColor = new Float4(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
		m_f3ModelScale = new Float3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
		m_fFlyParam = reader.ReadSingle();
		m_EffectResource = RuntimeCommon.ReadString(reader);
		m_EffectSlot = RuntimeCommon.ReadString(reader);
		int nBuffTextUpKeysize = reader.ReadInt32();
		for (int n = 0; n < nBuffTextUpKeysize; ++n)
		{
			m_arrayBuffTextUpKey.Add(RuntimeCommon.ReadString(reader));
		}
		// The up and down text-key lists each carry their own count, so the two may differ in
		// length.
		int nBuffTextDownKeysize = reader.ReadInt32();
		for (int n = 0; n < nBuffTextDownKeysize; ++n)
		{
			m_arrayBuffTextDownKey.Add(RuntimeCommon.ReadString(reader));
		}
	}

	public int ID { get { return m_nId; } }
	public int Id { get { return m_nId; } }
	public int GroupID { get { return m_nGroupID; } }
	public int Priority { get { return m_nPriority; } }
	public int CountMax { get { return m_nCountMax; } }
	public int NextBuffID { get { return m_nNextBuffID; } }
	public string lifeTime { get { return m_lifeTime; } }
	public List<int> LimitActions { get { return m_arrayLimitActions; } }
	public List<int> ImmuneLimit { get { return m_arrayImmuneLimit; } }
	public string HpPerSecond { get { return m_HpPerSecond; } }
	public string CpPerSecond { get { return m_CpPerSecond; } }
	public string CpRecSpeed { get { return m_CpRecSpeed; } }
	public string Shield { get { return m_Shield; } }
	public string AddCross { get { return m_AddCross; } }
	public List<string> ParamChange { get { return m_arrayParamChange; } }
	public Float4 ModelColor { get { return m_f4ModelColor; } }
	public Float3 ModelScale { get { return m_f3ModelScale; } }
	public float FlyParam { get { return m_fFlyParam; } }
	public string EffectResource { get { return m_EffectResource; } }
	public string EffectSlot { get { return m_EffectSlot; } }
	public List<string> BuffTextUpKey { get { return m_arrayBuffTextUpKey; } }
	public List<string> BuffTextDownKey { get { return m_arrayBuffTextDownKey; } }
}
