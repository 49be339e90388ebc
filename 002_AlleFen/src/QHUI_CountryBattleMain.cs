/*
 * Drives the country battle screen's HUD: player name, level, VIP, experience and three resource
 * counts, a team list, a fold-out list of function buttons, a minimap and red-dot markers. OnStart
 * builds the UI once, and OnEnable subscribes to game and chat server messages and to the shop
 * event. The message handlers re-read DataManager and redraw the parts they affect. The open and
 * close coroutines, OnDisable and isShowMark all share isFuncListOpen and isTween, which keep the
 * fold-out list and its badge in step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AlleFen;
using soldaNia.mProject.chatServer.protos;
using soldaNia.mProject.gameServer.protos;
using ProtoBuf;

/// <summary>
/// HUD window for the country battle scene, built on UIBase, which provides isUIInitialized and
/// OnClickButton.
/// </summary>
public class QHUI_CountryBattleMain : UIBase
{
	/// <summary>
	/// Children of gridVertical, collected once in OnStart and shown or hidden together when the
	/// function list opens or closes.
	/// </summary>
	protected List<GameObject> funcListVertical = new List<GameObject>();

	protected List<GameObject> funcListHorizontal = new List<GameObject>();

	public RenderTexture miniMapRender;

	public Camera miniMapCamera;

	public UITexture miniMapTexture;

	public TweenScale miniMapTween;

	public GameObject[] listResource;

	public UIProgressBar barExp;

	public UILabel labelName;

	public UILabel labelLevel;

	public UILabel labelVipLevel;

	public UISprite spriteHead;

	public UIButton buttonBRArrow;

	public UIGrid gridVertical;

	public UIGrid gridHorizontal;

	public TweenScale mTweenScale;

	public UILabel labelMyTeam;

	public UILabel labelEdit;

	public GameObject[] teamList;

	public UISprite teamBack;

	public UISprite spriteCountry;

	public GameObject[] markObjs;

	public GameObject spriteChatPoint;

	public GameObject spriteHeroPoint;

	public GameObject funcButtonMark;

	public UISprite spriteMiniMapButton;

	/// <summary>
	/// True while the function list is fully open. The open and close coroutines flip it only when
	/// their animation finishes.
	/// </summary>
	protected bool isFuncListOpen;

	/// <summary>
	/// True while an open or close animation runs. It blocks a second toggle until the first one
	/// ends.
	/// </summary>
	private bool isTween;

	public bool isInitMiniMap;

	/// <summary>
	/// True while the minimap scale tween plays. OnMinimapTweenEnd clears it.
	/// </summary>
	protected bool isMiniMapTween;

	/// <summary>
	/// PlayerPrefs key. A missing key reads as "1", which means the player has not entered this
	/// scene before.
	/// </summary>
	protected static string isFirstEnterCountryBattleKey = "IsFirstEnterCountryBattle";

	public override void OnStart()
	{
		// Grid children are collected and the minimap is set up only on the first start. The VIP,
		// hero, mission and UI refresh below run on every start.
		if (!this.isUIInitialized)
		{
			this.InitLabel();
			List<Transform> childList = this.gridVertical.GetChildList();
			int i = 0;
			while (i < childList.Count)
			{
				this.funcListVertical.Add(childList[i].gameObject);
				childList[i].gameObject.SetActive(false);
				i++;
			}
			List<Transform> childList2 = this.gridHorizontal.GetChildList();
			int j = 0;
			while (j < childList2.Count)
			{
				this.funcListHorizontal.Add(childList2[j].gameObject);
				childList2[j].gameObject.SetActive(false);
				j++;
			}
			Vector3 eulerAngles = this.buttonBRArrow.transform.eulerAngles;
			eulerAngles.z = 0f;
			this.buttonBRArrow.transform.eulerAngles = eulerAngles;
			// Marking the list as open lets OnCloseList pass its guard and run the close path, so
			// the list starts collapsed with the arrow at 0 degrees.
			this.isFuncListOpen = true;
			base.SendMessage("OnCloseList");
			base.StartCoroutine(this.InitializeMiniMap());
			// The minimap tween's finish callback reaches OnMinimapTweenEnd by method name.
			EventDelegate item = new EventDelegate(this, "OnMinimapTweenEnd");
			this.miniMapTween.onFinished.Add(item);
		}
		if (DataManager.Instance.data_FunctionSwitch.isFunctionOpen(functionSwitchType.VIP))
		{
			this.labelVipLevel.transform.parent.gameObject.SetActive(true);
		}
		else
		{
			this.labelVipLevel.transform.parent.gameObject.SetActive(false);
		}
		// The hero dot is checked before the mission marks. Both feed isShowMark.
		this.CheckCanActiveHero();
		this.InitMissionState();
		this.InitUI();
	}

	public override void OnEnable()
	{
		// spriteHeroPoint being set stands in for the window having been built. OnStart does these
		// same checks on first open.
		if (this.spriteHeroPoint != null)
		{
			this.CheckCanActiveHero();
			this.InitMissionState();
		}
		// Each id routes one server message to a handler. OnDestroy removes the same pairs.
		GGameMsgProcess.Instance.AddMsgNotify(171, new OnMsgProcess(this.OnReceivePlayerResource));
		GGameMsgProcess.Instance.AddMsgNotify(461, new OnMsgProcess(this.OnReceiveCountryWar));
		GGameMsgProcess.Instance.AddMsgNotify(261, new OnMsgProcess(this.OnReceiveHeroInfo));
		GGameMsgProcess.Instance.AddMsgNotify(160, new OnMsgProcess(this.OnReceiItemInfo));
		GGameMsgProcess.Instance.AddMsgNotify(120, new OnMsgProcess(this.OnReceivePlayerInfo));
		ChatServerMsgProcess.Instance.AddMsgNotify(755, new OnMsgProcess(this.OnReceiveChatMessage));
		// Subscribed here and removed in OnDisable, so the shop opens only while this window is
		// enabled.
		EventManager.Instance.OnShowCountryBattleShop += this.OnShowShop;
	}

	public void OnDestroy()
	{
		GGameMsgProcess.Instance.DeleteMsgNotify(171, new OnMsgProcess(this.OnReceivePlayerResource));
		GGameMsgProcess.Instance.DeleteMsgNotify(461, new OnMsgProcess(this.OnReceiveCountryWar));
		GGameMsgProcess.Instance.DeleteMsgNotify(261, new OnMsgProcess(this.OnReceiveHeroInfo));
		GGameMsgProcess.Instance.DeleteMsgNotify(160, new OnMsgProcess(this.OnReceiItemInfo));
		GGameMsgProcess.Instance.DeleteMsgNotify(120, new OnMsgProcess(this.OnReceivePlayerInfo));
		ChatServerMsgProcess.Instance.DeleteMsgNotify(755, new OnMsgProcess(this.OnReceiveChatMessage));
		// Releases the minimap's GPU render texture along with the window.
		if (this.miniMapRender != null)
		{
			if (this.miniMapRender.IsCreated())
			{
				this.miniMapRender.Release();
			}
			this.miniMapRender = null;
		}
	}

	private void OnDisable()
	{
		EventManager.Instance.OnShowCountryBattleShop -= this.OnShowShop;
		// An animation cut short by disabling never reaches its ending, so the state is settled
		// here. While opening, isFuncListOpen is still false, so the list is marked open. While
		// closing, it is still true, so the items are hidden and the list is marked closed.
		if (this.isTween)
		{
			if (this.isFuncListOpen)
			{
				for (int i = 0; i < this.funcListVertical.Count; i++)
				{
					this.funcListVertical[i].SetActive(false);
				}
				for (int j = 0; j < this.funcListHorizontal.Count; j++)
				{
					this.funcListHorizontal[j].SetActive(false);
				}
				this.isFuncListOpen = false;
				this.isTween = false;
				this.isShowMark();
			}
			else
			{
				this.isFuncListOpen = true;
				this.isTween = false;
				this.isShowMark();
			}
		}
	}

	private void InitLabel()
	{
		this.labelEdit.text = LanguageManager.GetValue("Nation.War_EditTeam");
		this.labelMyTeam.text = LanguageManager.GetValue("Nation.War_MyTeam");
	}

	/// <summary>
	/// Coroutine that loads the minimap camera prefab, points it at a fresh render texture shown by
	/// miniMapTexture, and on the first entry into this scene opens the help window.
	/// </summary>
	public IEnumerator InitializeMiniMap()
	{
		CoroutineParam param = new CoroutineParam();
		// Waits for the instantiation. The created object comes back in param.param.
		yield return ResourceManager.Instance.InstantiateGameObjectFromResource("Game/UI/Base/MiniMapCamera", param);
		// A texture left from an earlier run is released before being replaced.
		if (this.miniMapRender != null)
		{
			if (this.miniMapRender.IsCreated())
			{
				this.miniMapRender.Release();
			}
			this.miniMapRender = null;
		}
		// A 650x650 ARGB32 target with no depth buffer.
		this.miniMapRender = new RenderTexture(650, 650, 0, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
		GameObject gameObject = param.param as GameObject;
		this.miniMapCamera = gameObject.GetComponent<Camera>();
		this.miniMapCamera.targetTexture = this.miniMapRender;
		this.miniMapTexture.mainTexture = this.miniMapRender;
		// The camera sits 900 units up. An orthographic size of 535 is half the view height, so
		// with the square target it covers a 1070 by 1070 area.
		this.miniMapCamera.transform.position = new Vector3(0f, 900f, 0f);
		this.miniMapCamera.orthographicSize = 535f;
		// cullingMask is a layer bitmask. Together these two lines keep only the two layers whose
		// bits are set.
		this.miniMapCamera.cullingMask = 16384;
		this.miniMapCamera.cullingMask |= 32768;
		// A fully transparent background lets the UI behind show through the minimap's empty
		// areas.
		this.miniMapCamera.backgroundColor = new Color32(0, 0, 0, 0);
		// The camera renders one frame right away so the texture has content at once.
		this.miniMapCamera.Render();
		this.isInitMiniMap = true;
		string stringValue = PlayerPrefManager.GetStringValue(QHUI_CountryBattleMain.isFirstEnterCountryBattleKey, "1");
		// The flag is stored as "0" before the help opens, so the help appears only on the first
		// entry.
		if (stringValue == "1")
		{
			PlayerPrefManager.SetStringValue(QHUI_CountryBattleMain.isFirstEnterCountryBattleKey, "0");
			UIManager.Instance.OpenUIWindow(UITYPE.CountryBattleHelp, SHOW_EFFECT.NONE);
		}
	}

	/// <summary>
	/// Fills the HUD from DataManager: resource slots, level, VIP, experience, name, head, team
	/// list and country flag.
	/// </summary>
	private void InitUI()
	{
		SData_Player player = DataManager.Instance.data_player;
		SData_PlayerResource data_playerResource = DataManager.Instance.data_playerResource;
		// The three slots show resource ids 1, 2 and 103, in that order.
		this.listResource[0].GetComponent<QHUI_CityMain_NormalResource>().SetData(data_playerResource.GetResourceNum(1), true);
		this.listResource[1].GetComponent<QHUI_CityMain_NormalResource>().SetData(data_playerResource.GetResourceNum(2), true);
		this.listResource[2].GetComponent<QHUI_CityMain_NormalResource>().SetData(data_playerResource.GetResourceNum(103), true);
		// NGUI color tags wrap the level text.
		this.labelLevel.text = string.Format("[01ffff]lv.{0}[-]", player.level);
		this.labelVipLevel.text = string.Format("{0}", player.vipLevel);
		this.barExp.value = (float)DataManager.Instance.data_player.getExpPercent();
		if (this.labelName != null)
		{
			this.labelName.text = player.name;
		}
		if (this.spriteHead != null)
		{
			this.spriteHead.spriteName = GameCommon.GerPlayerHead();
		}
		this.RefreshTeamList();
		// WEI and SHU have their own flag sprites. Any other country gets the third one.
		if (DataManager.Instance.data_player.mCountry == CountryType.WEI)
		{
			this.spriteCountry.spriteName = "image_WJ_08";
		}
		else if (DataManager.Instance.data_player.mCountry == CountryType.SHU)
		{
			this.spriteCountry.spriteName = "image_WJ_10";
		}
		else
		{
			this.spriteCountry.spriteName = "image_WJ_09";
		}
	}

	/// <summary>
	/// Fills each team slot from myTeamList by the slot's own index and sets which slots show. The
	/// background height follows the shown count.
	/// </summary>
	private void RefreshTeamList()
	{
		QHDictionary<int, CountryBattle_TeamInfo> myTeamList = DataManager.Instance.data_CountryBattle.myTeamList;
		// Config element 1 lists one unlock level per slot, separated by commas. It needs at least
		// as many numeric entries as teamList, or the parse and index below throw.
		string[] unlockLevels = TableManager.Instance.TableCountryBattleConfig.GetElement(1).Config.Split(new char[]
		{
			','
		});
		bool isOpen = true;
		int openCount = 0;
		for (int i = 0; i < this.teamList.Length; i++)
		{
			int level = int.Parse(unlockLevels[i]);
			QHUI_CountryBattle_TeamItem component = this.teamList[i].GetComponent<QHUI_CountryBattle_TeamItem>();
			// A slot with no team entry gets null and shows as empty.
			if (myTeamList.ContainsKey(component.index))
			{
				component.SetData(myTeamList[component.index]);
			}
			else
			{
				component.SetData(null);
			}
			// Shown slots run up to and including the first slot whose unlock level is above the
			// player's. Every slot after it is hidden. Example: levels "10,20,30" with a player at
			// level 15 show slots 0 and 1 and hide slot 2.
			if (isOpen)
			{
				openCount++;
				component.gameObject.SetActive(true);
				if (DataManager.Instance.data_player.level < level)
				{
					isOpen = false;
				}
			}
			else
			{
				component.gameObject.SetActive(false);
			}
		}
		// Each shown slot adds 80 to a base of 107. Two shown slots give 2*80+107 = 267.
		this.teamBack.height = openCount * 80 + 107;
	}

	/// <summary>
	/// Coroutine that expands the function list. It does nothing if the list is already open or an
	/// animation is running.
	/// </summary>
	public IEnumerator OnOpenList()
	{
		if (this.isFuncListOpen)
		{
			yield break;
		}
		if (this.isTween)
		{
			yield break;
		}
		// Reports the click to the new-player guide so a guide step waiting on it can go on.
		if (NewPlayerGuideManager.Instance.isGuideOpen)
		{
			NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, new object[]
			{
				PlayerGuideType.ClickDevelopButton
			});
		}
		this.isTween = true;
		// The arrow turns to 180 degrees over 0.2 s to mark the open state.
		TweenRotation.Begin(this.buttonBRArrow.gameObject, 0.2f, Quaternion.Euler(0f, 0f, 180f));
		this.mTweenScale.Play(true);
		// Items are activated at the origin, and Reposition then lays them out from there.
		for (int i = 0; i < this.funcListVertical.Count; i++)
		{
			this.funcListVertical[i].SetActive(true);
			this.funcListVertical[i].transform.localPosition = Vector3.zero;
		}
		for (int j = 0; j < this.funcListHorizontal.Count; j++)
		{
			this.funcListHorizontal[j].SetActive(true);
			this.funcListHorizontal[j].transform.localPosition = Vector3.zero;
		}
		this.gridVertical.Reposition();
		this.gridHorizontal.Reposition();
		// The list counts as open, and can toggle again, only after this half-second wait.
		yield return new WaitForSeconds(0.5f);
		this.isFuncListOpen = true;
		this.isTween = false;
		this.isShowMark();
		yield break;
	}

	/// <summary>
	/// Coroutine that collapses the function list. It springs each item back to the origin, turns
	/// the arrow back, and hides the items after 0.2 s.
	/// </summary>
	public IEnumerator OnCloseList()
	{
		if (!this.isFuncListOpen)
		{
			yield break;
		}
		if (this.isTween)
		{
			yield break;
		}
		this.isTween = true;
		for (int i = 0; i < this.funcListVertical.Count; i++)
		{
			// Strength 15 pulls each item toward the grid origin, where the items stack up before
			// they are hidden.
			SpringPosition springVertical = SpringPosition.Begin(this.funcListVertical[i], Vector3.zero, 15f);
			springVertical.updateScrollView = true;
		}
		for (int j = 0; j < this.funcListHorizontal.Count; j++)
		{
			SpringPosition springHorizontal = SpringPosition.Begin(this.funcListHorizontal[j], Vector3.zero, 15f);
			springHorizontal.updateScrollView = true;
		}
		TweenRotation.Begin(this.buttonBRArrow.gameObject, 0.2f, Quaternion.Euler(0f, 0f, 0f));
		this.mTweenScale.Play(false);
		yield return new WaitForSeconds(0.2f);
		// Items are deactivated only after the spring and scale animations have had time to play.
		for (int k = 0; k < this.funcListVertical.Count; k++)
		{
			this.funcListVertical[k].SetActive(false);
		}
		for (int l = 0; l < this.funcListHorizontal.Count; l++)
		{
			this.funcListHorizontal[l].SetActive(false);
		}
		this.isFuncListOpen = false;
		this.isTween = false;
		this.isShowMark();
		yield break;
	}

	/// <summary>
	/// Refreshes the hero red dot and then the function button badge, which depends on that dot.
	/// </summary>
	private void CheckCanActiveHero()
	{
		this.CheckHeroPoint();
		this.isShowMark();
	}

	/// <summary>
	/// Shows spriteHeroPoint at the first hero action found possible and hides it if none is. The
	/// checks run in order: a class rise whose items are in the bag, an unlockable skill, a free
	/// lieutenant slot a free lieutenant could fill, and finally an unowned enabled hero with
	/// enough fragments.
	/// </summary>
	private void CheckHeroPoint()
	{
		ICollection<QH_Data_HeroBase> collection = TableManager.Instance.TableHeroBase.Datas().Values;
		List<QH_Data_HeroBase> allHeroes = new List<QH_Data_HeroBase>(collection);
		ICollection<SData_Hero> values = DataManager.Instance.data_HeroTeam.mHasHeroList.Values;
		List<SData_Hero> ownedHeroes = new List<SData_Hero>(values);
		// Distinct professions among lieutenant items not in the bag and not equipped on any hero
		// (equip id -1).
		List<int> freeProfessions = new List<int>();
		QHDictionary<int, SpecialItem> specialItemNotInBagList = DataManager.Instance.data_itemBag.specialItemNotInBagList;
		for (int i = 0; i < specialItemNotInBagList.Count; i++)
		{
			SpecialItem specialItem = specialItemNotInBagList[specialItemNotInBagList.keyList[i]];
			if (specialItem.mTableType != ITEM_TABLE_TYPE.Lieutenant)
			{
				continue;
			}
			if (specialItem.GetEquipHeroId() != -1)
			{
				continue;
			}
			QH_Data_ItemTemplate_Lieutenant lieutenantData = (QH_Data_ItemTemplate_Lieutenant)specialItem.mTableData;
			if (freeProfessions.Contains(lieutenantData.Profession))
			{
				continue;
			}
			freeProfessions.Add(lieutenantData.Profession);
		}
		// Config 105 lists the hero levels that unlock each lieutenant slot, in increasing order.
		string[] slotLevels = TableManager.Instance.TableItemBagConfig.GetElement(105).Config.Split(new char[]
		{
			','
		});
		for (int j = 0; j < ownedHeroes.Count; j++)
		{
			SData_Hero sData_Hero = ownedHeroes[j];
			// The rise cost for the current class sits at index classLevel-1. A pair gives an item
			// id and the count needed.
			if (sData_Hero.classLevel - 1 < sData_Hero.tableData.RisesClassConsume.Count)
			{
				Int2 consume = sData_Hero.tableData.RisesClassConsume[sData_Hero.classLevel - 1];
				int normalItemNum = DataManager.Instance.data_itemBag.GetNormalItemNum(consume.field1);
				int field = consume.field2;
				if (normalItemNum >= field)
				{
					this.spriteHeroPoint.SetActive(true);
					return;
				}
			}
			// A skill counts as unlockable when it is missing or at level 0, the hero's class
			// meets its class level, and resource 1 covers its unlock cost.
			for (int k = 0; k < sData_Hero.tableData.SkillList.Count; k++)
			{
				int key = sData_Hero.tableData.SkillList[k];
				int skillLevel = 0;
				if (sData_Hero.skillList.ContainsKey(key))
				{
					skillLevel = sData_Hero.skillList[key].field1;
				}
				if (skillLevel <= 0)
				{
					QH_Data_SkillBase element = TableManager.Instance.TableSkillBase.GetElement(key);
					if (element.hero_class_lv <= sData_Hero.classLevel)
					{
						if (DataManager.Instance.data_playerResource.GetResourceNum(1) >= element.Lr_UnlockConsumables)
						{
							this.spriteHeroPoint.SetActive(true);
							return;
						}
					}
				}
			}
			int unlockedSlots = 0;
			// Counts slot levels from the front until one is above the hero's level. With
			// "1,20,40" and hero level 25 this gives 2.
			for (int l = 0; l < slotLevels.Length; l++)
			{
				int slotLevel = int.Parse(slotLevels[l]);
				if (sData_Hero.level >= slotLevel)
				{
					unlockedSlots++;
				}
				else
				{
					break;
				}
			}
			// A hero with no empty slot, or no free lieutenant to offer, moves on to the next
			// hero.
			if (sData_Hero.lieutenantList.Count >= unlockedSlots)
			{
				continue;
			}
			if (freeProfessions.Count == 0)
			{
				continue;
			}
			// Professions already equipped on this hero. The dot shows only if some free
			// profession is not among them.
			QHList<int> equippedProfessions = new QHList<int>();
			for (int m = 0; m < sData_Hero.lieutenantList.Count; m++)
			{
				int key2 = sData_Hero.lieutenantList[sData_Hero.lieutenantList.keyList[m]];
				SpecialItem specialItem2 = DataManager.Instance.data_itemBag.GetSpecialItem(key2);
				if (specialItem2 != null)
				{
					if (specialItem2.mTableType == ITEM_TABLE_TYPE.Lieutenant)
					{
						QH_Data_ItemTemplate_Lieutenant lieutenantData2 = (QH_Data_ItemTemplate_Lieutenant)specialItem2.mTableData;
						if (!equippedProfessions.Contains(lieutenantData2.Profession))
						{
							equippedProfessions.Add(lieutenantData2.Profession);
						}
					}
				}
			}
			for (int n = 0; n < freeProfessions.Count; n++)
			{
				int item = freeProfessions[n];
				if (!equippedProfessions.Contains(item))
				{
					this.spriteHeroPoint.SetActive(true);
					return;
				}
			}
		}
		// Runs only after no owned hero gave a reason: any enabled hero not yet owned whose
		// fragments reach Er_FragmentCount.
		for (int h = 0; h < allHeroes.Count; h++)
		{
			QH_Data_HeroBase heroBase = allHeroes[h];
			if (heroBase.Enable == 1)
			{
				if (!DataManager.Instance.data_HeroTeam.mHasHeroList.ContainsKey(heroBase.Id))
				{
					int fragmentByHeroId = DataManager.Instance.data_HeroTeam.GetFragmentByHeroId(heroBase.Id);
					if (fragmentByHeroId >= heroBase.Er_FragmentCount)
					{
						this.spriteHeroPoint.SetActive(true);
						return;
					}
				}
			}
		}
		this.spriteHeroPoint.SetActive(false);
	}

	/// <summary>
	/// Updates the badge on the collapsed function button. An open list never shows it. A closed
	/// list shows it when any mission mark or the hero dot is active.
	/// </summary>
	private void isShowMark()
	{
		if (this.isFuncListOpen)
		{
			this.funcButtonMark.SetActive(false);
		}
		else
		{
			for (int i = 0; i < this.markObjs.Length; i++)
			{
				if (this.markObjs[i].activeSelf)
				{
					this.funcButtonMark.SetActive(true);
					return;
				}
			}
			if (this.spriteHeroPoint.activeSelf)
			{
				this.funcButtonMark.SetActive(true);
			}
			else
			{
				this.funcButtonMark.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Copies mission completion into markObjs: index 0 for common missions, index 1 for daily
	/// ones. Other mission types are ignored.
	/// </summary>
	private void InitMissionState()
	{
		QHDictionary<MissionType, Sm_Mission_Complete> missionCompleteState = QHUICtrl_Mission.Instance.SData_mission.MissionCompleteState;
		int i = 0;
		while (i < missionCompleteState.keyList.Count)
		{
			MissionType key = missionCompleteState.keyList[i];
			Sm_Mission_Complete sm_Mission_Complete = missionCompleteState[key];
			if (key == MissionType.COMMON)
			{
				this.markObjs[0].SetActive(sm_Mission_Complete.hasComplete);
			}
			else if (key == MissionType.DAILY)
			{
				this.markObjs[1].SetActive(sm_Mission_Complete.hasComplete);
			}
			i++;
		}
		this.isShowMark();
	}

	/// <summary>
	/// Toggles the function list. The coroutine's own guards drop the click while an animation
	/// runs.
	/// </summary>
	public void OnClickBRArrow()
	{
		base.OnClickButton("OnClickBRArrow");
		if (this.isFuncListOpen)
		{
			base.SendMessage("OnCloseList");
		}
		else
		{
			base.SendMessage("OnOpenList");
		}
	}

	public void OnClickHelp()
	{
		UIManager.Instance.OpenUIWindow(UITYPE.CountryBattleHelp, SHOW_EFFECT.NONE);
	}

	public void OnClickHero()
	{
		UIManager.Instance.OpenUIWindow(UITYPE.HEROTEAM, SHOW_EFFECT.NONE);
		base.OnClickButton("OnClickHero");
	}

	public void OnClickBag()
	{
		UIManager.Instance.OpenUIWindow(UITYPE.MAINBAG, SHOW_EFFECT.NONE);
		base.OnClickButton("OnClickBag");
	}

	public void OnClickExchange()
	{
		QHUICtr_CountryBattle.Instance.RequestSyncGoods();
	}

	public void OnClickGain()
	{
		QHUICtr_CountryBattle.Instance.RequestCountryBattleAward();
	}

	public void OnClickCommonMission()
	{
		UIManager.Instance.OpenUIWindow(UITYPE.MISSION_COMMON, SHOW_EFFECT.NONE);
		base.OnClickButton("OnClickCommonMission");
	}

	/// <summary>
	/// Daily missions open only at the configured player level. Below that, a prompt names the
	/// required level.
	/// </summary>
	public void OnClickDailyMission()
	{
		int unlockLevel = ConfigLoaderUtils.Parse<int, int>(TableManager.Instance.TableMissionConfig, MissionConfigConstants.DAILY_MISSION);
		if (DataManager.Instance.data_player.level < unlockLevel)
		{
			UIManager.Instance.PushPrompt(string.Format(LanguageManager.GetValue("DailyTask.Unlock_Prompt"), unlockLevel));
			return;
		}
		UIManager.Instance.OpenUIWindow(UITYPE.MISSION_DAILY, SHOW_EFFECT.NONE);
		base.OnClickButton("OnClickDailyMission");
	}

	/// <summary>
	/// Opens or closes the minimap and ignores clicks while its tween plays.
	/// </summary>
	private void OnClickMapControl()
	{
		if (this.isMiniMapTween)
		{
			return;
		}
		this.isMiniMapTween = true;
		// Opening activates the map and camera, resets the map position, and plays the tween in
		// reverse toward factor 0.
		if (!this.miniMapTween.gameObject.activeSelf)
		{
			this.miniMapTween.gameObject.SetActive(true);
			this.miniMapCamera.gameObject.SetActive(true);
			this.miniMapTween.gameObject.GetComponent<QHUI_CountryBattleMiniMap>().ResetPosition();
			this.miniMapTween.Play(false);
			this.spriteMiniMapButton.spriteName = "com_BT_13_Down";
		}
		else
		{
			// Closing plays forward toward factor 1. OnMinimapTweenEnd then hides the map.
			this.spriteMiniMapButton.spriteName = "com_BT_13_Up";
			this.miniMapTween.Play(true);
		}
	}

	/// <summary>
	/// The shop's goods came (the exchange button asked for them): the shop shows them.
	/// </summary>
	private void OnShowShop()
	{
		UIManager.Instance.OpenUIWindow(UITYPE.CountryBattle_Shop, SHOW_EFFECT.NONE);
	}

	private void OnClickPostWar()
	{
		UIManager.Instance.OpenUIWindow(UITYPE.COUNTRYBATTLE_POST, SHOW_EFFECT.NONE);
	}

	/// <summary>
	/// Clears the tween lock. A factor above 0.5 means the tween ended at the closed end, so the
	/// map and its camera are deactivated and stop rendering.
	/// </summary>
	private void OnMinimapTweenEnd()
	{
		this.isMiniMapTween = false;
		if (this.miniMapTween.tweenFactor > 0.5f)
		{
			this.miniMapTween.gameObject.SetActive(false);
			this.miniMapCamera.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Sends the leave request and changes to the city scene at once, without waiting for a reply.
	/// </summary>
	public void OnClickReturnCityMain()
	{
		QHUICtr_CountryBattle.Instance.RequestLevelCountryBattle();
		SceneManager.Instance.ChangeSceneToCityMain();
	}

	public void OnClickEdit()
	{
		UIManager.Instance.OpenUIWindow(UITYPE.CountryBattleTeam_Edit, SHOW_EFFECT.NONE);
	}

	public void OnClickAddEnergy()
	{
		GameCommon.PushPromptEnergyBuy();
	}

	public void OnClickAddMoney()
	{
		GameCommon.PushPromptMoneyBuy();
	}

	public void OnClickHead()
	{
		UIManager.Instance.OpenUIWindow(UITYPE.PLAYERINFO, SHOW_EFFECT.NONE);
	}

	public void OnClickAddVipMoney()
	{
		if (DataManager.Instance.data_FunctionSwitch.isFunctionOpen(functionSwitchType.Recharge))
		{
			UIManager.Instance.OpenUIWindow(UITYPE.VIP, SHOW_EFFECT.NONE);
		}
		else
		{
			UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.Recharge_Locked"));
		}
	}

	public void OnClickChat()
	{
		UIManager.Instance.OpenUIWindow(UITYPE.CHAT, SHOW_EFFECT.NONE);
		base.OnClickButton("OnClickChat");
	}

	/// <summary>
	/// Redraws the resource slots, passing false where InitUI passes true. It rechecks the hero
	/// dot, since skill unlocks depend on resource 1.
	/// </summary>
	public void OnReceivePlayerResource(GTCPMessage msg)
	{
		SData_PlayerResource data_playerResource = DataManager.Instance.data_playerResource;
		this.listResource[0].GetComponent<QHUI_CityMain_NormalResource>().SetData(data_playerResource.GetResourceNum(1), false);
		this.listResource[1].GetComponent<QHUI_CityMain_NormalResource>().SetData(data_playerResource.GetResourceNum(2), false);
		this.listResource[2].GetComponent<QHUI_CityMain_NormalResource>().SetData(data_playerResource.GetResourceNum(103), false);
		this.CheckCanActiveHero();
	}

	public void OnReceiveCountryWar(GTCPMessage message)
	{
		NSMCountryBattle nSMCountryBattle = message as NSMCountryBattle;
		// Only these country war actions refresh the team list. Other actions are ignored.
		if (nSMCountryBattle.msg.action == Sm_CountryWar.Action.UPDATETEAMLIST || nSMCountryBattle.msg.action == Sm_CountryWar.Action.SYNCMYTEAM || nSMCountryBattle.msg.action == Sm_CountryWar.Action.SYNCDRIVECD || nSMCountryBattle.msg.action == Sm_CountryWar.Action.HIRECN || nSMCountryBattle.msg.action == Sm_CountryWar.Action.HIRECNRESULT || nSMCountryBattle.msg.action == Sm_CountryWar.Action.TEAMBACK || nSMCountryBattle.msg.action == Sm_CountryWar.Action.NEWPLAYERTEAMBACK || nSMCountryBattle.msg.action == Sm_CountryWar.Action.POSTWARATTACK)
		{
			this.RefreshTeamList();
		}
	}

	public void OnReceiveHeroInfo(GTCPMessage message)
	{
		NSMHeros nSMHeros = message as NSMHeros;
		// A full hero sync, a function refresh or a team sync can change both hero dot conditions
		// and team contents.
		if (nSMHeros.msg.action == Sm_Heros.Action.RSEP_SYNC_ALL || nSMHeros.msg.action == Sm_Heros.Action.SYNC_FUNC_REFRESH || nSMHeros.msg.action == Sm_Heros.Action.SYNC_TEAM)
		{
			this.CheckCanActiveHero();
			this.RefreshTeamList();
		}
	}

	public void OnReceiItemInfo(GTCPMessage message)
	{
	}

	public void OnReceiveChatMessage(GTCPMessage message)
	{
		NSM_Chat_Info nSM_Chat_Info = message as NSM_Chat_Info;
		// Only the chat init action updates the dot, and only while the chat window is closed. The
		// dot shows when there are unread private chats.
		if (nSM_Chat_Info.msg.action == Sm_Chat.Action.A_INIT)
		{
			if (!UIManager.Instance.IsOpen(UITYPE.CHAT))
			{
				this.spriteChatPoint.SetActive(DataManager.Instance.data_chat.newPrivateChatNum > 0);
			}
		}
	}

	/// <summary>
	/// Redraws the player fields as InitUI does, without resources or the flag.
	/// </summary>
	private void OnReceivePlayerInfo(GTCPMessage message)
	{
		SData_Player player = DataManager.Instance.data_player;
		this.labelLevel.text = string.Format("[01ffff]lv.{0}[-]", player.level);
		this.labelVipLevel.text = string.Format("{0}", player.vipLevel);
		this.barExp.value = (float)DataManager.Instance.data_player.getExpPercent();
		if (this.labelName != null)
		{
			this.labelName.text = player.name;
		}
		if (this.spriteHead != null)
		{
			this.spriteHead.spriteName = GameCommon.GerPlayerHead();
		}
		// A level change can reveal more team slots, so the team list is rebuilt.
		this.RefreshTeamList();
	}
}
