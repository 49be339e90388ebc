using System.IO;
using AlleFen;
using System.Collections.Generic;

/////////////////////////////////////////////////////////////////////////
//
//		PVEHiddenBonus 数据项
//
//

public class QH_Data_PVEHiddenBonus : QH_Data_Base
{
	/// <summary>
	/// 数据项ID
	/// </summary>
	private int m_nId;

	/// <summary>
	/// 节点一
	/// </summary>
	private int m_nNodeA;

	/// <summary>
	/// 节点二
	/// </summary>
	private int m_nNodeB;

	/// <summary>
	/// 奖励
	/// </summary>
	private List<Int3> m_arrayRewards = new List<Int3>();

	/// <summary>
	/// 构造函数
	/// </summary>
	public QH_Data_PVEHiddenBonus()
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
	/// 节点一
	/// </summary>
	public int NodeA
	{
		get {return m_nNodeA;}
	}
	
	/// <summary>
	/// 节点二
	/// </summary>
	public int NodeB
	{
		get {return m_nNodeB;}
	}
	
	/// <summary>
	/// 奖励
	/// </summary>
	public List<Int3> Rewards
	{
		get {return m_arrayRewards;}
	}
	///////////////////////////////////////////////////////////////
	
	/// <summary>
	/// 从内存流中读取
	/// </summary>
	public void ReadMemory(BinaryReader reader)
	{
		// Three fixed Int32 fields come first and the reward list last. The order must match the
		// file exactly.
		m_nId = reader.ReadInt32();
		m_nNodeA = reader.ReadInt32();
		m_nNodeB = reader.ReadInt32();
		{
			// Each reward is three Int32 values, so a count of 2 consumes 4 + 24 = 28 bytes
			// including the count itself.
			int nArrayCount = reader.ReadInt32();
			for (int nArrIdx = 0; nArrIdx < nArrayCount; nArrIdx++)
			{
              	// C# evaluates arguments left to right, so the three reads fill the Int3 in file
              	// order.
              	m_arrayRewards.Add(new Int3(reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32()));
			}
		}
	}
}
