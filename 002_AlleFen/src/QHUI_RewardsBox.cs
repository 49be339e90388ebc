/*
 * Shows one star-reward box of a PVE chapter and lets the player claim it. SetData stores the
 * chapter id and box index and sets a flag, so the next Update runs Init once. Init picks one of
 * three buttons from the claim state and fills pooled reward icons from the chapter table row.
 * GetRewards checks bag space, sends the claim through QHUICtrl_Pve, plays a sound and closes the
 * window.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using AlleFen;

public class QHUI_RewardsBox : UIBase
{

    public GameObject ui_Item;
    public UILabel labelTile;
    public UILabel labelGet;
    public UILabel labelHasGet;
    public UILabel labelNotGet;
    public UIButton canGetBtn;
    public UIButton hasGetBtn;
    public UIButton canNotGetBtn;
    public GameObject rewardsParent;
    public UILabel labelText1;
    public UILabel labelText2;

    /// <summary>
    /// boxIdx indexes both StarLevel and StarLevelRewards of the chapter table row, so the two
    /// lists must line up.
    /// </summary>
    private int boxIdx;
    private int curChapterId;

    QHList<QHUI_Item> itemList = new QHList<QHUI_Item>();

    /// <summary>
    /// Set by SetData; Update clears it and runs Init once, so Init runs on the frame after the
    /// data arrives.
    /// </summary>
    bool isNeedRefresh = false;

    void Update()
    {
        if (isNeedRefresh)
        {
            isNeedRefresh = false;
            this.Init();
        }
    }


    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.PVE_CHAPTER_REWARDS);
    }

    public void GetRewards()
    {
        // A full bag opens the bag-full window and cancels the claim before anything is sent.
        if (!IsItemBagCellEnough())
        {
            return;
        }

        // During the player guide, the guide event is raised before the claim is sent.
        if (NewPlayerGuideManager.Instance.isGuideOpen)
        {
            NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.PveGetRewardBox);
        }
        QHUICtrl_Pve.Instance.GetRewards(this.curChapterId, this.boxIdx);
        SoundManager.StaticPlaySE("Sound/SE/UISE_LingQuBaoXiang01");
        this.OnClickClose();
    }

    /// <summary>
    /// 领取的宝箱
    /// </summary>
    /// <param name="boxIdx"></param>
    public void SetData(int boxIdx, int curChapterId)
    {
        this.boxIdx = boxIdx;
        this.curChapterId = curChapterId;
        isNeedRefresh = true;
        
    }

    void Init()
    {
        QH_Data_PVEChapter chapterData = TableManager.Instance.TablePVEChapter.GetElement(this.curChapterId);
        List<int> starLevels = chapterData.StarLevel;
        GetSetUtils.LabelText(this.labelTile, LanguageManager.GetValue("Campaign.ChapterStar_Text_Reward"));
        this.labelText1.text = string.Format(LanguageManager.GetValue("Campaign.ChapterStar_GetReward_Txt"), starLevels[this.boxIdx]);
        this.labelText2.text = LanguageManager.GetValue("Campaign.ChapterStar_GetReward_Txt2");
        GetSetUtils.LabelText(this.labelHasGet, LanguageManager.GetValue("Common.Button_Received"));
        GetSetUtils.LabelText(this.labelGet, LanguageManager.GetValue("Common.Button_Receive"));
        GetSetUtils.LabelText(this.labelNotGet, LanguageManager.GetValue("Common.Button_Receive"));
        // All three buttons are hidden first so that exactly one ends up active: claimed if this
        // box's star threshold is already in StarLevelGetRewards, locked if the chapter's star sum
        // is below the threshold, else claimable. For example, a threshold of 15 with 12 stars
        // shows the locked button.
        this.canGetBtn.gameObject.SetActive(false);
        this.hasGetBtn.gameObject.SetActive(false);
        this.canNotGetBtn.gameObject.SetActive(false);
        int sumStarLevel = DataManager.Instance.sData_Pve.ChapterMap[this.curChapterId].SumStarLevl;
        if (DataManager.Instance.sData_Pve.ChapterMap[this.curChapterId].StarLevelGetRewards.Contains(starLevels[this.boxIdx]))
        {
            this.hasGetBtn.gameObject.SetActive(true);
        }
        else
        {
            if (sumStarLevel < starLevels[this.boxIdx])
            {
                this.canNotGetBtn.gameObject.SetActive(true);
            }
            else
            {
                this.canGetBtn.gameObject.SetActive(true);
            }
        }
        List<string> starLevelRewards = chapterData.StarLevelRewards;
        string rewardStr = starLevelRewards[this.boxIdx];
        // The reward entry holds '&'-separated parts, each id:count; for example '5:2&7:1' yields
        // two icons, item 5 with size 2 and item 7 with size 1.
        string[] rewardItems = rewardStr.Split(new char[] { '&' });
        for (int i = 0; i < rewardItems.Length; i++)
        {
            GameObject gameObject = GetItem(i).gameObject;
            string strItem = rewardItems[i];
            int powerid = Convert.ToInt32(strItem.Split(new char[]
			{
				':'
			})[0]);
            int size = Convert.ToInt32(strItem.Split(new char[]
			{
				':'
			})[1]);
            ItemBase itemBase = new ItemBase();
            itemBase.SetData(powerid);
            itemBase.size = size;
            QHUI_Item script = gameObject.GetComponent<QHUI_Item>();
            script.SetData(itemBase);
            UILabel uILabel = gameObject.transform.FindChild("ItemName").GetComponent<UILabel>();
            uILabel.text = LanguageManager.GetValue(itemBase.Name);
            gameObject.SetActive(true);
        }
        // Pooled icons beyond the reward count stay hidden, and the grid then lays out the active
        // ones.
        for (int j = rewardItems.Length; j < this.itemList.Count; j++)
        {
            this.itemList[j].gameObject.SetActive(false);
        }
        this.rewardsParent.gameObject.GetComponent<QH_Grid>().SetPosition();
    }

    /// <summary>
    /// Returns the pooled icon at index, or creates one from ui_Item under rewardsParent and
    /// appends it; Init asks for indices in order, so the pool grows one entry at a time.
    /// </summary>
    private QHUI_Item GetItem(int index)
    {
        if (index < this.itemList.Count)
        {
            return this.itemList[index];
        }
        GameObject obj = UnityEngine.Object.Instantiate(this.ui_Item) as GameObject;
        Common.AddChildToGameObject(this.rewardsParent, obj);
        this.itemList.Add(obj.GetComponent<QHUI_Item>());
        return obj.GetComponent<QHUI_Item>();
    }

    private bool IsItemBagCellEnough()
    {
        if (DataManager.Instance.data_itemBag.IsFull())
        {
            UIManager.Instance.OpenUIWindow(UITYPE.MAINBAGFULL, SHOW_EFFECT.NONE);
            return false;
        }
        return true;
    }
}
