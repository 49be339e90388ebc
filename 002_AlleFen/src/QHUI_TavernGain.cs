/*
 * Shows the results of a feast draw. SetData stores the feast row and type, Once or Ten, and
 * Refresh updates the cost, rebuilds the result grid from the tavern item list and replays the
 * title tween. Results are laid out hidden; when the tween ends, BeginShowItem reveals them one by
 * one and pauses on each hero for a pop-up until Continue is called. The again button re-sends the
 * request, and a matching SM_TAVERN drop rebuilds the grid, while resource and bag messages update
 * the cost. isPlayOutEffect decides whether the tween end or RefreshGetItem starts the reveal.
 */
using UnityEngine;
using System;
using System.Collections;
using AlleFen;

public class QHUI_TavernGain : UIBase
{
    public UILabel labelAgain;
    public UILabel labelConfirm;
    public UISprite spriteResourceIcon;
    public UILabel labelCostValue;
    public GameObject buttonContainer;
    public GameObject itemContainer;
    public GameObject copyItem;
    public GameObject copyHeroHead;
    public TweenScale titleTween;

    public QH_Data_Feast tableData;
    public TavernGain_Type mType;
    private int getItemNum;
    private bool isRequest;

    /// <summary>
    /// Objects laid out for the current draw, in reveal order; cleared on each rebuild.
    /// </summary>
    private QHList<GameObject> getItemList = new QHList<GameObject>();

    /// <summary>
    /// Pools of clones reused across draws and indexed by per-draw counters; they grow as needed
    /// and never shrink.
    /// </summary>
    private QHList<QHUI_HeroHead> heroHeadCache = new QHList<QHUI_HeroHead>();
    private QHList<QHUI_Item> itemCache = new QHList<QHUI_Item>();

    /// <summary>
    /// Ten results form two rows of five from firstItemPos, e.g. result 7 sits at column 2, row 1:
    /// x = -220 + 2 * 145 = 70, y = 30 - 145 = -115.
    /// </summary>
    private float xDistance = 145;
    private float yDistance = 145;
    private Vector3 firstItemPos = new Vector3(-220, 30, 0);

    //标识是否客户端播放开场动画
    private bool isPlayOutEffect = true;

    public override void OnStart()
    {
        // Registered only before the first initialization, so repeated starts add no duplicate
        // callbacks.
        if (!isUIInitialized)
        {
            //开场动画播放特效挂在开场动画上
            titleTween.onFinished.Add(new EventDelegate(this, "OnTitleTweenEnd"));
        }
        base.OnStart();
    }

    public override void OnEnable()
    {
        GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_TAVERN, OnReceiveTavernInfo);
        GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_RESOURCE_POINT, OnReceiveResourceInfo);
        GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_ITEM_BAG, OnReceiveItemInfo);
        base.OnEnable();
    }

    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_TAVERN, OnReceiveTavernInfo);
        GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_RESOURCE_POINT, OnReceiveResourceInfo);
        GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_ITEM_BAG, OnReceiveItemInfo);
        base.OnDisable();
    }

    void Update()
    {
    }

    public void SetData(QH_Data_Feast data, TavernGain_Type type)
    {
        tableData = data;
        mType = type;

        // Any type other than Once takes the ten-draw label.
        if (type == TavernGain_Type.Once)
        {
            labelAgain.text = LanguageManager.GetValue("Tarven.Button_Party1_Again");
        }
        else
        {
            labelAgain.text = LanguageManager.GetValue("Tarven.Button_Party10_Again");
        }

        labelConfirm.text = LanguageManager.GetValue("Common.Button_OK");
        Refresh();
    }

    public override void Refresh()
    {
        RefreshCost();
        // Set before the rebuild so it does not start the reveal; the title tween's end does that.
        isPlayOutEffect = true;
        RefreshGetItem();
        titleTween.tweenFactor = 0.0f;
        titleTween.Play(true);
    }

    void OnTitleTweenEnd()
    {
        // Cleared so later rebuilds from server responses reveal at once instead of waiting for a
        // tween.
        isPlayOutEffect = false;
        StartCoroutine(BeginShowItem());
    }

    private void RefreshGetItem()
    {
        for (int i = 0; i < getItemList.Count; i++)
        {
            // Hides the previous draw's objects before the pools are reused.
            getItemList[i].transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            getItemList[i].SetActive(false);
        }
        getItemNum = 0;
        getItemList.Clear();
        // Buttons stay hidden until the reveal ends or a failed response arrives.
        buttonContainer.SetActive(false);
        QHList<Int3> itemList = DataManager.Instance.data_Tavern.mItemList;
        int num = 0;
        // Once reads entry 0 and Ten reads entries 0 to 9; field1 is the item id, field2 the
        // count, and a field3 above zero takes the fragment path below.
        if (mType == TavernGain_Type.Once)
        {
            num = 1;
        }
        else
        {
            num = 10;
        }
        int heroHeadCount = 0;
        int itemCacheCount = 0;
        for (int i = 0; i < num; i++)
        {
            int itemId = itemList[i].field1;
            Vector3 itemPosition = firstItemPos;
            if (num == 1)
            {
                // A single result sits at a fixed spot instead of in the grid.
                itemPosition = new Vector3(53, 0, 0);
            }
            else
            {
                itemPosition.x += (i % 5) * xDistance;
                itemPosition.y -= (i / 5) * yDistance;
            }
            //装备
            if (itemId >= 200000 && itemId < 201999)
            {
                QH_Data_ItemTemplate_Equipment equipmentTableData = TableManager.Instance.TableItemTemplate_Equipment.GetElement(itemId);
                int quality = equipmentTableData._Quality;
                if (quality >= (int)ITEM_QUALITY_ENUM.ORANGE)
                {
                    heroName = LanguageManager.GetValue(equipmentTableData._Name);
                    string playerName = DataManager.Instance.data_player.name;
                    string informationStr = string.Format(LanguageManager.GetValue("Marquee.TenTimes_Equipment_Text"), playerName, heroName);
                    GGameMsgProcess.Instance.RequestMarquee(informationStr);
                }
            }
            //武将碎片
            if (itemId >= 410001 && itemId < 420000)
            {
                //已有武将，武将碎片
                if (itemList[i].field3 > 0)
                {
                    // Shown as a fragment item of HeroFragmentId with HeroFragmentCount; param
                    // "hero" makes BeginShowItem open the hero pop-up for it.
                    ItemBase item = new ItemBase();
                    QH_Data_HeroBase heroBaseTableData = TableManager.Instance.TableHeroBase.GetElement(itemId);
                    item.SetData(heroBaseTableData.HeroFragmentId);
                    item.size = heroBaseTableData.HeroFragmentCount;
                    item.Quality = heroBaseTableData.InitClassLevel;
                    int quality = heroBaseTableData.InitClassLevel;
                    if (quality >= (int)ITEM_QUALITY_ENUM.ORANGE)
                    {
                        heroName = LanguageManager.GetValue(heroBaseTableData.NameKey);
                        string playerName = DataManager.Instance.data_player.name;
                        string informationStr = string.Format(LanguageManager.GetValue("Marquee.Tavern_Text"), playerName, heroName);
                        GGameMsgProcess.Instance.RequestMarquee(informationStr);
                    }
                    QHUI_Item itemUi = GetItemUI(itemCacheCount);
                    itemUi.transform.FindChild("LabelName").GetComponent<UILabel>().text = LanguageManager.GetValue(item.Name);
                    itemUi.SetData(item);
                    itemUi.param = "hero";
                    getItemList.Add(itemUi.gameObject);
                    itemUi.transform.localPosition = itemPosition;
                    itemCacheCount++;
                }
                else
                {
                    // Otherwise the hero shows as a hero head, which BeginShowItem also pauses on.
                    QHUI_HeroHead itemUi = GetHeroUI(heroHeadCount);
                    ItemBase item = new ItemBase();
                    QH_Data_HeroBase heroBaseTableData = TableManager.Instance.TableHeroBase.GetElement(itemId);
                    int quality = heroBaseTableData.InitClassLevel;
                    if (quality >= (int)ITEM_QUALITY_ENUM.ORANGE)
                    {
                        heroName = LanguageManager.GetValue(heroBaseTableData.NameKey);
                        string playerName = DataManager.Instance.data_player.name;
                        string informationStr = string.Format(LanguageManager.GetValue("Marquee.Tavern_Text"), playerName, heroName);
                        GGameMsgProcess.Instance.RequestMarquee(informationStr);
                    }
                    itemUi.SetData(itemId, false);
                    itemUi.transform.FindChild("LabelName").GetComponent<UILabel>().text = LanguageManager.GetValue(TableManager.Instance.TableHeroBase.GetElement(itemId).NameKey);
                    getItemList.Add(itemUi.gameObject);
                    itemUi.transform.localPosition = itemPosition;
                    itemUi.SetPoint(true);
                    heroHeadCount++;
                }
            }
            //一般物品
            else
            {
                ItemBase item = new ItemBase();
                item.SetData(itemId);
                item.size = itemList[i].field2;
                QHUI_Item itemUi = GetItemUI(itemCacheCount);
                itemUi.transform.FindChild("LabelName").GetComponent<UILabel>().text = LanguageManager.GetValue(item.Name);
                itemUi.SetData(item);
                itemUi.param = "item";
                getItemList.Add(itemUi.gameObject);
                itemUi.transform.localPosition = itemPosition;
                itemCacheCount++;
            }
        }
        // While the title tween plays the reveal is left to OnTitleTweenEnd, so items are
        // not shown twice.
        if (isPlayOutEffect)
        {
            return;
        }
        StartCoroutine(BeginShowItem());
    }

    /// <summary>
    /// True while a hero pop-up is open; cleared by Continue or when the pop-up fails to open.
    /// </summary>
    private bool isOpenGetHeroUI;
    public IEnumerator BeginShowItem()
    {
        // Each object scales in from zero 0.2 seconds after the previous one, so ten plain items
        // take at least 2 seconds before the buttons appear.
        for (int i = 0; i < getItemList.Count; i++)
        {
            GameObject itemUi = getItemList[i];
            if (getItemList[i].GetComponent<QHUI_HeroHead>() != null)
            {
                isOpenGetHeroUI = true;
                OpenGetHeroUI(getItemList[i].GetComponent<QHUI_HeroHead>());
            }
            else
            {
                QHUI_Item _item = getItemList[i].GetComponent<QHUI_Item>();
                if (_item != null && _item.param == "hero")
                {
                    isOpenGetHeroUI = true;
                    // Passes the fragment's table id; the overload below looks up the hero row at
                    // that id minus 10000.
                    OpenGetHeroUI(_item.mItem.tableId);
                }
            }
            // Polls once per frame until the pop-up calls Continue; if the pop-up fails to open
            // the flag is cleared and the item shows at once.
            while (isOpenGetHeroUI)
            {
                yield return new WaitForEndOfFrame();
            }
            itemUi.SetActive(true);
            TweenScale tween = itemUi.GetComponent<TweenScale>();
            tween.tweenFactor = 0.0f;
            tween.Play(true);
            yield return new WaitForSeconds(0.2f);
        }
        buttonContainer.SetActive(true);
    }

    /// <summary>
    /// Lets BeginShowItem move on; each opened pop-up needs one call, or the reveal waits forever.
    /// </summary>
    public void Continue()
    {
        isOpenGetHeroUI = false;
    }

    private void OpenGetHeroUI(QHUI_HeroHead uiHero)
    {
        if (UIManager.Instance.OpenUIWindow(UITYPE.TAVERNGETHERO, SHOW_EFFECT.NONE))
        {
            QHUI_Tavern_GetHero heroScript = UIManager.Instance.GetWindowScript<QHUI_Tavern_GetHero>(UITYPE.TAVERNGETHERO);
            heroScript.SetData(uiHero.tableData, uiHero.isFragment);
        }
        else
        {
            isOpenGetHeroUI = false;
        }
    }

    private void OpenGetHeroUI(int fragmentId)
    {
        if (UIManager.Instance.OpenUIWindow(UITYPE.TAVERNGETHERO, SHOW_EFFECT.NONE))
        {
            QHUI_Tavern_GetHero heroScript = UIManager.Instance.GetWindowScript<QHUI_Tavern_GetHero>(UITYPE.TAVERNGETHERO);
            heroScript.SetData(TableManager.Instance.TableHeroBase.GetElement(fragmentId - 10000), true);
        }
        else
        {
            isOpenGetHeroUI = false;
        }
    }

    /// <summary>
    /// Returns pool entry count, or clones a new one under itemContainer, left inactive until
    /// revealed.
    /// </summary>
    private QHUI_HeroHead GetHeroUI(int count)
    {
        if (count < heroHeadCache.Count)
        {
            return heroHeadCache[count];
        }
        GameObject cloneItem = GameObject.Instantiate(copyHeroHead) as GameObject;
        Common.AddChildToGameObject(itemContainer, cloneItem);
        QHUI_HeroHead itemUi = cloneItem.GetComponent<QHUI_HeroHead>();
        heroHeadCache.Add(itemUi);
        cloneItem.SetActive(false);
        return itemUi;
    }

    private QHUI_Item GetItemUI(int count)
    {
        if (count < itemCache.Count)
        {
            return itemCache[count];
        }
        GameObject cloneItem = GameObject.Instantiate(copyItem) as GameObject;
        Common.AddChildToGameObject(itemContainer, cloneItem);
        QHUI_Item itemUi = cloneItem.GetComponent<QHUI_Item>();
        itemCache.Add(itemUi);
        cloneItem.SetActive(false);
        return itemUi;
    }

    /// <summary>
    /// Cost comes from Price for Once and TenLotteryPrice for Ten; the value turns red when the bag
    /// holds too few, and the cached flag is read by OnClickAgain.
    /// </summary>
    private void RefreshCost()
    {
        Int2 cost = new Int2();
        if (mType == TavernGain_Type.Once)
        {
            cost = tableData.Price;
        }
        else
        {
            cost = tableData.TenLotteryPrice;
        }
        spriteResourceIcon.spriteName = GameCommon.GetNoFormIconName(cost.field1);
        if (cost.field2 > DataManager.Instance.data_itemBag.GetNormalItemNum(cost.field1))
        {
            labelCostValue.text = Common.ColorToUITextString(Color.red) + cost.field2.ToString() + "[-]";
            isHaveEnouphResource = false;
        }
        else
        {
            labelCostValue.text = cost.field2.ToString();
            isHaveEnouphResource = true;
        }
    }

    private bool isHaveEnouphResource = true;

    /// <summary>
    /// After bag and cached-cost checks, re-sends the request matching the type; the result returns
    /// as SM_TAVERN and OnReceiveTavernInfo rebuilds the grid.
    /// </summary>
    public void OnClickAgain()
    {
        if (DataManager.Instance.data_itemBag.IsFull())
        {
            UIManager.Instance.OpenUIWindow(UITYPE.MAINBAGFULL, SHOW_EFFECT.NONE);
            return;
        }
        if (DataManager.Instance.data_itemBag.IsLieutenanFull())
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Hero.Helper_BagFull"));
            return;
        }
        Int2 cost = tableData.Price;
        if (!isHaveEnouphResource)
        {
            GameCommon.PushPromptResourceNotEnough(cost.field1);
            return;
        }
        if (mType == TavernGain_Type.Once)
            GGameMsgProcess.Instance.RequestFeastOnce(tableData.Id);
        else
            GGameMsgProcess.Instance.RequestFeastTen(tableData.Id);
    }

    public void OnClickConfirm()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.TAVERNGAIN);
    }

    private string heroName = "";
    private void OnReceiveTavernInfo(GTCPMessage msg)
    {
        soldaNia.mProject.gameServer.protos.NSMTavern _msg = msg as soldaNia.mProject.gameServer.protos.NSMTavern;
        // On a failed response the buttons reappear so the player can act again.
        if (_msg.msg.resultCode != 0)
        {
            buttonContainer.SetActive(true);
            return;
        }
        // A matching drop rebuilds the grid, and the reveal starts at once if the title tween has
        // already ended.
        if (mType == TavernGain_Type.Once && _msg.msg.action == soldaNia.mProject.gameServer.protos.Sm_Tavern.Action.RESP_DROP)
        {
            RefreshGetItem();
        }
        if (mType == TavernGain_Type.Ten && _msg.msg.action == soldaNia.mProject.gameServer.protos.Sm_Tavern.Action.RESP_TEN_LOTTERY_DROP)
        {
            RefreshGetItem();
        }
    }

    private void OnReceiveResourceInfo(GTCPMessage msg)
    {
        // Ignored until SetData has supplied a feast row.
        if (tableData == null)
            return;
        RefreshCost();
    }

    private void OnReceiveItemInfo(GTCPMessage msg)
    {
        if (tableData == null)
            return;
        RefreshCost();
    }
}
