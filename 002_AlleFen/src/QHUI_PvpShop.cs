/*
 * Lists the arena market's goods from data_Pvp.market and sends point exchanges for them. OnStart
 * sends SYNC_GOODS and draws at once from whatever market data is already held. Each row's buy
 * button keeps its own goods entry, and Buy checks the PVPPOINT balance against the same Price the
 * row shows before sending POINTEXCHANGE.
 */
using System.Collections.Generic;
using UnityEngine;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// The arena shop, from the arena: the goods of the game server's arena market at their
/// PVPMarketGoods prices in arena points, each bought once. It asks for the goods when it opens;
/// QHUICtr_Pvp refreshes it with each arena reply.
/// </summary>
public class QHUI_PvpShop : UIBase
{
    public UILabel labelTitle;
    public QH_Grid grid;
    public GameObject item;

    public override void OnStart()
    {
        labelTitle.text = LanguageManager.GetValue("Pvp.Main_Shop_Button");
        QHUICtr_Pvp.Request(Cm_Pvp.Action.SYNC_GOODS, null);
        Refresh();
        base.OnStart();
    }

    public override void Refresh()
    {
        Sm_Pvp_Market market = DataManager.Instance.data_Pvp.market;
        List<GameObject> rows = Common.GetCanUseItemList(grid.gameObject);
        for (int i = 0; i < market.pvpGoods.Count; i++)
        {
            Sm_Pvp_Goods goods = market.pvpGoods[i];
            // The ItemBase is built from the goods id only to draw the row's icon and name; it is
            // not kept.
            ItemBase itemBase = new ItemBase(goods.id);
            QHUI_Item row = Common.GetNewItemObj<QHUI_Item>(rows, grid.gameObject, item);
            // Names are zero-padded to four digits, e.g. Item0012 for the thirteenth goods.
            row.gameObject.name = string.Format("Item{0:D4}", i);
            row.SetData(itemBase, ItemUI_Type.Type_Simple);
            row.transform.Find("LabelName").GetComponent<UILabel>().text = LanguageManager.GetValue(itemBase.Name);
            row.transform.Find("LabelCount").GetComponent<UILabel>().text = string.Format(LanguageManager.GetValue("Pvp.Shop_Amount_Txt"), goods.count);
            row.transform.Find("LabelPrice").GetComponent<UILabel>().text = Price(goods).ToString();
            // A status of 0 shows the buy button and hides the bought mark; any other status does
            // the opposite.
            row.transform.Find("Bought").gameObject.SetActive(goods.status != 0);
            row.transform.Find("ButtonBuy").gameObject.SetActive(goods.status == 0);
            // goods is declared inside the loop, so each lambda holds its own row's entry; onClick
            // is assigned rather than added to, so a reused row keeps one handler.
            UIEventListener.Get(row.transform.Find("ButtonBuy").gameObject).onClick = go => Buy(goods);
        }
        Common.UnActiveUnuseItem(rows);
        grid.SetPosition();
        base.Refresh();
    }

    int Price(Sm_Pvp_Goods goods)
    {
        // The label and the check in Buy both come from this one computation over goodBzId, id and
        // count.
        return GameCommon.GetPvpMarketPrice(DataManager.Instance.data_Pvp.market.goodBzId, goods.id, goods.count);
    }

    void Buy(Sm_Pvp_Goods goods)
    {
        // Too few points gives a prompt instead of a request; e.g. 90 points against a price of
        // 100 stops here, 100 against 100 goes on.
        if (DataManager.Instance.data_playerResource.GetResourceNum((int)RESOURCE_TYPE.PVPPOINT) < Price(goods))
        {
            GameCommon.PushPromptResourceNotEnough((int)RESOURCE_TYPE.PVPPOINT);
            return;
        }
        // When IsItemBagCellEnough is false nothing is sent and this method shows no prompt of its
        // own.
        if (GameCommon.IsItemBagCellEnough())
        {
            NCMPvp m = new NCMPvp();
            m.msg.action = Cm_Pvp.Action.POINTEXCHANGE;
            // The market's goods entry is sent back whole as buyGood.
            m.msg.buyGood = goods;
            GameClient.Instance.SendMessage(m);
        }
    }

    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.PVPSHOP);
    }
}
