/*
 * Shows the VIP privileges and gift rewards for one VIP level at a time. SetUIData sets the button
 * captions, reads the highest level from the VIP config table and starts on the player's level.
 * The left and right buttons move vipCounter one level at a time. Every change redraws two things:
 * the description, through SetVipPrivilegeDes, which also sets which page buttons are visible, and
 * the gift grid, through SetVipGift, which fetches the reward row for that level from
 * CreateItemData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

public class QHUI_VIP_Privilege : UIBase
{
    public UILabel vipNum;
    public UILabel contentLabel;
    public GameObject leftBtn;
    public GameObject rightBtn;
    public UIScrollView scrollView;

    private int maxVipLevel;
    private QH_Data_ActivityGroups tableActivityGroup;
    private SData_ActivitiesGroup data_ActivitiesGroup;

    public UILabel vipBtn;
    public UILabel btn;
    public GameObject item;
    public QH_Grid grid;

    /// <summary>
    /// Level of the page being shown. The click handlers stop stepping once it equals 1 or
    /// maxVipLevel.
    /// </summary>
    private int vipCounter = 1;

    public void SetUIData(int curVipLv)
    {
        vipBtn.text = LanguageManager.GetValue("VIP.Button_QuickEntry");
        btn.text = LanguageManager.GetValue("Common.Button_Recharge");
        maxVipLevel = TableManager.Instance.TableVipConfig.Parse<int, int>(VipConfigConstants.MAX_VIP_LEVEL);
        // A player at level 0 sees the page for level 1.
        vipCounter = (curVipLv == 0 ? 1 : curVipLv);
        SetVipPrivilegeDes(vipCounter);
        SetVipGift(vipCounter);
    }

    private void OnLeftBtnClick()
    {
        if (vipCounter == 1)
        {
            return;
        }
        vipCounter--;
        SetPageBtn(vipCounter);
        SetVipPrivilegeDes(vipCounter);
        SetVipGift(vipCounter);
    }

    private void OnRightBtnClick()
    {
        if (vipCounter == maxVipLevel)
        {
            return;
        }
        vipCounter++;
        SetPageBtn(vipCounter);
        SetVipPrivilegeDes(vipCounter);
        SetVipGift(vipCounter);
    }

    private void SetPageBtn(int level)
    {
        // At level 1 only the right button shows, and at maxVipLevel only the left one shows. Any
        // level in between shows both buttons.
        if (level == 1)
        {
            leftBtn.gameObject.SetActive(false);
            rightBtn.gameObject.SetActive(true);
        }
        else if (level == maxVipLevel)
        {
            leftBtn.gameObject.SetActive(true);
            rightBtn.gameObject.SetActive(false);
        }
        else
        {
            leftBtn.gameObject.SetActive(true);
            rightBtn.gameObject.SetActive(true);
        }
    }

    private void SetVipPrivilegeDes(int level)
    {
        vipNum.text = level.ToString();
        QH_Data_VipExp vipExpData = TableManager.Instance.TableVipExp.GetElement(level);
        // The table text stores line breaks as a backslash followed by n, so they are turned into
        // real newlines before display.
        contentLabel.text = LanguageManager.GetValue(vipExpData.VipPrivilege).Replace("\\n", "\n");
        SetPageBtn(level);
        // Returns the scroll bar to the top so a new level's text does not open part-way scrolled.
        scrollView.verticalScrollBar.value = 0;
    }

    private void SetVipGift(int level)
    {
        QH_Data_Activities curTableData = CreateItemData(level);
        // If the level has no reward row, the loop creates nothing and every pooled child is
        // hidden below.
        int dataCount = (curTableData == null ? 0 : curTableData.PropsRewards.Count);
        // The grid's existing children act as a pool. GetNewItemObj takes one from canUseItemList
        // or instantiates item, and UnActiveUnuseItem deactivates any that were not taken.
        List<GameObject> canUseItemList = Common.GetCanUseItemList(grid.gameObject);
        for (int i = 0; i < dataCount; ++i)
        {
            QHUI_VipGift itemObj = Common.GetNewItemObj<QHUI_VipGift>(canUseItemList, grid.gameObject, item);
            itemObj.gameObject.name = string.Format("{0:D4}", i);
            itemObj.SetUIData(curTableData.PropsRewards[i]);
        }
        Common.UnActiveUnuseItem(canUseItemList);
        grid.SetPosition();
    }

    /// <summary>
    /// Builds a map from VIP level to activity row, reading rows 24 to 39 of the activities table.
    /// Each row's CompleteConditionScript holds its level as text. When two rows give the same
    /// level, the later row replaces the earlier one. Returns null when no row matches vipLevel.
    /// </summary>
    private QH_Data_Activities CreateItemData(int vipLevel)
    {
        Dictionary<int, QH_Data_Activities> vipActivityData = new Dictionary<int, QH_Data_Activities>();
        QHDictionary<int, QH_Data_Activities> tableActivities = TableManager.Instance.TableActivities.Datas();
        vipActivityData.Clear();
        for (int i = 24; i <= 39; ++i)
        {
            int _vipLevel = Convert.ToInt32(tableActivities[i].CompleteConditionScript);
            QH_Data_Activities _data = tableActivities[i];
            if (vipActivityData.ContainsKey(_vipLevel))
            {
                vipActivityData[_vipLevel] = _data;
            }
            else
            {
                vipActivityData.Add(_vipLevel, _data);
            }
        }
        if (vipActivityData.ContainsKey(vipLevel))
        {
            return vipActivityData[vipLevel];
        }
        return null;
    }
}
