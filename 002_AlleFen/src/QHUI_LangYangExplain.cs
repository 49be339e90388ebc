/*
 * Pages through the country-war reward table four rows at a time, reusing four QHUI_LangYanItem
 * cells. OnStart sets the fixed labels, works out the page count from the table size and shows
 * page 1. The arrow buttons move between pages within 1 to maxPage and redraw. UpdatePanel fills
 * the cells from the table keys for the page, hides any cells past the end, and shows the player's
 * own count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 国战--奖励--国家
/// </summary>
public class QHUI_LangYangExplain : UIBase
{
    //关闭按钮
    public GameObject closeButtom;

    //子物体布局
    public UIGrid uigrid;

    //子物体
    public GameObject copyItem; //LangYanItem

    //提示文本
    public UILabel tipLabel;

    //箭魂称号
    public UILabel langyanLabel;

    //奖励胜场百分比
    public UILabel gainLabel;

    //右按钮
    public GameObject rightButton;

    //左按钮
    public GameObject leftButton;

    //页数标签
    public UILabel pageLabel;

    //我的箭魂数量
    public UILabel myLangYanLabel;

    //每页数量
    private const int pagemaxNumber = 4;

    //当前页
    private int currentPage = 1;

    //最大页数
    private int maxPage = 1;


    /// <summary>
    /// Number of rows in the reward table, read once in OnStart.
    /// </summary>
    private int explainmaxNumber;

    private List<QHUI_LangYanItem> itemList = new List<QHUI_LangYanItem>();

    /// <summary>
    /// 初始化数据
    /// </summary>
    public override void OnStart()
    {
        langyanLabel.text = LanguageManager.GetValue("CountryWar.Rocket_Name");
        gainLabel.text = LanguageManager.GetValue("CountryWar.Rocket_Reward");
        tipLabel.text = LanguageManager.GetValue("CountryWar.Rocket_Title");
        explainmaxNumber = TableManager.Instance.KingdomsWarReward.Count();
        currentPage = 1;
        // Rounds the page count up. For example, 10 rows give 10 / 4 = 2 with a remainder, so 3
        // pages, while 8 rows give exactly 2.
        if (explainmaxNumber % pagemaxNumber != 0)
            maxPage = (explainmaxNumber / pagemaxNumber) + 1;
        else
            maxPage = (explainmaxNumber / pagemaxNumber);

        UpdatePanel(currentPage);
        UIEventListener.Get(rightButton).onClick = (GameObject obj) =>
            {
                // Clicks on the last page are ignored, and the page stays at maxPage.
                if (currentPage >= maxPage)
                {
                    currentPage = maxPage;
                    return;
                }
                currentPage += 1;
                UpdatePanel(currentPage);

            };

        UIEventListener.Get(leftButton).onClick = (GameObject obj) =>
            {
                if (currentPage <= 1)
                {
                    currentPage = 1;
                    return;
                }
                currentPage -= 1;
                UpdatePanel(currentPage);
            };

        UIEventListener.Get(closeButtom).onClick = (GameObject obj) =>
        {
            UIManager.Instance.CloseUIWindow(UITYPE.LangYanExplain);
        };
    }

    private void UpdatePanel(int _page)
    {
        pageLabel.text = _page + "/" + maxPage;
        myLangYanLabel.text = string.Format(LanguageManager.GetValue("CountryWar.Rocket_Mine"), QHUICtr_CountryWar.Instacne.myLangYan);
        // The four cells are created on the first call only and reused for every later page.
        if (itemList.Count < 4)
        {

            for (int i = 0; i < pagemaxNumber; i++)
            {
                GameObject obj = Instantiate(copyItem) as GameObject;
                obj.transform.parent = uigrid.transform;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;

                itemList.Add(obj.GetComponent<QHUI_LangYanItem>());
            }

            uigrid.Reposition();
        }

        // Cells hidden for a short last page are shown again before refilling.
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].gameObject.SetActive(true);
        }

        // Offset of the page's first row. Page 3 gives 8, so with 10 rows only 2 remain to show.
        int temp = _page * 4 - 4;
        int tempmaxNumber = explainmaxNumber - temp;

        //最大数量
        if (tempmaxNumber > 4)
        {
            tempmaxNumber = 4;
        }

        for (int i = 0; i < tempmaxNumber; i++)
        {
            // Rows are read by key temp + i + 1, so page 1 uses keys 1 to 4 and page 3 uses keys 9
            // and 10.
            var _data = TableManager.Instance.KingdomsWarReward.GetElement(temp + i + 1);
            itemList[i].UpdateItem(_data);
        }

        if (tempmaxNumber < 4)
        {
            int lessnumber = 4 - tempmaxNumber;
            for (int i = 0; i < lessnumber; i++)
            {
                // Hides the trailing cells. With 2 rows left, lessnumber is 2 and indices 2 and 3
                // are hidden; an empty table hides all four.
                itemList[4 - (lessnumber - i)].gameObject.SetActive(false);
            }
        }
    }

}
