/// <summary>
/// Fills a league boss stage entry with a stage sprite, up to three boss names and a boss sprite; a
/// null second or third name hides that label's parent object.
/// </summary>
[QHORM("qhui_leaguemainbossitem.prefab")]
public class QHUI_LeahueMainBossItem : UIBase
{
    public UISprite customsPassName;              //关卡
    public UISprite bossItem;                     //boss图片
    public UILabel bossName1;                     //Boss1名称
    public UILabel bossName2;                     //Boss2名称
    public UILabel bossName3;                     //Boss3名称

    public void SetUiData(string LeaguepassName, string LeaguebossName1, string LeaguebossName2, string LeaguebossName3, string LeagueneedLV, string LeaguebossItem)
    {
        this.customsPassName.spriteName = LeaguepassName;
        this.bossName1.text = LeaguebossName1;
        this.bossName2.text = LeaguebossName2;

        if (LeaguebossName2 == null)
        {
            bossName2.parent.gameObject.SetActive(false);
        }
        this.bossName3.text = LeaguebossName3;
        if (LeaguebossName3 == null)
        {
            bossName3.parent.gameObject.SetActive(false);
        }
        this.bossItem.spriteName = LeaguebossItem;
    }
}
