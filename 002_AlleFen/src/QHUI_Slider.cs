/*
 * Animates a progress bar split into segments, for a value that can exceed one segment's limit.
 * UpdateSlider sets the target value and labels. Update notices the change and works out how many
 * whole segments to fill and what remains. It fills the bar once per segment, resetting and
 * recoloring it each time, then eases toward the remainder. UpdateColor picks colors for the
 * moving bar and the static bar behind it from a cycling list, by segment number.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 获胜进度条
/// </summary>
public class QHUI_Slider : MonoBehaviour
{
    //单段上限
    private int valueUpperlimi = 1000;

    //花费值
    public int expectvalue;

    /// <summary>
    /// Whole segments still to fill in the running animation. It is negative when the new value has
    /// fewer segments, which skips the fill phase.
    /// </summary>
    private int expectBarValue;

    //期望的上限
    private int expectUpperlimi;

    //花费值
    private int currentValue;

    /// <summary>
    /// Segment number of the target at the last change; the next change is measured from it.
    /// </summary>
    private int currentBarValue;

    //绑定的物体
    public UISlider uislider;

    public UISprite slideSprite;
    public UISprite staticSprite;

    public UILabel countryValueLabel;

    public UILabel myValueLabel;

    //颜色集合
    private List<Color> backColor = new List<Color>()
    {
        Color.white,
        new Color(34.0f/255.0f,1f,34.0f/255.0f),
        new Color(55f/255.0f,172f/255.0f,1f),
        new Color(194f/255.0f,55f/255.0f,1f),
        new Color(1f,241f/255.0f,55f/255.0f),
        new Color(1f,71f/255.0f,71f/255.0f),
    };


    /// <summary>
    /// True while an animation runs. A new target is picked up only after MoveExit clears it.
    /// </summary>
    private bool isMoving = false;

    private float updateTime = 0;

    private float uislidervalue = 0;

    /// <summary>
    /// 加载后调用不受组件打开影响
    /// </summary>
    void Awake()
    {
        //获取配制表的最大值
        var element = TableManager.Instance.CheckTableKingdomsWarConfig.GetElement(QHUICtr_CountryWar.Instacne.langYanmaxprogress);
        // The segment size keeps its default of 1000 unless the config row keyed by
        // langYanmaxprogress exists. int.Parse throws if its text is not a whole number.
        if (element!=null)
        {
           valueUpperlimi= int.Parse(element.Config);
        }
    }

    /// <summary>
    /// 设置物体大于0才调用
    /// </summary>
    void Start()
    {
        uislider.value = 0;
    }

    /// <summary>
    /// 赋值
    /// </summary>
    public void UpdateSlider(int _expectvalue,int myvalue = -1)
    {
        expectvalue = _expectvalue;
        // Passing -1 hides the player's own value label.
        if (myvalue != -1)
        {
            if (!myValueLabel.gameObject.activeSelf)
            {
                myValueLabel.gameObject.SetActive(true);
            }
            myValueLabel.text = string.Format(LanguageManager.GetValue("CountryWar.Rocket_Mine"),myvalue);
        }
        else
        {
            myValueLabel.gameObject.SetActive(false);
        }

        countryValueLabel.text = _expectvalue.ToString();
    }

    void Update()
    {
        if (!isMoving)
        {
            if (currentValue != expectvalue)
            {
                //幅数
                var data = expectvalue / valueUpperlimi;

                //当前差值
                expectUpperlimi = expectvalue % valueUpperlimi;
                // data is the target's segment count and expectUpperlimi the part inside its last
                // segment. With a limit of 1000 and the bar at segment 0, a target of 2500 gives
                // data 2 and remainder 500, so two full fills and then an ease to 0.5.
                if (data != currentBarValue)
                    expectBarValue = data - currentBarValue;
                else
                    expectBarValue = 0;

                isMoving = true;
                currentValue = expectvalue;
                currentBarValue = data;
                // Each full fill lasts 0.5 seconds, starting from the bar's current value.
                updateTime = Time.time + 0.5f;
                uislidervalue = uislider.value;
            }
        }
        //向上滑动
        else if (expectBarValue > 0)
        {
            //每帧走的百分比
            var presstime = (0.5f - (updateTime - Time.time))/0.5f;
            // presstime is the share of the 0.5 second window already used. Mathf.Lerp clamps it
            // at 1, so the bar reaches full when the window ends.
            var presealue = Mathf.Lerp(uislidervalue, 1.0f, presstime);
            uislider.value = presealue;

            //当滑动到极限时，退出--更换颜色
            if (uislider.value >= 1)
            {
                // At full, the bar restarts at zero with a fresh 0.5 second window and one segment
                // fewer to fill.
                updateTime = Time.time + 0.5f;
                expectBarValue -= 1;
                uislider.value = 0.0f;
                uislidervalue = 0;
                //更换颜色
                UpdateColor(expectBarValue);
            }
        }
        else
        {
            UpdateColor();
            // Target share of the last segment, for example 500 / 1000 = 0.5.
            var persstime = (float) expectUpperlimi/(float) valueUpperlimi;
            // An exact multiple of the segment size gives zero, so the animation ends with the bar
            // where the last fill left it.
            if (persstime != 0)
            {
                //每帧走的幅数
                uislider.value = Mathf.Lerp(uislider.value, persstime, 3 * Time.deltaTime);
            }
            else
            {
                MoveExit();
            }
            // Each frame moves 3 * deltaTime of the remaining gap, so the bar slows near the
            // target; within 0.01 the animation ends.
            if (Mathf.Abs(persstime - uislider.value) <= 0.01f )
            {
                MoveExit();
            }
        }
    }

    /// <summary>
    /// 刷新背景颜色
    /// </summary>
    /// <param name="_surplusvalue"></param>
    private void UpdateColor(int _surplusvalue =0)
    {
        //去除当前value的幅值

        var currentbarvalue = currentBarValue + 1 - _surplusvalue;

        // _surplusvalue is the count of segments still to fill, so currentbarvalue is the 1-based
        // segment being drawn and temp is the one below it. For example, the final bar of 2500 has
        // currentbarvalue 3, giving moving color index 2 and static color index 1; segment 0 hides
        // the static bar.
        var temp = currentbarvalue - 1 ;

        //判定处理静态滑动条
        if (temp <= 0)
        {
            staticSprite.gameObject.SetActive(false);
        }
        else if (temp - 1 >= backColor.Count)
        {
            if (!staticSprite.gameObject.activeSelf)
            {
                staticSprite.gameObject.SetActive(true);
            }
            // Beyond the six listed colors, the index wraps around.
            temp = (temp - 1)%backColor.Count;
            staticSprite.color = backColor[temp];
        }
        else
        {
            staticSprite.gameObject.SetActive(true);
            staticSprite.color = backColor[temp -1  ];
        }

        //判定处理动态滑动条
        if (currentbarvalue - 1 >= backColor.Count)
        {
            // The moving bar's color wraps the same way once the segment passes the list length.
            currentbarvalue = (currentbarvalue -1)%backColor.Count;
            var a = backColor[currentbarvalue];
            slideSprite.color = a;
        }
        else
        {
            var a = backColor[currentbarvalue - 1];
            slideSprite.color = a;
        }
    }


    private void MoveExit()
    {
        isMoving = false;
    }
}
