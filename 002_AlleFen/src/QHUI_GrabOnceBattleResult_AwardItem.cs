/*
 * A face-down reward card for the single-battle result. TurnAwardItem rotates it with iTween and,
 * when the rotation completes, InitAwardItem fills in the reward and removes the cover. Half a
 * second later the stored callback runs, which lets the picked card trigger the other cards. A
 * click is sent to the object and method set by SetEvent, with its message.
 */
using UnityEngine;
using soldaNia.mProject.gameServer.protos;

public class QHUI_GrabOnceBattleResult_AwardItem : UIBase
{
    public GameObject ui_ItemObj;
    public GameObject cover;
    public TweenRotation tweenRotation;
    public GameObject effect;
    private System.Action NoticeOhter;
    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);
    public override void OnStart()
    {
        cover.gameObject.SetActive(true);
        effect.gameObject.SetActive(false);
    }
    /// <summary>
    /// A null func marks a card that was not picked: its effect object is turned on and nothing is
    /// notified after the reveal.
    /// </summary>
    public void TurnAwardItem(soldaNia.mProject.gameServer.protos.Sm_Grab_DropGoods data,System.Action func)
    {
        NoticeOhter = func;
        if (func == null)
        {
            effect.gameObject.SetActive(true);
        }        
        
        // Rotates to y = 180 over 0.2 s, and then iTween calls InitAwardItem on this object with
        // the drop data.
        iTween.RotateTo(gameObject,
         iTween.Hash("y", 180f, "time", 0.2f,
         "easeType", iTween.EaseType.easeInQuad,
         "oncomplete", "InitAwardItem",
         "oncompletetarget", gameObject,
         "oncompleteparams",data));
    }
    void InitAwardItem(soldaNia.mProject.gameServer.protos.Sm_Grab_DropGoods data)
    {
        QHUI_Item script = ui_ItemObj.GetComponent<QHUI_Item>();
        ItemBase itemBase = new ItemBase(data.dropGoodsId);
        itemBase.size = data.dropGoodsCount;
        script.SetData(itemBase);
        cover.SetActive(false);

        // The delay lets the reveal be seen before the other cards start turning.
        Invoke("OnNoticeOther", 0.5f);
    }

    void OnNoticeOther()
    {
        if (NoticeOhter != null)
        {
            NoticeOhter();
        }
    }

    public void SetEvent(GameObject reciever, string function, object message)
    {
        mEventData.reciever = reciever;
        mEventData.function = function;
        mEventData.message = message;
    }

    /// <summary>
    /// Works only after SetEvent has given a receiver and a non-empty method name.
    /// </summary>
    void OnClick()
    {
        if (mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
        {
            mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
        }
    }
}
