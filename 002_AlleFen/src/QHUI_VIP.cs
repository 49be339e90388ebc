/*
 * VIP window that shows the current VIP level and the points still needed for the next one, and
 * swaps between a recharge page and a privilege page with one button. OnStart fills these and
 * picks the starting page from the UI param VIPPage. InitUI runs again on OnRefreshVipCharge while
 * the window is enabled. Closing slides the window out to the left, then closes it through
 * UIManager.
 */
#region

using System;
using UnityEngine;

#endregion

public class QHUI_VIP : UIBase
{
    public UILabel btnLabel;
    public UILabel label1;
    public UILabel label2;
    public UILabel label3;
    public UILabel vipNum1;
    public UILabel cost;
    public UILabel vipNum2;
    public GameObject vip_PrivilegeObj;
    public GameObject vip_RechargeObj;

    public UILabel hintLabel;
    public GameObject topContainer;

    public GameObject VIPGiftBagBtn;
    public UILabel VIPGiftBagBtnLabel;
    public GameObject spriteBG;


    QHUI_VIP_Recharge vip_Recharge;
    QHUI_VIP_Privilege vip_Privilege;

    /// <summary>
    /// Cached from payment data in InitUI; OnBtnClick passes it to the privilege page.
    /// </summary>
    int curVipLv;

    /// <summary>
    /// Page the next OnBtnClick shows: true for privileges, false for recharge. Each call flips it.
    /// </summary>
    bool btnState;

    #region Unity life circle

    public override void OnEnable()
    {
        EventManager.Instance.OnRefreshVipCharge += InitUI;
    }

    public override void OnDisable()
    {
        EventManager.Instance.OnRefreshVipCharge -= InitUI;
    }

    #endregion

    #region UIBase callback

    public override void OnStart()
    {

        if (!isUIInitialized)
        {
            InitLabel();
            vip_Recharge = vip_RechargeObj.GetComponent<QHUI_VIP_Recharge>();
            vip_Privilege = vip_PrivilegeObj.GetComponent<QHUI_VIP_Privilege>();
        }

        //关闭vip等级功能
        if (DataManager.Instance.data_FunctionSwitch.isFunctionOpen(functionSwitchType.VIP))
        {
            topContainer.SetActive(true);
        }
        else
        {
            topContainer.SetActive(false);
        }

        InitUI();

        object vipPageObj = UIParamManager.instance.GetParam("VIPPage");
        // Without a VIPPage param the recharge page shows first; a true value opens privileges
        // first.
        if(vipPageObj == null)
        {
            btnState = false;
        }
        else
        {
            btnState = (bool) vipPageObj;
        }

        OnBtnClick();
    }

    public void Update()
    {
        // Checked every frame: spriteBG shows only while activity group 3 is in the active list.
        if (DataManager.Instance.data_Activities.activitiesGroups.Contains(3))
        {
            spriteBG.SetActive(true);
        }
        else
        {
            spriteBG.SetActive(false);
        }
    }

    #endregion

    #region ui logic

    void InitUI()
    {
        curVipLv = DataManager.Instance.data_Payment.viplv;
        vipNum1.text = curVipLv.ToString();

        // VipUpperLimit also sets which labels are visible, so it runs before they are filled.
        if (!VipUpperLimit())
        {
            vipNum2.text = (curVipLv + 1).ToString();
            int tt1 = TableManager.Instance.TableVipExp.GetElement(curVipLv + 1).TotalExp;
            int tt2 = DataManager.Instance.data_Payment.vipTotalExp;
            // Points still needed are the next level's total exp minus the player's total, e.g.
            // 1000 - 640 = 360.
            cost.text = (tt1 - tt2).ToString();
        }
        else
        {
            hintLabel.text = LanguageManager.GetValue("VipTxt_LvMax");
        }
    }

    bool VipUpperLimit()
    {
        // The maximum level comes from the VIP config table. At or above it, the next-level labels
        // hide and the max hint shows.
        int maxVipLevel = ConfigLoaderUtils.Parse<int, int>(TableManager.Instance.TableVipConfig, VipConfigConstants.MAX_VIP_LEVEL);
        label2.gameObject.SetActive((curVipLv < maxVipLevel));
        label3.gameObject.SetActive((curVipLv < maxVipLevel));
        hintLabel.gameObject.SetActive((curVipLv >= maxVipLevel));
        return (curVipLv >= maxVipLevel);
    }

    void InitLabel()
    {
        label1.text = LanguageManager.GetValue("Common.Now_Txt");
        label2.text = LanguageManager.GetValue("Common.ReInsert_Txt");
        label3.text = LanguageManager.GetValue("Common.YouCanBe_Txt");
        VIPGiftBagBtnLabel.text = LanguageManager.GetValue("VIP.Button_QuickEntry");
    }

    void OnBtnClick()
    {
        vip_PrivilegeObj.SetActive(btnState);
        vip_RechargeObj.SetActive(!btnState);

        // The button label names the page not being shown, and btnState is flipped so the next
        // click swaps pages.
        if (!btnState)
        {
            vip_Recharge.SetUIData();
            btnLabel.text = LanguageManager.GetValue("VIP.Privilege_Txt");
            btnState = true;
        }
        else if (btnState)
        {
            vip_Privilege.SetUIData(curVipLv);
            btnLabel.text = LanguageManager.GetValue("Common.Button_Recharge");
            btnState = false;
        }
    }

    public void OnGoToVIPGiftBag()
    {
        UIManager.Instance.OpenUIWindow(UITYPE.VipBag, SHOW_EFFECT.NONE);
    }

    void OnCloseBtnClick()
    {
        OnTween2();
    }

    void OnTween2()
    {
        // CloseWindow is named by string, so the callback after the 0.4 second slide depends on
        // that method name.
        EventDelegate out_leftPos = new EventDelegate(this, "CloseWindow");
        TweenManager.PositionOutLeft(this.gameObject, 0.4f, out_leftPos);
    }

    void CloseWindow()
    {
        // Tween components left on the object are removed before UIManager closes the window.
        if (this.GetComponent<TweenPosition>())
        {
            Destroy(this.GetComponent<TweenPosition>());
        }
        if (this.GetComponent<TweenScale>())
        {
            Destroy(this.GetComponent<TweenScale>());
        }
        UIManager.Instance.CloseUIWindow(UITYPE.VIP);
    }

    #endregion
}
