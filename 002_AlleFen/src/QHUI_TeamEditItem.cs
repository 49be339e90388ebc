/*
 * Drives one team slot in the country battle team list, where index is the 1-based slot number.
 * Refresh puts the slot in one of three states: locked (player level below the level configured
 * for the slot), empty (create button), or showing the team in info. Death markers are built once
 * per hero position and kept in hasDeadList for reuse. While the team is dead, Update redraws the
 * relive countdown once a second. The click handlers dissolve, revive or create the team, and each
 * one checks the state again before sending a request to the controller.
 */
using AlleFen;
using System.Collections.Generic;
using UnityEngine;

public class QHUI_TeamEditItem : UIBase
{
    public int index = -1;
    public UILabel labelName;
    public UISprite[] spriteForm;
    public UISprite[] spriteHead;
    public UILabel labelDestroy;
    public UILabel labelRelive;
    public UILabel labelDesc;
    public UILabel labelState;
    public GameObject copyLabel;
    public UILabel labelLock;

    public GameObject TeamInfoContainer;
    public GameObject createContainer;

    public CountryBattle_TeamInfo info = null;

    /// <summary>
    /// Keyed by hero position in the row, not hero id; markers are reused across refreshes and only
    /// hidden, never removed.
    /// </summary>
    public QHDictionary<int, GameObject> hasDeadList = new QHDictionary<int, GameObject>();
    protected float tickTime = 0.0f;
    protected const float disTime = 1.0f;
    #region MonoBehaviour
    public override void OnStart()
    {
        // Labels are filled only on the first start; InitLabel uses index, so index must be set
        // before then.
        if (!isUIInitialized)
            InitLabel();
    }

    void Update()
    {
        if (info != null) //死亡中
        {
            if (info.mState == CountryBattle_State.Death)
            {
                // Leftover time above one second is kept, so redraws stay on a one-second beat.
                // Only the label is redrawn; reliveCd itself is not changed by this class.
                tickTime += Time.deltaTime;
                if (tickTime > disTime)
                {
                    tickTime -= 1.0f;
                    UpdateReliveTime();
                }
            }
        }
    }
    #endregion

    private void InitLabel()
    {
        labelName.text = string.Format(LanguageManager.GetValue("Nation.War_TeamID"), index);
        labelDesc.text = LanguageManager.GetValue("Nation.War_CreateTeam");
        labelDestroy.text = LanguageManager.GetValue("Nation.War_DissolveTeam");
        labelRelive.text = LanguageManager.GetValue("Nation.War_RecuteTeam");
    }

    public void SetData(CountryBattle_TeamInfo team)
    {
        info = team;
        Refresh();
    }

    public override void Refresh()
    {
        // Every death marker is hidden first, so only positions that are still dead get theirs
        // back below.
        for (int i = 0; i < hasDeadList.Count; ++i)
        {
            hasDeadList[hasDeadList.keyList[i]].gameObject.SetActive(false);
        }
        // Config row 1 holds a comma-separated level per slot, read at index - 1: for an entry of
        // "10,20,30", slot 2 needs level 20. index must be between 1 and the number of entries.
        int limitLevel = int.Parse(TableManager.Instance.TableCountryBattleConfig.GetElement(1).Config.Split(',')[index - 1]);           
        if (DataManager.Instance.data_player.level < limitLevel)
        {
            labelLock.text = string.Format(LanguageManager.GetValue("Nation.War_TeamUnlock"), limitLevel);
            labelLock.gameObject.SetActive(true);
            createContainer.SetActive(false);
            TeamInfoContainer.SetActive(false);
            return;
        }

        if (info == null)
        {
            labelLock.gameObject.SetActive(false);
            createContainer.SetActive(true);
            TeamInfoContainer.SetActive(false);
            return;
        }
        labelLock.gameObject.SetActive(false);
        createContainer.SetActive(false);
        TeamInfoContainer.SetActive(true);

        int num = 0;
        // num counts only heroes the player still owns, so owned heroes are packed to the left and
        // unknown ids leave no gap.
        for (int i = 0; i < info.heroList.Count; i++)
        {
            int heroId = info.heroList[info.heroList.keyList[i]];
            if (DataManager.Instance.data_HeroTeam.mHasHeroList.ContainsKey(heroId))
            {
                SData_Hero hero = DataManager.Instance.data_HeroTeam.mHasHeroList[heroId];

                spriteForm[num].spriteName = GameCommon.GetHeroForm(hero.classLevel);
                spriteForm[num].gameObject.SetActive(true);
                spriteHead[num].spriteName = hero.tableData.HeadResource;

                if (info.mState == CountryBattle_State.Death) //死亡中
                {                   
                    GameObject deadflag = null;
                    // A marker is made on first need for a position and parented under that
                    // position's form sprite.
                    if (hasDeadList.ContainsKey(num))
                        deadflag = hasDeadList[num];
                    else
                    {
                        deadflag = Instantiate(copyLabel) as GameObject;
                        UILabel tempLabel = deadflag.GetComponent<UILabel>();
                        tempLabel.text = LanguageManager.GetValue("Nation.War_Death");
                        Common.AddChildToGameObject(spriteForm[num].gameObject, deadflag);
                        hasDeadList.Add(num, deadflag);
                    }

                    deadflag.SetActive(true);
                    spriteHead[num].color = Color.gray; 
                }
                else
                {                   
                    spriteHead[num].color = Color.white;
                }
                num++;
            }
        }
        // Form sprites beyond the last owned hero are hidden.
        for (int i = num; i < spriteForm.Length; i++)
        {
            spriteForm[i].gameObject.SetActive(false);
        }

 

        // While dead, the relive button takes the place of the dissolve button. The dissolve
        // button is greyed out and stops taking clicks during battle.
        if (info.mState == CountryBattle_State.Death)//死亡中
        {
            UpdateReliveTime(); 
            labelRelive.transform.parent.gameObject.SetActive(true);
            labelDestroy.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            labelRelive.transform.parent.gameObject.SetActive(false);
            labelDestroy.transform.parent.gameObject.SetActive(true);
            if (info.mState == CountryBattle_State.Battle)
            {
                labelDestroy.transform.parent.GetComponent<UISprite>().spriteName = "com_BT_01_Disable";
                labelDestroy.transform.parent.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                labelDestroy.transform.parent.GetComponent<UISprite>().spriteName = "com_BT_05_Up";
                labelDestroy.transform.parent.GetComponent<BoxCollider>().enabled = true;
            }
        }

        // The state label changes only for Move, Battle and Wait; for Death it is set by
        // UpdateReliveTime above.
        if (info.mState == CountryBattle_State.Move)
        {
            labelState.text = LanguageManager.GetValue("Nation.War_TeamWalking");
        }
        if (info.mState == CountryBattle_State.Battle)
        {
            labelState.text = LanguageManager.GetValue("Nation.War_TeamBattleing");
        }
        if (info.mState == CountryBattle_State.Wait)
        {
            labelState.text = LanguageManager.GetValue("Nation.War_TeamWaiting");
        }
    }

    #region 解散
    void OnClickDestroy()
    {
        // Teams that are fighting or dead can't be dissolved; the actual request goes out only
        // from the OK button of the confirm dialog.
        if (info.mState == CountryBattle_State.Battle || info.mState == CountryBattle_State.Death)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("CountryBattle.ArmyDissolve_Error1"));
            return;
        }
        SecondConfirmData.ButtonData buttonData = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, LanguageManager.GetValue("Common.Button_OK"), 0, ConfirmDestroy);
        SecondConfirmData.ButtonData buttonData2 = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, LanguageManager.GetValue("Common.Button_Cancel"), 0, null);
        buttonData2.SetButtonSprite("com_BT_05_Up", "com_BT_05_Up", "com_BT_05_Up", "com_BT_05_Up");
        SecondConfirmData scData = new SecondConfirmData(LanguageManager.GetValue("Common.BagFull_Title"), LanguageManager.GetValue("Nation.War_Txt"), buttonData, buttonData2);  
        UIManager.Instance.OpenSecondConfirmWindow(scData);
    }

    void ConfirmDestroy(object[] arg)
    {
        // The state is checked again because it can change while the dialog is open.
        if (info.mState == CountryBattle_State.Battle || info.mState == CountryBattle_State.Death)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("CountryBattle.ArmyDissolve_Error1"));
            return;
        }
        QHUICtr_CountryBattle.Instance.RequestDestroyTeam(info.id);
    }
    #endregion

    #region 复活
    void OnClickRelive()
    {
        if (info.mState != CountryBattle_State.Death)
            return;

        // Config row 4 is the revive item id. Row 3 is a formula that turns the remaining
        // cooldown, passed as "sumSec", into an item count, rounded down.
        int itemId = int.Parse(TableManager.Instance.TableCountryBattleConfig.GetElement(4).Config); //获得复活道具id

        AlleFen.Formula.FormulaStringFx costMoneyFM = new AlleFen.Formula.FormulaStringFx(TableManager.Instance.TableCountryBattleConfig.GetElement(3).Config);


        int time = info.GetReliveCd(); //复活cd时间

        Dictionary<string, float> _costValues = new Dictionary<string, float>();
        _costValues.Add("sumSec", time);
        int costValue = Mathf.FloorToInt(costMoneyFM.GetData(_costValues));
        // If the bag holds enough items, the player confirms using them; otherwise config row 5
        // gives a VIP money price from the same cooldown.
        if (costValue <= DataManager.Instance.data_itemBag.GetNormalItemNum(itemId))
        {
            SecondConfirmData.ButtonData buttonData = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, LanguageManager.GetValue("Common.Button_OK"), 0, ConfrimReliveUseItem);
            SecondConfirmData.ButtonData buttonData2 = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, LanguageManager.GetValue("Common.Button_Cancel"), 0, null);
            buttonData2.SetButtonSprite("com_BT_05_Up", "com_BT_05_Up", "com_BT_05_Up", "com_BT_05_Up");
            SecondConfirmData scData = new SecondConfirmData(LanguageManager.GetValue("Common.BagFull_Title"), LanguageManager.GetValue("Nation.War_Prompt"), buttonData, buttonData2);
            UIManager.Instance.OpenSecondConfirmWindow(scData);
        }
        else
        {
            costMoneyFM = new AlleFen.Formula.FormulaStringFx(TableManager.Instance.TableCountryBattleConfig.GetElement(5).Config);          
            int costMoney = Mathf.FloorToInt(costMoneyFM.GetData(_costValues));

            SecondConfirmData.ButtonData buttonData = new SecondConfirmData.ButtonData(RESOURCE_TYPE.VIPMONEY, string.Empty, costMoney, ConfirmRelive, costMoney);
            // Minutes are shown rounded up by adding one, e.g. 125 s shows 3. The price is
            // attached to the button, and ConfirmRelive reads it back as arg[0].
            SecondConfirmData scData = new SecondConfirmData(LanguageManager.GetValue("Common.BagFull_Title"), string.Format(LanguageManager.GetValue("Nation.War_Prompt1"), time / 60 + 1, costMoney), buttonData);
            UIManager.Instance.OpenSecondConfirmWindow(scData);
        }
    }

    void ConfirmRelive(object[] arg)
    {
        // The team is looked up again by slot index, so a team that was dissolved or revived
        // meanwhile is not paid for. A missing team returns without a prompt.
        if (DataManager.Instance.data_CountryBattle.myTeamList.ContainsKey(index))
        {
            CountryBattle_TeamInfo team = DataManager.Instance.data_CountryBattle.myTeamList[index];
            if (team.mState != CountryBattle_State.Death)
            {
                UIManager.Instance.PushPrompt(LanguageManager.GetValue("Nation.War_LifePrompt"));
                return;
            }
        }
        else
            return;
        int cost = (int)arg[0];
        // The balance is checked again at confirm time, since it may have changed while the dialog
        // was open.
        if (cost > DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.VIPMONEY))
        {
            GameCommon.PushPromptResourceNotEnough(RESOURCE_TYPE.VIPMONEY);
            return;
        }
        QHUICtr_CountryBattle.Instance.RequestClearCd(info.id);
    }

    void ConfrimReliveUseItem(object[] arg)
    {
        // Same checks as ConfirmRelive, but the item count is not checked again here.
        if (DataManager.Instance.data_CountryBattle.myTeamList.ContainsKey(index))
        {
            CountryBattle_TeamInfo team = DataManager.Instance.data_CountryBattle.myTeamList[index];
            if (team.mState != CountryBattle_State.Death)
            {
                UIManager.Instance.PushPrompt(LanguageManager.GetValue("Nation.War_LifePrompt"));
                return;
            }
        }
        else
            return;
        QHUICtr_CountryBattle.Instance.RequestClearCd(info.id);
    }
    #endregion

    #region 创建
    void OnClickCreate()
    {
        // A slot that already has a team, or is still level-locked, ignores the click.
        if (DataManager.Instance.data_CountryBattle.myTeamList.ContainsKey(index))
            return;

        int limitLevel = int.Parse(TableManager.Instance.TableCountryBattleConfig.GetElement(1).Config.Split(',')[index - 1]);
        if (limitLevel > DataManager.Instance.data_player.level)
            return;

        // The slot index is handed over only if the create window actually opened.
        if (UIManager.Instance.OpenUIWindow(UITYPE.CountryBattleCreate))
        {
            QHUI_CountryBattle_CreateTeam script = UIManager.Instance.GetWindowScript<QHUI_CountryBattle_CreateTeam>(UITYPE.CountryBattleCreate);
            script.SetData(index);
        }
    }
    #endregion

    protected void UpdateReliveTime()
    {
        string s = string.Empty;
        // Seconds are split into zero-padded minutes and seconds after a red colour prefix, e.g.
        // 125 gives "02:05"; padding never shortens, so 6000 gives "100:00".
        int min = info.reliveCd / 60;

        s = Common.ColorToUITextString(Color.red);
        s += min.ToString().PadLeft(2, '0');
        s += ":";
        s += (info.reliveCd % 60).ToString().PadLeft(2, '0');      
        labelState.text = s;
    }
}
