/*
 * Shows a panel pinned over a city that lists the player's own teams battling there, for picking
 * teams under a given BattleMode. SetData stores the mode and city and calls Refresh. Refresh
 * finds the army the player is fighting with in that city's battle data and leaves it out, then
 * fills pooled rows and marks each listed team in selectTeam. Row clicks come back through
 * SendMessage to OnClickTeam, which toggles selection. Update keeps the panel over the city, and
 * OnDisable clears the selection and the city.
 */
using UnityEngine;
using AlleFen;
using soldaNia.mProject.gameServer.protos;
using ProtoBuf;

public class QHUI_DarkAndRetreat : UIBase {
    public QH_Grid mGrid;
    public GameObject teamCopy;
    public UILabel labelButton;
    public GameObject uiMain;
    public SceneCountryBattle countryBattle;

    /// <summary>
    /// The mode given to SetData; in the shown code it only decides whether an empty list shows a
    /// prompt.
    /// </summary>
    protected BattleMode currentMode;
    /// <summary>
    /// Maps team id to its row object; entries stay across refreshes until OnDisable clears them.
    /// </summary>
    public QHDictionary<int, GameObject> selectTeam = new QHDictionary<int, GameObject>();
    public CountryBattleCity currentCity;
    /// <summary>
    /// Pool of row objects, reused by position and never destroyed.
    /// </summary>
    protected QHList<GameObject> teamList = new QHList<GameObject>();
    /// <summary>
    /// UI-space screen size used to turn viewport positions into local panel offsets.
    /// </summary>
    protected float ScreenWidth;
    protected float ScreenHeight;
    // Use this for initialization
    public override void OnStart() {
        // Runs once. Screens wider than 16:9 fix the height at 720 and scale the width, so
        // 2340x1080 gives 720 / 1080 * 2340 = 1560. Other screens take the UIRoot's manual width
        // and active height.
        if (!isUIInitialized) {
            Camera cc = UIManager.Instance.GetUICamera();
            // The ratio is computed in floating point, so the wide-screen branch runs whenever
            // the screen is wider than 16:9.
            if ((float)Screen.width / Screen.height > 1.7777778f) {
                ScreenHeight = 720f;
                ScreenWidth = 720f / Screen.height * Screen.width;
            } else {
                ScreenWidth = cc.transform.parent.GetComponent<UIRoot>().manualWidth;
                ScreenHeight = cc.transform.parent.GetComponent<UIRoot>().activeHeight;
            }
            labelButton.text = LanguageManager.GetValue("Common.Button_Cancel");
            countryBattle = SceneManager.Instance.sceneAIObject.GetComponent<SceneCountryBattle>();
        }
    }

    void OnDisable() {
        // Clearing here means the next opening starts with nothing selected and no city to follow.
        selectTeam.Clear();
        currentCity = null;
    }

    public void SetData(BattleMode mode, CountryBattleCity city) {
        currentMode = mode;
        currentCity = city;
        Refresh();
    }

    void Refresh() {
        QHDictionary<int, CountryBattle_TeamInfo> teamList = DataManager.Instance.data_CountryBattle.myTeamList;
        int index = 0;

        QHDictionary<Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide, Sm_CountryWar_City_Info_In_Battle_Battling_Member> battleMember =
            DataManager.Instance.data_CountryBattle.cityInBattleInfo.baseInfo.battlingMember;
        // Stays -1 when the player is not among the battling members.
        int armyId = -1;
        for (int i = 0; i < battleMember.Count; ++i) {
            Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide key = battleMember.keyList[i];
            Sm_CountryWar_City_Info_In_Battle_Battling_Member member = battleMember[key];
            // memberId is a buffer turned into a string to compare with the player id; the loop
            // stops at the first match.
            string uid = RuntimeCommon.GetStringByBuffer(member.memberBaseInfo.memberId);
            if (uid == DataManager.Instance.data_player.id) {
                armyId = member.memberBaseInfo.armyId;
                break;
            }
        }

        for (int i = 0; i < teamList.Count; ++i) {
            CountryBattle_TeamInfo info = teamList[teamList.keyList[i]];
            // Lists only teams in Battle state staying in this city, and not the army the player
            // is fighting with.
            if (info.mState != CountryBattle_State.Battle ||
                info.stayCityId != currentCity.id) {
                continue;
            }
            if (info.id == armyId) {
                continue;
            }

            QHUI_DarkAndRetreatItem script = GetTeamScript(index);
            script.SetData(info);
            // Both branches call SetSelect, so every listed row starts selected; ids not yet
            // recorded are added with their row.
            if (selectTeam.ContainsKey(info.id)) {
                script.SetSelect();
            } else {
                script.SetSelect();
                selectTeam.Add(script.mInfo.id, script.gameObject);
            }
            ++index;
        }
        // With no eligible team, only Retreat mode shows a prompt. The scene goes back to normal,
        // and leftover rows stay as they were and the grid is not repositioned.
        if (index == 0) {
            if (currentMode == BattleMode.Retreat) {
                UIManager.Instance.PushPrompt(
                                LanguageManager.GetValue("CountryBattle_Award20")
                            );
            }
            countryBattle.SetNormal();
            return;
        }
        // Hides pooled rows past the number used this time.
        for (int i = index; i < this.teamList.Count; ++i) {
            this.teamList[i].SetActive(false);
        }
        mGrid.SetPosition();
    }

    /// <summary>
    /// Reuses the pooled row at this position, or creates a new one from teamCopy, parents it to
    /// the grid and wires its click to OnClickTeam.
    /// </summary>
    QHUI_DarkAndRetreatItem GetTeamScript(int index) {
        if (index < teamList.Count) {
            teamList[index].SetActive(true);
            return teamList[index].GetComponent<QHUI_DarkAndRetreatItem>();
        }

        GameObject go = Instantiate(teamCopy) as GameObject;
        teamList.Add(go);
        Common.AddChildToGameObject(this.mGrid.gameObject, go);
        go.GetComponent<QHUI_DarkAndRetreatItem>().SetEvent(this.gameObject, "OnClickTeam", null);
        return go.GetComponent<QHUI_DarkAndRetreatItem>();
    }

    void Update() {
        if (currentCity != null) {
            // Viewport coordinates run from 0 to 1, so subtracting 0.5 centers them; pos.x 0.75
            // with width 1280 gives x = 320.
            Vector3 pos = Camera.main.WorldToViewportPoint(currentCity.transform.position);
            float x = ScreenWidth * (pos.x - 0.5f);
            float y = ScreenHeight * (pos.y - 0.5f);
            uiMain.transform.localPosition = new Vector3(x, y, 0.0f);
        }
    }

    void OnClickTeam(QHUI_DarkAndRetreatItem info) {
        // Toggles the row's marker and its entry in selectTeam together so the two stay in step.
        if (selectTeam.ContainsKey(info.mInfo.id)) {
            info.UnSelect();
            selectTeam.Remove(info.mInfo.id);
        } else {
            info.SetSelect();
            selectTeam.Add(info.mInfo.id, info.gameObject);
        }
    }

    public void OnClickCancel() {
        countryBattle.SetNormal();
        return;
    }
}
