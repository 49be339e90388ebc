using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Arena helpers: the saved defence line-ups and the conversions of a line-up (slot to hero id)
/// into the lists the requests carry.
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
