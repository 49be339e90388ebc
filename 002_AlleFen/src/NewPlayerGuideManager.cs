/*
 * Runs a table-driven new-player tutorial. Each guide row has up to four gates: player level,
 * building level, window state, and a triggering event. Rows are grouped by hundreds, and each row
 * names the next one through NextGuideId. InitializeGuide loads the current row, may skip its
 * whole group, resets the gates and evaluates them. Server messages, window notifications, clicks
 * and trigger events then re-check the gates, and CheckCanOpenGuide shows the step once all four
 * pass. Update is expected to be called every frame: it resumes initialization after server data
 * arrives, runs the post-step wait timer and moves the city camera before a step opens.
 */
using UnityEngine;

/// <summary>
/// Only one instance is meant to be used, through Instance, because it registers its own handlers
/// with the message and notification managers.
/// </summary>
public class NewPlayerGuideManager
{
	/// <summary>
	/// True while a guide row is active; Update only turns left clicks into ClickScreen events
	/// while this is set.
	/// </summary>
	public bool isGuideOpen;
	/// <summary>
	/// While set, CheckCanOpenGuide refuses to open anything; Update clears it once TickTime
	/// reaches waitTime.
	/// </summary>
	public bool isWaitGuideEnd;
	public float waitTime;
	public float TickTime;
	/// <summary>
	/// Set from the shown row's MaskType: true for mask types 0 and 5, false otherwise, and reset
	/// to true when the tutorial ends.
	/// </summary>
	public bool isFreeTime = true;
	/// <summary>
	/// Event the current row waits for; OnTriggerNewPlayerGuide compares incoming events against it
	/// to satisfy gate 3.
	/// </summary>
	public PlayerGuideType mCurrentEvent;
	protected bool isInitialize;
	public bool isBeginMoveCamera;
	/// <summary>
	/// field1 is the target horizontal path percent and field2 the vertical one, copied from the
	/// row's CameraPos.
	/// </summary>
	public Float2 CameraTargetPos;
	/// <summary>
	/// Path-percent units per second; at 1, crossing the whole path from 0 to 1 takes one second.
	/// </summary>
	public float cameraSpeed = 1f;
	/// <summary>
	/// Four gates, all of which must be true to open a step: 0 player level, 1 building level, 2
	/// window state, 3 trigger event.
	/// </summary>
	public AlleFen.QHList<bool> mConditionList;
	/// <summary>
	/// Row ids are grouped by hundreds, such as 1000, 1100 and 1200; a group's first row is a
	/// multiple of 100.
	/// </summary>
	protected int currentGuideId = -1;
	public QH_Data_NewPlayerGuide tableData;
	/// <summary>
	/// Server data kinds the current skip check needs; isSyncServerData reads this list.
	/// </summary>
	protected AlleFen.QHList<ServerDataType> datatypeList = new AlleFen.QHList<ServerDataType> ();
	/// <summary>
	/// Set when a skip check had to stop for unloaded data; Update retries InitializeGuide once
	/// isSyncServerData reports the data ready.
	/// </summary>
	protected bool isWaitServerData;
	/// <summary>
	/// Raised outside this code; OnUIOpen consumes it when the city main window is open and turns
	/// the next opening into the reward path.
	/// </summary>
	public bool isBattleUpgrade;
	public bool isBuildingUpgrad;

	protected static NewPlayerGuideManager _instance = null;

	public NewPlayerGuideManager ()
	{
		AlleFen.QHList<bool> conditions = new AlleFen.QHList<bool> ();
		conditions.Add (false);
		conditions.Add (false);
		conditions.Add (false);
		conditions.Add (false);
		mConditionList = conditions;
	}

	/// <summary>
	/// Created on first access and reused afterwards.
	/// </summary>
	public static NewPlayerGuideManager Instance {
		get {
			if (_instance == null) {
				_instance = new NewPlayerGuideManager ();
			}
			return _instance;
		}
	}

	public void Update ()
	{
		// Retries the initialization that isSkipGuide cut short, now that the listed server data
		// has loaded.
		if (isWaitServerData && isSyncServerData ()) {
			isWaitServerData = false;
			InitializeGuide ();
		}
		if (Input.GetMouseButtonDown (0) && isGuideOpen) {
			NotifyManager.instance.OnTrigger (NOTIYFY_TYPE.OnTrigerNerPlayerEvent, new object[] { PlayerGuideType.ClickScreen });
		}
		if (isWaitGuideEnd) {
			// Example: with WaitTime 2, about 2 seconds after the step opened the gates of the
			// next row, which were already evaluated, get their delayed check.
			TickTime += Time.deltaTime;
			if (TickTime >= waitTime) {
				isWaitGuideEnd = false;
				CheckCanOpenGuide (false);
			}
		}
		// Moves each path percent toward its target at cameraSpeed per second and clamps at the
		// target. Example: at 0.2 heading for 0.5 with speed 1 and 0.02-second frames, the percent
		// steps 0.22, 0.24 and so on until it is set to exactly 0.5.
		if (isBeginMoveCamera && SceneManager.Instance.sceneAIObject != null) {
			SceneCityMain city = SceneManager.Instance.sceneAIObject.GetComponent<SceneCityMain> ();
			float horizontal = city.mCityCameraPath.horizontalPath.percent;
			float vertical = city.mCityCameraPath.verticalPath.percent;
			if (horizontal < CameraTargetPos.field1) {
				horizontal += Time.deltaTime * cameraSpeed;
				if (horizontal > CameraTargetPos.field1) {
					horizontal = CameraTargetPos.field1;
				}
			} else {
				horizontal -= Time.deltaTime * cameraSpeed;
				if (horizontal < CameraTargetPos.field1) {
					horizontal = CameraTargetPos.field1;
				}
			}
			if (vertical < CameraTargetPos.field2) {
				vertical += Time.deltaTime * cameraSpeed;
				if (vertical > CameraTargetPos.field2) {
					vertical = CameraTargetPos.field2;
				}
			} else {
				vertical -= Time.deltaTime * cameraSpeed;
				if (vertical < CameraTargetPos.field2) {
					vertical = CameraTargetPos.field2;
				}
			}
			city.mCityCameraPath.SetPathPercentHorizontal (horizontal);
			city.mCityCameraPath.SetPathPercentVertical (vertical);
			city.mCityCameraPath.UpdateMainItem ();
			// Exact equality is reliable here because the clamps above assign the target value
			// itself. Arrival is what opens a step that was held back for the camera.
			if (horizontal == CameraTargetPos.field1 && vertical == CameraTargetPos.field2) {
				isBeginMoveCamera = false;
				OnCameraArrive ();
			}
		}
	}

	/// <summary>
	/// Entry point with a step the player has already reached. Listeners are registered only on the
	/// first call, and the guide resumes at the start of the following hundred. Example: id 1105
	/// gives (11 + 1) * 100 = 1200, and -1 starts at 1000.
	/// </summary>
	public void SetGuideId (int id)
	{
		if (!isInitialize) {
			GGameMsgProcess.Instance.AddMsgNotify (130, new OnMsgProcess (OnReceiveBuildingInfo));
			GGameMsgProcess.Instance.AddMsgNotify (120, new OnMsgProcess (OnReceivePlayerInfo));
			NotifyManager.instance.AddNotify (NOTIYFY_TYPE.OnOpenUIWindow, new NotifyManager.NotifyEvent (OnUIOpen), false);
			NotifyManager.instance.AddNotify (NOTIYFY_TYPE.OnBeginCloseUI, new NotifyManager.NotifyEvent (OnBeginCloseUI), false);
			NotifyManager.instance.AddNotify (NOTIYFY_TYPE.OnCloseUIWindow, new NotifyManager.NotifyEvent (OnUIClose), false);
			NotifyManager.instance.AddNotify (NOTIYFY_TYPE.OnBeginOpenUIWindow, new NotifyManager.NotifyEvent (OnBeginOpenUI), false);
			isInitialize = true;
		}
		if (id == -1) {
			currentGuideId = 1000;
		} else {
			currentGuideId = (id / 100 + 1) * 100;
		}
		InitializeGuide ();
	}

	/// <summary>
	/// Loads the row for currentGuideId and runs it through three stages: end the tutorial, skip or
	/// wait, then reset the gates and evaluate them. This method is re-entered through SkipGuide
	/// and BeginNextGuide, so one call can advance through several rows.
	/// </summary>
	protected void InitializeGuide ()
	{
		tableData = TableManager.Instance.TableNewPlayerGuide.GetElement (currentGuideId);
		// A missing row, or a row whose NextGuideId is -1, ends the tutorial. Every listener is
		// removed and the flags are restored, so nothing reacts until SetGuideId runs again.
		if (currentGuideId == -1 || tableData == null || tableData.NextGuideId == -1) {
			GGameMsgProcess.Instance.DeleteMsgNotify (130, new OnMsgProcess (OnReceiveBuildingInfo));
			GGameMsgProcess.Instance.DeleteMsgNotify (120, new OnMsgProcess (OnReceivePlayerInfo));
			NotifyManager.instance.DeleteNotify (NOTIYFY_TYPE.OnOpenUIWindow, new NotifyManager.NotifyEvent (OnUIOpen), false);
			NotifyManager.instance.DeleteNotify (NOTIYFY_TYPE.OnBeginCloseUI, new NotifyManager.NotifyEvent (OnBeginCloseUI), false);
			NotifyManager.instance.DeleteNotify (NOTIYFY_TYPE.OnCloseUIWindow, new NotifyManager.NotifyEvent (OnUIClose), false);
			NotifyManager.instance.DeleteNotify (NOTIYFY_TYPE.OnTrigerNerPlayerEvent, new NotifyManager.NotifyEvent (OnTriggerNewPlayerGuide), false);
			NotifyManager.instance.DeleteNotify (NOTIYFY_TYPE.OnBeginOpenUIWindow, new NotifyManager.NotifyEvent (OnBeginOpenUI), false);
			mCurrentEvent = PlayerGuideType.None;
			isGuideOpen = false;
			isFreeTime = true;
			PlatformTool.instance.DataLog ("Tutorial", new object[0]);
			return;
		}
		// A true result covers both a skipped group, which SkipGuide has already moved past, and a
		// wait for server data, which Update resumes.
		if (isSkipGuide ()) {
			return;
		}
		// Above level 7, a group is skipped once the player already meets the level of the first
		// row in its chain that names one, so the steps leading up to it are not replayed.
		if (DataManager.Instance.data_player.level > 7) {
			int nextLevelGuideId = CheckNextLevel ();
			if (nextLevelGuideId != 0 && nextLevelGuideId != tableData.Id) {
				QH_Data_NewPlayerGuide nextLevelGuide = TableManager.Instance.TableNewPlayerGuide.GetElement (nextLevelGuideId);
				if (nextLevelGuide.PlayerLevel <= DataManager.Instance.data_player.level) {
					SkipGuide ();
					return;
				}
			}
		}
		// The gates are cleared before the checks, so nothing carries over from the previous row.
		for (int i = 0; i < mConditionList.Count; i++) {
			mConditionList[i] = false;
		}
		isGuideOpen = true;
		// An EventId of -1 means the row needs no trigger, so gate 3 starts satisfied and the
		// trigger listener is dropped.
		if (tableData.EventId == -1) {
			mConditionList[3] = true;
			mCurrentEvent = PlayerGuideType.None;
			NotifyManager.instance.DeleteNotify (NOTIYFY_TYPE.OnTrigerNerPlayerEvent, new NotifyManager.NotifyEvent (OnTriggerNewPlayerGuide), false);
		} else {
			mCurrentEvent = (PlayerGuideType)tableData.EventId;
			NotifyManager.instance.AddNotify (NOTIYFY_TYPE.OnTrigerNerPlayerEvent, new NotifyManager.NotifyEvent (OnTriggerNewPlayerGuide), false);
		}
		CheckBuildingLevel ();
		CheckPlayerLevel ();
		CheckUIState (UITYPE.NONE);
		// Runs after the other checks because the window-open events below can force all four
		// gates true over their results.
		CheckPlayerGuideEvent ();
		CheckCanOpenGuide (false);
	}

	/// <summary>
	/// Follows NextGuideId from the current row while rows have PlayerLevel -1, and returns the
	/// first row that names a level. Example: 1200 (-1) then 1201 (level 10) returns 1201. It
	/// returns 0 when the chain reaches a NextGuideId of 0, and the current id when the row has a
	/// level or a lookup returns no row.
	/// </summary>
	private int CheckNextLevel ()
	{
		if (tableData.PlayerLevel == -1) {
			int guideId = tableData.Id;
			while (TableManager.Instance.TableNewPlayerGuide.GetElement (guideId) != null) {
				if (TableManager.Instance.TableNewPlayerGuide.GetElement (guideId).PlayerLevel == -1) {
					if (TableManager.Instance.TableNewPlayerGuide.GetElement (guideId).NextGuideId == 0) {
						return 0;
					}
					guideId = TableManager.Instance.TableNewPlayerGuide.GetElement (guideId).NextGuideId;
				} else {
					return TableManager.Instance.TableNewPlayerGuide.GetElement (guideId).Id;
				}
			}
			return tableData.Id;
		}
		return tableData.Id;
	}

	/// <summary>
	/// BuildingLevel.field1 is a building id and field2 the required level. Example: field2 3
	/// passes once that building is level 3 or higher.
	/// </summary>
	protected void CheckBuildingLevel ()
	{
		if (TABLE.IsInvalid (tableData.BuildingLevel)) {
			mConditionList[1] = true;
			return;
		}
		Int2 buildingLevel = tableData.BuildingLevel;
		int currentLevel = DataManager.Instance.data_buildings.GetBuildingLevelById (buildingLevel.field1);
		if (buildingLevel.field2 <= currentLevel) {
			mConditionList[1] = true;
		} else {
			mConditionList[1] = false;
		}
	}

	/// <summary>
	/// Sets gate 3 from current game state for events that may already have happened before the
	/// step began. An event not listed here waits for OnTriggerNewPlayerGuide.
	/// </summary>
	protected void CheckPlayerGuideEvent ()
	{
		if (mCurrentEvent == PlayerGuideType.WeaponLevel9) {
			AlleFen.QHDictionary<int, SpecialItem> specialItems = DataManager.Instance.data_itemBag.specialItemList;
			for (int i = 0; i < specialItems.Count; i++) {
				SpecialItem item = specialItems[specialItems.keyList[i]];
				if (item.GetItemLevel () >= 4) {
					mConditionList[3] = true;
				}
			}
		}
		// This event simply mirrors gate 0. The return stops any later check for this row.
		if (mCurrentEvent == PlayerGuideType.CloseAllUIOnLevelEnough) {
			if (mConditionList[0]) {
				mConditionList[3] = true;
			}
			return;
		}
		if (mCurrentEvent == PlayerGuideType.SkillLevel4 && DataManager.Instance.data_HeroTeam.mHasHeroList.ContainsKey (410024)) {
			SData_Hero hero = DataManager.Instance.data_HeroTeam.mHasHeroList[410024];
			if (hero.skillList.ContainsKey (156)) {
				if (hero.skillList[156].field1 >= 4) {
					mConditionList[3] = true;
				}
			}
		}
		// Only closes the function list so the player must open it; gate 3 is left for the click
		// event.
		if (mCurrentEvent == PlayerGuideType.ClickDevelopButton) {
			QHUI_CityMain cityMain = UIManager.Instance.GetWindowScript<QHUI_CityMain> (UITYPE.CITYMAIN);
			if (cityMain != null && cityMain.isOpenFunList ()) {
				cityMain.FuncListClose ();
			}
		}
		if (mCurrentEvent == PlayerGuideType.ClickPveDevelopButton) {
			QHUI_Pve pve = UIManager.Instance.GetWindowScript<QHUI_Pve> (UITYPE.PVE);
			if (pve != null && pve.popMenu.GetComponent<QHUI_CityMain_PopupMenu> ().bAnim) {
				mConditionList[3] = true;
			}
		}
		if (mCurrentEvent == PlayerGuideType.HeroLevelUp1 && DataManager.Instance.data_HeroTeam.mHasHeroList.ContainsKey (410024)) {
			SData_Hero hero = DataManager.Instance.data_HeroTeam.mHasHeroList[410024];
			if (hero.level >= 6) {
				mConditionList[3] = true;
			}
		}
		if (mCurrentEvent == PlayerGuideType.ZhangLiao_Level7 && DataManager.Instance.data_HeroTeam.mHasHeroList.ContainsKey (410028)) {
			SData_Hero hero = DataManager.Instance.data_HeroTeam.mHasHeroList[410028];
			if (hero.level >= 5) {
				mConditionList[3] = true;
			}
		}
		if (mCurrentEvent == PlayerGuideType.isAutoOpenUI) {
			mConditionList[3] = true;
			if (UIManager.Instance.IsOpen (UITYPE.CITYMAIN)) {
				QHUI_CityMain cityMain = UIManager.Instance.GetWindowScript<QHUI_CityMain> (UITYPE.CITYMAIN);
				cityMain.FuncListClose ();
			}
		}
		// The remaining open-window events pass gate 3 at once, and if their window is already
		// showing, all four gates are forced true.
		if (mCurrentEvent == PlayerGuideType.TavernOpen) {
			mConditionList[3] = true;
			if (UIManager.Instance.IsOpen (UITYPE.TAVERN)) {
				for (int i = 0; i < mConditionList.Count; i++) {
					mConditionList[i] = true;
				}
			}
		}
		if (mCurrentEvent == PlayerGuideType.BarrackOpen) {
			mConditionList[3] = true;
			if (UIManager.Instance.IsOpen (UITYPE.NewBarracks)) {
				for (int i = 0; i < mConditionList.Count; i++) {
					mConditionList[i] = true;
				}
			}
		}
		if (mCurrentEvent == PlayerGuideType.PveOpen) {
			mConditionList[3] = true;
			if (UIManager.Instance.IsOpen (UITYPE.PVE)) {
				for (int i = 0; i < mConditionList.Count; i++) {
					mConditionList[i] = true;
				}
			}
		}
		if (mCurrentEvent == PlayerGuideType.PVPOpen) {
			mConditionList[3] = true;
			if (UIManager.Instance.IsOpen (UITYPE.PVP)) {
				for (int i = 0; i < mConditionList.Count; i++) {
					mConditionList[i] = true;
				}
			}
		}
	}

	/// <summary>
	/// Returns at once if the gate already passed, so OnReceivePlayerInfo never reopens it. A
	/// PlayerLevel of -1 means the row has no level requirement.
	/// </summary>
	protected void CheckPlayerLevel ()
	{
		if (mConditionList[0]) {
			return;
		}
		int playerLevel = tableData.PlayerLevel;
		if (playerLevel == -1) {
			mConditionList[0] = true;
			return;
		}
		if (playerLevel <= DataManager.Instance.data_player.level) {
			mConditionList[0] = true;
		} else {
			mConditionList[0] = false;
		}
	}

	/// <summary>
	/// Gate 2 compares UIId against open windows. field1 of 3 means no other window besides the
	/// city main window, an invalid UIId means no requirement, and otherwise field1 is a window
	/// type and field2 1 asks for that window to be open.
	/// </summary>
	protected void CheckUIState (UITYPE type)
	{
		Int2 uiId = tableData.UIId;
		if (uiId.field1 == 3) {
			UIManager.Instance.mSystemOperation.mGuide.SetAllMask (false);
			if (!UIManager.Instance.IsOpenUIWindow () && UIManager.Instance.IsOpen (UITYPE.CITYMAIN)) {
				// Recomputed on each call, so this gate can turn false again; OnUIClose repeats
				// the same test.
				mConditionList[2] = true;
			} else {
				mConditionList[2] = false;
			}
			return;
		}
		if (TABLE.IsInvalid (tableData.UIId)) {
			mConditionList[2] = true;
			return;
		}
		// A row with field2 0 waits here for that window to close, which OnBeginCloseUI and
		// OnUIClose handle.
		if (UIManager.Instance.IsOpen ((UITYPE)uiId.field1) && uiId.field2 == 1) {
			UIManager.Instance.mSystemOperation.mGuide.SetAllMask (false);
			mConditionList[2] = true;
		}
	}

	/// <summary>
	/// Returns true when the current group was skipped, through SkipGuide, or when a needed data
	/// kind is not loaded yet. In the second case isWaitServerData is set so that Update calls
	/// InitializeGuide again. A false result lets the row be set up normally.
	/// </summary>
	protected bool isSkipGuide ()
	{
		if (TABLE.IsInvalid (tableData.SkipGuideEvent)) {
			return false;
		}
		// Each branch that needs server data first records the data kinds in datatypeList, then
		// defers until isSyncServerData confirms them.
		if (tableData.SkipGuideEvent == 1) {
			datatypeList.Clear ();
			datatypeList.Add (ServerDataType.Hero);
			if (!isSyncServerData ()) {
				isWaitServerData = true;
				return true;
			}
			if (DataManager.Instance.data_HeroTeam.mHasHeroList.ContainsKey (410028)) {
				SkipGuide ();
				return true;
			}
			QH_Data_HeroBase heroBase = TableManager.Instance.TableHeroBase.GetElement (410028);
			int fragmentCount = DataManager.Instance.data_HeroTeam.GetFragmentByHeroId (410028);
			if (fragmentCount < heroBase.Er_FragmentCount) {
				SkipGuide ();
				return true;
			}
		}
		if (tableData.SkipGuideEvent == 21 && DataManager.Instance.data_HeroTeam.mHasHeroList.ContainsKey (410039)) {
			SkipGuide ();
			return true;
		}
		if (tableData.SkipGuideEvent == 3 && UIManager.Instance.IsOpen (UITYPE.HEROINFO)) {
			SkipGuide ();
			return true;
		}
		if (tableData.SkipGuideEvent == 7 && UIManager.Instance.IsOpen (UITYPE.HEROTEAM)) {
			SkipGuide ();
			return true;
		}
		if (tableData.SkipGuideEvent == 4) {
			datatypeList.Clear ();
			datatypeList.Add (ServerDataType.PVE);
			if (!isSyncServerData ()) {
				isWaitServerData = true;
				return true;
			}
			QH_Data_PVEChapter chapterData = TableManager.Instance.TablePVEChapter.GetElement (100);
			if (!DataManager.Instance.sData_Pve.ChapterMap.ContainsKey (100)) {
				return false;
			}
			SData_Pve_Chapter chapter = DataManager.Instance.sData_Pve.ChapterMap[100];
			// The chapter is skipped when its first star-tier reward is already claimed, or when
			// the player has too few stars to claim it.
			if (chapter.StarLevelGetRewards.Contains (chapterData.StarLevel[0])) {
				UIManager.Instance.CloseAllUIWindow ();
				SkipGuide ();
				return true;
			}
			if (chapter.SumStarLevl < chapterData.StarLevel[0]) {
				UIManager.Instance.CloseAllUIWindow ();
				SkipGuide ();
				return true;
			}
		}
		if (tableData.SkipGuideEvent == 8) {
			datatypeList.Clear ();
			datatypeList.Add (ServerDataType.Hero);
			if (!isSyncServerData ()) {
				isWaitServerData = true;
				return true;
			}
			QH_Data_Feast feast = TableManager.Instance.TableFeast.GetElement (1);
			if (DataManager.Instance.data_HeroTeam.mHasHeroList.ContainsKey (feast.FirstFreeDrop.field1)) {
				UIManager.Instance.CloseAllUIWindow ();
				SkipGuide ();
				return true;
			}
		}
		if (tableData.SkipGuideEvent == 9) {
			datatypeList.Clear ();
			datatypeList.Add (ServerDataType.Hero);
			if (!isSyncServerData ()) {
				isWaitServerData = true;
				return true;
			}
			QH_Data_Feast feast = TableManager.Instance.TableFeast.GetElement (2);
			if (DataManager.Instance.data_HeroTeam.mHasHeroList.ContainsKey (feast.FirstFreeDrop.field1)) {
				SkipGuide ();
				return true;
			}
		}
		if (tableData.SkipGuideEvent == 11) {
			datatypeList.Clear ();
			datatypeList.Add (ServerDataType.Active);
			if (!isSyncServerData ()) {
				isWaitServerData = true;
				return true;
			}
			if (!DataManager.Instance.data_Activities.activitiesGroups.ContainsKey (9)) {
				UIManager.Instance.CloseAllUIWindow ();
				SkipGuide ();
				return true;
			}
		}
		if (tableData.SkipGuideEvent == 12) {
			datatypeList.Clear ();
			datatypeList.Add (ServerDataType.Hero);
			datatypeList.Add (ServerDataType.PlayerResource);
			if (!isSyncServerData ()) {
				isWaitServerData = true;
				return true;
			}
			if (!DataManager.Instance.data_HeroTeam.mHasHeroList.ContainsKey (410018)) {
				UIManager.Instance.CloseAllUIWindow ();
				SkipGuide ();
				return true;
			}
			SData_Hero hero = DataManager.Instance.data_HeroTeam.mHasHeroList[410018];
			// Experience still needed for the next level, compared with resource 4. Example: table
			// Exp 500, hero exp 200, so 300 is needed; holding 250 skips the group.
			int neededExp = TableManager.Instance.TableHeroExp.GetElement (hero.level).Exp - hero.exp;
			long resourceNum = DataManager.Instance.data_playerResource.GetResourceNum (4);
			if (neededExp > resourceNum) {
				UIManager.Instance.CloseAllUIWindow ();
				SkipGuide ();
				return true;
			}
		}
		if (tableData.SkipGuideEvent == 13) {
			datatypeList.Clear ();
			datatypeList.Add (ServerDataType.Hero);
			datatypeList.Add (ServerDataType.ItemBag);
			if (!isSyncServerData ()) {
				isWaitServerData = true;
				return true;
			}
			SData_Hero hero = DataManager.Instance.data_HeroTeam.mHasHeroList[410024];
			if (hero.equipList.ContainsKey (1)) {
				UIManager.Instance.CloseAllUIWindow ();
				SkipGuide ();
				return true;
			}
			if (DataManager.Instance.data_itemBag.GetSpecialItemByType (1).Count == 0) {
				UIManager.Instance.CloseAllUIWindow ();
				SkipGuide ();
				return true;
			}
		}
		if (tableData.SkipGuideEvent == 14) {
			datatypeList.Clear ();
			datatypeList.Add (ServerDataType.ItemBag);
			if (!isSyncServerData ()) {
				isWaitServerData = true;
				return true;
			}
			if (DataManager.Instance.data_itemBag.GetSpecialItemByType (1).Count == 0) {
				UIManager.Instance.CloseAllUIWindow ();
				SkipGuide ();
				return true;
			}
		}
		if (tableData.SkipGuideEvent == 15) {
			datatypeList.Clear ();
			datatypeList.Add (ServerDataType.Active);
			if (!isSyncServerData ()) {
				isWaitServerData = true;
				return true;
			}
			if (!DataManager.Instance.data_Activities.activitiesGroups.ContainsKey (9)) {
				UIManager.Instance.CloseAllUIWindow ();
				SkipGuide ();
				return true;
			}
		}
		if (tableData.SkipGuideEvent == 16 && DataManager.Instance.data_player.level < 18) {
			SkipGuide ();
			return true;
		}
		if (tableData.SkipGuideEvent == 17) {
			datatypeList.Clear ();
			datatypeList.Add (ServerDataType.Hero);
			datatypeList.Add (ServerDataType.ItemBag);
			if (!isSyncServerData ()) {
				isWaitServerData = true;
				return true;
			}
			SData_Hero hero = DataManager.Instance.data_HeroTeam.mHasHeroList[410024];
			if (hero.equipList.ContainsKey (5)) {
				UIManager.Instance.CloseAllUIWindow ();
				SkipGuide ();
				return true;
			}
			// Any type-5 special item whose mItemType is not 9 keeps the guide. If every item has
			// type 9, including when there are none, the group is skipped.
			AlleFen.QHList<SpecialItem> items = DataManager.Instance.data_itemBag.GetSpecialItemByType (5);
			for (int i = 0; i < items.Count; i++) {
				if (items[i].mItemType != 9) {
					return false;
				}
			}
			UIManager.Instance.CloseAllUIWindow ();
			SkipGuide ();
			return true;
		}
		if (tableData.SkipGuideEvent == 20) {
			SData_Hero hero = DataManager.Instance.data_HeroTeam.mHasHeroList[410024];
			// The consume entry for the hero's current class is taken at index classLevel - 1, and
			// the group is skipped when the player owns too few of that item.
			Int2 consume = hero.tableData.RisesClassConsume[hero.classLevel - 1];
			int ownedNum = DataManager.Instance.data_itemBag.GetNormalItemNum (consume.field1);
			int neededNum = consume.field2;
			if (ownedNum < neededNum) {
				UIManager.Instance.CloseAllUIWindow ();
				SkipGuide ();
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Walks forward by consecutive ids from the current row and reports only the first row marked
	/// isKeyStep as completed. It then jumps to the next hundred and reinitializes, which can skip
	/// further groups in turn.
	/// </summary>
	protected void SkipGuide ()
	{
		for (QH_Data_NewPlayerGuide guide = tableData; guide != null; guide = TableManager.Instance.TableNewPlayerGuide.GetElement (guide.Id + 1)) {
			if (guide.isKeyStep == 1) {
				GGameMsgProcess.Instance.RequestCompleteNewPlayerGuide (guide.Id);
				break;
			}
		}
		currentGuideId = (tableData.Id / 100 + 1) * 100;
		InitializeGuide ();
	}

	/// <summary>
	/// Opens the current row once all four gates pass and no wait timer is running. isUpgrade
	/// chooses the reward-interface path.
	/// </summary>
	protected void CheckCanOpenGuide (bool isUpgrade = false)
	{
		if (isWaitGuideEnd) {
			return;
		}
		bool openGuide = true;
		for (int i = 0; i < mConditionList.Count; i++) {
			if (!mConditionList[i]) {
				return;
			}
		}
		if (isBuildingUpgrad) {
			isUpgrade = true;
		}
		// The reward path is kept only when the row's mission exists and auto-completes, and the
		// battle window is not open.
		if (isUpgrade) {
			QH_Data_Mission mission = TableManager.Instance.TableMission.GetElement (tableData.MissionID);
			if (mission != null) {
				isUpgrade = mission.IsAutoComplete == 1;
			} else {
				isUpgrade = false;
			}
			if (UIManager.Instance.IsOpen (UITYPE.BATTLE_MAIN_EX)) {
				isUpgrade = false;
			}
		}
		// With a camera target, the screen is masked and opening waits for OnCameraArrive. On the
		// reward path, the reward interface opens now without the guide, and the guide opens later
		// when the camera arrives.
		if (!TABLE.IsInvalid (tableData.CameraPos)) {
			isBeginMoveCamera = true;
			CameraTargetPos = tableData.CameraPos;
			UIManager.Instance.mSystemOperation.mGuide.MaskAllScreen ();
			if (!isUpgrade) {
				return;
			}
			openGuide = false;
		}
		BeginNextGuide (isUpgrade, openGuide);
	}

	/// <summary>
	/// Shows the row through the reward interface, through a pending reward that the guide UI is
	/// still handling, or at once. When isopenGuide is set, it also advances currentGuideId to the
	/// next row.
	/// </summary>
	private void BeginNextGuide (bool isUpgrade = false, bool isopenGuide = true)
	{
		if (tableData.Id == 1000) {
			PlatformLogger.Log (PlatformLogger.LogCode.GUIDE_ENTER_MAINCITY);
		}
		if (tableData.Id == 1001) {
			PlatformLogger.Log (PlatformLogger.LogCode.GUIDE_FIRST_TOUCH);
		}
		if (tableData.Id == 1101) {
			PlatformLogger.Log (PlatformLogger.LogCode.GUIDE_CLICK_PVE);
		}
		System.Action<QH_Data_NewPlayerGuide> openGuideAction = (QH_Data_NewPlayerGuide guide) => {
			UIManager.Instance.mSystemOperation.mGuide.OpenGuide (guide);
		};
		if (isUpgrade) {
			UIManager.Instance.mSystemOperation.mGuide.OpenRewardInterface (tableData, isopenGuide, openGuideAction);
			isBattleUpgrade = false;
			isBuildingUpgrad = false;
		} else if (UIManager.Instance.mSystemOperation.mGuide.guideRewardState ()) {
			UIManager.Instance.mSystemOperation.mGuide.mData = tableData;
			UIManager.Instance.mSystemOperation.mGuide.isopenGuide = isopenGuide;
			isBattleUpgrade = false;
			isBuildingUpgrad = false;
		} else {
			openGuideAction (tableData);
		}
		if (isopenGuide) {
			if (tableData.MaskType == 0 || tableData.MaskType == 5) {
				isFreeTime = true;
			} else {
				isFreeTime = false;
			}
			// The timer is started before InitializeGuide runs below, so the next row's gates are
			// evaluated but cannot open until the wait ends.
			if (!TABLE.IsInvalid (tableData.WaitTime)) {
				TickTime = 0f;
				waitTime = tableData.WaitTime;
				isWaitGuideEnd = true;
			}
			// The first row of a hundred has no predecessor in its group. Every other row reports
			// the row before it, if that one is a key step, once this row has been shown.
			if (tableData.Id % 100 != 0) {
				QH_Data_NewPlayerGuide previousGuide = TableManager.Instance.TableNewPlayerGuide.GetElement (tableData.Id - 1);
				if (previousGuide.isKeyStep == 1) {
					GGameMsgProcess.Instance.RequestCompleteNewPlayerGuide (previousGuide.Id);
				}
			}
			// The next row is prepared immediately while this one is on screen. Its gates then
			// wait for their own events.
			currentGuideId = tableData.NextGuideId;
			InitializeGuide ();
		}
	}

	private void OnCameraArrive ()
	{
		BeginNextGuide (false, true);
	}

	/// <summary>
	/// Handler for game message 130, registered in SetGuideId. It only re-checks the building gate
	/// while that gate is still false.
	/// </summary>
	public void OnReceiveBuildingInfo (GTCPMessage message)
	{
		if (mConditionList[1]) {
			return;
		}
		CheckBuildingLevel ();
		CheckCanOpenGuide (false);
	}

	/// <summary>
	/// Handler for game message 120. It re-checks only the player-level gate, and only while that
	/// gate is false.
	/// </summary>
	public void OnReceivePlayerInfo (GTCPMessage message)
	{
		if (mConditionList[0]) {
			return;
		}
		CheckPlayerLevel ();
		CheckCanOpenGuide (false);
	}

	/// <summary>
	/// arg[0] must be a boxed int, or null for None. A match with mCurrentEvent passes gate 3, and
	/// any other event is ignored.
	/// </summary>
	public Coroutine OnTriggerNewPlayerGuide (params object[] arg)
	{
		PlayerGuideType guideType = PlayerGuideType.None;
		if (arg[0] != null) {
			guideType = (PlayerGuideType)(int)arg[0];
		}
		if (guideType == mCurrentEvent) {
			mConditionList[3] = true;
			CheckCanOpenGuide (false);
		}
		return null;
	}

	/// <summary>
	/// Masks the whole screen while the awaited window (field2 1) is about to open. CheckUIState
	/// removes the mask once that window is open.
	/// </summary>
	public Coroutine OnBeginOpenUI (params object[] arg)
	{
		if (mConditionList[2]) {
			return null;
		}
		Int2 uiId = tableData.UIId;
		if (uiId.field1 == 3) {
			return null;
		}
		if (TABLE.IsInvalid (tableData.UIId)) {
			return null;
		}
		if (uiId.field1 == (int)arg[0] && uiId.field2 == 1) {
			UIManager.Instance.mSystemOperation.mGuide.SetAllMask (true);
		}
		return null;
	}

	/// <summary>
	/// A battle upgrade that is waiting is turned into the reward path as soon as the city main
	/// window is open.
	/// </summary>
	public Coroutine OnUIOpen (params object[] arg)
	{
		if (mConditionList[2]) {
			return null;
		}
		CheckUIState ((UITYPE)(int)arg[0]);
		if (isBattleUpgrade && UIManager.Instance.IsOpen (UITYPE.CITYMAIN)) {
			isBattleUpgrade = false;
			CheckCanOpenGuide (true);
		} else {
			CheckCanOpenGuide (false);
		}
		return null;
	}

	/// <summary>
	/// Masks the screen while the awaited window (field2 0) is closing. OnUIClose removes the mask
	/// when that window has closed.
	/// </summary>
	public Coroutine OnBeginCloseUI (params object[] arg)
	{
		Int2 uiId = tableData.UIId;
		if (uiId.field1 == 3) {
			return null;
		}
		if (mConditionList[2]) {
			return null;
		}
		if ((int)arg[0] == uiId.field1 && uiId.field2 == 0) {
			UIManager.Instance.mSystemOperation.mGuide.SetAllMask (true);
		}
		return null;
	}

	public Coroutine OnUIClose (params object[] arg)
	{
		Int2 uiId = tableData.UIId;
		// For field1 3 the gate is recomputed on every close, even after it has passed, because a
		// window can still be open.
		if (uiId.field1 == 3) {
			if (!UIManager.Instance.IsOpenUIWindow () && UIManager.Instance.IsOpen (UITYPE.CITYMAIN)) {
				mConditionList[2] = true;
			} else {
				mConditionList[2] = false;
			}
			CheckCanOpenGuide (false);
			return null;
		}
		if (mConditionList[2]) {
			return null;
		}
		if ((int)arg[0] == uiId.field1 && uiId.field2 == 0) {
			UIManager.Instance.mSystemOperation.mGuide.SetAllMask (false);
			mConditionList[2] = true;
		}
		CheckCanOpenGuide (false);
		return null;
	}

	/// <summary>
	/// True only when each data kind in datatypeList has loaded; an empty list returns true, and
	/// kinds without a case are not checked.
	/// </summary>
	private bool isSyncServerData ()
	{
		for (int i = 0; i < datatypeList.Count; i++) {
			ServerDataType dataType = datatypeList[i];
			switch (dataType) {
			case ServerDataType.Hero:
				if (!DataManager.Instance.data_HeroTeam.isInitialize) {
					return false;
				}
				break;
			case ServerDataType.PVE:
				if (!QHUICtrl_Pve.Instance.isInitialize) {
					return false;
				}
				break;
			case ServerDataType.ItemBag:
				if (!DataManager.Instance.data_itemBag.isInitialize) {
					return false;
				}
				break;
			case ServerDataType.Mission:
				if (!QHUICtrl_Mission.Instance.isInitialize) {
					return false;
				}
				break;
			case ServerDataType.Active:
				if (!DataManager.Instance.data_Activities.isInitialize) {
					return false;
				}
				break;
			case ServerDataType.PlayerResource:
				if (!DataManager.Instance.data_playerResource.isInitialize) {
					return false;
				}
				break;
			case ServerDataType.Player:
				if (!DataManager.Instance.data_player.isInitialize) {
					return false;
				}
				break;
			case ServerDataType.Building:
				if (!DataManager.Instance.data_buildings.isInitialize) {
					return false;
				}
				break;
			}
		}
		return true;
	}
}
