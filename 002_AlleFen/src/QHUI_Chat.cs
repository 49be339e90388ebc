/*
 * Drives the chat window: it shows the messages of one channel (normal, private or guild), sends
 * typed text, and shows cooldowns, send costs and unread markers. Message data lives in
 * DataManager.Instance.data_chat. The window rebuilds its item list from there on each tab switch,
 * and adds only the new tail entries when a sync message arrives. It polls ChatServerMsgProcess
 * for a sync every requestTimeDistance seconds from Update, and receives the replies through the
 * handler registered in OnEnable. Item views are pooled: RefreshCurrentTab moves shown items into
 * ChatCacheList, and GetChatCopy takes from that cache before instantiating a new one. Within the
 * normal channel, isWorldState picks between world and country messages, which have different
 * cooldowns and costs.
 */
using UnityEngine;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.chatServer.protos;
using System;

public class QHUI_Chat : UIBase
{

    public UILabel labelInput;

    public UIInput input;

    public UIScrollView scrollView;

    public GameObject chatContainer;

    public GameObject chatItemCopy;

    public UILabel labelSend;

    public UILabel labelInputDesc;

    public UILabel labelTipPlayerName;

    public UISprite tips;

    public UILabel labelCostNum;

    public UISprite []spriteTabList;

    public UILabel []labelTabName;

    public UILabel []labelTipName;

    public GameObject spriteNewSociatyPoint;

    public GameObject spriteNewPrivatePoint;

    public GameObject mWidget;

    /// <summary>
    /// Active tab. Its int value is also used as an index into spriteTabList, so the tab sprites
    /// must be ordered like the ChatType values.
    /// </summary>
    protected ChatType currentChanel;

    /// <summary>
    /// Items currently shown, in the order they were added. The last item is the anchor for placing
    /// the next one.
    /// </summary>
    protected QHList<QHUI_ChatItem> currentChatList = new QHList<QHUI_ChatItem>();

    /// <summary>
    /// Hidden items waiting to be reused by GetChatCopy.
    /// </summary>
    protected QHList<QHUI_ChatItem> ChatCacheList = new QHList<QHUI_ChatItem>();

    /// <summary>
    /// Local position of the first item. Each later item is stacked above the previous one.
    /// </summary>
    protected Vector3 initPos = new Vector3(9f, 212f, 0f);

    /// <summary>
    /// Overwritten on first start by the "Chat.MaxWordNum" config value, and used as the input's
    /// character limit.
    /// </summary>
    protected int maxWordNum = 40;

    /// <summary>
    /// True for world messages and false for country messages when the normal channel is active.
    /// </summary>
    protected bool isWorldState = true;

    /// <summary>
    /// Real time of the last sync request, compared in Update against requestTimeDistance.
    /// </summary>
    private float tickTime;

    /// <summary>
    /// Chat entry whose item was clicked last. The tip buttons act on it.
    /// </summary>
    private ChatInfo mSelectChatInfo;

    /// <summary>
    /// Cached cooldown seconds for the active channel. Update only rewrites the send label when
    /// this whole-second value changes.
    /// </summary>
    int currentChatCd;

    private float requestTimeDistance = 10f;


    /// <summary>
    /// A GM command left pending in data_gmandchat is submitted through the input field first, and
    /// then cleared so it is not sent again on the next start. The label texts and the character
    /// limit are set up only once per window instance, guarded by isUIInitialized. Every start
    /// resets the tab to Normal, rebuilds the list, requests a sync and restarts the poll timer.
    /// </summary>
    public override void OnStart()
    {
		string command = DataManager.Instance.data_gmandchat.currentGMCommand;
		if(command != string.Empty)
		{
			input.value = command;
			input.Submit();
			DataManager.Instance.data_gmandchat.currentGMCommand = string.Empty;
		}

        if (!isUIInitialized)
        {
            isUIInitialized = true;
            RefreshLabel();
            maxWordNum = LocalGameConfig.GetIntValue("Chat.MaxWordNum");
            input.characterLimit = maxWordNum;
        }

        currentChanel = ChatType.Normal;

        RefreshCurrentTab();

        RequestSyncChatInfo();

        tickTime = Time.realtimeSinceStartup;

        base.OnStart();
    }

    /// <summary>
    /// Registers the receive handler for message 755 only while the window is enabled. OnDisable
    /// removes the same handler, so the two calls stay paired.
    /// </summary>
    public override void OnEnable()
    {
        ChatServerMsgProcess.Instance.AddMsgNotify(755, OnReceiveChatMessage);

        base.OnEnable();
    }

    public override void OnDisable()
    {
        ChatServerMsgProcess.Instance.DeleteMsgNotify(755, OnReceiveChatMessage);

        base.OnDisable();
    }

    /// <summary>
    /// Counts down the cooldown label while a cooldown is running. Independently of that, it asks
    /// the chat server for new messages every requestTimeDistance seconds of real time, so the
    /// polling continues even when the game is paused.
    /// </summary>
    void Update()
    {
        if (currentChatCd > 0)
        {
            int newTime = GetCurrentCdTime();

            if (currentChatCd != newTime)
            {
                currentChatCd = newTime;

                RefreshSendButton();
            }
        }

        if (Time.realtimeSinceStartup - tickTime > requestTimeDistance)
        {
            RequestSyncChatInfo();
            tickTime = Time.realtimeSinceStartup;
        }
    }

    void RefreshLabel()
    {
        labelTabName[0].text = LanguageManager.GetValue("Chat.Channel_SubTitle1");
        labelTabName[1].text = LanguageManager.GetValue("Chat.Channel_SubTitle2");
        labelTabName[2].text = LanguageManager.GetValue("Chat.Channel_SubTitle3");

        labelTipName[0].text = LanguageManager.GetValue("Chat.PlayerTips_PrivateChat_Button");
        labelTipName[1].text = LanguageManager.GetValue("Chat.PlayerTips_Shield_Button");
        labelTipName[2].text = LanguageManager.GetValue("Chat.PlayerTips_Report_Button");


    }

    /// <summary>
    /// Rebuilds the view for currentChanel. It highlights the matching tab, hides all shown items
    /// and moves them into the cache, and resets that channel's unread counter. It then sets the
    /// input hint, adds every stored message for the channel, scrolls and refreshes the send
    /// button. The unread counter is zeroed before RefreshChatPoint, so the dot of the tab being
    /// opened goes out.
    /// </summary>
    void RefreshCurrentTab()
    {

        for (int i = 0; i < spriteTabList.Length; i++)
        {
            if (i == (int)currentChanel)
            {
                spriteTabList[i].spriteName = "com_BT_12_Down";
            }
            else
            {
                spriteTabList[i].spriteName = "com_BT_12_Up";
            }
        }

        if (currentChatList.Count > 0)
        {
            for (int i = 0; i < currentChatList.Count; i++)
            {
                var item = currentChatList[i];

                item.gameObject.SetActive(false);

                ChatCacheList.Add(item);
            }

            currentChatList.Clear();
        }

        QHList<ChatInfo> chatList = null;

        if (currentChanel == ChatType.Normal)
        {
            chatList = DataManager.Instance.data_chat.normalChatList;

            // Opening the channel counts as having read it.
            DataManager.Instance.data_chat.newNormalChatNum = 0;

            if (isWorldState)
            {
                labelInputDesc.text = string.Format(LanguageManager.GetValue("Chat.Channel_WorldMessage_Txt"), maxWordNum);
            }
            else
            {
                labelInputDesc.text = string.Format(LanguageManager.GetValue("Chat.Channel_CountryMessage_Txt"), maxWordNum);
            }
        }

        if (currentChanel == ChatType.Private)
        {
            chatList = DataManager.Instance.data_chat.privateChatList;

            DataManager.Instance.data_chat.newPrivateChatNum = 0;

            if (DataManager.Instance.data_chat.currentPrivateChatTarget == null)
            {
                labelInputDesc.text = LanguageManager.GetValue("Chat.Channel_NoTarget_Txt");
            }
            else
            {
                ChatInfo info = DataManager.Instance.data_chat.currentPrivateChatTarget;
                labelInputDesc.text = string.Format(LanguageManager.GetValue("Chat.Channel_PrivateChat_Txt"), info.name);
            }
        }

        if (currentChanel == ChatType.Sociaty)
        {
            chatList = DataManager.Instance.data_chat.sociatyChatList;
            DataManager.Instance.data_chat.newSociatyChatNum = 0;

            labelInputDesc.text = string.Format(LanguageManager.GetValue("Chat.Channel_GuildMessage_Txt"), maxWordNum);
        }

        RefreshChatPoint();

        // The cooldown has to be taken for the new channel before RefreshSendButton runs at the
        // end.
        currentChatCd = GetCurrentCdTime();

        for (int i = 0; i < chatList.Count; i++)
        {
            ChatInfo info = chatList[i];

            AddChatInfo(info);
        }

        MoveTop();

        RefreshSendButton();
    }

    /// <summary>
    /// Shows the private and guild unread dots whenever their counters are above zero. The normal
    /// channel has no dot.
    /// </summary>
    protected void RefreshChatPoint()
    {
        if (DataManager.Instance.data_chat.newPrivateChatNum > 0)
        {
            spriteNewPrivatePoint.SetActive(true);
        }
        else
        {
            spriteNewPrivatePoint.SetActive(false);
        }

        if (DataManager.Instance.data_chat.newSociatyChatNum > 0)
        {
            spriteNewSociatyPoint.SetActive(true);
        }
        else
        {
            spriteNewSociatyPoint.SetActive(false);
        }
    }

    /// <summary>
    /// Three button states. During a cooldown, the send label shows the remaining seconds. For
    /// country chat with no free sends left, the cost panel shows the price from chat config
    /// element 3. Every other case shows the plain send text. World mode sets the cost text from
    /// element 2 but keeps the cost panel hidden.
    /// </summary>
    protected void RefreshSendButton()
    {
        if (currentChatCd > 0)
        {
            labelSend.gameObject.SetActive(true);
            labelCostNum.transform.parent.gameObject.SetActive(false);

            labelSend.text = currentChatCd.ToString();
        }
        else
        {
            if (currentChanel == ChatType.Normal)
            {
                if (isWorldState)
                {
                    labelSend.gameObject.SetActive(true);
                    labelCostNum.transform.parent.gameObject.SetActive(false);
                    labelCostNum.text = TableManager.Instance.TableChatConfig.GetElement(2).Config;
                    labelSend.text = LanguageManager.GetValue("Chat.Channel_Send_Button");
                    return;
                }
                else
                {
                    if (DataManager.Instance.data_chat.countryChatFreeNum == 0)
                    {
                        labelSend.gameObject.SetActive(false);
                        labelCostNum.transform.parent.gameObject.SetActive(true);

                        labelCostNum.text = TableManager.Instance.TableChatConfig.GetElement(3).Config;


                        return;
                    }
                }

            }

            labelSend.gameObject.SetActive(true);
            labelCostNum.transform.parent.gameObject.SetActive(false);
            labelSend.text = LanguageManager.GetValue("Chat.Channel_Send_Button");
        }
    }

    /// <summary>
    /// Places the new item above the last shown one, with its height plus an 8-unit gap. For
    /// example, a last item at y = 212 and a new item 30 high put the new item at y = 250. mWidget
    /// is moved to the newest item's position.
    /// </summary>
    protected void AddChatInfo(ChatInfo chat)
    {
        var chatCopy = GetChatCopy();

        chatCopy.SetData(chat);

        if (currentChatList.Count == 0)
        {
            chatCopy.transform.localPosition = initPos;
        }
        else
        {
            Vector3 pos = currentChatList[currentChatList.Count - 1].transform.localPosition;

            pos = new Vector3(pos.x, pos.y + chatCopy.GetChatHeight() + 8f, 0f);

            chatCopy.transform.localPosition = pos;
        }

        mWidget.transform.localPosition = chatCopy.transform.localPosition;

        chatCopy.gameObject.SetActive(true);

        currentChatList.Add(chatCopy);
    }

    /// <summary>
    /// Reuses the first cached item when there is one; it stays hidden until AddChatInfo activates
    /// it. A new instance is parented under chatContainer, and its click is wired to this window's
    /// OnClickChat once at creation, so reused items keep that wiring.
    /// </summary>
    protected QHUI_ChatItem GetChatCopy()
    {
        if (ChatCacheList.Count > 0)
        {
            var script = ChatCacheList[0];

            ChatCacheList.Remove(script);

            return script;
        }

        var copyItem = Instantiate(chatItemCopy) as GameObject;

        Common.AddChildToGameObject(chatContainer, copyItem);

        copyItem.GetComponent<QHUI_ChatItem>().SetEvent(gameObject, "OnClickChat");

        return copyItem.GetComponent<QHUI_ChatItem>();
    }

    /// <summary>
    /// Returns the remaining cooldown seconds for the active channel. For Normal it returns the
    /// world or country cooldown according to isWorldState, and for any other value it returns 0.
    /// </summary>
    protected int GetCurrentCdTime()
    {
        int result = 0;


        switch (currentChanel)
        {
            case ChatType.Normal:
                {
                    if (isWorldState)
                    {
                        result = DataManager.Instance.data_chat.GetWorldChatCd();
                    }
                    else
                    {
                        result = DataManager.Instance.data_chat.GetCountryChatCd();
                    }

                    break;
                }
            case ChatType.Private:
                {
                    result = DataManager.Instance.data_chat.GetPrivateChatCd();
                    break;
                }
            case ChatType.Sociaty:
                {
                    result = DataManager.Instance.data_chat.GetSociatyChatCd();
                    break;
                }
        }

        return result;
    }

    protected void RequestSyncChatInfo()
    {
        ChatServerMsgProcess.Instance.RequestSyncChatInfo();
    }

    /// <summary>
    /// The three tab handlers do nothing when their tab is already active, which avoids a needless
    /// rebuild of the list.
    /// </summary>
    public void OnClickTabNormal()
    {
        if (currentChanel == ChatType.Normal)
        {
            return;
        }

        currentChanel = ChatType.Normal;

        RefreshCurrentTab();
    }

    public void OnClickTabPrivate()
    {
        if (currentChanel == ChatType.Private)
        {
            return;
        }

        currentChanel = ChatType.Private;

        RefreshCurrentTab();
    }

    public void OnClickTabSociaty()
    {
        if (currentChanel == ChatType.Sociaty)
        {
            return;
        }

        currentChanel = ChatType.Sociaty;

        RefreshCurrentTab();
    }

    public void OnClickSendMessage()
    {
        string content = labelInput.text;

        if (content.Trim() == string.Empty)
        {
            return;
        }

        int platform = RuntimeConfig.GetInt(RuntimeConfig.Platform, 1);
        if (platform <= 1 && content.Substring(0, 1) == "@")
        {
            if (content == "@gm on")
            {
                DataManager.Instance.data_gmandchat.OpenGMPermission();
            }
            else if (content == "@gm off")
            {
                DataManager.Instance.data_gmandchat.CloseGMPermission();
            }
            else
            {
                DataManager.Instance.data_gmandchat.RequestGMCommand(content.Substring(1));
            }
        }
        else
        {
            // Finds the unlock level from the function-open table row whose Key is "Chat". If no
            // such row exists, the level stays 0 and the check always passes.
            int level = 0;

            QH_Table_FunctionOpenLevel t = TableManager.Instance.TableFunctionOpenLevel;
            QHList<int> idList = new QHList<int>(t.Datas().Keys);
            for (int iCount = 0; iCount < idList.Count; iCount++)
            {
                if (t.Datas()[idList[iCount]].Key == "Chat")
                {
                    level = t.Datas()[idList[iCount]].Level;
                    break;
                }
            }

            if (level > DataManager.Instance.data_player.level)
            {
                UIManager.Instance.PushPrompt(string.Format(LanguageManager.GetValue("Chat_NoLv_Prompt"), level));
                return;
            }



            if (currentChatCd > 0)
            {
                return;
            }

            //屏蔽字处理

            content = GameCommon.ChangeShieldLanguage(content, '*');

            // The filtered text is written back because ConfirmSendMessageByVipMoney reads
            // labelInput.text, not the local copy.
            labelInput.text = content;

            if (currentChanel == ChatType.Normal)
            {
                if (isWorldState)
                {
                    int needCost = int.Parse(TableManager.Instance.TableChatConfig.GetElement(2).Config);

                    // A world message always goes through the paid send path directly, with no
                    // confirmation window.
                    ConfirmSendMessageByVipMoney(needCost);
                }
                else
                {
                    // With no free country sends left, the message is paid for: after a
                    // confirmation window while isNeedPromptCountryChatCost is set, or directly
                    // otherwise. The early return keeps the input text for the confirmation
                    // callback, which clears it itself.
                    if (DataManager.Instance.data_chat.countryChatFreeNum == 0)
                    {
                        if (DataManager.Instance.data_chat.isNeedPromptCountryChatCost)
                        {
                            OpenSendMessageCostConfirm();
                        }
                        else
                        {
                            ConfirmSendMessageByVipMoney(0);
                        }

                        return;
                    }

                    ChatServerMsgProcess.Instance.RequestSendCountryChat(content);
                    currentChatCd = GetCurrentCdTime();
                }
            }

            if (currentChanel == ChatType.Private)
            {
                if (DataManager.Instance.data_chat.currentPrivateChatTarget == null)
                {
                    UIManager.Instance.PushPrompt(LanguageManager.GetValue("Chat.Channel_NoTarget_Prompt"));
                    return;
                }

                var chatInfo = DataManager.Instance.data_chat.currentPrivateChatTarget;

                ChatServerMsgProcess.Instance.RequestSendPrivateChat(content, chatInfo.playerId, chatInfo.chatServerRole, chatInfo.name);

                currentChatCd = GetCurrentCdTime();
            }

            if (currentChanel == ChatType.Sociaty)
            {
                ChatServerMsgProcess.Instance.RequestSendSociatyChat(content);
                currentChatCd = GetCurrentCdTime();
            }
        }
        // Reached after GM commands and successful sends. It updates the button for the new
        // cooldown and empties both the label and the input.
        RefreshSendButton();

        labelInput.text = string.Empty;
        input.value = string.Empty;

    }

    /// <summary>
    /// Opens a confirmation window priced from chat config element 2 (world) or element 3
    /// (country). Confirming calls ConfirmSendMessageByVipMoney with that price as its argument.
    /// </summary>
    void OpenSendMessageCostConfirm()
    {
        int vipMoneyNum = 0;

        if (isWorldState)
        {
            vipMoneyNum = int.Parse(TableManager.Instance.TableChatConfig.GetElement(2).Config);
        }
        else
        {
            vipMoneyNum = int.Parse(TableManager.Instance.TableChatConfig.GetElement(3).Config);
        }

        SecondConfirmData.ButtonData button = new SecondConfirmData.ButtonData(RESOURCE_TYPE.VIPMONEY, string.Empty, vipMoneyNum, ConfirmSendMessageByVipMoney, vipMoneyNum);

        SecondConfirmData data = new SecondConfirmData(string.Empty, LanguageManager.GetValue("Chat.TrumpetBuy_Txt"), button);

        UIManager.Instance.OpenSecondConfirmWindow(data, SHOW_EFFECT.NONE);
    }



    /// <summary>
    /// Sends the text held in labelInput, as a world or country message according to isWorldState.
    /// It also clears that mode's prompt flag, so later paid sends skip the confirmation window.
    /// The argument values themselves are not read; only a null array stops the send.
    /// </summary>
    void ConfirmSendMessageByVipMoney(params object[] arg)
    {
        if (arg == null)
        {
            return;
        }
        if (isWorldState)
        {
            DataManager.Instance.data_chat.isNeedPromptWorldChatCost = false;
            ChatServerMsgProcess.Instance.RequestSendWorldChat(labelInput.text);
        }
        else
        {
            DataManager.Instance.data_chat.isNeedPromptCountryChatCost = false;
            ChatServerMsgProcess.Instance.RequestSendCountryChat(labelInput.text);
        }

        labelInput.text = string.Empty;
        input.value = string.Empty;

        currentChatCd = GetCurrentCdTime();
    }

    /// <summary>
    /// Before closing, this sets the city main window's chat dot from the unread private count, and
    /// saves the private chat data.
    /// </summary>
    public void OnClickChatMask()
    {
        var script = UIManager.Instance.GetWindowScript<QHUI_CityMain>(UITYPE.CITYMAIN);

        if (script != null)
        {
            if (DataManager.Instance.data_chat.newPrivateChatNum > 0)
            {
                script.spriteChatPoint.SetActive(true);
            }
            else
            {
                script.spriteChatPoint.SetActive(false);
            }
        }

        DataManager.Instance.data_chat.SavePrivateChat();

        UIManager.Instance.CloseUIWindow(UITYPE.CHAT);
    }

    /// <summary>
    /// Clicks on the player's own messages are ignored. For any other player, the entry is
    /// remembered and the action tip opens.
    /// </summary>
    public void OnClickChat(ChatInfo info)
    {
        if (info.playerId == DataManager.Instance.data_player.id)
        {
            return;
        }
        labelTipPlayerName.text = info.name;

        mSelectChatInfo = info;

        OpenTip();
    }

    /// <summary>
    /// Converts the mouse position to coordinates centred on the panel by subtracting half the
    /// panel size. It then clamps x so the tip stays inside horizontally. For example, a panel 1000
    /// wide and a tip 200 wide give x limits of ±400. Near the bottom, the tip is raised by its own
    /// height: a panel 600 high, a tip 100 high and y = -250 give -350 &lt; -300, so y becomes
    /// -150.
    /// </summary>
    void OpenTip()
    {
        Vector3 tipPos = Input.mousePosition;

        int tipWidth = tips.width;
        int tipHeight = tips.height;

        float uiPanelWidth = gameObject.GetComponent<UIPanel>().width;
        float uiPanelHeight = gameObject.GetComponent<UIPanel>().height;

        tipPos = new Vector3(tipPos.x - uiPanelWidth / 2, tipPos.y - uiPanelHeight / 2, 0f);

        float x = tipPos.x;

        if (x > 0)
        {
            if ((uiPanelWidth - tipWidth) / 2 < x)
            {
                x = (uiPanelWidth - tipWidth) / 2;
            }
        }

        if (x < 0)
        {
            if (-(uiPanelWidth - tipWidth) / 2 > x)
            {
                x = -(uiPanelWidth - tipWidth) / 2;
            }
        }


        float y = tipPos.y;

        if (y < 0 && y - tipHeight < -uiPanelHeight / 2)
        {
            y = y + tipHeight;
        }


        tips.transform.localPosition = new Vector3(x, y, 0f);

        tips.gameObject.SetActive(true);
    }

    /// <summary>
    /// Toggles between world and country sending within the normal channel. It swaps the hint text
    /// and the cached cooldown, then redraws the button.
    /// </summary>
    public void OnClickSuona()
    {
        if (isWorldState)
        {
            isWorldState = false;
            labelInputDesc.text = string.Format(LanguageManager.GetValue("Chat.Channel_CountryMessage_Txt"), maxWordNum);
            currentChatCd = DataManager.Instance.data_chat.GetCountryChatCd();
        }
        else
        {
            isWorldState = true;
            labelInputDesc.text = string.Format(LanguageManager.GetValue("Chat.Channel_WorldMessage_Txt"), maxWordNum);
            currentChatCd = DataManager.Instance.data_chat.GetWorldChatCd();
        }

        RefreshSendButton();
    }

    public void OnClickTipMask()
    {
        mSelectChatInfo = null;
        tips.gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets the private target to the selected player, if there is one. If the private tab is
    /// already open, only the hint text changes. Otherwise the switch to the private tab rebuilds
    /// the list and sets the hint.
    /// </summary>
    public void OnClickTipPrivate()
    {
        if (mSelectChatInfo != null)
        {
            DataManager.Instance.data_chat.currentPrivateChatTarget = mSelectChatInfo;
        }

        tips.gameObject.SetActive(false);

        if (currentChanel == ChatType.Private)
        {
            if (DataManager.Instance.data_chat.currentPrivateChatTarget == null)
            {
                labelInputDesc.text = LanguageManager.GetValue("Chat.Channel_NoTarget_Txt");
            }
            else
            {
                ChatInfo info = DataManager.Instance.data_chat.currentPrivateChatTarget;
                labelInputDesc.text = string.Format(LanguageManager.GetValue("Chat.Channel_PrivateChat_Txt"), info.name);
            }
        }
        else
        {
            OnClickTabPrivate();
        }
    }

    /// <summary>
    /// Only shows a prompt; no report data is sent from here.
    /// </summary>
    public void OnClickTipReport()
    {
        UIManager.Instance.PushPrompt(LanguageManager.GetValue("Chat.PlayerTips_Report_Txt"));
    }

    /// <summary>
    /// Adds the selected entry to the block list and leaves the tip open.
    /// </summary>
    public void OnClickTipShield()
    {
        DataManager.Instance.data_chat.AddBlackList(mSelectChatInfo);
    }

    /// <summary>
    /// Sets the scroll bar to 0 and calls UpdatePosition so the content moves at once, not on a
    /// later frame.
    /// </summary>
    public void MoveTop()
    {
        scrollView.verticalScrollBar.value = 0;
        scrollView.UpdatePosition();
    }

    /// <summary>
    /// Reacts only to A_INIT sync replies. It takes the active channel's unread count, zeroes it,
    /// and appends just that many entries from the end of the channel list, oldest first. For
    /// example, 3 new entries in a list of 10 add the entries at indices 7, 8 and 9. The count is
    /// capped at the list size so the index cannot go negative.
    /// </summary>
    public void OnReceiveChatMessage(GTCPMessage message)
    {
        var mes = message as NSM_Chat_Info;

        if (mes.msg.action == Sm_Chat.Action.A_INIT)
        {
            RefreshSendButton();

            int addNum = 0;
            QHList<ChatInfo> chatList = null;

            if (currentChanel == ChatType.Normal)
            {
                addNum = DataManager.Instance.data_chat.newNormalChatNum;
                DataManager.Instance.data_chat.newNormalChatNum = 0;
                chatList = DataManager.Instance.data_chat.normalChatList;
            }

            if (currentChanel == ChatType.Private)
            {
                addNum = DataManager.Instance.data_chat.newPrivateChatNum;
                DataManager.Instance.data_chat.newPrivateChatNum = 0;
                chatList = DataManager.Instance.data_chat.privateChatList;
            }

            if (currentChanel == ChatType.Sociaty)
            {
                addNum = DataManager.Instance.data_chat.newSociatyChatNum;
                DataManager.Instance.data_chat.newSociatyChatNum = 0;
                chatList = DataManager.Instance.data_chat.sociatyChatList;
            }

            RefreshChatPoint();

            if (addNum == 0)
            {
                return;
            }

            addNum = Mathf.Min(addNum, chatList.Count);
            for (; addNum > 0; addNum--)
            {
                AddChatInfo(chatList[chatList.Count - addNum]);
            }

            scrollView.verticalScrollBar.value = 0;

            scrollView.UpdatePosition();
        }
    }
}
