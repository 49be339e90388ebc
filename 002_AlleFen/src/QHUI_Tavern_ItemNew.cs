/*
 * Shows one feast tab. SetData records the feast id and reads its server entry through the
 * indexer, so the id must already be in the tavern feast list; it then sets the icon and the
 * localized name. The tab given num 0 starts as the active toggle. FreshRedMatk shows the red mark
 * when the given entry's mFreeTime is 0, and clicks are forwarded to the receiver registered
 * through SetEvent.
 */
using soldaNia.mProject.gameServer.protos;
using UnityEngine;

public class QHUI_Tavern_ItemNew : UIBase
{
    public UISprite spriteLevel;

    public UISprite spriteIcon;

    public UILabel labelDes;

    //添加红点
    public GameObject redMark;

    SData_Feast sData;

    public int id;

    /// <summary>
    /// The body is empty, so the base OnEnable is not called for this item.
    /// </summary>
    public override void OnEnable()
    {
    }

    public void SetData(QH_Data_Feast data, int num)
    {
        id = data.Id;
        sData = DataManager.Instance.data_Tavern.mFeastList[data.Id];
        if (num == 0)
            gameObject.GetComponent<UIToggle>().startsActive = true;
        spriteIcon.spriteName = ReturnIconPath(data.Id);
        labelDes.text = LanguageManager.GetValue(data.Name);
    }

    public void SetEvent(GameObject reciever, string function, object message)
    {
        this.mEventData.reciever = reciever;
        this.mEventData.function = function;
        this.mEventData.message = message;
    }
    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

    public void OnClick()
    {
        if (mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
        {
            mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
        }
    }

    public void FreshRedMatk(SData_Feast data)
    {
        if (data.mFreeTime == 0)
        {
            redMark.SetActive(true);
        }
        else
        {
            redMark.SetActive(false);
        }
    }

    /// <summary>
    /// Ids 1 to 4 map to fixed sprite names; any other id returns an empty string.
    /// </summary>
    string ReturnIconPath(int id)
    {
        string iconPath = string.Empty;
        switch (id)
        {
            case 1:
                iconPath = "com-shilian01";
                break;
            case 2:
                iconPath = "com-shilian02";
                break;
            case 3:
                iconPath = "com-shilian03";
                break;
            case 4:
                iconPath = "com-shilian04";
                break;
        }
        return iconPath;
    }
}
