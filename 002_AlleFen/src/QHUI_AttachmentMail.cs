/*
 * Shows one mail that has attachments and lets the player claim them. SetData decodes the header
 * and content from server bytes, or looks them up in the mail table for template mails. It then
 * splits the attachments between a resource grid and a material grid, and Update keeps the
 * material grid placed under the resource cells every frame. OnClickOkBtn sends the claim request
 * with mData's id. A successful GET_ATTACHMENT reply then closes the window, removes the mail from
 * mail data and has the mail list window rebuild itself.
 */
using UnityEngine;
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;
using AlleFen;

public class QHUI_AttachmentMail : UIBase
{
    public UILabel titleLabel;
    public UILabel contentLabel;
    public UILabel fuJianLabel;
    public UILabel button1Label;
    public UILabel button2Label;

    public GameObject resGridObj;
    public GameObject mtrGridObj;

    public GameObject resourceItem;
    public GameObject materialItem;
    public UILabel senderLabel;
    /// <summary>
    /// Layout components of the two grid objects, fetched in OnStart and again in SetData.
    /// </summary>
    QH_Grid resGrid;
    QH_Grid mtrGrid;

    /// <summary>
    /// Number of resource cells built by the last SetData; Update uses it to place the material
    /// grid below them.
    /// </summary>
    int count;

    /// <summary>
    /// Mail now shown; its id is sent when claiming, and it is removed from mail data once the
    /// claim succeeds.
    /// </summary>
    Sm_Mail_Pojo mData;

    public override void OnStart()
    {
        // Grid components are fetched only on the first start, while Init sets the localized
        // labels on every start.
        if (!isUIInitialized)
        {
            resGrid = resGridObj.GetComponent<QH_Grid>();
            mtrGrid = mtrGridObj.GetComponent<QH_Grid>();
        }
        base.OnStart();

        Init();
    }

    void Init()
    {
        fuJianLabel.text = LanguageManager.GetValue("Mail.Content_Attachment");
        button1Label.text = LanguageManager.GetValue("Mail.Content_Button2");
        button2Label.text = LanguageManager.GetValue("Mail.Content_Button3");
    }

    public void SetData(Sm_Mail_Pojo data)
    {
        mData = data;
        if (mData == null)
        {
            return;
        }
        // Fetched again here so that SetData works whether or not OnStart has already run.
        resGrid = resGridObj.GetComponent<QH_Grid>();
        mtrGrid = mtrGridObj.GetComponent<QH_Grid>();

        string sender = string.Empty;
        string title = string.Empty;
        string content = string.Empty;

        // Cells left from a previous mail are removed before new ones are built.
        Common.ClearChild(resGridObj);
        Common.ClearChild(mtrGridObj);

        // Each entry pairs an item template id (field1) with its amount (field2).
        List<Int2> items = new List<Int2>();
        if (data.type == Sm_Mail_Pojo.MailType.SERVER)
        {
            title = RuntimeCommon.GetStringByBuffer(data.title);
            sender = RuntimeCommon.GetStringByBuffer(data.senderName);

            // Args fill the placeholders in the content; e.g. content "Got {0}" with args ["5"]
            // gives "Got 5". Without args the text is used as is, so braces in it are not parsed.
            if (GetStringArray(data).Length == 0)
            {
                content = RuntimeCommon.GetStringByBuffer(data.content);
            }
            else
            {
                content = string.Format(RuntimeCommon.GetStringByBuffer(data.content), GetStringArray(data));
            }

            for (int i = 0; i < data.attachments.Count; i++)
            {
                Sm_Mail_Attachment_Pojo att = data.attachments[i];
                Int2 _item = new Int2(att.itemTemplateId, att.count);
                items.Add(_item);
            }
        }
        else if (data.type == Sm_Mail_Pojo.MailType.TEMPLATE)
        {
            // Template mails take their title, sender and content from the mail table through
            // localization keys. If the id is missing, SetData returns with the grids already
            // cleared and the labels left as they were.
            QH_Data_Mail table = TableManager.Instance.TableMail.GetElement(data.mailTemplateId);
            if (table == null)
            {
                return;
            }

            title = LanguageManager.GetValue(table.Title);
            sender = LanguageManager.GetValue(table.SenderName);
            if (GetStringArray(data).Length == 0)
            {
                content = LanguageManager.GetValue(table.Content);
            }
            else
            {
                content = string.Format(LanguageManager.GetValue(table.Content), GetStringArray(data));
            }
            for (int i = 0; i < data.attachments.Count; i++)
            {
                Sm_Mail_Attachment_Pojo att = data.attachments[i];
                Int2 _item = new Int2(att.itemTemplateId, att.count);
                items.Add(_item);
            }
        }

        senderLabel.text = sender;
        titleLabel.text = title;
        contentLabel.color = Color.white;
        // Turns each two-character backslash-n sequence in the text into a real line break.
        contentLabel.text = content.Replace("\\n", "\n");

        count = 0;
        for (int i = 0; i < items.Count; i++)
        {
            Int2 item = items[i];
            // Ids with a non-empty icon name become resource cells and raise count; all others go
            // to InitItem and the material grid. Each cell is named by its zero-padded id, e.g. 42
            // becomes 0042.
            if (GameCommon.GetNoFormIconName(item.field1) != string.Empty)
            {
                GameObject resObj = GameObject.Instantiate(resourceItem) as GameObject;
                resObj.name = string.Format("{0:D4}", item.field1);
                QHUI_ResourceItem resItem = resObj.GetComponent<QHUI_ResourceItem>();
                resItem.SetData(GameCommon.GetNoFormIconName(item.field1), item.field2);
                Common.AddChildToGameObject(resGridObj, resObj);
                count++;
            }
            else
            {
                InitItem(item);
            }
        }
        // Grids are laid out only after all cells are added; the scroll view is then updated and
        // its scrollbar set to 0.
        resGrid.SetPosition();
        mtrGrid.SetPosition();
        UIScrollView scrollView = mtrGrid.parent.GetComponent<UIScrollView>();
        scrollView.UpdatePosition();
        scrollView.verticalScrollBar.value = 0;

        // The guard keeps repeated SetData calls from stacking drag components; a click on the
        // label is checked for a link.
        if(contentLabel.gameObject.GetComponent<UIDragScrollView>() == null)
        {
            contentLabel.gameObject.AddComponent<UIDragScrollView>();
        }
        UIEventListener.Get(contentLabel.gameObject).onClick = CopyButton;
    }

    void CopyButton(GameObject _obj)
    {
        if (contentLabel != null)
        {
            // Looks up a URL under the last touch point; only when one is found is a prompt shown
            // and the link copied.
            string linkText = contentLabel.GetUrlAtPosition(UICamera.lastHit.point);
            if (!string.IsNullOrEmpty(linkText))
            {
                UIManager.Instance.PushPrompt(LanguageManager.GetValue("PlayerInfo_ContactGM_Copy"));
                YijieSdkPlugin.GetInstance().CopyText(linkText);
            }
        }
    }

    void InitItem(Int2 item)
    {
        // Antique and equipment items get one cell per unit, all sharing this ItemBase, so 3
        // equipment give 3 cells. Other items get a single cell whose size is set to the amount.
        ItemBase info = new ItemBase(item.field1);
        info.SetData(item.field1);
        if (info.mTableType == ITEM_TABLE_TYPE.ANTIQUE || info.mTableType == ITEM_TABLE_TYPE.EQUIPMENT)
        {
            for (int i = 0; i < item.field2; i++)
            {
                GameObject mtrObj2 = GameObject.Instantiate(materialItem) as GameObject;
                QHUI_Item mtrItem2 = mtrObj2.GetComponent<QHUI_Item>();
                mtrItem2.SetData(info);
                // A click on the cell sends OpenTips by name to this object with the cell as
                // argument, so renaming OpenTips breaks the tips.
                mtrItem2.SetEvent(this.gameObject, "OpenTips", mtrObj2);
                Common.AddChildToGameObject(mtrGridObj, mtrObj2);
            }
        }
        else
        {
            GameObject mtrObj = GameObject.Instantiate(materialItem) as GameObject;
            QHUI_Item mtrItem = mtrObj.GetComponent<QHUI_Item>();
            info.size = item.field2;
            mtrItem.SetData(info);
            mtrItem.SetEvent(this.gameObject, "OpenTips", mtrObj);
            Common.AddChildToGameObject(mtrGridObj, mtrObj);
        }
    }

    string[] GetStringArray(Sm_Mail_Pojo data)
    {
        List<string> list = new List<string>();

        // Decodes each byte array in args to a string, keeping their order; empty args give an
        // empty array.
        List<byte[]> byteList = data.args;
        for (int i = 0; i < byteList.Count; i++)
        {
            byte[] byteArray = byteList[i];
            list.Add(RuntimeCommon.GetStringByBuffer(byteArray));
        }
        return list.ToArray();
    }

    void OpenTips(GameObject obj)
    {
        ItemBase item = obj.GetComponent<QHUI_Item>().mItem;
        Common.StartCoroutine(GameCommon.PushTips(item, obj.transform.position, obj.GetComponent<UIWidget>().localSize));
    }

    void Update()
    {
        // Runs every frame and sets y = resource grid y − count×60 − 30; e.g. y 100 with 2
        // resource cells gives −50.
        mtrGridObj.transform.localPosition = new Vector3(mtrGridObj.transform.localPosition.x,
        resGridObj.transform.localPosition.y + (-1 * count * 60) - 30, mtrGridObj.transform.localPosition.z);
    }

    public void OnClickOkBtn()
    {
        // The claim request is not sent when the bag lacks room.
        if (GameCommon.IsItemBagCellEnough() == false)
        {
            return;
        }
        GGameMsgProcess.Instance.RequestGetAttachment(mData.id);
    }

    public void OnClickCancelBtn()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.ATTACHMENTMAIL);
    }

    public override void OnEnable()
    {
        // Listens for message id 321 only while enabled; OnDisable removes the same handler.
        GGameMsgProcess.Instance.AddMsgNotify(321, OnReponseMsg);
    }

    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify(321, OnReponseMsg);
    }

    public void OnReponseMsg(GTCPMessage msg)
    {
        // Only a successful GET_ATTACHMENT reply closes the window, removes the mail, refreshes
        // the list window and notifies mail data. Other actions and failed results do nothing
        // here, while the list window answers the same reply with a toast.
        NSMMail protoBufMsg = msg as NSMMail;
        if (protoBufMsg.msg.action == Sm_Mail.Action.GET_ATTACHMENT)
        {
            if (protoBufMsg.msg.resultCode == 0)
            {
                UIManager.Instance.CloseUIWindow(UITYPE.ATTACHMENTMAIL);
                DataManager.Instance.data_Mail.RemoveData(mData);
                QHUI_Mail script = UIManager.Instance.GetWindowScript<QHUI_Mail>(UITYPE.MAIL);
                script.Refresh();
                DataManager.Instance.data_Mail.Notice();
            }
        }
    }
}
