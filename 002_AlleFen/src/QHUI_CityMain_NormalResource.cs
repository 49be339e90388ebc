/*
 * Shows one resource count on the city main screen. SetData either sets the label at once or
 * starts a one-second count from the current value to the target, which Update advances with an
 * optional effect object. A progress bar shows current divided by max, and a value above a
 * non-zero max gets a red color prefix. OnDisable snaps a running count to its target so a hidden
 * bar never stays mid-count. Clicking the bar builds a tip title and text for mResourceType and
 * shows them at the bar's position.
 */
using UnityEngine;
using System.Collections.Generic;


public class QHUI_CityMain_NormalResource : UIBase {

    /// <summary>
    /// Length in seconds of the count from old to new value.
    /// </summary>
    private const float becameTime = 1F;

    public UILabel labelResourceNum;

    public GameObject effect;
    public TweenScale scaleTween;

    public UIProgressBar mProgress;
    public TweenScale scaleLabelTween;
    public int mResourceType;
    public UIWidget mBar;

    private long currentValue = 0;
    private long targetValue = 0;
    private bool isBeginBecame = false;
    private float tickTime = 0f;
    private long becomeValue=0;

    /// <summary>
    /// Fractional carry: only whole units are moved into currentValue, and the remainder stays here
    /// for later frames.
    /// </summary>
    private double countBecomeValue = 0;

    private long maxValue = 0;

    /// <summary>
    /// A max of 0 means no cap: the label is never red and the bar stays empty. The label shows
    /// currentValue, not the target.
    /// </summary>
    public void SetMaxValue(long max)
    {
        this.maxValue = max;
        RefreshProgressBar();

        if (currentValue > maxValue && maxValue != 0)
        {
            labelResourceNum.text = Common.ColorToUITextString(Color.red) + currentValue.ToString();
        }
        else
        {
            labelResourceNum.text = string.Format("{0}", currentValue);
        }
    }

    public override void OnDisable() {
        // Only acts while a count is running. It sets the target value, hides the effect and
        // refreshes the bar.
        if (isBeginBecame) {
            currentValue = targetValue;
            if (currentValue > maxValue && maxValue != 0) {
                labelResourceNum.text = Common.ColorToUITextString(Color.red) + currentValue.ToString();
            } else {
                labelResourceNum.text = string.Format("{0}", currentValue);
            }
            if (effect != null) { 
                effect.SetActive(false);
            }
            isBeginBecame = false;
            RefreshProgressBar();
        }
        base.OnDisable();
    }

    public virtual void SetData(long value,bool isBecameAtOnce)
    {
        // An inactive object gets no Update calls, so the value is applied at once instead of
        // starting a count.
        if (isBecameAtOnce || !gameObject.activeInHierarchy )
        {
            currentValue = value;
            targetValue = value;
            if (currentValue > maxValue && maxValue != 0)
            {
                labelResourceNum.text = Common.ColorToUITextString(Color.red) + value.ToString();
            }
            else
            {
                labelResourceNum.text = string.Format("{0}", value);
            }
            isBeginBecame = false;

            if (effect != null)
            {
                effect.SetActive(false);
            }
            RefreshProgressBar();
        }
        else
        {
            targetValue = value;
            // A target equal to the current value starts no count and leaves the effect as it is.
            if (targetValue == currentValue)
            {
                return;
            }
            tickTime = 0;
            // becomeValue is the total change. Update spreads it over becameTime, in proportion to
            // frame time.
            becomeValue = targetValue - currentValue;
            isBeginBecame = true;
            if (effect != null)
            {
                effect.SetActive(true);
            }
            PlayLabelEffect();
        }
    }

    void Update()
    {
        if (!isBeginBecame)
        {
            return;
        }
        // After becameTime the value snaps to the target, which absorbs any remainder the
        // fractional steps left short.
        if (tickTime >= becameTime)
        {
            currentValue = targetValue;
            if (currentValue > maxValue && maxValue != 0)
            {
                labelResourceNum.text = Common.ColorToUITextString(Color.red) + currentValue.ToString();
            }
            else
            {
                labelResourceNum.text = string.Format("{0}", currentValue);
            }
            if (effect != null)
            {
                effect.SetActive(false);
            }
            isBeginBecame = false;
            RefreshProgressBar();
        }
        else
        {
            RefreshProgressBar();
            tickTime += Time.deltaTime;

            // Each frame adds delta·dt/becameTime. Example: delta 30 at 0.02 s frames adds 0.6 per
            // frame. On the second frame the carry is 1.2, so 1 is added and 0.2 is kept. Because
            // the test is strict, a carry of exactly 1 waits one more frame.
            countBecomeValue += ((double)(Time.deltaTime / becameTime)) * ((double)becomeValue);
            if (countBecomeValue > 1 || countBecomeValue < -1)
            {
                // The long cast truncates toward zero, so negative changes work too: -1.4 moves
                // the value by -1 and keeps -0.4.
                long countValue = (long)countBecomeValue;
                currentValue += countValue;
                countBecomeValue -= countValue;

                if (currentValue > maxValue && maxValue != 0)
                {
                    labelResourceNum.text = Common.ColorToUITextString(Color.red) + currentValue.ToString();
                }
                else
                {
                    labelResourceNum.text = string.Format("{0}", currentValue);
                }
            }
        }
    }

    public void BeginGainEffect()
    {
        if (scaleTween != null)
        {
            scaleTween.enabled = true;
            scaleTween.PlayForward();
        }
    }

    public void EndGainEffect()
    {
        if (scaleTween != null)
        {
            scaleTween.enabled = false;
            this.transform.localScale = new Vector3(1, 1, 1);
        }
    }

    public void RefreshProgressBar()
    {
        if (mProgress == null)
        {
            return;
        }
        if (maxValue == 0)
        {
            mProgress.value = 0;
        }
        else
        {
            // Dividing as double avoids integer division. Example: 250 of 1000 gives 0.25.
            mProgress.value = (float)(((double)currentValue) / maxValue);
        }
    }

    public void PlayLabelEffect()
    {
        // Resetting tweenFactor restarts the label pulse from the beginning on each new count.
        scaleLabelTween.tweenFactor = 0;
        scaleLabelTween.Play(true);
    }

    public void OnClickResourceBar()
    {
        string title = string.Empty;
        string desc = string.Empty;
        // Handles types 1, 2, 3 and 103. Any other type leaves the title and text empty.
        switch (mResourceType)
        { 
            case 1:
                title = LanguageManager.GetValue("MainTips.Icon1_Title");
                desc = desc + LanguageManager.GetValue("MainTips_Getway") + "\n";
                desc = desc + LanguageManager.GetValue("MainTips_Icon1_Way") + "\n";
                break;
            case 3:
                title = LanguageManager.GetValue("MainTips.Icon3_Title");
                // The PVE config value used as seconds per restored point in the restore text and
                // the time calculation below.
                int seconds = ConfigLoaderUtils.Parse<int, int>(TableManager.Instance.TablePVEConfig, PveConfigConstants.ENERGY_AUTO_RISE_SPEED);
                desc += string.Format(LanguageManager.GetValue("MainTips_Icon3_Restore") + "\n", seconds);

                // Appends the literal 1 followed by the title text.
                desc = desc + 1 + title.ToString() + "\n\n";
                desc = desc + LanguageManager.GetValue("MainTips_Icon3_RestoreToFull") + "\n";
                //自动刷新需要增加的点数公式
                int playerLevel = DataManager.Instance.data_player.level;
                string formula = ConfigLoaderUtils.Parse<string, string>(TableManager.Instance.TablePVEConfig, PveConfigConstants.ENERGY_TIMES_AUTO_RISE_FORMULA);
                AlleFen.Formula.FormulaStringFx fs = new AlleFen.Formula.FormulaStringFx(formula);
                Dictionary<string, float> variables = new Dictionary<string, float>();
                variables.Add("PlayerLevel", playerLevel);

                // The config formula is evaluated with PlayerLevel as its only variable and
                // truncated to int, giving the full value.
                int fullNeedValue = (int)fs.GetData(variables);
                long curValue = DataManager.Instance.data_playerResource.GetResourceNum(3);
                if (fullNeedValue > curValue)
                {
                    // needTime is missing points times seconds. Example: 20 missing at 300 gives
                    // 6000. needTime/60 (100) goes before the hour label and needTime%60 (0)
                    // before the minute label.
                    long needTime = (fullNeedValue - curValue) * seconds;
                    desc += (needTime / 60) + LanguageManager.GetValue("Building.UpgradeDesc_Hour") + (needTime % 60) + LanguageManager.GetValue("Building.UpgradeDesc_Minute") + "\n\n";
                }
                else
                {
                    desc += 0 + LanguageManager.GetValue("Building.UpgradeDesc_Hour") + 0 + LanguageManager.GetValue("Building.UpgradeDesc_Minute") + "\n\n";
                }

                desc = desc + LanguageManager.GetValue("MainTips_Icon3_VipBuy") + "\n";

                List<int> canBuyTimesInVip = ConfigLoaderUtils.Parse<List<int>, int>(TableManager.Instance.TablePVEConfig, PveConfigConstants.ENERGY_CAN_BUY_TIMES);
                // The purchase-count list is indexed by VIP level. The text shows remaining over
                // total: 5 total with 2 bought gives "3/5".
                int totalBuyTimes = canBuyTimesInVip[DataManager.Instance.data_player.vipLevel];
                int hasBuyTimes = DataManager.Instance.data_EnergyRule.DailyHasBuyTimes;
                desc += (totalBuyTimes - hasBuyTimes).ToString() + "/" + totalBuyTimes.ToString() + "\n\n";
                desc = desc + LanguageManager.GetValue("MainTips_Getway") + "\n";
                desc = desc + LanguageManager.GetValue("MainTips_Icon3_Way");
                break;
            case 2:
                title = LanguageManager.GetValue("MainTips.Icon4_Title");
                desc = desc + LanguageManager.GetValue("MainTips_Getway") + "\n" + LanguageManager.GetValue("MainTips_Icon4_Way");
                break;
            case 103:
                title =  LanguageManager.GetValue("Item.Name_i103");
                desc += LanguageManager.GetValue("Item.Desc_i103");
                break;
        }

        // Shown through a coroutine, positioned at the bar widget's world position and sized from
        // its local size.
        StartCoroutine(GameCommon.PushResourceBarTips(title,desc,mBar.transform.position,mBar.localSize));
    }
}
