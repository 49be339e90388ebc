/*
 * Drives the treasure-hunt window: category tabs, a scrolling list of antiques for the chosen tab,
 * and a ring of fragment slots around the selected antique, plus a countdown of remaining shield
 * time. Control runs OnStart to InitUIData to OnClickTab to SetUIData, which selects an antique
 * through OnAntiqueClick; that call highlights its row in SelectState and rebuilds the ring in
 * InitFragments. The selected tab and each tab's selected antique are held in static fields, so
 * they survive closing and reopening the window. Events hooked in OnEnable refresh the countdown,
 * play the compound effect and rebuild the view after server updates.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

public class QHUI_FindTreasure : UIBase
{
    public UILabel surplusTime;
    public UILabel hintLabel;
    public UILabel compundBtnText;
    public QH_Grid grid;
    public UIScrollView scrollView;
    public GameObject circleObj;
    public GameObject copyFragmentObj;
    public GameObject copyAntiqueObj;
    public GameObject centerAntiqueObj;
    public UISprite compoundBtn;
    public GameObject mToaster;
   
    public GameObject effectObj;

    public GameObject[] tabObjs;
    
    SData_FindTreasure data_FindTreasure;
    List<AntiqueInfo> antiqueInfos;
    /// <summary>
    /// Static, so the last chosen tab is restored on the next OnStart. It is also the key into
    /// _curAntiqueDict.
    /// </summary>
    private static int curIndex = 0;

    int treasureId;
    QHDictionary<int, QHUI_CommonTabButton> tabDics = new QHDictionary<int, QHUI_CommonTabButton>();
    QHDictionary<int, QHUI_FindTreasue_AntiqueTab> tabScript = new QHDictionary<int, QHUI_FindTreasue_AntiqueTab>();
    List<GameObject> fragmentObjs = new List<GameObject>();
    /// <summary>
    /// Time of the last countdown refresh. Update compares realtimeSinceStartup against it to
    /// refresh once every 60 seconds.
    /// </summary>
    float timer = Time.realtimeSinceStartup; 
    List<GameObject> effetList = new List<GameObject>(); 
   

    /// <summary>
    /// Static map from tab index to the antique last selected on that tab, so switching away and
    /// back keeps the selection.
    /// </summary>
    private static Dictionary<int, AntiqueInfo> _curAntiqueDict = new Dictionary<int, AntiqueInfo>();
    /// <summary>
    /// Reads and writes the entry for curIndex. The getter returns null for a negative index or a
    /// missing key; the setter ignores a negative index and otherwise adds or overwrites.
    /// </summary>
    private AntiqueInfo curAntique
    {  
        get    
        {
            if (curIndex<0)
            {
                return null;
            }
            if (_curAntiqueDict.ContainsKey(curIndex))
            {
                return _curAntiqueDict[curIndex];
            }
            else
            {
                return null;
            }
        }
        set
        {
            if (curIndex<0)
            {
                return;
            }
            if (_curAntiqueDict.ContainsKey(curIndex))
            {
                _curAntiqueDict[curIndex] = value;
            }
            else
            {
                _curAntiqueDict.Add(curIndex, value);
            }
        }
    }
   
    #region  UI逻辑
    public override void OnStart()
    {
        // Tab buttons are registered only while tabDics is empty, so a repeated OnStart does not
        // add them a second time.
        if (tabDics.Count == 0)//总览类型的按钮
        {
            for (int i = 0; i < tabObjs.Length; i++)
            {
                QHUI_CommonTabButton script = tabObjs[i].GetComponent<QHUI_CommonTabButton>();
                InitTabData(i, script);
            }
        }
        hintLabel.text = LanguageManager.GetValue("Indiana_ShieldExplain");
        compundBtnText.text = LanguageManager.GetValue("Indiana_TreasureCompose");
        
        InitUIData();
    }


    void Update() 
    {
        // realtimeSinceStartup is not scaled by Time.timeScale, so the minute interval holds even
        // when game time is slowed or paused.
        if (Time.realtimeSinceStartup - timer >= 60f)  //每隔一分钟请求后台剩余时间
        {
            timer = Time.realtimeSinceStartup;
            GetSpan();
        }
    }
    /// <summary>
    /// Raised by OnCompoundAntique. It keeps the id for UpdateUIData, plays the animation on each
    /// fragment of the ring and shows the effect. The rebuild follows one second later.
    /// </summary>
    void CompoundFragment(int treasureId)  
    {
        this.treasureId = treasureId;
        effetList.Clear();
        for (int i = 0; i < fragmentObjs.Count;i++ )
        {
            GameObject fragm = fragmentObjs[i];
            fragm.animation.Play();
        }
        effectObj.SetActive(true);
        // Invoke finds the method by its string name, so renaming UpdateUIData breaks this call
        // without a compile error.
        Invoke("UpdateUIData", 1.0f);
    }

    void InitUIData()
    {
        // Must be assigned before GetSpan, which reads garrisonTime from it.
        data_FindTreasure = DataManager.Instance.data_FindTreasure;
        GetSpan(); 
        OnClickTab(curIndex);
    }

    /// <summary>
    /// Uses the treasureId stored by CompoundFragment to look up the antique's name for the success
    /// toast. It then hides the effect, rereads the data and rebuilds the current tab.
    /// </summary>
    void UpdateUIData()
    {
        QHList<string> list = new QHList<string>(); 
        QH_Data_ItemTemplate_Antique resultData = TableManager.Instance.TableItemTemplate_Antique.GetElement(treasureId);
        string str = string.Format(LanguageManager.GetValue("Common.Notice_TreasureCompose_Succeed"), LanguageManager.GetValue(resultData._Name));
        list.Add(str);
        QHUI_ToasterManager toasterManager = mToaster.GetComponent<QHUI_ToasterManager>();
        toasterManager.AddStringToaster(list);
        effectObj.SetActive(false);
        data_FindTreasure = DataManager.Instance.data_FindTreasure;
        OnClickTab(curIndex);
    }

    void NoticeUpdate()
    {
        data_FindTreasure = DataManager.Instance.data_FindTreasure;
        OnClickTab(curIndex);
    }

    /// <summary>
    /// Writes the time from the server clock to garrisonTime as hours and minutes. For example, a
    /// span of 135.7 minutes truncates to 135, giving h = 2 and mm = 15. A span at or below zero
    /// shows 0 and 0.
    /// </summary>
    void GetSpan()
    {
        DateTime now = TimeUtils.GetServerDateTime();
        DateTime refreshTimeSpan = TimeUtils.GetDateTime(data_FindTreasure.garrisonTime.ToString());
        TimeSpan span = refreshTimeSpan.Subtract(now);
        int mm = (int)span.TotalMinutes % 60;
        int h = (int)span.TotalMinutes / 60;
        if (span.TotalMinutes <= 0)
        {
            mm = 0; 
            h = 0;
        }
        surplusTime.text = string.Format(LanguageManager.GetValue("Indiana_RemainTime"), h, mm);
    }
     
    void SetUIData(int index)
    {
        // Gets the grid's existing children for reuse; any left unused are deactivated below.
        List<GameObject> tempList = Common.GetCanUseItemList(grid.gameObject);
       
        antiqueInfos = SData_FindTreasure.GetAntiqueInfosByType(index);

        // Rebuilt on every tab change and keyed by antique tableId, which SelectState matches
        // against.
        tabScript.Clear();
        for (int i = 0; i < antiqueInfos.Count; i++)
        {
           
            AntiqueInfo info = antiqueInfos[i];
            QHUI_FindTreasue_AntiqueTab script = Common.GetNewItemObj<QHUI_FindTreasue_AntiqueTab >(tempList, grid.gameObject, copyAntiqueObj);
            // Names rows by a four-digit index, e.g. row 7 becomes "0007".
            script.gameObject.name = string.Format("{0:D4}", i);
            script.SetUIData(info.antique, info.CanCompund());
            // A click calls this window's OnAntiqueClick with the row's AntiqueInfo.
            script.SetEvent(gameObject, "OnAntiqueClick", info);
            tabScript.Add(info.antique.tableId, script);
        }
        Common.UnActiveUnuseItem(tempList);
        grid.SetPosition();

        // The antique remembered for this tab is matched against the freshly loaded list and
        // stored back. SelectState and InitFragments read data.antique, so the result must not be
        // null.
        curAntique = SData_FindTreasure.GetAntiqueById(antiqueInfos, curAntique);
        OnAntiqueClick(curAntique);
    }

    void OnAntiqueClick(AntiqueInfo data)
    {
        curAntique = data;
        SelectState(data);
        InitFragments(data);
    }

    /// <summary>
    /// Places count points evenly on a circle of radius 185, starting at the top and going
    /// clockwise. For count 4 the angles are 0, π/2, π and 3π/2, giving (0,185), (185,0), (0,-185)
    /// and (-185,0). A count of 0 returns an empty array.
    /// </summary>
    Vector3[] GetPos(int count)
    {
        Vector3[] posList = new Vector3[count];
        float r = 185;
        for (int i = 0; i < count; i++)
        {
            float arc = 2 * Mathf.PI / count * i;
            float x = Mathf.Sin(arc) * r;
            float y = Mathf.Cos(arc) * r;
            Vector3 position = new Vector3(x,y,0);
            posList[i] = position;
        }
        return posList;
    }

    void SelectState(AntiqueInfo data)
    {
        for (int i = 0; i < tabScript.keyList.Count; i++)
        {
            int key = tabScript.keyList[i];
            QHUI_FindTreasue_AntiqueTab script = tabScript[key];
            // Only the row whose tableId matches the chosen antique is highlighted; all other rows
            // are cleared.
            if (key == data.antique.tableId)   
            {
                script.ChangeState(true);
            }
            else
            {
                script.ChangeState(false);
            }
        }
    }

    void InitFragments(AntiqueInfo data)
    {
        // The centre item shows the antique itself, and a click opens its tips through OpenTips.
        QHUI_Item script = centerAntiqueObj.GetComponent<QHUI_Item>();
        script.SetData(data.antique);
        script.SetEvent(gameObject, "OpenTips", script.gameObject);
        UILabel name = script.transform.FindChild("Name").GetComponent<UILabel>();
        name.text = LanguageManager.GetValue( data.antique.Name);
        centerAntiqueObj.SetActive(true);

        int count = data.antiqueFragments.Count;
        Vector3[] posList = GetPos(count);
        // Both the list and the circle's children are cleared before rebuilding, so
        // CompoundFragment animates only the current antique's fragments.
        fragmentObjs.Clear();
        Common.ClearChild(circleObj);
        for (int i = 0; i < data.antiqueFragments.Count; i++)
        {
            GameObject obj = Instantiate(copyFragmentObj) as GameObject;
            Common.AddChildToGameObject(circleObj, obj);
            obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            QHUI_FindTreasure_Fragment fragmentScript = obj.GetComponent<QHUI_FindTreasure_Fragment>();
            fragmentScript.gameObject.name = string.Format("{0:D4}", i);
            fragmentScript.gameObject.transform.localPosition = posList[i];
            fragmentScript.gameObject.transform.localScale = new Vector3(0.8f,0.8f,0f);
            // Sprite and label use a 1-based index, so fragment i = 0 gets "com_SuiPian_1" and
            // number 1.
            fragmentScript.SetUIData(data.antiqueFragments[i], string.Format("com_SuiPian_{0}",i + 1), i + 1);
            fragmentScript.SetEvent(gameObject, "OnFragmentClick", data.antiqueFragments[i]);
            fragmentObjs.Add(fragmentScript.gameObject);
        }
        grid.SetPosition();
        // The button sprite only reflects CanCompund; OnCompundAntiqueClick checks it again before
        // sending.
        compoundBtn.spriteName = data.CanCompund() ?  "com_BT_05_Up" : "com_BT_01_Disable";
    }

    void OpenTips(GameObject obj) 
    {
        ItemBase itemBase = obj.GetComponent<QHUI_Item>().mItem;
        // Tips are placed at the clicked item's world position and sized by its widget.
        Common.StartCoroutine(GameCommon.PushTips(itemBase, obj.transform.position, obj.GetComponent<UIWidget>().localSize));
    }

    void OnFragmentClick(ItemBase itemBase)
    {
        // A fragment already held (size above 0) cannot be robbed. Only at size 0 does the server
        // get asked for opponents holding it.
        if (itemBase.size > 0 )    
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Indiana_UnableRob_Prompt"));
            return;
        }
        GGameMsgProcess.Instance.RequestSearchPlayer_FindTreasure(itemBase.tableId);
    }

    //标签按钮
    void InitTabData(int index, QHUI_CommonTabButton script) 
    {
        // Only indexes 0 and 1 get a label; any other tab gets an empty string.
        string str = string.Empty;
        if (index == 0)
        {
            str = LanguageManager.GetValue("Indiana_TreasureBook");
        }
        else if (index == 1)
        {
            str = LanguageManager.GetValue("Indiana_TreasureHorse");
        }
        script.SetUIData(str, gameObject, index);
        tabDics.Add(index, script);
    }

    void OnClickTab(int index)    
    {
        curIndex = index;
        for (int i = 0; i < tabDics.keyList.Count; i++)
        {
            int key = tabDics.keyList[i];
            QHUI_CommonTabButton script = tabDics[key];
            // This compares the loop position rather than the key. It matches because InitTabData
            // adds keys 0, 1, … in loop order.
            if (index == i)
            {
                script.SelectState(36);
            }
            else
            {
                script.UnSelectState(34);
            }
        }
        SetUIData(index);
        // Scrolls the antique list back to the top after every tab change.
        scrollView.verticalScrollBar.value = 0;
    }

    void OnCompundAntiqueClick()   
    {
        if (curAntique.CanCompund() == false)
        {
            return;  
        }
        GGameMsgProcess.Instance.RequestCompound_FindTreasure(curAntique.antique.tableId);
    }

    void OnBuyGarrisonTimeClick()    
    {
        // Config entry 7 is read as a pair: field1 is the price, shown and charged; field2 is
        // divided by 60 with integer division for the message, e.g. 7200 becomes 120.
        Int2 garrisonPrice = ConfigLoaderUtils.Parse<Int2, Int2>(TableManager.Instance.TableGrabConfig, 7);
        // DelegateNotice later reads its first argument as the amount of VIP money needed.
        SecondConfirmData.ButtonData firstButtonData = new SecondConfirmData.ButtonData(RESOURCE_TYPE.VIPMONEY, null, garrisonPrice.field1,
            new SecondConfirmData.ButtonDele(DelegateNotice), garrisonPrice.field1);

        string msg = string.Format(LanguageManager.GetValue("Indiana_BuyShieldTime"),garrisonPrice.field1,garrisonPrice.field2 /60);

        SecondConfirmData data = new SecondConfirmData(LanguageManager.GetValue("Common.BagFull_Title"), msg, firstButtonData);
        UIManager.Instance.OpenSecondConfirmWindow(data, SHOW_EFFECT.NONE);
    }

    /// <summary>
    /// Button callback from the confirm window. It ignores a missing argument, and objs[0] must be
    /// a boxed int or the cast throws.
    /// </summary>
    void DelegateNotice(params object[] objs)    
    {
        if (objs == null || objs.Length < 1)
        {
            return;
        }
        int needVipMoney = (int)objs[0];
        if (!IsHaveEnoughVipMoney( needVipMoney ))
        {
            return;
        }
        GGameMsgProcess.Instance.RequestBuyGarrisonTime_FindTreasure();
    }

    bool IsHaveEnoughVipMoney(int needVipMoney)  
    {
        // Checks resource type 2 against the price. When short, it shows the not-enough prompt and
        // the purchase request is never sent.
        if (DataManager.Instance.data_playerResource.GetResourceNum(2) < needVipMoney)
        {
            GameCommon.PushPromptResourceNotEnough(2);
            return false;
        }
        return true;
    }

    void OnCloseBtnClick() 
    {
        UIManager.Instance.CloseUIWindow(UITYPE.FindTreasure);
    }
    #endregion 

    #region 事件监听
    public override void OnEnable()
    {
        // Each handler added here is removed in OnDisable, so a disabled window stops reacting to
        // server updates.
        EventManager.Instance.OnBuyGarrisonTime += GetSpan;
        EventManager.Instance.OnCompoundAntique += CompoundFragment; 
        EventManager.Instance.OnRefreshGrabFragment += NoticeUpdate;
    }

    public override void OnDisable()
    {
        EventManager.Instance.OnBuyGarrisonTime -= GetSpan;
        EventManager.Instance.OnCompoundAntique -= CompoundFragment; 
        EventManager.Instance.OnRefreshGrabFragment -= NoticeUpdate;
    }
    #endregion
}
