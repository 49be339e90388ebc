/*
 * Runs every scene transition in the game as a lazily created singleton. The Start* entry points
 * store battle parameters in fields, look up a scene ID in a data table or config list, and call
 * ChangeScene(int), which checks the SceneList row and starts ChangeScene_impl as a coroutine.
 * ChangeScene_impl tears down the current scene and loads a Unity level or reuses the cached city
 * or battle object. It then preloads UI, creates the scene AI in LoadSceneObject_IEnu from the
 * stored fields, calls its OnStart, and hides the loading screen. The isLoading flag blocks
 * overlapping transitions, so the stored fields must be set before ChangeScene runs, because the
 * coroutine reads them frames later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;
using AlleFen.BattleAutoClient;
using AlleFen.BattleScriptMaker;
using AlleFen;

public class SceneManager
{
	
	/// <summary>
	/// Stays -1 until the first transition; a transition started by scene type alone sets it to 0.
	/// </summary>
	public int			currentSceneID = -1;
	/// <summary>
	/// Set only after the old scene has been torn down, so during teardown it still names the
	/// previous scene.
	/// </summary>
	public SCENETYPE	currentScene;
	/// <summary>
	/// Holds the GameObject carrying the current scene AI component; it is destroyed at the start
	/// of every LoadSceneObject_IEnu.
	/// </summary>
	public GameObject	sceneAIObject;
	public SceneAIBase	mSceneAI;
	/// <summary>
	/// Taken from the UI manager after the loading screen is shown; UpdateLoadingProgress does
	/// nothing while it is null.
	/// </summary>
	protected	QHUI_Loading	loadingUI;
	/// <summary>
	/// True from the point ChangeScene_impl commits to a transition until it finishes or fails, and
	/// any ChangeScene_impl call that starts meanwhile exits at once.
	/// </summary>
	protected	bool			isLoading;

	/// <summary>
	/// Cached city and battle roots are hidden and shown again rather than reloaded when switching
	/// between the main city and most battle types.
	/// </summary>
	private GameObject cityMainObject;
	private GameObject battleSceneObject;

	/// <summary>
	/// Set from Time.realtimeSinceStartup at every ChangeScene_impl start, including starts the
	/// guard rejects; AfterLoadingDialog subtracts it to log loading time.
	/// </summary>
	public float lastSceneStartLoading = -1;
	/// <summary>
	/// The scene ID of the transition in progress, passed on to the tower scene AI.
	/// </summary>
	protected int	lastSceneID = -1;

	// Battle 傳遞的資料
	protected int			lastFloorId = -1;	// 試煉塔
	protected int			lastIdx	= -1;		// 試煉塔
	protected int			lastChaperId = -1;	// 聖地守護
	protected int			lastHardLevel = -1;	// 聖地守護
	protected int 			funId_MysteriousCave = -1; //秘法迷宮功能Id
	protected int 			stageId_MysteriousCave = -1; //秘法迷宮StageId

	/// <summary>
	/// Read by the PVE and tutorial scene AIs; reset to -1 at the end of LoadSceneObject_IEnu, so
	/// each battle must set it again before changing scene.
	/// </summary>
	protected	int						lastStage = -1;
	/// <summary>
	/// Battle data decoded from JSON by the war, PVP, post and treasure entry points, with the
	/// chosen scene ID written into it.
	/// </summary>
	protected	Cm_BEX_Data				lastAutoData;
	public 		PvpAutoFightType 		pvpType;

	protected static SceneManager _instnace = null;
	/// <summary>
	/// Creates the single instance on first access; every caller after that shares its fields.
	/// </summary>
	public static SceneManager Instance
	{
		get
		{
			if (_instnace == null)
			{
				_instnace = new SceneManager();
			}
			return _instnace;
		}
	}

	/// <summary>
	/// Ten scene types count as battle scenes. Main city, login, download check, country battle and
	/// any other type give false.
	/// </summary>
	public bool IsBattleScene
	{
		get
		{
			if (currentScene == SCENETYPE.BATTLE)
				return true;
			if (currentScene == SCENETYPE.BATTLE_PVP)
				return true;
			if (currentScene == SCENETYPE.FINDTREASURE)
				return true;
			if (currentScene == SCENETYPE.HERO_ROAD)
				return true;
			if (currentScene == SCENETYPE.TOWER)
				return true;
			if (currentScene == SCENETYPE.TUTORIAL)
				return true;
			if (currentScene == SCENETYPE.BATTLE_WAR)
				return true;
			if (currentScene == SCENETYPE.POST_WAR)
				return true;
			if (currentScene == SCENETYPE.MYSTERIOUSCAVE)
				return true;
			if (currentScene == SCENETYPE.LEAGUEBOSS)
				return true;
			return false;
		}
	}

	/// <summary>
	/// Resets time scale to 1 so a slowed or paused battle does not carry over into the city, then
	/// loads the scene ID set under CityMain.SceneID in the local game config.
	/// </summary>
	public Coroutine ChangeSceneToCityMain()
	{
		Time.timeScale = 1;
		return Instance.ChangeScene(LocalGameConfig.GetIntValue("CityMain.SceneID"));
	}

	/// <summary>
	/// Stores the tower floor and index for the tower scene AI, then loads the scene named in that
	/// floor's table row.
	/// </summary>
	public Coroutine StartBattleTower(int floor, int idx)
	{
		this.lastFloorId = floor;
		this.lastIdx	 = idx;
		QH_Data_TrialTowerFloor temp = TableManager.Instance.TableTrialTowerFloor.GetElement(floor);
		return ChangeScene(temp.SceneID);
	}

	/// <summary>
	/// The chapter and hard level are stored before the table checks, so a call that fails and
	/// returns null still leaves them changed. Null is also returned when the row lacks a valid
	/// battle scene ID.
	/// </summary>
	public Coroutine StartHeroRoad(int chaperId, int hardLevel)
	{
		this.lastChaperId = chaperId;
		this.lastHardLevel = hardLevel;
		QH_Data_HeroOfRoad_Content temp = TableManager.Instance.TableHeroOfRoad_Content.GetElement(chaperId);
		if (temp == null)
		{
			LogManager.Instance.LogError("TableHeroOfRoad_Content does not contain id = {0}", chaperId);
			return null;
		}
		
		if (TABLE.IsInvalid(temp.BattleSceneId))
		{
			LogManager.Instance.LogError("TableHeroOfRoad_Content({0}).BattleSceneId is null!!", chaperId);
			return null;
		}
		
		return ChangeScene(temp.BattleSceneId);
	}
    /// <summary>
    /// Starts the mysterious cave.
    /// </summary>
    /// <returns>The mysterious cave.</returns>
    /// <param name="funcId">Func index.</param>
    /// <param name="stageId">Stage index.</param>
    public Coroutine StartMysteriousCave(int funcId, int stageId)
    {
        // Kept for the mysterious cave scene AI. These two fields are not reset after loading,
        // unlike lastStage.
        this.funId_MysteriousCave = funcId;
        this.stageId_MysteriousCave = stageId;
        
        QH_Data_MysteryCavernStage temp = TableManager.Instance.TableMysteryCavernStage.GetElement(stageId);
        // Returns null without starting any coroutine when the stage row is missing or its battle
        // scene ID is invalid.
        if (temp == null)
        {
            LogManager.Instance.LogError("TableMysteryCavernStage does not contain id = {0}", stageId);
            return null;
        }
        if (TABLE.IsInvalid(temp.BattleSceneId))
        {
            LogManager.Instance.LogError("TableMysteryCavernStage({0}).BattleSceneId is null!!", stageId);
            return null;
        }

        return ChangeScene(temp.BattleSceneId);
    }
	/// <summary>
	/// Looks the stage up in the mystery cavern stage table; only stageId affects which scene
	/// loads, and the league boss scene AI later receives currentSceneID.
	/// </summary>
	public Coroutine StartLeagueBoss(int bossLevelId ,int bossID,int stageId)
	{
		QH_Data_MysteryCavernStage temp = TableManager.Instance.TableMysteryCavernStage.GetElement(stageId);
		return ChangeScene(temp.BattleSceneId);
	}

	/// <summary>
	/// Stores the stage for the PVE or tutorial scene AI and loads the stage's battle scene; a
	/// missing row or invalid scene ID logs an error and returns null.
	/// </summary>
	public Coroutine StartBattle(int stageId)
	{
		this.lastStage = stageId;
		QH_Data_PVEStage temp = TableManager.Instance.TablePVEStage.GetElement(stageId);
		if (temp == null)
		{
			LogManager.Instance.LogError("TablePVEStage does not contain id = {0}", stageId);
			return null;
		}
		
		if (TABLE.IsInvalid(temp.BattleSceneId))
		{
			LogManager.Instance.LogError("TablePVEStage({0}).BattleSceneId is null!!", stageId);
			return null;
		}
		return ChangeScene(temp.BattleSceneId);
	}

	/// <summary>
	/// Decodes the war battle data, then picks a scene at random from the War.SceneList config
	/// entry. An empty list returns null without logging.
	/// </summary>
	public Coroutine StartBattleWar(string jsonString)
	{
		lastAutoData = BEX_Helper.GetData(jsonString);
		if (lastAutoData == null)
		{
			LogManager.Instance.LogError("StartBattleWar Error");
			return null;
		}

		QHList<int> list = LocalBattleConfig.GetIntListValue("War.SceneList");
		if (list.Count == 0)
		{
			return null;
		}

		// Random.Range with int arguments excludes the upper bound, so for a list of 3 scene IDs
		// index is 0, 1 or 2.
		int index = Random.Range(0, list.Count);
		// Writing the chosen ID into the battle data lets the scene AI that receives lastAutoData
		// see which scene was picked.
		lastAutoData.sceneId = list[index];
		return ChangeScene(lastAutoData.sceneId);
	}

	/// <summary>
	/// Reads the tutorial stage from the battle config and goes through StartBattle, which stores
	/// the same stage again.
	/// </summary>
	public Coroutine StartBattleTutoral()
	{
		this.lastStage = LocalBattleConfig.GetIntValue("TutorialStageId");
		return StartBattle(lastStage);
	}

	/// <summary>
	/// Stores the PVP fight type for the PVP scene AI, then decodes the data and chooses a random
	/// scene from PVP.SceneList the same way as StartBattleWar.
	/// </summary>
	public Coroutine StartPVP(string jsonString, PvpAutoFightType type)
	{
		this.pvpType = type;
		lastAutoData = BEX_Helper.GetData(jsonString);
		if (lastAutoData == null)
		{
			LogManager.Instance.LogError("StartBattlePVP Error");
			return null;
		}
		
		QHList<int> list = LocalBattleConfig.GetIntListValue("PVP.SceneList");
		if (list.Count == 0)
		{
			LogManager.Instance.LogError("StartBattlePVP randomlist Error");
            return null;
		}
		
		int index = Random.Range(0, list.Count);
		lastAutoData.sceneId = list[index];
		return ChangeScene(lastAutoData.sceneId);
	}

	/// <summary>
	/// Same flow as StartBattleWar, but the scene list comes from the GuanWei.SceneList config
	/// entry and the result loads as whatever type that scene's row has.
	/// </summary>
	public Coroutine StartPost(string jsonString)
	{
		lastAutoData = BEX_Helper.GetData(jsonString);
		if (lastAutoData == null)
		{
			LogManager.Instance.LogError("StartBattleWar Error");
			return null;
		}
		
		QHList<int> list = LocalBattleConfig.GetIntListValue("GuanWei.SceneList");
		if (list.Count == 0)
		{
			return null;
		}
		
		int index = Random.Range(0, list.Count);
		lastAutoData.sceneId = list[index];
		return ChangeScene(lastAutoData.sceneId);
	}

    /// <summary>
    /// Same flow as StartPVP, with scenes from XunBao.SceneList and errors logged for both bad data
    /// and an empty list.
    /// </summary>
    public Coroutine StartFindTreasure(string jsonString)
	{
		lastAutoData = BEX_Helper.GetData(jsonString);
		if (lastAutoData == null)
		{
			LogManager.Instance.LogError("StartFindTreasure Error");
			return null;
		}
        
		QHList<int> list = LocalBattleConfig.GetIntListValue("XunBao.SceneList");
		if (list.Count == 0)
		{
			LogManager.Instance.LogError("StartFindTreasure randomlist Error");
            return null;
		}
		
		int index = Random.Range(0, list.Count);
		lastAutoData.sceneId = list[index];
		return ChangeScene(lastAutoData.sceneId);
	}
    
	/// <summary>
	/// The scene's type comes from its SceneList row, so the same ID always loads as the same scene
	/// type.
	/// </summary>
	public Coroutine ChangeScene(int sceneID)
	{
		QH_Data_SceneList sceneData = TableManager.Instance.TableSceneList.GetElement(sceneID);
		if (sceneData == null)
		{
			LogManager.Instance.LogError("TableSceneList does not contain ID = {0}", sceneID);
			return null;
		}
		
		// An empty level name returns null before the connecting prompt is shown, so nothing needs
		// to be removed.
		if (string.IsNullOrEmpty(sceneData.LevelName))
			return null;
		
		// Rows of type 4 log a loading-start event with the player level when the player is at
		// level 12 or below.
		if (sceneData.Type == 4 && DataManager.Instance.data_player != null && DataManager.Instance.data_player.level <= 12)
		{
			PlatformLogger.Log(PlatformLogger.LogCode.PVE_STARTLOADING, string.Format("{0}", DataManager.Instance.data_player.level));
		}

		if (sceneData.Type == 7)
		{
			PlatformLogger.Log(PlatformLogger.LogCode.TUTORIALBATTLE_START_LOADING);
		}

		if (sceneData.Type == 4)
		{
			// Rows of type 4 also report lastStage to the plugin logger, so lastStage must be set
			// before this call.
			PluginLogger.Instance.LogPVEState(this.lastStage, 0);
		}

		// The prompt is added here and removed inside ChangeScene_impl, either at its early exit
		// or after teardown.
		NetPromptManager.Instance.AddConnectingPrompt("ChangeScene");
		// Started as a coroutine that survives the main object's destruction, because
		// ChangeScene_impl destroys that object partway through.
		return Common.StartDontDestroyCoroutine(ChangeScene_impl((SCENETYPE)sceneData.Type, sceneID));
	}
	
	/// <summary>
	/// Passes scene ID 0, which sends ChangeScene_impl to its fixed level names for download check,
	/// login, main city and country battle. Other types fail there with an error.
	/// </summary>
	public Coroutine ChangeScene(SCENETYPE scenetype)
	{
		return Common.StartDontDestroyCoroutine(ChangeScene_impl(scenetype, 0));
	}
    
	/// <summary>
	/// Scene type and ID drive the whole sequence: guard, teardown, level or object switch, UI
	/// preload, scene AI creation, notification, OnStart and dialogs. The loading bar steps from
	/// 0.1 to 1 along the way.
	/// </summary>
	protected IEnumerator ChangeScene_impl(SCENETYPE scenetype, int sceneID)
	{ 
        
        QhProfiler.Clear(); 
		QhProfiler.Begin("ChangeScene_impl");

        lastSceneStartLoading = Time.realtimeSinceStartup;

		// Asking again for the scene type already shown is ignored, so tower to tower does
		// nothing, while mysterious cave may reload itself for the next stage.
		if (isLoading || (currentScene == scenetype && currentScene != SCENETYPE.MYSTERIOUSCAVE))
		{
			NetPromptManager.Instance.RemoveConnectingPrompt("ChangeScene");
            yield break;
		}

		lastSceneID = sceneID;
        
		// Set only after the guard, so a rejected call never clears a flag owned by the running
		// transition.
		isLoading = true;
		SoundManager.instance.StopBGS();
        // Pools, camera state, coroutines and the resource cache are cleared before the main
        // object is destroyed, so nothing from the old scene keeps running into the new one.
        BattlePoolManagerEX.current.CollectAll();

        BattleCameraManager.Clear();
		
		Common.StopAllCoroutines(); 
        
        ResourceManager.Instance.ClearCache();
        
        yield return new WaitForEndOfFrame();    
        
        // Object.Destroy is deferred by Unity, and the two frame waits after it let the
        // destruction complete before new UI is set up.
        Object.Destroy(GameMain.Instance.mainMonoBehaviour.gameObject);
        
        yield return new WaitForEndOfFrame();  

        yield return new WaitForEndOfFrame(); 
		
		currentScene	= scenetype;
		currentSceneID	= sceneID;

		// The loading screen is shown for the new scene type and reset to zero before all other
		// windows are closed.
		UIManager.Instance.ShowLoading(true, currentScene);
		UIManager.Instance.SetLoadingValue(0);
		
		loadingUI = UIManager.Instance.mSystemOperation.mLoading;

        UIManager.Instance.CloseAllUIWindowInCludeMain();

        yield return new WaitForEndOfFrame();
        NetPromptManager.Instance.RemoveConnectingPrompt("ChangeScene");
		
		UpdateLoadingProgress(0.1f);
		
        // ID 0 means a transition by type only, mapped to a fixed Unity level name.
        if (sceneID == 0)
        {
            if (scenetype == SCENETYPE.CHECKANDDOWNLOAD)
            {
				UIManager.Instance.LogOut();
                yield return Common.StartDontDestroyCoroutine(LoadLevelRoutine("Main"));
            }
            else if (scenetype == SCENETYPE.LOGIN)
            {
                yield return Common.StartDontDestroyCoroutine(LoadLevelRoutine("DengLu"));
                string bgm = LocalGameConfig.GetStringValue("Login.BGM");
                if (!string.IsNullOrEmpty(bgm))
                    SoundManager.instance.PlayBGM(bgm);
            }
            else if (scenetype == SCENETYPE.MAINCITY)
			{
                yield return Common.StartDontDestroyCoroutine(LoadLevelRoutine("CityMain"));
			}
			else if (scenetype == SCENETYPE.COUNTRYBATTLE)
			{
				yield return Common.StartDontDestroyCoroutine(LoadLevelRoutine("GuoZhan"));
			}
            else
            {
                // An unmapped type logs, clears isLoading and stops, leaving the loading screen
                // shown.
                LogManager.Instance.LogError("SceneType is not Found!! {0}", scenetype);
				isLoading = false;
                yield break;
            }
        }
        else
        {
            // Rows are read again here so this path also works for calls that did not come through
            // ChangeScene(int).
            QH_Data_SceneList scenedata = TableManager.Instance.TableSceneList.GetElement(sceneID);
            if (string.IsNullOrEmpty(scenedata.LevelName))
            {
                LogManager.Instance.LogError("Scene is not fount Name = {0}", scenedata.LevelName);
                isLoading = false;
                yield break;
            }
            // The main city level is loaded only once and afterwards re-enabled from the cached
            // City object, with the battle root hidden first.
            if (scenetype == SCENETYPE.MAINCITY)
            {
                QhProfiler.Begin("ChangeScene_impl");

				if (battleSceneObject != null)
				{
					battleSceneObject.SetActive(false);
				}

                if (cityMainObject == null)
                {
                    yield return Common.StartDontDestroyCoroutine(LoadLevelRoutine(scenedata.LevelName));
                    cityMainObject = GameObject.Find("City");
                }
                else
                {
                    cityMainObject.SetActive(true);
                }

                // Battle pools are cleared on every entry to the main city so battle objects do
                // not stay loaded there.
                BattlePoolManagerEX.current.Clear();

                QhProfiler.End();
            }
            else
            {
                QhProfiler.Begin("ChangeScene_impl");

                // The tutorial is the only battle type that loads a Unity level; the others share
                // one BattleScene prefab instance.
                if (scenetype == SCENETYPE.TUTORIAL)
                {
                    yield return Common.StartDontDestroyCoroutine(LoadLevelRoutine(scenedata.LevelName));
                }
                else
                {
                    if (cityMainObject != null)
                    {
                        cityMainObject.SetActive(false);
                    }


                    if (battleSceneObject == null)
                    {
                        battleSceneObject = Object.Instantiate(Resources.Load("Game/SceneAI/BattleScene")) as GameObject;
                    }

                    // The background is loaded from Texture/BattleBG/ plus the row's BackgroundPic
                    // and applied to the shared battle scene, so one prefab serves every battle
                    // stage.
                    Texture tex = Resources.Load<Texture>("Texture/BattleBG/" + scenedata.BackgroundPic);

                    BattleSceneBackground bg = battleSceneObject.GetComponent<BattleSceneBackground>();
                    if (bg == null)
                    {
                        LogManager.Instance.Log("BattleSceneBackground not found.");
                    }
                    else
                    {
                        bg.SetTexture(tex);
                    }


                    battleSceneObject.SetActive(true);
                }

                // Fog is switched off for every table scene except the main city.
                RenderSettings.fog = false;

                QhProfiler.End();
            }
            
            // A missing BGM only logs an error, and a missing BGS is skipped without a message.
            if (string.IsNullOrEmpty(scenedata.BGMResource))
            {
                LogManager.Instance.LogError("BGM Reousrce = null Path = {0}  ID = {1}", string.IsNullOrEmpty(scenedata.BGMResource), sceneID);
            }
            else
            {
                SoundManager.instance.PlayBGM(scenedata.BGMResource);
            }
            
            if (!string.IsNullOrEmpty(scenedata.BGSResource))
            {
                SoundManager.instance.PlayBGS(scenedata.BGSResource);
            }
			
        } 
        UpdateLoadingProgress(0.3f);     
        
        QhProfiler.Begin("PreLoad");
        
        
        // UI preloading for the new type finishes before the scene AI is created, because the
        // battle AIs wait on windows opened from it.
        yield return Common.StartCoroutine(UIManager.Instance.PreLoad(scenetype));
        UpdateLoadingProgress(0.5f);   
        yield return new WaitForEndOfFrame();
        QhProfiler.End();
        
        QhProfiler.Begin("LoadSceneObject");
        
        yield return LoadSceneObject(scenetype);
        
        UpdateLoadingProgress(0.9f);

		QhProfiler.End();


        // Listeners to SCENE_CHANGE_AFTER receive the scene ID and type and can hold the
        // transition until their coroutine ends.
        yield return NotifyManager.instance.OnTriggerCoroutine(NOTIYFY_TYPE.SCENE_CHANGE_AFTER, new object[] { sceneID, scenetype });
        
        UpdateLoadingProgress(0.95f);
        // Unused assets are unloaded only after the new scene AI has loaded its own, so shared
        // assets stay in memory.
        ResourceManager.Instance.UnloadUnUsedAssets();
        UpdateLoadingProgress(0.98f);
        yield return AfterLoadingScene(scenetype, sceneID);

		UpdateLoadingProgress(1f);
        yield return new WaitForEndOfFrame();
		// The loading screen is hidden before the dialogs, and isLoading stays true until they
		// finish.
		UIManager.Instance.ShowLoading(false, scenetype);
		yield return Common.StartDontDestroyCoroutine(AfterLoadingDialog(scenetype, sceneID));
		isLoading = false;

		QhProfiler.End();
		QhProfiler.Print();

        yield break;
	}
	
	/// <summary>
	/// Maps level progress from 0 to 1 onto the loading bar's 0.1 to 0.3 range; halfway through,
	/// the bar shows 0.2.
	/// </summary>
	private IEnumerator LoadLevelRoutine(string levelName) 
	{
		AsyncOperation request =  Application.LoadLevelAsync(levelName);
		
		// Loops until progress reaches 1 and the operation reports done, updating the bar once per
		// frame.
		while(request.progress < 1 || !request.isDone) 
		{	
			UpdateLoadingProgress(0.1f + 0.2f*request.progress);
			yield return null;
		}
		
	}
	
	private void UpdateLoadingProgress(float value)
	{
		if (loadingUI)
		{
			loadingUI.mProgressBar.value = value;
		}
	}
	
	protected Coroutine LoadSceneObject(SCENETYPE scenetype)
	{
		return Common.StartDontDestroyCoroutine(LoadSceneObject_IEnu(scenetype));
	}
	
	/// <summary>
	/// Builds the scene AI for the new type from the stored fields. Most battle types follow one
	/// order: open BATTLE_MAIN_EX and wait until it is open, add the type's AI component,
	/// PreInitialize, wait for manual init or one frame, load battle pools, then PreLoad.
	/// </summary>
	protected IEnumerator LoadSceneObject_IEnu(SCENETYPE scenetype)
	{
		if (sceneAIObject != null)
		{			
			// DestroyImmediate removes the old AI at once, so it never coexists with the new one
			// created in this same frame.
			Object.DestroyImmediate(sceneAIObject);
		}
        
        if (scenetype == SCENETYPE.LOGIN)
        {
            // The notice window opens only when the runtime setting is non-zero, and loading waits
            // until it is actually open.
            if(RuntimeConfig.GetInt( RuntimeConfig.NoticeVisible, 0) != 0)
			{
				UIManager.Instance.OpenUIWindow(UITYPE.NOTICE, SHOW_EFFECT.NONE);
				while(!UIManager.Instance.IsOpen(UITYPE.NOTICE))
				{
					yield return new WaitForEndOfFrame();
				}
			}

			sceneAIObject = new GameObject("SceneAI");
			SceneAILogin sceai = sceneAIObject.AddComponent<SceneAILogin>();
         
			mSceneAI = sceai;
            
            sceai.PreInitialize();
            
            yield return Common.StartDontDestroyCoroutine(mSceneAI.PreLoad());
        }
		else if (scenetype == SCENETYPE.COUNTRYBATTLE)
		{
			sceneAIObject = Object.Instantiate(Resources.Load("Game/SceneAI/CountryBattleAI"))	as GameObject;
		
			yield return new WaitForEndOfFrame();

			if (sceneAIObject != null)
			{	
				mSceneAI = sceneAIObject.GetComponent<SceneCountryBattle>();
			}

			UIManager.Instance.OpenUIWindow(UITYPE.CountryBattle_Main, SHOW_EFFECT.NONE);
			QHUI_CountryBattleMain uiMain = UIManager.Instance.GetWindowScript<QHUI_CountryBattleMain>(UITYPE.CountryBattle_Main);
			// Country battle loading waits for its main window to finish building the minimap.
			while(!uiMain.isInitMiniMap)
			{
				yield return new WaitForEndOfFrame();
			}
		}
        else if (scenetype == SCENETYPE.MAINCITY)
        {
            UIManager.Instance.OpenUIWindow(UITYPE.CITYMAIN, SHOW_EFFECT.NONE);
			// The city main window is opened before the city AI is created, and the OnOpenUIWindow
			// event is raised once loading is done.
			sceneAIObject = Object.Instantiate(Resources.Load("Game/SceneAI/CityMainAI"))	as GameObject;
			yield return new WaitForEndOfFrame();
			if (sceneAIObject != null)
			{	
				mSceneAI = sceneAIObject.GetComponent<SceneCityMain>();


				if (mSceneAI != null)
				{
					mSceneAI.PreInitialize();
					yield return BattlePoolManagerEX.current.StartLoading();
					// Only one frame is waited when pools are still loading after StartLoading
					// returns.
					if (BattlePoolManagerEX.current.IsLoading())
					{	
						yield return new WaitForEndOfFrame();
					}
					yield return Common.StartDontDestroyCoroutine(mSceneAI.PreLoad());
				}
			}

			NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnOpenUIWindow, new object[]{UITYPE.CITYMAIN});
        }
        else if (scenetype == SCENETYPE.BATTLE)
        {
            UIManager.Instance.OpenUIWindow(UITYPE.BATTLE_MAIN_EX, SHOW_EFFECT.NONE);
            while (!UIManager.Instance.IsOpen(UITYPE.BATTLE_MAIN_EX))
            {
                yield return new WaitForEndOfFrame();
            }

            sceneAIObject = new GameObject("SceneAI");
            SceneAI_BattleExPVE sceai = sceneAIObject.AddComponent<SceneAI_BattleExPVE>();

            mSceneAI = sceai;
            sceai.PreInitialize(lastStage);
            while (!sceai.isStartManualInitFinished())
            {
                yield return new WaitForEndOfFrame();
            }
            yield return BattlePoolManagerEX.current.StartLoading();
            if (BattlePoolManagerEX.current.IsLoading())
            {
                yield return new WaitForEndOfFrame();
            }
            yield return Common.StartDontDestroyCoroutine(mSceneAI.PreLoad());
        }
        else if (scenetype == SCENETYPE.MYSTERIOUSCAVE)
        {
            UIManager.Instance.OpenUIWindow(UITYPE.BATTLE_MAIN_EX, SHOW_EFFECT.NONE);
            while (!UIManager.Instance.IsOpen(UITYPE.BATTLE_MAIN_EX))
            {
                yield return new WaitForEndOfFrame();
            }

            sceneAIObject = new GameObject("SceneAI");
            SceneAI_BattleExMysteriousCave sceai = sceneAIObject.AddComponent<SceneAI_BattleExMysteriousCave>();
            mSceneAI = sceai;
            // Uses the function and stage IDs stored by StartMysteriousCave plus the player's
            // battle hero attributes.
            sceai.PreInitialize(funId_MysteriousCave, stageId_MysteriousCave, DataManager.Instance.data_BattleHeroAttrList);
            while (!sceai.isStartManualInitFinished())
            {
                yield return new WaitForEndOfFrame();
            }
            yield return BattlePoolManagerEX.current.StartLoading();
            if (BattlePoolManagerEX.current.IsLoading())
            {
                yield return new WaitForEndOfFrame();
            }
            yield return Common.StartDontDestroyCoroutine(mSceneAI.PreLoad());
        }
        else if (scenetype == SCENETYPE.BATTLE_WAR)
        {
            UIManager.Instance.OpenUIWindow(UITYPE.BATTLE_MAIN_EX, SHOW_EFFECT.NONE);
            while (!UIManager.Instance.IsOpen(UITYPE.BATTLE_MAIN_EX))
            {
                yield return new WaitForEndOfFrame();
            }

			sceneAIObject = new GameObject("SceneAI");
			SceneAI_BattleExWar sceai = sceneAIObject.AddComponent<SceneAI_BattleExWar>();
            mSceneAI = sceai;
            // War, PVP, treasure and post AIs receive the decoded battle data and wait a single
            // frame instead of polling for manual init.
            sceai.PreInitialize(lastAutoData);
            yield return new WaitForEndOfFrame();
            yield return  BattlePoolManagerEX.current.StartLoading();
            if (BattlePoolManagerEX.current.IsLoading())
            {
                yield return new WaitForEndOfFrame();
            }
            yield return Common.StartDontDestroyCoroutine(mSceneAI.PreLoad());
        }
        else if (scenetype == SCENETYPE.TUTORIAL)
        {
            QhProfiler.Begin("TUTORIAL");
            
            UIManager.Instance.OpenUIWindow(UITYPE.BATTLE_MAIN_EX, SHOW_EFFECT.NONE);
            while(!UIManager.Instance.IsOpen(UITYPE.BATTLE_MAIN_EX))
            {
                yield return new WaitForEndOfFrame();
            }
            
            sceneAIObject = new GameObject("SceneAI");
            SceneAI_BattleExTutorial sceai = sceneAIObject.AddComponent<SceneAI_BattleExTutorial>();

            QhProfiler.Begin("PreInitialize");
            
            mSceneAI = sceai;
            sceai.PreInitialize(lastStage);

            QhProfiler.End();


            QhProfiler.Begin("isStartManualInitFinished");

            while (!sceai.isStartManualInitFinished())
            {
                yield return new WaitForEndOfFrame();
            }
            
            QhProfiler.End();
            
            
            QhProfiler.Begin("StartLoading");
            
            yield return BattlePoolManagerEX.current.StartLoading();
            if (BattlePoolManagerEX.current.IsLoading())
            {
                yield return new WaitForEndOfFrame();
            }
            
            QhProfiler.End();

            QhProfiler.Begin("PreLoad");   
            
            yield return Common.StartDontDestroyCoroutine(mSceneAI.PreLoad());

            QhProfiler.End();
            
            
            QhProfiler.End();
        }
        else if (scenetype == SCENETYPE.HERO_ROAD)
        {
            UIManager.Instance.OpenUIWindow(UITYPE.BATTLE_MAIN_EX, SHOW_EFFECT.NONE);
            while (!UIManager.Instance.IsOpen(UITYPE.BATTLE_MAIN_EX))
            {
                yield return new WaitForEndOfFrame();
            }
            
            sceneAIObject = new GameObject("SceneAI");
            SceneAI_BattleExHeroRoad sceai = sceneAIObject.AddComponent<SceneAI_BattleExHeroRoad>();
            mSceneAI = sceai;
            
            // The chapter entry is looked up with the stored chapter ID.
            soldaNia.mProject.gameServer.protos.Sm_HeroOfRoad_ChapterInfo chapterInfo = DataManager.Instance.data_HeroOfRoad.chapterInfoDics[lastChaperId];
            // Picks one of three slots per difficulty by country: for country 2 at hard level 3,
            // idIndex is 2 - 1 + (3 - 1) * 3 = 7.
            int idIndex = (int)chapterInfo.country - 1 + (lastHardLevel - 1) * 3;
            sceai.PreInitialize(lastChaperId, lastHardLevel, idIndex);
            while (!sceai.isStartManualInitFinished())
            {
                yield return new WaitForEndOfFrame();
            }
            yield return BattlePoolManagerEX.current.StartLoading();
            if (BattlePoolManagerEX.current.IsLoading())
            {
                yield return new WaitForEndOfFrame();
            }
            yield return Common.StartDontDestroyCoroutine(mSceneAI.PreLoad());
        }
        else if (scenetype == SCENETYPE.BATTLE_PVP)
        {
            UIManager.Instance.OpenUIWindow(UITYPE.BATTLE_MAIN_EX, SHOW_EFFECT.NONE);
            while (!UIManager.Instance.IsOpen(UITYPE.BATTLE_MAIN_EX))
            {
                yield return new WaitForEndOfFrame();
            }
            
            sceneAIObject = new GameObject("SceneAI");  
            SceneAI_BattleExPVP sceai = sceneAIObject.AddComponent<SceneAI_BattleExPVP>();
            mSceneAI = sceai;
            sceai.PreInitialize(lastAutoData, pvpType);
            yield return new WaitForEndOfFrame();
            yield return BattlePoolManagerEX.current.StartLoading();
            if (BattlePoolManagerEX.current.IsLoading())
            {
                yield return new WaitForEndOfFrame();
            }
            yield return Common.StartDontDestroyCoroutine(mSceneAI.PreLoad());
        }
        else if (scenetype == SCENETYPE.FINDTREASURE)
        {
            UIManager.Instance.OpenUIWindow(UITYPE.BATTLE_MAIN_EX, SHOW_EFFECT.NONE);
            while (!UIManager.Instance.IsOpen(UITYPE.BATTLE_MAIN_EX))
            {
                yield return new WaitForEndOfFrame();
            }

            sceneAIObject = new GameObject("SceneAI");
            SceneAI_BattleExFindTreasure sceai = sceneAIObject.AddComponent<SceneAI_BattleExFindTreasure>();
            mSceneAI = sceai;
            sceai.PreInitialize(lastAutoData);
            yield return new WaitForEndOfFrame();
            yield return BattlePoolManagerEX.current.StartLoading();
            if (BattlePoolManagerEX.current.IsLoading())
            {
                yield return new WaitForEndOfFrame();
            }
            yield return Common.StartDontDestroyCoroutine(mSceneAI.PreLoad());
        }
        else if (scenetype == SCENETYPE.POST_WAR)
        {
            UIManager.Instance.OpenUIWindow(UITYPE.BATTLE_MAIN_EX, SHOW_EFFECT.NONE);
            while (!UIManager.Instance.IsOpen(UITYPE.BATTLE_MAIN_EX))
            {
                yield return new WaitForEndOfFrame();
            }

            sceneAIObject = new GameObject("SceneAI");
            SceneAI_BattleExPost sceai = sceneAIObject.AddComponent<SceneAI_BattleExPost>();
            mSceneAI = sceai;
            sceai.PreInitialize(lastAutoData);
            yield return new WaitForEndOfFrame();
            yield return BattlePoolManagerEX.current.StartLoading();
            if (BattlePoolManagerEX.current.IsLoading())
            {
                yield return new WaitForEndOfFrame();
            }
            yield return Common.StartDontDestroyCoroutine(mSceneAI.PreLoad());
        }
        else if (scenetype == SCENETYPE.TOWER)
        {
            UIManager.Instance.OpenUIWindow(UITYPE.BATTLE_MAIN_EX, SHOW_EFFECT.NONE);
            while (!UIManager.Instance.IsOpen(UITYPE.BATTLE_MAIN_EX))
            {
                yield return new WaitForEndOfFrame();
            }
            
            sceneAIObject = new GameObject("SceneAI");
            SceneAI_BattleExTower sceai = sceneAIObject.AddComponent<SceneAI_BattleExTower>();
            mSceneAI = sceai;
            // lastSceneID is the scene ID of this transition, taken from the tower floor row in
            // StartBattleTower.
            sceai.PreInitialize(lastFloorId, lastIdx, lastSceneID);

            while (!sceai.isStartManualInitFinished())
            {
                yield return new WaitForEndOfFrame();
            }
            yield return BattlePoolManagerEX.current.StartLoading();
            if (BattlePoolManagerEX.current.IsLoading())
            {
                yield return new WaitForEndOfFrame();
            }
            yield return Common.StartDontDestroyCoroutine(mSceneAI.PreLoad());
        }
		else if (scenetype == SCENETYPE.LEAGUEBOSS)
		{
			UIManager.Instance.OpenUIWindow(UITYPE.BATTLE_MAIN_EX, SHOW_EFFECT.NONE);
			while (!UIManager.Instance.IsOpen(UITYPE.BATTLE_MAIN_EX))
			{
				yield return new WaitForEndOfFrame();
			}
			
			sceneAIObject = new GameObject("SceneAI");
			SceneAI_BattleExConsortiaBoss sceai = sceneAIObject.AddComponent<SceneAI_BattleExConsortiaBoss>();
			mSceneAI = sceai;
			// The league boss AI is given the current scene ID rather than any value stored by
			// StartLeagueBoss.
			sceai.PreInitialize(currentSceneID);
			
			while (!sceai.isStartManualInitFinished())
			{
				yield return new WaitForEndOfFrame();
			}
			yield return BattlePoolManagerEX.current.StartLoading();
			if (BattlePoolManagerEX.current.IsLoading())
			{
				yield return new WaitForEndOfFrame();
			}
			yield return Common.StartDontDestroyCoroutine(mSceneAI.PreLoad());
		}
		// Clears the stage, chapter and difficulty after use so a later transition cannot reuse
		// them.
		lastStage = -1;
		lastChaperId = -1;
		lastHardLevel = -1;
	}


	protected Coroutine AfterLoadingScene(SCENETYPE scenetype, int sceneID)
	{
		return Common.StartDontDestroyCoroutine(AfterLoadingScene_IEnu(scenetype, sceneID));
	}
	
	/// <summary>
	/// Calls OnStart on the new scene AI once loading is complete. Login uses the stored reference
	/// and other types fetch their component from the AI object. Main city and country battle get
	/// no call here.
	/// </summary>
	protected IEnumerator AfterLoadingScene_IEnu(SCENETYPE scenetype, int sceneID)
	{
		if (scenetype == SCENETYPE.LOGIN)
		{
			SceneAILogin ai = mSceneAI as SceneAILogin;
			ai.OnStart();
		}
		else if (scenetype == SCENETYPE.BATTLE)
		{
			SceneAI_BattleExPVE ai = sceneAIObject.GetComponent<SceneAI_BattleExPVE>();
			ai.OnStart();
		}
        else if (scenetype == SCENETYPE.BATTLE_WAR)
        {
            SceneAI_BattleExWar ai = sceneAIObject.GetComponent<SceneAI_BattleExWar>();
            ai.OnStart();
        }
        else if (scenetype == SCENETYPE.TUTORIAL)
        {
            SceneAI_BattleExTutorial ai = sceneAIObject.GetComponent<SceneAI_BattleExTutorial>();
            ai.OnStart();
        }
        else if (scenetype == SCENETYPE.HERO_ROAD)
        {
            SceneAI_BattleExHeroRoad ai = sceneAIObject.GetComponent<SceneAI_BattleExHeroRoad>();
            ai.OnStart();
        }
		else if (scenetype == SCENETYPE.BATTLE_PVP)
		{
			SceneAI_BattleExPVP ai = sceneAIObject.GetComponent<SceneAI_BattleExPVP>();
			ai.OnStart();
		}
        else if (scenetype == SCENETYPE.FINDTREASURE)
        {
            SceneAI_BattleExFindTreasure ai = sceneAIObject.GetComponent<SceneAI_BattleExFindTreasure>();
            ai.OnStart();
        }
        else if (scenetype == SCENETYPE.TOWER)
        {
            SceneAI_BattleExTower ai = sceneAIObject.GetComponent<SceneAI_BattleExTower>();
            ai.OnStart();
        }
        else if (scenetype == SCENETYPE.POST_WAR)
        {
            SceneAI_BattleExPost ai = sceneAIObject.GetComponent<SceneAI_BattleExPost>();
            ai.OnStart();
        }
        else if (scenetype == SCENETYPE.MYSTERIOUSCAVE)
        {
            SceneAI_BattleExMysteriousCave ai = sceneAIObject.GetComponent<SceneAI_BattleExMysteriousCave>();
            ai.OnStart();
        }
		else if (scenetype == SCENETYPE.LEAGUEBOSS)
		{
			SceneAI_BattleExConsortiaBoss ai = sceneAIObject.GetComponent<SceneAI_BattleExConsortiaBoss>();
			ai.OnStart();
		}

        yield break;
	}
	
	/// <summary>
	/// Runs after the loading screen hides. Login waits one frame if the UI is still loading, and
	/// tutorial and early-level battle log elapsed loading time.
	/// </summary>
	protected IEnumerator AfterLoadingDialog(SCENETYPE scenetype, int sceneID)
	{
		if (scenetype == SCENETYPE.LOGIN)
		{
			if (UIManager.Instance.IsLoading())
			{
				yield return new WaitForEndOfFrame();
			}
		}
		else if (scenetype == SCENETYPE.TUTORIAL)
		{
			float timecost = Time.realtimeSinceStartup - lastSceneStartLoading;
			PlatformLogger.Log(PlatformLogger.LogCode.TUTORIALBATTLE_LOADINGCOST, timecost.ToString());
			
		}
		else if (scenetype == SCENETYPE.BATTLE && DataManager.Instance.data_player != null && DataManager.Instance.data_player.level <= 12)
		{
			// For a level 5 player whose load took 3.2 seconds, the logged text is "5:3.2".
			float timecost = Time.realtimeSinceStartup - lastSceneStartLoading;
			PlatformLogger.Log(PlatformLogger.LogCode.PVE_LOADINGCOST,  string.Format("{0}:{1}", DataManager.Instance.data_player.level, timecost));
			
		}
		yield break;
	}
}
