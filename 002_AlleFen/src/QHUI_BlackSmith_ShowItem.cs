/*
 * Shows the selected item's icon, quality frame, name and level/grade text, and hosts one of four
 * operation panels (reinforce, wash, merge, rise star) picked by the current state. SetData stores
 * the item and defers drawing to the next Update through isNeedRefresh. Refresh redraws the header
 * and calls RefreshState, which activates the panel matching mState and forwards the item to it.
 * SetState highlights the matching button and plays mTween forward; the panel itself switches only
 * in OnTweenFinish, and further state changes are ignored until then. While enabled, message 160
 * reloads the item from the bag by its stored id and redraws.
 */
using UnityEngine;
using soldaNia.mProject.gameServer.protos;
using AlleFen;

public class QHUI_Blacksmith_ShowItem : UIBase {
	
	//窗口通用部分
	public UISprite spriteIcon;
	public UISprite spriteQuality;
	
	public UILabel labelDescripe;
	public UILabel labelSimpleDesc;
	public UILabel labelName;
	
	public QH_Grid mAttrGrid;
	
	/// <summary>
	/// Pool of attribute row objects handed out by GetAttrScript; rows are reused by index, and
	/// Refresh hides all of them when no item is shown.
	/// </summary>
	public QHList<GameObject> mAttrList = new QHList<GameObject>();
	
	public GameObject buttonDetail;
	public GameObject mToster;
	
	//私有
	private ItemBase mItem;
	/// <summary>
	/// Id of the shown item, kept so OnReceiveItemInfo can fetch the updated copy from the bag
	/// after mItem has gone stale.
	/// </summary>
	private int mItemID;
	
	//界面状态变化
	public GameObject ReinforceContainer;
	public GameObject MergeContainer;
	public GameObject WashContainer;
	public GameObject RiseStarContainer;
	
	public GameObject copyAttr;
	
	private BlackSmith_State mState;
	
	// 切换按钮
	public TweenPosition mTween;
	public GameObject selectForm;
	public GameObject buttonReinforce;
	public GameObject buttonWash;
	public GameObject buttonMerge;
	public GameObject buttonRiseStar;
	
	private bool isNeedRefresh;
	/// <summary>
	/// Panel currently shown; null means none, so the first switch in RefreshState has nothing to
	/// hide.
	/// </summary>
	private GameObject mCurrentContainer;
	
	/// <summary>
	/// True from SetState starting the forward tween until OnTweenFinish; while set, SetState
	/// ignores clicks and SetData queues no redraw.
	/// </summary>
	public bool isTweening;
	
	public override void OnStart ()
	{
		if(!isUIInitialized)
		{
			// Registered only on the first start so running OnStart again does not add the finish
			// callback twice.
			mTween.onFinished.Add(new EventDelegate(this,"OnTweenFinish"));
		}
		
		base.OnStart ();
		
		mState = BlackSmith_State.Reinforce;
		
		// Moves the highlight under the reinforce button to match the Reinforce default set above.
		Common.AddChildToGameObject(buttonReinforce,selectForm);

		mCurrentContainer = null;
		
		MergeContainer.SetActive(false);
		RiseStarContainer.SetActive(false);
		WashContainer.SetActive(false);
		// All panels start hidden with mCurrentContainer null; RefreshState activates one once an
		// item is set.
		ReinforceContainer.SetActive(false);
	}

	public override void OnEnable ()
	{
		GGameMsgProcess.Instance.AddMsgNotify(160,OnReceiveItemInfo);
		base.OnEnable ();
	}

	public override void OnDisable ()
	{
		GGameMsgProcess.Instance.DeleteMsgNotify(160,OnReceiveItemInfo);

		// 动画状态初始化
		mTween.transform.localPosition = new Vector3(-304.71f,-26.5f,0);
		// Resetting the tween here, together with clearing isTweening, lets the next opening
		// accept SetState at once even if the window closed mid-animation.
		mTween.enabled = false;
		mTween.tweenFactor = 0;

		isTweening = false;
		
		base.OnDisable ();
	}

	void Update()
	{
		if(isNeedRefresh)
		{
			Refresh();
			isNeedRefresh = false;
		}
	}
	
	public void SetData(ItemBase item)
	{
		mItem = item;

		// No redraw is queued while a tween runs; OnTweenFinish sets isNeedRefresh itself, and the
		// new mItem is drawn then.
		if(isTweening)
		{

		}
		else
		{
			isNeedRefresh = true;
		}

		if(item == null)
			return;

		// Requires any non-null item passed here to be a SpecialItem; the id read from it drives
		// later reloads.
		SpecialItem ve = (SpecialItem)item;
		mItemID = ve.sId;
	}


	
	public void SetState(BlackSmith_State state)
	{
		if(isTweening)
			return;

		// Selecting the state already shown does nothing, so no tween plays.
		if(mState == state)
			return;
		
		//设置按钮的高亮表现
		if(state == BlackSmith_State.Reinforce)
		{
			Common.AddChildToGameObject(buttonReinforce,selectForm);
		}
		else if(state == BlackSmith_State.Wash)
		{
			Common.AddChildToGameObject(buttonWash,selectForm);
		}
		else if(state == BlackSmith_State.Merge)
		{
			Common.AddChildToGameObject(buttonMerge,selectForm);
		}
		else
		{
			// Any state not matched above highlights the rise-star button.
			Common.AddChildToGameObject(buttonRiseStar,selectForm);
		}

		mState = state;

		// mState has already changed, but the visible panel switches only when the forward tween
		// completes in OnTweenFinish.
		mTween.Play(true);

		isTweening = true;
	}
	
	public BlackSmith_State GetState()
	{
		return mState;
	}

	void OnTweenFinish()
	{
		// onFinished fires at both ends of the tween; only the forward end (factor 1) switches the
		// panel and plays the tween back, while the reverse end (factor 0) falls through.
		if(mTween.tweenFactor > 0.8f)
		{
			RefreshState();
			isNeedRefresh = true;
			isTweening = false;
			mTween.Play(false);
		}
	}
	
	public override void Refresh ()
	{	
		RefreshState();
		
		// Cleared first because the branches below append to labelSimpleDesc with +=.
		labelName.text = string.Empty;
		labelSimpleDesc.text = string.Empty;
		
		if(mItem == null)
		{
			spriteIcon.spriteName = string.Empty;
			spriteQuality.spriteName = GameCommon.GetQualitySprite(0);
			buttonDetail.SetActive(false);
			
			for(int i = 0; i < mAttrList.Count; i++)
			{
				mAttrList[i].SetActive(false);
			}
			
			return;
		}
		
		spriteIcon.spriteName = mItem.Icon;
		spriteQuality.spriteName = GameCommon.GetQualitySprite(mItem.Quality);
		
		labelName.text = LanguageManager.GetValue(mItem.Name);
		
		if(mItem.mTableType == ITEM_TABLE_TYPE.EQUIPMENT)
		{
			SpecialItem ve = (SpecialItem)mItem;
			int itemlv = ve.GetItemLevel();
			labelSimpleDesc.text += string.Format(LanguageManager.GetValue("Common.Item_Level"),itemlv) +"\n";
			labelSimpleDesc.text += string.Format(LanguageManager.GetValue("Common.Item_Grade"),mItem.Quality) +"\n";	
			buttonDetail.SetActive(true);
		}

		if(mItem.mTableType == ITEM_TABLE_TYPE.ANTIQUE)
		{
			QH_Data_ItemTemplate_Antique antique = (QH_Data_ItemTemplate_Antique)mItem.mTableData;
			SpecialItem ve = (SpecialItem)mItem;
			int itemlv = ve.GetItemLevel();
			labelSimpleDesc.text += string.Format(LanguageManager.GetValue("Common.Item_Level"),itemlv) +"\n";
			labelSimpleDesc.text += string.Format(LanguageManager.GetValue("Common.Item_Grade"),mItem.Quality) +"\n";

			// Antiques whose template _Type is 9 get no detail button; other antiques and
			// equipment do.
			if(antique._Type == 9)
			{
				buttonDetail.SetActive(false);
			}
			else
			{
				buttonDetail.SetActive(true);
			}
		}
	}
	
	void RefreshState()
	{
		// With no item, the shown panel and the attribute grid's parent are hidden, but only if a
		// panel was active.
		if(mItem == null)
		{
			if(mCurrentContainer != null)
			{
				mCurrentContainer.SetActive(false);
				mCurrentContainer = null;
				mAttrGrid.transform.parent.gameObject.SetActive(false);
			}
			
			return;
		}
		else
		{
			mAttrGrid.transform.parent.gameObject.SetActive(true);
		}
		
		// Each branch swaps panels only when the target differs, yet calls SetData on every
		// refresh so the panel shows the current item. Merge and RiseStar put the attribute grid
		// at y 123, Reinforce and Wash at y 151.
		if(mState == BlackSmith_State.Merge)
		{
			if(mCurrentContainer != MergeContainer)
			{
				if(mCurrentContainer != null)
				{
					mCurrentContainer.SetActive(false);
				}
				
				mCurrentContainer = MergeContainer;
				mCurrentContainer.SetActive(true);
				
				mAttrGrid.transform.parent.localPosition = new Vector3(6,123,0);
			}
			
			mCurrentContainer.GetComponent<QHUI_BlackSmith_Merge>().SetData(mItem);
		}
		
		if(mState == BlackSmith_State.Reinforce)
		{
			if(mCurrentContainer != ReinforceContainer)
			{
				if(mCurrentContainer != null)
				{
					mCurrentContainer.SetActive(false);
				}
				
				mCurrentContainer = ReinforceContainer;
				mCurrentContainer.SetActive(true);
				mAttrGrid.transform.parent.localPosition = new Vector3(6,151,0);
			}
			
			mCurrentContainer.GetComponent<QHUI_BlackSmith_Reinforce>().SetData(mItem);
		}
		
		if(mState == BlackSmith_State.RiseStar)
		{
			if(mCurrentContainer != RiseStarContainer)
			{
				if(mCurrentContainer != null)
				{
					mCurrentContainer.SetActive(false);
				}
				
				mCurrentContainer = RiseStarContainer;
				mCurrentContainer.SetActive(true);
				
				mAttrGrid.transform.parent.localPosition = new Vector3(6,123,0);
			}
			
			mCurrentContainer.GetComponent<QHUI_BlackSmith_RiseStar>().SetData(mItem);
		}
		
		if(mState == BlackSmith_State.Wash)
		{
			if(mCurrentContainer != WashContainer)
			{
				if(mCurrentContainer != null)
				{
					mCurrentContainer.SetActive(false);
				}
				
				mCurrentContainer = WashContainer;
				mCurrentContainer.SetActive(true);
				mAttrGrid.transform.parent.localPosition = new Vector3(6,151,0);
			}
			
			mCurrentContainer.GetComponent<QHUI_BlackSmith_Wash>().SetData(mItem);
		}
	}
	
	public QHUI_BlackSmith_AttrItem GetAttrScript(int index)
	{
		QHUI_BlackSmith_AttrItem item = null;
		
		// Indices inside the pool reactivate an existing row; beyond it a row is cloned from
		// copyAttr, added under the grid and appended, so pool positions match indices only when
		// indices are requested in order.
		if(index < mAttrList.Count)
		{
			item = mAttrList[index].GetComponent<QHUI_BlackSmith_AttrItem>();
			item.gameObject.SetActive(true);
		}
		else
		{
			GameObject obj = Instantiate(copyAttr) as GameObject;
			// Index padded to two digits: 3 gives Attr_03, 12 gives Attr_12.
			obj.name = "Attr_"+index.ToString().PadLeft(2,'0');
			
			Common.AddChildToGameObject(mAttrGrid.gameObject,obj);
			
			item = obj.GetComponent<QHUI_BlackSmith_AttrItem>();
			mAttrList.Add(obj);
		}
		
		return item;
	}
	
	public void OnReceiveItemInfo(GTCPMessage msg)
	{
		// Ignored when no item is shown; otherwise the item is reloaded by mItemID and redrawn at
		// once instead of waiting for Update.
		if(mItem == null)
			return;
		
		mItem = DataManager.Instance.data_itemBag.GetSpecialItem(mItemID);
		Refresh();
	}

	public void OnClickReinforce()
	{
		SetState(BlackSmith_State.Reinforce);
	}
	
	public void OnClickWash()
	{
		// Required player level comes from item bag config element 51, parsed as an integer.
		int needLv = int.Parse(TableManager.Instance.TableItemBagConfig.GetElement(51).Config);

		int lv = DataManager.Instance.data_player.level;
		
		if(lv < needLv)
		{
			UIManager.Instance.PushPrompt(string.Format(LanguageManager.GetValue("Common.EquipWash_NeedLv"),needLv));
			return;
		}

		// With no item selected only the level check applies; an item at level 0 cannot be washed.
		if(mItem != null)
		{
			SpecialItem ve = (SpecialItem)mItem;
			if(ve.GetItemLevel() == 0)
			{
				UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.UnableWash_Prompt"));
				return;
			}
		}

		SetState(BlackSmith_State.Wash);
	}
	
	public void OnClickRiseStar()
	{
		SetState(BlackSmith_State.RiseStar);
	}
	
	public void OnClickMerge()
	{
		SetState(BlackSmith_State.Merge);
	}
	
	public void OnClickDetailInfo()
	{
		if(mItem == null)
			return;

		// Data is passed only when the window opened and its script was found.
		if(UIManager.Instance.OpenUIWindow(UITYPE.ITEMINFO, SHOW_EFFECT.NONE))
		{
			QHUI_ItemInfo infoscript = UIManager.Instance.GetWindowScript<QHUI_ItemInfo>(UITYPE.ITEMINFO);
			if(infoscript != null)
			{
				infoscript.SetData(mItem);
			}
		}
	}

    public void PushToaster(QHList<string> strList)
    {
		QHUI_ToasterManager toast = mToster.GetComponent<QHUI_ToasterManager>();
        toast.AddStringToaster(strList);
    }
}
