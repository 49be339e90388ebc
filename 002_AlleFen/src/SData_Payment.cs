using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Recharge state: products bought before, month cards, VIP.
/// </summary>
public class SData_Payment
{
    public List<int> payedId = new List<int>();
    public QHDictionary<int, Sm_Payment_CardInfo> cardInfos = new QHDictionary<int, Sm_Payment_CardInfo>();
    public int viplv;
    public int vipTotalExp;
}
