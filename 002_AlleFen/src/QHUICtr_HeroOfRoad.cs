/*
 * Holds the hero road chapter child id, hard level and star count in a lazily created singleton.
 * The open methods only open windows and return null to fit a coroutine-returning signature.
 * RequestEndBattle packs a fight result into one message and sends it. Saved line-ups are
 * slot-to-hero dictionaries stored through PlayerPrefManager, one per funcId.
 * GetFindTreasureHeroInfos turns such a dictionary into message entries.
 */
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Hero road: the chapter being fought, the line-up saved per chapter and the fight result request.
/// </summary>
public class QHUICtr_HeroOfRoad
{
    private static QHUICtr_HeroOfRoad _instance = null;
    public static QHUICtr_HeroOfRoad Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new QHUICtr_HeroOfRoad();
            }
            return _instance;
        }
    }

    public int curChapterChildId;
    public int curHardLevel;
    public int StarCount;

    public UnityEngine.Coroutine OpenHeroOfRoad(params object[] args)
    {
        UIManager.Instance.OpenUIWindow(UITYPE.HEROOFROAD, SHOW_EFFECT.NONE);
        return null;
    }

    public UnityEngine.Coroutine OpenHeroOfRoad_MysteriousCave(params object[] args)
    {
        UIManager.Instance.OpenUIWindow(UITYPE.HEROOFROAD, SHOW_EFFECT.NONE);
        // Opens the hero road window first, then the cave window.
        UIManager.Instance.OpenUIWindow(UITYPE.MysteriousCave, SHOW_EFFECT.NONE);
        return null;
    }

    public void RequestEndBattle(int chapterChildId, int hardLevel, int fightResult)
    {
        NCMHeroOfRoad msg = new NCMHeroOfRoad();
        msg.msg.action = Cm_HeroOfRoad.Action.SEND_FIGHT_RESULT;
        msg.msg.chapterChildId = chapterChildId;
        msg.msg.hardLevel = hardLevel;
        msg.msg.fightResult = fightResult;
        GameClient.Instance.SendMessage(msg);
    }

    private static string HeroListKey(int funcId)
    {
        // Each funcId has its own entry: funcId 3 gives "HeroOfRoadHeroList3".
        return "HeroOfRoadHeroList" + funcId;
    }

    public static QHDictionary<int, int> GetHeroList(int funcId)
    {
        return PlayerPrefManager.GetDicListValue_KIntVInt(HeroListKey(funcId));
    }

    public static void SaveHeroList(int funcId, QHDictionary<int, int> heroList)
    {
        PlayerPrefManager.SetDicListValue_KIntVInt(HeroListKey(funcId), heroList);
    }

    public static void InitHeroList(int funcId)
    {
        // Overwrites the saved line-up with an empty dictionary, which clears it.
        SaveHeroList(funcId, new QHDictionary<int, int>());
    }

    public static List<Cm_Grab_myHeroInfo> GetFindTreasureHeroInfos(QHDictionary<int, int> heroList)
    {
        List<Cm_Grab_myHeroInfo> list = new List<Cm_Grab_myHeroInfo>();
        // Walks keyList in its stored order, adding one entry per slot: idx is the slot key and
        // heroId is that slot's value.
        for (int i = 0; i < heroList.keyList.Count; i++)
        {
            Cm_Grab_myHeroInfo info = new Cm_Grab_myHeroInfo();
            info.idx = heroList.keyList[i];
            info.heroId = heroList[heroList.keyList[i]];
            list.Add(info);
        }
        return list;
    }
}
