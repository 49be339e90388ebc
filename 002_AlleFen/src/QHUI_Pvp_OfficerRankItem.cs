/*
 * Holds a single ranking row that copies five preformatted strings from
 * QHUI_Pvp_OfficerRank.SetUIData into its labels, with no formatting or lookups of its own.
 */
using soldaNia.mProject.gameServer.protos;
using UnityEngine;

public class QHUI_Pvp_OfficerRankItem : UIBase
{
    public UILabel labelScore;          //积分
    public UILabel labelName;           //名字
    public UILabel labelOfficer;        //官衔
    public UILabel labelWin;            //最高连胜
    public UILabel labelRank;           //排名
    #region function
    public override void OnStart()
    {
        base.OnStart();
    }
    /// <summary>
    /// The argument order is score, name, title, streak, rank, and it must match the caller.
    /// </summary>
    public void SetUIData(string score, string name, string officer, string win, string rank)
    {
        labelScore.text = score;
        labelName.text = name;
        labelOfficer.text = officer;
        labelWin.text = win;
        labelRank.text = rank;
    }
    #endregion
}
