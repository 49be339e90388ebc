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
    public List<Int2> items = new List<Int2>();
}
