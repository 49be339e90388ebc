/*
 * Registration window with a name field, a sex popup and a head picker. The picker lists heads
 * from the login config's comma-separated head list, and clicking one sets the shown head and
 * closes the picker. OK is rate-limited and puts up a connecting prompt. Server reply 704 or
 * destroying the window removes that prompt.
 */
using UnityEngine;
using soldaNia.mProject.centerServer.protos;
using AlleFen;

public class QHUI_Register : UIBase
{
    public GameObject windowHeadSelect;
    public GameObject copyItemHead;

    public UIScrollView scrollViewHead;
    public QH_Grid gridHead;

    public UIInput inputID;
    public UIPopupList popupSex;
    public UISprite spriteHead;
    /// <summary>
    /// Index into the login config's comma-separated head list.
    /// </summary>
    protected int selectedHeadIndex;

    /// <summary>
    /// One-second cooldown for OK, counted down in Update.
    /// </summary>
    protected float buttonTimeCount;

    /// <summary>
    /// The window opens with the head picker closed.
    /// </summary>
    public override void OnStart()
    {
        OnClickCloseHead();
    }

    public override void OnEnable()
    {
        CenterServerMsgProcess.Instance.AddMsgNotify(704, OnSMRegister);

        base.OnEnable();
    }

    public override void OnDisable()
    {
        CenterServerMsgProcess.Instance.DeleteMsgNotify(704, OnSMRegister);

        base.OnDisable();
    }

    /// <summary>
    /// The prompt is keyed by the same string that OnClickOK adds, so it can't outlive the window.
    /// </summary>
    public void OnDestroy()
    {
        NetPromptManager.Instance.RemoveConnectingPrompt("QHUI_Register.OnClickOK");
    }

    void Update()
    {
        if (buttonTimeCount > 0)
        {
            buttonTimeCount -= Time.deltaTime;
        }
    }

    public void OnClickHead(object o)
    {
        // o is the boxed index that RefreshHead gave the button; it must be within the head list.
        selectedHeadIndex = (int)o;
        string str = LocalLoginConfig.GetStringValue(LocalLoginConfig.Key_HeadList);
        string[] array = str.Split(',');
        spriteHead.spriteName = array[selectedHeadIndex];
        OnClickCloseHead();
    }

    public void OnClickSelectHead()
    {
        windowHeadSelect.SetActive(true);
        RefreshHead();
    }

    public void OnClickOK()
    {
        if (buttonTimeCount > 0)
        {
            return;
        }

        // The cooldown starts before validation, so even a click rejected for an empty name blocks
        // OK for a second.
        buttonTimeCount = 1f;

        if (string.IsNullOrEmpty(inputID.value))
        {
            ShowMessage("错误", "名字没填哦", "好的");
            return;
        }

        NetPromptManager.Instance.AddConnectingPrompt("QHUI_Register.OnClickOK", null);

        // 1-based index of the chosen sex; a value that is not in the popup items gives 0.
        int selectedIndex = popupSex.items.IndexOf(popupSex.value) + 1;
    }

    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.REGISTER);
    }

    public void OnClickCloseHead()
    {
        windowHeadSelect.SetActive(false);
    }

    /// <summary>
    /// Rebuilds the grid from nothing, and adds buttons only while the picker is open. Each button
    /// sends OnClickHead with its index, and names like "Head0003" keep them in list order.
    /// </summary>
    public void RefreshHead()
    {
        Common.ClearChild(gridHead.gameObject);
        if (windowHeadSelect.gameObject.activeSelf)
        {
            QHList<string> arrayHead = LocalLoginConfig.GetStringListValue(LocalLoginConfig.Key_HeadList);
            for (int i = 0; i < arrayHead.Count; i++)
            {
                GameObject go = Instantiate(copyItemHead) as GameObject;
                go.name = string.Format("Head{0:D4}", i);
                UISprite spr = go.GetComponent<UISprite>();
                spr.spriteName = arrayHead[i];
                QH_ButtonMessage mes = go.AddComponent<QH_ButtonMessage>();
                mes.data.reciever = this.gameObject;
                mes.data.function = "OnClickHead";
                mes.data.message = i;

                Common.AddChildToGameObject(gridHead.gameObject, go);              
            }
        }

        gridHead.SetPosition();
        scrollViewHead.ResetPosition();
    }

    /// <summary>
    /// Reply 704 does nothing but remove the prompt that OnClickOK added.
    /// </summary>
    public void OnSMRegister(GTCPMessage message)
    {
        NetPromptManager.Instance.RemoveConnectingPrompt("QHUI_Register.OnClickOK");
    }

    /// <summary>
    /// Opens a confirm window with one button that has no resource cost and no callbacks.
    /// </summary>
    public void ShowMessage(string title, string message, string buttonName)
    {
        SecondConfirmData.ButtonData buttonData = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, buttonName, 0, null, null);
        SecondConfirmData data = new SecondConfirmData(title, message, new SecondConfirmData.ButtonData[] { buttonData });
        UIManager.Instance.OpenSecondConfirmWindow(data, SHOW_EFFECT.NONE);
    }
}
