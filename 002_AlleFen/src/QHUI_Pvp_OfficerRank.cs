/*
 * Shows a paged ranking of players by military title, with the local player's own rank, score,
 * title and best win streak above it, all read from DataManager's military-rank data. OnStart
 * caches that data, fills the header and personal labels, works out the page count at ten rows per
 * page and draws page one. SetUIData fills the grid rows for one page, and the previous and next
 * handlers move curPage within 1..maxPage and redraw. OnDisable puts curPage back to 1, while
 * maxPage and the personal labels are set only in OnStart.
 */
using soldaNia.mProject.gameServer.protos;
using System;
using System.Collections.Generic;
using UnityEngine;

public class QHUI_Pvp_OfficerRank : UIBase
{
    public QH_Grid grid;
    public UILabel labelPage;

    public UILabel labelRank;           //排名
    public UILabel labelName;           //名字
    public UILabel labelScore;          //积分
    public UILabel labelOfficer;        //官衔
    public UILabel labelWin;            //最高连胜

    public UILabel labelTitle;          //标题

    public GameObject item;

    public UILabel labelMyRank;
    public UILabel labelMyScore;
    public UILabel labelMyOfficer;
    public UILabel labelMyWin;

    public UILabel rankValue;           //个人排名
    public UILabel scoreValue;          //个人积分
    public UILabel officerValue;        //个人官衔
    public UILabel winValue;            //个人最高连胜

    private int curPage;        //客户端记录的当前页数
    private int maxPage;   //客户端记录的 最大页数
    SData_MilitaryRank sdata;

    #region function
    public override void OnStart()
    {
        if(sdata == null)
        {
            sdata = DataManager.Instance.data_MilitaryRank;
        }
        labelName.text = LanguageManager.GetValue("PVP.OfficialPost_RankingName");
        labelRank.text = LanguageManager.GetValue("PVP.OfficialPost_RankingTxt");
        labelScore.text = LanguageManager.GetValue("PVP.OfficialPost_RankingIntegral");
        labelOfficer.text = LanguageManager.GetValue("PVP.OfficialPost_RankingPost");
        labelWin.text = LanguageManager.GetValue("Ranking.Title_09");
        labelTitle.text = LanguageManager.GetValue("PVP.OfficialPost_RankingList");

        labelMyRank.text = LanguageManager.GetValue("PVP.OfficialPost_MineRanking");
        rankValue.text = sdata.myInfo.rank.ToString();
        labelMyScore.text = LanguageManager.GetValue("PVP.OfficialPost_MyIntegral");
        scoreValue.text = sdata.myInfo.score.ToString();
        labelMyOfficer.text = LanguageManager.GetValue("PVP.OfficialPost_MinePost");
        // A militaryRank of 0 means the player holds no title, so a fixed placeholder text is
        // shown instead of a table lookup.
        if (sdata.myInfo.militaryRank == 0)
        {
            officerValue.text = "无";
        }
        else
        {
            officerValue.text = LanguageManager.GetValue(TableManager.Instance.TableCountryBattlePost.GetElement(sdata.myInfo.militaryRank).PostName);
        }
        
        labelMyWin.text = LanguageManager.GetValue("PVP.OfficialPost_MineHighVictory");
        // Streaks above 20 read "MAX", while a streak of exactly 20 still shows "20".
        if (sdata.myInfo.maxWinTimes > 20)
        {
            winValue.text = "MAX";
        }
        else
        {
            winValue.text = sdata.myInfo.maxWinTimes.ToString();
        }

        // Ten rows per page, so 25 entries give CeilToInt(2.5) = 3 pages. An empty list gives 0,
        // which is raised to 1 so the label reads "1/1" and both page buttons stay inert.
        maxPage = Mathf.CeilToInt(sdata.rankList.Count / 10f);
        if (maxPage == 0)
        {
            maxPage = 1;
        }
        curPage = 1;

        SetUIData(curPage);

        base.OnStart();
    }
    public void SetUIData(int page)
    {
        List<GameObject> gol = Common.GetCanUseItemList(grid.gameObject);
        // Page p covers indices (p-1)*10 to p*10-1, with end clamped to the last entry. For
        // example, page 3 of 25 entries covers 20..24. With an empty list end becomes -1 and the
        // loop draws nothing.
        int start = (page - 1) * 10;
        int end = page * 10 - 1;
        if (end >= sdata.rankList.Count)
        {
            end = sdata.rankList.Count - 1;
        }

        List<Sm_MilitaryRank_PlayerInfo> ranks = sdata.rankInfo;
        for (int i = start; i <= end; i++)
        {
            // gol is collected once before the loop and passed to both GetNewItemObj and
            // UnActiveUnuseItem, so both calls work on the same set of existing grid children.
            QHUI_Pvp_OfficerRankItem script = Common.GetNewItemObj<QHUI_Pvp_OfficerRankItem>(gol, grid.gameObject, item);
            // Zero-padded names such as "Item0012" compare in the same order as their indices.
            script.gameObject.name = string.Format("Item{0:D4}", i);
            string score = sdata.rankList[i].socre.ToString();
            string name = CommonVariable.GetStringByBuffer(sdata.rankList[i].name);
            string scoreText = string.Empty;
            int officer = sdata.rankList[i].militaryRank;
            // scoreText actually holds the title name, and it stays empty for rows whose title id
            // is 0.
            if(officer != 0)
            {
                scoreText = LanguageManager.GetValue(TableManager.Instance.TableCountryBattlePost.GetElement(officer).PostName);
            }
            
            string win = sdata.rankList[i].maxWinTimes.ToString();
            string rank = sdata.rankList[i].rank.ToString();
            script.SetUIData(score, name, scoreText, win, rank);
        }
        // The page label reads curPage, not the page argument, so callers must update curPage
        // before calling, as every caller here does.
        labelPage.text = string.Format("{0}/{1}", curPage, maxPage);

        Common.UnActiveUnuseItem(gol);
        grid.SetPosition();
    }
    #endregion

    #region UI
    public void OnClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.PvpOfficerRank);
    }
    public void OnLastPageClick()
    {
        // Clicks on the first page are ignored.
        if (curPage <= 1)
        {
            return;
        }
        else
        {
            curPage--;
            SetUIData(curPage);
        }
    }
    public void OnNextpageClick()
    {
        // Clicks on the last page are ignored.
        if (curPage >= maxPage)
        {
            return;
        }
        else
        {
            curPage++;
            SetUIData(curPage);
        }
    }
    #endregion

    public override void OnDisable()
    {
        curPage = 1;
        base.OnDisable();
    }
}
