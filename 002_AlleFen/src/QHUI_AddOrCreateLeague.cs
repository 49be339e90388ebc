/*
 * Runs a two-tab league window: one tab lists leagues to join and lets the player refresh that
 * list after a cooldown or search for a league by ID, and the other creates a league from a name,
 * a badge and a description. OnStart fills the labels and badge buttons once, asks the server for
 * the league list if the cached list is empty, and then resets the tab, the countdown, the scroll
 * position and the inputs. OnEnable and OnDisable add and remove a handler for message 431; that
 * handler reads the action field and decides which list redraw or window change follows. List rows
 * and badge buttons are pooled in leagueItemList and leagueHeadList and reused on every refresh.
 * Creation runs from OnClickCreate to a confirmation window, then to ConfirmCreate, then to a
 * server request, and it sends labelNameInfo.text, which only OnSubmit and OnSubmitName fill.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AlleFen;
using UnityEngine;
using soldaNia.mProject.gameServer.protos;

[QHORM("UI_AddOrCreateLeague.prefab")]
public class QHUI_AddOrCreateLeague : UIBase
{
    /// <summary>
    /// The tab being shown; OnStart sets it back to AddLeague on every start.
    /// </summary>
    protected CreateLeagueTabType mCurrentTab;
    public UILabel labelAddLeague;
    public UILabel labelCreateLeague;
    public UILabel labelChange;
    public UILabel labelFindLeagueId;
    public UIInput inputId;
    public UILabel labelFind;

    public GameObject copyLeagueInfo;
    public QH_Grid mLeagueListGrid;
    public UILabel labelApply;
    public UILabel labelHasApply;

    public GameObject leagueListContainer;
    public GameObject createLeagueContainer;
    public UISprite[] tabList;

    public UILabel labelLeagueName;
    public UILabel labelLeagueIcon;
    public UILabel labelLeagueDesc;
    public UILabel labelCreate;

    public UILabel labelNameInfo;
    public UILabel labelDescInfo;
    public GameObject selectForm;
    public GameObject copyLeagueHead;
    public QH_Grid leagueHeadGrid;

    public UIInput inputName;
    public UIInput inputDesc;

    /// <summary>
    /// Index into leagueHeadList of the chosen badge, which is also sent as the badge value when
    /// creating; OnDisable sets it back to 0.
    /// </summary>
    protected int currentSelectHead = 0;

    /// <summary>
    /// Seconds left before the list may be refreshed again; 0 means a refresh is allowed, and
    /// Update counts it down each frame.
    /// </summary>
    protected float tickTime = 0f;
    /// <summary>
    /// Length in seconds of the cooldown between list refreshes.
    /// </summary>
    protected const float ChangeDistance = 10f;

    /// <summary>
    /// Pooled row components; row i shows leagueList[i], and rows beyond the list are hidden, not
    /// destroyed.
    /// </summary>
    protected QHList<QHUI_LeagueSimpleInfoItem> leagueItemList = new QHList<QHUI_LeagueSimpleInfoItem>();
    /// <summary>
    /// Badge buttons in config order; each position matches the index passed to OnClickLeagueHead.
    /// </summary>
    protected QHList<GameObject> leagueHeadList = new QHList<GameObject>();

    public UILabel labelNoLeague;

    public UIScrollView mScroll;

    public override void OnStart()
    {
        // The badge buttons are instantiated here, so this runs only while isUIInitialized is
        // false; running it again would add a second set of badges to the grid.
        if (!isUIInitialized)
        {
            this.InitLabelInfo();
            InitLeagueHead();
        }
        base.OnStart();
        // Only an empty cache triggers a request; otherwise the cached list is drawn at once.
        if (DataManager.Instance.data_League.leagueList.Count == 0)
        {
            GGameMsgProcess.Instance.RequestLeagueList();
        }
        this.mCurrentTab = CreateLeagueTabType.AddLeague;
        RefreshTab();
        // Rebuilds the countdown from the shared changeLeagueListTime, so closing and reopening
        // the window does not skip the cooldown.
        UpdateTickTime();

        RefreshLeagueList();

        this.ResetPanelPosition();
        this.labelNameInfo.text = string.Empty;
        inputName.value = string.Empty;

        // The description starts with the default announcement text, both as the label and as the
        // input value.
        labelDescInfo.text = LanguageManager.GetValue("Consortia.default_Announce");
        inputDesc.value = LanguageManager.GetValue("Consortia.default_Announce");
        inputDesc.defaultText = string.Empty;

        labelNameInfo.text = LanguageManager.GetValue("Consortia.Name_Txt1");
        inputName.value = string.Empty;
        inputDesc.defaultText = string.Empty;
        // Submitting the name field runs OnSubmit through OnSubmitX; OnDisable removes the same
        // delegate, so repeated opens do not stack it.
        EventDelegate.Add(inputName.onSubmit, OnSubmitX);
    }

    public override void OnEnable()
    {
        //添加协议监听
        GGameMsgProcess.Instance.AddMsgNotify(431, this.OnReceiveLeagueInfo);
        base.OnEnable();
    }

    public override void OnDisable()
    {
        // Moves the selection and the highlight frame back to the first badge, so the next open
        // starts from badge 0.
        currentSelectHead = 0;
        RefreshSelectForm();
        GGameMsgProcess.Instance.DeleteMsgNotify(431, this.OnReceiveLeagueInfo);
        EventDelegate.Remove(inputName.onSubmit, OnSubmitX);
        base.OnDisable();
    }

    /// <summary>
    /// Shows the countdown in whole seconds: with 7.6 seconds left the label reads "7". When it
    /// reaches zero, the label switches back to the refresh text.
    /// </summary>
    private void Update()
    {
        if (tickTime > 0)
        {
            tickTime -= Time.deltaTime;
            if (tickTime <= 0)
            {
                tickTime = 0;
                labelChange.text = LanguageManager.GetValue("Consortia.Next_Text");
            }
            else
                labelChange.text = Mathf.FloorToInt(tickTime).ToString();
        }
    }

    /// <summary>
    /// Works out the remaining cooldown from the time of the last refresh; -1 means no refresh has
    /// been stamped yet. For example, a refresh at 100.0s checked at 103.5s gives 10 − 3.5 = 6.5
    /// seconds left.
    /// </summary>
    private void UpdateTickTime()
    {
        if (DataManager.Instance.data_League.changeLeagueListTime == -1)
        {
            tickTime = 0;
            labelChange.text = LanguageManager.GetValue("Consortia.Next_Text");
            return;
        }
        tickTime = ChangeDistance-(Time.realtimeSinceStartup - DataManager.Instance.data_League.changeLeagueListTime);
        // A negative result means the cooldown has already passed; it is clamped to 0 so that
        // Update stops counting.
        if (tickTime < 0f)
        {
            labelChange.text = LanguageManager.GetValue("Consortia.Next_Text");
            tickTime = 0;
        }
    }

    private void InitLabelInfo()
    {
        labelAddLeague.text = LanguageManager.GetValue("Consortia.Join_Text");
        labelCreateLeague.text = LanguageManager.GetValue("Consortia.Organize_Text");
        labelChange.text = LanguageManager.GetValue("Consortia.Next_Text");
        labelFind.text = LanguageManager.GetValue("Consortia.Seek_Text");
        labelHasApply.text = LanguageManager.GetValue("Consortia.Apply_Text");
        labelApply.text = LanguageManager.GetValue("Consortia.Button_Apply");
        labelLeagueName.text = LanguageManager.GetValue("Consortia.Name_Text");
        labelLeagueIcon.text = LanguageManager.GetValue("Consortia.Badge_Text");
        labelLeagueDesc.text = LanguageManager.GetValue("Consortia.Language_Text");
        labelCreate.text = LanguageManager.GetValue("Consortia.Button_Organize");
        labelFindLeagueId.text = LanguageManager.GetValue("Consortia.default_IdSeek");
        labelLeagueDesc.text = LanguageManager.GetValue("Consortia.Language_Text");
        labelNoLeague.text = LanguageManager.GetValue("Consortia.NoMateConsortia");
    }

    private void InitLeagueHead()
    {
        // Each comma-separated entry of config element 101 is a sprite name for one badge button,
        // so the number of entries sets the number of badges.
        string str = TableManager.Instance.TableConsortiaConfig.GetElement(101).Config;
        string[] strInfo = str.Split(',');
        for (int i = 0; i < strInfo.Length; i++)
        {
            EventDelegate del = new EventDelegate(this, "OnClickLeagueHead");
            string head = strInfo[i];
            GameObject leagueHead = Instantiate(copyLeagueHead) as GameObject;
            // The object name is the index padded to two digits, for example "03".
            leagueHead.name = i.ToString().PadLeft(2, '0');
            leagueHeadList.Add(leagueHead);
            Common.AddChildToGameObject(leagueHeadGrid.gameObject, leagueHead);

            // The delegate is bound to OnClickLeagueHead by name and carries i as its one
            // parameter, so renaming that method breaks badge clicks.
            del.parameters[0] = new EventDelegate.Parameter(i);
            leagueHead.GetComponent<UIButton>().onClick.Add(del);
            leagueHead.transform.GetChild(0).GetComponent<UISprite>().spriteName = head;
        }
        leagueHeadGrid.SetPosition();
        // Puts the highlight frame on the badge at currentSelectHead, which is 0 on the first
        // build.
        RefreshSelectForm();
    }

    private void RefreshTab()
    {
        // tabList[0] is the join tab and tabList[1] the create tab; the active tab gets the white
        // label, and only its container is shown.
        if (this.mCurrentTab == CreateLeagueTabType.AddLeague)
        {
            labelAddLeague.color = Color.white;
            labelCreateLeague.color = new Color32(156, 133, 108, 255);
            tabList[0].spriteName = "com_BT_12_Down";
            tabList[1].spriteName = "com_BT_12_Up";
            leagueListContainer.SetActive(true);
            createLeagueContainer.SetActive(false);
        }
        else
        {
            labelAddLeague.color = new Color32(156, 133, 108, 255);
            labelCreateLeague.color = Color.white;
            tabList[0].spriteName = "com_BT_12_Up";
            tabList[1].spriteName = "com_BT_12_Down";
            leagueListContainer.SetActive(false);
            createLeagueContainer.SetActive(true);
        }
    }

    private void RefreshLeagueList()
    {
        // Redraws the rows from the cached list. With 8 pooled rows and 5 leagues, rows 0–4 get
        // data and rows 5–7 are hidden; with 12 leagues, 4 new rows are created.
        QHList<LeagueSimpleInfo> list = DataManager.Instance.data_League.leagueList;
        if (list.Count == 0)
        {
            labelNoLeague.gameObject.SetActive(true);
        }
        else
        {
            labelNoLeague.gameObject.SetActive(false);
        }
        for (int i = 0; i < list.Count; i++)
        {
            QHUI_LeagueSimpleInfoItem item = GetLeagueSimpleInfoScript(i);
            item.SetData(list[i]);
        }
        if (list.Count < leagueItemList.Count)
        {
            for (int i = list.Count; i < leagueItemList.Count; i++)
            {
                leagueItemList[i].gameObject.SetActive(false);
            }
        }
        // Lays the grid out again after rows were shown or hidden.
        mLeagueListGrid.SetPosition();
    }

    private void ResetPanelPosition()
    {
        // Puts the scroll bar back at 0 and applies it, returning the list to its starting scroll
        // position.
        this.mScroll.verticalScrollBar.value = 0f;
        this.mScroll.UpdatePosition();
    }

    /// <summary>
    /// Returns the pooled row at the given index and reactivates it, or creates one from
    /// copyLeagueInfo. RefreshLeagueList asks for indices in order from 0, so a new row is always
    /// added at the end of the pool.
    /// </summary>
    private QHUI_LeagueSimpleInfoItem GetLeagueSimpleInfoScript(int count)
    {
        QHUI_LeagueSimpleInfoItem item = null;
        if (leagueItemList.Count > count)
        {
            item = leagueItemList[count];
            item.gameObject.SetActive(true);
        }
        else
        {
            GameObject temp = Instantiate(copyLeagueInfo) as GameObject;
            item = temp.GetComponent<QHUI_LeagueSimpleInfoItem>();
            leagueItemList.Add(item);
            Common.AddChildToGameObject(mLeagueListGrid.gameObject, temp);
        }
        return item;
    }

    private void RefreshSelectForm()
    {
        // There is a single selectForm highlight, and it is moved under the selected badge;
        // currentSelectHead must stay below the number of badges.
        Common.AddChildToGameObject(leagueHeadList[currentSelectHead], selectForm);
    }

    public void OnClickAddLeagueTab()
    {
        if (mCurrentTab == CreateLeagueTabType.AddLeague)
            return;
        mCurrentTab = CreateLeagueTabType.AddLeague;
        RefreshTab();
    }

    public void OnClickCreateLeagueTab()
    {
        if (mCurrentTab == CreateLeagueTabType.CreateLeague)
            return;
        mCurrentTab = CreateLeagueTabType.CreateLeague;
        RefreshTab();
    }

    public void OnClickChange()
    {
        // Clicks are ignored while the cooldown runs; otherwise this stamps the shared refresh
        // time, starts the 10-second countdown and requests a new list.
        if (tickTime > 0)
            return;
        DataManager.Instance.data_League.changeLeagueListTime = Time.realtimeSinceStartup;
        UpdateTickTime();
        GGameMsgProcess.Instance.RequestLeagueList();
    }

    public void OnClickFind()
    {
        int leagueId = -1;
        // The ID comes from labelFindLeagueId, which OnSubmitLeagueId fills with digits only; an
        // empty or too large value fails to parse and shows the prompt instead of sending a
        // request.
        if (!int.TryParse(labelFindLeagueId.text, out leagueId))
        {
            //查找工会id必须为数字
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Consortia.CantFind_Prompt"));
            return;
        }
        GGameMsgProcess.Instance.RequestFindLeague(leagueId);
    }
    
    

    public void OnClickLeagueHead(int index)
    {
        // Clicking the badge that is already selected does nothing.
        if (index == currentSelectHead)
            return;
        currentSelectHead = index;
        RefreshSelectForm();
    }

    public void OnClickCreate()
    {
        // Applies the name cleanup first, so the empty check sees the cleaned name; a name made
        // only of spaces becomes empty and is rejected.
        OnSubmitX();
        if (inputName.value.Trim() == string.Empty)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Consortia.Name_EmptyWarnning"));
            //公会名称不能为空，请重新输入工会名称后再提交
            return;
        }

        // The creation cost is config element 1 parsed as an integer; int.Parse throws if that
        // text is not a number.
        int cost = int.Parse(TableManager.Instance.TableConsortiaConfig.GetElement(1).Config);

        // The confirm button calls ConfirmCreate with the cost boxed as arg[0].
        SecondConfirmData.ButtonData buttonData = new SecondConfirmData.ButtonData(RESOURCE_TYPE.VIPMONEY, string.Empty, cost, new SecondConfirmData.ButtonDele(this.ConfirmCreate),
            new object[1] { (object)cost });
        SecondConfirmData confirmData = new SecondConfirmData(LanguageManager.GetValue("Common.BagFull_Title"), string.Format(LanguageManager.GetValue("Consortia.Build_Prompt"), (object)cost), new SecondConfirmData.ButtonData[1] { buttonData });
        UIManager.Instance.OpenSecondConfirmWindow(confirmData, SHOW_EFFECT.NONE);
    }

    public void ConfirmCreate(object[] arg)
    {
        int money = (int)arg[0];
        // Compares the player's VIPMONEY with the cost before sending, so too small a balance
        // never reaches the server.
        if (money > DataManager.Instance.data_playerResource.GetResourceNum((int)RESOURCE_TYPE.VIPMONEY))  //钻石足够？
        {
            GameCommon.PushPromptResourceNotEnough((int)RESOURCE_TYPE.VIPMONEY);
            return;
        }
        // Sends the name and description as they stand in labelNameInfo and labelDescInfo,
        // together with the selected badge index.
        GGameMsgProcess.Instance.RequestCreateLeague(labelNameInfo.text, currentSelectHead, labelDescInfo.text);
    }

    public void OnClickClose()
    {
        this.OnTween1();
    }

    private void CloseWindow()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.ADDORCREATELEAGUE);
    }

    private void OnTween1()
    {
        // Plays the scale tween backwards, and CloseWindow, bound by name, closes the window when
        // the tween finishes.
        EventDelegate onCom = new EventDelegate(this, "CloseWindow");
        TweenScale widget = base.GetComponent<TweenScale>();
        widget.PlayReverse();
        widget.onFinished.Add(onCom);
    }
    private void OnSubmitX()
    {
        OnSubmit();
    }

    public void OnSubmitName()
    {
        // Trims only leading and trailing spaces and copies the name to the label; unlike
        // OnSubmit, it applies no length limit.
        string temp = inputName.value;
        temp = temp.Trim();
        inputName.value = temp;
        labelNameInfo.text = temp;
    }

    public void OnSubmit()
    {
        string temp = inputName.value;
        // Removes every space, then keeps characters until their weight passes 12: a character
        // that encodes to one byte in the default encoding weighs 1, and any other weighs 2.
        temp = temp.Replace(" ", string.Empty);
        int index = 0;
        int cutLength = 0;
        for (int i = 0; i < temp.Length; i++)
        {
            if (System.Text.Encoding.Default.GetBytes(temp[i].ToString()).Length == 1)
                index += 1;
            else
                index += 2;

            // For example, ten single-byte letters followed by two wide characters: the first wide
            // character brings the weight to 12, the second to 14, so cutLength = 11 and 11
            // characters are kept.
            if (index > 12)
            {
                cutLength = i;
                break;
            }
        }
        // cutLength stays 0 when the whole name fits; a cut can never be at 0, because the first
        // character weighs at most 2.
        if (cutLength != 0)
        {
            temp = temp.Substring(0, cutLength);
        }
        inputName.value = temp;
        labelNameInfo.text = temp;
    }

    public void OnSubmitLeagueId()
    {
        string temp = inputId.value;
        temp = temp.Trim();
        int value = 0;
        for (int i = 0; i < temp.Length; i++)
        {
            // Deletes each non-digit in place, and i-- checks again the character that moved into
            // position i, so "12a3" becomes "123".
            if (!int.TryParse(temp[i].ToString(), out value))
            {
                temp = temp.Remove(i, 1);
                i--;
            }
        }
        inputId.value = temp;
        labelFindLeagueId.text = temp;
    }
    /// <summary>
    /// RefreshTab treats any value other than AddLeague as the create tab.
    /// </summary>
    public enum CreateLeagueTabType
    {
        AddLeague = 0,
        CreateLeague,
    }

    //接功能实现的协议
    //申请加入工会
    //创建工会
    //更换工会列表
    //申请查找
    //邀请加入工会
    //等等

    //用来接收协议

    public void OnReceiveLeagueInfo(GTCPMessage message)
    {
        // Handles every reply to message 431; each action has its own if, and the list branches
        // redraw from DataManager's cached leagueList rather than from the message.
        NSMLeague msg = message as NSMLeague;

        ///更换公会列表
        if (msg.msg.action == Sm_Consortia.Action.RESP_REFRESH)
        {
            RefreshLeagueList();
        }

        ///创建公会（该自己接的协议）
        if (msg.msg.action == Sm_Consortia.Action.RESP_CREATE_CONSORTIA && msg.msg.resultCode == 0)
        {
            // Only a successful create (resultCode 0) moves on to the my-league window.
            OpenMyLeague();
        }
        if (msg.msg.action == Sm_Consortia.Action.RESP_JOIN_CONSORTIA)
        {
            if (msg.msg.resultCode == 0)
            {
                RefreshLeagueList();
            }
            else
            {
                // Any non-zero join result shows this same prompt.
                UIManager.Instance.PushPrompt(LanguageManager.GetValue("Consortia.PageOverTime_Txt"));///申请已提交或者以超上限
            }
        }

        if (msg.msg.action == Sm_Consortia.Action.ACTION_SEARCH_RESP)
        {
            RefreshLeagueList();
            // Search results replace the list content, so the scroll returns to its starting
            // position.
            ResetPanelPosition();
        }

        if (msg.msg.action == Sm_Consortia.Action.RESP_FIND)
        {
            QHList<LeagueSimpleInfo> temp = DataManager.Instance.data_League.leagueList;
            if (temp.Count == 0)
                UIManager.Instance.PushPrompt(LanguageManager.GetValue("Consortia.CantFind_Prompt"));
            RefreshLeagueList();
            ResetPanelPosition();
        }

        // A successful invite reply with curOperator false closes every window.
        if (msg.msg.action == Sm_Consortia.Action.ACTION_INVITE_RESP1
            && msg.msg.resultCode == 0 && !msg.msg.curOperator)
            UIManager.Instance.CloseAllUIWindow();

        //刷新列表
        if (msg.msg.action == Sm_Consortia.Action.ACTION_INVITE_RESP2
            && !msg.msg.curOperator)
        {
            RefreshLeagueList();
        }
    }

    //创建公会完毕后进入我的公会界面
    public void OpenMyLeague()
    {
        // Closes all windows, then opens the my-league window only if the cache now holds the
        // player's league.
        UIManager.Instance.CloseAllUIWindow();
        if (DataManager.Instance.data_League.myLeague != null)
            UIManager.Instance.OpenUIWindow(UITYPE.MYLEAGUE, SHOW_EFFECT.NONE);
    }

}
