/*
 * Shows one battle of the ten-battle result: the battle number, whether a fragment was won and its
 * name, and the extra reward item. When TweenStart's scale animation ends, it reports its index to
 * the parent so the next entry can play.
 */
using UnityEngine;
using soldaNia.mProject.gameServer.protos;

public class QHUI_GrabTenBattleResult_Item : UIBase
{
    public UILabel title;
    public UILabel flag1;
    public UILabel flag2;
    public UILabel fragment;
    public GameObject itemObj;
    public TweenScale tweenScale;
    private QHUI_GrabTenBattleResult parentUI;
    private Sm_Grab_BattleGoods rewardInfo;
    /// <summary>
    /// The 1-based battle number used in the title.
    /// </summary>
    private int id;
    /// <summary>
    /// The 0-based position in the parent's list, passed back to OnTweenFinish.
    /// </summary>
    private int index;

    public void SetUIData(Sm_Grab_BattleGoods rewardInfo, int id, int index, QHUI_GrabTenBattleResult parentUI)
    {
        this.rewardInfo = rewardInfo;
        this.id = id;
        this.parentUI = parentUI;
        this.index = index;
        title.text = string.Format(LanguageManager.GetValue("Indiana_TheBattleTime"), id);
        // A chipId of 0 means no fragment was won in this battle: the fragment label is hidden and
        // the defeat text is shown.
        fragment.gameObject.SetActive(rewardInfo.chipId == 0 ? false : true);
        if (rewardInfo.chipId == 0)
        {
            flag1.text = LanguageManager.GetValue("Indiana_RobDefeated");
        }
        else
        {
            flag1.text = LanguageManager.GetValue("Indiana_RobSuccess");
            QH_Data_ItemTemplate_AntiqueFragment fragmentData = TableManager.Instance.TableItemTemplate_AntiqueFragment.GetElement(rewardInfo.chipId);
            fragment.text = LanguageManager.GetValue(fragmentData._Name);
        }

        flag2.text = LanguageManager.GetValue("Indiana_GexExtraAward");
        QHUI_Item script = itemObj.GetComponent<QHUI_Item>();
        // Every entry shows the extra reward from goods, whether or not a fragment was won.
        ItemBase itemBase = new ItemBase(rewardInfo.goods.dropGoodsId);
        itemBase.size = rewardInfo.goods.dropGoodsCount;
        script.SetData(itemBase);
    }

    public void TweenStart()
    {
        tweenScale.PlayForward();
        // The finish handler is added on each call. TweenEnd then tells the parent that this entry
        // is done.
        tweenScale.AddOnFinished(TweenEnd);
    }
    private void TweenEnd()
    {
        parentUI.OnTweenFinish(index);
    }
}
