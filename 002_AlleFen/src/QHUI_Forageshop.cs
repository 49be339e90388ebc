/*
 * Lists every row of the country-war fodder table as a buy cell showing price, fodder amount and
 * icon. A click checks the battle state and the fodder cap held on QHUICtr_CountryWar.Instacne. It
 * then either refuses, asks to confirm a purchase that would pass the cap, or goes straight to the
 * money check and price confirmation. That confirmation sends RequestByForage with the row id. The
 * close button slides the window out to the left, and only after that removes its tweens and
 * closes it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AlleFen;

/// <summary>
/// 国战物资交易界面
/// </summary>
public class QHUI_ForageShop : UIBase
{

    public GameObject copyItem;

    public GameObject closeButton;

    public UIGrid uigrid;

    public UILabel tilLable;

    private List<GameObject> forageItemList = new List<GameObject>();

    /// <summary>
    /// 初始化数据
    /// </summary>
    public override void OnStart()
    {
        // Cells are built once, when the window starts.
        ShwoForageItem();
        UIEventListener.Get(closeButton).onClick = (GameObject obj) =>
        {
            OnTween2();
        };

        tilLable.text = LanguageManager.GetValue("CountryWar.Fodder_Title");
    }

    /// <summary>
    /// 显示物资
    /// </summary>
    private void ShwoForageItem()
    {
        QHDictionary<int, QH_Data_KingdomsWarFodder> total = TableManager.Instance.KingdomsWarFodder.Datas();
        QHList<int> key = total.keyList;
        // Rows are visited in the table's key list order, which becomes the order of the grid.
        for (int i = 0; i < key.Count; i++)
        {
            int args = key[i];
            // _item is declared inside the loop, so each cell's click handler keeps its own row.
            QH_Data_KingdomsWarFodder _item = total[args];
            GameObject obj = Instantiate(copyItem) as GameObject;
            obj.transform.parent = uigrid.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            // Each child label or sprite is filled only if the cell prefab contains it.
            Transform PriceLabel = obj.transform.FindChild("PriceLabel");
            if (PriceLabel != null)
            {
                PriceLabel.GetComponent<UILabel>().text = _item.Money.ToString();
            }
            Transform titleLabel = obj.transform.FindChild("titleLabel");
            if (titleLabel != null)
            {
                titleLabel.GetComponent<UILabel>().text = string.Format(LanguageManager.GetValue("CountryWar.Fodder_Number"), _item.Fodder);
            }
            Transform IconSprite = obj.transform.FindChild("IconSprite");
            if (IconSprite != null)
            {
                IconSprite.GetComponent<UISprite>().spriteName = _item.FodderPic;
            }
            UIEventListener.Get(obj).onClick = (GameObject obje) =>
            {
                if (QHUICtr_CountryWar.Instacne.countryWarState == CountryWarState.Battle)
                {
                    UIManager.Instance.PushPrompt(LanguageManager.GetValue("CountryWar.Fodder_Battle"));
                    return;
                }
                // This is the fodder total after the purchase. For example, 80 held plus a 30 row
                // gives 110, which is compared with the cap below.
                int anticipateforages = QHUICtr_CountryWar.Instacne.foragenumber + _item.Fodder;

                // Shared by the direct path and the over-cap path. The VIPMONEY balance is checked
                // only when this runs, so an over-cap purchase is confirmed first and can still
                // stop for lack of money.
                Action BuyEvent = () =>
                {
                    //若当前钱不足
                    if (_item.Money > DataManager.Instance.data_itemBag.GetNormalItemNum((int)RESOURCE_TYPE.VIPMONEY))
                    {
                        GameCommon.PushPromptResourceNotEnough((int)RESOURCE_TYPE.VIPMONEY);
                        return;
                    }

                    string content = string.Format(LanguageManager.GetValue("CountryWar.Fodder_PopupBuyPrompt"), _item.Money, _item.Fodder);
                    // The confirm button carries the price; pressing it sends the purchase request
                    // with this row's id.
                    SecondConfirmData.ButtonData button1 = new SecondConfirmData.ButtonData(RESOURCE_TYPE.VIPMONEY, "", _item.Money, (object[] param) =>
                    {
                        Debug.Log(_item.Id);
                        GGameMsgProcess.Instance.RequestByForage(_item.Id);
                    }, _item.Money);

                    SecondConfirmData data = new SecondConfirmData(LanguageManager.GetValue("Common.BagFull_Title"), content, button1);
                    UIManager.Instance.OpenSecondConfirmWindow(data, SHOW_EFFECT.NONE);
                };


                //判定是否到了上限
                if (QHUICtr_CountryWar.Instacne.foragenumber >= QHUICtr_CountryWar.Instacne.foragesuperior)
                {
                    // Already at or over the cap, so only a prompt is shown and nothing is bought.
                    UIManager.Instance.PushPrompt(LanguageManager.GetValue("CountryWar.Fodder_Prompt"));
                }
                else if (anticipateforages > QHUICtr_CountryWar.Instacne.foragesuperior)
                {
                    // Below the cap now but over it after buying, as with 80 + 30 against 100. OK
                    // runs BuyEvent and Cancel does nothing.
                    string content = LanguageManager.GetValue("CountryWar.Fodder_PopupPrompt");
                    SecondConfirmData.ButtonData[] buttonData = new SecondConfirmData.ButtonData[2];
                    buttonData[0] = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, LanguageManager.GetValue("Common.Button_OK"), 0, (object[] param) =>
                    {
                        BuyEvent();
                    });
                    buttonData[1] = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, LanguageManager.GetValue("Common.Button_Cancel"), 0, null);
                    SecondConfirmData data = new SecondConfirmData(LanguageManager.GetValue("Common.BagFull_Title"), content, buttonData);
                    UIManager.Instance.OpenSecondConfirmWindow(data, SHOW_EFFECT.NONE);
                    return;
                }
                else
                {
                    // The total stays within the cap, so the money check and price confirmation
                    // follow directly.
                    BuyEvent();
                }
            };
        }
        uigrid.Reposition();
    }

    public override void Refresh()
    {
    }

    /// <summary>
    /// 其外弹出
    /// </summary>
    private void OnTween2()
    {
        // CloseWindow is called by name when the 0.4 second slide-out ends, so the window stays
        // open while it animates.
        EventDelegate ed = new EventDelegate(this, "CloseWindow");
        TweenManager.PositionOutLeft(gameObject, 0.4f, ed);
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    private void CloseWindow()
    {
        // Removes any TweenPosition and TweenScale left on the window before closing it.
        if (GetComponent<TweenPosition>())
        {
            Destroy(GetComponent<TweenPosition>());
        }
        if (GetComponent<TweenScale>())
        {
            Destroy(GetComponent<TweenScale>());
        }
        UIManager.Instance.CloseUIWindow(UITYPE.ForageShop);
    }

    private void OnDestroy()
    {
        // Clears the close handler when the window is destroyed.
        UIEventListener.Get(closeButton).onClick = null;
    }
}
