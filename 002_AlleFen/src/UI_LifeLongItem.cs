/*
 * Builds the tier boxes of the lifelong spend panel. QHUI_ContentItem01.SetData walks the tier
 * table and gives each QHUI_BoxItem its data: whether today's spend reaches the tier, whether its
 * reward is claimed, its threshold, its rewards and its id. It also sets the progress bar across
 * all tiers. Clicking a box opens the reward dialog and passes it the stored values.
 * QHUI_ContentItem02 only sets its text. Table rows are read by keys 1 through Count, so the tier
 * keys must start at 1 and have no gaps.
 */
using System.Collections.Generic;
using UnityEngine;

public class QHUI_BoxItem : UIBase
{
    public GameObject markEF;

    public UILabel labelCount;

    public UISprite spriteBox;

    int id = -1;

    private List<Int2> propsRewards;

    private bool isShow;

    private bool isGain;

    /// <summary>
    /// A claimed box (isShow) shows the opened sprite, hides the effect and stops its animation.
    /// Otherwise the effect and the animation follow isCanGain, and the closed sprite shows.
    /// </summary>
    public void SetData(bool isShow, bool isCanGain, int id, int count, List<Int2> propsRewards, SData_LifeLong data)
    {
        labelCount.text = count.ToString();
        if (isShow)
        {
            markEF.SetActive(false);        
            spriteBox.transform.GetComponent<Animation>().enabled = false;
            spriteBox.spriteName = SpriteAtlasKai(id);
        }
        else
        {
            markEF.SetActive(isCanGain);
            spriteBox.transform.GetComponent<Animation>().enabled = isCanGain;
            spriteBox.spriteName = SpriteAtlas(id);
        }
        this.propsRewards = propsRewards;
        this.id = id;
        this.isShow = isShow;
        this.isGain = isCanGain;
    }

    public void OnClickBox()
    {
        // The dialog's SetData runs only when OpenUIWindow returns true, with the values stored by
        // this box's SetData.
        if (UIManager.Instance.OpenUIWindow(UITYPE.LifeLongRewards, SHOW_EFFECT.NONE))
        {
            QHUI_LifeLongReward reward = UIManager.Instance.GetWindowScript<QHUI_LifeLongReward>(UITYPE.LifeLongRewards);
            reward.SetData(propsRewards, id, isShow, isGain);
        }
    }

    /// <summary>
    /// Ids 1-6 map in pairs onto three closed-box sprites. Any other id gives an empty sprite name.
    /// </summary>
    public string SpriteAtlas(int id)
    {
        string str = string.Empty;
        switch (id)
        {
            case 1:
                str = "image_GuoZhan_18";
                break;
            case 2:
                str = "image_GuoZhan_18";
                break;
            case 3:
                str = "image_GuoZhan_17";
                break;
            case 4:
                str = "image_GuoZhan_17";
                break;
            case 5:
                str = "image_GuoZhan_16";
                break;
            case 6:
                str = "image_GuoZhan_16";
                break;
        }
        return str;
    }

    /// <summary>
    /// Uses the same id pairing as SpriteAtlas, but returns the opened variant of each sprite.
    /// </summary>
    public string SpriteAtlasKai(int id)
    {
        string str = string.Empty;
        switch (id)
        {
            case 1:
                str = "image_GuoZhan_18kai";
                break;
            case 2:
                str = "image_GuoZhan_18kai";
                break;
            case 3:
                str = "image_GuoZhan_17kai";
                break;
            case 4:
                str = "image_GuoZhan_17kai";
                break;
            case 5:
                str = "image_GuoZhan_16kai";
                break;
            case 6:
                str = "image_GuoZhan_16kai";
                break;
        }
        return str;
    }
}

public class QHUI_ContentItem01 : UIBase
{
    public UIProgressBar proBar;

    public UILabel chargeLabel;

    public GameObject item;

    public QH_Grid Grid;

    private QH_Table_LifeLongVipMoney tableData;

    public override void OnStart()
    {
        chargeLabel.text = LanguageManager.GetValue("LifeLong.MoneyDay_Title");
    }

    public void SetData(QH_Table_LifeLongVipMoney tableData, SData_LifeLong data, SData_LifeLongResource dataRe)
    {
        this.tableData = tableData;
        List<GameObject> itemList = Common.GetCanUseItemList(Grid.gameObject);
        // The bar is set before the loop and depends only on today's spend and the thresholds.
        proBar.value = CalcProgressValue(data.todayVipMoney);
        // Datas() is indexed with i + 1, so a table of 6 rows is read at keys 1 through 6.
        for (int i = 0; i < tableData.Datas().Count; i++)
        {
            QHUI_BoxItem boxItem = Common.GetNewItemObj<QHUI_BoxItem>(itemList, Grid.gameObject, item);
            boxItem.gameObject.name = string.Format("Item{0:D4}", i);
            // canGain compares today's spend with this tier's threshold. isShow checks whether
            // this tier's Id is among the claimed rewardIds.
            bool canGain = isCanGain(data.todayVipMoney, tableData.Datas()[i + 1].vipMoney);
            bool isShow = dataRe.rewardIds.Contains(tableData.Datas()[i + 1].Id);
            int count = tableData.Datas()[i + 1].vipMoney;
            List<Int2> rewards = tableData.Datas()[i + 1].PropsRewards;
            int id = tableData.Datas()[i + 1].Id;
            boxItem.SetData(isShow, canGain, id, count, rewards, data);
        }
        Grid.SetPosition();
    }

    /// <summary>
    /// Reaching the threshold exactly counts: 300 against 300 returns true.
    /// </summary>
    public bool isCanGain(int curNum, int tarNum)
    {
        if (curNum >= tarNum)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    private float CostValue(float value)
    {
        float cost = 0f;
        if (value >= 0 && value < tableData.Datas()[1].vipMoney)
        {
            cost = 0;
        }
        else if (value >= tableData.Datas()[1].vipMoney && value < tableData.Datas()[2].vipMoney)
        {
            cost = 1;
        }
        else if (value >= tableData.Datas()[2].vipMoney && value < tableData.Datas()[3].vipMoney)
        {
            cost = 2;
        }
        else if (value >= tableData.Datas()[3].vipMoney && value < tableData.Datas()[4].vipMoney)
        {
            cost = 3;
        }
        else if (value >= tableData.Datas()[4].vipMoney && value < tableData.Datas()[5].vipMoney)
        {
            cost = 4;
        }
        else if (value >= tableData.Datas()[5].vipMoney && value < tableData.Datas()[6].vipMoney)
        {
            cost = 5;
        }
        else if (value >= tableData.Datas()[6].vipMoney)
        {
            cost = 6;
        }
        return cost;
    }

    /// <summary>
    /// 计算进度条，将所有条块分到[0,1)范围里均分
    /// </summary>
    private float CalcProgressValue(int vipMoney)
    {
        // Each tier takes an equal 1/itemCount of the bar, whatever the gap between thresholds.
        // With thresholds 100, 300 and 600 and a spend of 200, the loop stops at i=1: (1 +
        // (200-100)/(300-100)) / 3 = 0.5. A spend at or above the last threshold returns 1.
        if (vipMoney <= 0)
        {
            return 0f;
        }
        int itemCount = tableData.Datas().Count;
        float last_vipMoney = 0;
        for (int i = 0; i < itemCount; i++)
        {
            int next_index = i + 1;
            int next_vipMoney = tableData.Datas()[next_index].vipMoney;
            if (vipMoney < next_vipMoney)
            {
                float item_precent = i + (float)(vipMoney - last_vipMoney) / (next_vipMoney - last_vipMoney);
                return item_precent / itemCount;
            }
            last_vipMoney = next_vipMoney;
        }
        return 1;
    }
}

/// <summary>
/// Shown by the lifelong window in place of the box grid once every tier is claimed.
/// </summary>
public class QHUI_ContentItem02 : UIBase
{
    public UILabel labelDes;

    public override void OnStart()
    {
        labelDes.text = LanguageManager.GetValue("LifeLong.TodayMoneyEnd_Desc");
    }
}
