/*
 * Holds the client-side state of the country battle and updates it from Sm_CountryWar replies,
 * with one Set...Action method per kind of reply. Most handlers pass data.armies to SetArmies.
 * SetArmies adds or updates teams by armyId, removes dismissed ones, and turns millisecond
 * countdowns into server-clock times. SetCities adds or updates cities in the same way.
 * SetSyncAction is the full sync: it empties cities, teams and relive deadlines before refilling
 * them, while the other handlers merge into what is held. Relive deadlines sit in reliveTimes
 * until UpdateTeamReliveCd turns them into seconds left on each team. Shop replies go through
 * SetMarket, and in-battle replies feed cityInBattleInfo and raise EventManager events.
 */
using System;
using System.Collections.Generic;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// The country battle: the player's country and teams, the cities of the map, the city battle
/// being watched, the battle shop and the kill and occupation rewards. Filled by
/// QHUICtr_CountryBattle from the Sm_CountryWar replies.
/// </summary>
public class SData_CountryBattle
{
    public bool isMatching;
    public CountryType myCountry = CountryType.WEI;
    public int countryBattleServerId;
    public bool isEnterWithLeague;
    /// <summary>
    /// Stays WEI until a reply with battleOver set arrives; SetInBattleCityInfoAction then
    /// overwrites it.
    /// </summary>
    public Sm_CountryWar_City_Info_In_Battle_Member_Page.Country battleWinCountry = Sm_CountryWar_City_Info_In_Battle_Member_Page.Country.WEI;
    public QHDictionary<int, CountryBattle_TeamInfo> myTeamList = new QHDictionary<int, CountryBattle_TeamInfo>();
    public QHDictionary<int, CountryBattle_CityInfo> cityList = new QHDictionary<int, CountryBattle_CityInfo>();
    public SData_InBattleCityInfo cityInBattleInfo = new SData_InBattleCityInfo();
    /// <summary>
    /// Null until the shop has been synced.
    /// </summary>
    public SData_CountryWar_Market marketInfo;
    /// <summary>
    /// The battle report being played back.
    /// </summary>
    public Sm_CountryWar_City_Info_In_Battle_Message reportMsgData;
    /// <summary>
    /// Starts as an empty message, so the reward handlers can assign rewardsInfo or cityRewards
    /// before any full sync has arrived.
    /// </summary>
    public Sm_CountryWar_Self_Base_Info selfBaseInfo = new Sm_CountryWar_Self_Base_Info();

    /// <summary>
    /// Server-clock time at which each dead team revives, keyed by army id. SetArmies adds an entry
    /// only for teams in the Death state and removes it for any other state or a dismissal.
    /// </summary>
    private QHDictionary<int, DateTime> reliveTimes = new QHDictionary<int, DateTime>();

    /// <summary>
    /// Returns null for an unknown id; SetArmies relies on this to decide when to create a team.
    /// </summary>
    public CountryBattle_TeamInfo GetTeamInfo(int id)
    {
        return myTeamList.ContainsKey(id) ? myTeamList[id] : null;
    }

    public CountryBattle_CityInfo GetCityInfo(int id)
    {
        return cityList.ContainsKey(id) ? cityList[id] : null;
    }

    public void SetSyncAction(Sm_CountryWar data)
    {
        // The wire number is cast straight to CountryType, with no range check.
        myCountry = (CountryType)data.belongToCountry;
        countryBattleServerId = data.countryWarSimpleId;
        isEnterWithLeague = data.followConsortia;
        // A reply without selfBaseInfo keeps the one already held.
        if (data.selfBaseInfo != null)
        {
            selfBaseInfo = data.selfBaseInfo;
        }
        // Emptied before refilling, so cities missing from a full sync disappear. Merging handlers
        // such as SetCitiesAction leave unlisted cities untouched.
        cityList.Clear();
        SetCities(data.cities);
        myTeamList.Clear();
        // Cleared together with the teams so that no deadline outlives its team; SetArmies refills
        // it for the teams that are dead.
        reliveTimes.Clear();
        SetArmies(data.armies);
    }

    public void SetCitiesAction(Sm_CountryWar data)
    {
        SetCities(data.cities);
    }

    public void SetTeamInfo(Sm_CountryWar data)
    {
        SetArmies(data.armies);
    }

    public void SetEidtorTeamAction(Sm_CountryWar data)
    {
        SetArmies(data.armies);
    }

    public void SetDismissedArmyAction(Sm_CountryWar data)
    {
        // Removed by id before the merge, even if the dismissed army is not among data.armies.
        myTeamList.Remove(data.dismissedArmyId);
        reliveTimes.Remove(data.dismissedArmyId);
        SetArmies(data.armies);
    }

    public void SetMarchAction(Sm_CountryWar data)
    {
        SetArmies(data.armies);
    }

    public void SetArrive(Sm_CountryWar data)
    {
        SetArmies(data.armies);
    }

    public void SetClearDeadCDAction(Sm_CountryWar data)
    {
        SetArmies(data.armies);
    }

    public void SetBreakThroughAction(Sm_CountryWar data)
    {
        SetArmies(data.armies);
    }

    public void SetRetireAction(Sm_CountryWar data)
    {
        SetArmies(data.armies);
    }

    public void SetInBattleCityInfoAction(Sm_CountryWar data)
    {
        // The refresh event below fires even when the reply carries no city info.
        if (data.cityInBattleInfo != null)
        {
            cityInBattleInfo.SetData(data.cityInBattleInfo);
        }
        EventManager.DoRefreshInBattleCityInfo();
        if (data.battleOver)
        {
            // Stored before the fight-over event is raised, so its listeners read the new winner.
            battleWinCountry = data.battleWinCountry;
            EventManager.DoCountryBattleFightOver();
        }
    }

    public void SetMemberPageAction(Sm_CountryWar data)
    {
        for (int i = 0; i < data.memberPages.Count; i++)
        {
            // Each side's page replaces the earlier page of that side, and one refresh event is
            // raised per page.
            cityInBattleInfo.SetMemberPage(data.memberPages[i]);
            EventManager.DoRefreshPageCountryWar(data.memberPages[i].memberSide);
        }
    }

    public void SetUpdateChatMsgsAction(Sm_CountryWar data)
    {
        // Messages are keyed by msgId, so a repeated message overwrites the copy already held. The
        // event receives the whole dictionary, not just the new messages.
        cityInBattleInfo.AddMsgs(data.msgs);
        EventManager.DoUpdateCountryBattleChatMsgs(cityInBattleInfo.msgs);
    }

    public void SetSyncGoodsAction(Sm_CountryWar data)
    {
        // A full sync replaces the goods list wholesale.
        SetMarket(data.marketInfo, true);
    }

    public void SetRefreshGoodsAction(Sm_CountryWar data)
    {
        SetMarket(data.marketInfo, true);
    }

    /// <summary>
    /// Goods already held are updated in place, so a shop keeping one of them sees its new state.
    /// </summary>
    public void SetPointExchangeAction(Sm_CountryWar data)
    {
        // With no shop held yet, the goods are taken whole; otherwise they are merged by idx in
        // SetMarket.
        SetMarket(data.marketInfo, marketInfo == null);
    }

    public void SetKillOccupiedAction(Sm_CountryWar data)
    {
        if (data.selfBaseInfo != null)
        {
            // The whole selfBaseInfo is taken first; rewardsInfo and cityRewards sent alongside it
            // then override its fields. The award event fires in every case.
            selfBaseInfo = data.selfBaseInfo;
        }
        if (data.rewardsInfo != null)
        {
            selfBaseInfo.rewardsInfo = data.rewardsInfo;
        }
        if (data.cityRewards != null)
        {
            selfBaseInfo.cityRewards = data.cityRewards;
        }
        EventManager.DoCountryBattleAward();
    }

    /// <summary>
    /// The reward taken is marked as got, unless the reply brings the whole reward list.
    /// </summary>
    public void SetGetRewardAction(Sm_CountryWar data)
    {
        if (data.rewardsInfo != null)
        {
            selfBaseInfo.rewardsInfo = data.rewardsInfo;
            // A full list is taken as it is, so nothing is marked by hand.
            return;
        }
        if (selfBaseInfo.rewardsInfo == null)
        {
            // With no list held there is nothing to mark, and the reply is dropped.
            return;
        }
        List<Sm_CountryWar_KillPlayerAndOccupiedCity> rewards = selfBaseInfo.rewardsInfo.rewardsInfo;
        for (int i = 0; i < rewards.Count; i++)
        {
            // Both id and type must match; every entry that matches is marked.
            if (rewards[i].rewardsId == data.rewardsId && rewards[i].rewardsType == data.rewardsType)
            {
                rewards[i].get = true;
            }
        }
    }

    public void SetCityRewardAction(Sm_CountryWar data)
    {
        if (data.cityRewards != null)
        {
            selfBaseInfo.cityRewards = data.cityRewards;
        }
    }

    /// <summary>
    /// Counts the relive time of dead teams down to the server clock.
    /// </summary>
    public void UpdateTeamReliveCd()
    {
        DateTime now = TimeUtils.GetServerDateTime();
        for (int i = 0; i < reliveTimes.keyList.Count; i++)
        {
            int id = reliveTimes.keyList[i];
            if (myTeamList.ContainsKey(id))
            {
                // For example, a deadline of 10:00:05.3 with now at 10:00:02 leaves 3.3 s, which
                // rounds up to 4. Past deadlines clamp to 0. A deadline whose team is gone is
                // skipped but kept.
                myTeamList[id].reliveCd = Math.Max((int)Math.Ceiling((reliveTimes[id] - now).TotalSeconds), 0);
            }
        }
    }

    private void SetCities(List<Sm_CountryWar_City> cities)
    {
        for (int i = 0; i < cities.Count; i++)
        {
            Sm_CountryWar_City city = cities[i];
            CountryBattle_CityInfo info = GetCityInfo(city.id);
            // A city is created the first time it is seen and is never removed here.
            if (info == null)
            {
                info = new CountryBattle_CityInfo();
                info.id = city.id;
                cityList.Add(city.id, info);
            }
            info.country = (CountryType)city.occupiersCountry;
            // the wire's IN_PEACE (1) and IN_BATTLE (2) are Normal and Dead: a city in battle, no way through it, a
            // retreat's or a break-through's start
            info.mState = (CityState)city.status;
        }
    }

    /// <summary>
    /// Cd values are milliseconds left. A dismissed army leaves the team list.
    /// </summary>
    private void SetArmies(List<Sm_CountryWar_Army> armies)
    {
        // Taken once, so every army in the reply counts from the same moment.
        DateTime now = TimeUtils.GetServerDateTime();
        for (int i = 0; i < armies.Count; i++)
        {
            Sm_CountryWar_Army army = armies[i];
            // A dismissed army is dropped from both maps and is not added back.
            if (army.status == Sm_CountryWar_Army.ArmyStatus.DISMISED)
            {
                myTeamList.Remove(army.armyId);
                reliveTimes.Remove(army.armyId);
                continue;
            }
            CountryBattle_TeamInfo info = GetTeamInfo(army.armyId);
            if (info == null)
            {
                info = new CountryBattle_TeamInfo();
                info.id = army.armyId;
                myTeamList.Add(army.armyId, info);
            }
            info.mState = GetTeamState(army.status);
            // Rebuilt from scratch and keyed by slot, so heroes that were moved out do not linger.
            info.heroList.Clear();
            for (int j = 0; j < army.heroAndLocs.Count; j++)
            {
                info.heroList[army.heroAndLocs[j].loc] = army.heroAndLocs[j].heroId;
            }
            info.stayCityId = army.inCityId;
            info.finalCityId = army.finalCityId;
            // The route fields change only while a route is sent; otherwise the earlier start,
            // target and arrive values stay as they were.
            if (army.onTheWayStatus != null)
            {
                info.startCityId = army.onTheWayStatus.startCityId;
                info.targetCityId = army.onTheWayStatus.nextCityId;
                // A finalCityId of 0 falls back to the route's end city.
                if (army.finalCityId == 0)
                {
                    info.finalCityId = army.onTheWayStatus.endCityId;
                }
                // For example, arriveNextCityCd 4500 gives an arrive time 4.5 s after now.
                info.arriveTime = now.AddMilliseconds(army.onTheWayStatus.arriveNextCityCd);
            }
            if (info.mState == CountryBattle_State.Death)
            {
                reliveTimes[army.armyId] = now.AddMilliseconds(army.deadCd);
                // For example, deadCd 2500 gives a deadline 2.5 s ahead and a reliveCd of
                // ceil(2.5) = 3.
                info.reliveCd = Math.Max((int)Math.Ceiling(army.deadCd / 1000.0), 0);
            }
            else
            {
                reliveTimes.Remove(army.armyId);
                info.reliveCd = 0;
            }
        }
    }

    private void SetMarket(Sm_CountryWar_Market data, bool replaceGoods)
    {
        if (data == null)
        {
            // A reply without a shop leaves marketInfo as it is, which may still be null.
            return;
        }
        if (marketInfo == null)
        {
            marketInfo = new SData_CountryWar_Market();
        }
        // The header fields are always copied, whatever replaceGoods is.
        marketInfo.goodBzId = data.goodBzId;
        marketInfo.hasRefreshTimes = data.hasRefreshTimes;
        marketInfo.lastRefreshTime = data.lastRefreshTime;
        if (replaceGoods)
        {
            marketInfo.countryWarGoods.Clear();
            // The reply's own goods objects are held, not copies of them.
            marketInfo.countryWarGoods.AddRange(data.goods);
            return;
        }
        for (int i = 0; i < data.goods.Count; i++)
        {
            Sm_CountryWar_Goods goods = data.goods[i];
            // Goods are matched by idx. A held item that the reply leaves out stays in the list
            // unchanged.
            Sm_CountryWar_Goods held = marketInfo.countryWarGoods.Find(g => g.idx == goods.idx);
            if (held == null)
            {
                marketInfo.countryWarGoods.Add(goods);
                continue;
            }
            held.id = goods.id;
            held.count = goods.count;
            held.status = goods.status;
        }
    }

    private static CountryBattle_State GetTeamState(Sm_CountryWar_Army.ArmyStatus status)
    {
        switch (status)
        {
            case Sm_CountryWar_Army.ArmyStatus.IN_IDLE:
                return CountryBattle_State.Wait;
            case Sm_CountryWar_Army.ArmyStatus.ON_THE_WAY:
                return CountryBattle_State.Move;
            case Sm_CountryWar_Army.ArmyStatus.IN_BATTLE:
                return CountryBattle_State.Battle;
            case Sm_CountryWar_Army.ArmyStatus.DEAD:
                return CountryBattle_State.Death;
        }
        // Any status not listed, DISMISED included, maps to None; SetArmies filters DISMISED out
        // before it gets here.
        return CountryBattle_State.None;
    }
}
