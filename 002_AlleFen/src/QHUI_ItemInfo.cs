/*
 * Shows a detail window for one equipment or antique item. SetData stores the item (and, in the
 * hero overload, the hero) and Refresh fills in the header, a summary label and a stack of
 * attribute blocks. Each block is a UI_ItemAttrDesc wrapped around a clone of AttrDescCopy and
 * kept in mItemDescList; RefreshDetailDescripe reuses blocks by index, hides the unused ones, and
 * SetAttrDescPos then stacks them downward, each placed under the previous one according to its
 * label height. The buttons open the equip-change, merge or reinforce, and rise-star or wash
 * windows. While enabled the window listens for message 160 and re-reads the item from the
 * player's bag before refreshing.
 */
using ProtoBuf;
using AlleFen;
using System;
using UnityEngine;

public class QHUI_ItemInfo : UIBase
{
	/// <summary>
	/// Wraps one cloned attribute block: a title plus two parallel labels, one for attribute names
	/// and one for values, kept line-for-line aligned.
	/// </summary>
	public class UI_ItemAttrDesc
	{
		public Transform mTrans;

		public UILabel labelAttrName;

		public UILabel labelAttrValue;

		public UILabel labelAttrTitle;

		public UI_ItemAttrDesc(GameObject obj)
		{
			mTrans = obj.transform;
			// Children are found by name, so the cloned prefab must contain LabelAttrName,
			// LabelAttrValue and Title/LabelTitle.
			labelAttrName = mTrans.FindChild("LabelAttrName").GetComponent<UILabel>();
			labelAttrValue = mTrans.FindChild("LabelAttrValue").GetComponent<UILabel>();
			labelAttrTitle = mTrans.FindChild("Title").FindChild("LabelTitle").GetComponent<UILabel>();
		}

		/// <summary>
		/// Each Int2 is an attribute id looked up in TableHeroAttrType plus its value; a newline is
		/// added only between entries, so two attributes give two lines with no trailing break and
		/// an empty list leaves both labels blank under the title.
		/// </summary>
		public void SetAttr(QHList<Int2> attrList, string TitleName)
		{
			labelAttrValue.gameObject.SetActive(true);
			labelAttrName.gameObject.SetActive(true);
			labelAttrTitle.text = TitleName;
			labelAttrName.text = string.Empty;
			labelAttrValue.text = string.Empty;
			for (int i = 0; i < attrList.Count; i++)
			{
				Int2 int2 = attrList[i];
				labelAttrName.text += LanguageManager.GetValue(TableManager.Instance.TableHeroAttrType.GetElement(int2.field1).LanguageKey) + ":";
				labelAttrValue.text += GameCommon.GetAttrValueStr(int2);
				if (i + 1 < attrList.Count)
				{
					labelAttrName.text += "\n";
					labelAttrValue.text += "\n";
				}
			}
		}

		public void SetAttr(QHDictionary<int, int> attrList, string TitleName)
		{
			labelAttrValue.gameObject.SetActive(true);
			labelAttrName.gameObject.SetActive(true);
			labelAttrTitle.text = TitleName;
			labelAttrName.text = string.Empty;
			labelAttrValue.text = string.Empty;
			// Keys are copied into a list so they can be indexed; lines follow the order in which
			// the dictionary hands out its keys.
			QHList<int> qHList = new QHList<int>(attrList.Keys);
			for (int i = 0; i < qHList.Count; i++)
			{
				int num = qHList[i];
				int num2 = attrList[num];
				labelAttrName.text += LanguageManager.GetValue(TableManager.Instance.TableHeroAttrType.GetElement(num).LanguageKey) + ":";
				labelAttrValue.text += GameCommon.GetAttrValueStr(num, num2);
				if (i + 1 < qHList.Count)
				{
					labelAttrName.text += "\n";
					labelAttrValue.text += "\n";
				}
			}
		}

		/// <summary>
		/// Each Int3 holds the unlock level, the attribute id and the value. Entries whose unlock
		/// level is at or below level are written green, the rest red, each closed with the [-]
		/// colour end tag; for level 5, an entry unlocking at 5 is green and one at 6 is red.
		/// </summary>
		public void SetAntiqueLockAttr(QHList<Int3> attrList, int level)
		{
			labelAttrValue.gameObject.SetActive(true);
			labelAttrName.gameObject.SetActive(true);
			labelAttrTitle.text = LanguageManager.GetValue("Common.AntiqueInfo_UnlockAttrs");
			labelAttrName.text = string.Empty;
			labelAttrValue.text = string.Empty;
			for (int i = 0; i < attrList.Count; i++)
			{
				Int3 int2 = attrList[i];
				if (level >= int2.field1)
				{
					UILabel uILabel;
					(uILabel = labelAttrName).text = uILabel.text + Common.ColorToUITextString(Color.green) + string.Format(LanguageManager.GetValue("Common.AntiqueInfo_Unlocklv"), int2.field1) + LanguageManager.GetValue(TableManager.Instance.TableHeroAttrType.GetElement(int2.field2).LanguageKey) + ":[-]";
					(uILabel = labelAttrValue).text = uILabel.text + Common.ColorToUITextString(Color.green) + GameCommon.GetAttrValueStr(int2.field2, int2.field3) + "[-]";
				}
				else
				{
					UILabel uILabel2;
					(uILabel2 = labelAttrName).text = uILabel2.text + Common.ColorToUITextString(Color.red) + string.Format(LanguageManager.GetValue("Common.AntiqueInfo_Unlocklv"), int2.field1) + LanguageManager.GetValue(TableManager.Instance.TableHeroAttrType.GetElement(int2.field2).LanguageKey) + ":[-]";
					(uILabel2 = labelAttrValue).text = uILabel2.text + Common.ColorToUITextString(Color.red) + GameCommon.GetAttrValueStr(int2.field2, int2.field3) + "[-]";
				}
				if (i + 1 < attrList.Count)
				{
					labelAttrName.text += "\n";
					labelAttrValue.text += "\n";
				}
			}
		}

		/// <summary>
		/// Keys are compared with EquipCount: a key at or below it is coloured green, otherwise
		/// red. The first three keys each get a heading line from EquipInfo_SetAttr1, 2 or 3, with
		/// a matching line in the value column so both columns stay aligned, and every attribute
		/// then adds one line to each label.
		/// </summary>
		public void SetEquipSetAttr(QHDictionary<int, QHList<Int2>> attrList, int EquipCount, string EquipSetName)
		{
			labelAttrValue.gameObject.SetActive(true);
			labelAttrName.gameObject.SetActive(true);
			labelAttrTitle.text = EquipSetName;
			QHList<int> qHList = new QHList<int>(attrList.Keys);
			labelAttrName.text = string.Empty;
			labelAttrValue.text = string.Empty;
			for (int i = 0; i < qHList.Count; i++)
			{
				int num = qHList[i];
				string text = string.Empty;
				if (num <= EquipCount)
				{
					text = Common.ColorToUITextString(Color.green);
				}
				else
				{
					text = Common.ColorToUITextString(Color.red);
				}
				QHList<Int2> qHList2 = attrList[num];
				if (i == 0)
				{
					labelAttrName.text = labelAttrName.text + text + LanguageManager.GetValue("Common.EquipInfo_SetAttr1") + "\n";
					labelAttrValue.text += text + "\n";
				}
				if (i == 1)
				{
					labelAttrName.text = labelAttrName.text + text + LanguageManager.GetValue("Common.EquipInfo_SetAttr2") + "\n";
					labelAttrValue.text += text + "\n";
				}
				if (i == 2)
				{
					labelAttrName.text = labelAttrName.text + text + LanguageManager.GetValue("Common.EquipInfo_SetAttr3") + "\n";
					labelAttrValue.text += text + "\n";
				}
				for (int j = 0; j < qHList2.Count; j++)
				{
					Int2 int2 = qHList2[j];
					labelAttrName.text += LanguageManager.GetValue(TableManager.Instance.TableHeroAttrType.GetElement(int2.field1).LanguageKey) + ":\n";
					labelAttrValue.text += GameCommon.GetAttrValueStr(int2) + "\n";
					if (j == 1)
					{
						labelAttrName.text += "[-]";
						labelAttrValue.text += "[-]";
					}
				}
			}
		}

		public void SetActive(bool b)
		{
			mTrans.gameObject.SetActive(b);
		}

		public void SetPos(Vector3 pos)
		{
			mTrans.localPosition = pos;
		}

		public Vector3 GetNextPos()
		{
			// Next block goes 51 units plus this block's name-label height lower, at x -33; a
			// block at y 162 with a 60-unit label puts the next one at y 51.
			float y = mTrans.localPosition.y;
			y -= 51f;
			y -= labelAttrName.height;
			return new Vector3(-33f, y, 0f);
		}
	}

	public UISprite spriteIcon;

	public UISprite spriteQuality;

	public UILabel labelItemName;

	public UILabel labelDesc;

	public UILabel[] labelSimpleDescripeList;

	public GameObject AttrDescCopy;

	public GameObject AttrDescContainer;

	public UILabel labelWindowName;

	public UILabel labelLeft;

	public UILabel labelMiddle;

	public UILabel labelRight;

	public UIScrollView mScroll;

	protected ItemBase mItem;

	private UI_ItemInfo_Type mType;

	protected SData_Hero mHeroData;

	private bool isButtonExsit = true;

	/// <summary>
	/// Local position of the first attribute block; later blocks stack below it through GetNextPos.
	/// </summary>
	protected Vector3 descStartPos = new Vector3(-35.5f, 162f, 0f);

	/// <summary>
	/// Pool of attribute blocks, grown on demand by GetItemDescObj and never shrunk; blocks past
	/// the count used by the last refresh are hidden rather than destroyed.
	/// </summary>
	protected QHList<UI_ItemAttrDesc> mItemDescList = new QHList<UI_ItemAttrDesc>();

	public override void OnStart()
	{
		// Resets the vertical scroll bar to 0 and repositions the content so the window opens at
		// the start of the list.
		mScroll.verticalScrollBar.value = 0f;
		mScroll.UpdatePosition();
	}

	public override void OnEnable()
	{
		// Registered only while enabled; OnDisable removes the same handler, so a hidden window
		// stops reacting to message 160.
		GGameMsgProcess.Instance.AddMsgNotify(160, OnReceiveItemInfo);
		base.OnEnable();
	}

	public override void OnDisable()
	{
		GGameMsgProcess.Instance.DeleteMsgNotify(160, OnReceiveItemInfo);
	}

	public void SetData(ItemBase item)
	{
		SetData(item, true);
	}

	public void SetData(ItemBase item, bool isButtonExsit)
	{
		SetData(item, isButtonExsit, UI_ItemInfo_Type.Normal);
	}

	public void SetData(ItemBase item, bool isButtonExsit, UI_ItemInfo_Type type)
	{
		// A null item is ignored and the window keeps whatever it showed before.
		if (item == null)
		{
			return;
		}
		this.isButtonExsit = isButtonExsit;
		mItem = item;
		mType = type;
		Refresh();
	}

	public void SetData(ItemBase item, SData_Hero hero)
	{
		mType = UI_ItemInfo_Type.HeroEquip;
		mItem = item;
		// The hero is kept for OpenEquipChange, which passes it on to the equip-change window.
		mHeroData = hero;
		isButtonExsit = true;
		Refresh();
	}

	public override void Refresh()
	{
		// Every step reads mItem, so SetData must have stored an item first.
		RefreshLabel();
		RefreshItem();
		RefreshDetailDescripe();
	}

	public void RefreshLabel()
	{
		// The buttons' labels name what OnClickLeft, OnClickMiddle and OnClickRight open for the item's type.
		labelLeft.text = LanguageManager.GetValue("Hero.EquipReplace_Title");
		// Antiques and equipment set the title and both remaining button labels; any other table
		// type only sets the title and leaves the middle and right labels unchanged.
		switch (mItem.mTableType)
		{
		case ITEM_TABLE_TYPE.ANTIQUE:
			labelWindowName.text = LanguageManager.GetValue("Common.AntiqueInfo_Title");
			labelMiddle.text = LanguageManager.GetValue("Common.Button_ComposeCimelia");
			labelRight.text = LanguageManager.GetValue("Common.Button_GetStarCimelia");
			break;
		case ITEM_TABLE_TYPE.EQUIPMENT:
			labelWindowName.text = LanguageManager.GetValue("Common.EquipInfo_Title");
			labelMiddle.text = LanguageManager.GetValue("Common.Button_EnhanceEquipment");
			labelRight.text = LanguageManager.GetValue("Common.Button_WashEquipment");
			break;
		default:
			labelWindowName.text = LanguageManager.GetValue("Common.EquipInfo_Title");
			break;
		}
	}

	public void RefreshItem()
	{
		spriteIcon.spriteName = mItem.Icon;
		spriteQuality.spriteName = GameCommon.GetQualitySprite(mItem.Quality);
		labelItemName.text = LanguageManager.GetValue(mItem.Name);
		int num = 0;
		SpecialItem specialItem = null;
		// Only antiques and equipment fill labelDesc and the first summary label; other table
		// types keep their previous text.
		switch (mItem.mTableType)
		{
		case ITEM_TABLE_TYPE.ANTIQUE:
			specialItem = (SpecialItem)mItem;
			num = specialItem.GetItemLevel();
			labelDesc.text = LanguageManager.GetValue(specialItem.Descripe);
			// The summary is built as separate lines: level, then (antiques only) star, then
			// grade; e.g. level 3, star 2 and quality 4 give three lines with those numbers in the
			// localized formats.
			labelSimpleDescripeList[0].text = string.Format(LanguageManager.GetValue("Common.Item_Level"), num) + "\n";
			labelSimpleDescripeList[0].transform.parent.gameObject.SetActive(true);
			labelSimpleDescripeList[0].text += LanguageManager.GetValue("Common.Item_Star") + specialItem.GetStarLevel() + "\n";
			labelSimpleDescripeList[0].text += string.Format(LanguageManager.GetValue("Common.Item_Grade"), mItem.Quality);
			break;
		case ITEM_TABLE_TYPE.EQUIPMENT:
			specialItem = (SpecialItem)mItem;
			labelDesc.text = LanguageManager.GetValue(specialItem.Descripe);
			num = specialItem.GetItemLevel();
			labelSimpleDescripeList[0].text = string.Format(LanguageManager.GetValue("Common.Item_Level"), num) + "\n";
			labelSimpleDescripeList[0].transform.parent.gameObject.SetActive(true);
            labelSimpleDescripeList[0].text += string.Format(LanguageManager.GetValue("Common.Item_Grade"), mItem.Quality) + "\n";
            
			break;
		}
	}

	public void RefreshDetailDescripe()
	{
		int num = 0;
		UI_ItemAttrDesc itemDescObj = null;
		// mItem must be a SpecialItem here or the cast throws; blocks 0 and 1 always hold the
		// reinforced base attributes and the per-level increase.
		SpecialItem specialItem = (SpecialItem)mItem;
		itemDescObj = GetItemDescObj(num);
		itemDescObj.SetAttr(specialItem.GetItemBaseAttrAfterReinforce(), LanguageManager.GetValue("Common.EquipInfo_BaseAttrs"));
		num++;
		itemDescObj = GetItemDescObj(num);
		itemDescObj.SetAttr(specialItem.GetAttrIncreasePerLevel(), LanguageManager.GetValue("Common.EquipInfo_BaseAttrsUpgrade"));
		num++;
		// Wash and set-bonus blocks exist only for equipment, and each is added only when it has
		// entries, so num counts just the blocks actually filled.
		if (mItem.mTableType == ITEM_TABLE_TYPE.EQUIPMENT)
		{
			QHDictionary<int, int> washAttr = specialItem.GetWashAttr();
			if (washAttr.Count > 0)
			{
				itemDescObj = GetItemDescObj(num);
				itemDescObj.SetAttr(washAttr, LanguageManager.GetValue("Common.EquipWash_Title"));
				num++;
			}
			QHDictionary<int, QHList<Int2>> equipSetAttr = specialItem.GetEquipSetAttr();
			if (equipSetAttr.Count > 0)
			{
				itemDescObj = GetItemDescObj(num);
				itemDescObj.SetEquipSetAttr(equipSetAttr, specialItem.GetEquipSetActiveCount(), specialItem.GetEquipSetName());
				num++;
			}
		}
		// Antiques add a star-attribute block and an unlock block, the latter coloured against the
		// item's current level.
		if (mItem.mTableType == ITEM_TABLE_TYPE.ANTIQUE)
		{
			QHList<Int2> starLevelAttr = specialItem.GetStarLevelAttr();
			if (starLevelAttr.Count > 0)
			{
				itemDescObj = GetItemDescObj(num);
				itemDescObj.SetAttr(starLevelAttr, LanguageManager.GetValue("Common.AntiqueInfo_StarAttrs"));
				num++;
			}
			QHList<Int3> allLockAttr = specialItem.GetAllLockAttr();
			if (allLockAttr.Count > 0)
			{
				itemDescObj = GetItemDescObj(num);
				itemDescObj.SetAntiqueLockAttr(allLockAttr, specialItem.GetItemLevel());
				num++;
			}
		}
		// Blocks left over from an item that needed more are hidden; e.g. 5 pooled blocks and num
		// 3 hide indexes 3 and 4.
		for (int i = num; i < mItemDescList.Count; i++)
		{
			mItemDescList[i].SetActive(false);
		}
		// Positions are set after all text is filled, because each block's offset depends on the
		// height of the label above it.
		SetAttrDescPos();
	}

	public void SetAttrDescPos()
	{
		for (int i = 0; i < mItemDescList.Count; i++)
		{
			UI_ItemAttrDesc uI_ItemAttrDesc = mItemDescList[i];
			if (i == 0)
			{
				uI_ItemAttrDesc.SetPos(descStartPos);
				continue;
			}
			Vector3 nextPos = mItemDescList[i - 1].GetNextPos();
			uI_ItemAttrDesc.SetPos(nextPos);
		}
	}

	/// <summary>
	/// Returns the pooled block at index count, reactivated, or clones AttrDescCopy under
	/// AttrDescContainer when the pool is too short; callers ask for 0, 1, 2 and so on in order, so
	/// a new block always lands at index count.
	/// </summary>
	public UI_ItemAttrDesc GetItemDescObj(int count)
	{
		if (count < mItemDescList.Count)
		{
			mItemDescList[count].SetActive(true);
			return mItemDescList[count];
		}
		GameObject gameObject = UnityEngine.Object.Instantiate(AttrDescCopy) as GameObject;
		Common.AddChildToGameObject(AttrDescContainer, gameObject);
		UI_ItemAttrDesc uI_ItemAttrDesc = new UI_ItemAttrDesc(gameObject);
		mItemDescList.Add(uI_ItemAttrDesc);
		return uI_ItemAttrDesc;
	}

	/// <summary>
	/// Antiques open the merge window and equipment the reinforce window, each given mItem; the
	/// info window closes afterwards in every case, even when no window opened.
	/// </summary>
	public void OnClickMiddle()
	{
		if (mItem.mTableType == ITEM_TABLE_TYPE.ANTIQUE)
		{
			if (UIManager.Instance.OpenUIWindow(UITYPE.MERGE, SHOW_EFFECT.NONE))
			{
				QHUI_AntiqueMerge windowScript = UIManager.Instance.GetWindowScript<QHUI_AntiqueMerge>(UITYPE.MERGE);
				windowScript.SetData(mItem);
			}
		}
		else if (mItem.mTableType == ITEM_TABLE_TYPE.EQUIPMENT && UIManager.Instance.OpenUIWindow(UITYPE.EQUIPREINFORCE, SHOW_EFFECT.NONE))
		{
			QHUI_EquipReinforce windowScript2 = UIManager.Instance.GetWindowScript<QHUI_EquipReinforce>(UITYPE.EQUIPREINFORCE);
			windowScript2.SetData(mItem);
		}
		UIManager.Instance.CloseUIWindow(UITYPE.ITEMINFO);
	}

	public void OnClickRight()
	{
		if (mItem.mTableType == ITEM_TABLE_TYPE.ANTIQUE)
		{
			if (UIManager.Instance.OpenUIWindow(UITYPE.RISESTAR, SHOW_EFFECT.NONE))
			{
				QHUI_AntiqueRiseStar windowScript = UIManager.Instance.GetWindowScript<QHUI_AntiqueRiseStar>(UITYPE.RISESTAR);
				windowScript.SetData(mItem);
			}
		}
		else if (mItem.mTableType == ITEM_TABLE_TYPE.EQUIPMENT)
		{
			// The required player level comes from TableItemBagConfig element 51; with a required
			// level of 30 and a player at 25, a prompt naming 30 is shown and the info window
			// stays open.
			int num = int.Parse(TableManager.Instance.TableItemBagConfig.GetElement(51).Config);
			int level = DataManager.Instance.data_player.level;
			if (level < num)
			{
				UIManager.Instance.PushPrompt(string.Format(LanguageManager.GetValue("Common.EquipWash_NeedLv"), num));
				return;
			}
			SpecialItem specialItem = (SpecialItem)mItem;
			// An item at level 0 cannot be washed; this also returns before closing the info
			// window.
			if (specialItem.GetItemLevel() == 0)
			{
				UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.UnableWash_Prompt"));
				return;
			}
			if (UIManager.Instance.OpenUIWindow(UITYPE.EQUIPWASH, SHOW_EFFECT.NONE))
			{
				QHUI_EquipWash windowScript2 = UIManager.Instance.GetWindowScript<QHUI_EquipWash>(UITYPE.EQUIPWASH);
				windowScript2.SetData(mItem);
			}
		}
		UIManager.Instance.CloseUIWindow(UITYPE.ITEMINFO);
	}

	public void OnClickClose()
	{
		UIManager.Instance.CloseUIWindow(UITYPE.ITEMINFO);
	}

	public void OnClickLeft()
	{
		OpenEquipChange();
	}

	public void OpenEquipChange()
	{
		// Unlike the other buttons, this one closes the info window only when the equip-change
		// window actually opened.
		if (UIManager.Instance.OpenUIWindow(UITYPE.HEROEQUIPCHANGE, SHOW_EFFECT.NONE))
		{
			QHUI_HeroEquipChange windowScript = UIManager.Instance.GetWindowScript<QHUI_HeroEquipChange>(UITYPE.HEROEQUIPCHANGE);
			windowScript.SetData((SpecialItem)mItem, mItem.equipType, mHeroData);
			UIManager.Instance.CloseUIWindow(UITYPE.ITEMINFO);
		}
	}

	public void OnReceiveItemInfo(GTCPMessage msg)
	{
		// Special items are replaced by the bag's current entry with the same sId so the refresh
		// shows updated data; other items are simply redrawn.
		if (mItem.mType == ITEM_TYPE.SPECIAL_ITEM)
		{
			SpecialItem specialItem = (SpecialItem)mItem;
			mItem = DataManager.Instance.data_itemBag.GetSpecialItem(specialItem.sId);
		}
		Refresh();
	}
}
