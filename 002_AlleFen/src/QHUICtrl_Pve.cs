/*
 * Sends campaign requests and answers chapter and stage questions from the PVE chapter and stage
 * tables, combined with the chapters the player holds in DataManager. Every request starts from
 * NewMessage with an action and a stage id, and gets extra fields after that. Chapter lists are
 * rebuilt and sorted on each call, so navigation follows the current tables and player data.
 * Difficulty comes only from whether ParentChapterID is positive. Replies change state here only
 * for RSEP_SYNC and RSEP_BEGIN_PVE with a zero result code.
 */
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Campaign requests and chapter navigation; an accepted BEGIN_PVE starts the stage's battle. A
/// chapter whose table row names a parent chapter is an elite chapter; stage ids carry their chapter
/// in the thousands (stage 101005 is in chapter 101).
/// </summary>
public class QHUICtrl_Pve
{
    private static QHUICtrl_Pve _instance = null;
    public static QHUICtrl_Pve Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new QHUICtrl_Pve();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Holds an instance type and a difficulty, set together through SetParamData. They default to
    /// Normal and CommonLevel.
    /// </summary>
    public class ParamData
    {
        public InstanceType instanceType = InstanceType.Normal;
        public HardType hardType = HardType.CommonLevel;

        public void SetParamData(InstanceType instanceType, HardType hardType)
        {
            this.instanceType = instanceType;
            this.hardType = hardType;
        }
    }

    public ParamData paramData = new ParamData();
    public bool isInitialize;
    public int SkipStageId;

    public void OnSMMsg(GTCPMessage message)
    {
        NSMPve msg = message as NSMPve;
        // A sync reply only marks the campaign ready; its chapter data is not read here.
        if (msg != null && msg.msg.resultCode == 0 && msg.msg.action == Sm_Pve.Action.RSEP_SYNC)
        {
            isInitialize = true;
        }
        if (msg != null && msg.msg.resultCode == 0 && msg.msg.action == Sm_Pve.Action.RSEP_BEGIN_PVE)
        {
            // The battle starts with the stage id from the reply, not the one that was requested.
            SceneManager.Instance.StartBattle(msg.msg.currentStageId);
        }
    }

    private NCM_Pve NewMessage(Cm_Pve.Action action, int stageId)
    {
        NCM_Pve msg = new NCM_Pve();
        msg.msg.action = action;
        msg.msg.stageId = stageId;
        return msg;
    }

    public void GotoBattle(int stageId, QHDictionary<int, int> heroList)
    {
        NCM_Pve msg = NewMessage(Cm_Pve.Action.BEGIN_PVE, stageId);
        // Sends the dictionary's values, not its keys, in key-list order. Example: {1: 305, 2:
        // 112} sends hero ids [305, 112]. An empty dictionary sends a request with no heroes.
        for (int i = 0; i < heroList.keyList.Count; i++)
        {
            msg.msg.heroIds.Add(heroList[heroList.keyList[i]]);
        }
        GameClient.Instance.SendMessage(msg);
    }

    public void EndBattle(int stageId, int dieHeroCount, bool win)
    {
        NCM_Pve msg = NewMessage(Cm_Pve.Action.END_PVE, stageId);
        msg.msg.pveResult = win;
        msg.msg.heroDieNum = dieHeroCount;
        GameClient.Instance.SendMessage(msg);
    }

    public void MopUpOne(int stageId)
    {
        GameClient.Instance.SendMessage(NewMessage(Cm_Pve.Action.MOPUP_ONETIME_PVE, stageId));
    }

    public void MopUpTen(int stageId)
    {
        GameClient.Instance.SendMessage(NewMessage(Cm_Pve.Action.MOPUP_TENTIMES_PVE, stageId));
    }

    public void BuyRestTimes(int stageId)
    {
        GameClient.Instance.SendMessage(NewMessage(Cm_Pve.Action.RESET_ATTACK_TIMES, stageId));
    }

    public void GetRewards(int chapterId, int boxIdx)
    {
        // Chapter rewards are not tied to a stage, so stage id 0 goes out with the chapter and box
        // index.
        NCM_Pve msg = NewMessage(Cm_Pve.Action.GET_REWARDS, 0);
        msg.msg.chapterId = chapterId;
        msg.msg.rewardsIdx = boxIdx;
        GameClient.Instance.SendMessage(msg);
    }

    public static int ConvertToChapterID(int stageId)
    {
        // Integer division drops the last three digits, so 101005 gives 101. Any stage id below
        // 1000 gives chapter 0.
        return stageId / 1000;
    }

    private static HardType GetHardType(QH_Data_PVEChapter chapter)
    {
        // Example: a row with ParentChapterID 101 is elite; a row with 0 or a negative value is
        // common.
        return chapter.ParentChapterID > 0 ? HardType.EliteLevel : HardType.CommonLevel;
    }

    public static HardType GetHardTypeByStageId(int stageId)
    {
        QH_Data_PVEChapter chapter = TableManager.Instance.TablePVEChapter.GetElement(ConvertToChapterID(stageId));
        return chapter == null ? HardType.None : GetHardType(chapter);
    }

    /// <summary>
    /// Elite chapters open once the player holds one, or has gone past the parent of the first.
    /// </summary>
    public static bool EliteLevelIsOpen()
    {
        int firstElite = Instance.FirstChapterId(HardType.EliteLevel);
        // 0 means the table has no elite chapter, so elite never opens.
        if (firstElite == 0)
        {
            return false;
        }
        if (Instance.OpenedChapters(HardType.EliteLevel).Count > 0)
        {
            return true;
        }
        // Example: the first elite chapter is 201 with parent 101. A newest common chapter of 102
        // opens elite, while 101 itself does not. With no common chapter held, LastChapterId falls
        // back to the table's first common chapter.
        int parent = TableManager.Instance.TablePVEChapter.GetElement(firstElite).ParentChapterID;
        return Instance.LastChapterId(HardType.CommonLevel) > parent;
    }

    /// <summary>
    /// Table chapters of one difficulty in ascending id order.
    /// </summary>
    private List<int> TableChapters(HardType hardType)
    {
        List<int> ids = new List<int>();
        // The key order of Datas is not relied on; the sort below gives ascending ids.
        QHDictionary<int, QH_Data_PVEChapter> datas = TableManager.Instance.TablePVEChapter.Datas();
        for (int i = 0; i < datas.keyList.Count; i++)
        {
            if (GetHardType(datas[datas.keyList[i]]) == hardType)
            {
                ids.Add(datas.keyList[i]);
            }
        }
        ids.Sort();
        return ids;
    }

    private List<int> OpenedChapters(HardType hardType)
    {
        List<int> ids = new List<int>();
        QHList<int> keys = DataManager.Instance.sData_Pve.ChapterMap.keyList;
        for (int i = 0; i < keys.Count; i++)
        {
            // Chapters the player holds but the table lacks are skipped, so they count for neither
            // difficulty.
            QH_Data_PVEChapter chapter = TableManager.Instance.TablePVEChapter.GetElement(keys[i]);
            if (chapter != null && GetHardType(chapter) == hardType)
            {
                ids.Add(keys[i]);
            }
        }
        ids.Sort();
        return ids;
    }

    public int FirstChapterId(HardType hardType)
    {
        List<int> ids = TableChapters(hardType);
        return ids.Count > 0 ? ids[0] : 0;
    }

    public int TableLastChapterId(HardType hardType)
    {
        List<int> ids = TableChapters(hardType);
        return ids.Count > 0 ? ids[ids.Count - 1] : 0;
    }

    /// <summary>
    /// The newest chapter the player has opened, or the first of the table before any.
    /// </summary>
    public int LastChapterId(HardType hardType)
    {
        List<int> ids = OpenedChapters(hardType);
        return ids.Count > 0 ? ids[ids.Count - 1] : FirstChapterId(hardType);
    }

    public int NextChapterId(int chapterId, HardType hardType)
    {
        List<int> ids = TableChapters(hardType);
        for (int i = 0; i < ids.Count; i++)
        {
            // Returns the first id above chapterId, which need not itself be in the list. With
            // none above, the input comes back, so Next stays put at the last chapter. Example:
            // with ids [101, 102, 103], 101 gives 102 and 103 gives 103.
            if (ids[i] > chapterId)
            {
                return ids[i];
            }
        }
        return chapterId;
    }

    public int PreChapterId(int chapterId, HardType hardType)
    {
        List<int> ids = TableChapters(hardType);
        // Walks down to the nearest lower id; at the first chapter the input is returned
        // unchanged.
        for (int i = ids.Count - 1; i >= 0; i--)
        {
            if (ids[i] < chapterId)
            {
                return ids[i];
            }
        }
        return chapterId;
    }

    /// <summary>
    /// The highest stage opened in the newest opened chapter, or the first stage of that chapter
    /// when the player holds none of it yet.
    /// </summary>
    public int WillOpenStageId(HardType hardType)
    {
        int chapterId = LastChapterId(hardType);
        int stageId = 0;
        if (DataManager.Instance.sData_Pve.ChapterMap.ContainsKey(chapterId))
        {
            QHList<int> stages = DataManager.Instance.sData_Pve.ChapterMap[chapterId].StageMap.keyList;
            // Every stage key is scanned for the highest id rather than taking the last key.
            for (int i = 0; i < stages.Count; i++)
            {
                if (stages[i] > stageId)
                {
                    stageId = stages[i];
                }
            }
        }
        // Also reached when the chapter is not held, for example when LastChapterId fell back to
        // the table's first chapter. A chapter with no stage rows leaves 0.
        if (stageId == 0)
        {
            List<QH_Data_PVEStage> list = StageLisOfChapter(chapterId);
            if (list.Count > 0)
            {
                stageId = list[0].Id;
            }
        }
        return stageId;
    }

    /// <summary>
    /// Table stages of a chapter in ascending id order.
    /// </summary>
    public List<QH_Data_PVEStage> StageLisOfChapter(int chapterId)
    {
        List<QH_Data_PVEStage> list = new List<QH_Data_PVEStage>();
        QHDictionary<int, QH_Data_PVEStage> datas = TableManager.Instance.TablePVEStage.Datas();
        for (int i = 0; i < datas.keyList.Count; i++)
        {
            // Matches on the thousands part of each stage id, so the whole stage table is scanned
            // on every call.
            if (ConvertToChapterID(datas.keyList[i]) == chapterId)
            {
                list.Add(datas[datas.keyList[i]]);
            }
        }
        list.Sort(delegate (QH_Data_PVEStage a, QH_Data_PVEStage b) { return a.Id.CompareTo(b.Id); });
        return list;
    }
}
