/*
 * Drives the shared country-war screen. OnStart wires every button, then UpdateCommonPanel sets
 * which buttons show and how the two reward buttons look and respond, using the state and claim
 * flags on QHUICtr_CountryWar.Instacne. Reward claims go out as requests through GGameMsgProcess.
 * ShowGetReward displays what was received: it fills a popup grid and arms a one-second timer.
 * When that timer runs out, Update calls RecoveryItem, which flies each queued cell toward
 * itemFlyPos, where OnTweenFinish destroys it; then the popup is hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using soldaNia.mProject.gameServer.protos;
using AlleFen;
using System.Collections.Generic;

public class QHUI_CountryWarCommon : UIBase
{
    // 退出按钮
    public GameObject returnMainButton;

    //奖励
    public GameObject langYanRewardButton;

    //军师
    public GameObject generalsButton;

    //背包
    public GameObject bagButton;

    //规则描述
    public GameObject ruleDescriptionButton;

    //国战
    public GameObject countrtReward;

    //准备
    public GameObject prepareForButton;

    //chatButton
    public GameObject chatButton;

    //国战整体布局
    public UIGrid uiGrid;

    //国战奖励遮罩
    public GameObject rewardPanel;

    //国战奖励Item
    public GameObject rewardItem;

    //国战奖励布局
    public UIGrid rewardGrid;

    //奔跑Item的坐标
    public GameObject itemFlyPos;

    //刷新间隔
    private float showtime = -1;

    /// <summary>
    /// Holds the reward cells created by ShowGetReward, in creation order. RecoveryItem drains the
    /// queue, so cells from two calls made before the timer fires are flown away together.
    /// </summary>
    public Queue<GameObject> showItemList = new Queue<GameObject>();

    public override void OnStart()
    {
        //退出按钮
        UIEventListener.Get(returnMainButton).onClick = (GameObject obj) =>
        {

            // Closing the window does not change the music, so the login background music is
            // restarted if its config key has a non-empty value.
            UIManager.Instance.CloseUIWindow(UITYPE.CountryWar);
            //返回主城之后重播主城背景音乐
            var sound = LocalGameConfig.GetStringValue("Login.BGM");
            if (!string.IsNullOrEmpty(sound))
            {
                SoundManager.instance.PlayBGM(sound);
            }

        };

        //奖励--箭魂奖励
        UIEventListener.Get(langYanRewardButton).onClick = (GameObject obj) =>
        {

            // In the Exit and Unopened states this button claims the reward. In any other state it
            // only opens the explanation window for that reward.
            if (QHUICtr_CountryWar.Instacne.countryWarState == CountryWarState.Exit || QHUICtr_CountryWar.Instacne.countryWarState == CountryWarState.Unopened)
            {
                // UpdateCommonPanel turns the collider off once this flag is set in these states.
                // This check still stops a repeat request if the panel was not refreshed after the
                // flag changed.
                if (QHUICtr_CountryWar.Instacne.isLangYanReward)
                {
                    UIManager.Instance.PushPrompt("奖励已领取");
                    return;
                }

                // Only the request is sent here; nothing in this handler changes the claim flag or
                // the button's look.
                GGameMsgProcess.Instance.RequestCountryWarReward();
            }
            else
            {
                UIManager.Instance.OpenUIWindow(UITYPE.LangYanExplain);
            }

        };

        //军师
        UIEventListener.Get(generalsButton).onClick = (GameObject obj) =>
            {
                UIManager.Instance.OpenUIWindow(UITYPE.HEROTEAM);
            };

        //背包
        UIEventListener.Get(bagButton).onClick = (GameObject obj) =>
            {
                UIManager.Instance.OpenUIWindow(UITYPE.MAINBAG);
            };

        //规则描述
        UIEventListener.Get(ruleDescriptionButton).onClick = (GameObject obj) =>
            {
                // The rule text is set only when OpenUIWindow reports success, because the window
                // script is looked up right after opening.
                if (UIManager.Instance.OpenUIWindow(UITYPE.CommonRule))
                {
                    QHUI_CommonRule commonRule = UIManager.Instance.GetWindowScript<QHUI_CommonRule>(UITYPE.CommonRule);
                    string rule = LanguageManager.GetValue("CountryWar.Rule_Txt");
                    commonRule.SetUIData(rule);
                }
            };

        //国战--国家奖励
        UIEventListener.Get(countrtReward).onClick = (GameObject obj) =>
            {

                // Uses the same state split as the reward button above, applied to the country
                // reward and its own claim flag.
                if (QHUICtr_CountryWar.Instacne.countryWarState == CountryWarState.Exit || QHUICtr_CountryWar.Instacne.countryWarState == CountryWarState.Unopened)
                {
                    if (QHUICtr_CountryWar.Instacne.iscountryReward)
                    {

                        UIManager.Instance.PushPrompt("奖励已领取");
                        return;
                    }

                    GGameMsgProcess.Instance.RequestCountryReward();
                }
                else
                {
                    UIManager.Instance.OpenUIWindow(UITYPE.CountryReward);
                }
            };

        //准备
        UIEventListener.Get(prepareForButton).onClick = (GameObject obj) =>
            {

                // The lineup cannot be prepared while the battle state is active; a prompt is
                // shown instead.
                if (QHUICtr_CountryWar.Instacne.countryWarState == CountryWarState.Battle)
                {
                    UIManager.Instance.PushPrompt(LanguageManager.GetValue("CountryWar.Embattle_NoBattlePrompt"));
                    return;
                }

                if (UIManager.Instance.OpenUIWindow(UITYPE.PVE_SELECTHERO))
                {
                    QHUI_Pve_SelectHero countryWarHero =
                        UIManager.Instance.GetWindowScript<QHUI_Pve_SelectHero>(UITYPE.PVE_SELECTHERO);
                    // Switches the shared hero-selection window into its country-war setup after
                    // it has opened.
                    countryWarHero.SetCountryWarData();
                }
            };

        //CHAT
        UIEventListener.Get(chatButton).onClick = (GameObject obj) =>
            {
                
                UIManager.Instance.OpenUIWindow(UITYPE.CHAT);
            };

        // Buttons take their initial state from the controller, and the reward popup starts hidden
        // until ShowGetReward opens it.
        UpdateCommonPanel();
        rewardPanel.SetActive(false);
    }

    public override void Refresh()
    {
    }


    /// <summary>
    /// 更新国战界面
    /// </summary>
    public void UpdateCommonPanel()
    {
        // All four buttons are switched on first, so the state checks below only ever need to
        // hide. Without this, a button hidden in Unopened would stay hidden after the state
        // changes.
        generalsButton.SetActive(true);
        bagButton.SetActive(true);
        prepareForButton.SetActive(true);
        chatButton.SetActive(true);

        // Both reward buttons follow one pattern. When unclaimed, they show the red dot, keep the
        // collider on and use the normal sprite. When claimed, they hide the dot, turn the
        // collider off and use the _Dis sprite.
        if (QHUICtr_CountryWar.Instacne.countryWarState == CountryWarState.Exit || QHUICtr_CountryWar.Instacne.countryWarState == CountryWarState.Unopened)
        {
            if (!QHUICtr_CountryWar.Instacne.iscountryReward)
            {
                countrtReward.transform.FindChild("tipRedDot").gameObject.SetActive(true);
                countrtReward.GetComponent<BoxCollider>().enabled = true;
                countrtReward.transform.Find("SpriteIcon").GetComponent<UISprite>().spriteName = "guozhan06";
            }
            else
            {
                countrtReward.transform.FindChild("tipRedDot").gameObject.SetActive(false);
                countrtReward.GetComponent<BoxCollider>().enabled = false;
                countrtReward.transform.Find("SpriteIcon").GetComponent<UISprite>().spriteName = "guozhan06_Dis";
            }

            if (!QHUICtr_CountryWar.Instacne.isLangYanReward)
            {
                langYanRewardButton.transform.FindChild("tipRedDot").gameObject.SetActive(true);
                langYanRewardButton.GetComponent<BoxCollider>().enabled = true;
                langYanRewardButton.transform.Find("SpriteIcon").GetComponent<UISprite>().spriteName = "guozhan05";
            }
            else
            {
                langYanRewardButton.transform.FindChild("tipRedDot").gameObject.SetActive(false);
                langYanRewardButton.GetComponent<BoxCollider>().enabled = false;
                langYanRewardButton.transform.Find("SpriteIcon").GetComponent<UISprite>().spriteName = "guozhan05_Dis";
            }
        }
        else
        {
            // Outside Exit and Unopened, the buttons open explanation windows, so they stay
            // clickable with no red dot whatever the claim flags say.
            countrtReward.transform.FindChild("tipRedDot").gameObject.SetActive(false);
            countrtReward.GetComponent<BoxCollider>().enabled = true;
            countrtReward.transform.Find("SpriteIcon").GetComponent<UISprite>().spriteName = "guozhan06";

            langYanRewardButton.transform.FindChild("tipRedDot").gameObject.SetActive(false);
            langYanRewardButton.GetComponent<BoxCollider>().enabled = true;
            langYanRewardButton.transform.Find("SpriteIcon").GetComponent<UISprite>().spriteName = "guozhan05_1";
        }

        // Unopened hides four buttons and Exit hides only the prepare button; any other state
        // keeps all of them.
        if (QHUICtr_CountryWar.Instacne.countryWarState == CountryWarState.Unopened)
        {
            generalsButton.SetActive(false);
            bagButton.SetActive(false);
            prepareForButton.SetActive(false);
            chatButton.SetActive(false);
        }
        else if (QHUICtr_CountryWar.Instacne.countryWarState == CountryWarState.Exit)
            prepareForButton.SetActive(false);

        // Lays the grid out again after the visibility changes above.
        uiGrid.Reposition();
    }

    //最后结算刷新
    private void Update()
    {
        // showtime is -1 when no popup is pending, so this stays idle until ShowGetReward sets a
        // deadline. The deadline is cleared before recovery so the cleanup runs once per deadline.
        if (showtime != -1 && Time.time >= showtime)
        {
            showtime = -1;
            RecoveryItem();
            rewardPanel.SetActive(false);
        }
    }


    /// <summary>
    /// 显示得到的奖励
    /// </summary>
    public void ShowGetReward(List<Sm_Kingdom_Reward> _reward)
    {

        // With an empty list no cells are made and the popup is not opened, but the one-second
        // timer and the toast call below still run.
        if (_reward != null && _reward.Count > 0)
        {
            rewardPanel.SetActive(true);
        }
        // Collects id and count pairs for the green toast shown at the end.
        QHList<Int2> rList = new QHList<Int2>();
        for (int i = 0; i < _reward.Count; i++)
        {
            // Each cell goes under rewardGrid with a zero local position and unit scale, so the
            // grid's Reposition sets its layout.
            GameObject obj = Instantiate(rewardItem) as GameObject;
            obj.transform.parent = rewardGrid.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            QHUI_Item script = obj.GetComponent<QHUI_Item>();
            ItemBase item = new ItemBase(_reward[i].id);
            // The reward count becomes the item's size shown on the cell.
            item.size = _reward[i].cnt;
            script.SetData(item);
            rList.Add(new Int2(_reward[i].id,_reward[i].cnt));

            // Queued so that RecoveryItem later animates and destroys exactly the cells made here.
            showItemList.Enqueue(obj);
        }
        rewardGrid.repositionNow = true;
        rewardGrid.Reposition();
        // The cells stay on screen for one second before Update starts recovering them.
        showtime = Time.time + 1;
        UIManager.Instance.mSystemOperation.mToaster.SetLabelColor(Color.green);
        UIManager.Instance.mSystemOperation.mToaster.AddGetItemToster(rList);
    }

    /// <summary>
    /// 回收
    /// </summary>
    private void RecoveryItem()
    {
        while (showItemList.Count > 0)
        {
            GameObject item = showItemList.Dequeue();
            // Moving the cell from rewardGrid to the grid's parent keeps the grid from laying it
            // out during the flight. Setting transform.parent keeps the world position, so the
            // tween starts where the cell was shown.
            item.transform.parent = rewardGrid.transform.parent.transform;
            item.transform.localScale = Vector3.one;
            // Three 0.4 second tweens run together: position eases in toward itemFlyPos, scale
            // shrinks to zero, and rotation loops around the z axis.
            TweenPosition tp = UITweener.Begin<TweenPosition>(item, 0.4f);
            tp.from = item.transform.localPosition;
            tp.to = itemFlyPos.transform.localPosition;
            tp.method = UITweener.Method.EaseIn;
            tp.PlayForward();

            TweenScale ts = UITweener.Begin<TweenScale>(item, 0.4f);
            ts.from = Vector3.one;
            ts.to = Vector3.zero;
            ts.PlayForward();

            TweenRotation tr = UITweener.Begin<TweenRotation>(item, 0.4f);
            tr.from = Vector3.one;
            tr.to = new Vector3(0, 0, -360);
            tr.style = UITweener.Style.Loop;
            tr.PlayForward();

            // OnTweenFinish is reached by name, with this cell as its argument, when the position
            // tween ends; each cell is destroyed after its own flight.
            EventDelegate ed = new EventDelegate(this, "OnTweenFinish");
            ed.parameters[0] = new EventDelegate.Parameter(item);

            item.GetComponent<TweenPosition>().onFinished.Add(ed);

        }
    }
    public void OnTweenFinish(GameObject obj)
    {
        // A cell that Unity has already destroyed compares equal to null and is skipped.
        if (obj != null)
        {
            Destroy(obj);
        }
    }
    /// <summary>
    /// The country battle: its sync reply takes the player into the country battle scene.
    /// </summary>
    void OnClickCountryBattle()
    {
        QHUICtr_CountryBattle.Instance.RequestSyncAll();
    }

    /// <summary>
    /// 打开物品面板
    /// </summary>
    /// <param name="obj"></param>
    void OpenTips(GameObject obj)
    {
        // Reads the item from the clicked cell and starts the tip coroutine at the cell's world
        // position, sized from its widget.
        ItemBase item = obj.GetComponent<QHUI_Item>().mItem;
        Common.StartCoroutine(GameCommon.PushTips(item, obj.transform.position, obj.GetComponent<UIWidget>().localSize));
    }


}
