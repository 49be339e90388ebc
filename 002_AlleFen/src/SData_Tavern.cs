using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// The feasts of the tavern and the items the last draw gave.
/// </summary>
public class SData_Tavern
{
    public QHDictionary<int, SData_Feast> mFeastList = new QHDictionary<int, SData_Feast>();
    public QHList<Int3> mItemList = new QHList<Int3>();

    /// <summary>
    /// Counts the free-draw wait of every feast down to now.
    /// </summary>
    public void UpdateAllFeast()
    {
        for (int i = 0; i < mFeastList.keyList.Count; i++)
        {
            mFeastList[mFeastList.keyList[i]].Update();
        }
    }

    /// <summary>
    /// A feast with a refresh cd counts down to its next free draw (0 = free now); one without
    /// has none (-1). A feast whose first paid draw is not taken yet still gives its first drop.
    /// </summary>
    public void SetData(Sm_Tavern data)
    {
        for (int i = 0; i < data.feast.Count; i++)
        {
            Sm_Feast feastData = data.feast[i];
            SData_Feast feast = mFeastList.ContainsKey(feastData.feastId) ? mFeastList[feastData.feastId] : new SData_Feast();
            feast.id = feastData.feastId;
            QH_Data_Feast table = TableManager.Instance.TableFeast.GetElement(feast.id);
            int cd;
            feast.isFreeTimeExsit = table != null && int.TryParse(table.RefreshCd, out cd) && cd > 0;
            feast.isFirst = !feastData.hasFirstCostDrop;
            feast.remainCount = feastData.sumDropNum;
            if (feast.isFreeTimeExsit)
            {
                double seconds = (TimeUtils.GetDateTime(feastData.nextRefreshTimestamp.ToString()) - TimeUtils.GetServerDateTime()).TotalSeconds;
                feast.SetFreeTime(seconds <= 0 ? 0 : (int)Math.Ceiling(seconds));
            }
            else
            {
                feast.SetFreeTime(-1);
            }
            mFeastList[feast.id] = feast;
        }
        if (data.action == Sm_Tavern.Action.RESP_DROP || data.action == Sm_Tavern.Action.RESP_TEN_LOTTERY_DROP)
        {
            mItemList.Clear();
            for (int i = 0; i < data.idAndCounts.Count; i++)
            {
                mItemList.Add(new Int3(data.idAndCounts[i].itemId, data.idAndCounts[i].count, data.idAndCounts[i].covert ? 1 : 0));
            }
        }
    }
}
