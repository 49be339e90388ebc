/*
 * Builds campaign progress from Sm_Pve messages. SetData merges the chapters a message carries
 * into ChapterMap and keeps CurrentStageId unless the new id is 0. It takes the star result only
 * from an end-of-fight answer, and rebuilds PveRewards in sequence order whenever rewards arrive.
 * OpenNewChapter is reset on every call, so it reflects only the latest message.
 */
using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// Campaign progress: chapters by id, the current stage and the outcome of the last fight.
/// </summary>
public class SData_Pve
{
    public QHDictionary<int, SData_Pve_Chapter> ChapterMap = new QHDictionary<int, SData_Pve_Chapter>();
    public int CurrentStageId;
    public bool OpenNewChapter = false;
    public int PveSuccessStarLevel;
    public List<SData_Pve_OnePveRewards> PveRewards = new List<SData_Pve_OnePveRewards>();

    /// <summary>
    /// Chapters in the message replace those held; a chapter not held before, after the first
    /// sync, is a newly opened one.
    /// </summary>
    public void SetData(Sm_Pve data)
    {
        OpenNewChapter = false;
        for (int i = 0; i < data.chapterLis.Count; i++)
        {
            Sm_Pve_Chapter chapterData = data.chapterLis[i];
            // The Count check skips the first sync, when every chapter is unknown. For example,
            // holding chapters 1 and 2 and receiving 3 sets the flag, while receiving 2 again does
            // not.
            if (ChapterMap.Count > 0 && !ChapterMap.ContainsKey(chapterData.id))
            {
                OpenNewChapter = true;
            }
            // Each chapter in the message is built anew and not merged, so stages missing from the
            // message drop out of that chapter.
            SData_Pve_Chapter chapter = new SData_Pve_Chapter();
            chapter.Id = chapterData.id;
            chapter.SumStarLevl = chapterData.sumStarLevl;
            chapter.StarLevelGetRewards = new List<int>(chapterData.starLevelGetRewards);
            for (int j = 0; j < chapterData.stageLis.Count; j++)
            {
                SData_Pve_Stage stage = new SData_Pve_Stage();
                stage.Id = chapterData.stageLis[j].id;
                stage.MaxStarLevel = chapterData.stageLis[j].maxStarLevel;
                stage.AttackTimes = chapterData.stageLis[j].attackTimes;
                stage.ResetTimes = chapterData.stageLis[j].resetTimes;
                chapter.StageMap[stage.Id] = stage;
            }
            ChapterMap[chapter.Id] = chapter;
        }
        if (data.currentStageId != 0)
        {
            CurrentStageId = data.currentStageId;
        }
        if (data.action == Sm_Pve.Action.RSEP_END_PVE)
        {
            PveSuccessStarLevel = data.pveSuccessStarLevel;
        }
        // A message without rewards keeps the last list.
        if (data.pveRewards.Count > 0)
        {
            // The copy is sorted rather than the message's list. Sorting by sequence puts rewards
            // sent with sequences 2, 1 in the order 1, 2.
            List<Sm_Pve_OnePveRewards> rewards = new List<Sm_Pve_OnePveRewards>(data.pveRewards);
            rewards.Sort((a, b) => a.sequence.CompareTo(b.sequence));
            PveRewards.Clear();
            for (int i = 0; i < rewards.Count; i++)
            {
                SData_Pve_OnePveRewards one = new SData_Pve_OnePveRewards();
                for (int j = 0; j < rewards[i].idAndCountLis.Count; j++)
                {
                    SData_Pve_IdAndCount item = new SData_Pve_IdAndCount();
                    item.ItemId = rewards[i].idAndCountLis[j].itemId;
                    item.Count = rewards[i].idAndCountLis[j].count;
                    one.IdAndCountLis.Add(item);
                }
                PveRewards.Add(one);
            }
        }
    }
}
