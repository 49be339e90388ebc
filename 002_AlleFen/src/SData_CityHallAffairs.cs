/*
 * Keeps the city hall affairs state from the server in two parts: affairs info (counters,
 * achievements and questions by id) and rewards info (a reward list). Both Set methods take the
 * same message type, but each copies only its own part, so either can refresh alone. CanGetCount
 * and CompleteAllGet combine the reward list with the current achievement count.
 */
using UnityEngine;
using AlleFen;
using soldaNia.mProject.gameServer.protos;
using System;
using System.Collections.Generic;

public class SData_CityHallAffairs
{
    // 政务信息
    public SData_CityHallAffairsInfo affairsInfo = new SData_CityHallAffairsInfo();
    
    // 奖励信息
    public SData_CityHallAffairsRewardsInfo rewardsInfo = new SData_CityHallAffairsRewardsInfo();

    // 提示时间
    public DateTime nextTime = DateTime.MinValue;
    

    public SData_CityHallAffairs()
    {

    }

    public void SetAffairsInfo(Sm_NewCityHallAffairs data)
    {
        affairsInfo.SetData(data.affairsInfo);
    }

    public void SetRewardsInfo(Sm_NewCityHallAffairs data)
    {
        rewardsInfo.SetData(data.rewardsInfo);
    }

    /// <summary>
    /// Counts unclaimed rewards that are already reachable: with needs of 10, 20 and 30,
    /// curAchievements 25 and none claimed, it returns 2.
    /// </summary>
    public int CanGetCount()
    {
        int result = 0;
        for (int i = 0; i < rewardsInfo.rewardList.Count; i++)
        {
            Sm_NewCityHallAffairsRewards rwd = rewardsInfo.rewardList[i];
            if (rwd.hasGet == true)
                continue;

            if (rwd.needAchievements <= affairsInfo.curAchievements)
                result++;
        }

        return result;
    }

    /// <summary>
    /// Returns true only when every reward is claimed, so an empty list also gives true.
    /// </summary>
    public bool CompleteAllGet()
    {
        bool result = true;

        for (int i = 0; i < rewardsInfo.rewardList.Count; i++)
        {
            Sm_NewCityHallAffairsRewards rwd = rewardsInfo.rewardList[i];
            if (rwd.hasGet == true)
                continue;

            result = false;
        }
        
        return result;
    }

}

public class SData_CityHallAffairsInfo
{
    public  int freeTimes;
    public  long nextRefreshTime;
    public  int remainAnswerTimes;
    public  int curAchievements;
    public  int oldAchievements;
    public  int hasRefreshQuestionTimes;

    public QHDictionary<int, Sm_NewCityHallAffairsQuestion> questionList = new QHDictionary<int, Sm_NewCityHallAffairsQuestion>();

    public SData_CityHallAffairsInfo()
    {

    }
    public void SetData(Sm_NewCityHallAffairsInfo data)
    {
        freeTimes = data.freeTimes;
        nextRefreshTime = data.nextRefreshTime;
        remainAnswerTimes = data.remainAnswerTimes;
        curAchievements = data.curAchievements;
        // oldAchievements is not filled here.
        hasRefreshQuestionTimes = data.hasRefreshQuestionTimes;

        // Clearing first makes the dictionary mirror the latest message.
        questionList.Clear();
        for (int i = 0; i < data.questionLis.Count; i++)
        {
            Sm_NewCityHallAffairsQuestion qst = data.questionLis[i];
            questionList.Add(qst.questionId , qst);
        }
    }

    public bool CanAnswer()
    {
        // Any nonzero count, including a negative one, allows answering.
        return !(remainAnswerTimes == 0);
    }
}

public class SData_CityHallAffairsRewardsInfo
{
    public int hasRefreshRewardsTimes;

    public List<Sm_NewCityHallAffairsRewards> rewardList = new List<Sm_NewCityHallAffairsRewards>();

    public SData_CityHallAffairsRewardsInfo()
    {

    }
    public void SetData(Sm_NewCityHallAffairsRewardsInfo data)
    {
        hasRefreshRewardsTimes = data.hasRefreshRewardsTimes;

        // Rebuilt in server order; the list holds the message entries themselves.
        rewardList.Clear();
        for (int i = 0; i < data.rewardLis.Count; i++)
        {
            Sm_NewCityHallAffairsRewards rwd = data.rewardLis[i];
            rewardList.Add(rwd);
        }
    }
}
