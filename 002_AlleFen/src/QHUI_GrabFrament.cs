/*
 * Shows the fragment-grab screen: the remaining grab chances, one list row per opponent, a refresh
 * button with a cooldown, and a button to buy extra chances. InitUIData fills the screen from the
 * shared find-treasure data when the window starts and again on every refresh event while enabled.
 * Update polls twice a second to redraw the refresh countdown, and every 20 seconds to ask the
 * server to resync. Buying goes through a confirmation window whose button calls DelegateNotice,
 * which checks VIP currency and sends the buy request.
 */
using UnityEngine;
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;

public class QHUI_GrabFrament : UIBase
{
    public UILabel surplusCount;
    public UILabel hintLabel;
    public UILabel refreshBtnText;

    public QH_Grid grid;
    public UIScrollView scrollView;
    public GameObject copyItem;

    public UILabel hintLabel1;
    /// <summary>
    /// Cached from DataManager in InitUIData, so it must be set before Update, clicks or the
    /// confirm callback read it.
    /// </summary>
    private SData_FindTreasure data_FindTreasure;
    /// <summary>
    /// Taken from the data when the list is built, and sent with each refresh request.
    /// </summary>
    private int fragmentId;
    /// <summary>
    /// Starts at zero, so the countdown is drawn on the first Update once half a second of real
    /// time has passed.
    /// </summary>
    private float timer1 = 0f;
	/// <summary>
	/// Set in OnStart, so the first resync happens 20 seconds after the window starts.
	/// </summary>
	private float timer2 = 0f;
    private float nextTime = 0f;
    public override void OnStart()
    {
        timer2 = Time.realtimeSinceStartup;
		InitUIData();

        hintLabel1.text = LanguageManager.GetValue("Indiana_LineUpRemind");
    }

    void Update()
    {
        // Uses realtimeSinceStartup rather than scaled time, so the polling keeps going when
        // Time.timeScale changes.
        if (Time.realtimeSinceStartup - timer1 >= 0.5f)
        {
            timer1 = Time.realtimeSinceStartup;
            IsCD();
        }
        if (Time.realtimeSinceStartup - timer2 >= 20f)
        {
            timer2 = Time.realtimeSinceStartup;
            UpdateSurplusCount();
        }
    }
    /// <summary>
    /// Reports whether refresh is still cooling down and redraws the button label as a side effect:
    /// either the seconds left or the normal button text. The deadline lives in the shared
    /// city-hall data, which OnRefreshClick moves forward.
    /// </summary>
    private bool IsCD()
    {
        System.DateTime now = TimeUtils.GetServerDateTime();
        System.TimeSpan nextSpan = DataManager.Instance.data_CityHallAffairs.nextTime.Subtract(now);
        // Takes the Seconds component of the span. A deadline already in the past gives zero or
        // less, which ends the cooldown.
        int cdTime = nextSpan.Seconds;
        if (cdTime <= 0)
        {
            refreshBtnText.text = LanguageManager.GetValue("Pvp.Main_Replace_Button");
            return false;
        }
        refreshBtnText.text = cdTime.ToString();
        return true;
    }

    /// <summary>
    /// Does nothing while nextAddSuplusTimes is zero or less. Otherwise it asks the server to
    /// resync, and when the chance cooldown has run out it first clears the pending counter.
    /// </summary>
    private void UpdateSurplusCount()
    {
        if (data_FindTreasure.nextAddSuplusTimes <= 0)
        {
            return;
        }
        int surplusCDTime = data_FindTreasure.GetSurplusCDTime();
        if (surplusCDTime <= 0)
        {
            data_FindTreasure.nextAddSuplusTimes = 0;
			GGameMsgProcess.Instance.RequestSync_FindTreasure();
        }
        GGameMsgProcess.Instance.RequestSync_FindTreasure();
    }

    /// <summary>
    /// Rebuilds the whole panel. Config rows 5 and 9 of the grab table give the chance bonus shown
    /// in the hint and the cap shown as "remaining/total", for example "3/10".
    /// </summary>
    private void InitUIData()
    {
        data_FindTreasure = DataManager.Instance.data_FindTreasure;
        fragmentId = data_FindTreasure.fragmentId;

        int addSize = ConfigLoaderUtils.Parse<int, int>(TableManager.Instance.TableGrabConfig, 5);
        hintLabel.text = string.Format(LanguageManager.GetValue("Indiana_ChanceIncrease"), addSize);

        int totalSize = ConfigLoaderUtils.Parse<int, int>(TableManager.Instance.TableGrabConfig, 9);
        surplusCount.text = string.Format(LanguageManager.GetValue("Indiana_RemainChance"),(data_FindTreasure.surplusTimes.ToString() + "/" + totalSize.ToString()));

        // Reuses row objects already under the grid. New ones are cloned from copyItem only when
        // needed, and leftovers are hidden afterwards.
        List<GameObject> itemObjList = Common.GetCanUseItemList(grid.gameObject);
        for (int i = 0; i < data_FindTreasure.playerInfos.Count; i++)
        {
            Sm_Grab_PlayerInfo grabPlayerInfo = data_FindTreasure.playerInfos[i];
            QHUI_GrabFragment_Item uiItem = Common.GetNewItemObj<QHUI_GrabFragment_Item>(itemObjList, grid.gameObject, copyItem);
            // The zero-padded index (0, 1, 2 become "0000", "0001", "0002") keeps the rows in data
            // order when they are sorted by name.
            uiItem.gameObject.name = string.Format("{0:D4}",i);

            uiItem.SetUIData(grabPlayerInfo, fragmentId);
        }
        Common.UnActiveUnuseItem(itemObjList);
        grid.SetPosition();
        // Scrolls back to the top after each rebuild.
        scrollView.verticalScrollBar.value = 0;
    }

    /// <summary>
    /// Looks up the price of the next purchase in config row 1, indexed by the number already
    /// bought and clamped to the last entry. With prices [10,20,50] and 5 bought, index 2 gives 50.
    /// </summary>
    private int GetCostMoneyCount()
    {
        List<int> buyTiems = ConfigLoaderUtils.Parse<List<int>, int>(TableManager.Instance.TableGrabConfig, 1);
        int temp = data_FindTreasure.hasBuyGrabTimes;
        if (data_FindTreasure.hasBuyGrabTimes >= buyTiems.Count)
        {
            temp = buyTiems.Count - 1;
        }
        return buyTiems[temp];
    }

    /// <summary>
    /// Returns the purchases still allowed. Config row 2 gives a per-VIP-level cap, with the level
    /// clamped to the last entry, and the purchases already made are subtracted. With caps [2,4,6],
    /// VIP 5 and 4 bought, the result is 6 − 4 = 2.
    /// </summary>
    private int SurplusTimesAboutVip()
    {
        List<int> vips = ConfigLoaderUtils.Parse<List<int>, int>(TableManager.Instance.TableGrabConfig, 2);
        int vipLevel = DataManager.Instance.data_player.vipLevel;
        int index = vipLevel;
        if (vipLevel >= vips.Count)
        {
            index = vips.Count - 1;
        }
        int result = vips[index];

        int hasBuy = data_FindTreasure.hasBuyGrabTimes;
        int temp = result - hasBuy;

        return temp;
        
    }

    /// <summary>
    /// Shows the standard "not enough resource" prompt when it returns false.
    /// </summary>
    private bool IsHaveEnoughVipMoney(int needVipMoney)
    {
        int hasVipMoney = DataManager.Instance.data_playerResource.GetResourceNum((int)RESOURCE_TYPE.VIPMONEY);

        if (hasVipMoney < needVipMoney)
        {
            GameCommon.PushPromptResourceNotEnough(RESOURCE_TYPE.VIPMONEY);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Runs when the confirmation button is pressed. objs[0] is the cost that OnAddTimesClick
    /// packed into the button data. The balance is checked again at this point because it may have
    /// changed while the dialog was open.
    /// </summary>
    void DelegateNotice(params System.Object[] objs)
    {
        if (objs == null || objs.Length < 1)
        {
            return;
        }

        int needVipMoney = (int)objs[0];
        if (!IsHaveEnoughVipMoney(needVipMoney))
        {
            return;
        }
        //发送
        GGameMsgProcess.Instance.RequestBuyGrabTimes_FindTreasure();

    }
    void OnAddTimesClick()
    {
        // At zero or below, the player is pushed to the VIP recharge prompt instead of seeing a
        // purchase dialog.
        int surplus = SurplusTimesAboutVip();
        if (surplus <= 0)
        {
            //已经达到次数限制
            int hasBuy = data_FindTreasure.hasBuyGrabTimes;
            GameCommon.PushPromptRechargeVip(hasBuy);
            return;
        }

        //判断vip点
        int needSize = GetCostMoneyCount();
        // Config row 3 is the number of chances one purchase adds, and it appears in the dialog
        // text.
        int addSize = ConfigLoaderUtils.Parse<int, int>(TableManager.Instance.TableGrabConfig, 3);

        SecondConfirmData.ButtonData btnData = new SecondConfirmData.ButtonData(RESOURCE_TYPE.VIPMONEY, null, needSize,
            new SecondConfirmData.ButtonDele(DelegateNotice),
            new object[] { needSize });
        string word = string.Format(LanguageManager.GetValue("Indiana_BuyChance_1"),needSize,addSize,surplus);
        //传参
        SecondConfirmData secondConfirmData =
            new SecondConfirmData(LanguageManager.GetValue("Common.BagFull_Title"), word, btnData);

        UIManager.Instance.OpenSecondConfirmWindow(secondConfirmData, SHOW_EFFECT.NONE);
    }

    void OnRefreshClick()
    {
        if (IsCD())
        {
            return;
        }
        // The deadline is moved 10 seconds ahead before the request is sent, so IsCD blocks
        // repeated clicks straight away.
        DataManager.Instance.data_CityHallAffairs.nextTime = TimeUtils.GetServerDateTime().AddSeconds(10);
        GGameMsgProcess.Instance.RequestRefreshPlayer_FindTreasure(fragmentId);
    }

    void OnCloseBtnClick()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.GrabFragment);
    }
    public override void OnEnable()
    {
		// Subscribed only while enabled and removed in OnDisable, so a hidden window does not
		// rebuild its list.
		EventManager.Instance.OnRefreshGrabFragment += InitUIData;
    }

   public override void OnDisable()
    {
		EventManager.Instance.OnRefreshGrabFragment -= InitUIData;
    }
	
}
