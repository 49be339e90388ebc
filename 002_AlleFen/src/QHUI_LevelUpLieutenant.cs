/*
 * Shows one lieutenant to be upgraded, next to a list of other lieutenants that can be consumed to
 * level it. SetData stores the target and its template. RefreshItemInfo then draws the target, and
 * RefreshItemList builds the fodder rows. Clicking rows fills selectList, and each change reruns
 * RefreshExpAfterSelect to preview the level and experience the merge would give. OnClickMerge
 * sends the selected ids to the server. The bag message 160 that follows redraws the target
 * through RefreshItemInfoOnBecame, which animates the bar when level or experience changed, and
 * then rebuilds the list and clears the selection.
 */
using UnityEngine;
using AlleFen;
using soldaNia.mProject.gameServer.protos;
using System.Collections.Generic;
using System;
using AlleFen.Formula;

public class QHUI_LevelUpLieutenant : UIBase 
{
	#region inspCtor
	public UISprite spriteForm;
	public UISprite spriteIcon;
	public UILabel labelName;
	public UILabel labelType;
	public UILabel labelLevel;
	public UILabel labelAttr;
	public UILabel labelTitle;
	public UIProgressBar expBar;
	public UIProgressBar expAfterSelectBar;
	public GameObject copyItem;
	public QH_Grid mGrid;
	public UILabel labelSelectGreen;
	public UILabel labelSelectBlue;
	public UILabel labelMerge;
	public UILabel labelAddLevel;
	public GameObject topMask;
	public GameObject LevelUpEffect;
	public TweenScale levelTween;
	public TweenScale attrTween;
	#endregion

	#region Property
	/// <summary>
	/// Pool of row widgets reused across refreshes. Rows past the current count are hidden, not
	/// destroyed, so the visible rows always form a prefix of this list.
	/// </summary>
	protected QHList<QHUI_Item> itemList = new QHList<QHUI_Item>();
	/// <summary>
	/// Target lieutenant; reloaded from the bag by sId on each redraw so its level and experience
	/// are current.
	/// </summary>
	protected SpecialItem mItem;
	/// <summary>
	/// Template of the target, set only in SetData and used for its attribute and experience
	/// formulas.
	/// </summary>
	protected QH_Data_ItemTemplate_Lieutenant data;
	/// <summary>
	/// Holds row widgets, not items. Because rows are reused, an entry stands for whatever item
	/// that row currently shows.
	/// </summary>
	protected QHList<QHUI_Item> selectList = new QHList<QHUI_Item>();
	protected bool isItemMaxLevel = false;
	protected bool isInit = false;
	/// <summary>
	/// Snapshot of the target after the last redraw. RefreshItemInfoOnBecame compares against it to
	/// detect a change and to count the levels gained for the animation.
	/// </summary>
	protected int oldLevel = 0;
	protected int oldExp = 0;
	#endregion

	#region Method
	public override void OnStart ()
	{
		labelMerge.text = LanguageManager.GetValue ("Hero.Helper_Compose");
		labelSelectBlue.text = LanguageManager.GetValue ("Hero.Helper_BlueSelectAll");
		labelSelectGreen.text = LanguageManager.GetValue ("Hero.Helper_GreenSelectAll");
		labelTitle.text = LanguageManager.GetValue ("Hero.Helper_UpgradeLimit");

		// The scroll view sits on the grid's parent; its vertical bar is set to 0 and the position
		// reapplied.
		UIScrollView mScrollView = mGrid.transform.parent.GetComponent <UIScrollView > ();
		mScrollView.verticalScrollBar.value = 0;
		mScrollView.UpdatePosition ();
	}

	void OnEnable()
	{
		// Handlers are added only while enabled, and OnDisable removes the same ones, so a hidden
		// window ignores server messages.
		GGameMsgProcess.Instance.AddMsgNotify (160, OnReceiveItemInfo);
		GGameMsgProcess.Instance.AddMsgNotify (571, OnReceiveLieutenantInfo);
	}

	void OnDisable()
	{
		GGameMsgProcess.Instance.DeleteMsgNotify (160, OnReceiveItemInfo);
		GGameMsgProcess.Instance.DeleteMsgNotify (571, OnReceiveLieutenantInfo);
		// Resets the preview label, mask and selection so the next opening starts with nothing
		// selected.
		labelAddLevel.gameObject.SetActive (false);
		isItemMaxLevel = false;
		topMask.SetActive (false);
		selectList.Clear ();
	}

	/// <summary>
	/// Must be called before any refresh, since mItem and data are only assigned here. The
	/// selection is cleared first so reused rows are not marked for the previous target.
	/// </summary>
	public void SetData(SpecialItem item)
	{
		mItem = item;
		data = (QH_Data_ItemTemplate_Lieutenant)item.mTableData;
		selectList.Clear ();
		RefreshItemInfo ();
		RefreshItemList ();
		isInit = true;
	}

	void RefreshItemList()
	{
		int index = 0;
		QHDictionary<int, SpecialItem> mList = DataManager.Instance.data_itemBag.specialItemNotInBagList;
		// Sorts the shared bag dictionary in place, lowest quality and level first, so the
		// cheapest fodder is listed at the top.
		mList.SortByValue(CompareRule);
		for(int i = 0; i < mList.Count; ++i)
		{
			int key = mList.keyList[i];
			// The target itself can never be offered as its own fodder.
			if(key == mItem.sId)
				continue;

			SpecialItem item = mList[key];
			if(item.mTableType != ITEM_TABLE_TYPE.Lieutenant)
				continue;

			//quality can not bigger than the quality of current lieutenant
			if(item.Quality > mItem.Quality)
				continue;

			//can not equiped on a equiped lieutenant
			if(item.GetEquipHeroId() != -1)
				continue;

			// Row i is reused by position, so its selection mark is restored by testing whether
			// this row widget is still in selectList.
			QHUI_Item lieutenanItem = GetItemScript(index);
			lieutenanItem.SetData(item);
			if(selectList.Contains(lieutenanItem))
				lieutenanItem.Select();
			else
				lieutenanItem.UnSelect();
			index++;
		}

		// Rows left over from a longer earlier list are hidden, keeping the visible rows a prefix.
		for(int i = index; i < itemList.Count; ++i)
		{
			itemList[i].gameObject.SetActive(false);
		}

		mGrid.SetPosition();
	}

	/// <summary>
	/// Ascending by quality, then level, then tableId. For example, quality 102 at level 5 sorts
	/// before quality 103 at level 1, because quality decides first.
	/// </summary>
	int CompareRule(SpecialItem a, SpecialItem b)
	{
		if(a.Quality != b.Quality)
			return a.Quality - b.Quality;
		int a1 = a.GetItemLevel();
		int b1 = b.GetItemLevel();
		if(a1 != b1)
			return a1 - b1;

		return a.tableId - b.tableId;
	}

	QHUI_Item GetItemScript(int index)
	{
		QHUI_Item item = null;

		if(index < itemList.Count)
		{
			item = (QHUI_Item)itemList[index];
			item.gameObject.SetActive(true);
		}
		else
		{
			// New rows are cloned from copyItem and named with a 4-digit index, so index 7 becomes
			// "item0007". The click handler is wired once here, because pooled rows keep it.
			GameObject itemObj = Instantiate(copyItem) as GameObject;
			item = itemObj.GetComponent <QHUI_Item > ();
			Common.AddChildToGameObject(mGrid.gameObject, itemObj);
			itemObj.name = "item" + index.ToString().PadLeft(4, '0');
        
			itemList.Add(item);
			item.SetEvent(gameObject, "OnClickItem", item);
		}
		return item;
	}

	/// <summary>
	/// Toggles a row. Deselecting is immediate. Selecting a row of quality 104 or more opens a
	/// confirmation and returns; the row is only added if OK calls ConfirmSelect, and Cancel has no
	/// callback.
	/// </summary>
	public void OnClickItem(QHUI_Item itemScript)
	{
		if(selectList.Contains(itemScript))
		{
			itemScript.UnSelect();
			selectList.Remove(itemScript);
		}
		else
		{
			if(itemScript.mItem.Quality >= 104)
			{
				SecondConfirmData.ButtonData LeftData = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, LanguageManager.GetValue("Common.Button_OK"), 0, ConfirmSelect, new object[]{itemScript});
				SecondConfirmData.ButtonData RightData = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, LanguageManager.GetValue("Common.Button_Cancel"), 0, null, null);
				SecondConfirmData confirmData = new SecondConfirmData(LanguageManager.GetValue("Common.BagFull_Title"), LanguageManager.GetValue("Hero.Helper_HelperProtect"), new SecondConfirmData.ButtonData[]{LeftData, RightData});
				UIManager.Instance.OpenSecondConfirmWindow(confirmData);
				return;
			}
			else
			{
				itemScript.Select();
				selectList.Add(itemScript);
			}
		}
		RefreshExpAfterSelect();
	}

	/// <summary>
	/// arg[0] is the row packed into the OK button data in OnClickItem.
	/// </summary>
	public void ConfirmSelect(object[] arg)
	{
		QHUI_Item item = (QHUI_Item)arg[0];
		item.Select();
		selectList.Add(item);
		RefreshExpAfterSelect();
	}

	public void RefreshItemInfo()
	{
		if(mItem != null)
		{
			// Refetches the item by sId so level and experience reflect the latest bag state.
			mItem = DataManager.Instance.data_itemBag.GetSpecialItem(mItem.sId);
		}
		spriteIcon.spriteName = mItem.Icon;
		spriteForm.spriteName = GameCommon.GetQualitySprite(mItem.Quality);
		spriteForm.MakePixelPerfect();
		labelName.text = LanguageManager.GetValue(mItem.Name);
		labelType.text = LanguageManager.GetValue("Hero.Helper_Occupation") + GameCommon.GetLieutenantLanguage(data.Profession);
		int level = mItem.GetItemLevel();
		labelLevel.text = string.Format(LanguageManager.GetValue("Hero.Helper_Level"), level);

		// Only the first attribute is shown: base + (level - 1) × per-level increment. For
		// example, base 50, increment 10 and level 4 give 50 + 3 × 10 = 80.
		Int2 attr = new Int2(data.BaseAttrs[0].field1, data.BaseAttrs[0].field2);
		attr.field2 += (level - 1) * data.UpgradeAttrIncrementsPerLevel[0].field2;
		labelAttr.text = GameCommon.GetAttrName(attr.field1) + ":" + GameCommon.GetAttrValueStr(attr);

		expAfterSelectBar.gameObject.SetActive(false);
		expBar.gameObject.SetActive(true);
		int exp = mItem.GetLieutenantExperience();
		// Experience needed for the current level comes from the template formula evaluated with
		// equip_lv = level and floored. The bar shows exp / maxExp.
		AlleFen.Formula.FormulaStringFx formula = new AlleFen.Formula.FormulaStringFx(data.UpgradeExp);
		Dictionary<string, float > param = new Dictionary<string, float>();
		param.Add("equip_lv", level);
		int maxExp = Mathf.FloorToInt(formula.GetData(param));
		expBar.value = (float)exp / (float)maxExp;
		// Counts as maxed only when the bar is full and the level equals the player's level.
		if(exp == maxExp && level == DataManager.Instance.data_player.level)
		{
			isItemMaxLevel = true;
		}
		else
		{
			isItemMaxLevel = false;
		}
		this.oldExp = mItem.GetLieutenantExperience();
		this.oldLevel = mItem.GetItemLevel();
	}

	/// <summary>
	/// Lighter redraw used after a bag update: it leaves the icon, name and profession alone and
	/// animates instead of setting the bar directly.
	/// </summary>
	void RefreshItemInfoOnBecame()
	{
		if(mItem != null)
		{
			mItem = DataManager.Instance.data_itemBag.GetSpecialItem(mItem.sId);
		}
		else
			return;

		int level = mItem.GetItemLevel();
		labelLevel.text = string.Format(LanguageManager.GetValue("Hero.Helper_Level"), level);
		Int2 attr = new Int2(data.BaseAttrs[0].field1, data.BaseAttrs[0].field2);
		attr.field2 += (level - 1) * data.UpgradeAttrIncrementsPerLevel[0].field2;
		labelAttr.text = GameCommon.GetAttrName(attr.field1) + ":" + GameCommon.GetAttrValueStr(attr);
		expAfterSelectBar.gameObject.SetActive(false);
		expBar.gameObject.SetActive(true);
		int exp = mItem.GetLieutenantExperience();
		AlleFen.Formula.FormulaStringFx formula = new AlleFen.Formula.FormulaStringFx(data.UpgradeExp);
		Dictionary<string, float > param = new Dictionary<string, float>();
		param.Add("equip_lv", level);
		int maxExp = Mathf.FloorToInt(formula.GetData(param));
		if(exp == maxExp && level == DataManager.Instance.data_player.level)
		{
			isItemMaxLevel = true;
		}
		else
		{
			isItemMaxLevel = false;
		}

		// When the animation is already running it returns here, skipping the snapshot update
		// below. The next call therefore still compares against the older values.
		if(exp != oldExp || level != oldLevel)
		{
			QH_TweenProgressBarEx tween = expBar.gameObject.GetComponent <QH_TweenProgressBarEx > ();
			if(tween.IsTweening)
				return ;
			tween.SetTweenEndDele(OnItemLevelUpEnd, null);
			tween.SetTweenNextDele(OnItemLevelUp, null);
			// Passes the number of levels gained (from 3 to 5 gives 2) and the new fill fraction.
			// OnItemLevelUp is registered as the per-step callback and OnItemLevelUpEnd as the end
			// callback.
			tween.Tween(1, level - this.oldLevel, (float)exp / (float)maxExp);

			this.levelTween.PlayForward();
			this.attrTween.PlayForward();
		}
		this.oldExp = mItem.GetLieutenantExperience();
		this.oldLevel = mItem.GetItemLevel();
	}

	/// <summary>
	/// Per-level callback of the bar animation: toasts the single-level attribute increment, such
	/// as "+10", and plays the effect on the frame.
	/// </summary>
	void OnItemLevelUp(object arg)
	{
		QH_Data_ItemTemplate_Lieutenant data = (QH_Data_ItemTemplate_Lieutenant)mItem.mTableData;
		Int2 attr = data.UpgradeAttrIncrementsPerLevel[0];
		QHList<string > strList = new QHList<string>();
		string str = GameCommon.GetAttrName(attr.field1) + ": +" + GameCommon.GetAttrValueStr(attr);
		strList.Add(str);
		UIManager.Instance.mSystemOperation.mToaster.AddStringToaster(strList);
		PlayItemLevelUpEffect();
	}

	void PlayItemLevelUpEffect()
	{
		// The effect is parented under the quality frame, and AutoDestroyObject is attached so the
		// clone removes itself.
		GameObject effect = Instantiate(LevelUpEffect) as GameObject;
		Common.AddChildToGameObject(spriteForm.gameObject, effect);
		AutoDestroyObject obj = effect.AddComponent <AutoDestroyObject > ();
		obj.Initialize(1);
		effect.SetActive(true);
	}

	void OnItemLevelUpEnd(object arg)
	{
		topMask.SetActive(false);
	}

	/// <summary>
	/// Previews the merge without sending it. Each selected lieutenant adds its BaseExp and its
	/// current experience, plus the experience it spent on earlier levels. A fodder at level 3 adds
	/// formula(1) + formula(2). The pool then buys levels for the target starting from its current
	/// level.
	/// </summary>
	public void RefreshExpAfterSelect()
	{
		int maxLevel = DataManager.Instance.data_player.level;
		int mExp = mItem.GetLieutenantExperience();
		int level = 0;
		AlleFen.Formula.FormulaStringFx formula = null;
		Dictionary<string, float > param = new Dictionary<string, float>();

		for(int i = 0; i < selectList.Count; ++i)
		{
			SpecialItem item = (SpecialItem)selectList[i].mItem;
			QH_Data_ItemTemplate_Lieutenant data = (QH_Data_ItemTemplate_Lieutenant)item.mTableData;
			//add exp of lieutenant
			mExp += data.BaseExp;
			//add extral exp, for those have passed level up
			int level1 = item.GetItemLevel();
			mExp += item.GetLieutenantExperience();
			formula = new AlleFen.Formula.FormulaStringFx(data.UpgradeExp);
			for(int j = 1; j < level1; ++j)
			{
				param.Clear();
				param.Add("equip_lv", j);
				int plusExp = Mathf.FloorToInt(formula.GetData(param));
				mExp += plusExp;
			}
		}

		formula = new AlleFen.Formula.FormulaStringFx(data.UpgradeExp);
		int currentLevel = mItem.GetItemLevel();
		param.Clear();
		param.Add("equip_lv", currentLevel);
		int totalExp = Mathf.FloorToInt(formula.GetData(param));

		// Each pass spends one level's need and loads the next. It stops after passing the player
		// level. For example: current level 4, need(4) = 100, pool 250, need(5) = 120 and player
		// level 5. Pass 1 gives level 1 and 150 left; pass 2 gives level 2 and 30 left, and 4 + 2
		// > 5 breaks.
		while(mExp >= totalExp)
		{
			level++;
			mExp -= totalExp;

			param.Clear();
			param.Add("equip_lv", currentLevel + level);
			totalExp = Mathf.FloorToInt(formula.GetData(param));

			if(level + currentLevel > maxLevel)
			{
				break;
			}
		}
		if(selectList.Count > 0)
		{
			expAfterSelectBar.gameObject.SetActive(true);
		}
		else
		{
			expAfterSelectBar.gameObject.SetActive(false);
			expBar.gameObject.SetActive(true);
		}
		if(level == 0)
		{
			expBar.gameObject.SetActive(true);
			labelAddLevel.gameObject.SetActive(false);
		}
		else
		{
			// Overshooting the cap shows a full bar. In the example above, level 2 shows "+1
			// MAX". A target already at the cap shows level 1 as just "MAX".
			if(level + currentLevel > maxLevel)
			{
				expAfterSelectBar.value = 1;
				if(level == 1)
				{
					labelAddLevel.text = "MAX";
					expBar.gameObject.SetActive(true);
				}
				else
				{
					expBar.gameObject.SetActive(false);
					labelAddLevel.text = "+" + (level - 1).ToString() + "  MAX";
				}
				labelAddLevel.gameObject.SetActive(true);
				return;
			}
			else
			{
				labelAddLevel.text = "+" + level.ToString();
				labelAddLevel.gameObject.SetActive(true);
				expBar.gameObject.SetActive(false);
			}
		}

		// The remainder is shown against the next level's need, such as 30 / need(5).
		expAfterSelectBar.value = (float)mExp / (float)totalExp;
	}

	public void OnClickClose()
	{
		UIManager.Instance.CloseUIWindow (UITYPE.LIEUTENANTLEVELUP);
	}

	/// <summary>
	/// Selects every visible row of quality 102 or less by going through OnClickItem, so the
	/// preview reruns per row. The break relies on visible rows forming a prefix.
	/// </summary>
	public void OnClickSelectGreen()
	{
		int qt = 102;
		for(int i = 0; i < itemList.Count; ++i)
		{
			if(!itemList[i].gameObject.activeSelf)
				break;
			SpecialItem item = (SpecialItem)itemList[i].mItem;
			if(item.Quality > qt)
				continue;
			if(selectList.Contains(itemList[i]))
				continue;
			OnClickItem(itemList[i]);
		}
	}

	/// <summary>
	/// Unlike the green button, this matches quality 103 exactly, leaving lower qualities
	/// unselected.
	/// </summary>
	public void OnClickSelectBlue()
	{
		int qt = 103;
		for(int i = 0; i < itemList.Count; ++i)
		{
			if(!itemList[i].gameObject.activeSelf)
				break;
			
			SpecialItem item = (SpecialItem)itemList[i].mItem;
			if(item.Quality != qt)
				continue;
			if(selectList.Contains(itemList[i]))
				continue;
			OnClickItem(itemList[i]);
		}
	}

	/// <summary>
	/// Refuses an empty selection and a target already full at the player level, using the same
	/// test as RefreshItemInfo. The result arrives later through the message handlers.
	/// </summary>
	public void OnClickMerge()
	{
		if(selectList.Count == 0)
		{
			UIManager.Instance.PushPrompt(LanguageManager.GetValue("Hero.Helper_PleaseChoseHelper"));
			return ;
		}
        
		int level = mItem.GetItemLevel();
		int exp = mItem.GetLieutenantExperience();
		AlleFen.Formula.FormulaStringFx formula = new AlleFen.Formula.FormulaStringFx(data.UpgradeExp);
		Dictionary<string, float > param = new Dictionary<string, float>();
		param.Add("equip_lv", level);
		int maxExp = Mathf.FloorToInt(formula.GetData(param));
		if(level == DataManager.Instance.data_player.level && exp == maxExp)
		{
			UIManager.Instance.PushPrompt(LanguageManager.GetValue("Hero.Helper_HelperLvMax"));
			return ;
		}

		List<int> list = new List<int>();
		for(int i = 0; i < selectList.Count; ++i)
		{
			SpecialItem item = (SpecialItem)selectList[i].mItem;
			list.Add(item.sId);
		}

		GGameMsgProcess.Instance.RequestLevelUpLieutenant(mItem.sId, list);
	}

	public void OnReceiveItemInfo(GTCPMessage message)
	{
		NSMItemBag recvMsg = message as NSMItemBag;
		if(recvMsg.msg.action == Sm_ItemBag.Action.GOT_BACK)
		{
			if(mItem == null)
				return;
			// Redraws the target only if this bag update returned the target's own id.
			for(int i = 0; i < recvMsg.msg.sCellNotUseCellCout.Count; ++i)
			{
				if(recvMsg.msg.sCellNotUseCellCout[i].specialItem.itemId == mItem.sId)
				{
					RefreshItemInfoOnBecame();
					break;
				}
			}
		}
		// Bag changes may add or remove fodder, so the list is rebuilt; the selection, with its
		// rows' marks, is always cleared after any bag message.
		if(recvMsg.msg.action == Sm_ItemBag.Action.SPLIT || 
		   recvMsg.msg.action == Sm_ItemBag.Action.GOT_BACK ||
		   recvMsg.msg.action == Sm_ItemBag.Action.SYNC_PART_DELETE)
		{
			RefreshItemList();
		}
		for(int i = 0; i < selectList.Count; ++i)
			selectList[i].UnSelect();
		selectList.Clear();
		RefreshExpAfterSelect();
	}

	/// <summary>
	/// Only a successful upgrade reply scrolls the fodder list back to 0; the list itself is
	/// rebuilt by the bag message.
	/// </summary>
	public void OnReceiveLieutenantInfo(GTCPMessage message)
	{
		NSMLieutenant recvMsg = message as NSMLieutenant;
		if(recvMsg.msg.action == Sm_Lieutenant.Action.RSEP_UPGRADE && recvMsg.msg.resultCode == SMsg.SMsgResultCode.OK)
		{
			UIScrollView mScrollView = this.mGrid.transform.parent.GetComponent<UIScrollView > ();
			mScrollView.verticalScrollBar.value = 0;
			mScrollView.UpdatePosition ();
		}
	}
	#endregion
}
