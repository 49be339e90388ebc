using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Arena and officer rank helpers: the arena's requests and what its replies and the officer
/// ranks' replies lead to (the hero choice against an opponent, the battles, a playback, the
/// windows they open), the saved defence line-ups and the conversions of a line-up (slot to hero
/// id) into the lists the requests carry.
/// </summary>
public class QHUICtr_Pvp
{
    private static QHUICtr_Pvp _instance = null;
    public static QHUICtr_Pvp Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new QHUICtr_Pvp();
            }
            return _instance;
        }
    }

    public const string officerHeroListKey = "officerHeroList";

    /// <summary>
    /// Stars of the last arena battle, for the result window.
    /// </summary>
    public int StarCount;

    public UnityEngine.Coroutine OpenPvp(params object[] args)
    {
        UIManager.Instance.OpenUIWindow(UITYPE.PvpNew, SHOW_EFFECT.NONE);
        return null;
    }

    public UnityEngine.Coroutine OpenOfficerUp(params object[] args)
    {
        UIManager.Instance.OpenUIWindow(UITYPE.PvpOfficerUp, SHOW_EFFECT.NONE);
        return null;
    }

    public UnityEngine.Coroutine OpenOfficerLoseUp(params object[] args)
    {
        UIManager.Instance.OpenUIWindow(UITYPE.PvpOfficerUp, SHOW_EFFECT.NONE);
        return null;
    }

    public static void Request(Cm_Pvp.Action action, byte[] id)
    {
        NCMPvp m = new NCMPvp();
        m.msg.action = action;
        m.msg.bePlunderId = id;
        m.msg.recordId = id;
        GameClient.Instance.SendMessage(m);
    }

    /// <summary>
    /// An arena reply, once its data is kept: an opponent's defenders open the hero choice against
    /// them, a fight's or a record's script is played, a stored defence closes the hero choice, the
    /// ranking opens; the arena window and its shop show what changed.
    /// </summary>
    public void OnPvp(Sm_Pvp msg)
    {
        if (msg.resultCode != 0)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Pvp.Main_Refused_Prompt"));
            return;
        }
        switch (msg.action)
        {
            case Sm_Pvp.Action.RSEP_PLUNDER:
                if (UIManager.Instance.OpenUIWindow(UITYPE.PVE_SELECTHERO))
                {
                    UIManager.Instance.GetWindowScript<QHUI_Pve_SelectHero>(UITYPE.PVE_SELECTHERO).SetPvpData(msg.enemyInfo.enemyId, Cm_Pvp.BattleType.BT_CHALLENGE, msg.enemyInfo);
                }
                break;
            case Sm_Pvp.Action.RSEP_GO_TO_BATTLE_2:
                SceneManager.Instance.StartPVP(RuntimeCommon.GetStringByBuffer(msg.battleData.battleScript), PvpAutoFightType.Normal);
                break;
            case Sm_Pvp.Action.RSEP_BATTLE_PLAY_BACK:
                SceneManager.Instance.StartPVP(RuntimeCommon.GetStringByBuffer(msg.battleData.battleScript), PvpAutoFightType.Report);
                break;
            case Sm_Pvp.Action.RSEP_STOREDEFEND:
                UIManager.Instance.CloseUIWindow(UITYPE.PVE_SELECTHERO);
                break;
            case Sm_Pvp.Action.RSEP_SYNC_RANK_INFO:
                UIManager.Instance.OpenUIWindow(UITYPE.PvpRank, SHOW_EFFECT.NONE);
                break;
        }
        if (UIManager.Instance.IsOpen(UITYPE.PVP))
        {
            UIManager.Instance.GetWindowScript<QHUI_Pvp>(UITYPE.PVP).Refresh();
        }
        if (UIManager.Instance.IsOpen(UITYPE.PVPSHOP))
        {
            UIManager.Instance.GetWindowScript<QHUI_PvpShop>(UITYPE.PVPSHOP).Refresh();
        }
    }

    public static void RequestOfficer(Cm_MilitaryRank.Action action)
    {
        NCMMilitaryRank m = new NCMMilitaryRank();
        m.msg.action = action;
        GameClient.Instance.SendMessage(m);
    }

    /// <summary>
    /// An officer rank reply, once its data is kept: the officer window opens or shows it, a match
    /// plays its battle, the ranking or the shop opens (which shows its goods again), a salary is
    /// toasted, a stored line-up closes the hero choice.
    /// </summary>
    public void OnMilitaryRank(Sm_MilitaryRank msg)
    {
        switch (msg.action)
        {
            case Sm_MilitaryRank.Action.RESP_STOREDEFEND:
                UIManager.Instance.CloseUIWindow(UITYPE.PVE_SELECTHERO);
                break;
            case Sm_MilitaryRank.Action.RESP_MATCH:
                UIManager.Instance.CloseUIWindow(UITYPE.PVE_SELECTHERO);
                SceneManager.Instance.StartPost(RuntimeCommon.GetStringByBuffer(msg.battleScript));
                break;
            case Sm_MilitaryRank.Action.RESP_RANK_LIST:
                UIManager.Instance.OpenUIWindow(UITYPE.PvpOfficerRank, SHOW_EFFECT.NONE);
                break;
            case Sm_MilitaryRank.Action.RSEP_SYNC_GOODS:
                UIManager.Instance.OpenUIWindow(UITYPE.PvpOfficerShop, SHOW_EFFECT.NONE);
                break;
        }
        if (UIManager.Instance.IsOpen(UITYPE.PvpOfficerShop) && msg.marketInfo != null)
        {
            UIManager.Instance.GetWindowScript<QHUI_Pvp_officerShop>(UITYPE.PvpOfficerShop).Refresh();
        }
        if (UIManager.Instance.IsOpen(UITYPE.PvpOfficerUp))
        {
            QHUI_Pvp_OfficerUp officer = UIManager.Instance.GetWindowScript<QHUI_Pvp_OfficerUp>(UITYPE.PvpOfficerUp);
            officer.Refresh();
            if (msg.showDif != null)
            {
                officer.ShowToaster(msg.showDif);
            }
        }
        else if (msg.action == Sm_MilitaryRank.Action.RESP_SYNC)
        {
            UIManager.Instance.OpenUIWindow(UITYPE.PvpOfficerUp, SHOW_EFFECT.NONE);
        }
    }

    public static QHDictionary<int, int> GetHeroList()
    {
        return PlayerPrefManager.GetDicListValue_KIntVInt(PlayerPrefManager.pvpDefendHeroList);
    }

    public static QHDictionary<int, int> GetOfficerHeroList()
    {
        return PlayerPrefManager.GetDicListValue_KIntVInt(officerHeroListKey);
    }

    public static List<Sm_Pvp_HeroIdAndLoc> GetHeroIdAndLocList(QHDictionary<int, int> heroList)
    {
        List<Sm_Pvp_HeroIdAndLoc> list = new List<Sm_Pvp_HeroIdAndLoc>();
        for (int i = 0; i < heroList.keyList.Count; i++)
        {
            Sm_Pvp_HeroIdAndLoc info = new Sm_Pvp_HeroIdAndLoc();
            info.idx = heroList.keyList[i];
            info.id = heroList[heroList.keyList[i]];
            list.Add(info);
        }
        return list;
    }

    public static List<Sm_MilitaryRank_HeroIdAndLoc> GetOfficerHeroIdAndLocList(QHDictionary<int, int> heroList)
    {
        List<Sm_MilitaryRank_HeroIdAndLoc> list = new List<Sm_MilitaryRank_HeroIdAndLoc>();
        for (int i = 0; i < heroList.keyList.Count; i++)
        {
            Sm_MilitaryRank_HeroIdAndLoc info = new Sm_MilitaryRank_HeroIdAndLoc();
            info.idx = heroList.keyList[i];
            info.id = heroList[heroList.keyList[i]];
            list.Add(info);
        }
        return list;
    }

    public static List<Kingdom_Hero_And_Loc> GetHeroIdAndKingdomLocList(QHDictionary<int, int> heroList)
    {
        List<Kingdom_Hero_And_Loc> list = new List<Kingdom_Hero_And_Loc>();
        for (int i = 0; i < heroList.keyList.Count; i++)
        {
            Kingdom_Hero_And_Loc info = new Kingdom_Hero_And_Loc();
            info.loc = heroList.keyList[i];
            info.heroId = heroList[heroList.keyList[i]];
            list.Add(info);
        }
        return list;
    }
}
