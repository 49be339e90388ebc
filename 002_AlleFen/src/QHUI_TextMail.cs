/*
 * Shows one mail without attachments. SetData fills the title, content and sender, taking them
 * from server bytes or from the mail table for template mails. For an unread mail it also sends a
 * read request. The READ reply then either deletes the mail or marks it read, as mail data
 * decides, and makes the list window rebuild.
 */
using UnityEngine;
using soldaNia.mProject.gameServer.protos;

public class QHUI_TextMail : UIBase {

    public UILabel titleLabel;
    public UILabel contentLabel;
    public UILabel senderLabel;

    Sm_Mail_Pojo mData;

    public void SetData(Sm_Mail_Pojo data)
    {
        mData = data;
        // A null mail leaves all labels unchanged and sends no read request.
        if (mData == null)
        {
            return;
        }

        string title = string.Empty;
        string content = string.Empty;
        string sender = string.Empty;

        if (data.type == Sm_Mail_Pojo.MailType.SERVER)
        {
            title = RuntimeCommon.GetStringByBuffer(data.title);

            // Args fill the content's placeholders, e.g. "Got {0}" with ["5"] gives "Got 5";
            // without args the text is used as is.
            if (GetStringArray(data).Length == 0)
            {
                content = RuntimeCommon.GetStringByBuffer(data.content);
            }
            else
            {
                content = string.Format(RuntimeCommon.GetStringByBuffer(data.content), GetStringArray(data));
            }

            sender = RuntimeCommon.GetStringByBuffer(data.senderName);
        }
        else if (data.type == Sm_Mail_Pojo.MailType.TEMPLATE)
        {
            QH_Data_Mail table = TableManager.Instance.TableMail.GetElement(data.mailTemplateId);
            // A missing template returns before any label is set or read request sent.
            if (table == null)
            {
                return; 
            }

            title = LanguageManager.GetValue(table.Title);
            if (GetStringArray(data).Length == 0)
            {
                content = LanguageManager.GetValue(table.Content);
            }
            else
            {
                content = string.Format(LanguageManager.GetValue(table.Content), GetStringArray(data));
            }
            sender = LanguageManager.GetValue(table.SenderName);
        }

        titleLabel.text = title;
        contentLabel.color = Color.white;
        // Turns each two-character backslash-n sequence into a real line break.
        contentLabel.text = content.Replace("\\n", "\n");
        contentLabel.effectStyle = UILabel.Effect.None;
        senderLabel.text = sender;

        // The read request is sent only for unread mail; its reply arrives in OnReponseMsg.
        if (!mData.hasRead)
        {
            GGameMsgProcess.Instance.RequestReadMail(mData.id);
        }
        // The guard keeps repeated SetData calls from stacking drag components.
        if (contentLabel.gameObject.GetComponent<UIDragScrollView>() == null)
        {
            contentLabel.gameObject.AddComponent<UIDragScrollView>();
        }
        UIEventListener.Get(contentLabel.gameObject).onClick = CopyButton;
    }

    void CopyButton(GameObject _obj)
    {
        if (contentLabel != null)
        {
            // Copies a link only when a URL lies under the last touch point.
            string linkText = contentLabel.GetUrlAtPosition(UICamera.lastHit.point);
            if (!string.IsNullOrEmpty(linkText))
            {
                UIManager.Instance.PushPrompt(LanguageManager.GetValue("PlayerInfo_ContactGM_Copy"));
                YijieSdkPlugin.GetInstance().CopyText(linkText);
            }
        }
    }

    string[] GetStringArray(Sm_Mail_Pojo data)
    {
        System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();

        // Decodes each arg to a string, keeping their order; no args give an empty array.
        for (int i = 0; i < data.args.Count; i++)
        {
            byte[] byteArray = data.args[i];
            list.Add(RuntimeCommon.GetStringByBuffer(byteArray));
        }
        return list.ToArray();
    }

    public void OnClickOkBtn()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.TEXTMAIL);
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
        // Returns early when the object is gone or inactive, so only a shown window acts on READ
        // replies.
        if (gameObject == null)
        {
            return;
        }
        if (gameObject.activeSelf == false)
        {
            return;
        }

        NSMMail protoBufMsg = msg as NSMMail;

        if (protoBufMsg.msg.action == Sm_Mail.Action.READ)
        {
            if (protoBufMsg.msg.resultCode == 0)
            {
                // Mail data decides whether a read mail is deleted or only flagged as read; the
                // list is refreshed and notified either way.
                if (DataManager.Instance.data_Mail.doDeleteAfterRead)
                {
                    DataManager.Instance.data_Mail.RemoveData(mData);
                }
                else
                {
                    mData.hasRead = true;
                }
                QHUI_Mail script = UIManager.Instance.GetWindowScript<QHUI_Mail>(UITYPE.MAIL);
                script.Refresh();
                DataManager.Instance.data_Mail.Notice();
            }
        }
    }
}
