/*
 * SetData merges a payment message into the held state. Each part is applied only when the message
 * carries it, so a reply about one thing leaves the rest unchanged.
 */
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

    public void SetData(Sm_Payment data)
    {
        if (data.payedId.Count > 0)
        {
            payedId = new List<int>(data.payedId);
        }
        // Cards are merged by cardId: a card that is sent replaces its entry, and cards that are
        // not sent stay.
        for (int i = 0; i < data.cardInfo.Count; i++)
        {
            cardInfos[data.cardInfo[i].cardId] = data.cardInfo[i];
        }
        if (data.vipLevel > 0 || data.vipExp > 0)
        {
            viplv = data.vipLevel;
            vipTotalExp = data.vipExp;
        }
    }
}
