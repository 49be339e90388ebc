/*
 * Runs the country-battle map scene: it registers the city objects, builds an adjacency graph for
 * path finding, places a model for each of the player's living teams, and keeps cities and teams
 * in step with messages received under id 461. In the graph cityDis, edges leave only from the
 * player's own living cities, each with cost 1; GetPath runs a Dijkstra search over it and
 * RefreshCityPath rewrites a city's edges when its status changes. Update polls city info every 60
 * seconds and ticks team relive timers every second. A city click opens the team options window,
 * or, in the selection mode set up by DartOrRetreat, sends the chosen teams to that city.
 */
using System.Collections;
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;
using AlleFen;
using UnityEngine;

public class SceneCountryBattle : SceneAIBase
{
    /// <summary>
    /// Every road has this same cost, so GetPath finds the route with the fewest hops.
    /// </summary>
    protected const int cityDistanceValue = 1;        // 城市间的距离
    /// <summary>
    /// Stands for "unreachable" in GetPath; unit-cost path lengths stay far below it.
    /// </summary>
    protected const int maxLength = 100000;           // 无穷大距离

    /// <summary>
    /// Both intervals are measured against realtimeSinceStartup, so they run in real seconds
    /// whatever the time scale.
    /// </summary>
    protected const float disTime    = 1.0f;          // 每秒差时
    protected const float disCityState =60.0f;        // 定时检查城市状态的间隔   

    public GameObject teamModel;                      // 军队模型
    public GameObject pointCopy;                      // 4个小方块模型
    public GameObject MiniWei;                        // 魏国小地图上的标志
    public GameObject MiniShu;                        // 蜀国小地图上的标志
    public GameObject MiniWu;                         // 吴国小地图上的标志
    public GameObject flagWei;                        // 魏国的旗子
    public GameObject flagShu;                        // 蜀国的旗子
    public GameObject flagWu;                         // 吴国的旗子
    public GameObject onBattleEffect;                 // 与某城市对话的特效
    public GameObject LineRender;                     // 军队路线模型
    public QHUI_CountryBattleMiniMap miniMap;         // 小地图

    public GameObject pathPoint;                      // 2点连线一段路上的点
    public CityCamera mCamera;                        // 摄像机

    public GameObject cityNameCopy;                   // 城市名字模板
    public GameObject teamCopy;                       // 军队头像模板

    /// <summary>
    /// Starts at 0, so the first relive tick runs as soon as one second has passed since startup.
    /// </summary>
    protected  float lastUpdateTime;
    protected  float lastRequestTime;

    /// <summary>
    /// The outer key is a source city and the inner map goes from neighbor id to cost; a city with
    /// no outgoing roads keeps an empty inner map instead of being removed, so its key still counts
    /// toward cityNum.
    /// </summary>
    protected  QHDictionary<int, QHDictionary<int, int>> cityDis = new QHDictionary<int, QHDictionary<int, int>>();          // 城市编号间距离，有路才存在，没路就不存
    protected  int cityNum = -1;                                                // 城市数量
    public QHDictionary<int, CountryBattleCity> cityList = new QHDictionary<int, CountryBattleCity>();              // 场景里的城市
    /// <summary>
    /// Keyed by team id; InitTeamPos and the message handler add entries, and DestroyTeam removes
    /// them together with their path markers.
    /// </summary>
    public QHDictionary<int, GameObject> teamModelList = new QHDictionary<int, GameObject>();                       // 队伍模型

    /// <summary>
    /// In Normal a city click opens the team options; in Dark or Retreat it picks the destination
    /// for the selected teams.
    /// </summary>
    protected BattleMode currentMode = BattleMode.Normal;

    /// <summary>
    /// Filled by DartOrRetreat and checked by OnClickCity; the markers in pointList sit on these
    /// cities until SetNormal destroys them.
    /// </summary>
    protected QHList<CountryBattleCity> canSelectCity            = new QHList<CountryBattleCity>();     // 可选择调度或撤退的城池
    protected QHList<GameObject> pointList                       = new QHList<GameObject>();            // 移动选择模式时，显示可选择的城池的标志

    protected QHUI_DarkAndRetreat dartUI;                           // 调度UI界面

    private bool isInit;

    #region 继承函数
    public override void OnStart()
    {
        // Falls back to the CityCamera on the object named CityPath when none is assigned.
        if (mCamera == null)
        {
            GameObject item = GameObject.Find("CityPath");
            mCamera = item.GetComponent<CityCamera>();
        }
        // Order matters: InitTeamPos places teams through cityList, which InitCiytList fills.
        InitPahtData();                                              // 初始化寻址需要的信息
        InitCiytList();                                              // 初始化城市
        InitTeamPos();                                               // 初始化我当前的队伍

        // Delays the first city info request by a full disCityState interval.
        lastRequestTime = Time.realtimeSinceStartup;

        // Centers the camera on the first city in cityList that is a birthplace (BornPlace 1) of
        // the player's country.
        for (int i = 0; i < cityList.Count; ++i)
        {
            var item = cityList[cityList.keyList[i]];
            if (item.tableData.BornPlace == 1 && item.tableData.Country == (int)DataManager.Instance.data_CountryBattle.myCountry)
            {
                MoveCameraToCity(item);
                break;
            }
        }
        // 消息
        GGameMsgProcess.Instance.AddMsgNotify(461, OnReceiveCountryWar);
    }

   
    private void OnDestroy()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify(461, OnReceiveCountryWar);
    }

    private void Update()
    {
        // Each timer is reset to the current time instead of being advanced by its interval, so a
        // long frame does not cause catch-up calls.
        if (Time.realtimeSinceStartup - lastRequestTime > disCityState)
        {
            QHUICtr_CountryBattle.Instance.RequestSyncCityInfo();
            lastRequestTime = Time.realtimeSinceStartup;
        }

        if (Time.realtimeSinceStartup - lastUpdateTime >= disTime)
        {
            DataManager.Instance.data_CountryBattle.UpdateTeamReliveCd();
            lastUpdateTime = Time.realtimeSinceStartup;
        }
    }
    #endregion

    #region public 函数
    private void InitCiytList()
    {
        GameObject item = GameObject.Find("GuoZhan_City");
        if (item != null)
        {
            for (int i = 0; i < item.transform.childCount; ++i)
            {
                // Only direct children of GuoZhan_City that carry a CountryBattleCity are
                // registered, keyed by their id, with OnStart called before Init.
                var city = item.transform.GetChild(i).GetComponent<CountryBattleCity>();
                if (city == null)
                {
                    continue;
                }
                cityList.Add(city.id, city);
                city.OnStart();
                city.Init();         
            }
        }
    }

    // 根据数据在游戏主城刷新所有队伍
    protected void InitTeamPos()
    {
        teamModelList.Clear();
        var list = DataManager.Instance.data_CountryBattle.myTeamList;
        for (int i = 0; i < list.Count; ++i)
        {
            var item = list[list.keyList[i]];
            // Dead teams get no model here; a later message can create one.
            if (item.mState == CountryBattle_State.Death)
            {
                continue;
            }
            GameObject team = createTeamModel(item);
            teamModelList.Add(item.id, team);
        }
    }

    // 生成单个军队模型
    private GameObject createTeamModel(CountryBattle_TeamInfo info)
    {
        // Returns null for a team that already has a model; the callers in this class check
        // teamModelList before calling.
        if (teamModelList.ContainsKey(info.id))
        {
            return null;
        }
        
        GameObject team =             Instantiate(teamModel) as GameObject;
        team.SetActive(true);
        Common.AddChildToGameObject(gameObject, team);
        // The model starts at the team's stay city; when that id is not in cityList, SetTeamInCity
        // logs an error and leaves the position unchanged.
        SetTeamInCity(team, info.stayCityId);
        CountryBattleTeam script = team.AddComponent<CountryBattleTeam>() ;
        if (info.mState == CountryBattle_State.Move)
        {
            // 可能在城市停驻状态被赋予移动命令
            script.targetCityId = info.targetCityId;
        }
        // The id, the scene link and any target are set before Refresh so that it can use them.
        script.index = info.id;
        script.SetSceneAi(this);
        script.Refresh();

        SoundManager.StaticPlaySE("Sound/SE/SE_CreateTeam");
        return team;
    }

    // 删除某支队伍模型
    private void DestroyTeam(int index)
    {
        if (teamModelList.ContainsKey(index))
        {
            var script = teamModelList[index].GetComponent<CountryBattleTeam>();
            if (script != null)
            {
                // Path markers are separate objects listed on the team script, so each is
                // destroyed along with the model.
                for (int i = 0; i < script.pathPointList.Count; ++i)
                {
                    Destroy(script.pathPointList[i]);
                }
            }
            Destroy(teamModelList[index]);
            teamModelList.Remove(index);
        }
    }

    // 读表初始化寻路用的数据
    protected void InitPahtData()
    {
        var allCity = TableManager.Instance.TableCountryBattle_City.Datas();
        var allCityData = DataManager.Instance.data_CountryBattle.cityList;

        // cityNum starts at the table city count and is reset below to the number of cities kept
        // in cityDis, which GetPath uses as its loop bound.
        cityNum = allCity.Count;

        // Table cities missing from the server's city list get no entry in cityDis, so GetPath
        // returns an empty route for them.
        for (int i = 0; i < allCity.keyList.Count; ++i)
        {
            var city = allCity[allCity.keyList[i]];
            if (!allCityData.ContainsKey(city.Id))
            {
                continue;
            }
            var cityInfo = allCityData[city.Id];
            QHDictionary<int, int> dic = new QHDictionary<int, int>();
            // 只认为属于我自己的城市之间的路线存在
            if (cityInfo.country == DataManager.Instance.data_CountryBattle.myCountry
                && cityInfo.mState != CityState.Dead)
            {
                // Edges run from an own, living city to every table neighbor, hostile or not, so a
                // route can end at a hostile city but cannot pass through one.
                for (int j = 0; j < city.NearCity.Count; ++j)
                {
                    dic.Add(city.NearCity[j], cityDistanceValue);
                }    
            
            }
            // Every kept city gets an entry, even when its map is empty.
            cityDis.Add(city.Id, dic);
        }
        cityNum = cityDis.Count;
    }

    //查找最短路径
    public QHList<int> GetPath(int start,int end)
    {
        // Dijkstra over cityDis from start: nowLength holds the best known cost, diffPoint the
        // settled cities and path each city's predecessor. The result lists the cities after start
        // in travel order, ending with end, and leaves start out; e.g. with roads 1-2 and 2-3,
        // GetPath(1, 3) settles 2, records path[3] = 2, settles 3 and returns [2, 3]. An empty
        // list means there is no route.
        QHList<int> result = new QHList<int>();
        QHList<int> diffPoint = new QHList<int>();
        // A start or end missing from the graph gives an empty list.
        if(!cityDis.ContainsKey(start) || !cityDis.ContainsKey(end))
        {
            return result;
        }

        QHDictionary<int, int> nowLength = new QHDictionary<int, int>();
        var temp = cityDis[start];
        // Start's direct neighbors seed the costs; start itself never gets a cost.
        for (int i = 0; i < temp.keyList.Count; ++i)
        {
            nowLength.Add(temp.keyList[i], temp[temp.keyList[i]]);
        }
        
        int minTemp = 0;
        int curPoint = 0;
        QHDictionary<int, int> path = new QHDictionary<int, int>();//存中间点

        // Each pass settles the cheapest unsettled city, for at most cityNum - 1 passes.
        for (int i = 0; i < cityNum - 1; i++)//遍历cityNum-1次   
        {
            minTemp = maxLength;
            for (int j = 0; j < cityNum; j++)//找当前节点的最小距离      
            {                
                // cityDis.keyList is indexed up to cityNum, which InitPahtData sets to the number
                // of keys in cityDis.
                int key = cityDis.keyList[j];
                if (!diffPoint.Contains(key) && nowLength.ContainsKey(key) &&  nowLength[key] < minTemp)
                {
                    minTemp = nowLength[key];
                    curPoint = key;
                }          
            }
            // No unsettled city is reachable, so end cannot be reached and the result stays empty.
            if (minTemp == maxLength)
            {
                return result;
            }
            // end is settled with its final cost; it goes on the list now, and the backtrack below
            // puts the cities before it in front.
            if (curPoint == end)
            {
                result.Add(end);
                break;
            }

            diffPoint.Add(curPoint);//把当前节点加入，并从未完成点列表中删掉          
            for (int j = 0; j < cityNum; j++)
            {
                int key = cityDis.keyList[j];
                // start is never relaxed, so no path entry points back to it and the backtrack
                // stops at the first city after start.
                if (key == start)
                {
                    continue;
                }
                if (!diffPoint.Contains(key))
                {
                    if (nowLength.ContainsKey(key))
                    {
                        if (cityDis[curPoint].ContainsKey(key) && nowLength[curPoint] + cityDis[curPoint][key] < nowLength[key])
                        {
                            nowLength[key] = nowLength[curPoint] + cityDis[curPoint][key];
                            path.Add(key, curPoint);
                        }
                    }
                    else
                    {
                        // A city seen for the first time takes its cost through curPoint and
                        // records curPoint as its predecessor.
                        if (cityDis[curPoint].ContainsKey(key) && nowLength[curPoint] + cityDis[curPoint][key] < maxLength)
                        {
                            nowLength.Add(key, nowLength[curPoint] + cityDis[curPoint][key]);
                            path.Add(key, curPoint);
                        }
                    }
                }
            }
        }
        //通过path回溯，得到终点到起点的中间点列表
        int prePoint = end;    //通过path回溯，得到终点到起点的中间点存到result链表中  
       
        // Walks predecessors back from end, inserting each at the front; e.g. path {3: 2} with end
        // 3 prepends 2.
        while (path.ContainsKey(prePoint))
        {
            prePoint = path[prePoint];
            result.Insert(0, prePoint);
        }
        return result;
    }

    // 根据某个城市的最新状态来调整缓存的寻路信息
    private void RefreshCityPath(CountryBattle_CityInfo info)
    {
        // Only cities already in the graph are updated; a city left out at init stays out.
        if (cityDis.ContainsKey(info.id))
        {
            //城池的状态改变时,如果经过此城池/此城池状态发生了改变,需要更新寻路数据
            if (info.mState == CityState.Dead
                || info.country != DataManager.Instance.data_CountryBattle.myCountry)// 不属于我们这边的城池  跟基地只找一条路
            {
                // A dead or foreign city loses its outgoing edges but stays reachable through its
                // neighbors' edges.
                cityDis[info.id].Clear();
            }
            else 
            {
                // A living city of ours gets its table neighbors back with unit cost.
                var table = TableManager.Instance.TableCountryBattle_City.GetElement(info.id);
                var dic = new QHDictionary<int, int>();
                for (int i = 0; i < table.NearCity.Count; ++i)
                {
                    dic.Add(table.NearCity[i], cityDistanceValue);
                }
                cityDis[table.Id] = dic;
            }
        }
    }

    // 摄像机移动
    public void UpdateCamera(Vector3 delta)
    {
        mCamera.UpdateCamera(delta);
        // The mini map is re-synced after every camera move.
        if (miniMap != null)
        {
            miniMap.ResetPosition();
        }
    }

    // 点击某个城池
    public void OnClickCity(int id)
    {
        // In Dark or Retreat mode a click picks the destination; in Normal mode it opens the team
        // options for that city.
        if (currentMode == BattleMode.Dark || currentMode == BattleMode.Retreat) 
        {
            // 调度撤退逻辑无响应
            if (dartUI == null || dartUI.currentCity == null || dartUI.currentCity.sData.mState != CityState.Dead)
            {
                SetNormal();
                return;
            }

            // 检测是否可行逻辑
            bool flag = false;
            // The clicked city must be one of the candidates DartOrRetreat marked; otherwise a
            // mode-specific prompt is shown and the mode stays active.
            for (int i = 0; i < canSelectCity.Count; i++)
            {
                if (canSelectCity[i].tableData.Id == id)
                {
                    flag = true;
                    break;
                }
            }
            if (!flag)
            {
                if (currentMode == BattleMode.Dark)
                {
                    UIManager.Instance.PushPrompt(LanguageManager.GetValue("Nation.War_ForwardPrompt"));
                }
                else
                {
                    UIManager.Instance.PushPrompt(LanguageManager.GetValue("Nation.War_BackPrompt"));
                }
                return;
            }
            var city = cityList[id];
            // A dead target is refused only in Retreat mode.
            if (city.sData.mState == CityState.Dead && currentMode == BattleMode.Retreat)
            {
                UIManager.Instance.PushPrompt(LanguageManager.GetValue("Consortia.PageOverTime_Txt"));// "城池已死亡"
                return;
            }
            
            // 响应逻辑
            if (dartUI == null)
            {
                return;
            }
            if (dartUI.selectTeam.Count == 0)
            {
                // 未选择任何军队
                UIManager.Instance.PushPrompt(LanguageManager.GetValue("CountryBattle_NoChooseTeam"));
                return;
            }

            var teamList = new QHList<int>();
            // Only selected teams that have a model are retargeted and put in the request;
            // selected ids without a model are left out.
            for (int i = 0; i < dartUI.selectTeam.Count; ++i)
            {
                var selectedTeamId = dartUI.selectTeam.keyList[i];
                if (teamModelList.ContainsKey(selectedTeamId))
                {
                    teamModelList[selectedTeamId].GetComponent<CountryBattleTeam>().targetCityId = id;
                    teamList.Add(selectedTeamId);
                }
            }
            var oldId = dartUI.currentCity.id;
            if (currentMode == BattleMode.Dark)
            {
                QHUICtr_CountryBattle.Instance.RequestDart(teamList, oldId, id);
            }
            else
            {
                QHUICtr_CountryBattle.Instance.RequestRetreat(teamList, oldId, id);
            }
            // Markers are removed and the selection window closed once the request is sent.
            SetNormal();
        }
        else
        {
            if (UIManager.Instance.OpenUIWindow(UITYPE.CountryBattleTeam_Option, SHOW_EFFECT.NONE))
            {
                var script = UIManager.Instance.GetWindowScript<QHUI_TeamCall>(UITYPE.CountryBattleTeam_Option);
                if (script != null)
                {
                    script.SetData(cityList[id]);
                }
            }
        }     
    }

    // 移动队伍
    public void Move(int start, int end, GameObject team,float time)
    {
        // Path keys have the form "<from>to<to>"; when only the reverse key exists its points are
        // used in reverse order, and with neither key the team does not move.
        bool b = false;
        var key = "" + start + "to" + end;
        if (!iTweenPath.paths.ContainsKey(key))
        {
            //是否是反路径
            b = true;
            key = "" + end + "to" + start;

            if (!iTweenPath.paths.ContainsKey(key))
            {
                return;
            }
        }
        var param = new Hashtable();
        Vector3[] tempVector = new Vector3[0];
        if (b)
        {
            tempVector = iTweenPath.GetPathReversed(key);
        }
        else
        {
            tempVector = iTweenPath.GetPath(key);
        }
        param.Add("path", tempVector);
        param.Add("time", time);
        // Linear easing keeps a constant speed over the given time in seconds.
        param.Add("easeType", iTween.EaseType.linear);
        iTween.MoveTo(team, param);
    }

    // 镜头直接移动到某个队伍
    public void MoveCameraToTeam(int index)
    {
        if (!teamModelList.ContainsKey(index))
        {
           return;
        }
        var team = teamModelList[index];
        var x = team.transform.position.x;
        var y = mCamera.mainItem.position.y;
        // The z offset is tan(90° - pitch) times the height difference, which puts the camera's
        // tilted view line onto the team; e.g. pitch 45° and a height difference of 10 give an
        // offset of 10.
        var z = team.transform.position.z - Mathf.Tan((90 - mCamera.mainCamera.transform.eulerAngles.x) * Mathf.PI / 180) * (y - team.transform.position.y);
        mCamera.SetPosition(new Vector3(x, y, z));

        if (miniMap != null)
        {
            miniMap.ResetPosition();
        }
    }

    // 镜头直接移动到某个城市
    public void MoveCameraToCity(CountryBattleCity city)
    {
        // Same placement as MoveCameraToTeam, aimed at the city.
        var x = city.transform.position.x;
        var y = mCamera.mainItem.position.y;
        var z = city.transform.position.z - Mathf.Tan((90 - mCamera.mainCamera.transform.eulerAngles.x) * Mathf.PI / 180) * (y - city.transform.position.y);
        mCamera.SetPosition(new Vector3(x, y, z));

        if (miniMap != null)
        {
            miniMap.ResetPosition();
        }
    }

    // 镜头移动到某个城市
    public void MoveCameraToCity(int id)
    {
        // Unknown city ids are ignored.
        if (cityList.ContainsKey(id))
        {
            MoveCameraToCity(cityList[id]);
        }
    }

    // 设置GameObject到某个城市
    public void SetTeamInCity(GameObject team, int id)
    {
        if (!cityList.ContainsKey(id))
        {
            LogManager.Instance.LogError(id + "not exsit");
            return;
        }
        var city = cityList[id];
        team.transform.position = city.transform.position;
    }

    // 调度与撤退切换到选择模式
    public void DartOrRetreat(int id ,BattleMode mode)
    {
        if (!cityList.ContainsKey(id))
        {
            return;
        }
        var city = cityList[id];
        // Nothing changes unless the DartAndRetreat window opens.
        if (UIManager.Instance.OpenUIWindow(UITYPE.DartAndRetreat, SHOW_EFFECT.NONE))
        {
            canSelectCity.Clear();
            currentMode = mode;
            dartUI = UIManager.Instance.GetWindowScript<QHUI_DarkAndRetreat>(UITYPE.DartAndRetreat);
            dartUI.SetData(mode, city);
            // Candidates are the source city's table neighbors other than birthplaces; Retreat
            // keeps only our own living cities, Dark skips our own cities in the Normal state, and
            // each candidate gets a marker copied from pointCopy.
            for (int i = 0; i < city.tableData.NearCity.Count;++i )
            {
                var showCity = cityList[city.tableData.NearCity[i]];
                if (showCity.tableData.BornPlace == 1)
                {
                    continue;
                }
                if (mode == BattleMode.Retreat)
                {
                    if (showCity.sData.mState == CityState.Dead || showCity.sData.country != DataManager.Instance.data_CountryBattle.myCountry)
                    {
                        continue;
                    }
                }
                if (mode == BattleMode.Dark)
                {
                    // 调度时无法选择自己拥有的城池
                    if (showCity.sData.mState == CityState.Normal && showCity.sData.country == DataManager.Instance.data_CountryBattle.myCountry)
                    {
                        continue;
                    }  
                }
                var point = Instantiate( pointCopy) as GameObject;
                Common.AddChildToGameObject(showCity.gameObject, point);
                point.SetActive(true);
                pointList.Add(point);
                canSelectCity.Add(showCity);
            }
        }
    }

    public void SetNormal()
    {
        // Returns to Normal mode; canSelectCity is left as it is until the next DartOrRetreat
        // rebuilds it.
        currentMode = BattleMode.Normal;

        for (int i = 0; i < pointList.Count; i++)
        {
            Destroy(pointList[i]);
        }
        pointList.Clear();
        UIManager.Instance.CloseUIWindow(UITYPE.DartAndRetreat);
    }

    #endregion

    #region protected 函数

    // 收到消息
    public void OnReceiveCountryWar(GTCPMessage message)
    {
        // Each branch below handles one action; several of them only call Refresh on teams that
        // already have a model.
        var msg = message as NSMCountryBattle;
        // 刷新城市状态
        if (msg.msg.action == Sm_CountryWar.Action.RESP_SYNC_CITIES_SATUS)
        {
            // Each reported city first has its graph edges adjusted, then its scene object
            // refreshed if the scene has one.
            for (int i = 0; i < msg.msg.cities.Count; ++i)
            {
                var city = DataManager.Instance.data_CountryBattle.GetCityInfo(msg.msg.cities[i].id);
                if (city != null)
                {
                    RefreshCityPath(city);
                }
                if (city != null && cityList.ContainsKey(city.id))
                {
                    cityList[city.id].Refresh();
                }
            }
        }
        // 刷新某支军队靠近城市状态
        else if (msg.msg.action == Sm_CountryWar.Action.UPDATE_ARMY_CLOSE_CITY)
        {
            for (int i = 0; i < msg.msg.armies.Count; ++i )
            {
                // A team reported near a city gets a model if it has none, and the camera moves to
                // it.
                var team = DataManager.Instance.data_CountryBattle.GetTeamInfo(msg.msg.armies[i].armyId);
                if (teamModelList.ContainsKey(team.id))
                {
                    teamModelList[team.id].GetComponent<CountryBattleTeam>().Refresh();
                }
                else
                {
                    GameObject teamM = createTeamModel(team);
                    teamModelList.Add(team.id, teamM);
                    MoveCameraToTeam(team.id);
                }
            }
        }
        // 队伍重生达到时限
        else if (msg.msg.action == Sm_CountryWar.Action.FORCE_REMOVE_ARMY)
        {
            // Only a team that still has a model is destroyed.
            var teamId = msg.msg.dismissedArmyId;
            if (teamModelList.ContainsKey(teamId))
            {
                DestroyTeam(teamId);
            }
        }
        // 队伍进入停驻状态
        else if (msg.msg.action == Sm_CountryWar.Action.UPDATE_ARMY_ENTER_STOP)
        {
            for (int i = 0; i < msg.msg.armies.Count; ++i )
            {
                var teamId = msg.msg.armies[i].armyId;
                if (teamModelList.ContainsKey(teamId))
                {
                    teamModelList[teamId].GetComponent<CountryBattleTeam>().Refresh();
                }
            }
        }
        // 单刷队伍状态
        else if (msg.msg.action == Sm_CountryWar.Action.UPDATE_ARMY_STATUS_CAN_HANDLE)
        {
            // Same as the near-city case, except that the camera does not move.
            for (int i = 0; i < msg.msg.armies.Count; ++i)
            {
                var team = DataManager.Instance.data_CountryBattle.GetTeamInfo(msg.msg.armies[i].armyId);
                if (teamModelList.ContainsKey(team.id))
                {
                    teamModelList[team.id].GetComponent<CountryBattleTeam>().Refresh();
                }
                else
                {
                    GameObject teamM = createTeamModel(team);
                    teamModelList.Add(team.id, teamM);
                }
            }
        }
        //单刷队伍状态6
        else if (msg.msg.action == Sm_CountryWar.Action.UPDATE_ARMY_STATUS_ONLY_SHOW)
        {
            for (int i = 0; i < msg.msg.armies.Count; ++i)
            {
                var teamId = msg.msg.armies[i].armyId;
                if (teamModelList.ContainsKey(teamId))
                {
                    teamModelList[teamId].GetComponent<CountryBattleTeam>().Refresh();
                }
            }
        }
        //镜头轨道到某个位置10
        else if (msg.msg.action == Sm_CountryWar.Action.CAMERA_POSITION)
        {
            for (int i = 0; i < msg.msg.armies.Count; ++i)
            {
                var teamId = msg.msg.armies[i].armyId;
                if (teamModelList.ContainsKey(teamId))
                {
                    teamModelList[teamId].GetComponent<CountryBattleTeam>().Refresh();
                }
            }
        }
        //路线轨迹闪烁
        else if (msg.msg.action == Sm_CountryWar.Action.LINE_GLITTER)
        {
            for (int i = 0; i < msg.msg.armies.Count; ++i)
            {
                var teamId = msg.msg.armies[i].armyId;
                if (teamModelList.ContainsKey(teamId))
                {
                    teamModelList[teamId].GetComponent<CountryBattleTeam>().Refresh();
                }
            }
        }
        //刷新军队状态 13
        else if (msg.msg.action == Sm_CountryWar.Action.RESP_SYNC_ARMIES)
        {
            for (int i = 0; i < msg.msg.armies.Count; ++i)
            {
                var teamId = msg.msg.armies[i].armyId;
                if (teamModelList.ContainsKey(teamId))
                {
                    // In a full army sync a DISMISED status removes the model, and any other
                    // status refreshes the model or creates one.
                    if (msg.msg.armies[i].status == Sm_CountryWar_Army.ArmyStatus.DISMISED)
                    {
                        DestroyTeam(teamId);
                    }
                    else
                    {
                        teamModelList[teamId].GetComponent<CountryBattleTeam>().Refresh();
                    }
                }
                else
                {
                    if (msg.msg.armies[i].status != Sm_CountryWar_Army.ArmyStatus.DISMISED)
                    {
                        GameObject teamM = createTeamModel(DataManager.Instance.data_CountryBattle.GetTeamInfo(teamId));
                        teamModelList.Add(teamId, teamM);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Checks the city table against the scene paths and logs one error per problem found: a
    /// neighbor id missing from the table, a neighbor link that is not mutual, a pair with no
    /// iTweenPath in either direction, or a path whose pathName differs from the key it is stored
    /// under.
    /// </summary>
    public void Test()
    {
        // 测试表格编辑时不规范之处
        var data = TableManager.Instance.TableCountryBattle_City.Datas();
        for (int i = 0; i < data.keyList.Count; i++)
        {
            int key = data.keyList[i];
            QH_Data_CountryBattle_City tabdata = data[key];
            for (int j = 0; j < tabdata.NearCity.Count; j++)
            {
                int nearCityId = tabdata.NearCity[j];
                if (!data.ContainsKey(nearCityId))
                {
                    LogManager.Instance.LogError("策划又尼玛填错了," + key + "附近城池" + nearCityId + "不存在");
                    continue;
                } 
                    QH_Data_CountryBattle_City nearCity = data[nearCityId];
                    if (!nearCity.NearCity.Contains(key))
                    {
                        LogManager.Instance.LogError("策划又尼玛填错了," + key + "附近有" + nearCityId + "," + nearCityId + "附近不存在" + key);
                    }

                    // Tries the key from the neighbor first and then the reverse, like the two-way
                    // lookup in Move.
                    var pathKey = "" + nearCityId + "to" + key;
                    iTweenPath path = null;
                    if (!iTweenPath.paths.ContainsKey(pathKey))
                    {
                        pathKey = "" + key + "to" + nearCityId;
                        if (!iTweenPath.paths.ContainsKey(pathKey))
                        {
                            LogManager.Instance.LogError("策划又尼玛填错了," + key + "到" + nearCityId + "的路径不存在");
                            continue;
                        }
                        path = iTweenPath.paths[pathKey];
                    }
                    else
                    {
                        path = iTweenPath.paths[pathKey];
                    }
                    if (pathKey != path.pathName)
                    {
                        LogManager.Instance.LogError("策划又尼玛填错了," + pathKey + "的transform名字和脚本上的名字不一样");
                    }

            }
        }
    }


    #endregion

}
