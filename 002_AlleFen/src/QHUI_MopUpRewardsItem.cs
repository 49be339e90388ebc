/*
 * One round's row in the mop-up list. SetData stores the round data and its parent link, then Init
 * fills the labels and creates a hidden icon per reward item. BeginTween scales the row in. When
 * that tween ends, Update plays one queued icon tween every distanceTime seconds. Once the queue
 * is empty, it calls the parent's OnTweenFinish with this row's index and stops.
 */
using UnityEngine;

public class QHUI_MopUpRewardsItem : UIBase
{
    private SData_Pve_OnePveRewards onePveRewards;
    private int curStageId;
    private int idx;
    /// <summary>
    /// Used both as the gap between icon reveals and as each icon's tween duration.
    /// </summary>
    private float distanceTime = 0.2f;
    private float tickTime;

    public UILabel labelTitle;
    public UILabel labelExp;
    public UILabel labelMoney;
    public UILabel labelFeat;
    public GameObject ui_item;
    public GameObject itemParent;
    public UILabel labelHaveNoItem;
    public TweenScale mTween;
    private bool isBeginOutItem;
    /// <summary>
    /// This row's index in the parent's rewardList.
    /// </summary>
    private int arg = -1;
    private QHUI_MopUpRewards mParent;
    AlleFen.QHList<TweenScale> TweenList = new AlleFen.QHList<TweenScale>();

    public override void OnStart()
    {
        if (!isUIInitialized)
        {
            GetSetUtils.LabelText(labelHaveNoItem, LanguageManager.GetValue("Campaign.MopUp_Text_GetNothing"));
        }
        base.OnStart();
    }
    void Update()
    {
        if (isBeginOutItem)
        {
            tickTime += Time.deltaTime;
            if (tickTime >= distanceTime)
            {
    
                // The parent is notified one interval after the last icon. With no items, this
                // happens on the first frame after the row tween, because tickTime starts at
                // distanceTime.
                if (TweenList.Count == 0)
                {
                    mParent.OnTweenFinish(arg);
                    isBeginOutItem = false;
                    return;
                }

                // Pops from the front, so icons appear in sorted order.
                TweenList[0].Play(true);
                TweenList.RemoveAt(0);
                tickTime = 0;
            }
        }
    }
    public void SetData(SData_Pve_OnePveRewards onePveRewards, int stageId, int idx, QHUI_MopUpRewards script, int arg)
    {
        this.onePveRewards = onePveRewards;
        this.curStageId = stageId;
        this.idx = idx;
        this.arg = arg;
        mParent = script;
        // Shown again by Init only when the round has no items.
        labelHaveNoItem.gameObject.SetActive(false);
        Init();
    }

    void Init()
    {
        // The row tween's end starts the icon reveals; a delegate is added on every Init call.
        EventDelegate endTween = new EventDelegate(this, "OnTweenEnd");
        mTween.onFinished.Add(endTween);
        QH_Data_PVEStage stage = TableManager.Instance.TablePVEStage.GetElement(curStageId);
        GetSetUtils.LabelText(labelTitle, string.Format(LanguageManager.GetValue("Campaign.MopUp_Text_CampaignTimes"), idx.ToString()));
        GetSetUtils.LabelText(labelExp, "+" + stage.SucExp.ToString());
        GetSetUtils.LabelText(labelMoney, "+" + stage.SucMoney.ToString());
        GetSetUtils.LabelText(labelFeat, "+" + stage.SucFeap.ToString());
        AlleFen.QHList<SData_Pve_IdAndCount> itemList = new AlleFen.QHList<SData_Pve_IdAndCount>(onePveRewards.IdAndCountLis);
        // Orders the icons before they are queued, which also sets their reveal order.
        itemList.Sort(SortRule);    
        int count = itemList.Count;
        if (count == 0)
        {
            labelHaveNoItem.gameObject.SetActive(true);
        }
        for (int i = 0; i < count; i++)
        {
            SData_Pve_IdAndCount tempData = itemList[i];
            ItemBase itemBase = new ItemBase();
            itemBase.SetData(tempData.ItemId);
            itemBase.size = tempData.Count;
            GameObject obj = GameObject.Instantiate(ui_item) as GameObject;
            obj.name = "item_" + i;
            QHUI_Item item = obj.GetComponent<QHUI_Item>();
            item.SetData(itemBase, ItemUI_Type.Type_Normal);
            Common.AddChildToGameObject(itemParent, obj);
            // Kept at zero scale until its queued tween plays in Update.
            obj.transform.localScale = Vector3.zero;
            obj.SetActive(true);
            TweenScale tween = item.gameObject.GetComponent<TweenScale>();
            tween.duration = distanceTime;
            TweenList.Add(tween);
        }
        QH_Grid itemGrid = itemParent.GetComponent<QH_Grid>();
        itemGrid.SetPosition();
        // Lets the first icon appear without a delay.
        tickTime = distanceTime;
    }
    /// <summary>
    /// Puts IDs in 100000–199999 after all other IDs, with ascending order inside each group.
    /// Example: a = 150000, b = 2000 returns 1, so 150000 comes later.
    /// </summary>
    public int SortRule(SData_Pve_IdAndCount a, SData_Pve_IdAndCount b)
    {
        if (a.ItemId >= 100000 && a.ItemId <= 199999)
        {
            if (b.ItemId >= 100000 && b.ItemId <= 199999)
            {
                return a.ItemId - b.ItemId;
            }
            return 1;
        }
        if (b.ItemId >= 100000 && b.ItemId <= 199999)
        {
            return -1;
        }
        return a.ItemId - b.ItemId;
    }
    public void BeginTween()
    {
        mTween.PlayForward();
    }
    private void OnTweenEnd()
    {
        isBeginOutItem = true;
    }
}
