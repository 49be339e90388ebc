/*
 * The main title-battle panel: it shows the player's title, score, best streak and free challenge
 * count, fills a fixed set of top-rank portraits, and has buttons for matching, ranking, shop,
 * rules, salary and buying extra attempts. Refresh, also run from OnStart, caches the shared
 * military-rank data and redraws through InitUIData. Most buttons only open another window or send
 * a request through GGameMsgProcess. Results come back in through public methods such as
 * ShowToaster, RefreshPlundeTxt and GetOfficerSalary. Buying attempts takes two steps: OnAddClick
 * opens a confirm window, and its button calls OnAddClickRe, which checks limits and funds before
 * sending the request.
 */
using soldaNia.mProject.gameServer.protos;
using System;
using System.Collections.Generic;
using UnityEngine;

public class QHUI_Pvp_OfficerUp : UIBase
{
    public GameObject item;
    public QH_Grid grid;
    public UILabel labelTitle;

    public UILabel surplusValue;        //剩余免费挑战次数
    public UILabel labelSurplus;        //挑战次数

    public UILabel labelWin;            //最高连胜数量
    public UILabel winValue;
    public UILabel labelScore;          //上次赛季积分
    public UILabel scoreValue;
    public UILabel labelOfficer;        //可挑战官职数量和上限
    public UILabel officerValue;

    public GameObject toaster;          //Toaster物体

    public GameObject[] items;          //topitem显示角色形象的数组

    public GameObject button;
    public GameObject buttonMark;

    private SData_MilitaryRank sdata;
    #region function
    public override void OnEnable()
    {
        // Slides the panel in from the right over 0.4 seconds each time it is enabled.
        // base.OnEnable is not called.
        TweenManager.PositionInRight(gameObject, 0.4f, null);
    }
    public override void OnStart()
    {
        Refresh();
        base.OnStart();
    }
    public override void Refresh()
    {
        // The data object is fetched once and reused, so later redraws show whatever values
        // DataManager holds in that same object.
        if(sdata == null)
        {
            sdata = DataManager.Instance.data_MilitaryRank;
        }
        
        labelTitle.text = LanguageManager.GetValue("Official.Title");
        InitUIData();

        base.Refresh();
    }
    #endregion

    protected void InitUIData()
    {
        List<Sm_MilitaryRankList> rankList = sdata.rankList;
        List<Sm_MilitaryRank_PlayerInfo> rankInfo = sdata.rankInfo;
        Sm_MilitaryRank_PlayerInfo myInfo = sdata.myInfo;

        string myOfficerStr = string.Empty;
        int myOfficerInt = myInfo.militaryRank;
        if (myOfficerInt == 0)
        {
            myOfficerStr = "无";
        }
        else
        {
            myOfficerStr = LanguageManager.GetValue(TableManager.Instance.TableCountryBattlePost.GetElement(myInfo.militaryRank).PostName);
        }
        // isMoney true puts the salary button into its collected state.
        GetOfficerSalary(sdata.isMoney);

        labelOfficer.text = LanguageManager.GetValue("PVP.OfficialPost_MinePost");
        officerValue.text = myOfficerStr;
        labelScore.text = LanguageManager.GetValue("PVP.OfficialPost_MyIntegral");
        scoreValue.text = myInfo.score.ToString();
        labelWin.text = LanguageManager.GetValue("PVP.OfficialPost_HighVictory");
        // Uses the same cap as the ranking window: streaks above 20 show "MAX".
        if (myInfo.maxWinTimes > 20)
        {
            winValue.text = "MAX";
        }
        else
        {
            winValue.text = myInfo.maxWinTimes.ToString();
        }
        labelSurplus.text = LanguageManager.GetValue("PVP.OfficialPost_Times");
        surplusValue.text = sdata.freeTime.ToString();

        List<GameObject> gol = Common.GetCanUseItemList(grid.gameObject);
        // Slot i shows rankList[i]. Slots past the end of the list, or every slot when rankList is
        // null, get an empty name, title 0 and the empty-slot sprite. The empty name makes
        // QHUI_Pvp_PlayerOfficerItem skip its title lookup.
        for (int i = 0; i < items.Length; i++)
        {
            QHUI_Pvp_PlayerOfficerItem playerOfficerItem = items[i].GetComponent<QHUI_Pvp_PlayerOfficerItem>();
            items[i].gameObject.name = string.Format("Item{0:D4}", i);
            string name = string.Empty;
            int officer = 0;
            int head = 0;
            string headSprite = "com_Gezi_001_Kong";
            if (rankList != null)
            {
                if (i < sdata.rankList.Count)
                {
                    name = CommonVariable.GetStringByBuffer(rankList[i].name);
                    officer = rankList[i].militaryRank;
                    head = rankList[i].iconId;
                    headSprite = GameCommon.GetPlayerHeadById(rankList[i].iconId);
                }
                else
                {
                    headSprite = "com_Gezi_001_Kong";
                }
            }
            playerOfficerItem.SetUIData(name, officer, headSprite);
        }
    }
    #region UI
    public void OnCloseClick()
    {
        // Plays the slide tween backwards and closes the window only when it finishes, through
        // Onfinish.
        TweenPosition curTweenPotION = GetComponent<TweenPosition>();
        curTweenPotION.PlayReverse();
        EventDelegate ed = new EventDelegate(this, "Onfinish");
        curTweenPotION.onFinished.Add(ed);
    }
    public void Onfinish()
    {
        if (GetComponent<TweenPosition>())
        {
            Destroy(GetComponent<TweenPosition>());
        }
        if (GetComponent<TweenScale>())
        {
            Destroy(GetComponent<TweenScale>());
        }
        UIManager.Instance.CloseUIWindow(UITYPE.PvpOfficerUp);
    }
    public void OnStartMatchClick()
    {
        // With no free attempts left, a fixed prompt is shown and hero selection is not opened.
        if(sdata.freeTime <= 0)
        {
            UIManager.Instance.PushPrompt("免费次数为零");
            return;
        }
        // The hero window's script is used only when opening succeeded and the window reports
        // itself open. It is then set up for a title match.
        if (UIManager.Instance.OpenUIWindow(UITYPE.PVE_SELECTHERO, SHOW_EFFECT.NONE) && UIManager.Instance.IsOpen(UITYPE.PVE_SELECTHERO))
        {
            QHUI_Pve_SelectHero selectHero = UIManager.Instance.GetWindowScript<QHUI_Pve_SelectHero>(UITYPE.PVE_SELECTHERO);
            selectHero.SetOfficerDataMach();
        }
    }
    public void OnOfficerDetailClick()
    {
        UIManager.Instance.OpenUIWindow(UITYPE.PvpOfficerTetail, SHOW_EFFECT.NONE);
    }
    public void OnOfficerRankClick()
    {
        // Only sends the request. The ranking window is opened from elsewhere when the response
        // arrives.
        GGameMsgProcess.Instance.RequestOfficerRank();
    }
    public void OnOperationClick()
    {
        if (UIManager.Instance.OpenUIWindow(UITYPE.PVE_SELECTHERO, SHOW_EFFECT.NONE) && UIManager.Instance.IsOpen(UITYPE.PVE_SELECTHERO))
        {
            QHUI_Pve_SelectHero selectHero = UIManager.Instance.GetWindowScript<QHUI_Pve_SelectHero>(UITYPE.PVE_SELECTHERO);
            selectHero.SetOfficerData();
        }
    }
    public void OnOfficerStoreClick()
    {
        GGameMsgProcess.Instance.RequestGetMilitaryRank_Goods();
    }
    public void OnAddClick()
    {
        // This first check is against the configured maximum from
        // QH_Table_PVPConfig_CountryBattlePost_Util. HasEnuphVipMoney later checks against
        // sdata.vipBuyTime.
        if(sdata.hasBuytime >= QH_Table_PVPConfig_CountryBattlePost_Util.GetMaxBuyTimes())
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Pvp.Main_FullFrequency_Prompt"));
            return;
        }
        int vipmoney = sdata.vipBuyCost;
        // Attempts left to buy, shown in the prompt with the price. For example, vipBuyTime 5 and
        // hasBuytime 2 give 3.
        int canbuy = sdata.vipBuyTime - sdata.hasBuytime;
        string prompt = string.Format(LanguageManager.GetValue("Pvp.FrequencyBuy_BuyFrenquency_Txt"), vipmoney, canbuy);
        // The confirm button is priced in VIPMONEY at vipBuyCost and calls OnAddClickRe when
        // pressed.
        SecondConfirmData.ButtonData button1 = new SecondConfirmData.ButtonData(RESOURCE_TYPE.VIPMONEY, string.Empty, vipmoney, OnAddClickRe, vipmoney);
        SecondConfirmData data = new SecondConfirmData(LanguageManager.GetValue("Common.BagFull_Title"), prompt, button1);
        UIManager.Instance.OpenSecondConfirmWindow(data, SHOW_EFFECT.NONE);
    }
    public void OnRuleClick()
    {
        if(UIManager.Instance.OpenUIWindow(UITYPE.CommonRule, SHOW_EFFECT.NONE))
        {
            QHUI_CommonRule rule = UIManager.Instance.GetWindowScript<QHUI_CommonRule>(UITYPE.CommonRule);
            string value = LanguageManager.GetValue("PVP.OfficialPost_Rule_Txt");
            rule.SetUIData(value);
        }
    }
    public void OnGetSalary()
    {
        GGameMsgProcess.Instance.RequestGetOfficerSalary();
    }
    #endregion
    #region other
    public void OnAddClickRe(params object[] objs)
    {
        // Checks again at confirm time, so the request is sent only when purchases remain and the
        // VIPMONEY balance covers vipBuyCost.
        if(!HasEnuphVipMoney())
        {
            return;
        }
        GGameMsgProcess.Instance.RequestOfficerAddBuy();
    }
    public void ShowToaster(Sm_MilitaryRank_Show_Dif sdata)
    {
        QHUI_ToasterManager toasterCC = toaster.GetComponent<QHUI_ToasterManager>();
        // Each reward entry becomes its own green toast holding a one-item list of (itemId,
        // count).
        for (int i = 0; i < sdata.resource.Count; i++)
        {
            AlleFen.QHList<Int2> idList = new AlleFen.QHList<Int2>();
            Int2 id = new Int2(sdata.resource[i].itemId, sdata.resource[i].count);
            idList.Add(id);
            toasterCC.SetLabelColor(Color.green);
            toasterCC.AddGetItemToster(idList);
        }
    }
    public void ShowBuySec()
    {
        QHUI_ToasterManager toasterCC = toaster.GetComponent<QHUI_ToasterManager>();
    }
    public void RefreshPlundeTxt(int time)
    {
        // Only the label changes. sdata.freeTime is left as it is, and OnStartMatchClick still
        // checks that value.
        surplusValue.text = time.ToString();
    }
    public bool HasEnuphVipMoney()
    {
        // When vipBuyTime is used up, the recharge prompt for that case is shown instead of the
        // funds check.
        if(sdata.vipBuyTime <= sdata.hasBuytime)
        {
            GameCommon.RechargeVip_NotEnoughTimes(sdata.hasBuytime);
            return false;
        }
        if (DataManager.Instance.data_playerResource.GetResourceNum((int)RESOURCE_TYPE.VIPMONEY) < sdata.vipBuyCost)
        {
            GameCommon.PushPromptResourceNotEnough((int)RESOURCE_TYPE.VIPMONEY);
            return false;
        }
        return true;
    }
    public void GetOfficerSalary(bool isGet)
    {
        // Collected: scaling and the click message are turned off so the button stops responding,
        // the sprite switches to the alternate name and the mark is hidden. Otherwise all of this
        // is restored.
        if (isGet)
        {
            button.GetComponent<UIButtonScale>().enabled = false;
            button.GetComponent<UIButtonMessage>().enabled = false;
            button.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "BT_GuoZhan_11-1";
            buttonMark.SetActive(false);
        }
        else
        {
            button.GetComponent<UIButtonScale>().enabled = true;
            button.GetComponent<UIButtonMessage>().enabled = true;
            button.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "BT_GuoZhan_11";
            buttonMark.SetActive(true);
        }
    }
    public override void OnDisable()
    {
        // Clears the toaster. base.OnDisable is not called.
        toaster.GetComponent<QHUI_ToasterManager>().Clear();
    }

    #endregion
}
