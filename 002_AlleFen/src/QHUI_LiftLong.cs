/*
 * Main lifelong-pass window. SetData, which also runs from Refresh and OnStart, reads the pass,
 * resource and roll records from DataManager. It switches between the tier-box content and the
 * all-claimed content, shows the buy dialog when the pass is missing, and shows either the shake
 * sprite or the finished marker. While the window is enabled, Update samples the accelerometer; a
 * sharp rise starts a two-second countdown, after which the phone vibrates and a roll request is
 * sent, unless a roll is already used. Tapping sends the same roll request through OnClickGain.
 * Both paths read records that OnDisable clears, so SetData must run before they do.
 */
using UnityEngine;

public class QHUI_LiftLong : UIBase
{
    public GameObject btnLifeLong;

    public GameObject dialogBuy;

    public UILabel labelTitle;

    public GameObject spriteShake;

    public GameObject content01;

    public GameObject content02;

    public UILabel labelDialog;

    public UILabel btnBuyLabel;

    public GameObject overObj;

    public UILabel labelShake;

    /// <summary>
    /// Set by OnEnable and cleared by OnDisable. Accelerometer sampling in Update happens only
    /// while it is true.
    /// </summary>
    private bool isCanShake = false;

    /// <summary>
    /// True from shake detection until the roll is sent or refused. Sampling pauses while it is
    /// true.
    /// </summary>
    private bool isShakeing = false;

    private TweenRotation ani;

    private SData_LifeLong dataLifeLong;

    private SData_LifeLongResource dataLifeLongresource;

    private QH_Table_LifeLongVipMoney tableData;

    private SData_LifeLongRoll dataLifeLongRoll;

    /// <summary>
    /// old_y keeps the previous sampled acceleration.y, and d_y the change between two samples.
    /// </summary>
    private float old_y;
    private float new_y;
    private float max_y;
    private float min_y;
    private float d_y;

    /// <summary>
    /// Seconds left between detecting a shake and sending the roll. It is reset to 2 after each
    /// send.
    /// </summary>
    private float time = 2;

    public override void OnStart()
    {
        ani = spriteShake.transform.GetComponent<TweenRotation>();
        Refresh();
        labelTitle.text = LanguageManager.GetValue("LifeLong.Title");
        QH_Data_Payment paymentData = TableManager.Instance.TablePayment.GetElement(21312);     
        // The PlatformMoney of the payment row fills the placeholder on the buy button.
        btnBuyLabel.text = string.Format(LanguageManager.GetValue("LifeLong.Button_Name"), paymentData.PlatformMoney);
        labelDialog.text = LanguageManager.GetValue("LifeLong.Prompt3");
        labelShake.text = LanguageManager.GetValue("LifeLong.TapPrompt");
    }

    void Update()
    {
        // Nothing in Update runs for a player without the pass, including accelerometer sampling.
        if (!dataLifeLong.hasLifeLong)
        {
            return;
        }
        if (isCanShake && !isShakeing)
        {
            new_y = Input.acceleration.y;
            d_y = new_y - old_y;
            old_y = new_y;
        }
        // Only a rise of more than 2 between two sampled frames counts. For example, y going from
        // -0.4 to 1.8 gives 2.2 and starts a shake, while a fall gives a negative d_y and is
        // ignored.
        if (d_y > 2)
        {
            isShakeing = true;
        }
        if (isShakeing)
        {
            // If a roll is already used, the player gets a prompt and the shake ends. time is not
            // reset here, so any partial countdown carries over.
            if (dataLifeLongRoll.rollTimes >= 1)
            {
                UIManager.Instance.PushPrompt(LanguageManager.GetValue("LifeLong.ShakeEnd_Desc"));
                isShakeing = false;
                return;
            }
            // The countdown spans frames; at 60 fps about 120 frames pass before the roll is sent.
            time -= Time.deltaTime;
            if (time <= 0)
            {
                time = 2f;
                Handheld.Vibrate();
                isShakeing = false;
                GGameMsgProcess.Instance.RequestLifeLongRoll();
            }
        }
    }

    public void SetData()
    {
        dataLifeLong = DataManager.Instance.data_LifeLong;
        dataLifeLongresource = DataManager.Instance.data_LifeLongResource;
        dataLifeLongRoll = DataManager.Instance.data_LifeLongRoll;
        tableData = TableManager.Instance.TableLifeLongVipMoney;
        if (tableData != null)
        {
            QHUI_ContentItem01 content01Script = content01.transform.GetComponent<QHUI_ContentItem01>();
            content01Script.SetData(tableData, dataLifeLong, dataLifeLongresource);
            // When the number of claimed reward ids reaches the table's row count, every tier is
            // claimed and content02 replaces the box grid. content01 is still filled first.
            if (dataLifeLongresource.rewardIds.Count >= tableData.Count())
            {
                content02.SetActive(true);
                content01.SetActive(false);
            }
            else
            {
                content01.SetActive(true);
                content02.SetActive(false);
            }
            // The buy button and the buy dialog appear only when the player does not have the
            // pass.
            btnLifeLong.gameObject.SetActive(!dataLifeLong.hasLifeLong);
            dialogBuy.SetActive(!dataLifeLong.hasLifeLong);
            if (dataLifeLong.hasLifeLong)
            {
                // rollTimes of at least 1 marks the roll as used. The shake sprite is hidden, the
                // finished marker shown and the rotation tween stopped.
                if (dataLifeLongRoll.rollTimes >= 1)
                {
                    spriteShake.SetActive(false);
                    overObj.SetActive(true);
                    ani.enabled = false;
                }
                else
                {
                    spriteShake.SetActive(true);
                    overObj.SetActive(false);
                    ani.enabled = true;
                }
            }
            else
            {
                overObj.SetActive(false);
                spriteShake.SetActive(false);
                ani.enabled = false;
            }
        }
    }

    public override void Refresh()
    {
        SetData();
    }

    /// <summary>
    /// 关闭当前界面
    /// </summary>
    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.LifeLong);
    }

    /// <summary>
    /// 跳转到vip界面进行充值
    /// </summary>
    public void OnClickLifeLong()
    {
        if (DataManager.Instance.data_FunctionSwitch.isFunctionOpen(functionSwitchType.Recharge))
        {
            UIManager.Instance.OpenUIWindow(UITYPE.VIP, SHOW_EFFECT.NONE);
        }
        else
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.Recharge_Locked"));
        }
    }

    /// <summary>
    /// 摇奖
    /// </summary>
    public void OnClickGain()
    {
        if (!dataLifeLong.hasLifeLong)
        {
            return;
        }
        // A full bag opens the bag-full window instead of sending the roll.
        if (DataManager.Instance.data_itemBag.IsFull())
        {
            UIManager.Instance.OpenUIWindow(UITYPE.MAINBAGFULL, SHOW_EFFECT.NONE);
            return;
        }
        GGameMsgProcess.Instance.RequestLifeLongRoll();
    }

    public override void OnEnable()
    {
        isCanShake = true;
    }


    public override void OnDisable()
    {
        // The records are cleared on disable. Update and OnClickGain dereference dataLifeLong, so
        // SetData has to run again before they are reached.
        dataLifeLong = null;
        dataLifeLongresource = null;
        tableData = null;
        dataLifeLongRoll = null;
        isCanShake = false;
        // Stops sampling and any shake in progress. time keeps its value, so an interrupted
        // countdown resumes from where it stopped.
        isShakeing = false;
    }
}
