/*
 * Shows the rewards of a one- or ten-draw as a grid of cells and reveals them one by one. SetData
 * picks the draw type and calls Refresh. Refresh prices the repeat draw, rebuilds the cells hidden
 * and replays the title tween, whose end starts the BeginShowItem coroutine. For hero and
 * hero-fragment cells the coroutine opens the tavern get-hero window and waits until Continue
 * clears isOpenGetHeroUI before the cell pops in. Server replies to a repeat draw (message 591)
 * rebuild the cells, and resource updates (message 171) re-price the draw.
 */
using UnityEngine;
using soldaNia.mProject.gameServer.protos;
using System.Collections;
using AlleFen;

public class QHUI_LimitGodHeroGain : UIBase
{
    public UILabel      labelAgain;
    public UILabel      labelConfirm;
    public UISprite     spriteResourceIcon;
    public UILabel      labelCostValue;
    public GameObject   buttonContainer;
    public GameObject   itemContainer;
    public GameObject   copyItem;
    public GameObject   copyHeroHead;
    public TweenScale   titleTween;

    public QH_Data_LimitGodHero tableData;
    public LimitGodHeroGain_Type mType;

    /// <summary>
    /// Cells of the current draw in display order; each RefreshGetItem clears and refills it, and
    /// BeginShowItem walks it.
    /// </summary>
    QHList<GameObject> getItemList = new QHList<GameObject> ();
    /// <summary>
    /// Pools of created cells, reused by index across draws; they only grow, so a second ten-draw
    /// instantiates nothing new.
    /// </summary>
    QHList<QHUI_HeroHead> heroHeadCache = new QHList<QHUI_HeroHead> ();
    QHList<QHUI_Item> itemCache = new QHList<QHUI_Item> ();

    /// <summary>
    /// Ten-draw grid of five columns, 145 units apart, from (-220, 30): cell 7 goes to column 2,
    /// row 1, i.e. (70, -115).
    /// </summary>
    float           xDistance = 145;
    float           yDistance = 145;
    Vector3         firstItemPos = new Vector3 (-220, 30, 0);

    int             getItemNum;
    bool            isRequest;
    /// <summary>
    /// True while a get-hero window is up; BeginShowItem waits on it and Continue or a failed open
    /// clears it.
    /// </summary>
    bool            isOpenGetHeroUI;
    /// <summary>
    /// Written by RefreshCost and checked by OnClickAgain before a repeat draw is requested.
    /// </summary>
    bool            isHaveEnouphResource = true;
    /// <summary>
    /// Set true by each Refresh so its RefreshGetItem leaves the reveal to OnTitleTweenEnd; after the
    /// title tween ends, later refreshes start the reveal directly.
    /// </summary>
    bool            isPlayOutEffect = true;

    public override void OnStart( )
    {
        if(!isUIInitialized)
        {
            // The tween callback is added only while isUIInitialized is still false, before
            // base.OnStart runs, so it is not added a second time.
            titleTween.onFinished.Add(new EventDelegate(this, "OnTitleTweenEnd"));
        }

        base.OnStart();
    }
    
    public override void OnEnable( )
    {
        // Handlers live only while the window is enabled; OnDisable removes the same pair, so the
        // two lists must stay matched.
        GGameMsgProcess.Instance.AddMsgNotify(591, OnReceiveLimitGodHeroInfo);
        GGameMsgProcess.Instance.AddMsgNotify(171, OnReceiveResourceInfo);

        base.OnEnable();
    }

    public override void OnDisable( )
    {
        GGameMsgProcess.Instance.DeleteMsgNotify(591, OnReceiveLimitGodHeroInfo);
        GGameMsgProcess.Instance.DeleteMsgNotify(171, OnReceiveResourceInfo);

        base.OnDisable();
    }


    void Update( )
    {
    }

    /// <summary>
    /// Must run before anything else: RefreshCost reads tableData and price type, and
    /// RefreshGetItem reads mType.
    /// </summary>
    public void SetData(QH_Data_LimitGodHero data, LimitGodHeroGain_Type type)
    {
        tableData = data;
        mType   = type;

        if (type == LimitGodHeroGain_Type.Once)
        {
            labelAgain.text = LanguageManager.GetValue("Tarven.Button_Party1_Again");
        }
        else
        {
            labelAgain.text = LanguageManager.GetValue("Tarven.Button_Party10_Again");
        }
        
        labelConfirm.text   = LanguageManager.GetValue("Common.Button_OK");
        
        Refresh();
    }

    public override void Refresh( )
    {
        RefreshCost();
        isPlayOutEffect = true;
        RefreshGetItem();

        // Restarting the title tween from factor 0 makes it finish again, which fires
        // OnTitleTweenEnd and starts the reveal.
        titleTween.tweenFactor = 0;
        titleTween.Play(true);
    }

    void OnTitleTweenEnd( )
    {
        isPlayOutEffect = false;
        StartCoroutine(BeginShowItem());
    }

    void RefreshGetItem( )
    {
        // Old cells are hidden and shrunk to 0.1 scale, so nothing from the last draw stays on
        // screen and reused cells pop in from small.
        for (int i = 0; i < getItemList.Count; i ++)
        {
            getItemList[i].transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            getItemList[i].SetActive(false);
        }

        getItemNum  = 0;
        getItemList.Clear();

        buttonContainer.SetActive(false);


        // The result is read from DataManager, not from the message, and must hold at least n
        // entries: field1 is the id, field2 the count, and a field3 above zero shows a hero as its
        // fragment item.
        QHList<Int3> itemList = DataManager.Instance.data_LimitGodHero.mItemList;    

        int n = 0;
        if (mType == LimitGodHeroGain_Type.Once)
        {
            n = 1;
        }
        else
        {
            n = 10;
        }

        int heroGetCount = 0;
        int itemGetCount = 0;
        for (int i = 0; i < n; i++)
        {
            int type = itemList[i].field1;
            Vector3 pos = firstItemPos;

            // A single draw puts its one cell at (53, 0) instead of on the grid.
            if (n == 1)
            {
                pos = new Vector3(53, 0, 0);
            }
            else
            {
                pos.x = pos.x + (i % 5) * xDistance;
                pos.y = pos.y - (i / 5) * yDistance;
            }
            
            // Ids from 410001 up to but not including 420000 are looked up in the hero table.
            if(type >= 410001 && type < 420000) 
            {                
                if (itemList[i].field3 > 0)
                {
                    ItemBase item = new ItemBase();
                    QH_Data_HeroBase hero = TableManager.Instance.TableHeroBase.GetElement(type);
                    // The fragment cell uses the hero's fragment id, fragment count and initial
                    // class level; param "hero" makes BeginShowItem open the get-hero window for
                    // it.
                    item.SetData(hero.HeroFragmentId);
                    item.size = hero.HeroFragmentCount;
                    item.Quality = hero.InitClassLevel;
                    // Hero heads and item cells come from separate pools with separate counters,
                    // so a draw of 3 heroes and 7 items uses head cells 0–2 and item cells 0–6.
                    QHUI_Item ui = GetItemUI(itemGetCount);
                    ui.transform.FindChild("LabelName").GetComponent<UILabel>().text = LanguageManager.GetValue(item.Name);
                    ui.SetData(item);
                    ui.param = "hero";
                    getItemList.Add(ui.gameObject);
                    ui.transform.localPosition = pos;
                    itemGetCount++;
                }
                else
                {
                    QHUI_HeroHead ui = GetHeroUI(heroGetCount);
                    ui.SetData(type, false);
                    ui.transform.FindChild("LabelName").GetComponent<UILabel>().text = LanguageManager.GetValue(TableManager.Instance.TableHeroBase.GetElement(type).NameKey);
                    getItemList.Add(ui.gameObject);
                    ui.transform.localPosition = pos;
                    ui.SetPoint(true);
                    heroGetCount++;
                }
            }
            else
            {
                // Other ids are plain items with count field2; param "item" lets them appear
                // without a popup.
                ItemBase item = new ItemBase();
                item.SetData(type);
                item.size = itemList[i].field2;
                QHUI_Item ui = GetItemUI(itemGetCount);
                ui.transform.FindChild("LabelName").GetComponent<UILabel>().text = LanguageManager.GetValue(item.Name);
                ui.SetData(item);
                ui.param = "item";
                getItemList.Add(ui.gameObject);
                ui.transform.localPosition = pos;
                itemGetCount++;
            }
        }

        // During a title tween the reveal is left to OnTitleTweenEnd, so it is not started
        // twice.
        if (isPlayOutEffect == true) return;

        StartCoroutine(BeginShowItem());
    }

    /// <summary>
    /// Reveals cells in order, 0.2 s apart, and shows the buttons only after the last one, so
    /// another draw can't be asked for mid-reveal.
    /// </summary>
    public IEnumerator BeginShowItem( )
    {
        for (int i = 0; i < getItemList.Count; i ++)
        {
            GameObject item = getItemList[i];
            if (getItemList[i].GetComponent<QHUI_HeroHead>() != null)
            {   
                // The flag is cleared again if the popup fails to open, so the cell then shows at
                // once.
                isOpenGetHeroUI = true;
                OpenGetHeroUI(getItemList[i].GetComponent<QHUI_HeroHead>());
            }
            else
            {
                QHUI_Item ui = getItemList[i].GetComponent<QHUI_Item>();
                if (ui != null && ui.param == "hero")
                {
                    isOpenGetHeroUI = true;
                    OpenGetHeroUI(ui.mItem.tableId);
                }
            }

            // Polls once per frame until Continue, or a failed window open, clears the flag.
            while(isOpenGetHeroUI)
            {
                yield return new WaitForEndOfFrame();
            }

            item.SetActive(true);

            // Each cell prefab needs a TweenScale; the pop-in restarts it from factor 0.
            TweenScale ts = item.GetComponent<TweenScale>();
            ts.tweenFactor = 0;
            ts.Play(true);

            yield return new WaitForSeconds(0.2f);
        }
        
        buttonContainer.SetActive(true);        
    }

    /// <summary>
    /// Lets the coroutine go on with the current cell once the get-hero window is done.
    /// </summary>
    public void Continue( )
    {
        isOpenGetHeroUI = false;
    }

    /// <summary>
    /// If the window cannot be opened, the flag is cleared here so the reveal does not stall.
    /// </summary>
    void OpenGetHeroUI(QHUI_HeroHead uiHero)
    {
        if (UIManager.Instance.OpenUIWindow(UITYPE.TAVERNGETHERO, SHOW_EFFECT.NONE))
        {
            QHUI_Tavern_GetHero w = UIManager.Instance.GetWindowScript<QHUI_Tavern_GetHero>(UITYPE.TAVERNGETHERO);
            w.SetData(uiHero.tableData, uiHero.isFragment);
        }
        else
        {
            isOpenGetHeroUI = false;
        }
    }

    void OpenGetHeroUI(int fragmentId)
    {
        if (UIManager.Instance.OpenUIWindow(UITYPE.TAVERNGETHERO, SHOW_EFFECT.NONE))
        {
            QHUI_Tavern_GetHero w = UIManager.Instance.GetWindowScript<QHUI_Tavern_GetHero>(UITYPE.TAVERNGETHERO);
            // The hero row is fetched at fragmentId minus 10000 (fragment 420005 gives hero
            // 410005) and is shown with the fragment flag set.
            w.SetData(TableManager.Instance.TableHeroBase.GetElement(fragmentId - 10000), true);
        }
        else
        {
            isOpenGetHeroUI = false;
        }
    }

    /// <summary>
    /// Returns the pooled head at this index, or creates one under itemContainer, inactive, and
    /// pools it. Callers ask for indices in order, so the new one lands at that index.
    /// </summary>
    QHUI_HeroHead GetHeroUI( int count )
    {
        if (count < heroHeadCache.Count)
        {
            return heroHeadCache[count];
        }

        GameObject go = Instantiate(copyHeroHead) as GameObject;
        Common.AddChildToGameObject(itemContainer, go);
        QHUI_HeroHead ret = go.GetComponent<QHUI_HeroHead>();
        heroHeadCache.Add(ret);
        go.SetActive(false);
        return ret;
    }

    QHUI_Item GetItemUI(int count)
    {
        if (count < itemCache.Count)
        {
            return itemCache[count];
        }

        GameObject go = Instantiate(copyItem) as GameObject;
        Common.AddChildToGameObject(itemContainer, go);
        QHUI_Item ret = go.GetComponent<QHUI_Item>();
        itemCache.Add(ret);
        go.SetActive(false);
        return ret;
    }

    /// <summary>
    /// Chooses the single or ten-draw price: field1 is the resource id and field2 the amount. With
    /// a price of 10 and 6 in the bag, the label shows a red "10" and the flag turns false.
    /// </summary>
    void RefreshCost( )
    {
        Int2 price = new Int2();

        if (mType == LimitGodHeroGain_Type.Once)
        {
            price = tableData.Price;
        }
        else 
        {
            price = tableData.TenLotteryPrice;
        }

        spriteResourceIcon.spriteName = GameCommon.GetNoFormIconName(price.field1);
        
        if (price.field2 > DataManager.Instance.data_itemBag.GetNormalItemNum(price.field1))
        {
            // "[-]" closes the color tag that Common.ColorToUITextString opens.
            labelCostValue.text = Common.ColorToUITextString(Color.red) + price.field2.ToString() + "[-]";
            isHaveEnouphResource = false;
        }
        else
        {
            labelCostValue.text = price.field2.ToString();
            isHaveEnouphResource = true;
        }
    }

    public void OnClickAgain( )
    {
        // A full bag is checked before the resource, and either one stops the request.
        if (DataManager.Instance.data_itemBag.IsFull())
        {
            UIManager.Instance.OpenUIWindow(UITYPE.MAINBAGFULL, SHOW_EFFECT.NONE);
            return;
        }

        Int2 price = tableData.Price;
        if(!isHaveEnouphResource)
        {
            GameCommon.PushPromptResourceNotEnough(price.field1);
            return;
        }

        if (mType == LimitGodHeroGain_Type.Once)
        {
            GGameMsgProcess.Instance.RequestLimitGodHeroDropOnce();
        }
        else
        {
            GGameMsgProcess.Instance.RequestLimitGodHeroDropTen();
        }
    }

    public void OnClickConfirm( )
    {
        UIManager.Instance.CloseUIWindow(UITYPE.LimitGodHeroGain);
    }

    void OnReceiveLimitGodHeroInfo(GTCPMessage msg)
    {
        NSMLimitGodHero recv = msg as NSMLimitGodHero;

        // On a failed reply the buttons come back and the shown cells stay as they are.
        if (recv.msg.resultCode != 0)
        {
            buttonContainer.SetActive(true);
            return;
        }

        // A reply counts only if its action matches this window's draw type; any other reply
        // leaves the cells alone.
        if (mType == LimitGodHeroGain_Type.Once && recv.msg.action == Sm_LimitGodHero.Action.RESP_DROP)
        {
            RefreshGetItem();
        }

        if (mType == LimitGodHeroGain_Type.Ten && recv.msg.action == Sm_LimitGodHero.Action.RESP_TEN_LOTTERY_DROP)
        {
            RefreshGetItem();
        }
    }

    void OnReceiveResourceInfo(GTCPMessage msg)
    {
        // Resource updates can come before SetData, when there is no price to show yet.
        if (tableData == null) return;

        RefreshCost();
    }
}
