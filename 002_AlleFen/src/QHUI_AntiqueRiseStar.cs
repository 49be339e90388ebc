/*
 * Runs the window for raising an antique item's star level. SetData stores the item and its
 * antique table row, and RefreshAll then fills in the level, star and grade text, the attribute
 * comparison rows and the material cost rows for the item's current star. Cost rows and attribute
 * rows are kept in the mCostList and mAttrList pools and reused by index. A row is cloned from its
 * template only when the pool is too short, and rows past the used count are hidden.
 * RefreshRiseStarCost sets hasEnoughItem, which OnClickRiseStar checks before it sends the
 * request. While the window is enabled, bag updates look the item up again by mItemId and redraw
 * everything, and a successful rise reply plays an effect and a sound.
 */
using UnityEngine;
using soldaNia.mProject.gameServer.protos;
using ICSharpCode.SharpZipLib.Zip;

public class QHUI_AntiqueRiseStar : UIBase
{
	/// <summary>
	/// Attribute row i is placed at y = 59 - i*40, so row 0 sits at 59 and row 2 at -21.
	/// </summary>
	private const float AttrPosY = 59;
	private const float AttrDistance = 40;
	
	public UILabel labelWindowName;
	public UILabel labelRiseStar;	
	public UISprite spriteItemIcon;
	public UISprite spriteQuality;
	public UILabel labelItemName;
	public UILabel labelSimpleDescripe;
	
	public GameObject costItemCopy;
	public GameObject riseStarAttrCopy;
	public GameObject riseStarAttrContainer;
	
	public QH_Grid mGrid;
	
	public UILabel labelAttrUp;
	public UILabel labelStarMax;
	
	public GameObject RiseStarEffect ;
	private AlleFen.QHList<RiseStarCost> mCostList = new AlleFen.QHList<RiseStarCost>();
	private AlleFen.QHList<RiseStarAttr> mAttrList = new AlleFen.QHList<RiseStarAttr>();
	/// <summary>
	/// Starts true and is recomputed by RefreshRiseStarCost. At max star that method returns before
	/// the reset, so the value keeps its previous state.
	/// </summary>
	private bool hasEnoughItem = true;
	
	public ItemBase mItem = null;
	/// <summary>
	/// Server id (sId) of the shown item. It stays 0 until SetData runs, and OnReceiveItem ignores
	/// bag updates while it is 0.
	/// </summary>
	private int mItemId = 0;
	
	private QH_Data_ItemTemplate_Antique mTableData;
	
	#region 基函数
	public override void OnStart()
	{
		if(!isUIInitialized)
		{
			RefreshLabel();
		}		
		base.OnStart();
	}
	
	public override void OnEnable()
	{
		// These registrations are paired with the removals in OnDisable, so the handlers run only
		// while the window is enabled.
		GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_ITEM_BAG, OnReceiveItem);
		GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_ANTIQUE_RISES_ASTRAL, OnReceiveRiseStarInfo);
		base.OnEnable();
	}
	
	public override void OnDisable()
	{
		GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_ITEM_BAG, OnReceiveItem);
		GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_ANTIQUE_RISES_ASTRAL, OnReceiveRiseStarInfo);
		base.OnDisable();
	}
	#endregion
	
	#region 功能函数
	public void SetData(ItemBase item)
	{
		// A null item leaves the previous item and display unchanged.
		if(item == null)
			return;
		SpecialItem temp = item as SpecialItem;
		mItem = item;
		// The sId is kept so that OnReceiveItem can fetch this item again from the bag data.
		mItemId = temp.sId;
		// The antique template's RisesAstralConsume and RisesAstralAdditionalAttrs lists drive all
		// of the star logic below.
		mTableData = (QH_Data_ItemTemplate_Antique)(item.mTableData);
		spriteItemIcon.spriteName = item.Icon;
		spriteQuality.spriteName = GameCommon.GetQualitySprite(item.Quality); 
		labelItemName.text = LanguageManager.GetValue(item.Name);
		RefreshAll();
	}
	
	public void RefreshAll()
	{
		RefreshAntiqueInfo();
		RefreshRiseStarAttr();
		// Cost runs last and is the only step that updates hasEnoughItem.
		RefreshRiseStarCost();
	}
	
	public void RefreshLabel()
	{
		labelWindowName.text = LanguageManager.GetValue("Common.AntiqueGetStar_Title");
		labelRiseStar.text = LanguageManager.GetValue("Common.Button_GetStar");
		labelStarMax.text = LanguageManager.GetValue("Common.AntiqueGetStar_MaxStar");
		labelAttrUp.text = LanguageManager.GetValue("Common.Attr_Preview");
	}
	
	public void RefreshAntiqueInfo()
	{
		// For non-antique items the description text is left unchanged.
		if(mItem.mTableType != ITEM_TABLE_TYPE.ANTIQUE)
			return ;
		SpecialItem item = mItem as SpecialItem;
		int itemLv = item.GetItemLevel();
		labelSimpleDescripe.text = string.Format(LanguageManager.GetValue("Common.Item_Level"),itemLv)+"\n";
		int star = item.GetStarLevel();
		labelSimpleDescripe.text += LanguageManager.GetValue("Common.Item_Star")+star.ToString()+"\n";
		labelSimpleDescripe.text += string.Format(LanguageManager.GetValue("Common.Item_Grade"),item.Quality);
	}
	
	public void RefreshRiseStarCost ()
	{
		SpecialItem item = mItem as SpecialItem;
		int curStar = item.GetStarLevel();
		labelRiseStar.transform.parent.gameObject.SetActive(true);
		// RisesAstralConsume has one entry per star step, and index curStar holds the cost of the
		// next step. With 5 entries and star 5, all cost rows and the rise button are hidden and
		// the max-star label is shown instead.
		if(curStar >= mTableData.RisesAstralConsume.Count)
		{
			for(int i = 0;i< mCostList.Count;i++)
			{
				mCostList[i].SetActive(false);
			}
			labelRiseStar.transform.parent.gameObject.SetActive(false);
			labelStarMax.gameObject.SetActive(true);
			return ;
		}
		else
		{
			labelStarMax.gameObject.SetActive(false);
		}
		hasEnoughItem = true;
		// Each entry has the form "itemId:count&itemId:count", and each segment becomes one cost
		// row parsed by RiseStarCost.SetData.
		string [] temp = mTableData.RisesAstralConsume[curStar].Split('&');
		for (int i = 0;i< temp.Length;i++)
		{
			RiseStarCost scrip= null;
			if(mCostList.Count > i)
			{				
				scrip = mCostList[i];
				scrip.SetActive(true);          
				// Row names are padded to four digits, so i = 3 gives "item_0003".
				scrip.Rename(string.Format("item_{0:d4}",i));
			}
			else
			{
				GameObject copy = Instantiate(costItemCopy) as GameObject;
				Common.AddChildToGameObject(mGrid.gameObject,copy);
				copy.name = string.Format("item_{0:d4}",i);
				scrip = new RiseStarCost(copy);
				mCostList.Add(scrip);
			}
			scrip.SetData(temp[i]);
			// Once one row falls short, the remaining rows are not checked and hasEnoughItem stays
			// false.
			if(hasEnoughItem)
				hasEnoughItem = scrip.isItemEnough();
		}
		for(int i = temp.Length ; i < mCostList.Count ; i++)
		{
			mCostList[i].SetActive(false);
		}
		mGrid.SetPosition();
	}
	
	public void RefreshRiseStarAttr()
	{
		SpecialItem item = mItem as SpecialItem;
		int curStar = item.GetStarLevel();
		// preAttr holds the attributes granted at the current star, keyed by attribute type.
		AlleFen.QHDictionary<int,int> preAttr = new AlleFen.QHDictionary<int, int>();
		// Star 0 has no entry. Entry curStar-1 lists the attributes held at star curStar.
		if(curStar != 0)
		{
			string [] temp1 = mTableData.RisesAstralAdditionalAttrs[curStar-1].Split('&');
			for(int j = 0;j< temp1.Length;j++)
			{
				string [] attrTemp = temp1[j].Split(':');
				preAttr.Add(int.Parse(attrTemp[0]),int.Parse(attrTemp[1]));
			}
		}
		int attrCount = 0;
		// At max star only the current values are shown. The next value of 0 passed below hides
		// each row's next label and arrow.
		if(curStar >= mTableData.RisesAstralAdditionalAttrs.Count)
		{
			attrCount = preAttr.Count;
			int ii = 0;
			for(int i = 0; i < preAttr.keyList.Count;i++)
			{
				int key = preAttr.keyList[i];
				int value = preAttr[key];
				RiseStarAttr temp = null;
				if(mAttrList.Count > ii)
				{
					temp = mAttrList[ii];
					temp.SetActive(true);
				}
				else
				{				
					GameObject copy = Instantiate(riseStarAttrCopy) as GameObject;					
					temp = new RiseStarAttr(copy);
					Common.AddChildToGameObject(riseStarAttrContainer,copy);
					copy.transform.localPosition = new Vector3(-11, AttrPosY - ii*AttrDistance);
					mAttrList.Add(temp);
				}
				temp.SetData(value,0,key);
				++ii;
			}
		}
		else
		{
			// Each row pairs the current value from preAttr (or 0 if the attribute first appears
			// at the next star) with the next star's value. For example, "1:100" at star 1 and
			// "1:150&2:20" at star 2 give rows 100→150 and 0→20.
			string [] temp = mTableData.RisesAstralAdditionalAttrs[curStar].Split('&');
			attrCount = temp.Length;
			for (int i = 0;i< temp.Length;i++)
			{
				RiseStarAttr scrip= null;
				if(mAttrList.Count > i)
				{				
					scrip = mAttrList[i];
					scrip.SetActive(true);          
				}
				else
				{
					GameObject copy = Instantiate(riseStarAttrCopy) as GameObject;
					scrip = new RiseStarAttr(copy);
					Common.AddChildToGameObject(riseStarAttrContainer,copy);
					copy.transform.localPosition = new Vector3(0, AttrPosY - i*AttrDistance);
					mAttrList.Add(scrip);
				}
				string[] attrString = temp[i].Split(':');
				int key = int.Parse(attrString[0]);
				if(preAttr.ContainsKey(key))
				{
					scrip.SetData(preAttr[key],int.Parse(attrString[1]),key);
				}
				else
				{
					scrip.SetData(0,int.Parse(attrString[1]),key);
				}
			}
		}
		// Scrolling is turned on only when there are five or more attribute rows.
		if(attrCount >= 5)
		{
			riseStarAttrContainer.GetComponent<UIScrollView>().enabled = true;
		}
		else
		{
			riseStarAttrContainer.GetComponent<UIScrollView>().enabled = false;
		}
		for(int i = attrCount ; i < mAttrList.Count ; i++)
		{
			mAttrList[i].SetActive(false);
		}
	}
	#endregion
	
	#region 事件监听
	
	public void OnClickRiseStar()
	{
		SpecialItem item = mItem as SpecialItem;
		int curStar = item.GetStarLevel();
		// The max-star check comes before the material check. Each failure shows its own prompt
		// and sends nothing.
		if(curStar >= mTableData.RisesAstralConsume.Count)
		{
			UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.Notice_AntiqueGetStar_Err02"));
			return ;
		}
		if(!hasEnoughItem)
		{
			UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.Notice_AntiqueGetStar_Err01"));
			return;
		}
		GGameMsgProcess.Instance.RequestRiseStar(item.sId);
	}
	
	public void OnClickClose()
	{
		UIManager.Instance.CloseUIWindow(UITYPE.RISESTAR);
	}
	
	#endregion
	
	#region 服务器返回
	public void OnReceiveItem(GTCPMessage msg)
	{
		if(mItemId == 0)
			return ;
		// If the item is no longer in the bag, the old item and display are kept.
		SpecialItem sItem = DataManager.Instance.data_itemBag.GetSpecialItem(mItemId);
		if(sItem == null)
			return ;
		mItem = sItem;
		RefreshAll();
	}
	public void OnReceiveRiseStarInfo(GTCPMessage message)
	{
		NSMAntiqueRiseStar msg = message as NSMAntiqueRiseStar;
		// Only a RISE action with resultCode 0 plays the effect and sound.
		if(msg.msg.action == Sm_AntiqueRisesAstral.Action.RISE &&msg.msg.resultCode == 0)
		{
			PlayRiseStarEffect();
			PlayRiseStarSound();
		}
	}
	#endregion
	
	#region 辅助函数
	public void PlayRiseStarEffect()
	{
		GameObject riseStarEffect = Instantiate(RiseStarEffect) as GameObject ;
		Common.AddChildToGameObject(spriteItemIcon.transform.parent.gameObject,riseStarEffect) ;
		// The effect is placed on the icon's parent at the icon's local position, so it overlays
		// the icon.
		riseStarEffect.transform.localPosition = spriteItemIcon.transform.localPosition ;
		// AutoDestroyObject is given 1.5, so each effect is removed on its own after that time.
		riseStarEffect.AddComponent<AutoDestroyObject>().Initialize(1.5f) ;
		riseStarEffect.SetActive(true) ;	
	}
	
	public void PlayRiseStarSound()
	{
		SoundManager.StaticPlaySE("Sound/SE/UISE_treasure_up");
	}
	#endregion
	
	/// <summary>
	/// Wraps one cost row: the item icon plus an "owned/needed" count label found under the child
	/// "ItemNum".
	/// </summary>
	public class RiseStarCost
	{
		ItemBase mitem = null;
		public QHUI_Item itemUI = null;
		UILabel labelCost = null;
		int costNum = 0;
		int currentNum = 0;
		
		public RiseStarCost(GameObject UIobj)
		{
			itemUI = UIobj.GetComponent<QHUI_Item>();
			labelCost = UIobj.gameObject.transform.FindChild("ItemNum").GetComponent<UILabel>();
		}
		
		public void SetActive(bool b)
		{
			itemUI.gameObject.SetActive(b);
		}
		
		public void Rename(string name)
		{
			itemUI.gameObject.name = name;
		}
		
		public void SetData(string str)
		{
			// The segment has the form "itemId:count". The owned count is read from the bag once
			// here and is not updated until SetData runs again.
			string [] temp=str.Split(':');
			int itemId = int.Parse(temp[0]);
			ItemBase item = new ItemBase();
			item.SetData(itemId);
			mitem = item;
			costNum = int.Parse(temp[1]);
			currentNum = DataManager.Instance.data_itemBag.GetNormalItemNum(itemId);
			Refresh();
		}
		
		private void Refresh()
		{
			itemUI.SetData(mitem);
			// A shortfall shows the count in red, for example "3/5"; the trailing "[-]" closes the
			// color tag.
			if(currentNum >= costNum)
			{
				labelCost.text = currentNum.ToString()+"/"+costNum.ToString();
			}
			else
			{
				labelCost.text = Common.ColorToUITextString(Color.red)+
				currentNum.ToString()
				+"/"+costNum.ToString()
					+"[-]";
			}
		}
		
		public bool isItemEnough()
		{
			return (currentNum >= costNum);
		}
	}
	
	/// <summary>
	/// Wraps one attribute row built from the children "Name", "CurrentAttr", "NextAttr" and
	/// "Sprite".
	/// </summary>
	public class RiseStarAttr
	{
		UILabel labelAttrName = null;
		UILabel labelCurrentAttr = null;
		UILabel labelNextAttr = null;
		GameObject attrSprite = null;
		
		Transform mTrans = null;
		
		public RiseStarAttr(GameObject obj)
		{
			mTrans = obj.transform;
			labelAttrName = mTrans.FindChild("Name").GetComponent<UILabel>();
			labelCurrentAttr = mTrans.FindChild("CurrentAttr").GetComponent<UILabel>();
			labelNextAttr = mTrans.FindChild("NextAttr").GetComponent<UILabel>();
			attrSprite = mTrans.FindChild("Sprite").gameObject;
		}
		
		public void SetData(int current,int next,int key)
		{
			// A next value of 0 hides the next label and arrow sprite, though the label text is
			// still set below.
			if(next == 0)
			{
				labelNextAttr.gameObject.SetActive(false);
				attrSprite.SetActive(false);
			}
			else
			{
				labelNextAttr.gameObject.SetActive(true);
				attrSprite.SetActive(true);
			}
			labelAttrName.text = LanguageManager.GetValue(TableManager.Instance.TableHeroAttrType.GetElement(key).LanguageKey)+":";
			labelCurrentAttr.text = GameCommon.GetAttrValueStr(key,current);
			labelNextAttr.text = GameCommon.GetAttrValueStr(key,next);	
		}
		
		public void SetActive(bool b)
		{
			mTrans.gameObject.SetActive(b);
		}
	}
}
