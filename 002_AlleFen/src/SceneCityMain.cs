/*
 * Drives the city scene. OnStart resolves the camera path and tap handler and registers network
 * message handlers, and OnDestroy removes them. PreInitialize hands the battle pool the model
 * names of heroes saved in player prefs. The PreLoad coroutine binds each placed building to its
 * table row and server data, builds its collider and name card, then refreshes the indicator
 * bubbles before setting isPreLoadFinished. After that, Update runs a timed tick and keeps city
 * characters following the camera, while server messages and building clicks lead to per-building
 * updates, upgrade effects and UI windows. The static CityBuilding.buildingList, keyed by building
 * id, is the state most methods read.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;
using soldaNia.mProject.gameServer;
using AlleFen;
using ProtoBuf;

/// <summary>
/// Overrides three SceneAIBase steps: OnStart and PreInitialize call the base at their end, and
/// PreLoad sets the inherited isPreLoadFinished flag when it is done.
/// </summary>
public class SceneCityMain : SceneAIBase
{
	public CityCamera mCityCameraPath;

	public GameObject mTapCollider;

	public GameObject mBuildingLevelUpEffect;

	public GameObject mCityHallLevelUpEffect;

	public QHUI_CityMainTapScreen mTapScript;

	public CityCharacterMoveManager mCharacterManager;

	/// <summary>
	/// Becomes true near the end of OnStart; until then Update still runs the timed tick but skips
	/// character following.
	/// </summary>
	protected bool isInitialized = false;

	/// <summary>
	/// Seconds between timed ticks in Update.
	/// </summary>
	private float tickDistance = 1f;

	/// <summary>
	/// Starts equal to tickDistance, and the test is strictly greater, so the first tick fires on
	/// the first frame: 1 + 0.016 = 1.016 &gt; 1.
	/// </summary>
	private float tickTime = 1f;

	public override void OnStart()
	{
		// When the inspector leaves this unset, it falls back to the scene object named CityPath
		// and takes its CityCamera component.
		if (mCityCameraPath == null)
		{
			GameObject cityPath = GameObject.Find("CityPath");
			mCityCameraPath = cityPath.GetComponent<CityCamera>();
		}

		// mTapScript is only overwritten when a collider is assigned; otherwise it keeps its
		// inspector value.
		if (mTapCollider != null)
		{
			mTapScript = mTapCollider.GetComponent<QHUI_CityMainTapScreen>();
		}
			
		// 消息订阅
		GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_RESIDENCES, OnReceiveResidenceInfo);
		GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_SAWMILLS, OnReceiveSawmillInfo);
		GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_RESOURCE_POINT, OnReceiveResourceInfo);
		GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_PLAYER, OnReceivePlayerInfo);
		GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_HERO_OF_ROAD, OnReceiveHeroRoadInfo);
		GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_HERO_OF_ROAD, OnReceiveHeroRoadInfo);
		GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_ITEM_BAG, OnReceiveItemInfo);
		GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_HEROS, OnReceiveHeroInfo);
		GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_HEROS, OnReceiveHeroInfo);
		GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_CONSORTIA, OnReceiveConsortiaInfo);

		// The handlers registered above stay active until OnDestroy removes them.
		isInitialized = true;
		
		base.OnStart();
	}

	/// <summary>
	/// Each AddMsgNotify in OnStart has a matching delete here with the same type and handler, so a
	/// new subscription needs a new delete line as well.
	/// </summary>
	void OnDestroy()
	{
		// 取消订阅
		GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_RESIDENCES, OnReceiveResidenceInfo);
		GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_SAWMILLS, OnReceiveSawmillInfo);
		GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_RESOURCE_POINT, OnReceiveResourceInfo);
		GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_PLAYER, OnReceivePlayerInfo);
		GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_HERO_OF_ROAD, OnReceiveHeroRoadInfo);
		GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_HERO_OF_ROAD, OnReceiveHeroRoadInfo);
		GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_ITEM_BAG, OnReceiveItemInfo);
		GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_HEROS, OnReceiveHeroInfo);
		GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_HEROS, OnReceiveHeroInfo);
		GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_CONSORTIA, OnReceiveConsortiaInfo);
	}

	void Update()
	{
		// The counter resets to 0 instead of subtracting tickDistance, so any overshoot is
		// dropped. At 60 fps, 60 frames sum to about 1.0, which is not greater than 1, so a tick
		// fires about every 61 frames.
		tickTime += Time.deltaTime;
		if(tickTime > tickDistance)
		{
			tickTime = 0;

			// 当玩家在城镇时更新所有的宴会时间信息
			DataManager.Instance.data_Tavern.UpdateAllFeast();
			
			// 更新所有建筑的升级时间信息
			DataManager.Instance.data_buildings.UpDateAllBuildingTime();
			
			// 当玩家在城镇的时候，检查酒馆的状态
			CheckTavernBubble();

			// 更新兵营的CD
			SData_NewBarracks.UpdateCD();
		}

		// 当玩家在城镇的时候，初始化之后才更新 
		if(!isInitialized)
		{
			// Only character following is gated here; the timed tick above runs before
			// initialization too.
			return;
		}
		
		// 随着城镇摄像机的移动更新城镇人物的移动
		if(mCityCameraPath != null && mCharacterManager != null &&  mCityCameraPath.mainItem != null)
		{
			// Each frame, the position of the camera's main item becomes the characters' target,
			// so they follow the camera's movement.
			mCharacterManager.SetTargetPosition(mCityCameraPath.mainItem.position);
		}
	}

	public override bool PreInitialize(params object[] objs)
	{
		// The saved dictionary's values are treated as hero ids and looked up in the owned-hero
		// list. Heroes that are not owned, have no table row or have an invalid model resource are
		// skipped. The surviving model names are lowercased and passed on, even when the list is
		// empty.
		QHDictionary<int, int> pveHeroList = PlayerPrefManager.GetDicListValue_KIntVInt(PlayerPrefManager.pveHeroList);
		QHList<string> models = new QHList<string>();
		for (int i = 0; i < pveHeroList.keyList.Count; i++) 
		{
			int key = pveHeroList.keyList[i];
			int value = pveHeroList[key];
			if (!DataManager.Instance.data_HeroTeam.mHasHeroList.ContainsKey(value))
				continue;
			
			SData_Hero data = DataManager.Instance.data_HeroTeam.mHasHeroList[value];
			if (data.tableData == null || TABLE.IsInvalid(data.tableData.ModelResource))
				continue;
			
			models.Add(data.tableData.ModelResource.ToLower());
		}
		BattlePoolManagerEX.current.UpdateModels(models);
		return base.PreInitialize(objs);
	}
	
	/// <summary>
	/// For each placed building: skip it if the table has no row for its id, otherwise bind the
	/// table row, then the server data, then refresh. The collider and name-card coroutines are
	/// awaited in turn, so each building finishes before the next starts. Afterwards clicks are
	/// routed to OnClickBuilding with the building id.
	/// </summary>
	public override System.Collections.IEnumerator PreLoad ()
	{
		var buildSDataList = DataManager.Instance.data_buildings.buildingList;
		
		Transform buildContainer = GameObject.Find("gongnengjianzhu").transform;
		
		for (int i = 0; i < CityBuilding.buildingList.Count; i++)
		{
			var script = CityBuilding.buildingList[CityBuilding.buildingList.keyList[i]];
			int id = script.buildingId;
			
			var tableData = TableManager.Instance.TableBuilding.GetElement(id);
			if(tableData == null)
			{
				continue;
			}

			// Stays null when the server list is missing or lacks this id, and SetSData then
			// receives null.
			SData_Building sdata = null;
			if(buildSDataList != null && buildSDataList.ContainsKey(id))
			{
				sdata = buildSDataList[id];
			}
			
			script.SetData(tableData);
			script.SetSData(sdata);
			script.RefreshBuilding();

			yield return Common.StartCoroutine(script.InitCollder());
			yield return Common.StartCoroutine(script.InitializeNameCard());

			script.RefreshBuildingLevelUpBubble();

			script.SetMessage(gameObject, "OnClickBuilding", id);
		}

		// Bubble checks run once after every building is bound, because they read each building's
		// server data.
		RefreshAllBuildingLevelUpBubble();
		CheckHeroRoadBubble();
		CheckBlackSmithBubble();
		CheckBarrackBubble();
		isPreLoadFinished = true;
	}
	
	/// <summary>
	/// Rebinds one building after it unlocks. It repeats PreLoad's bind-and-refresh steps but skips
	/// the collider and name-card setup, and it stops early when no scene building has that id.
	/// </summary>
	public IEnumerator OnBuilidngUnLock(int id)
	{
		var buildDataList = DataManager.Instance.data_buildings.buildingList;
		
		SData_Building buildSData = buildDataList[id];
		{
			QH_Data_Building data = TableManager.Instance.TableBuilding.GetElement(id);
			
			if(!CityBuilding.buildingList.ContainsKey(buildSData.id))
			{
				yield break;
			}
			
			CityBuilding buildingScript = CityBuilding.buildingList[buildSData.id];
			buildingScript.SetData(data);
			buildingScript.SetSData(buildSData);
			buildingScript.RefreshBuilding();

			buildingScript.RefreshBuildingLevelUpBubble();
		}
	}
	
	/// <summary>
	/// Unknown ids are ignored, so the call does nothing when that building is not in the scene.
	/// </summary>
	public void OnBuildingUpGrade(int id)
	{
		if(!CityBuilding.buildingList.ContainsKey(id))
			return;
		
		CityBuilding cityBuilding = CityBuilding.buildingList[id];
		cityBuilding.OnBuildingUpGrade();
	}

	/// <summary>
	/// Chooses the upgrade effect by building type: the city hall uses its own prefab and every
	/// other type uses the shared one. It then lets the building finish its own completion, plays
	/// the sound, and refreshes all level-up bubbles, since a finished upgrade can change what else
	/// may be upgraded.
	/// </summary>
	public void OnBuildingUpGradeComplete(int id)
	{
		if(!CityBuilding.buildingList.ContainsKey(id))
			return;
		
		CityBuilding cityBuilding = CityBuilding.buildingList[id];

		GameObject effect = null;
		// 城门(主城建筑升级特效)
		if(cityBuilding.mData.Type == (int)BUILDINGTYPE.CITYHALL)
		{
			effect = Instantiate(mCityHallLevelUpEffect) as GameObject;
			Common.AddChildToGameObject(cityBuilding.gameObject, effect);
			effect.transform.localEulerAngles = new Vector3(0, 0, 0);
			// The effect is removed 5 seconds after this call, whether or not it has been
			// activated yet.
			Destroy(effect, 5);
			effect.SetActive(true);
		}
		else
		{
			// 建筑升级特效
			effect = Instantiate(mBuildingLevelUpEffect) as GameObject;
			Common.AddChildToGameObject(cityBuilding.gameObject, effect);
			effect.transform.localEulerAngles = new Vector3(0, 0, 0);
			Destroy(effect, 5);
			effect.SetActive(true);
		}
		
		cityBuilding.OnBuildingUpGradeComplete();

		// 播放建筑升级完成音效
		PlayBuildCompleteSound();

		RefreshAllBuildingLevelUpBubble();
		CheckHeroRoadBubble();
	}
	
	void PlayBuildCompleteSound()
	{
		SoundManager.StaticPlaySE("Sound/SE/UISE_build_lvup");
	}
	
	public void OnGainBuildingResource(bool b, int id)
	{
		if(!CityBuilding.buildingList.ContainsKey(id))
			return;
		
		// The direct cast means the id must belong to a CityResourceBuilding.
		CityResourceBuilding script = (CityResourceBuilding) CityBuilding.buildingList[id];
		script.OnGainResource(b);
	}
	
	/// <summary>
	/// Checks run in order, and the first that ends the coroutine wins. A building under
	/// construction may only open the level-up window. An upgrading building always does. A
	/// building ready to gain sends a gain request. Otherwise the type-specific blocks below run;
	/// each compares data.Type to one value, so at most one opens.
	/// </summary>
	public IEnumerator OnClickBuilding(int buildingid)
	{
		QH_Data_Building data = TableManager.Instance.TableBuilding.GetElement(buildingid);
		
		
		CityBuilding buildingScript = CityBuilding.buildingList[buildingid];

		if(data == null)
		{
			LogManager.Instance.LogError("TableBuilding does not contain bildid({0})!!", buildingid);
			yield break; 
		}

		if (buildingScript.mState == BUILDSTATE.BUILDING)
		{
			if (buildingScript.mData.Type == (int)BUILDINGTYPE.CITYHALL)
			{
				// Example: with a configured level of 5, a city hall at level 3 opens only the
				// level-up window, while one at level 5 falls through to the NewCityHall window
				// below.
				int levelCfg = ConfigLoaderUtils.Parse<int,int>(TableManager.Instance.TableBuildingAllConfig, BuildingAllConfigConstants.CITYHALL_AFFAIRS_OPENLEVEL);
                if (buildingScript.mSMData.level < levelCfg)
				{
					if (UIManager.Instance.OpenUIWindow(UITYPE.BUILDINGLEVELUP))
					{
						QHUI_CityBuildingLevelUp ui = UIManager.Instance.GetWindowScript<QHUI_CityBuildingLevelUp>(UITYPE.BUILDINGLEVELUP);
						ui.SetData(data, buildingScript.mSMData, UITYPE.NONE);
					}
					yield break;
				}
			}
			else
			{
				// A non-city-hall building with no server data does nothing when clicked.
				if (buildingScript.mSMData == null)
					yield break;
				
				// Level 0 opens only the level-up window. The type-specific window below is not
				// tried.
				if (buildingScript.mSMData.level == 0) 
				{
					if (UIManager.Instance.OpenUIWindow(UITYPE.BUILDINGLEVELUP))
					{
						QHUI_CityBuildingLevelUp ui = UIManager.Instance.GetWindowScript<QHUI_CityBuildingLevelUp>(UITYPE.BUILDINGLEVELUP);
						ui.SetData(data, buildingScript.mSMData, UITYPE.NONE);
					}
					yield break;
				}
			}
		}
		else if (buildingScript.mState == BUILDSTATE.UPGRADE)
		{	
			if (buildingScript.mSMData == null)
				yield break;
			
			if (UIManager.Instance.OpenUIWindow(UITYPE.BUILDINGLEVELUP))
            {
				QHUI_CityBuildingLevelUp ui = UIManager.Instance.GetWindowScript<QHUI_CityBuildingLevelUp>(UITYPE.BUILDINGLEVELUP);
				ui.SetData(data, buildingScript.mSMData, UITYPE.NONE);
			}

			yield break;
		}

		// canGain is a shared flag; this file sets it true only when the resource window opens
		// below.
		if (QHUICtrl_Mission.Instance.canGain && buildingScript.mState == BUILDSTATE.GAIN)
		{
			if (NewPlayerGuideManager.Instance.isGuideOpen)
			{
				NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.GainMoney);
			}

			// 收获资源
			GGameMsgProcess.Instance.RequestGainBuildingResource(buildingid, data.Type);
			yield break;
		}

		if (data.Type == (int)BUILDINGTYPE.SILVER_STOREHOUSE 
			|| data.Type == (int)BUILDINGTYPE.FOODBANK 
			|| data.Type == (int)BUILDINGTYPE.WOODBANK)
		{
			// While the guide is open, outside free time, and on its GainMoney step, clicks on
			// these storehouses do nothing.
			if (NewPlayerGuideManager.Instance.isGuideOpen 
			    && !NewPlayerGuideManager.Instance.isFreeTime 
			    && (NewPlayerGuideManager.Instance.mCurrentEvent == PlayerGuideType.GainMoney))
			{
				yield break;
			}
			
			if (UIManager.Instance.OpenUIWindow(UITYPE.BUILDINGRESOURCE))
			{
				var resourceBuilding = UIManager.Instance.GetWindowScript<QHUI_CityResourceBuilding>(UITYPE.BUILDINGRESOURCE);
				if(resourceBuilding != null)
				{
					// The flag is set only after the window script is found.
					QHUICtrl_Mission.Instance.canGain = true;
					resourceBuilding.SetData(CityBuilding.buildingList[buildingid].mData, CityBuilding.buildingList[buildingid].mSMData);
				}
			}
		}

		// 处理建筑
		if (data.Type == (int)BUILDINGTYPE.CITYHALL)
		{
			if (UIManager.Instance.OpenUIWindow(UITYPE.NewCityHall))
			{
				QHUI_NewCityHallAffairs cityHall = UIManager.Instance.GetWindowScript<QHUI_NewCityHallAffairs>(UITYPE.NewCityHall);
				cityHall.SetData(CityBuilding.buildingList[buildingid].mData, CityBuilding.buildingList[buildingid].mSMData);
			}
		}
		
		if (data.Type == (int)BUILDINGTYPE.STOREHOUSE)
		{
			if (UIManager.Instance.OpenUIWindow(UITYPE.BUILDSTOREHOUSE))
            {
				var storehouse = UIManager.Instance.GetWindowScript<QHUI_CityBuildingStoreHouse>(UITYPE.BUILDSTOREHOUSE);
				storehouse.SetData(CityBuilding.buildingList[buildingid].mData, CityBuilding.buildingList[buildingid].mSMData);
			}
		}
		
		if (data.Type == (int)BUILDINGTYPE.FORGE)
		{
            if (UIManager.Instance.OpenUIWindow(UITYPE.BLACKSMITH))
			{
                QHUI_Blacksmith uiScript = UIManager.Instance.GetWindowScript<QHUI_Blacksmith>(UITYPE.BLACKSMITH);
				uiScript.SetData(CityBuilding.buildingList[buildingid].mSMData , CityBuilding.buildingList[buildingid].mData);
			}
		}

        if (data.Type == (int)BUILDINGTYPE.MARKET)
        {
            if (UIManager.Instance.OpenUIWindow(UITYPE.MARKET))
            {
                QHUI_Market uiScript = UIManager.Instance.GetWindowScript<QHUI_Market>(UITYPE.MARKET);
                uiScript.SetData(CityBuilding.buildingList[buildingid].mSMData, CityBuilding.buildingList[buildingid].mData);
            }
        }

		// The tavern and the blocks below open their windows without handing any data to them.
		if (data.Type == (int)BUILDINGTYPE.TAVERN)
		{
            if (UIManager.Instance.OpenUIWindow(UITYPE.TAVERN))
            {
            }
		}

		if (data.Type == (int)BUILDINGTYPE.PVE)
		{
            if (UIManager.Instance.OpenUIWindow(UITYPE.PVE))
			{
				QHUI_Pve uiScript = UIManager.Instance.GetWindowScript<QHUI_Pve>(UITYPE.PVE);
				uiScript.SetData(HardType.CommonLevel, InstanceType.Normal, ParamType.LatestStage);
			}
		}
		
		if (data.Type == (int)BUILDINGTYPE.BARRACKS)
		{
            if (UIManager.Instance.OpenUIWindow(UITYPE.NewBarracks))
			{
			}
		}

		if (data.Type == (int)BUILDINGTYPE.HERO_ROAT)
		{
            if (UIManager.Instance.OpenUIWindow(UITYPE.HEROOFROAD))
			{
			}
		}

		if (data.Type == (int)BUILDINGTYPE.PVP)
		{
			if (UIManager.Instance.OpenUIWindow(UITYPE.PvpNew))
			{
			}
		}

		//信箱
		if (data.Type == (int)BUILDINGTYPE.MAIL)
		{
			if (UIManager.Instance.OpenUIWindow(UITYPE.MAIL))
			{
			}
		}

		if (data.Type == (int)BUILDINGTYPE.TRAILTOWER)
		{
			if (UIManager.Instance.OpenUIWindow(UITYPE.TRIALTOWER))
			{
			}
		}
		
		if (data.Type == (int)BUILDINGTYPE.LEAGUEHALL)
		{
			// Whether the player has a league decides between the join-or-create window and the
			// own-league window.
			if (DataManager.Instance.data_League.myLeague==null)
			{
				if (UIManager.Instance.OpenUIWindow(UITYPE.ADDORCREATELEAGUE))
				{
				}
			}
			else
			{
                if (UIManager.Instance.OpenUIWindow(UITYPE.MYLEAGUE))
				{
				}
			}
		}

		//进入国战页面
		if (data.Type == (int)BUILDINGTYPE.COUNTRYSCENE)
		{
			// A non-empty hero list and a non-null team list open the battle window with isSkip
			// set; otherwise the general country war window opens, which is also the window
			// PVP_HOME opens below.
			if (QHUICtr_CountryWar.Instacne.heroList != null && QHUICtr_CountryWar.Instacne.heroList.Count > 0
			    && QHUICtr_CountryWar.Instacne.teamList != null)
			{
				if (UIManager.Instance.OpenUIWindow(UITYPE.CountryWarBattle))
				{
					QHUI_CountryWarBattle _script = UIManager.Instance.GetWindowScript<QHUI_CountryWarBattle>(
						UITYPE.CountryWarBattle);
					_script.isSkip = true;
					_script.UpdateLangYanValue();
				}
			}
			else
			{
				if (UIManager.Instance.OpenUIWindow(UITYPE.CountryWar))
				{
				}
			}
		}
		
		//进入兵池
		if (data.Type == (int)BUILDINGTYPE.CHESSBOARDPOOL)
		{
			if (UIManager.Instance.OpenUIWindow(UITYPE.PoolFront))
			{
			}
		}

		if (data.Type == (int)BUILDINGTYPE.PVP_HOME)
		{
			if (UIManager.Instance.OpenUIWindow(UITYPE.CountryWar))
			{
			}
		}
	}

	/// <summary>
	/// Returns null for an id with no scene building, instead of indexing the list directly.
	/// </summary>
	public CityBuilding GetBuildingScript(int id)
	{
		if(CityBuilding.buildingList.ContainsKey(id))
		{
			return CityBuilding.buildingList[id];
		}
		return null;
	}

	/// <summary>
	/// Visits every building in the scene list; the message handlers and upgrade completion call it
	/// whenever resources or levels may have changed.
	/// </summary>
	public void RefreshAllBuildingLevelUpBubble()
	{
		QHList<int> keys = CityBuilding.buildingList.keyList;
		for(int i=0; i<keys.Count; i++)
		{
			CityBuilding.buildingList[keys[i]].RefreshBuildingLevelUpBubble();
		}
	}
	
	/// <summary>
	/// Requires mCityCameraPath, which OnStart resolves; the drag methods below forward to it in
	/// the same way.
	/// </summary>
	public void UpdateCamera(Vector3 delta)
	{
		mCityCameraPath.UpdateCamera(delta);
	}
	
	public void DragStart()
	{
				
		mCityCameraPath.UpdatapeedStart();
	}

	public void DragEnd()
	{
	
		mCityCameraPath.UpdataSpeedEnd();
	}

	private void CheckBarrackBubble()
	{
		// The building type value is used as the building id key, as in the other bubble checks.
		if (!CityBuilding.buildingList.ContainsKey((int)BUILDINGTYPE.NewBarracks))
		{
			return;
		}
	
		// Shows the bubble only when server data exists and the barracks reports a red mark;
		// otherwise the bubble is hidden.
		if (CityBuilding.buildingList[(int)BUILDINGTYPE.NewBarracks].mSMData != null
		    && SData_NewBarracks.ShowRedMark())
		{
			CityBuilding.buildingList[(int)BUILDINGTYPE.NewBarracks].ShowOtherBubble(ResourceID.UI_NewBarracks);
		}
		else
		{
			CityBuilding.buildingList[(int)BUILDINGTYPE.NewBarracks].HideOtherBubble();
		}
		
	}
	
	/// <summary>
	/// Runs on every timed tick. Any feast with an mFreeTime of 0 shows the bubble and stops the
	/// scan; an empty feast list hides it.
	/// </summary>
	private void CheckTavernBubble()
	{
		if(!CityBuilding.buildingList.ContainsKey((int)BUILDINGTYPE.TAVERN))
		{
			return;
		}
		
		var feastList = DataManager.Instance.data_Tavern.mFeastList;
		
		for(int i=0; i<feastList.keyList.Count; i++)
		{
			if(feastList[feastList.keyList[i]].mFreeTime == 0)
			{
				CityBuilding.buildingList[(int)BUILDINGTYPE.TAVERN].ShowOtherBubble(ResourceID.TAVERN_BUBBLE);
				return;
			}
		}
		CityBuilding.buildingList[(int)BUILDINGTYPE.TAVERN].HideOtherBubble();
	}

	
	public void CheckHeroRoadBubble()
	{
		if(!CityBuilding.buildingList.ContainsKey((int)BUILDINGTYPE.HERO_ROAT))
		{
			return;
		}
		// With no server data or at level 0 the method returns without hiding, so any bubble
		// already shown stays as it was.
		if(CityBuilding.buildingList[(int)BUILDINGTYPE.HERO_ROAT].mSMData == null)
			return;
		if(CityBuilding.buildingList[(int)BUILDINGTYPE.HERO_ROAT].mSMData.level == 0)
            return;

		if(DataManager.Instance.data_HeroOfRoad.ShowMark())
		{
			CityBuilding.buildingList[(int)BUILDINGTYPE.HERO_ROAT].ShowOtherBubble(ResourceID.HEROROAD_BUBBLE);
		}
		else
		{
			CityBuilding.buildingList[(int)BUILDINGTYPE.HERO_ROAT].HideOtherBubble();
		}
	}

	public void CheckTrailTowerBubble()
	{
		if(!CityBuilding.buildingList.ContainsKey((int)BUILDINGTYPE.TRAILTOWER))
		{
			return;
		}
		if(CityBuilding.buildingList[(int)BUILDINGTYPE.TRAILTOWER].mSMData == null)
			return;
		if(CityBuilding.buildingList[(int)BUILDINGTYPE.TRAILTOWER].mSMData.level == 0)
            return;
	}
	
	public void CheckBlackSmithBubble()
	{
		if(!CityBuilding.buildingList.ContainsKey((int)BUILDINGTYPE.FORGE))
		{
			return;
		}
		// Same guard as the hero road check, with both conditions in one test.
		if(CityBuilding.buildingList[(int)BUILDINGTYPE.FORGE].mSMData == null || CityBuilding.buildingList[(int)BUILDINGTYPE.FORGE].mSMData.level == 0)
			return;
		
		if(DataManager.Instance.data_itemBag.CanMerge())
		{
			CityBuilding.buildingList[(int)BUILDINGTYPE.FORGE].ShowOtherBubble(ResourceID.BLACKSMITH_BUBBLE);
		}
		else
		{
			CityBuilding.buildingList[(int)BUILDINGTYPE.FORGE].HideOtherBubble();
		}
	}
	
	//请求信使返回的资源
	//概率掉资源
	public void OnReceiveResidenceInfo(GTCPMessage message)
	{
		var nsmResidence = message as NSMResidence;

		// For REVENUE, a failed result is dropped, and only the first entry's building is
		// forwarded.
		if (nsmResidence.msg.action == Sm_Residences.Action.REVENUE)
		{
			if(!nsmResidence.msg.isSuccess)
			{
				return;
			}
			
			int id = nsmResidence.msg.residencePojo[0].buildingId;
			bool b = nsmResidence.msg.isSuccess;
			
			OnGainBuildingResource(b, id);
		}
		else if (nsmResidence.msg.action == Sm_Residences.Action.gainResourceSmall)
		{
			// Unlike REVENUE, a failure here is still forwarded, carrying isSuccess as false.
			int id = nsmResidence.msg.residencePojo[0].buildingId;
			bool b = nsmResidence.msg.isSuccess;
			
			OnGainBuildingResource(b, id);
		}
		else
		{
			// Any other action refreshes each listed building that exists in the scene and ignores
			// ids that are not present.
			for(int i=0; i<nsmResidence.msg.residencePojo.Count; i++)
			{
				int id = nsmResidence.msg.residencePojo[i].buildingId;
				
				if(CityBuilding.buildingList.ContainsKey(id))
				{
					CityBuilding.buildingList[id].RefreshBuilding();	
				}
			}
		}
	}

	// The sawmill's gather ends as the residence's does.
	public void OnReceiveSawmillInfo(GTCPMessage message)
	{
		var nsmSawmill = message as NSMWoodMaker;

		if (nsmSawmill.msg.action == Sm_Sawmills.Action.RESP_REVENUE)
		{
			// Both success and failure are forwarded with the first entry's building id; other
			// sawmill actions are ignored.
			OnGainBuildingResource(nsmSawmill.msg.isSuccess, nsmSawmill.msg.sawmillPojo[0].buildingId);
		}
	}

	/// <summary>
	/// The message content is not read; only its arrival triggers the refresh. The handlers below
	/// work the same way.
	/// </summary>
	public void OnReceiveResourceInfo(GTCPMessage message)
	{
		// 根据资源量刷新所有的建筑是否可以升级
		RefreshAllBuildingLevelUpBubble();
	}

	public void OnReceivePlayerInfo(GTCPMessage message)
	{
		// 根据等级刷新所有的建筑是否可以升级
		RefreshAllBuildingLevelUpBubble();
	}

	public void OnReceiveHeroRoadInfo(GTCPMessage message)
	{
		// 刷新讨伐遗迹的气泡
		CheckHeroRoadBubble();
	}

	public void OnReceiveItemInfo(GTCPMessage mesage)
	{
		// 刷新铁匠铺气泡
		CheckBlackSmithBubble();
	}
	
	public void OnReceiveHeroInfo(GTCPMessage message)
	{
		// 刷新兵营气泡
		CheckBarrackBubble();
	}

	/// <summary>
	/// Only league messages whose action is RESP_BOSS are handled; boss actions not listed in the
	/// switch are ignored.
	/// </summary>
	private void OnReceiveConsortiaInfo(GTCPMessage message)
	{
		if(!(message is NSMLeague))
			return;

		var nsmLeague = message as NSMLeague;
		if(nsmLeague.msg.action != soldaNia.mProject.gameServer.protos.Sm_Consortia.Action.RESP_BOSS)
		{
			return;
        }
		switch (nsmLeague.msg.bossInfo.action)
		{
			//获取Boss信息
			case soldaNia.mProject.gameServer.protos.Sm_Consortia_Boss.Action.SYNC_HINT_POINT:
			{
				// The hint point is stored before the bubble refresh starts.
				DataManager.Instance.data_League.boss.hintPoint = nsmLeague.msg.bossInfo.hintPoint;
				CityBuilding.buildingList[(int) BUILDINGTYPE.
					LEAGUEHALL].StartRefreshBubble(AlleFen.ResourceID.NONE);
				break;
			}
                // 邀请或者取消邀请后刷新
            case soldaNia.mProject.gameServer.protos.Sm_Consortia_Boss.Action.recruit:
			case soldaNia.mProject.gameServer.protos.Sm_Consortia_Boss.Action.cancelrecruit:
			//参加boss活动的时候刷新
			case soldaNia.mProject.gameServer.protos.Sm_Consortia_Boss.Action.CaptainBoss:
			{
				CityBuilding.buildingList[(int) BUILDINGTYPE.
					LEAGUEHALL].StartRefreshBubble(AlleFen.ResourceID.NONE);
				break;
			}
		}
	}
}
