using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Mystery shop data from the last MysteryMarket reply; an open shop window is redrawn on each one.
/// </summary>
public class QHUICtrl_MysteryShop
{
    private static QHUICtrl_MysteryShop _instance = null;
    public static QHUICtrl_MysteryShop Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new QHUICtrl_MysteryShop();
            }
            return _instance;
        }
    }

    public long lastRefreshTime;
    public int goodBzId;
    public int hasRefreshTimes;
    public List<Sm_MysteryMarketGoods> mysteryGoods = new List<Sm_MysteryMarketGoods>();

    /// <summary>
    /// A failed reply only changes nothing; a good one replaces the whole shop.
    /// </summary>
    public void OnSMMsg(GTCPMessage message)
    {
        NSMMysteryMarket msg = message as NSMMysteryMarket;
        if (msg == null || msg.msg.resultCode != 0)
        {
            return;
        }
        lastRefreshTime = msg.msg.lastRefreshTime;
        goodBzId = msg.msg.goodBzId;
        hasRefreshTimes = msg.msg.hasRefreshTimes;
        mysteryGoods = new List<Sm_MysteryMarketGoods>(msg.msg.goods);
        if (UIManager.Instance.IsOpen(UITYPE.MysteryShop))
        {
            QHUI_MysteryShop window = UIManager.Instance.GetWindowScript<QHUI_MysteryShop>(UITYPE.MysteryShop);
            if (window != null)
            {
                window.UpdateData();
            }
        }
    }
}
