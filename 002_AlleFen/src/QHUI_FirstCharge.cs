/*
 * Shows the first-recharge activity: its reward list, a button that leads to recharging, and a
 * button that claims the gift. OnEnable subscribes InitUIData to activity refresh events and
 * registers OnReponseMsg for message 451; OnDisable undoes both and clears pending toasts. OnStart
 * requests fresh activity data when DataManager flags ask for it, fills the labels, and calls
 * InitUIData. InitUIData reads the first activity of group 4, then sets the claim button sprite
 * and the reward grid. A claim reply shows toasts and hero animations from awardList, may
 * broadcast a marquee, clears awardList, and redraws.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using AlleFen;
using soldaNia.mProject.gameServer.protos;

public class QHUI_FirstCharge : UIBase
{

#region UI
    //标题
    public UILabel titleText;
    //前往充值按钮名字
    public UILabel chargeBtnText;
    //领取礼包按钮名字
    public UILabel getGiftBtnText;
    //说明
    public UILabel desText1;
    //说明2
    public UILabel desText2;
    public QH_Grid grid;
    public GameObject itemObj;
    public UISprite getGiftBtnSprite;
    public GameObject mToaster;
    public GameObject heroItem;
    #endregion

    //表格id
    private int groupId;
    /// <summary>
    /// Set by InitUIData from activity group 4; InitBtnState, InitItemList and the claim request
    /// all read the fields below it.
    /// </summary>
    private SData_ActivitiesGroup data_ActivitiesGroup;
    private QH_Data_Activities tableActivity;//对应的活动
    private Sm_Activities_OnePojoOfGroup data_Activity;//领取的活动数据
    /// <summary>
    /// The first key of the group's TableActivities. It is also used as the key into the group's
    /// live activities.
    /// </summary>
    private int curActivityId;

    public override void OnEnable()
    {
        EventManager.Instance.OnRefreshActivities += InitUIData;
        GGameMsgProcess.Instance.AddMsgNotify(451, OnReponseMsg);
    }

    public override void OnDisable()
    {
        EventManager.Instance.OnRefreshActivities -= InitUIData;
        GGameMsgProcess.Instance.DeleteMsgNotify(451, OnReponseMsg);
        //清理Toaster控件
        mToaster.GetComponent<QHUI_ToasterManager>().Clear();

    }

    public override void OnStart()
    {
        //判断需不需要去请求数据
        if (DataManager.Instance.data_Activities.hasChange)
        {
            //数据以发生差异 需要更新数据
            DataManager.Instance.data_Activities.hasChange = false;
            GGameMsgProcess.Instance.RequestPartActivityData();
        }

        if (DataManager.Instance.data_Activities.needSync)
        {
            //数据异常 需要更新数据
            DataManager.Instance.data_Activities.needSync = false;
            GGameMsgProcess.Instance.RequestAllActivityData();
        }

        //加载文本
        titleText.text = LanguageManager.GetValue("VIP.FirstRecharge_Title");
        chargeBtnText.text = LanguageManager.GetValue("VIP.FirstRecharge_Button");
        getGiftBtnText.text = LanguageManager.GetValue("VIP.FirstRecharge_Button01");
        desText1.text = LanguageManager.GetValue("VIP.FirstRecharge_Txt");
        desText2.text = LanguageManager.GetValue("VIP.FirstRecharge_Txt01");
        InitUIData();
    }


    private void InitUIData()
    {
        // The group id is fixed at 4. If that group is not loaded yet, nothing is drawn; the
        // OnRefreshActivities subscription calls this method again later.
        groupId = 4;
        if (!DataManager.Instance.data_Activities.activitiesGroups.ContainsKey(groupId) )
        {
            return;
        }

        data_ActivitiesGroup = DataManager.Instance.data_Activities.activitiesGroups[groupId];
        // Requires the group to have at least one table activity, and its live activities to
        // contain the same id.
        curActivityId = data_ActivitiesGroup.TableActivities.keyList[0];
        tableActivity = data_ActivitiesGroup.TableActivities[curActivityId];
        data_Activity = data_ActivitiesGroup.activities[curActivityId];
        //初始化充值按钮显示状态
        InitBtnState();
        //初始化显示奖励列表
        InitItemList();
    }

    void InitBtnState()
    {
        // Only the sprite changes here. A completed activity, or one that cannot be claimed yet,
        // shows the disabled sprite; a claimable one shows com_BT_07_Down.
        if (data_Activity.hasComplete)
        {
            //已经完成了充值活动
            getGiftBtnSprite.spriteName = "com_BT_01_Disable";
        }
        else
        {
            if (data_Activity.canGetOrExchange)
            {
                //可以领取
                getGiftBtnSprite.spriteName = "com_BT_07_Down";
            }
            else
            {
                //不可以领取
                getGiftBtnSprite.spriteName = "com_BT_01_Disable";
            }
        }
    }

    private void InitItemList()
    {
        //判断是否可以复用
        List<GameObject> canUseItemList = Common.GetCanUseItemList<QHUI_Item>(grid.gameObject);
        // Items and hero heads are recycled from separate lists, one per component type, so a
        // reused cell always already has the right component.
        List<GameObject> canUseHeroHeadList = Common.GetCanUseItemList<QHUI_HeroHead>(grid.gameObject);
        QH_Data_Activities data = tableActivity;
        for (int i = 0; i < data.PropsRewards.Count; i++)
        {
            Int2 itemData = data.PropsRewards[i];
            // Reward ids in [410000, 420000) are heroes. For example, 410005 goes to SetHero and
            // 201001 goes to SetItem; ShowToaster uses the same range.
            if(itemData.field1 >= 410000 && itemData.field1 < 420000)
            {
                SetHero(itemData, i, canUseHeroHeadList);
                continue;
            }
            // Both kinds share the counter i, so cell names follow the reward order across items
            // and heroes.
            SetItem(itemData, i, canUseItemList);
        }

        //将不用显示的列表隐藏
        Common.UnActiveUnuseItem(canUseItemList);
        Common.UnActiveUnuseItem(canUseHeroHeadList);
        grid.SetPosition();
    }

    private void SetItem(Int2 data, int index,List<GameObject> canUseList)
    {
        QHUI_Item item = Common.GetNewItemObj<QHUI_Item>(canUseList, grid.gameObject, itemObj);
        // Names the cell after its reward index zero-padded to four digits, e.g. 3 becomes "0003".
        item.gameObject.name = string.Format("{0:D4}", index);
        item.SetEvent(gameObject, "OpenTips1", item.gameObject);
        ItemBase itembase = new ItemBase(data.field1);
        // Only id 201001 shows the extra frame. Every other item explicitly hides it, because a
        // reused cell may still have it active.
        if (data.field1 == 201001)
        {
            item.mykuangEX.SetActive(true);            
        }
        else
        {
            item.mykuangEX.SetActive(false);
        }
        // In reward pairs, field1 is the id and field2 the amount, which becomes the displayed
        // size.
        itembase.size = data.field2;
        item.SetData(itembase);
    }

    private void SetHero(Int2 data,int index,List<GameObject> canUseList)
    {
        QHUI_HeroHead heroHead = Common.GetNewItemObj<QHUI_HeroHead>(canUseList, grid.gameObject, heroItem);
        heroHead.gameObject.name = string.Format("{0:D4}", index);
        heroHead.SetEvent(gameObject, "OpenTips2", heroHead.gameObject);
        heroHead.SetData(data.field1);
        heroHead.SetPoint(true);
    }

    #region BtnEvent
    /// <summary>
    /// Wired by name through SetEvent; OpenTips1 serves item cells and OpenTips2 serves hero heads.
    /// </summary>
    void OpenTips1(GameObject obj)
    {
        ItemBase data = obj.GetComponent<QHUI_Item>().mItem;
        Common.StartCoroutine(GameCommon.PushTips(data, obj.transform.position, obj.GetComponent<UIWidget>().localSize));
    }

    void OpenTips2(GameObject obj)
    {
        QH_Data_HeroBase data = obj.GetComponent<QHUI_HeroHead>().tableData;
        Common.StartCoroutine(GameCommon.PushTips(data, obj.transform.position, obj.GetComponent<UIWidget>().localSize));
    }

    private void ShowToaster()
    {
        //弹出领取物品toaster
        List<Sm_Activities_IdAndCount> propList = new List<Sm_Activities_IdAndCount>();
        //构建一条获取物品公告
        SData_Activities data_get_Award = DataManager.Instance.data_Activities;

        QHUI_ToasterManager toaster = mToaster.GetComponent<QHUI_ToasterManager>();
        string colorStr = string.Empty;
        string heroName = string.Empty;
        // awardList is filled from the claim reply; each entry becomes either a hero animation or
        // a single-item toast.
        for (int i = 0; i < data_get_Award.awardList.Count; i++)
        {
            Sm_Activities_IdAndCount data = data_get_Award.awardList[i];
            if (data.id >= 410000 && data.id < 420000)
            {
                //英雄 需要特殊处理
                QH_Data_HeroBase tableData = TableManager.Instance.TableHeroBase.GetElement(data.id);
                // Hero names are collected for the marquee, each followed by two spaces.
                heroName += LanguageManager.GetValue(tableData.NameKey) + "  ";

                OpenGetHero(data.id, data.isConvert);
            }
            else
            {
                QHList<Int2> getItems = new QHList<Int2>();
                Int2 getItem = new Int2(data.id, data.count);
                getItems.Add(getItem);

                toaster.SetLabelColor(Color.green);
                toaster.AddGetItemToster(getItems);
                string name = LanguageManager.GetValue(new ItemBase(data.id).Name);
                // Only items with Quality 7 or higher are named in the marquee.
                if (new ItemBase(data.id).Quality >= 7)
                {
                    colorStr += name + "  ";
                }
            }
        }
        // The marquee is sent only when at least one high-quality item was won; heroes alone do
        // not trigger it. The format arguments are the player name, the hero names and the item
        // names.
        if (!string.IsNullOrEmpty(colorStr))
        {
            //发送公告
            string ownerPlayerName = DataManager.Instance.data_player.name;
            string key = "Marquee.ShouChong_Text";
            string tips = string.Format(LanguageManager.GetValue(key), ownerPlayerName,heroName,colorStr);
            GGameMsgProcess.Instance.RequestMarquee(tips);
        }
        // Cleared so that the next claim does not show these rewards again.
        data_get_Award.awardList.Clear();
    }

    void OpenGetHero(int id, bool flag)
    {
        QH_Data_HeroBase data = TableManager.Instance.TableHeroBase.GetElement(id);

        // The animation data is set only if the window opens and its script is found.
        if (UIManager.Instance.OpenUIWindow(UITYPE.TAVERNGETHERO, SHOW_EFFECT.NONE))
        {
            //开启英雄动画
            QHUI_Tavern_GetHero script = UIManager.Instance.GetWindowScript<QHUI_Tavern_GetHero>(UITYPE.TAVERNGETHERO);
            if (script != null)
            {
                script.SetData(data, flag);//数据要实时的取出来
            }
        }
    }

    private void OnChargeBtnClick()
    {
        UIManager.Instance.OpenUIWindow(UITYPE.VIP,SHOW_EFFECT.NONE);
        // Opens the VIP window first, then closes this one.
        UIManager.Instance.CloseUIWindow(UITYPE.FirstCharge);
    }

    private void OnGetGiftBtnClick()
    {
        // The claim request is sent only when the bag has room; otherwise this handler does
        // nothing.
        if(GameCommon.IsItemBagCellEnough())
        {
            GGameMsgProcess.Instance.RequestActivityAward(curActivityId);
        }
        
    }

    private void OnCloseBtnClick()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.FirstCharge);
    }
    #endregion

    public void OnReponseMsg(GTCPMessage msg)
    {
        NSMActivities msgAct = msg as NSMActivities;
        // Only the reward reply triggers the toasts and the redraw; other actions of message 451
        // are ignored here.
        if (msgAct.msg.action == Sm_Activities.Action.RESP_GET_REWARDS)
        {
            //请求获取物品
            //弹出tost
            ShowToaster();
            //刷新状态显示
            InitUIData();
        }
    }

}
