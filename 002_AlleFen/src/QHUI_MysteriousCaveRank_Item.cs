/*
 * Fills one ranking row from a server record. It shows the rank, a head sprite chosen by icon id,
 * the player's name decoded from a byte buffer, and the guild name only when one is present. It
 * also shows the level and the highest cleared floor, each formatted through a language key.
 */
using soldaNia.mProject.gameServer.protos;
using UnityEngine;

/// <summary>
/// 排行榜单条显示格子
/// </summary>
public class QHUI_MysteriousCaveRank_Item : UIBase
{
    /// <summary>
    /// 排名
    /// </summary>
    public UILabel rankLabel;

    /// <summary>
    /// 角色头像
    /// </summary>
    public UISprite headPic;

    /// <summary>
    /// 角色名称
    /// </summary>
    public UILabel name;
    /// <summary>
    /// 角色所在工会名称
    /// </summary>
    public UILabel societyName;

    /// <summary>
    /// 等级
    /// </summary>
    public UILabel lv;

    /// <summary>
    /// 解锁通关层数的说明
    /// </summary>
    public UILabel flagLabel;
    /// <summary>
    /// 角色曾通关幽界洞窟层数
    /// </summary>
    public UILabel layerLabel;

    public void SetUIData(Sm_MysteryCavern_Total data)
    {
        rankLabel.text = string.Format(LanguageManager.GetValue("MysteryCave.TheRanking"),data.total);
        headPic.spriteName = GameCommon.GetPlayerHeadById(data.iconId);

        name.text = RuntimeCommon.GetStringByBuffer(data.playerName);

        // The guild buffer is decoded here and again for the text below. An empty result hides the
        // guild label, so pooled rows do not show a previous player's guild.
        if (!string.IsNullOrEmpty(RuntimeCommon.GetStringByBuffer(data.consortiaName)))
        {
            societyName.gameObject.SetActive(true);
            societyName.text = LanguageManager.GetValue("RankingList_Consortia")+"[" + RuntimeCommon.GetStringByBuffer(data.consortiaName)+"]";
        }
        else
        {
            societyName.gameObject.SetActive(false);
        }
        lv.text = string.Format(LanguageManager.GetValue("MysteryCave.TheLevel"),data.playerLevel) ;
        flagLabel.text = LanguageManager.GetValue("MysteryCave.FinishFloorNumber");
        // highestLevel from the record fills the floor label, and flagLabel above it holds the
        // fixed caption text.
        layerLabel.text = string.Format(LanguageManager.GetValue("MysteryCave.TheFloor"),data.highestLevel);
    }
}
