/*
 * Drives one tappable city building. It holds table data (mData) and server state (mSMData),
 * derives a build state and an unlock label from them, and turns a tap into a message sent to a
 * configured receiver. Each instance registers itself in a static map keyed by buildingId when it
 * starts. The name card is loaded by a coroutine, and its first child becomes the mark point that
 * RefreshMarkPoint shows or hides from the level-up and other bubble flags. CanLevelUp and OnClick
 * index mData without a null check, so SetData must run before them.
 */
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;
using UnityEngine;
using System.Collections;
using AlleFen;
using System.Linq;

public class CityBuilding : PlayObjectBase
{
	/// <summary>
	/// Registry shared by every building and keyed by buildingId. OnClick also reads it with the
	/// int message as the key.
	/// </summary>
	public static QHDictionary<int, CityBuilding> buildingList = new QHDictionary<int, CityBuilding>();
	public GameObject modelObject;
	public QH_Data_Building mData;
	public SData_Building mSMData;
	public BUILDSTATE mState = BUILDSTATE.NOTBUILD;
	public Color colorNormal = Color.white;
    public Color colorHover = Color.white;
    public Color colorPress = Color.white;
    public Color colorDisabled = Color.grey;
    public Vector3 scaleNormal = Vector3.one;
    public Vector3 scaleHover = new Vector3(1.02f, 1.02f, 1.02f);
    public Vector3 scalePress = new Vector3(0.98f, 0.98f, 0.98f);
    public Vector3 scaleDisabled = Vector3.one;
	protected SceneCityMain _cityMain;
	public GameObject buildingNameCard;
	protected bool isInitializeNameCard;
	/// <summary>
	/// Receiver, method name and argument that OnClick forwards through SendMessage. SetMessage
	/// fills them.
	/// </summary>
	protected EventRecieverData eventData = new EventRecieverData(null, string.Empty);
	/// <summary>
	/// First child of the name card, assigned in InitializeNameCard. RefreshMarkPoint waits until
	/// it is set.
	/// </summary>
	protected GameObject markPoint;
	protected bool isShowLevelUpBubble;
	protected bool isShowOtherBubble;
	/// <summary>
	/// Base scale that OnPress and OnHover multiply component by component. For example, (2,2,2)
	/// times scaleHover 1.02 gives 2.04 on each axis.
	/// </summary>
	protected Vector3 originScale = Vector3.one;
	public int buildingId;
	public UILabel labelUnLockLevel;

	/// <summary>
	/// The scene AI is cast lazily. It stays null if the current scene AI is not a SceneCityMain,
	/// and the cast is retried on every get while the field is null.
	/// </summary>
	public SceneCityMain cityMain
	{
		get
		{
			if (_cityMain == null)
			{
				_cityMain = SceneManager.Instance.mSceneAI as SceneCityMain;
			}

			return _cityMain;
		}
	}

	public void Start ()
	{
		// A duplicate id replaces the earlier building instead of throwing from Add.
		if (buildingList.ContainsKey(buildingId))
		{
			buildingList[buildingId] = this;
		}
		else
		{
			buildingList.Add(buildingId, this);
		}
	}

	private void OnDestroy()
	{
		// Empties the whole shared registry, not just this building's entry.
		buildingList.Clear();
	}

	private void Update()
	{
	}

	public void SetSData(SData_Building mSMData)
	{
		this.mSMData = mSMData;
    }

	public void SetData(QH_Data_Building data)
	{
		mData = data;
		// Index 0 of MinPlayerLevel is the unlock level. A negative value shows the not-open text;
		// otherwise the level is formatted into the label.
		int unlockLevel = mData.MinPlayerLevel[0];
		if (unlockLevel < 0)
		{
			labelUnLockLevel.text = string.Format(LanguageManager.GetValue("Common.Building_NotOpen"));
		}
		else
		{
			labelUnLockLevel.text = string.Format(LanguageManager.GetValue("CommonOpenLv.Txt"), unlockLevel);
		}
	}

	public IEnumerator InitializeNameCard()
	{
		// The flag is set before the first yield, so a second call made while the load is still
		// running returns at once and no second card is created.
		if (isInitializeNameCard)
		{
			yield break;
		}

		isInitializeNameCard = true;

		CoroutineParam cparam = new CoroutineParam();
		yield return ResourceManager.Instance.InstantiateGameObjectFromResource(ResourceID.BUILDING_NAME, cparam, false);

		// The loaded object comes back through cparam.param once the yield finishes.
		GameObject obj = (GameObject)cparam.param;
        

		if (obj != null)
		{
			markPoint = obj.transform.GetChild(0).gameObject;
			buildingNameCard = obj;
			Common.AddChildToGameObject(gameObject, obj);

			UISprite sprite = obj.GetComponent<UISprite>();
			sprite.spriteName = mData.NameCard;
			sprite.SetDimensions(4, 13);

			// Offset and scale come from the table and are applied after parenting, so they are
			// local to the building.
			obj.transform.localPosition = mData.NameCardOffset.ToVector3();
			obj.transform.localScale = mData.NameCardScale.ToVector3();

			CameraIsRenderingObject renderScript = obj.AddComponent<CameraIsRenderingObject>();

			if (renderScript != null)
			{
				renderScript.autoFaceToCamera = true;
			}
			else
			{
				LogManager.Instance.Log("add cameraisrender faild", 0);
			}
		}
	}

	/// <summary>
	/// With no server data the state is NOTBUILD and the unlock label is shown. Status BUILDING
	/// wins over level. Otherwise level 0 or higher gives NORMAL and a negative level gives
	/// NOTBUILD.
	/// </summary>
	public virtual void RefreshBuilding()
	{
        if (mData == null)
        {   return;
        }

		if (mSMData == null)
		{
			mState = BUILDSTATE.NOTBUILD;
			labelUnLockLevel.gameObject.SetActive(true);
			int unlockLevel = mData.MinPlayerLevel[0];
			if (unlockLevel < 0)
			{
				labelUnLockLevel.text = string.Format(LanguageManager.GetValue("Common.Building_NotOpen"));
			}
			else
			{
				labelUnLockLevel.text = string.Format(LanguageManager.GetValue("CommonOpenLv.Txt"), unlockLevel);
			}

		}
		else
		{
			labelUnLockLevel.gameObject.SetActive(false);
			int level = mSMData.level;

			// A building under construction keeps its BUILDING state; the level check below
			// applies only to the others.
			if (mSMData.status == Sm_Building.Status.BUILDING)
			{
				mState = BUILDSTATE.BUILDING;
			}
			else if (mSMData.level >= 0)
			{
				mState = BUILDSTATE.NORMAL;
			}
			else
			{
				mState = BUILDSTATE.NOTBUILD;
			}


			int unlockLevel = mData.MinPlayerLevel[0];
			// A negative unlock level shows the not-open label again even when server data exists.
			if (unlockLevel < 0)
			{
				labelUnLockLevel.gameObject.SetActive(true);
				labelUnLockLevel.text = string.Format(LanguageManager.GetValue("Common.Building_NotOpen"));
			}
		}

	}

	public void SetMessage(GameObject eventReciever, string methed, object obj)
	{
		eventData.reciever = eventReciever;
		eventData.function = methed;
		eventData.message = obj;
	}

	public void OnPress(bool isPressed)
	{
		// Targets are component-wise products. With the defaults, press tweens to 0.98 of
		// originScale and release tweens back to 1.0 over 0.2 s.
		var normal = new Vector3(originScale.x * scaleNormal.x, originScale.y * scaleNormal.y, originScale.z * scaleNormal.z);
		var press = new Vector3(originScale.x * scalePress.x, originScale.y * scalePress.y, originScale.z * scalePress.z);

		TweenScale.Begin(gameObject, 0.2f, isPressed ? press : normal);
	}

	public void OnHover(bool isPressed)
	{
		// The parameter is the hover state: true tweens to originScale times scaleHover, false
		// tweens back to normal.
		var normal = new Vector3(originScale.x * scaleNormal.x, originScale.y * scaleNormal.y, originScale.z * scaleNormal.z);
		var hover = new Vector3(originScale.x * scaleHover.x, originScale.y * scaleHover.y, originScale.z * scaleHover.z);
		TweenScale.Begin(gameObject, 0.2f, isPressed ? hover : normal);
	}

	public virtual void OnClick()
	{
		// An int message is used as a registry key, but only when it lies in 0 to Count-1. The
		// matched building's type picks an analytics event, which is sent with the player id,
		// level and VIP level.
		if (eventData.message is int)
		{
			var index = (int)eventData.message;
			if (buildingList != null && index >= 0 && index < buildingList.Count)
			{
				var buildingItem = buildingList[index];
				if (buildingItem != null)
				{
					string AID = null;
					switch (buildingItem.mData.Type)
					{
						case (int)TableBuilding.Type.FateMember:		//武将堂
							AID = TDAccount.AID_CLICK_MF_HEROROAD_BUILD;
							break;
						case (int)TableBuilding.Type.Shop:				//铁匠铺
							AID = TDAccount.AID_CLICK_MF_BLACKSMITH_BUILD;
							break;
						case (int)TableBuilding.Type.Tavern:			//酒馆
							AID = TDAccount.AID_CLICK_MF_TAVERN_BUILD;
							break;
						case (int)TableBuilding.Type.Hospital:			//军营
							AID = TDAccount.AID_CLICK_MF_BARRACKS_BUILD;
							break;
						case (int)TableBuilding.Type.Pvp:				//比武场
							AID = TDAccount.AID_CLICK_MF_PVP_BUILD;
							break;
						case (int)TableBuilding.Type.Market:			//市场
							AID = TDAccount.AID_CLICK_MF_MARKET_BUILD;
							break;
						case (int)TableBuilding.Type.City:				//城门
							AID = TDAccount.AID_CLICK_MF_GATE_BUILD;
							break;
						case (int)TableBuilding.Type.Dll:				//联盟
							AID = TDAccount.AID_CLICK_MF_LEAGUE_BUILD;
							break;
						case (int)TableBuilding.Type.WarHouse:			//镇妖塔
							AID = TDAccount.AID_CLICK_MF_TRIALTOWER_BUILD;
							break;
						case (int)TableBuilding.Type.Post:				//邮箱
							AID = TDAccount.AID_CLICK_MF_MAILBOX_BUILD;
							break;
						default:
							break;
					}
					// Types without a case leave AID null, so no event is sent for them.
					if (!string.IsNullOrEmpty(AID))
					{
						Dictionary<string, object> dict = new Dictionary<string, object>();
						dict.Add(TDAccount.APK_PLAYER_ID, DataManager.Instance.data_player.id);
						dict.Add(TDAccount.APK_PLAYER_LEVEL, DataManager.Instance.data_player.level.ToString());
						dict.Add(TDAccount.APK_VIP_LEVEL, DataManager.Instance.data_player.vipLevel.ToString());
						TDAccount.instance.onEvent(AID, dict);
					}
				}
			
			}
		}
			
		// Gating runs after the analytics step in this order. A negative unlock level gets the
		// not-open prompt; missing server data gets the level prompt; and only after that is the
		// receiver checked.
		int unlockLevel = mData.MinPlayerLevel[0];
		int playerLevel = DataManager.Instance.data_player.level;

		if (unlockLevel < 0)
		{
			UIManager.Instance.PushPrompt(string.Format(LanguageManager.GetValue("Common.Building_NotOpen")));
			return;
		}
		else
		{
			if (mSMData == null)
			{
				UIManager.Instance.PushPrompt(string.Format(LanguageManager.GetValue("Common.OpenFuction_NoLv"), unlockLevel));
				return;
			}

		}

		if (eventData.reciever != null && !string.IsNullOrEmpty(eventData.function))
		{
			SoundManager.StaticPlaySE("Sound/SE/UISE_build_tap");
			// The player level check only runs when a receiver and method are set. The tap sound
			// plays even when this prompt blocks the message.
			if (playerLevel < unlockLevel)
			{
				UIManager.Instance.PushPrompt(string.Format(LanguageManager.GetValue("Common.OpenFuction_NoLv"), unlockLevel));
				return;
			}

			eventData.reciever.SendMessage(eventData.function, eventData.message);
		}
	}

	public void OnDrag(Vector2 delta)
	{
		// Drags starting on a building are passed to the scene's tap script; cityMain must resolve
		// for this to work.
		cityMain.mTapScript.OnDrag(delta);
	}

	public void OnDragStart()
	{
		cityMain.mTapScript.OnDragStart();
	}

	public void OnDragEnd()
	{
		cityMain.mTapScript.OnDragEnd();
	}

	public IEnumerator InitCollder()
	{
		yield break;
	}

	public int GetBuildType()
	{
		if (mData != null)
		{
			return mData.Type;
		}

		// -1 marks missing table data.
		return -1;
	}

	/// <summary>
	/// Checks run in order against tables indexed by the current level. At level 3 the building
	/// needs MaxLevel above 3, MinPlayerLevel[3] no higher than the player level, and Cost_Money[3]
	/// no more than the player's amount of resource 1. It also needs the building named in
	/// PreposedBuilding[3] to be at least that entry's level. Level 0 is never upgradable.
	/// </summary>
	public bool CanLevelUp()
	{
		int needMoney = 0;
		if (mSMData == null)
		{
			return false;
		}

		if (mSMData.level == 0)
		{
			return false;
		}

		//Building can't level up
		if (mData.MaxLevel <= mSMData.level)
		{
			return false;
		}

		// A level past the end of MinPlayerLevel blocks the upgrade.
		if (mSMData.level >= mData.MinPlayerLevel.Count || mData.MinPlayerLevel[mSMData.level] > DataManager.Instance.data_player.level)
		{
			return false;
		}

		//Building resource limit
		if (mSMData.level < mData.Cost_Money.Count)
		{
			// A level past the end of Cost_Money costs nothing.
			needMoney = mData.Cost_Money[mSMData.level];
		}
		else
		{
			needMoney = 0;
		}
		if (needMoney > DataManager.Instance.data_playerResource.GetResourceNum(1))
		{
			return false;
		}

		// A missing prerequisite entry means there is no prerequisite.
		if (mData.PreposedBuilding.Count > mSMData.level)
		{
			Int2 temp = mData.PreposedBuilding[mSMData.level];
			int buildingLevel = DataManager.Instance.data_buildings.GetBuildingLevelById(temp.field1);
			if (buildingLevel < temp.field2)
			{
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Waits for the end of the frame, then keeps waiting until the name card supplies markPoint;
	/// the loop has no time limit. Either bubble flag shows the point. Otherwise it is hidden,
	/// except that for the Dll type it follows the league boss hint.
	/// </summary>
	public virtual IEnumerator RefreshMarkPoint()
	{
		yield return new WaitForEndOfFrame();
		if (isShowOtherBubble || isShowLevelUpBubble)
		{
			while (markPoint == null)
			{
				yield return new WaitForEndOfFrame();
			}

			markPoint.SetActive(true);
		}
		else
		{
			while (markPoint == null)
			{
				yield return new WaitForEndOfFrame();
			}

			markPoint.SetActive(false);

			if (mData.Type == (int)TableBuilding.Type.Dll)
			{
				markPoint.SetActive(DataManager.Instance.data_League.boss.hintPoint);
			}
		}
	}

	public virtual void RefreshBuildingLevelUpBubble()
	{
		if (mSMData == null)
		{
			return;
		}

		// Buildings under construction keep their current bubble flag.
		if (mSMData.status == Sm_Building.Status.BUILDING)
		{
			return;
		}

		isShowLevelUpBubble = CanLevelUp();

		// Coroutines cannot be started on an inactive GameObject, so the refresh waits until the
		// building is active.
		if (gameObject.activeInHierarchy)
		{
			StartCoroutine(RefreshMarkPoint());
		}
	}

	public void ShowOtherBubble(ResourceID id)
	{
		isShowOtherBubble = true;

		if (gameObject.activeInHierarchy)
		{
			StartCoroutine(RefreshMarkPoint());
		}
	}

	public void HideOtherBubble()
	{
		isShowOtherBubble = false;

		if (gameObject.activeInHierarchy)
		{
			StartCoroutine(RefreshMarkPoint());
		}
	}

	/// <summary>
	/// Re-runs the mark-point refresh without changing either flag.
	/// </summary>
	public void StartRefreshBubble(ResourceID id)
	{
		if (gameObject.activeInHierarchy)
		{
			StartCoroutine(RefreshMarkPoint());
		}
	}

	public virtual void OnBuildingUpGrade()
	{
		// Both upgrade hooks just re-derive the state from the current data.
		RefreshBuilding();
	}

	public virtual void OnBuildingUpGradeComplete()
	{
		RefreshBuilding();
	}
}
