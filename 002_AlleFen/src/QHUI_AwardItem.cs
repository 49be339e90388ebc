/*
 * Draws one claimable reward row: its description, its reward icons and a claim button whose look
 * follows the entry state. Rewards with ids from 410000 to 419999 become hero heads and all others
 * become item icons. A claim click sends the event stored by SetEvent to the owning panel and may
 * then ask the server to broadcast a marquee message. PlayAnimation can fly the icons to a point.
 * QHUI_AwardItemOnline adds a cooldown state that UpdateCD counts down.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using soldaNia.mProject.gameServer.protos;

public class QHUI_AwardItem : UIBase
{
    public UILabel desLabel;
    public QH_Grid grid;
    public UILabel btnLabel;
    public  GameObject ui_ItemObj;
    public UISprite btnBgs;
    public  GameObject ui_HeroObj;
    public UILabel alreadyGetLabel;
    public UIWidget flyWidgetPoint;
    Activity_ItemCommon itemData;
    /// <summary>
    /// Filled by SetEvent. While it stays empty, OnOnceTweenFinish sends nothing.
    /// </summary>
    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);
    /// <summary>
    /// Icons added by SetItem and SetHero for the current list. PlayAnimation tweens them.
    /// </summary>
    List<GameObject> goList = new List<GameObject>();
    bool stopUpdate;
    /// <summary>
    /// Reset on each SetAwardList, then set to the last reward whose id is in the hero range.
    /// Marquee cases 5 and 6 read it.
    /// </summary>
    Int2 heroId;
    public QH_Data_Activities acData;
    int vipNum;
    /// <summary>
    /// The last reward list shown. Marquee cases 3 and 8 scan it.
    /// </summary>
    List<Int2> list;
    public void SetUIData(Activity_ItemCommon itemData,QH_Data_Activities acData)
    {
        // Cleared before the rebuild so icons from the previous data are not animated.
        goList.Clear();
        this.itemData = itemData;
        desLabel.text = itemData.desStr;
        this.acData = acData;
        SetAwardList(itemData.rewardList);
        SetBtnState(itemData.state);
    }
    void SetBtnState(Activity_ItemCommon.CurState state)
    {
        // The received label is hidden and the button shown first, so a reused row does not keep
        // its old state.
        BoxCollider btnCollider = btnBgs.GetComponent<BoxCollider>();
        alreadyGetLabel.gameObject.SetActive(false);
        btnBgs.gameObject.SetActive(true);

        if (state == Activity_ItemCommon.CurState.AlreadyGet)
        {
            alreadyGetLabel.gameObject.SetActive(true);
            alreadyGetLabel.text = LanguageManager.GetValue("Common.Button_Received");
            btnBgs.gameObject.SetActive(false);
        }
        else if (state == Activity_ItemCommon.CurState.CanGet)
        {
            btnLabel.text = LanguageManager.GetValue("Common.Button_Receive");
            btnBgs.spriteName = "com_BT_01_Up";
            btnCollider.enabled = true;
        }
        else if (state == Activity_ItemCommon.CurState.NotGet)
        {
            btnLabel.text = LanguageManager.GetValue("Common.Button_Receive");
            btnBgs.spriteName = "com_BT_01_Disable";
            btnCollider.enabled = false;
        }
    }
    protected void SetAwardList(List<Int2> list)
    {
        List<GameObject> itemCanUseList = Common.GetCanUseItemList<QHUI_Item>(grid.gameObject);
        List<GameObject> heroCanUseList = Common.GetCanUseItemList<QHUI_HeroHead>(grid.gameObject);
        this.list = list;
        heroId = default(Int2);
        for (int i = 0; i < list.Count; i++)
        {
            Int2 data = list[i];
            // Hero ids run from 410000 to 419999. 415003 becomes a hero head, while 420000 and
            // 409999 become items.
            if (data.field1 >= 410000&&data.field1<420000)//英雄
            {
                // With several heroes in the list, the last one ends up in heroId.
                heroId = data;
                SetHero(data, i, heroCanUseList);
            }
            else
            {
                SetItem(data, i, itemCanUseList);
            }
        }
        Common.UnActiveUnuseItem(itemCanUseList);
        Common.UnActiveUnuseItem(heroCanUseList);
        grid.SetPosition();
    }

    void SetItem(Int2 data, int index, List<GameObject> canUseList)
    {
        QHUI_Item itemScript = Common.GetNewItemObj<QHUI_Item>(canUseList, grid.gameObject, ui_ItemObj);
        // Item and hero icons share one index, so the names follow list order across both kinds.
        itemScript.gameObject.name = string.Format("{0:D4}", (index));
        
        itemScript.transform.localScale = Vector3.one * 0.8f;
        itemScript.SetEvent(this.gameObject, "OpenTips1", itemScript.gameObject);
        ItemBase item = new ItemBase(data.field1);
        item.size = data.field2;
        itemScript.SetData(item);

        // Ids from 420000 to 429999 turn on mykuangEX, and every item turns spriteLight off.
        if (data.field1 >= 420000 && data.field1 <= 429999) //当是翅膀的时候、选择一个特效
        {
            itemScript.mykuangEX.SetActive(true);
            itemScript.spriteLight.SetActive(false);
        }
        else
        {
            itemScript.mykuangEX.SetActive(false);
            itemScript.spriteLight.SetActive(false);
        }
        goList.Add(itemScript.gameObject);
    }

    void SetHero(Int2 data, int index, List<GameObject> canUseList)
    {
        QHUI_HeroHead heroScript = Common.GetNewItemObj<QHUI_HeroHead>(canUseList, grid.gameObject, ui_HeroObj);
        heroScript.gameObject.name = string.Format("{0:D4}", (index));
        heroScript.transform.localScale = Vector3.one * 0.8f;
        heroScript.SetEvent(this.gameObject, "OpenTips2", heroScript.gameObject);
        heroScript.SetData(data.field1);

        heroScript.SetPoint(true);
        goList.Add(heroScript.gameObject);
    }
    void OpenTips1(GameObject obj)
    {
        ItemBase data = obj.GetComponent<QHUI_Item>().mItem;
        Common.StartCoroutine(GameCommon.PushTips(data, obj.transform.position, obj.GetComponent<UIWidget>().localSize));
    }
    void OpenTips2(GameObject obj)
    {
        QH_Data_HeroBase data = obj.GetComponent<QHUI_HeroHead>().tableData;
        Common.StartCoroutine(GameCommon.PushTips(data, obj.transform.position,obj.GetComponent<UIWidget>().localSize));
    }
    public void SetEvent(GameObject reciever, string function, object message)
    {
        mEventData.reciever = reciever;
        mEventData.function = function;
        mEventData.message = message;
    }
    /// <summary>
    /// A button click goes straight to OnOnceTweenFinish with no animation.
    /// </summary>
    void OnGetAwardClick()
    {
        OnOnceTweenFinish();
    }
    public IEnumerator PlayAnimation()
    {
        // Icons are tweened from the last to the first over 0.9 seconds, toward flyWidgetPoint and
        // down to zero scale. The coroutine yields one frame between icons.
        if (goList.Count <= 0) yield break;
        for (int i = goList.Count - 1; i >= 0; i--)
        {
            TweenPosition _pos = UITweener.Begin<TweenPosition>(goList[i], 0.9f);
            _pos.from = goList[i].transform.localPosition;
            _pos.to = flyWidgetPoint.gameObject.transform.localPosition;
            _pos.method = UITweener.Method.EaseIn;
            // The extra key at 0.2 time and 0.6 value changes the curve's shape.
            _pos.animationCurve.AddKey(0.2f, 0.6f);
            _pos.PlayForward();
            TweenScale _sca = UITweener.Begin<TweenScale>(goList[i], 0.9f);
            _sca.from = goList[i].transform.localScale;
            _sca.to = Vector3.zero;
            _sca.PlayForward();
            // Only icon 0, which starts last, carries OnOnceTweenFinish, so the event is sent once
            // per animation.
            if (i == 0)
            {
                EventDelegate dele1 = new EventDelegate(this, "OnOnceTweenFinish");
                goList[i].GetComponent<TweenPosition>().onFinished.Add(dele1);
            }
            EventDelegate dele = new EventDelegate(this, "OnTweenFinish");
            dele.parameters[0] = new EventDelegate.Parameter(goList[i]);
            goList[i].GetComponent<TweenPosition>().onFinished.Add(dele);
            yield return 10;
        }
    }

    /// <summary>
    /// Removing the tween components means a later UITweener.Begin works on fresh components. The
    /// icon is then hidden.
    /// </summary>
    public void OnTweenFinish(GameObject obj)
    {
        if (obj != null)
        {
            if (obj.GetComponent<TweenScale>())
            {
                Destroy(obj.GetComponent<TweenScale>());
            }
            if (obj.GetComponent<TweenPosition>())
            {
                Destroy(obj.GetComponent<TweenPosition>());
            }
            if (obj.GetComponent<TweenRotation>())
            {
                Destroy(obj.GetComponent<TweenRotation>());
            }
            obj.SetActive(false);
        }
    }
    /// <summary>
    /// 第一个动画结束
    /// </summary>
    public void OnOnceTweenFinish()
    {
        // Sends the stored function, for example the panel's OnGetAwardClick with the activity id.
        // The marquee step runs only after that send and only when acData is set.
        if (mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
        {
            mEventData.reciever.SendMessage(mEventData.function, mEventData.message);

            if (acData==null)
            {
                return;
            }
            Marquee(itemData, heroId, acData);
        }
    }

    /// <summary>
    /// Builds a broadcast line according to BelongGroupId. Cases 3 and 8 search list for a hero,
    /// and cases 5 and 6 use heroId. Case 15 and any other id leave str empty, so no request is
    /// sent. Convert.ToInt32 throws FormatException if CompleteConditionScript is not an integer
    /// string.
    /// </summary>
    void Marquee(Activity_ItemCommon data,Int2 dataId,QH_Data_Activities acData1)
    {
        if (acData == null) return;
        string str=string.Empty;
        string playerName = DataManager.Instance.data_player.name;
        string heroName =string.Empty;
        switch (acData1.BelongGroupId)
        {
            case 3:
                for (int i=0;i<list.Count;i++)
                {
                    if(list[i].field1>=410000)
                    {
                        if (list[i].field1 < 420000)
                        {
                            int num = System.Convert.ToInt32(acData1.CompleteConditionScript);
                            heroName =  LanguageManager.GetValue(  TableManager.Instance.TableHeroBase.GetElement(list[i].field1).NameKey);
                            str = string.Format(LanguageManager.GetValue("Marquee.VIPGifts_Text"), playerName, num, heroName);
                            // Case 3 stops at the first hero in the list.
                            break;
                        }
                    }
                }
                break;
            case 8:
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].field1 >= 410000)
                    {
                        // Case 8 has no break, so the last hero in the list sets str.
                        if (list[i].field1 < 420000)
                        {
                            int num = System.Convert.ToInt32(acData1.CompleteConditionScript);
                            heroName = LanguageManager.GetValue(TableManager.Instance.TableHeroBase.GetElement(list[i].field1).NameKey);
                            str = string.Format(LanguageManager.GetValue("Marquee.Continuous_Text"), playerName, num, heroName);
                        }
                    }
                }
                break;
            case 15:
                if (dataId.field1 >= 410000 && dataId.field1 < 420000)
                {
                }
                break;
            case 5:
                if (dataId.field1 >= 410000 && dataId.field1 < 420000)
                {
                    int num = System.Convert.ToInt32(acData1.CompleteConditionScript);
                    heroName = LanguageManager.GetValue(TableManager.Instance.TableHeroBase.GetElement(dataId.field1).NameKey);
                    str = string.Format(LanguageManager.GetValue("Marquee.EveryMoney_Text"), playerName, num, heroName);
                }
                break;
            case 6:
                if (dataId.field1 >= 410000 && dataId.field1 < 420000)
                {
                    int num = System.Convert.ToInt32(acData1.CompleteConditionScript);
                    heroName = LanguageManager.GetValue(TableManager.Instance.TableHeroBase.GetElement(dataId.field1).NameKey);
                    str = string.Format(LanguageManager.GetValue("Marquee.AddMoney_Text"), playerName, num, heroName);
                }
                break;
        }
        if (string.IsNullOrEmpty(str)) return;
        GGameMsgProcess.Instance.RequestMarquee(str);
    }
}
/// <summary>
/// Its SetUIData, SetBtnState and itemData hide the base members rather than override them, so
/// which version runs depends on the static type of the reference.
/// </summary>
public class QHUI_AwardItemOnline : QHUI_AwardItem
{
    public UILabel timeLabel;
    Activity_ItemOnline itemData;
    bool stopUpdate;

    public void SetUIData(Activity_ItemOnline itemData)
    {
        this.itemData = itemData;
        stopUpdate = false;
        desLabel.text = this.itemData.desStr;
        timeLabel.text = this.itemData.CdTimeStr;

        SetAwardList(this.itemData.rewardList);
        SetBtnState(this.itemData.state_Online);
    }

    void SetBtnState(Activity_ItemOnline.CurState state)
    {
        BoxCollider btnCollider = btnBgs.GetComponent<BoxCollider>();
        // The time label is hidden at first and shown only in the CD state, where it replaces the
        // button.
        timeLabel.gameObject.SetActive(false);
        alreadyGetLabel.gameObject.SetActive(false);
        btnBgs.gameObject.SetActive(true);

        if (state == Activity_ItemOnline.CurState.AlreadyGet)
        {
            alreadyGetLabel.gameObject.SetActive(true);
            alreadyGetLabel.text = LanguageManager.GetValue("Common.Button_Received");
            btnBgs.gameObject.SetActive(false);
        }
        else if (state == Activity_ItemOnline.CurState.CD)
        {
            btnBgs.gameObject.SetActive(false);
            timeLabel.gameObject.SetActive(true);
        }
        else if (state == Activity_ItemOnline.CurState.CanGet)
        {
            btnLabel.text = LanguageManager.GetValue("Common.Button_Receive");
            btnBgs.spriteName = "com_BT_01_Up";
            btnCollider.enabled = true;
        }
        else if (state == Activity_ItemOnline.CurState.NotGet)
        {
            btnLabel.text = LanguageManager.GetValue("Common.Button_Receive");
            btnBgs.spriteName = "com_BT_01_Disable";
            btnCollider.enabled = false;
        }
    }

    /// <summary>
    /// The caller passes the remaining time. The label is updated with every value, including 0.
    /// The first value at or below 0 switches the row to CanGet and signals the activity mark.
    /// stopUpdate then blocks further calls until SetUIData runs again.
    /// </summary>
    public void UpdateCD(long time)
    {
        if (stopUpdate) { return; }
        timeLabel.text = string.Format(LanguageManager.GetValue("Activity.TimeLeft2"), GameCommon.GetTimeFormat(time));
        if (time <= 0)
        {
            stopUpdate = true;
            itemData.state_Online = Activity_ItemOnline.CurState.CanGet;
            SetBtnState(Activity_ItemOnline.CurState.CanGet);
            EventManager.DoShowActivityMark();
        }
    }
}
