/*
 * Detail panel for one hero's soldier troop: it draws hero and soldier names, levels, attributes,
 * troop icons and the costs of upgrading and adding soldiers, and sends upgrade, add and
 * point-purchase requests through GGameMsgProcess. SetType should run first, since each full
 * redraw ends in HideArrowBtn reading mHasHeroList; SetUIData then stores the hero, the parent to
 * notify, and the baseline count and level. Afterwards the panel redraws every real-time second
 * from Update and on EventManager events while enabled, handing the hero back to the parent.
 * Holding a button repeats its action through a coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AlleFen;
using AlleFen.Formula;

public class QHUI_BarrackSoldierDetail : UIBase {

	public UILabel heroName;
	public UILabel heroLv;
	public UILabel soldierAttr_Title;
	public QH_Grid attrGrid;
	public UILabel soldierDes_Title;
	public UILabel soliderDes;
	public UILabel soldierName;
	public UILabel soldierLv;
    public UILabel soldierOrder;
	public UILabel moneyCount;
	public UISprite moneyIcon;
	public UIProgressBar itemProgress;
	public UILabel itemCount;
	public GameObject itemObj;
	public UILabel upgradeBtnLabel;
	public UILabel addBtnLabel;
	public UILabel changeJobLabel;
	public GameObject changeJobButton;
	public GameObject attributeItem;
	public GameObject circleEffect;
	public UILabel limitHint;
	public GameObject mToaster;
    public GameObject leftArrow;
    public GameObject rightArrow;
    public GameObject addRedMark;
    public GameObject upgradeRedMark;

    public UILabel soldierCount;
    public UISprite[] soldierIcons;
    public GameObject addBtn;
    public GameObject upGradBtn;
    public UILabel addLabel;

    /// <summary>
    /// The hero currently shown; every redraw and every check reads its soldier fields.
    /// </summary>
    private SData_Hero hearoData = null;
    /// <summary>
    /// Position of the shown hero in mHasHeroList.keyList, moved by the arrow buttons.
    /// </summary>
    private int index;
    private QHDictionaryEx<int, SData_Hero> mHasHeroList;
    
    private QHDictionary<int, QH_Data_HeroBase> tableData;
    /// <summary>
    /// Table rows cached by InitUIData and read afterwards by the cost and range checks.
    /// </summary>
    private QH_Data_NewBarrracks newBarracks;
    private GameObject parentObj;
    private string funcName;

    /// <summary>
    /// Soldier count and level from the previous redraw. A higher count spawns circle effects on
    /// the new icons, and a changed level plays tweens and the attribute toaster.
    /// </summary>
    private int lastSoldierCount = 0;
    private int lastSoliderLv = 0;
    private bool isUpgrading = false;

    /// <summary>
    /// Handles of the running hold-to-repeat coroutines, kept so that a release can stop them.
    /// </summary>
    private Coroutine leveUpcoroutine;
    private Coroutine Addcoroutine;

	// Use this for initialization
	public override void OnStart () {

        // Both buttons use press and release rather than click: pressing starts a repeat
        // coroutine, and releasing stops it.
        UIEventListener.Get(upGradBtn).onPress = OnULevelUpPress;
        UIEventListener.Get(addBtn).onPress = OnAddPress;
        soldierAttr_Title.text = LanguageManager.GetValue("Barrack.Detail_AttrInfo");
		soldierDes_Title.text = LanguageManager.GetValue("Barrack.Detail_SoldierDesc");
		changeJobLabel.text = LanguageManager.GetValue ("Barrack.Detail_Button_Transfer");
		changeJobButton.SetActive(false);
		upgradeBtnLabel.text = LanguageManager.GetValue ("Barrack.Detail_Button_Upgrade");
		addBtnLabel.text = LanguageManager.GetValue ("Barrack.Detail_Button_Increase");
    }

    /// <summary>
    /// Time of the last refresh, in Time.realtimeSinceStartup. That clock ignores timeScale, so the
    /// countdown keeps ticking when the game is slowed or paused.
    /// </summary>
    private float timer;
    void Update()
    {
        // Refreshes at most once per real second. After a refresh at 10.0 s, frames at 10.2 s and
        // 10.9 s do nothing and the frame at 11.0 s refreshes.
        if(Time.realtimeSinceStartup- timer >= 1f)
        {
            timer = Time.realtimeSinceStartup;
            UpdateCDTime();
        }
    }

    private void UpdateCDTime()
    {
        // The value under config key 2 is the cap that upgradePoint is compared against below.
        int maxToken = ConfigLoaderUtils.Parse<int, int>(TableManager.Instance.TableNewBarracksConfig, 2);
        int point_time = ConfigLoaderUtils.Parse<int, int>(TableManager.Instance.TableNewBarracksConfig, 1);

        SData_NewBarracks data = DataManager.Instance.data_NewBarracks;

        long SurplusTime = data.SurplusCDTime();
        // At or above the cap, the full text replaces the countdown.
        if (data.upgradePoint >= maxToken)
        {
            soldierOrder.text = string.Format(LanguageManager.GetValue("Barracks.UpgardeToken"), data.upgradePoint.ToString(),
            LanguageManager.GetValue("Barracks.UpgardeTokenFull"));
        }
        else
        {
            soldierOrder.text = string.Format(LanguageManager.GetValue("Barracks.UpgardeToken"), data.upgradePoint.ToString(),
                                             GameCommon.GetMSTime(SurplusTime));
        }
      
        // Clearing nextAddPointTime before asking for a sync keeps the request from repeating on
        // following ticks while it stays 0.
        if (SurplusTime <= 0 && data.nextAddPointTime != 0)
        {
            data.nextAddPointTime = 0;
            GGameMsgProcess.Instance.RequestSync_NewBarrack();
        }
        // Redraws fully on every tick and hands the hero to the parent; DontRequireReceiver means
        // a parent without funcName raises no error.
        InitUIData(hearoData);
        parentObj.SendMessage(funcName, hearoData, SendMessageOptions.DontRequireReceiver);
    }

    public override void OnEnable()
    {
        // Resetting the timer delays the first periodic refresh until one second after the panel
        // is enabled.
        timer = Time.realtimeSinceStartup;
        // Each += here is paired with a -= in OnDisable, so a disabled panel receives no events.
        EventManager.Instance.OnRefreshBarracksDetail += UpdateUIData;
        EventManager.Instance.OnNoticeResPointChange += ChangeMoneyColor;
        EventManager.Instance.OnNewBarrackCdTime += UpdateCDTime;
    }
    public override void OnDisable()
    {
        EventManager.Instance.OnRefreshBarracksDetail -= UpdateUIData;
        EventManager.Instance.OnNoticeResPointChange -= ChangeMoneyColor;
        EventManager.Instance.OnNewBarrackCdTime -= UpdateCDTime;
    }

    public void UpdateUIData(int id)
    {
        // Refetches the hero by id from the whole team list; index and mHasHeroList are left
        // unchanged.
        hearoData = DataManager.Instance.data_HeroTeam.mHasHeroList[id];
        InitUIData(hearoData);
        parentObj.SendMessage(funcName, hearoData, SendMessageOptions.DontRequireReceiver);
    }

    public void SetUIData(SData_Hero_1 data,GameObject go,string funcName)
    {
        hearoData = data.data;
        index = data.index;
        this.parentObj = go;
        this.funcName = funcName;
        // Taking the baseline count and level from the new hero before drawing means its first
        // draw plays no spawn effects, tweens or toaster.
        this.lastSoldierCount = hearoData.soldierNum;
        this.lastSoliderLv = hearoData.soldierLevel;
        InitUIData(hearoData);

        // Draws the countdown and redraws a second time, this time also notifying the parent.
        UpdateCDTime();
    }

    public void SetType(int type)
    {
        mHasHeroList = DataManager.Instance.data_HeroTeam.GetHeroListByType(type);
    }

    public void InitUIData(SData_Hero data)
    {
        // Returns early with an error log when either table row is missing, leaving the previous
        // text on screen.
        if(!TableManager.Instance.TableNewBarrracks.Contains(data.soldierId))
        {
            LogManager.Instance.LogError("TableManager.Instance.TableNewBarrracks.Contains(data.soliderInfo.soliderId) is Error");
            return;
        }
        newBarracks = TableManager.Instance.TableNewBarrracks.GetElement(data.soldierId);

        tableData = TableManager.Instance.TableHeroBase.Datas();
        if(!tableData.Contains(data.tableID))
        {
            LogManager.Instance.LogError("TableManager.Instance.TableHeroBase.Datas() not contain data.tableID");
            return;
        }
        QH_Data_HeroBase heroBase = tableData[data.tableID];
        
        // Must be computed before SetAttribute, because ShowToaster inside it moves lastSoliderLv
        // to the new level. For example, lastSoliderLv 4 and soldierLevel 5 give true here, even
        // though lastSoliderLv is 5 once SetAttribute returns.
        isUpgrading = lastSoliderLv != data.soldierLevel;

        heroName.text = LanguageManager.GetValue(heroBase.NameKey);
        heroLv.text = "Lv." + data.level;
        SetAttribute(data.soldierId, data.soldierLevel);
        soliderDes.text = LanguageManager.GetValue(newBarracks.DescriptionKey);
        
        soldierName.text = LanguageManager.GetValue(newBarracks.NameKey);
        soldierLv.text = "Lv." + data.soldierLevel;
        soldierCount.text = string.Format(LanguageManager.GetValue("Barrack.Troops_Txt"), data.soldierNum);


        if (isUpgrading)
        {
            // Setting tweenFactor to 0 restarts the level label's scale tween from its start, even
            // if it was mid-play.
            TweenScale tws = this.soldierLv.GetComponent<TweenScale>();
            tws.tweenFactor = 0;
            tws.Play();
        }

        // The cost is evaluated from the row's formula at the current soldier level.
        int money = CostMoney(data.soldierLevel, newBarracks.UpdateNeedResource);
        moneyCount.text = money.ToString();

        SetItem(heroBase);
        ShowSoldier(data.soldierNum);
        SetAddBtnState();

        // Runs last and needs mHasHeroList, which SetType sets.
        HideArrowBtn(index);
    }

    private void SetAddBtnState()
    {
        // The add button is the label's parent object. It is shown first so that a hero with add
        // slots left is not left hidden by an earlier hero that was at its limit.
        GameObject go = addBtnLabel.transform.parent.gameObject;
        go.SetActive(true);
        UISprite sp = go.GetComponent<UISprite>();

        if (OutRangeLimit())
        {
            addBtnLabel.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            // The index is in range here because OutRangeLimit returned false. field1 is the hero
            // level needed for the next add; for example, 20 needed with hero level 15 greys the
            // button and shows 20 in red.
            Int2 needLevel = newBarracks.AddSoliderLevel[hearoData.increaseSoldierTime];
            if (hearoData.level < needLevel.field1)
            {
                // The collider on the same object is disabled as well, so a greyed button cannot
                // be pressed.
                sp.spriteName = "com_BT_02_Disable";
                addBtnLabel.text = string.Format(LanguageManager.GetValue("Barrack.Detail_Button_UnIncreaseAble"),needLevel.field1);
                addBtnLabel.color = Color.red;
                (sp.GetComponent<BoxCollider>()).enabled = false;
            }
            else
            {
                // Re-enables the collider that an earlier, lower-level hero may have disabled.
                sp.spriteName = "com_BT_02_Up";
                addBtnLabel.text = LanguageManager.GetValue("Barrack.Detail_Button_Increase");
                addBtnLabel.color = Color.white;

                (sp.GetComponent<BoxCollider>()).enabled = true;
            }
        }
    }

    private void ShowSoldier(int count)
    {
        // Walks a fixed 16 slots, so soldierIcons needs at least 16 entries, and counts above 16
        // show only 16 icons.
        for (int i = 0; i < 16; i++ )
        {
            if( i< count)
            {
                soldierIcons[i].spriteName = newBarracks.Photo;
                soldierIcons[i].enabled = true;
                // Slots at or past the previous count are new. With lastSoldierCount 3 and count
                // 5, the circle effect spawns on slots 3 and 4 only.
                if (i >= lastSoldierCount)
                {
                    GameObject circleObj = Instantiate(circleEffect) as GameObject;
                    Common.AddChildToGameObject(soldierIcons[i].gameObject, circleObj);
                    circleObj.transform.localPosition = new Vector3(0, 35, 0);
                    QH_UISpriteAnimation spriteAni = circleObj.GetComponent<QH_UISpriteAnimation>();
                    spriteAni.Play();
                    // When the animation finishes it calls DestroyCircleEffect on this object by
                    // name, so each effect removes itself.
                    spriteAni.eventReceiver = this.gameObject;
                    spriteAni.callWhenFinished = "DestroyCircleEffect";
                }
            }
            else
            {
                soldierIcons[i].enabled = false;
            }
        }
        // Storing the new count keeps the every-second redraw from replaying the effects.
        lastSoldierCount = hearoData.soldierNum;
    }

    void DestroyCircleEffect(QH_UISpriteAnimation param)
    {
        Destroy(param.gameObject,0.05f);
    }

    /// <summary>
    /// 消耗面板设置
    /// </summary>
    /// <param name="heroBase"></param>
    void SetItem(QH_Data_HeroBase heroBase)
    {
        // The add mark uses the shared check alone; the upgrade mark also requires enough money.
        addRedMark.gameObject.SetActive(SData_NewBarracks.CanAddSoldier(hearoData));
        upgradeRedMark.gameObject.SetActive((SData_NewBarracks.CanUpgradeSoldier(hearoData) && IsEnoughMoney()) ? true : false);
        
        if (OutRangeLimit())
        {
            limitHint.text = LanguageManager.GetValue("Barrack.Detail_NumMax");
            limitHint.gameObject.SetActive(true);
            // At the add limit, the whole cost panel (itemObj's grandparent) is hidden and the
            // limit hint is shown instead.
            itemObj.transform.parent.parent.gameObject.SetActive(false);
        }
        else
        {
            limitHint.gameObject.SetActive(false);
            itemObj.transform.parent.parent.gameObject.SetActive(true);
            // field1 is the item id and field2 the count needed for the next add. The index is
            // only checked against AddSoliderLevel, so AddSoliderResource needs at least as many
            // entries.
            Int2 value = heroBase.AddSoliderResource[hearoData.increaseSoldierTime];
            ItemBase item = new ItemBase(value.field1);
            itemObj.GetComponent<QHUI_Item>().SetData(item);
            // Passes the cost pair as the message, so a click on the item reaches OnClickItem with
            // it.
            itemObj.GetComponent<QHUI_Item>().SetEvent(this.gameObject, "OnClickItem", value);
            int haveNum = DataManager.Instance.data_itemBag.GetNormalItemNum(value.field1);
            int needNum = value.field2;
            itemCount.text = haveNum.ToString() + "/" + needNum.ToString();
            // Fill ratio of owned to needed: 3 owned of 10 needed gives 0.3, and owning more than
            // needed gives a value above 1.
            itemProgress.value = haveNum * 1f / needNum * 1f;

            ChangeMoneyColor();
            string outstr = string.Empty;
            // The owned count turns red when short; the item name output is not needed here.
            itemCount.color = IsEnoughItem(ref outstr) ? new Color(1, 1, 0.8f) : Color.red;
            
            
        }
    }

    void ChangeMoneyColor()
    {
        // Also runs on OnNoticeResPointChange, so the cost color follows money changes between
        // refreshes.
        moneyCount.color = IsEnoughMoney() ? new Color(1, 1, 0.8f) : Color.red;
    }

    void OnClickItem(Int2 int2)
    {
        int haveNum = DataManager.Instance.data_itemBag.GetNormalItemNum(int2.field1);
        // Opens the guide for getting the item, passing the needed and owned counts.
        GameCommon.PushOutPutGuide(int2.field1, int2.field2, haveNum);
    }

    /// <summary>
    /// 初始化属性
    /// </summary>
    void SetAttribute(int id,int lv)
    {
        QHDictionaryEx<string, float> dict = DataManager.Instance.data_NewBarracks.ShowSoldierAttr(id ,lv);
        // Attribute rows are rebuilt on every redraw, so the old ones are removed first.
        Common.ClearChild(attrGrid.gameObject);
        for (int i = 0; i < dict.keyList.Count; i++)
        {
            string attrName = dict.keyList[i];
            // Casting to long truncates the value, so 12.7 shows as 12.
            long attrValue = (long)dict[attrName];
            GameObject item = Instantiate(attributeItem) as GameObject;
            // Each row is named by its zero-padded index (0 → "0000", 12 → "0012"), so name order
            // matches list order.
            item.name = string.Format("{0:D4}", i);
            Common.AddChildToGameObject(attrGrid.gameObject, item);
            // The row prefab needs children named Name, Value and Add.
            UILabel nameLabel = item.transform.FindChild("Name").GetComponent<UILabel>();
            nameLabel.text = attrName;
            UILabel valueLabel = item.transform.FindChild("Value").GetComponent<UILabel>();
            UILabel addLabel = item.transform.FindChild("Add").GetComponent<UILabel>();
              
            SData_NewBarracks data = DataManager.Instance.data_NewBarracks;
            addLabel.text =string.Empty;
            // The bonus shows as "+value" only when ShowSoldierAttrAdd has a nonzero entry for
            // this attribute; otherwise the Add label stays empty.
            if(data.ShowSoldierAttrAdd.ContainsKey(attrName))
            {
                float value = DataManager.Instance.data_NewBarracks.ShowSoldierAttrAdd[attrName];
                if(value != 0)
                {
                    addLabel.text = "+" + value;
                }
            }
            

            if (isUpgrading)
            {
                TweenScale tws = valueLabel.gameObject.GetComponent<TweenScale>();
                tws.tweenFactor = 0;
                tws.Play();
            }

            valueLabel.text = attrValue.ToString();
        }
        // Lays the grid out once all rows exist, then shows the level-up gains.
        attrGrid.SetPosition();
        ShowToaster(id, lv);
    }

    /// <summary>
    /// 显示升级提升的属性
    /// </summary>
    void ShowToaster(int id,int lv)
    {
        // Shows no toaster unless the level changed since the last level shown.
        if (lv == lastSoliderLv)
            return;
        // Computes the gain per attribute between the old and new level: 100 before and 120 now
        // gives +20. An attribute that is new at this level counts with its full value, and
        // non-positive gains are dropped. Values are truncated to long before subtracting.
        QHDictionaryEx<HERO_ATTR, float> curDict = SData_NewBarracks.GenerateSoldierAttr(id, lv);
        QHDictionaryEx<HERO_ATTR, float> beforeDict = SData_NewBarracks.GenerateSoldierAttr(id, lastSoliderLv);
        QHDictionaryEx<HERO_ATTR, float> rtnDict = new QHDictionaryEx<HERO_ATTR, float>();
        for (int i = 0; i < curDict.keyList.Count; i++)
        {
            HERO_ATTR attrName = curDict.keyList[i];
            long attrValue = (long)curDict[attrName];
            if(!beforeDict.ContainsKey(attrName))
            {
                if (attrValue <= 0)
                    continue;
                rtnDict.Add(attrName, attrValue);
                continue;
            }
            long valueAdd = attrValue - (long)beforeDict[attrName];
            if (valueAdd <= 0)
                continue;
            rtnDict.Add(attrName, valueAdd);
        }
        // Advancing the baseline here keeps the next redraw from showing the same gains again.
        lastSoliderLv = lv;

        QHUI_ToasterManager manager = mToaster.GetComponent<QHUI_ToasterManager>();
        manager.AddAttrToster(rtnDict);
        manager.SetLabelColor(Color.green);
    }

    int CostMoney(int soldierLv, string v)
    {
        // The formula string gets one variable, Level, bound to the soldier level. The float
        // result is truncated, so 499.9 becomes 499.
        Dictionary<string, float> dict = new Dictionary<string, float>();
        dict.Add("Level", soldierLv);
        FormulaStringFx dynamicAttr = new FormulaStringFx(v);
        float attrValue = dynamicAttr.GetData(dict);
        return (int)attrValue;
    }

    void PlayScaleAnim(GameObject obj)
    {
        TweenScale tws = obj.GetComponent<TweenScale>();
        // Restarts from the beginning on every call, so rapid repeats still animate.
        tws.tweenFactor = 0;
        tws.PlayForward();
    }

    bool IsEnoughMoney()
    {
        // Compares current money with the upgrade cost at the current soldier level.
        long curMoney = DataManager.Instance.data_playerResource.GetResourceNum((int)RESOURCE_TYPE.MONEY);
        int needMoney = CostMoney(hearoData.soldierLevel, newBarracks.UpdateNeedResource);
        if (curMoney < needMoney)
        {
            return false;
        }
        return true;
    }

    bool IsEnoughItem(ref string name)
    {
        // Uses the same cost row as SetItem. The item's Name goes out through name for the error
        // prompt, whether or not enough is owned.
        QH_Data_HeroBase heroBase = tableData[hearoData.tableID];
        Int2 value = heroBase.AddSoliderResource[hearoData.increaseSoldierTime];
        ItemBase item = new ItemBase(value.field1);
        name = item.Name;
        int haveNum = DataManager.Instance.data_itemBag.GetNormalItemNum(value.field1);
        int needNum = value.field2;
        if (haveNum < needNum)
        {
            return false;
        }
        return true;
    }

    //升级按钮
    IEnumerator LeveUpCoroutine()
	{
        // A press must be held one second before the first automatic upgrade; releasing earlier
        // stops the coroutine before it sends any request.
        yield return new WaitForSeconds(1.0f);
		while(true)
		{
			// Stops quietly on the same three conditions that OnUpgradeSoldierClick checks, so
			// holding never opens the purchase dialog or the money prompt.
			if(hearoData.soldierLevel >= hearoData.level)
			{
				yield break;
			}
			if(DataManager.Instance.data_NewBarracks.upgradePoint <= 0)
			{
				yield break;
			}
            if(!IsEnoughMoney())
            {
                yield break;
			}
            OnUpgradeSoldierClick();
            // Repeats every half second, re-checking all conditions before each request.
            yield return new WaitForSeconds(0.5f);
		}
	}

    //增兵按钮
	IEnumerator AddCoroutine()
	{
        yield return new WaitForSeconds(1.0f);
		while(true)
		{
			// Unlike the upgrade loop, this loop shows a prompt when it stops.
			if(OutRangeLimit ())
			{
				UIManager.Instance.PushPrompt(LanguageManager.GetValue("Barrack.Detail_Increase_Err03"));
				yield break;
			}
			string name = string.Empty;
            if (!IsEnoughItem(ref name))
			{
				UIManager.Instance.PushPrompt(string.Format(LanguageManager.GetValue("Barrack.Detail_Increase_Err01"),LanguageManager.GetValue(name)));
				yield break;
			}
			
            OnAddSoldierClick();
            yield return new WaitForSeconds(0.5f);
		}
	}


    void OnULevelUpPress(GameObject obj, bool pre)
    {
        // pre is true on press and false on release.
        if (pre)
        {
            leveUpcoroutine = StartCoroutine(LeveUpCoroutine());
        }
        else
        {
            // Stops the coroutine started by the matching press.
            StopCoroutine(leveUpcoroutine);
            leveUpcoroutine = null;

        }
    }

    void OnAddPress(GameObject obj, bool pre)
    {
        if (pre)
        {
            Addcoroutine = StartCoroutine(AddCoroutine());
        }
        else
        {

            StopCoroutine(Addcoroutine);
            Addcoroutine = null;
        }
    }


    void OnUpgradeSoldierClick()
    {
        // The checks run in order: the soldier level may not exceed the hero level, then an
        // upgrade point is needed (offering to buy some), then enough money (offering a money
        // purchase).
        if (hearoData.soldierLevel >= hearoData.level)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Barrack.Detail_Upgrade_Err01"));
            return;
        }
        if (DataManager.Instance.data_NewBarracks.upgradePoint <= 0)
        {
            ConfirmBuyUpgradePoint();
            return;
        }
        if (!IsEnoughMoney())
        {
            GameCommon.PushPromptMoneyBuy();
            return;
        }

        // While the new player guide is open, the guide is notified of the upgrade before the
        // request is sent.
        if(NewPlayerGuideManager.Instance.isGuideOpen)//升级兵种
        {
            NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.SoliderLevelUp);
        }

        PlayScaleAnim(moneyIcon.gameObject);
        GGameMsgProcess.Instance.RequestUpgradeSoldier(hearoData.heroId);
    }

    void ConfirmBuyUpgradePoint()
    {
        // The same config value is shown in the message and passed into the button data;
        // BuyUpgradePointNotice reads its first argument as the VIP money to check.
        int buyCount = ConfigLoaderUtils.Parse<int, int>(TableManager.Instance.TableNewBarracksConfig, 4);
        SecondConfirmData.ButtonData notice = new SecondConfirmData.ButtonData(RESOURCE_TYPE.VIPMONEY, null, buyCount, BuyUpgradePointNotice, buyCount);
        string msg = string.Format(LanguageManager.GetValue("Barrack.Order_Buy"), buyCount);
        SecondConfirmData data = new SecondConfirmData(LanguageManager.GetValue("Common.BagFull_Title"), msg, notice);
        UIManager.Instance.OpenSecondConfirmWindow(data, SHOW_EFFECT.NONE);
    }
    
    bool IsHaveEnoughVipMoney(int needVipMoney)
    {
        if (DataManager.Instance.data_playerResource.GetResourceNum((int)RESOURCE_TYPE.VIPMONEY) < needVipMoney)
        {
            GameCommon.PushPromptResourceNotEnough(RESOURCE_TYPE.VIPMONEY);
            return false;
        }
        return true;
    }

    void BuyUpgradePointNotice(params object[] objs)
    {
        // Ignores a callback with no arguments; the first argument must be a boxed int, as the
        // cast below requires.
        if (objs == null || objs.Length < 1)
        {
            return;
        }
        int buyCount = (int)objs[0];
        if (!IsHaveEnoughVipMoney(buyCount))
        {
            return;
        }
        GGameMsgProcess.Instance.RequestBuyUpgradePoint_NewBarrack();
    }

    /// <summary>
    /// Runs the same checks as AddCoroutine, but only once, and notifies the guide after the
    /// request is sent.
    /// </summary>
    void OnAddSoldierClick()
    {
        if (OutRangeLimit())
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Barrack.Detail_Increase_Err03"));
            return;
        }
		string name = string.Empty;
        if (!IsEnoughItem(ref name))
        {
            UIManager.Instance.PushPrompt(string.Format(LanguageManager.GetValue("Barrack.Detail_Increase_Err01"), LanguageManager.GetValue(name)));
            return;
        }
        
        PlayScaleAnim(itemObj.transform.parent.gameObject);
        GGameMsgProcess.Instance.RequestAddSoldier(hearoData.heroId);

        if (NewPlayerGuideManager.Instance.isGuideOpen)//开启了新手引导
        {
            NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.OnClickAddSoldierButton);
        }
    }

    //超出等级限制了
    bool OutRangeLimit()
    {
        // increaseSoldierTime counts the adds already done. With 3 AddSoliderLevel entries, values
        // 0 to 2 can still add and 3 is at the limit.
        if (hearoData.increaseSoldierTime >= newBarracks.AddSoliderLevel.Count)
        {
            return true;
        }
        return false;
    }
    bool CanAddSoldier()
    {
        // Combines the conditions that SetAddBtnState and SetItem display: slots left, items owned
        // and hero level.
        if (OutRangeLimit())
        {
            return false;
        }
        QHDictionary<int, QH_Data_HeroBase> heroCsv = TableManager.Instance.TableHeroBase.Datas();
        QH_Data_HeroBase heroBase = heroCsv[hearoData.tableID];
        Int2 value = heroBase.AddSoliderResource[hearoData.increaseSoldierTime];
        ItemBase item = new ItemBase(value.field1);
        int haveNum = DataManager.Instance.data_itemBag.GetNormalItemNum(value.field1);
        int needNum = value.field2;
        if (haveNum < needNum)
        {
            return false;
        }
        Int2 needLevel = newBarracks.AddSoliderLevel[hearoData.increaseSoldierTime];
        if (hearoData.level < needLevel.field1)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// 转职按钮
    /// </summary>
    void OnChangeJobClick()
    {
		// Always answers with the same prompt.
		UIManager.Instance.PushPrompt(LanguageManager.GetValue("Barrack.Detail_Transfer_Err01"));
        return;
    }

    /// <summary>
    /// 让左按钮或右按钮消失
    /// </summary>
    /// <param name="index"></param>
    void HideArrowBtn(int index)
    {
        // Each arrow shows only where a neighbor exists. With 4 heroes, index 0 hides left, index
        // 3 hides right, and a single hero hides both.
        int count = mHasHeroList.keyList.Count;

        leftArrow.SetActive(true);
        rightArrow.SetActive(true);

        if (index <= 0)
        {
            leftArrow.SetActive(false);
        }
        if(index >= count -1)
        {
            rightArrow.SetActive(false);
        }
    }

    SData_Hero_1 GetHeroData(int index)
    {
        // keyList order defines list positions, so index maps to the hero id at that position.
        int heroId = mHasHeroList.keyList[index];
        SData_Hero hero = mHasHeroList[heroId];
        SData_Hero_1 hero1 = new SData_Hero_1(index, hero);
        return hero1;
    }

    /// <summary>
    /// 左按钮
    /// </summary>
    void OnLeftBtnClick()
    {
        // The arrows are hidden at the ends, which keeps index within keyList. SetUIData then
        // takes the new hero's count and level as the baseline, so switching heroes plays no
        // effects.
        index--;
        SData_Hero_1 data = GetHeroData(index);
        SetUIData(data, parentObj, funcName);
      
    }

    /// <summary>
    /// 右按钮
    /// </summary>
    void OnRightBtnClick()
    {
        index++;
        SData_Hero_1 data = GetHeroData(index);
        SetUIData(data, parentObj, funcName);
    }

    /// <summary>
    /// 关闭按钮
    /// </summary>
    void OnCloseBtnClick()
    {
        // Closes the panel by window type through UIManager.
        UIManager.Instance.CloseUIWindow(UITYPE.NewBarracksDetail);
    }
}
