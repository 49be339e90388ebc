/*
 * One selectable team row: SetData shows the team id through the slot label format, SetSelect and
 * UnSelect switch the marker, and OnClick sends the row itself by SendMessage to the receiver set
 * by SetEvent.
 */
using UnityEngine;
using soldaNia.mProject.gameServer.protos;
using ProtoBuf;


public class QHUI_DarkAndRetreatItem : UIBase {
    public UILabel labelId;
    public UISprite spriteHead;
    public GameObject select;

    public CountryBattle_TeamInfo mInfo;
    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);
    // Use this for initialization
    public override void OnStart() {
    }

    public void SetData(CountryBattle_TeamInfo info) {
        mInfo = info;
        Refresh();
    }

    public void SetEvent(GameObject reciever, string function, object message) {
        mEventData.reciever = reciever;
        mEventData.function = function;
        // The message argument is ignored and the row itself is sent, which matches OnClickTeam
        // taking a row.
        mEventData.message = this;
    }

    public void OnClick() {
        if (mEventData.reciever != null &&
            !string.IsNullOrEmpty(mEventData.function)) {
            mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
        }
    }

    void Refresh() {
        labelId.text = string.Format(LanguageManager.GetValue("CountryBattle_Award19"), mInfo.id);
    }

    public void SetSelect() {
        select.SetActive(true);
    }

    public void UnSelect() {
        select.SetActive(false);
    }

    // Update is called once per frame
    void Update() {
    }
}
