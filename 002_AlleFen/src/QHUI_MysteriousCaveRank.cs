/*
 * Shows the cave ranking that DataManager already holds, five entries per page, with left and
 * right buttons that move one page at a time. OnStart works out the page count, draws page 1, and
 * fills the player's own rank and highest cleared floor. Each page redraw reuses the grid's pooled
 * row items and deactivates the ones left over.
 */
using soldaNia.mProject.gameServer.protos;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 幽界洞窟排行榜界面
/// </summary>
public class QHUI_MysteriousCaveRank : UIBase
{
    /// <summary>
    /// 我的排名
    /// </summary>
    public UILabel myRankLabel;

    /// <summary>
    /// 曾经打通的最高层
    /// </summary>
    public UILabel highestLayer;

    public QH_Grid grid;

    /// <summary>
    /// 页码显示
    /// </summary>
    public UILabel pageText;


    public GameObject itemObj;

    /// <summary>
    /// A reference to DataManager's list, taken in OnStart. The counts below are also worked out
    /// only there.
    /// </summary>
    private List<Sm_MysteryCavern_Total> rankList;

    /// <summary>
    /// 当前页码
    /// </summary>
    int currentPage;

    /// <summary>
    /// 总数
    /// </summary>
    int totalCount;

    /// <summary>
    /// 总页数
    /// </summary>
    int totalPage;

    public override void OnStart()
    {
        rankList = DataManager.Instance.data_MysteriousCave.rankList;
        totalCount = rankList.Count;
        // For example, 12 entries make 3 pages. With 0 entries the page count is 0, the label
        // reads 1/0, and no rows are drawn.
        totalPage = Mathf.CeilToInt(totalCount / 5f);
        currentPage = 1;
        InitUIData(currentPage);

        int rankCountLimit = ConfigLoaderUtils.Parse<int, int>(TableManager.Instance.TableMysteryCavernConfig, 120);

        // A rank of 0 or less, or one above the limit in config entry 120, is shown as not on the
        // list.
        if (DataManager.Instance.data_MysteriousCave.myselfRank > rankCountLimit ||
            DataManager.Instance.data_MysteriousCave.myselfRank <= 0)
        {
            myRankLabel.text = string.Format(LanguageManager.GetValue("MysteryCave.MyRanking"),
                LanguageManager.GetValue("MysteryCave.NoOnRank"));
        }
        else
        {
            myRankLabel.text = string.Format(LanguageManager.GetValue("MysteryCave.MyRanking"),
                DataManager.Instance.data_MysteriousCave.myselfRank);
        }

        highestLayer.text = string.Format(LanguageManager.GetValue("MysteryCave.FinishFloor"),
            DataManager.Instance.data_MysteriousCave.historyHighestLayer);
    }

    /// <summary>
    /// 初始化界面数据
    /// </summary>
    /// <param name="page">当前页数</param>
    public void InitUIData(int page)
    {
        // Page p covers indices (p-1)*5 to p*5-1, with the end clamped to the last entry. For
        // example, page 3 of 12 entries runs from 10 to 11.
        int fromWho = (page - 1) * 5;
        int toWhoo = (page) * 5 - 1;
        if (toWhoo >= totalCount - 1)
        {
            toWhoo = totalCount - 1;
        }
        pageText.text = page.ToString() + "/" + totalPage.ToString();
        List<GameObject> canUseList = Common.GetCanUseItemList(grid.gameObject);
        for (int i = fromWho; i <= toWhoo; i++)
        {
            Sm_MysteryCavern_Total data = rankList[i];

            QHUI_MysteriousCaveRank_Item leaderboardItem = Common.GetNewItemObj<QHUI_MysteriousCaveRank_Item>(canUseList,
                grid.gameObject, itemObj);
            // Rows are named by their list index, zero-padded, for example 0010.
            leaderboardItem.gameObject.name = string.Format("{0:D4}", i);

            leaderboardItem.SetUIData(data);
        }
        Common.UnActiveUnuseItem(canUseList);
        grid.SetPosition();
    }

    public override void OnDisable()
    {
        // Going back to page 1 on disable matches the first page that OnStart draws.
        currentPage = 1;
    }

    #region 点击事件响应

    void OnLeftPageClick()
    {
        if (currentPage <= 1)
        {
            return;
        }
        currentPage--;
        InitUIData(currentPage);

    }

    void OnRightPageClick()
    {
        // The right button stops at the last page, and the left button stops at page 1.
        if (currentPage >= totalPage)
        {
            return;
        }
        currentPage++;
        InitUIData(currentPage);
    }

    void OnCloseBtnClick()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.MysteriousCaveRank);
    }

    #endregion
}
