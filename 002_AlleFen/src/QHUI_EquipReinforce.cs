/*
 * Shows one equipment item's reinforce preview: the current and next value of each base attribute,
 * the cost from the template's formula, the cooldown each reinforce adds and the running reinforce
 * cooldown. SetData stores the item and its id and redraws. Message 160 reloads the item by that
 * id and redraws; message 221 either reloads the cooldown or, after a successful reinforce, plays
 * an effect and sound. Update counts CdTime down once a second after OnStart has read it.
 * OnClickReinforce checks cost, the blacksmith level saved at start and the cooldown before
 * sending the request, offering a paid cooldown clear while cooling down.
 */
using UnityEngine;
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;
using AlleFen;
using AlleFen.Formula;

/// <summary>
/// equip Side Component that show Reinforce.
/// </summary>
public class QHUI_EquipReinforce : UIBase {
	
	public UILabel labelWindowName;
	
	public UILabel labelReinforce;
	
	//物品部分
	public UILabel labelItemName;
	public UILabel labelItemInfo;
    public UILabel labelReinforceCostNum;
	public UILabel labelIncreaseTime;
	public UISprite spriteIcon;
	public UISprite spriteQuality;

	public UIButton buttonReinforce;
	public GameObject ReinforceAttrCopy;
	public GameObject AttrParent;
	public GameObject ReinforceEffect;
	
	private ItemBase mitem;
	
	/// <summary>
	/// Row wrappers reused across refreshes; entry i holds the row for the i-th base attribute.
	/// </summary>
	private QHList<ReinforceAttr> mAttrList = new QHList<ReinforceAttr>();
	
	/// <summary>
	/// Row i sits at y = 54 - i * 37, so rows 0, 1 and 2 go to 54, 17 and -20.
	/// </summary>
	private const float AttrPosY = 54f;
	private const float AttrDistanceY = 37f;
	
	// 用于冷却时间变化
	public int CdTime;
	/// <summary>
	/// Seconds gathered since the last CdTime decrement.
	/// </summary>
	private float dealtTime;
	/// <summary>
	/// Set at the end of OnStart; before that Update does nothing, so CdTime is not counted down
	/// before it is read.
	/// </summary>
	private bool isInitialize;

	/// <summary>
	/// Wraps one cloned attribute row, looking up its Name, CurrentAttr and NextAttr child labels
	/// once at construction.
	/// </summary>
	public class ReinforceAttr
	{
		UILabel labelAttrName;
		UILabel labelCurrentAttr;
		UILabel labelNextAttr;
		
		private Transform mTrans;
		
		public ReinforceAttr(GameObject obj)
		{
			mTrans = obj.transform;
			
			labelAttrName = mTrans.FindChild("Name").GetComponent<UILabel>();
			labelCurrentAttr = mTrans.FindChild("CurrentAttr").GetComponent<UILabel>();
			labelNextAttr = mTrans.FindChild("NextAttr").GetComponent<UILabel>();
		}
		
		public void SetData(int current,int next,int key)
		{
			labelAttrName.text = LanguageManager.GetValue(TableManager.Instance.TableHeroAttrType.GetElement(key).LanguageKey)+":";
			labelCurrentAttr.text = GameCommon.GetAttrValueStr(key,current);
			
			// Next value is wrapped in a green color tag closed by [-].
			labelNextAttr.text = Common.ColorToUITextString(Color.green) + GameCommon.GetAttrValueStr(key,next) + "[-]";
		}
		
		public void SetActive(bool b)
		{
			mTrans.gameObject.SetActive(b);
		}
	}
	
	public override void OnStart ()
	{
		RefreshLabel();

		//读取配置的冷却时间
		CdTime = DataManager.Instance.data_equipReinforce.GetReinforceCdTime();

		//是否处于cd状态
		isCd = !DataManager.Instance.data_equipReinforce.canReinforce;

		//保留当时的建筑等级
		buildingLevel = DataManager.Instance.data_buildings.GetBuildingLevel(BUILDINGTYPE.BLACKSMITH);

		// Drawn once here from the CdTime and isCd just read from data.
		RefreshCd();

		isInitialize = true;

		base.OnStart ();
	}
	
	public override void OnEnable ()
	{
		GGameMsgProcess.Instance.AddMsgNotify(160,OnReceiveItemInfo);
		GGameMsgProcess.Instance.AddMsgNotify(221,OnReceiveReinforceCd);
		
		base.OnEnable ();
	}

	void Update()
	{
		if(isInitialize)
		{
			if(CdTime <= 0)
			{
				// Countdown stops at zero; RefreshCd clears isCd when it gets there.
				return;
			}

            dealtTime += Time.deltaTime;
			// At most one second is taken off per frame, and subtracting 1 keeps the leftover
			// fraction for the next second.
			if(dealtTime >= 1f)
			{
				dealtTime -= 1f;
				CdTime--;
				RefreshCd();
			}
		}
	}
	
	public override void OnDisable ()
	{
		GGameMsgProcess.Instance.DeleteMsgNotify(160,OnReceiveItemInfo);
		GGameMsgProcess.Instance.DeleteMsgNotify(221,OnReceiveReinforceCd);
		
		base.OnDisable ();
	}
	
	/// <summary>
	/// True while reinforce is on cooldown; it turns OnClickReinforce into the cooldown clear
	/// prompt and colours the timer red.
	/// </summary>
	private bool isCd;
	public UILabel labelReforceCd;
	public UILabel labelCdTime;

	//建筑等级
	private int buildingLevel;

	public UILabel labelAttrUp;

	public void RefreshCd()
	{
		if(CdTime == 0)
		{
			isCd = false;
		}

		// Formats seconds as hh:mm:ss, so 3725 gives 01:02:05; hours are not capped, so 100 hours
		// or more show three digits.
		string time = (CdTime/3600).ToString().PadLeft(2,'0')+":"+(CdTime/60%60).ToString().PadLeft(2,'0')+":"+(CdTime%60).ToString().PadLeft(2,'0');

		if(isCd)
		{
			labelCdTime.text = Common.ColorToUITextString(Color.red) + time + "[-]";
		}
		else
		{
			labelCdTime.text = time;	
		}
	}
	
	public void RefreshLabel()
	{
		labelWindowName.text = LanguageManager.GetValue("Common.EquipEnhance_Title");
		
		labelReinforce.text = LanguageManager.GetValue("Common.Button_Enhance");
		labelAttrUp.text = LanguageManager.GetValue("Common.Attr_Preview");
		labelReforceCd.text = LanguageManager.GetValue("Common.Cooldown_TotalTime");
	}
	
	public void SetData(ItemBase item)
	{
		mitem = item;

		SpecialItem ve = (SpecialItem)mitem;
		// Requires a SpecialItem; the id kept here is used to refetch the item on message 160 and
		// to send the reinforce request.
		mItemId = ve.sId;

		Refresh();
	}
	
	public override void Refresh ()
	{
		if(mitem == null)
			return;

		RefreshCommonInfo();
		RefreshReinforceInfo();
	}
	
	public void RefreshReinforceInfo()
	{
		// Only equipment has reinforce data; for other types the attribute rows, cost and cooldown
		// labels keep their previous text.
		if(mitem.mTableType != ITEM_TABLE_TYPE.EQUIPMENT)
			return;

		QH_Data_ItemTemplate_Equipment config = (QH_Data_ItemTemplate_Equipment)mitem.mTableData;
		
		SpecialItem ve = (SpecialItem)mitem;
		int itemlv = ve.GetItemLevel();

		// The green +1 after the level marks the level reached by reinforcing.
		labelItemInfo.text = string.Format(LanguageManager.GetValue("Common.Item_Level"),itemlv) +
			Common.ColorToUITextString(Color.green) + "+1[-]\n";

		labelItemInfo.text += string.Format(LanguageManager.GetValue("Common.Item_Grade"),ve.Quality);
		
		int attrNum = 0;
		
		for(int i = 0; i < config.BaseAttrs.Count; i++)
		{
			ReinforceAttr item = null;

			if(i < mAttrList.Count)
			{
				item = mAttrList[i];
				item.SetActive(true);
			}
			else
			{
				GameObject obj = Instantiate(ReinforceAttrCopy) as GameObject;
				
				Common.AddChildToGameObject(AttrParent,obj);

				obj.transform.localPosition = new Vector3(20,AttrPosY - i * AttrDistanceY,0);
				
				item = new ReinforceAttr(obj);
				
				mAttrList.Add(item);
			}
			
			//需要读取升级的属性
			Int2 ii = config.BaseAttrs[i];
			//基础属性加上等级乘以每级成长，才是真正的属性
			int iCur =  ii.field2 + itemlv * config.UpgradeAttrIncrementsPerLevel[i].field2;
			// Next level adds one more increment: base 100, increment 5 and level 3 give current
			// 115 and next 120. BaseAttrs and UpgradeAttrIncrementsPerLevel are read in parallel
			// by index.
			int ipre = iCur + config.UpgradeAttrIncrementsPerLevel[i].field2;
			// field1 of the base attribute is the attribute type key used for the name and value
			// formatting.
			item.SetData(iCur,ipre,ii.field1);
			attrNum++;
		}

		// Five or more rows enable scrolling of the attribute area; fewer keep it fixed.
		if(attrNum >= 5)
		{
			AttrParent.GetComponent<UIScrollView>().enabled = true;
		}
		else
		{
			AttrParent.GetComponent<UIScrollView>().enabled = false;
		}
		
		// Rows left over from an item with more attributes are hidden.
		for(int i = attrNum; i < mAttrList.Count; i++)
		{
			mAttrList[i].SetActive(false);
		}

		Dictionary<string, float> variables = new Dictionary<string, float>();
		variables.Add("equip_lv", itemlv);
		FormulaStringFx reinforceFormula = new FormulaStringFx(config.ReinforceConsume);
		// Evaluates the template's ReinforceConsume formula with equip_lv set to the current level
		// and rounds down; the cost shows yellow when resource id 1 covers it and red otherwise.
		int needCost = Mathf.FloorToInt(reinforceFormula.GetData(variables));
		if(needCost <= DataManager.Instance.data_playerResource.GetResourceNum(1))
		{
            labelReinforceCostNum.text = Common.ColorToUITextString(Color.yellow) + needCost.ToString() + "[-]";
		}
		else
		{
            labelReinforceCostNum.text = Common.ColorToUITextString(Color.red) + needCost.ToString() + "[-]";
		}

		labelIncreaseTime.text = string.Format(LanguageManager.GetValue("Common.Cooldown_AddTime"),Common.ColorToUITextString(Color.green) + config.ReinforceCd.ToString());
	}
	
	public void RefreshCommonInfo()
	{
		spriteIcon.spriteName = mitem.Icon;
		spriteQuality.spriteName = GameCommon.GetQualitySprite(mitem.Quality);
		
		labelItemName.text = LanguageManager.GetValue(mitem.Name);
	}
	
	public void OnClickReinforce()
	{
		QH_Data_ItemTemplate_Equipment config = (QH_Data_ItemTemplate_Equipment)mitem.mTableData;
		SpecialItem ve = (SpecialItem)mitem;
		int itemlv = ve.GetItemLevel();
		Dictionary<string, float> variables = new Dictionary<string, float>();
		variables.Add("equip_lv", itemlv);
		FormulaStringFx reinforceFormula = new FormulaStringFx(config.ReinforceConsume);
		// Same cost calculation as RefreshReinforceInfo, so the check matches the displayed price.
		int needCost = Mathf.FloorToInt(reinforceFormula.GetData(variables));
		if(needCost > DataManager.Instance.data_playerResource.GetResourceNum(1))
		{
			UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.Notice_EquipEnhance_Err01"));
			return;
		}
		// Items at or above the blacksmith level read in OnStart cannot be reinforced; that level
		// is not read again while the panel stays open.
		SpecialItem item = (SpecialItem)mitem;
		
		//建筑等级
		if(item.GetItemLevel() >= buildingLevel)
		{
			UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.Notice_EquipEnhance_Err02"));
			return;
		}
		//向服务器请求强化
		
		if(isCd)
		{
			//进行二次确认
			string[] data = TableManager.Instance.TableItemBagConfig.GetElement(12).Config.Split(':');
			// Config element 12 is split on ':' into a resource type and a per-minute price, and
			// the price is multiplied by whole minutes plus one: 125 seconds at price 10 costs (2
			// + 1) * 10 = 30.
			int num = (CdTime/60+1)* int.Parse(data[1]);
			RESOURCE_TYPE resType = (RESOURCE_TYPE)int.Parse(data[0]);
			Int2 resData = new Int2((int)resType,num);
			
			// confirmClearCd reads its first argument as an Int2 of resource type and amount,
			// matching resData built here.
			SecondConfirmData.ButtonData resButton = new SecondConfirmData.ButtonData(resType,string.Empty,num,confirmClearCd,resData);
			
			SecondConfirmData confirmData = new SecondConfirmData(LanguageManager.GetValue("Common.Speedup_Title"),string.Format(LanguageManager.GetValue("Common.Speedup_Desc"),num),resButton);
			
			UIManager.Instance.OpenSecondConfirmWindow(confirmData,SHOW_EFFECT.NONE);
			// No reinforce request is sent while cooling down; clearing the cooldown is its own
			// request.
			return;
		}
		
		if(NewPlayerGuideManager.Instance.isGuideOpen)
			NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent,PlayerGuideType.ClickReforceEquip);
		
		GGameMsgProcess.Instance.RequestReinforce(mItemId);
	}
	
	public void confirmClearCd(params object[] arg)
	{
		if(arg == null)
			return;

		Int2 reinforceRes = (Int2)arg[0];
		
		// The resource is checked again at confirm time before the clear request is sent.
		if(reinforceRes.field2 > DataManager.Instance.data_playerResource.GetResourceNum(reinforceRes.field1))
		{
			GameCommon.PushPromptResourceNotEnough(reinforceRes.field1);
			return;
		}

		GGameMsgProcess.Instance.RequestClearReinforceCd(null);
	}
	
	public void OnClickClose()	
	{
		UIManager.Instance.CloseUIWindow(UITYPE.EQUIPREINFORCE);
	}
	
	public void OnClickMask()	
	{
		// Clicks on the mask close the window only when the player guide reports free time.
		if(!NewPlayerGuideManager.Instance.isFreeTime)
			return;
		
		UIManager.Instance.CloseUIWindow(UITYPE.EQUIPREINFORCE);
	}
	
	public void OnReceiveItemInfo(GTCPMessage item)
	{
		if(mitem == null)
			return;
		
		// Reloaded from the bag by the stored id because the held reference may be outdated.
		mitem = DataManager.Instance.data_itemBag.GetSpecialItem(mItemId);
		Refresh();
	}
	
	public void OnReceiveReinforceCd(GTCPMessage msg)
	{
		NSMReinforce nsm =  msg as NSMReinforce;
		
		// A QueryCd reply reloads the remaining time and cooldown flag from data and redraws the
		// timer; a reinforce with result code 0 plays effect and sound, while the item's new
		// values arrive through message 160.
		if(nsm.msg.action == Sm_EquipmentReinforce.Action.QueryCd)
		{
			CdTime = DataManager.Instance.data_equipReinforce.GetReinforceCdTime();
			isCd = !DataManager.Instance.data_equipReinforce.canReinforce;
			RefreshCd();
			return;
		}
		
		if(nsm.msg.action == Sm_EquipmentReinforce.Action.EQUIPMENTREINFORCE && nsm.msg.resultCode == 0)
		{
			PlayReinforceEffect();
			PlayReinforceSound();
		}
	}
	private int mItemId;
	
	public void PlayReinforceEffect()
	{
		GameObject obj = Instantiate(ReinforceEffect) as GameObject;
		
		Common.AddChildToGameObject(spriteIcon.transform.parent.gameObject,obj);
		obj.transform.localPosition = spriteIcon.transform.localPosition;

		// The effect clone sits at the icon's position under the same parent and destroys itself
		// after 1.5 seconds.
		obj.AddComponent<AutoDestroyObject>().Initialize(1.5f);

		obj.SetActive(true);
	}
	
	public void PlayReinforceSound()
	{
		SoundManager.StaticPlaySE("Sound/SE/UISE_equipment_up");
	}
}
