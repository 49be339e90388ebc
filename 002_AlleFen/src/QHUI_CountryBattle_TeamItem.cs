/*
 * Shows one numbered slot in the player's country-battle team list in one of three layouts: locked
 * until the player reaches the slot's unlock level from config, a create prompt when the slot has
 * no team, or the team's total fight power, label and state. SetData stores the team info and
 * calls Refresh, which picks the layout. While the team is dead, Update redraws the revive
 * countdown about once a second. OnClickCreate sends a click to a revive confirmation paid with
 * items or premium currency, to a camera move toward the team or its battle city, or to the
 * team-creation window. The two confirm callbacks check the team state again before asking the
 * server controller to clear the cooldown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using soldaNia.mProject.gameServer.protos;
using ProtoBuf;
using AlleFen;
using AlleFen.Formula;

public class QHUI_CountryBattle_TeamItem : UIBase {
    /// <summary>
    /// Seconds between countdown redraws while the team is dead.
    /// </summary>
    protected const float disTime = 1f;
    /// <summary>
    /// Slot number, counted from 1. It is the key into myTeamList and the team model list, and
    /// Refresh reads cost[index - 1], so it must be set before the first Refresh.
    /// </summary>
    public int index = -1;
    public CountryBattle_TeamInfo mInfo;
    /// <summary>
    /// -1 means the unlock level has not been read yet; Refresh loads it from config once and keeps
    /// it.
    /// </summary>
    public int limitLevel = -1;
    public UISprite spriteHead;
    public GameObject Lock;
    public UILabel labelState;
    public UILabel labelFightPower;
    public UILabel labelLock;
    public UILabel labelIndex;
    public GameObject canCreateTeam;

    /// <summary>
    /// Time gathered since the last countdown redraw; it keeps its value when the state changes.
    /// </summary>
    protected float tickTime;

    // Use this for initialization
    public override void OnStart() {
    }

    public void SetData(CountryBattle_TeamInfo info) {
        mInfo = info;
        Refresh();
    }

    // Update is called once per frame
    void Update() {
        // Only dead teams count down, and only when a team is assigned.
        if (mInfo != null && mInfo.mState == CountryBattle_State.Death) {
            tickTime += Time.deltaTime;
            if (tickTime > disTime) {
                // Subtracting instead of zeroing keeps the leftover, e.g. 1.03 becomes 0.03, so
                // redraws stay close to one per second even when frame times vary.
                tickTime -= 1.0f;

                // Only reformats mInfo.reliveCd; this class never changes that value itself.
                UpdateReliveTime();
            }
        }
    }

    public override void Refresh() {
        canCreateTeam.SetActive(false);

        if (limitLevel == -1) {
            // Config element 1 is a comma-separated list with one unlock level per slot; with
            // "1,10,20" and index 2, limitLevel becomes 10. int.Parse throws if an entry is not a
            // number.
            string[] cost = TableManager.Instance.TableCountryBattleConfig.GetElement(1).Config.Split(',');
            limitLevel = int.Parse(cost[index - 1]);
        }

        int myLevel = DataManager.Instance.data_player.level;
        // The locked layout returns before mInfo is looked at, so a slot below the player's level
        // shows as locked even when it holds a team.
        if (myLevel < limitLevel) {
            spriteHead.gameObject.SetActive(false);
            Lock.SetActive(true);
            labelState.text = string.Empty;
            labelFightPower.text = string.Empty;
            labelLock.text = string.Format(LanguageManager.GetValue("Nation.War_TeamUnlock"), limitLevel);
            labelLock.gameObject.SetActive(true);
            labelIndex.transform.parent.gameObject.SetActive(false);
            return;
        }
        spriteHead.gameObject.SetActive(true);
        Lock.SetActive(false);

        // An empty but unlocked slot shows the create text and turns on the canCreateTeam marker.
        if (mInfo == null) {
            labelState.text = string.Empty;
            labelFightPower.text = string.Empty;
            labelLock.gameObject.SetActive(true);
            labelLock.text = LanguageManager.GetValue("Nation.War_CreateTeam");
            labelIndex.transform.parent.gameObject.SetActive(false);
            canCreateTeam.SetActive(true);
            return;
        }
        labelIndex.transform.parent.gameObject.SetActive(true);
        labelLock.gameObject.SetActive(false);

        // Adds up fight power over the team's hero ids that appear in the player's owned-hero
        // list; ids missing from that list add nothing.
        int fp = 0;
        SData_Hero maxHero = null;
        QHDictionaryEx<int, SData_Hero> dic = DataManager.Instance.data_HeroTeam.mHasHeroList;
        for (int i = 0; i < mInfo.heroList.Count; ++i) {
            // heroList is walked by position through keyList, and each value is a hero id.
            int id = mInfo.heroList[mInfo.heroList.keyList[i]];
            if (!dic.ContainsKey(id)) {
                continue;
            }
            fp += dic[id].fightPower;
            if (maxHero == null || dic[id].fightPower > maxHero.fightPower) {
                maxHero = dic[id];
            }
        }
        labelFightPower.text = LanguageManager.GetValue("Hero.HeroDetail_Strength_Text") + ":" + fp.ToString();

        // A dead team gets a white-bottom death label and a grayed head; any other state gets a
        // yellow gradient and the slot label.
        if (mInfo.mState == CountryBattle_State.Death) {
            labelIndex.gradientBottom = Color.white;
            labelIndex.text = string.Format(LanguageManager.GetValue("Nation.War_Death"));
            spriteHead.color = Color.gray;
        } else {
            labelIndex.gradientBottom = new Color32(202, 197, 0, 255);
            labelIndex.text = string.Format(LanguageManager.GetValue("CountryBattle_Award19"), index);
            spriteHead.color = Color.white;
        }
        // States not listed here leave labelState unchanged; Death fills it with the countdown
        // instead of fixed text.
        switch (mInfo.mState) {
            case CountryBattle_State.Battle:
                labelState.text = LanguageManager.GetValue("Nation.War_TeamBattle");
                break;
            case CountryBattle_State.Death:
                UpdateReliveTime();
                break;
            case CountryBattle_State.Wait:
                labelState.text = LanguageManager.GetValue("Nation.War_TeamWait");
                break;
            case CountryBattle_State.Move:
                labelState.text = LanguageManager.GetValue("Nation.War_TeamWalk");
                break;
        }
    }

    /// <summary>
    /// Formats reliveCd seconds as a red MM:SS string; 125 gives 2 minutes and 5 seconds, shown as
    /// "02:05". Minutes are not capped, so 6000 gives "100:00".
    /// </summary>
    private void UpdateReliveTime() {
        string timeStr = string.Empty;
        int min = mInfo.reliveCd / 60;
        timeStr = Common.ColorToUITextString(Color.red);
        timeStr += min.ToString().PadLeft(2, '0');
        timeStr += ":";
        timeStr += (mInfo.reliveCd % 60).ToString().PadLeft(2, '0');
        labelState.text = LanguageManager.GetValue("") + timeStr;
    }

    void OnClickCreate() {
        // A slot with a team either revives it or focuses the camera; an empty slot opens team
        // creation.
        if (DataManager.Instance.data_CountryBattle.myTeamList.ContainsKey(index)) {
            CountryBattle_TeamInfo info = DataManager.Instance.data_CountryBattle.myTeamList[index];
            if (info.mState == CountryBattle_State.Death) {
                // Config element 4 is the revive item id; element 3 is a formula over sumSec, the
                // remaining cooldown, that gives how many items are needed.
                int reliveItem = int.Parse(TableManager.Instance.TableCountryBattleConfig.GetElement(4).Config);
                FormulaStringFx formula = new FormulaStringFx(TableManager.Instance.TableCountryBattleConfig.GetElement(3).Config);
                int cd = mInfo.GetReliveCd();
                Dictionary<string, float> value = new Dictionary<string, float>();
                value.Add("sumSec", cd);
                // Rounded down, so a formula result of 2.9 needs 2 items.
                int price = Mathf.FloorToInt(formula.GetData(value));
                // If the player holds enough items, offer the item revive: OK calls
                // ConfrimReliveUseItem and Cancel does nothing.
                if (price <= DataManager.Instance.data_itemBag.GetNormalItemNum(reliveItem)) {
                    SecondConfirmData.ButtonData ok = new SecondConfirmData.ButtonData(
                        RESOURCE_TYPE.NONE, LanguageManager.GetValue("Common.Button_OK"), 0,
                        ConfrimReliveUseItem);
                    SecondConfirmData.ButtonData cancel = new SecondConfirmData.ButtonData(
                        RESOURCE_TYPE.NONE, LanguageManager.GetValue("Common.Button_Cancel"), 0,
                        null);
                    cancel.SetButtonSprite("com_BT_05_Up", "com_BT_05_Up", "com_BT_05_Up", "com_BT_05_Up");
                    SecondConfirmData second = new SecondConfirmData(
                        LanguageManager.GetValue("Common.BagFull_Title"),
                        LanguageManager.GetValue("Nation.War_Prompt"),
                        new SecondConfirmData.ButtonData[] {
							ok ,cancel
						});
                    UIManager.Instance.OpenSecondConfirmWindow(second, SHOW_EFFECT.NONE);

                    return;
                }

                // Not enough items, so config element 5 prices the revive in premium currency from
                // the same sumSec value.
                formula = new FormulaStringFx(TableManager.Instance.TableCountryBattleConfig.GetElement(5).Config);
                int cost = Mathf.FloorToInt(formula.GetData(value));

                // The cost is passed as the button argument and reaches ConfirmRelive as arg[0].
                SecondConfirmData.ButtonData buy = new SecondConfirmData.ButtonData(
                    RESOURCE_TYPE.VIPMONEY, string.Empty, cost,
                    ConfirmRelive, cost);
                // cd / 60 + 1 is the minute count shown in the prompt; cd 90 gives 1 + 1 = 2.
                SecondConfirmData secondData = new SecondConfirmData(
                    LanguageManager.GetValue("Common.BagFull_Title"),
                    string.Format(LanguageManager.GetValue("Nation.War_Prompt1"), cd / 60 + 1, cost),
                    new SecondConfirmData.ButtonData[] { buy });
                UIManager.Instance.OpenSecondConfirmWindow(secondData, SHOW_EFFECT.NONE);

                return;
            }

            // For a living team, the click does nothing unless the scene has a model for this
            // slot.
            SceneCountryBattle scene = SceneManager.Instance.sceneAIObject.GetComponent<SceneCountryBattle>();
            if (!scene.teamModelList.ContainsKey(index)) {
                return;
            }
            CountryBattleTeam team = scene.teamModelList[index].GetComponent<CountryBattleTeam>();
            // A battling team focuses its city: cached battle messages are cleared before the city
            // info request, then the camera moves there. Any other state centers the camera on the
            // team.
            if (team.mState == CountryBattle_State.Battle) {
                DataManager.Instance.data_CountryBattle.cityInBattleInfo.ClearMsgData();
                QHUICtr_CountryBattle.Instance.RequestInBattleCityInfo(team.currentCity, true);
                SceneCountryBattle sc = SceneManager.Instance.sceneAIObject.GetComponent<SceneCountryBattle>();
                sc.MoveCameraToCity(team.currentCity);
            } else {
                scene.MoveCameraToTeam(index);
            }
        } else {
            // Uses the cached limitLevel, so Refresh must have run first.
            int myLevel = DataManager.Instance.data_player.level;
            if (myLevel < limitLevel) {
                return;
            }
            // The creation window learns which slot to fill only if it opened.
            if (UIManager.Instance.OpenUIWindow(UITYPE.CountryBattleCreate, SHOW_EFFECT.NONE)) {
                QHUI_CountryBattle_CreateTeam script = UIManager.Instance.GetWindowScript<QHUI_CountryBattle_CreateTeam>(UITYPE.CountryBattleCreate);
                script.SetData(index);
            }
        }
    }

    /// <summary>
    /// The dialog can stay open while the state changes, so this checks again: a team that has
    /// revived gets a prompt, and a team that is gone ends the call silently.
    /// </summary>
    void ConfirmRelive(object[] arg) {
        if (DataManager.Instance.data_CountryBattle.myTeamList.ContainsKey(index)) {
            CountryBattle_TeamInfo info = DataManager.Instance.data_CountryBattle.myTeamList[index];
            if (info.mState != CountryBattle_State.Death) {
                UIManager.Instance.PushPrompt(LanguageManager.GetValue("Nation.War_LifePrompt"));
                return;
            }
        } else {
            return;
        }
        // arg[0] is the cost bound to the buy button, compared with the current premium-currency
        // balance before the request.
        int cost = (int)arg[0];
        if (cost > DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.VIPMONEY)) {
            GameCommon.PushPromptResourceNotEnough(RESOURCE_TYPE.VIPMONEY);
            return;
        }
        // Sends the clear-cooldown request for mInfo's id.
        QHUICtr_CountryBattle.Instance.RequestClearCd(mInfo.id);
        return;
    }

    /// <summary>
    /// Checks only the team state again before sending the same clear-cooldown request as the
    /// currency path.
    /// </summary>
    void ConfrimReliveUseItem(object[] arg) {
        if (DataManager.Instance.data_CountryBattle.myTeamList.ContainsKey(index)) {
            CountryBattle_TeamInfo info = DataManager.Instance.data_CountryBattle.myTeamList[index];
            if (info.mState != CountryBattle_State.Death) {
                UIManager.Instance.PushPrompt(LanguageManager.GetValue("Nation.War_LifePrompt"));
                return;
            }
        } else {
            return;
        }
        QHUICtr_CountryBattle.Instance.RequestClearCd(mInfo.id);
        return;
    }
}
