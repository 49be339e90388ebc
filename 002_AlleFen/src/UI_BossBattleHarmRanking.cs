/*
 * Shows the weekly boss damage ranking ten rows per page, taken from the cached league boss
 * weekRankList, and gives each row the bonus table entry for its rank. The page buttons move
 * currentPage within range and redraw the list. Rows are reused from the grid's children through
 * Common helpers, and unused rows are deactivated; OnDisable sets the page back to the first.
 */
using System.Collections.Generic;
using AlleFen;
using UnityEngine;

[QHORM("qhui_bossbattlehramranking.prefab")]
public class UI_BossBattleHarmRanking : UIBase
{
    /// <summary>
    /// Number of rows per page.
    /// </summary>
    private const int ROW_COUNT = 10;
    protected QHList<QHUI_BossBattleHarmRankingItem> leagueWeekHramRank = new QHList<QHUI_BossBattleHarmRankingItem>();
    public UILabel pageText;
    public UILabel titleText;
    public UILabel rankLable;
    public UILabel nameLabel;
    public UILabel bossHarmLabel;
    public UILabel outputLabel;
    public UILabel RefreshLabel;

    public QH_Grid bossWeekHarmRanlGrid;
    public GameObject WeekhramRankingItem;

    private int currentPage;
    private int totalCount;
    private int totalPage;

    public override void OnStart()
    {
        this.titleText.text = LanguageManager.GetValue("ConsortiaBoss.HurtRanking_Title");
        this.rankLable.text = LanguageManager.GetValue("ConsortiaBoss.HurtRanking_Ranking");
        this.nameLabel.text = LanguageManager.GetValue("ConsortiaBoss.HurtRanking_Name");
        this.bossHarmLabel.text = LanguageManager.GetValue("ConsortiaBoss.HurtRanking_Hurt");
        this.outputLabel.text = LanguageManager.GetValue("ConsortiaBoss.HurtRanking_Reward");
        this.RefreshLabel.text = LanguageManager.GetValue("ConsortiaBoss.HurtRanking_Prompt");
        this.RefreshData();
    }

    private void InitUIData()
    {
        this.RefreshData();
    }
    public override void OnDisable()
    {
        this.currentPage = 0;
    }

    private void OnLeftPageClick()
    {
        // Ignored on the first page; OnRightPageClick likewise ignores clicks on the last page.
        if (this.currentPage <= 0)
        {
            return;
        }
        this.currentPage--;
        this.InitUIData();
    }

    private void OnRightPageClick()
    {
        if (this.currentPage >= this.totalPage - 1)
        {
            return;
        }
        this.currentPage++;
        this.InitUIData();
    }

    private void OnCloseBtnClick()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.LeagueBossBattleHarmRanking);
    }

    public void RefreshData()
    {
        SData_League_Boss boss = DataManager.Instance.data_League.boss;
        // Missing boss data counts as zero entries.
        totalCount = boss == null ? 0 : boss.weekRankList.Length;
        // Rounds the page count up and keeps at least one page: 25 entries give 2 + 1 = 3 pages,
        // and 0 entries give 1.
        totalPage = totalCount / ROW_COUNT;
        if (totalCount == 0)
        {
            totalPage = 1;
        }
        else if (totalCount % ROW_COUNT > 0)
        {
            totalPage++;
        }
        // Clamps the page in case the list has shrunk since currentPage was last set.
        int page = Mathf.Clamp(currentPage, 0, totalPage - 1);
        boss = DataManager.Instance.data_League.boss;
        int startIndex = page * ROW_COUNT;
        // The last page stops at totalCount, so page index 2 of 25 entries covers indices 20–24.
        int endIndex = (page + 1) * ROW_COUNT;
        if (endIndex >= totalCount)
        {
            endIndex = totalCount;
        }
        this.pageText.text = (page + 1).ToString() + "/" + totalPage.ToString();
        List<GameObject> canUseItemList = Common.GetCanUseItemList(this.bossWeekHarmRanlGrid.gameObject);
        for (int i = startIndex; i < endIndex; i++)
        {
            // Bonus rows are keyed by rank, which starts at 1.
            QH_Data_ConsortiaBossBonus element = TableManager.Instance.TableConsortiaBossBonus.GetElement(i+1);
            QHUI_BossBattleHarmRankingItem boss01HlabRankingScript = Common.GetNewItemObj<QHUI_BossBattleHarmRankingItem>(canUseItemList, this.bossWeekHarmRanlGrid.gameObject, this.WeekhramRankingItem);
            // Four-digit padded names such as "0007" sort in the same order as the numbers.
            boss01HlabRankingScript.gameObject.name = string.Format("{0:D4}", i);
            boss01HlabRankingScript.SetData(i+1, boss.weekRankList[i].playerName, boss.weekRankList[i].damage, element);
        }
        // Deactivates grid children that this page did not use.
        Common.UnActiveUnuseItem(canUseItemList);
        this.bossWeekHarmRanlGrid.SetPosition();
    }


}
