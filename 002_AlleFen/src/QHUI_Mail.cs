/*
 * Lists the player's mails and sends each click to a text window or an attachment window. Refresh
 * rebuilds one row per cached mail and gives each row an icon and header texts from its type,
 * attachments and read state. A row click comes back through SendMessage to OnClickEmailItem. That
 * method picks the window from the attachment count and passes the mail to that window's SetData.
 * The list registers for message id 321, rebuilds itself on SYNC replies and shows a toast on
 * GET_ATTACHMENT replies; the child windows also call Refresh after a read or claim.
 */
using UnityEngine;
using soldaNia.mProject.gameServer.protos;
using AlleFen;

public class QHUI_Mail : UIBase
{
    public UILabel titleLabel;
    
    public GameObject gridObj;
    public GameObject emailItem;
    public UIScrollView scrollView;

    public UILabel hintLabel;

    public GameObject mToaster;

    /// <summary>
    /// Layout component of gridObj, fetched on every start before any Refresh.
    /// </summary>
    QH_Grid grid;

    public override void OnStart()
    {
        grid = gridObj.GetComponent<QH_Grid>();

        // When new mail is pending, the list is built once the SYNC reply reaches OnReponseMsg;
        // otherwise it is built at once from cached data.
        if (DataManager.Instance.data_Mail.hasNewMail)
        {
            GGameMsgProcess.Instance.RequestSyncMail();
        }
        else
        {
            Refresh();
        }

        titleLabel.text = LanguageManager.GetValue("Mail.List_Title");

        base.OnStart();
    }

    /// <summary>
    /// Rebuilds every row from the cached list; the text and attachment windows also call this
    /// after a read or a claim.
    /// </summary>
    public override void Refresh()
    {
        QHList<Sm_Mail_Pojo> dataList = DataManager.Instance.data_Mail.GetMailListData();
        ShowHintNull(dataList);

        Common.ClearChild(gridObj);
        for (int i = 0; i < dataList.Count; i++)
        {
            Sm_Mail_Pojo data = dataList[i];
            // A null entry ends the loop, so no entry after it gets a row.
            if (data == null)
                break;

            GameObject item = GameObject.Instantiate(emailItem) as GameObject;
            // The index is zero-padded, so row 7 is named MailItem0007.
            item.name = string.Format("MailItem{0:D4}", i);
            QHUI_MailItem qhItem = item.GetComponent<QHUI_MailItem>();
            SetEmailItemData(data, qhItem);
            // The row later calls OnClickEmailItem by name through SendMessage, passing this mail,
            // so renaming that method breaks clicks.
            qhItem.SetEvent(this.gameObject, "OnClickEmailItem", data);

            Common.AddChildToGameObject(gridObj, item);
        }
        // The grid is laid out after all rows are added; the scroll view is then updated and its
        // scrollbar set to 0.
        grid.SetPosition();
        scrollView.UpdatePosition();
		scrollView.verticalScrollBar.value = 0;
    }

    void ShowHintNull(QHList<Sm_Mail_Pojo> dataList)
    {
        // The empty-list hint shows only when there are no mails and is hidden otherwise.
        if (dataList.Count == 0)
        {
            hintLabel.gameObject.SetActive(true);
            hintLabel.text = LanguageManager.GetValue("Mail.List_NoMail");
        }
        else 
        {
            hintLabel.gameObject.SetActive(false);
        }
    }

    void OnClickEmailItem(Sm_Mail_Pojo data)
    {
        if (data == null)
        {
            return;
        }
        // Mails of any type other than SERVER or TEMPLATE give NONE and only log an error.
        MAIL_SHOW_TYPE showType = GetMailShowType(data);
        if (showType == MAIL_SHOW_TYPE.NONE)
        {
            LogManager.Instance.LogError("MAIL_SHOW_TYPE.NONE");
        }
        else if (showType == MAIL_SHOW_TYPE.TEXTMAIL)
        {
            OpenTextMailWindow(data);
        }
        else if (showType == MAIL_SHOW_TYPE.ATTACHMENTMAIL)
        {
            // A full bag opens the bag-full window instead, so the attachment window does not open
            // then.
            if (DataManager.Instance.data_itemBag.IsFull())
            {
                UIManager.Instance.OpenUIWindow(UITYPE.MAINBAGFULL);
                return;
            }
            OpenAttachmentWindow(data);
        }
    }

    void OpenTextMailWindow(Sm_Mail_Pojo data)
    {
        // SetData runs only when the window opened and its script is found.
        if (UIManager.Instance.OpenUIWindow(UITYPE.TEXTMAIL))
        {
            QHUI_TextMail script = UIManager.Instance.GetWindowScript<QHUI_TextMail>(UITYPE.TEXTMAIL);
            if (script == null)
            {
                return;
            }
            script.SetData(data);
        }
    }

    void OpenAttachmentWindow(Sm_Mail_Pojo data)
    {
        if (UIManager.Instance.OpenUIWindow(UITYPE.ATTACHMENTMAIL))
        {
            QHUI_AttachmentMail script = UIManager.Instance.GetWindowScript<QHUI_AttachmentMail>(UITYPE.ATTACHMENTMAIL);
            if (script == null)
            {
                return;
            }
            script.SetData(data);
        }
    }

    void SetEmailItemData(Sm_Mail_Pojo data, QHUI_MailItem item)
    {
        if (data == null)
        {
            return;
        }
        MAIL_ICON_TYPE iconType = GetMailIconType(data);
        string iconName = GetMailIcon(iconType);
        string title = string.Empty;
        string sender = string.Empty;
        // Both kinds prefix the sender with a localized label; server mails decode bytes, and
        // template mails look up the table.
        if (data.type == Sm_Mail_Pojo.MailType.SERVER)
        {
            title = RuntimeCommon.GetStringByBuffer(data.title);
            sender = LanguageManager.GetValue("Mail.List_Sender") + RuntimeCommon.GetStringByBuffer(data.senderName);
        }
        else if (data.type == Sm_Mail_Pojo.MailType.TEMPLATE)
        {
            QH_Data_Mail table = TableManager.Instance.TableMail.GetElement(data.mailTemplateId);
            // With the template missing, it logs and returns before item.SetData, so the row keeps
            // the prefab's texts.
            if (table == null)
            {
                LogManager.Instance.LogError("tableData == null:" + table);
                return;
            }
            title = LanguageManager.GetValue(table.Title);
            sender = LanguageManager.GetValue("Mail.List_Sender") + LanguageManager.GetValue(table.SenderName);
        }
        // sendTime is converted through its string form to a DateTime and then to display text.
        string sendTime = GameCommon.GetSendTimeFormat(TimeUtils.GetDateTime(data.sendTime.ToString()));
        item.SetData(iconName, title, sender, sendTime);
    }

    MAIL_SHOW_TYPE GetMailShowType(Sm_Mail_Pojo data)
    {
        // Both known types decide only on attachments: none makes a text mail, and any makes an
        // attachment mail.
        if (data.type == Sm_Mail_Pojo.MailType.SERVER)
        {
            if (data.attachments.Count == 0)
            {
                return MAIL_SHOW_TYPE.TEXTMAIL;
            }
            else
            {
                return MAIL_SHOW_TYPE.ATTACHMENTMAIL;
            }
        }
        else if (data.type == Sm_Mail_Pojo.MailType.TEMPLATE)
        {
            if (data.attachments.Count == 0)
            {
                return MAIL_SHOW_TYPE.TEXTMAIL;
            }
            else
            {
                return MAIL_SHOW_TYPE.ATTACHMENTMAIL;
            }
        }
        return MAIL_SHOW_TYPE.NONE;
    }

    MAIL_ICON_TYPE GetMailIconType(Sm_Mail_Pojo data)
    {
        if (data.type == Sm_Mail_Pojo.MailType.SERVER)
        {
            // Read state matters only for text mails; all attachment mails share one icon.
            if (data.attachments.Count == 0)
            {
                if (data.hasRead)
                {
                    return MAIL_ICON_TYPE.TEXTMAIL_READ;
                }
                else
                {
                    return MAIL_ICON_TYPE.TEXTMAIL_UNREAD;
                }
            }
            else
            {
                return MAIL_ICON_TYPE.ATTACHMENTMAIL;
            }
        }
        else if (data.type == Sm_Mail_Pojo.MailType.TEMPLATE)
        {
            if (data.attachments.Count == 0)
            {
                if (data.hasRead)
                {
                    return MAIL_ICON_TYPE.TEXTMAIL_READ;
                }
                else
                {
                    return MAIL_ICON_TYPE.TEXTMAIL_UNREAD;
                }
            }
            else
            {
                return MAIL_ICON_TYPE.ATTACHMENTMAIL;
            }
        }
        return MAIL_ICON_TYPE.NONE;
    }


    string GetMailIcon(MAIL_ICON_TYPE type)
    {
        if(type == MAIL_ICON_TYPE.TEXTMAIL_READ)
        {
            return "image_Email_01";
        }
        else if(type == MAIL_ICON_TYPE.TEXTMAIL_UNREAD)
        {
            return "image_Email_03";
        }
        else if(type == MAIL_ICON_TYPE.ATTACHMENTMAIL)
        {
            return "image_Email_02";
        }
        // Fallback sprite for NONE and any unmatched type.
        return "com_BT_03";
    }

    void OnClickCloseBtn()
    {
        OnTween1();
    }

    void OnTween1()
    {
        // The window closes only after the scale tween plays in reverse and finishes; CloseWindow
        // is bound by its name string.
        EventDelegate onTweenFinish = new EventDelegate(this, "CloseWindow");
        TweenScale tween = this.GetComponent<TweenScale>();
        tween.PlayReverse();
        tween.onFinished.Add(onTweenFinish);
    }
    void CloseWindow()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.MAIL);
    }

    void ShowToaster()
    {
        // Shows a single green toast with the award-success text.
        QHUI_ToasterManager toaster = mToaster.GetComponent<QHUI_ToasterManager>();
        toaster.SetLabelColor(Color.green);
        QHList<string> str = new QHList<string>();
        str.Add(LanguageManager.GetValue("Common_GetAwardSuccess_Toaster"));
        toaster.AddStringToaster(str);
    }

    public override void OnEnable()
    {
        GGameMsgProcess.Instance.AddMsgNotify(321, OnReponseMsg);
    }

    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify(321, OnReponseMsg);
    }

    public void OnReponseMsg(GTCPMessage msg)
    {
        NSMMail protoBufMsg = msg as NSMMail;

        // SYNC rebuilds the list, and GET_ATTACHMENT shows the toast whatever its result code.
        if (protoBufMsg.msg.action == Sm_Mail.Action.SYNC)
        {
            Refresh();
        }
        else if (protoBufMsg.msg.action == Sm_Mail.Action.GET_ATTACHMENT)
        {
            ShowToaster();
        }
    }
}
