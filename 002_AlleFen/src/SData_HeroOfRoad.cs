using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Hero road chapters by chapter id and the goods the last fight dropped.
/// </summary>
public class SData_HeroOfRoad
{
    public QHDictionary<int, Sm_HeroOfRoad_ChapterInfo> chapterInfoDics = new QHDictionary<int, Sm_HeroOfRoad_ChapterInfo>();
    public List<Sm_HeroOfRoad_GiveGoods> dropRewardsList = new List<Sm_HeroOfRoad_GiveGoods>();

    public void SetData(Sm_HeroOfRoad data)
    {
        if (data.action == Sm_HeroOfRoad.Action.RESP_SYNC_ALL)
        {
            chapterInfoDics.Clear();
        }
        for (int i = 0; i < data.chapterInfo1.Count; i++)
        {
            chapterInfoDics[data.chapterInfo1[i].chapterId] = data.chapterInfo1[i];
        }
        if (data.action == Sm_HeroOfRoad.Action.RESP_SEND_FIGHT_RESULT || data.action == Sm_HeroOfRoad.Action.RESP_GET_RESULT)
        {
            dropRewardsList = new List<Sm_HeroOfRoad_GiveGoods>(data.chapterGiveGoods);
        }
    }

    /// <summary>
    /// True while an open chapter still has fights left today; Normal, Extra and TreasureHunter
    /// count fights used, the others fights left.
    /// </summary>
    public bool ShowMark()
    {
        int level = DataManager.Instance.data_player.level;
        for (int i = 0; i < chapterInfoDics.keyList.Count; i++)
        {
            int id = chapterInfoDics.keyList[i];
            QH_Data_HeroOfRoad_Content content = TableManager.Instance.TableHeroOfRoad_Content.GetElement(id);
            if (content == null || level < content.LevelLimit)
            {
                continue;
            }
            HeroOfRoadType type = (HeroOfRoadType)content.Type;
            int used = chapterInfoDics[id].chapterFightTime;
            int left = type == HeroOfRoadType.Normal || type == HeroOfRoadType.Extra || type == HeroOfRoadType.TreasureHunter ? content.FightTimes - used : used;
            if (left > 0)
            {
                return true;
            }
        }
        return false;
    }
}
