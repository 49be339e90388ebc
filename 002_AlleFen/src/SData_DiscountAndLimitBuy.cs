using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Discount and limited-purchase offers by table id, and the items last bought.
/// </summary>
public class SData_DiscountAndLimitBuy
{
    public QHDictionary<int, Sm_DiscountAndLimitBuy_OnePojo> datas = new QHDictionary<int, Sm_DiscountAndLimitBuy_OnePojo>();
    public QHList<Int2> items = new QHList<Int2>();

    /// <summary>
    /// Offers are keyed by their activity id; idAndCounts are the items just bought.
    /// </summary>
    public void SetData(Sm_DiscountAndLimitBuy data)
    {
        for (int i = 0; i < data.pojos.Count; i++)
        {
            datas[data.pojos[i].activityId] = data.pojos[i];
        }
        items.Clear();
        for (int i = 0; i < data.idAndCounts.Count; i++)
        {
            items.Add(new Int2(data.idAndCounts[i].id, data.idAndCounts[i].count));
        }
    }
}
