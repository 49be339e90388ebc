/*
 * Popup pinned over a target city for sending the player's teams there. SetData stores the city,
 * shows the check button only while the city is in battle, places the panel and fills team rows
 * through InitTeamInfo; row i stands for myTeamList key i + 1. A row click sends that one team,
 * Call sends every remaining visible team, and Check requests the city's battle info. Opening
 * plays the scale tween forward, Close plays it backward, and OnTweenEnd closes the window after
 * the backward run. While enabled it listens for country-war broadcasts and rebuilds the rows.
 */
using AlleFen;
using System;
using UnityEngine;
using soldaNia.mProject.gameServer.protos;

public class QHUI_TeamCall : UIBase {
    public CountryBattleCity targetCity;
    public GameObject uiMain;
    public GameObject[] teamList;
    public GameObject buttonCheck;
    public SceneCountryBattle countryBattle;
    public TweenScale mTween;
    protected float ScreenWidth;
    protected float ScreenHeight;

    /// <summary>
    /// Stops a second Close from restarting the closing tween; OnDisable resets it.
    /// </summary>
    public bool isClose = false;
    // Use this for initialization
    public override void OnStart() {
        if (!isUIInitialized) {
            Camera cc = UIManager.Instance.GetUICamera();
            // Same screen-size rule as the retreat panel: above 16:9, height 720 and scaled width,
            // otherwise the UIRoot sizes.
            if ((float)Screen.width / Screen.height > 1.7777778f) {
                ScreenHeight = 720f;
                ScreenWidth = 720f / Screen.height * Screen.width;
            } else {
                ScreenWidth = cc.transform.parent.GetComponent<UIRoot>().manualWidth;
                ScreenHeight = cc.transform.parent.GetComponent<UIRoot>().activeHeight;
            }

            for (int i = 0; i < teamList.Length; ++i) {
                // Each row's click sends its slot number, counting from 1.
                teamList[i].GetComponent<QHUI_TeamCallItem>().SetEvent(base.gameObject, "OnClickTeam", i + 1);
            }
            
            countryBattle = SceneManager.Instance.sceneAIObject.GetComponent<SceneCountryBattle>();

            mTween = uiMain.GetComponent<TweenScale>();
            // The finish handler is added only once, inside the one-time setup.
            mTween.onFinished.Add(new EventDelegate(this, "OnTweenEnd"));
        }
        // Every start replays the opening tween from zero.
        mTween.tweenFactor = 0.0f;
        mTween.Play(true);
    }

    public override void OnEnable() {
        GGameMsgProcess.Instance.AddMsgNotify(
                        (int)GMessageDefine.MsgTypeGameServer.SM_COUNTRY_WAR,
                        OnReceiveCountryWar);
    }

    public override void OnDisable() {
        GGameMsgProcess.Instance.DeleteMsgNotify(
                        (int)GMessageDefine.MsgTypeGameServer.SM_COUNTRY_WAR,
                        OnReceiveCountryWar);
        // Resets the scale to 0.1 so the next opening starts small.
        uiMain.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        isClose = false;
    }


    void OnTweenEnd() {
        // onFinished fires in both directions; a factor below 0.5 means the backward run just
        // ended, so only then is the window closed.
        if (mTween.tweenFactor < 0.5f) {
            UIManager.Instance.CloseUIWindow(UITYPE.CountryBattleTeam_Option);
        }
    }

    void InitTeamInfo() {
        QHDictionary<int, CountryBattle_TeamInfo> teamList = DataManager.Instance.data_CountryBattle.myTeamList;
        for (int i = 0; i < this.teamList.Length; ++i) {
            // Slots missing from myTeamList pass null, which hides the row.
            if (teamList.ContainsKey(i + 1)) {
                CountryBattle_TeamInfo info = teamList[i + 1];
                this.teamList[i].GetComponent<QHUI_TeamCallItem>().SetData(info, targetCity.id);
            } else {
                this.teamList[i].GetComponent<QHUI_TeamCallItem>().SetData(null, targetCity.id);
            }
        }
    }

    void Update() {
        if (targetCity != null) {
            Vector3 pos = Camera.main.WorldToViewportPoint(targetCity.transform.position);
            float x = ScreenWidth * (pos.x - 0.5f);
            float y = ScreenHeight * (pos.y - 0.5f);

            uiMain.transform.localPosition = new Vector3(x, y, 0.0f);
        }
    }

    public void SetData(CountryBattleCity city) {
        targetCity = city;
        if (city.sData.mState == CityState.Battle) {
            buttonCheck.SetActive(true);
        } else {
            buttonCheck.SetActive(false);
        }
        Vector3 pos = Camera.main.WorldToViewportPoint(targetCity.transform.position);
        float x = ScreenWidth * (pos.x - 0.5f);
        float y = ScreenHeight * (pos.y - 0.5f);
        uiMain.transform.localPosition = new Vector3(x, y, 0.0f);
        InitTeamInfo();
    }

    void OnClickTeam(int arg) {
        // The row hides only when the team accepts the target, so OnClickCall then skips it.
        if (countryBattle.teamModelList.ContainsKey(arg) &&
            countryBattle.teamModelList[arg].GetComponent<CountryBattleTeam>().SetTarget(targetCity.id)) {
                teamList[arg - 1].SetActive(false);
        }
    }

    void OnClickCall() {
        bool success = false;
        // Success means at least one visible row's team accepted the target city.
        for (int i = 0; i < teamList.Length; ++i) {
            if (!teamList[i].activeSelf) {
                continue;
            }
            if (teamList[i].GetComponent<QHUI_TeamCallItem>().mInfo == null) {
                continue;
            }
            int id = teamList[i].GetComponent<QHUI_TeamCallItem>().mInfo.id;
            if (countryBattle.teamModelList[id].GetComponent<CountryBattleTeam>().SetTarget(targetCity.id)) {
                success = true;
            }
        }
        if (!success) {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Nation.War_CantReach"));
        } else {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Nation.War_YourArmyComing"));
        }
        // Closes whether or not any team could go.
        Close();
    }

    void OnClickCheck() {
        // If the city is no longer in battle, shows a prompt and leaves the popup open.
        if (targetCity.sData.mState != CityState.Battle) {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Consortia.PageOverTime_Txt"));
            return;
        }
        DataManager.Instance.data_CountryBattle.cityInBattleInfo.ClearMsgData();
        QHUICtr_CountryBattle.Instance.RequestInBattleCityInfo(targetCity.id, true);
        Close();
    }

    void OnClickMask() {
        Close();
    }

    public void OnDrag(Vector2 delta) {
        // Ignores multi-touch; per-axis speeds from local config scale the drag before it moves
        // the camera.
        if (UICamera.touchCount > 1) {
            return;
        }
        float x = LocalGameConfig.GetFloatValue("CountryBattle.Xspeed");
        float y = LocalGameConfig.GetFloatValue("CountryBattle.Yspeed");
        countryBattle.UpdateCamera(new Vector2(delta.x * x, delta.y * y));
    }

    public void OnReceiveCountryWar(GTCPMessage message) {
        NSMCountryBattle msg = message as NSMCountryBattle;
        // On these broadcast actions InitTeamInfo runs again, and each row's visibility is decided
        // anew from current data.
        if (msg.msg.action == Sm_CountryWar.Action.BROADCAST_B ||
            msg.msg.action == Sm_CountryWar.Action.BROADCAST_L ||
            msg.msg.action == Sm_CountryWar.Action.BROADCAST_S || 
            msg.msg.action == Sm_CountryWar.Action.BROADCAST_N ||
            msg.msg.action == Sm_CountryWar.Action.BROADCAST_D) {
            InitTeamInfo();
        }
    }

    /// <summary>
    /// Plays the tween backward from 1; OnTweenEnd then closes the window.
    /// </summary>
    void Close() {
        if (isClose) {
            return;
        }
        isClose = true;
        mTween.tweenFactor = 1f;
        mTween.Play(false);
    }
}
