/*
 * Reads one ID-keyed row: an int32 ID followed by a count-prefixed list of int32 values, exposed
 * as GainWay.
 */
using System.Collections.Generic;
using System.Security;
using System.IO;
using strTab = System.Collections.Generic.Dictionary<int, QH_Data_OutputGuide>;

#pragma warning disable 219

public class QH_Data_OutputGuide : QH_Data_Base
{
    private int m_nId;
    private List<int>  m_arrayGainWay = new List<int>();
    
    public int ID
    {
         get { return m_nId; }
    }
    public int Id
    {
         get { return m_nId; }
    }
    public List<int> GainWay
    {
         get { return m_arrayGainWay; }
    }
    public void ReadMemory(BinaryReader reader)
    {
        m_nId = reader.ReadInt32();
        // A count of 0 leaves GainWay empty; otherwise that many int32 values follow.
        int gainwayCount = reader.ReadInt32();
        for (int i=0;i<gainwayCount;++i)
        {
            int objGainWay = reader.ReadInt32();
            m_arrayGainWay.Add(objGainWay);
        }
    }
}
