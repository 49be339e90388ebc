/*
 * Client-side controller for the country battle feature: a single shared instance turns outgoing
 * player actions into NCMCountryBattle messages and routes incoming NSMCountryBattle replies into
 * the shared data_CountryBattle store. OnSMMsg branches on the reply's action code, hands the
 * payload to a matching setter on the store, and for some actions also raises an EventManager
 * event, opens or closes a UI window, or changes the scene. Each Request method builds one
 * message, fills only the fields its action needs, and sends it through GameClient. Several flows
 * come in two steps: a check request whose reply gates a follow-up call on the scene component.
 * Static helpers read config tables for market prices, team icons and NPC names, and wrap text in
 * a per-country color tag.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using AlleFen;

using UnityEngine;
using soldaNia.mProject.gameServer.protos;

public class QHUICtr_CountryBattle
{
    /// <summary>
    /// Backing field for the lazily created singleton; stays null until Instance is first read.
    /// </summary>
    private static QHUICtr_CountryBattle _instance = null;
    /// <summary>
    /// Creates the controller on first access and returns that same object afterwards, so every
    /// caller shares one instance.
    /// </summary>
    public static QHUICtr_CountryBattle Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new QHUICtr_CountryBattle();
            }
            return _instance;
        }
    }


    /// <summary>
    /// Entry point for server replies. It casts the message to NSMCountryBattle and acts only when
    /// resultCode is 0, so a reply with any other code is silently ignored here.
    /// </summary>
    public void OnSMMsg(GTCPMessage message)
    {
        NSMCountryBattle msg = message as NSMCountryBattle;
        if (msg.msg.resultCode == 0)
        {
            //匹配成功，设置当前匹配状态
            if (msg.msg.action == Sm_CountryWar.Action.RESP_IN_MATCHING_DAY)
            {
                // This test is a separate if rather than part of the else-if chain below, so a
                // matching-day reply is checked against the chain too; because the action codes
                // differ, no chain branch matches it.
                DataManager.Instance.data_CountryBattle.isMatching = msg.msg.matchingDay;
            }

            if (msg.msg.action == Sm_CountryWar.Action.RESP_SYNC)
            {
                // The full sync is stored before the scene change is requested, and the target
                // scene id is read from the local config key on each sync.
                DataManager.Instance.data_CountryBattle.SetSyncAction(msg.msg);
                SceneManager.Instance.ChangeScene(LocalGameConfig.GetIntValue("CountryBattle.SceneID"));
            }
            else if (msg.msg.action == Sm_CountryWar.Action.RESP_SYNC_CITY_INFO_IN_BATTLE_MEMBER_PAGE)
            {
                DataManager.Instance.data_CountryBattle.SetMemberPageAction(msg.msg);
            }
            else if (msg.msg.action == Sm_CountryWar.Action.RESP_SYNC_CITY_INFO_IN_BATTLE_INFO)
            {
                // The city's battle panel shows the battle and, once it is over, its result.
                UIManager.Instance.OpenUIWindow(UITYPE.CountryBattle_Fight, SHOW_EFFECT.NONE);
                DataManager.Instance.data_CountryBattle.SetInBattleCityInfoAction(msg.msg);
            }
            else if (msg.msg.action == Sm_CountryWar.Action.RESP_CHAT)
            {
                DataManager.Instance.data_CountryBattle.SetUpdateChatMsgsAction(msg.msg);
            }
            else if (msg.msg.action == Sm_CountryWar.Action.RESP_SYNC_GOODS)
            {
                DataManager.Instance.data_CountryBattle.SetSyncGoodsAction(msg.msg);
                // Each shop reply raises its own event after updating the data: the full goods
                // sync, a point exchange and a goods refresh each signal the shop differently.
                EventManager.DoShowCountryBattleShop();
            }
            else if (msg.msg.action == Sm_CountryWar.Action.RESP_POINTEXCHANGE)
            {
                DataManager.Instance.data_CountryBattle.SetPointExchangeAction(msg.msg);
                EventManager.DoCountryBattleShop_Update();
            }
            else if (msg.msg.action == Sm_CountryWar.Action.RESP_REFRESH_GOODS)
            {
                DataManager.Instance.data_CountryBattle.SetRefreshGoodsAction(msg.msg);
                EventManager.DoCountryBattleShop();
            }
            else if (msg.msg.action == Sm_CountryWar.Action.RESP_SYNC_CITIES_SATUS)
            {
                DataManager.Instance.data_CountryBattle.SetCitiesAction(msg.msg);
            }
            else if (msg.msg.action == Sm_CountryWar.Action.RESP_EDITORIAL_ARMY)
            {
                DataManager.Instance.data_CountryBattle.SetEidtorTeamAction(msg.msg);
            }
            else if (msg.msg.action == Sm_CountryWar.Action.RESP_DISMISSED_ARMY)
            {
                if (msg.msg.resultCode == 0)
                {
                    DataManager.Instance.data_CountryBattle.SetDismissedArmyAction(msg.msg);
                }
            }
            else if (msg.msg.action == Sm_CountryWar.Action.RESP_MARCH)
            {
                DataManager.Instance.data_CountryBattle.SetMarchAction(msg.msg);
            }
            else if (msg.msg.action == Sm_CountryWar.Action.RESP_ARRIVE)
            {
                DataManager.Instance.data_CountryBattle.SetArrive(msg.msg);
            }
            else if (msg.msg.action == Sm_CountryWar.Action.RESP_CLEAR_DEADCD)
            {
                DataManager.Instance.data_CountryBattle.SetClearDeadCDAction(msg.msg);
            }
            else if (msg.msg.action == Sm_CountryWar.Action.RESP_BREAKTHROUGH)
            {
                DataManager.Instance.data_CountryBattle.SetBreakThroughAction(msg.msg);
            }
            else if (msg.msg.action == Sm_CountryWar.Action.RESP_RETIRE)
            {
                // The retire data is applied first; the prompt below depends on resultCode, which
                // this outer branch has already required to be 0.
                DataManager.Instance.data_CountryBattle.SetRetireAction(msg.msg);
                if (msg.msg.resultCode != 0)
                {
                    UIManager.Instance.PushPrompt(LanguageManager.GetValue("CountryBattle_RetreatFail"));
                }
            }
            else if (msg.msg.action == Sm_CountryWar.Action.RESP_SYNC_ARMIES)
            {
                DataManager.Instance.data_CountryBattle.SetTeamInfo(msg.msg);
            }
            else if (msg.msg.action == Sm_CountryWar.Action.RESP_CHECK_CAN_BREAKTHROUGH)
            {
                // checkRs is the server's verdict on the earlier CHECK_CAN_BREAKTHROUGH request.
                // On 0 the scene component starts the breakthrough in Dark mode toward checkCityId
                // and the fight panel closes; other codes show a prompt, and any value not listed
                // does nothing.
                if (msg.msg.checkRs == 0)
                {
                    (SceneManager.Instance.sceneAIObject.GetComponent(typeof(SceneCountryBattle)) as SceneCountryBattle).DartOrRetreat(msg.msg.checkCityId,BattleMode.Dark);
                    UIManager.Instance.CloseUIWindow(UITYPE.CountryBattle_Fight); //关闭战斗面板
                }
                else if (msg.msg.checkRs == -10)
                {

                    // The prompt text is formatted with the two fields of the Int2 parsed from
                    // entry 22 of the country battle config table.
                    Int2 award = ConfigLoaderUtils.Parse<Int2, Int2>(TableManager.Instance.TableCountryBattleConfig, 22);
                    UIManager.Instance.PushPrompt(string.Format(LanguageManager.GetValue("CountryBattle_Award16"), award.field1, award.field2));

                }
                else if (msg.msg.checkRs == -5)
                {
                    UIManager.Instance.PushPrompt(LanguageManager.GetValue("Nation.War_ArmyNotIn"));
                }

            }
            else if (msg.msg.action == Sm_CountryWar.Action.RESP_CHECK_CAN_RETIRE)
            {
                // Mirrors the breakthrough check for retreat: 0 starts the retreat in Retreat mode
                // on the scene component, -5 and -20 push their own prompts, and other codes are
                // ignored.
                if (msg.msg.checkRs == 0)
                {
                    (SceneManager.Instance.sceneAIObject.GetComponent(typeof(SceneCountryBattle)) as SceneCountryBattle).DartOrRetreat(msg.msg.checkCityId,  BattleMode.Retreat);
                    UIManager.Instance.CloseUIWindow(UITYPE.CountryBattle_Fight); //关闭战斗面板
                }
                else if (msg.msg.checkRs == -5)
                {
                    UIManager.Instance.PushPrompt(LanguageManager.GetValue("Nation.War_ArmyNotIn"));

                }
                else if (msg.msg.checkRs == -20)
                {
                    UIManager.Instance.PushPrompt(LanguageManager.GetValue("CountryBattle_Award20"));

                }
            }
            else if (msg.msg.action == Sm_CountryWar.Action.GET_MASS_REWARD)
            {
                // The stored reward data is updated before the event fires, and the event carries
                // the reply's rewardsId.
                DataManager.Instance.data_CountryBattle.SetGetRewardAction(msg.msg);
                EventManager.DoGetCountryBattleAward(msg.msg.rewardsId);
            }
            else if (msg.msg.action == Sm_CountryWar.Action.RESP_SYNC_CITY_KILL_OCCUPIED_REWARDS)
            {
                DataManager.Instance.data_CountryBattle.SetKillOccupiedAction(msg.msg);
            }
            else if (msg.msg.action == Sm_CountryWar.Action.RESP_GET_CITY_REWARDS)
            {
                DataManager.Instance.data_CountryBattle.SetCityRewardAction(msg.msg);
                EventManager.DoGetCountryArmyAward();

            }
        }
    }

    /// <summary>
    /// First step of a breakthrough; the RESP_CHECK_CAN_BREAKTHROUGH reply decides in OnSMMsg
    /// whether the scene may proceed.
    /// </summary>
    public void RequestCheckBreakThrough(int targetCityId)
    {
        NCMCountryBattle msg = new NCMCountryBattle();
        msg.msg.action = Cm_CountryWar.Action.CHECK_CAN_BREAKTHROUGH;
        msg.msg.targetCityId = targetCityId;
        GameClient.Instance.SendMessage(msg);

    }

    /// <summary>
    /// Sends BREAKTHROUGH with the army list and both cities but leaves finalCityId unset, unlike
    /// RequestDart.
    /// </summary>
    public void RequestBreakThrough(List<int> armyIds, int startCityId, int targetCityId)
    {
        NCMCountryBattle msg = new NCMCountryBattle();
        msg.msg.action = Cm_CountryWar.Action.BREAKTHROUGH;
        msg.msg.armyIds.AddRange(armyIds);
        msg.msg.startCityId = startCityId;
        msg.msg.targetCityId = targetCityId;
        GameClient.Instance.SendMessage(msg);
    }
    /// <summary>
    /// First step of a retreat; the RESP_CHECK_CAN_RETIRE reply is handled in OnSMMsg.
    /// </summary>
    public void RequestCheckGiveUp(int targetCityId)
    {
        NCMCountryBattle msg = new NCMCountryBattle();
        msg.msg.action = Cm_CountryWar.Action.CHECK_CAN_RETIRE;
        msg.msg.targetCityId = targetCityId;
        GameClient.Instance.SendMessage(msg);
    }
    /// <summary>
    /// Sends RETIRE without finalCityId, unlike RequestRetreat, which sets it to the target.
    /// </summary>
    public void RequestGiveUp(List<int> armyIds, int startCityId, int targetCityId)
    {
        NCMCountryBattle msg = new NCMCountryBattle();
        msg.msg.action = Cm_CountryWar.Action.RETIRE;
        msg.msg.armyIds.AddRange(armyIds);
        msg.msg.startCityId = startCityId;
        msg.msg.targetCityId = targetCityId;
        GameClient.Instance.SendMessage(msg);
    }

    /// <summary>
    /// The chat content is sent as raw bytes tagged with the city id; the RESP_CHAT reply goes to
    /// SetUpdateChatMsgsAction.
    /// </summary>
    public void RequestSendChatMsg(byte[] content, int cityId)
    {
        NCMCountryBattle msg = new NCMCountryBattle();
        msg.msg.msgContent = content;
        msg.msg.targetCityId = cityId;
        msg.msg.action = Cm_CountryWar.Action.CHAT;
        GameClient.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Asks for one page of a city's battle members for the given side; the page number is passed
    /// through unchanged.
    /// </summary>
    public void RequestPageMembers(Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide side, int cityId, int pageNum)
    {
        NCMCountryBattle msg = new NCMCountryBattle();
        msg.msg.memberSide = side;
        msg.msg.targetCityId = cityId;
        msg.msg.syncPageNum = pageNum;
        msg.msg.action = Cm_CountryWar.Action.SYNC_CITY_INFO_IN_BATTLE_MEMBER_PAGE;
        GameClient.Instance.SendMessage(msg);
    }

    /// <summary>
    /// The reply to this request opens the city battle panel in OnSMMsg, whatever isOpenCity is set
    /// to.
    /// </summary>
    public void RequestInBattleCityInfo(int curCityId, bool isOpenCity)
    {
        NCMCountryBattle msg = new NCMCountryBattle();
        msg.msg.action = Cm_CountryWar.Action.SYNC_CITY_INFO_IN_BATTLE_INFO;
        msg.msg.targetCityId = curCityId;
        msg.msg.isOpenCity = isOpenCity;
        GameClient.Instance.SendMessage(msg);
    }

    public void RequestRefreshGoods()
    {
        NCMCountryBattle msg = new NCMCountryBattle();
        msg.msg.action = Cm_CountryWar.Action.REFRESH_GOODS;
        GameClient.Instance.SendMessage(msg);
    }

    public void RequestSyncGoods()
    {
        NCMCountryBattle msg = new NCMCountryBattle();
        msg.msg.action = Cm_CountryWar.Action.SYNC_GOODS;
        GameClient.Instance.SendMessage(msg);
    }

    /// <summary>
    /// The goods object from the shop data is sent back as buyGood; the reply triggers a shop
    /// update event.
    /// </summary>
    public void RequestPointExchange(Sm_CountryWar_Goods goods)
    {
        NCMCountryBattle msg = new NCMCountryBattle();
        msg.msg.buyGood = goods;
        msg.msg.action = Cm_CountryWar.Action.POINTEXCHANGE;
        GameClient.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Dismissal needs only the army id; SetDismissedArmyAction applies the reply.
    /// </summary>
    public void RequestDestroyTeam(int id)
    {
        NCMCountryBattle msg = new NCMCountryBattle();
        msg.msg.armyId = id;
        msg.msg.action = Cm_CountryWar.Action.DISMISSED_ARMY;
        GameClient.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Each Int2 maps field1 to the slot location and field2 to the hero id; for example, (2, 1005)
    /// places hero 1005 in slot 2. An empty list still sends the army id with no heroes.
    /// </summary>
    public void RequestCreateTeam(int teamId, QHList<Int2> idAndLoc)
    {
        NCMCountryBattle msg = new NCMCountryBattle();
        msg.msg.armyId = teamId;
        msg.msg.action = Cm_CountryWar.Action.EDITORIAL_ARMY;

        for (int i = 0; i < idAndLoc.Count; ++i)
        {
            Sm_CountryWar_Hero_And_Loc hAdd = new Sm_CountryWar_Hero_And_Loc();
            hAdd.loc = idAndLoc[i].field1;
            hAdd.heroId = idAndLoc[i].field2;
            msg.msg.heroAndLocs.Add(hAdd);
        }
        GameClient.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Carries both the next hop (targetCity) and the end of the route (finalTargetCity), so a
    /// multi-step march can be sent one leg at a time.
    /// </summary>
    public void RequestMarch(int teamId, int startCity, int targetCity,int finalTargetCity)
    {
        NCMCountryBattle msg = new NCMCountryBattle();
        msg.msg.action = Cm_CountryWar.Action.MARCH;
        msg.msg.armyId = teamId;
        msg.msg.startCityId = startCity;
        msg.msg.targetCityId = targetCity;
        msg.msg.finalCityId = finalTargetCity;
        GameClient.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Reports that the army has reached its target; the RESP_ARRIVE reply goes to SetArrive.
    /// </summary>
    public void RequestArrive(int teamId)
    {
        NCMCountryBattle msg = new NCMCountryBattle();
        msg.msg.action = Cm_CountryWar.Action.ARRIVE;
        msg.msg.armyId = teamId;
        GameClient.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Requests clearing the army's death cooldown; the reply is applied by SetClearDeadCDAction.
    /// </summary>
    public void RequestClearCd(int teamId)
    {
        NCMCountryBattle msg = new NCMCountryBattle();
        msg.msg.action = Cm_CountryWar.Action.CLEAR_DEADCD;
        msg.msg.armyId = teamId;
        GameClient.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Builds the same SYNC_ARMIES message as RequestSyncTeamInfo, copying ids one by one from the
    /// QHList.
    /// </summary>
    public void RequestTeamInfo(QHList<int> team)
    {
        NCMCountryBattle msg = new NCMCountryBattle();
        msg.msg.action = Cm_CountryWar.Action.SYNC_ARMIES;
        for (int i = 0; i < team.Count; ++i)
        {
            msg.msg.armyIds.Add(team[i]);
        }
        GameClient.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Same action as RequestBreakThrough, but takes a QHList and also sets finalCityId equal to
    /// the target, so the route ends at that city.
    /// </summary>
    public void RequestDart(QHList<int> team, int start, int target)
    {
        NCMCountryBattle msg = new NCMCountryBattle();
        msg.msg.action = Cm_CountryWar.Action.BREAKTHROUGH;
        for (int i = 0; i < team.Count; ++i)
        {
            msg.msg.armyIds.Add(team[i]);
        }
        msg.msg.startCityId = start;
        msg.msg.targetCityId = target;
        msg.msg.finalCityId = target;

        GameClient.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Retreat counterpart of RequestDart: RETIRE with finalCityId set to the target city.
    /// </summary>
    public void RequestRetreat(QHList<int> team, int start, int target)
    {
        NCMCountryBattle msg = new NCMCountryBattle();
        msg.msg.action = Cm_CountryWar.Action.RETIRE;
        for (int i = 0; i < team.Count; ++i)
        {
            msg.msg.armyIds.Add(team[i]);
        }
        msg.msg.startCityId = start;
        msg.msg.targetCityId = target;
        msg.msg.finalCityId = target;
        GameClient.Instance.SendMessage(msg);
    }

    /// <summary>
    /// The RESP_SYNC_ARMIES reply is applied through SetTeamInfo.
    /// </summary>
    public void RequestSyncTeamInfo(QHList<int> team)
    {
        NCMCountryBattle msg = new NCMCountryBattle();
        msg.msg.action = Cm_CountryWar.Action.SYNC_ARMIES;
        for (int i = 0; i < team.Count; ++i)
        {
            msg.msg.armyIds.Add(team[i]);
        }
        GameClient.Instance.SendMessage(msg);
    }

    //同步的战斗队列中
    public void RequestSyncAll()
    {
        // The RESP_SYNC reply stores the data and then switches to the country battle scene.
        NCMCountryBattle msg = new NCMCountryBattle();
        msg.msg.action = Cm_CountryWar.Action.SYNC;
        GameClient.Instance.SendMessage(msg);
    }
    //所有的城池信息
    public void RequestSyncCityInfo()
    {
        // The reply is stored through SetCitiesAction.
        NCMCountryBattle msg = new NCMCountryBattle();
        msg.msg.action = Cm_CountryWar.Action.SYNC_CITIES_SATUS;
        GameClient.Instance.SendMessage(msg);
    }
    //请求领取小区域战斗奖励
    public void RequestLevelCountryBattle()
    {
        // The reply updates the store and raises an event carrying the returned rewardsId.
        NCMCountryBattle msg = new NCMCountryBattle();
        msg.msg.action = Cm_CountryWar.Action.GET_MASS_REWARD;
        GameClient.Instance.SendMessage(msg);
    }
    //领取杀人和占城奖励
    public void RequestGetKillAndOccupiedAward(int rewardId, Sm_CountryWar_KillPlayerAndOccupiedCity.RewardsType type)
    {
        // The reward id and type identify which kill or occupy reward is claimed; OnSMMsg has no
        // branch for this action's reply.
        NCMCountryBattle msg = new NCMCountryBattle();
        msg.msg.action = Cm_CountryWar.Action.GET_KILL_OCCUPIED_REWARDS;
        msg.msg.rewardsId = rewardId;
        msg.msg.rewardsType = type;
        GameClient.Instance.SendMessage(msg);
    }

    //同步杀人和占城的个数
    public void RequestCountryBattleAward()
    {
        // The RESP_SYNC_CITY_KILL_OCCUPIED_REWARDS reply goes to SetKillOccupiedAction.
        NCMCountryBattle msg = new NCMCountryBattle();
        msg.msg.action = Cm_CountryWar.Action.SYNC_CITY_KILL_OCCUPIED_REWARDS;
        GameClient.Instance.SendMessage(msg);
    }
    //领取境界对应的击杀npc城池领取奖励
    public void RequestGetArmyAward()
    {
        // The RESP_GET_CITY_REWARDS reply updates the store and raises the army award event.
        NCMCountryBattle msg = new NCMCountryBattle();
        msg.msg.action = Cm_CountryWar.Action.GET_CITY_REWARDS;
        GameClient.Instance.SendMessage(msg);
    }

    //-------------------------------------------------------------
    public static int GetMarketPrice(int id, int goodsId, int count)
    {
        // Returns 0 when the row is missing and -1 when the row exists but no entry matches, so
        // callers can tell the two cases apart.
        if (!TableManager.Instance.TableCountryBattleMarketGoods.Contains(id))
        {
            return 0;
        }
        QH_Data_CountryBattleMarketGoods goods = TableManager.Instance.TableCountryBattleMarketGoods.GetElement(id);
        // Fixed entries are searched first and store (goodsId, count, price). An entry (1001, 5,
        // 200) with goodsId 1001 and count 5 returns 200; the count must match exactly.
        for (int i = 0; i < goods.FixedDrop.Count; ++i)
        {
            Int3 temp = goods.FixedDrop[i];
            if (temp.field1 == goodsId && temp.field2 == count)
            {
                return temp.field3;
            }
        }

        // If no fixed entry matches, the random-drop entries are searched, where the price is the
        // fourth field rather than the third.
        for (int i = 0; i < goods.Drop.Count; ++i)
        {
            Int4 temp = goods.Drop[i];
            if (temp.field1 == goodsId && temp.field2 == count)
            {
                return temp.field4;
            }
        }

        return -1;
    }

    public static string GetFormtatStr(Sm_CountryWar_City_Info_In_Battle_Member_Page.Country country, string param)
    {
        // Each of the three country values gets its own color tag closed by "[-]"; any other value
        // returns an empty string and drops param.
        string str = string.Empty;
        if (country == Sm_CountryWar_City_Info_In_Battle_Member_Page.Country.NORMAL)
        {
            str = "[00FF00]" + param + "[-]";
        }
        else if (country == Sm_CountryWar_City_Info_In_Battle_Member_Page.Country.FISH)
        {
            str = "[0099FF]" + param + "[-]";
        }
        else if (country == Sm_CountryWar_City_Info_In_Battle_Member_Page.Country.MEAT)
        {
            str = "[FF0000]" + param + "[-]";
        }
        return str;
    }

    /// <summary>
    /// Maps team numbers 1 to 5 to sprite names; any other id gives an empty string.
    /// </summary>
    public static string GetTeamIcon(int id)
    {
        string str = string.Empty;
        if (id == 1)
        {
            str = "image_GuoZhan_09";
        }
        else if (id == 2)
        {
            str = "image_GuoZhan_10";
        }
        else if (id == 3)
        {
            str = "image_GuoZhan_11";
        }
        else if (id == 4)
        {
            str = "image_GuoZhan_12";
        }
        else if (id == 5)
        {
            str = "image_GuoZhan_13";
        }
        return str;
    }

    public static string GetNpcName(int id)
    {
        // Looks up the monster army row by id and returns the localized text for its NpcName key.
        QH_Data_CountryBattle_City_MonstersIdOfArmy data = TableManager.Instance.TableCountryBattle_City_MonstersIdOfArmy.GetElement(id);
        return LanguageManager.GetValue(data.NpcName);
    }
}
