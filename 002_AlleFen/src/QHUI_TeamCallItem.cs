/*
 * One team row in the call popup. SetData decides whether the row shows, and OnClick sends the
 * stored slot argument to the receiver by SendMessage.
 */
using UnityEngine;
using soldaNia.mProject.gameServer.protos;

public class QHUI_TeamCallItem : UIBase {
    public CountryBattle_TeamInfo mInfo;
    public UISprite spriteHead;
    public UILabel labelTeam;

    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);
    // Use this for initialization
    public override void OnStart() {
    }

    /// <summary>
    /// id is the target city id; a null team hides the row.
    /// </summary>
    public void SetData(CountryBattle_TeamInfo info, int id) {
        mInfo = info;
        if (info == null) {
            gameObject.SetActive(false);
            return;
        }
        labelTeam.text = string.Format(LanguageManager.GetValue("CountryBattle_Award19"), info.id);
        
        SceneCountryBattle scene = SceneManager.Instance.sceneAIObject.GetComponent<SceneCountryBattle>();
        if (scene.teamModelList.ContainsKey(info.id)) {
            GameObject model = scene.teamModelList[info.id];
            CountryBattleTeam script = model.GetComponent<CountryBattleTeam>();
            // Hidden when the team's model already targets this city, or is waiting in it.
            if (script.targetCityId == id ||
                (script.mState == CountryBattle_State.Wait && model.GetComponent<CountryBattleTeam>().currentCity == id)) {
                gameObject.SetActive(false);
                return;
            }
           
        }
        // Otherwise only moving or waiting teams are shown; teams in battle or dead, for example,
        // are hidden.
        if (info.mState == CountryBattle_State.Move || info.mState == CountryBattle_State.Wait) {
            gameObject.SetActive(true);
        } else {
            gameObject.SetActive(false);
        }
    }

    public void SetEvent(GameObject reciever, string function, object arg) {
        mEventData.reciever = reciever;
        mEventData.function = function;
        // The argument is kept as the message; the call popup passes the slot number.
        mEventData.message = arg;
    }

    public void OnClick() {
        if (mEventData.reciever != null &&
            !string.IsNullOrEmpty(mEventData.function)) {
                mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
        }
    }
}
