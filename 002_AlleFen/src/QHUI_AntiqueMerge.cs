/*
 * Drives a window that levels up an antique by consuming other antiques of the same equip type as
 * experience. SetData builds a MergeData for the target, then fills the list of candidate rows,
 * the attribute preview and the header. Clicking rows or the auto-add button moves rows in and out
 * of MergeData's selection, which recomputes the predicted level gain and refreshes the preview.
 * The merge button sends the target id and selected ids to the server. Registered message handlers
 * reload the data or play the success effect.
 */
using System;
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;
using AlleFen;
using UnityEngine;

public class QHUI_AntiqueMerge : UIBase
{
	//自动添加时能添加的品质上限
	private const int AutoAddLevel = 5;

	public UILabel labelWindowName;

	//自动选择按钮上的文字
	public UILabel labelAutoMaticAdd;

	//合成按钮上的文字
	public UILabel labelMerge;

	public UIButton buttonMerge;

	//物品图标
	public UISprite spriteIcon;

	//物品的品质
	public UISprite spriteQuality;

	//物品的名称
	public UILabel labelItemName;

	//物品的等级（包含素材物品经验预计提升的等级数）
	public UILabel labelItemLevel;

	//属性条目原型
	public GameObject itemAttrCopy;

	//属性条目
	private List<AntiqueAttr> mAttrList = new List<AntiqueAttr>();

	//属性条目 出生点
	public Transform itemAttrContainer;

	//经验条
	public UISlider sliderExperience;

	//预计增加的经验条
	public UISlider sliderIncreaseExp;

	public GameObject itemCopy;

	public QH_Grid mGrid;

	public GameObject mergeMax;

	public GameObject MergeEffect;

	private List<ItemAntique> mAntiqueList = new List<ItemAntique>();

	//当前显示中的条目数量
	private int mActiveCount;

	private MergeData mData;

	//该古董的等级上限
	private int antiqueMaxLevel;
	//属性的上升预览
	public UILabel labelAttrUp;

	private const float attrPosY = -27f;

	private const float attrDistanceY = 38f;

	public void RefreshLabel()
	{
		this.labelWindowName.text = LanguageManager.GetValue("Common.AntiqueMerge_Title");
		this.labelAutoMaticAdd.text = LanguageManager.GetValue("Common.Button_AutoAdd");
		this.labelMerge.text = LanguageManager.GetValue("Common.Button_Merge");
		this.labelAttrUp.text = LanguageManager.GetValue("Common.Attr_Preview");
	}

	public override void OnEnable()
	{
		// These handlers are registered here and removed in OnDisable, so messages only reach the
		// window while it is enabled.
		GGameMsgProcess.Instance.AddMsgNotify(160, new OnMsgProcess(this.OnReiceiveItemInfo));
		GGameMsgProcess.Instance.AddMsgNotify(233, new OnMsgProcess(this.OnReceiveMergeInfo));
		base.OnEnable();
	}

	public override void OnDisable()
	{
		GGameMsgProcess.Instance.DeleteMsgNotify(160, new OnMsgProcess(this.OnReiceiveItemInfo));
		GGameMsgProcess.Instance.DeleteMsgNotify(233, new OnMsgProcess(this.OnReceiveMergeInfo));
		base.OnDisable();
	}

	public override void OnStart()
	{
		if (!base.isUIInitialized)
		{
			this.RefreshLabel();
		}
		base.OnStart();
	}

	public void SetData(ItemBase item)
	{
		// The constructor does not reset the preview pool, so ClearItem must follow. It seeds the
		// pool with the item's own experience and zeroes the predicted level gain.
		this.mData = new QHUI_AntiqueMerge.MergeData(item);
		this.mData.ClearItem();
		if (this.antiqueMaxLevel == 0)
		{
			// The level cap is read once from config element 21 and cached; a value of 0 means it
			// has not been loaded yet.
			this.antiqueMaxLevel = int.Parse(TableManager.Instance.TableItemBagConfig.GetElement(21).Config);
		}
		this.RefreshPreviewInfo();
		this.RefreshAntiqueList();
		this.RefreshBaseInfo();
	}

	public void RefreshBaseInfo()
	{
		this.spriteIcon.spriteName = this.mData.icon;
		this.spriteQuality.spriteName = GameCommon.GetQualitySprite(this.mData.quality);
		this.labelItemName.text = this.mData.name;
	}

	/// <summary>
	/// Rows are pooled: existing ItemAntique rows are reused in order, new ones are cloned from
	/// itemCopy only when the pool runs out, and leftover rows are hidden. mActiveCount records how
	/// many rows are live, which bounds OnClickAutoAdd.
	/// </summary>
	public void RefreshAntiqueList()
	{
		int num = 0;
		QHList<SpecialItem> specialItemByType = DataManager.Instance.data_itemBag.GetSpecialItemByType(this.mData.equipType);
		// Sorting ascending by quality puts the lowest-quality antiques first, which is the order
		// auto-add consumes them in.
		specialItemByType.Sort(new Comparison<SpecialItem>(this.CompareRule));
		for (int i = 0; i < specialItemByType.Count; i++)
		{
			SpecialItem specialItem = specialItemByType[i];
			int equipHeroId = GameCommon.GetEquipHeroId(specialItem);
			// Only items for which GetEquipHeroId returns -1 are offered as material.
			if (equipHeroId == -1)
			{
				//排除已经添加的物品自身
				if (specialItem.sId != this.mData.sId)
				{
					QHUI_AntiqueMerge.ItemAntique itemAntique = null;
					if (num < this.mAntiqueList.Count)
					{
						itemAntique = this.mAntiqueList[num];
						itemAntique.SetActive(true);
					}
					else
					{
						GameObject gameObject = UnityEngine.Object.Instantiate(this.itemCopy) as GameObject;
						Common.AddChildToGameObject(this.mGrid.gameObject, gameObject);
						itemAntique = new QHUI_AntiqueMerge.ItemAntique(gameObject);
						this.mAntiqueList.Add(itemAntique);
					}
					itemAntique.Rename(string.Format("item_{0:d4}", num));
					// Reused rows may still show a selection from an earlier fill, so each is
					// cleared before new data is bound.
					itemAntique.UnSelect();
					itemAntique.SetData(specialItem);
					itemAntique.SetEvent(base.gameObject, "OnClickAntique", itemAntique);
					num++;
				}
			}
		}
		this.mGrid.transform.parent.GetComponent<UIScrollView>().UpdateScrollbars();
		this.mActiveCount = num;
		for (int j = num; j < this.mAntiqueList.Count; j++)
		{
			this.mAntiqueList[j].SetActive(false);
		}
		this.mGrid.SetPosition();
	}

	public void RefreshAttr()
	{
		int num = 0;
		for (int i = 0; i < this.mData.attrGrowList.keyList.Count; i++)
		{
			int key = this.mData.attrGrowList.keyList[i];
			Int2 int2 = this.mData.attrGrowList[key];
			QHUI_AntiqueMerge.AntiqueAttr antiqueAttr = null;
			if (this.mAttrList.Count > num)
			{
				antiqueAttr = this.mAttrList[num];
				antiqueAttr.SetActive(true);
			}
			else
			{
				GameObject gameObject = UnityEngine.Object.Instantiate(this.itemAttrCopy) as GameObject;
				Common.AddChildToGameObject(this.itemAttrContainer.gameObject, gameObject);
				// Only newly created rows are positioned, stacked 38 units apart from y = -27. For
				// example, the third row (num 2) sits at y = -27 - 76 = -103; reused rows keep
				// their place.
				gameObject.transform.localPosition = new Vector3(-17f, -27f - (float)num * 38f, 0f);
				antiqueAttr = new QHUI_AntiqueMerge.AntiqueAttr(gameObject);
				this.mAttrList.Add(antiqueAttr);
			}
			// The previewed level is capped at the maximum. With level 4, increaseLevel 2 and cap
			// 5, num2 becomes 5, not 6.
			int num2 = this.mData.level + this.mData.increaseLevel;
			if (num2 > this.antiqueMaxLevel)
			{
				num2 = this.antiqueMaxLevel;
			}
			// Each value is base + growth × level. For base 10 and growth 3 at level 4, previewing
			// level 5, this shows 22 → 25.
			antiqueAttr.SetData(key, int2.field1 + int2.field2 * this.mData.level, int2.field1 + int2.field2 * num2);
			num++;
		}
		for (int j = num; j < this.mAttrList.Count; j++)
		{
			this.mAttrList[j].SetActive(false);
		}
	}

	//属性包含两个参数，分别代表基础属性值和每级增长的属性值
	public void RefreshPreviewInfo()
	{
		// RefreshAttr runs first. GetCurrentExpPercent below also sets mForStr, which
		// GetIncreaseExpPercent later reads, so the two slider calls must stay in this order.
		this.RefreshAttr();
		int num = this.mData.increaseLevel;
		// The displayed gain is trimmed so it cannot pass the cap. With level 3, cap 5 and
		// increaseLevel 4, the label shows "+ 2" and the max marker appears.
		if (num + this.mData.level >= this.antiqueMaxLevel)
		{
			num = this.antiqueMaxLevel - this.mData.level;
			this.mergeMax.SetActive(true);
		}
		else
		{
			this.mergeMax.SetActive(false);
		}
		if (this.mData.selectAntiqueList.Count > 0 && num > 0)
		{
			this.labelItemLevel.text = string.Concat(new string[]
			{
				Common.ColorToUITextString(new Color32(103, 61, 29, 255)),
				string.Format(LanguageManager.GetValue("Common.Item_Level"), this.mData.level),
				"[-]",
				Common.ColorToUITextString(new Color32(116, 253, 97, 255)),
				" + ",
				num.ToString()
			});
		}
		else
		{
			this.labelItemLevel.text = Common.ColorToUITextString(new Color32(103, 61, 29, 255)) + string.Format(LanguageManager.GetValue("Common.Item_Level"), this.mData.level);
		}
		this.sliderExperience.value = this.mData.GetCurrentExpPercent();
		if (this.mData.increaseLevel > 0)
		{
			// While the selection adds at least one level, the current-experience bar's "Sprite"
			// child is hidden.
			this.sliderExperience.transform.FindChild("Sprite").gameObject.SetActive(false);
		}
		else
		{
			this.sliderExperience.transform.FindChild("Sprite").gameObject.SetActive(true);
		}
		if (this.mData.level + this.mData.increaseLevel >= this.antiqueMaxLevel)
		{
			// At the cap the predicted bar is drawn full, whatever experience overflows.
			this.sliderIncreaseExp.value = 1f;
		}
		else
		{
			this.sliderIncreaseExp.value = this.mData.GetIncreaseExpPercent();
		}
	}

	//已经选择了的古董，再次选择时应取消对该物品的选择
	public void OnClickAntique(QHUI_AntiqueMerge.ItemAntique item)
	{
		if (item.isSelect)
		{
			item.UnSelect();
			this.mData.RemoveItem(item);
		}
		else
		{
			// Deselecting is always allowed, but a new selection is refused once the predicted
			// level already reaches the cap.
			if (this.mData.level + this.mData.increaseLevel >= this.antiqueMaxLevel)
			{
				UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.Notice_AntiqueMerge_Err02"));
				return;
			}
			item.Select();
			this.mData.AddItem(item);
		}
		this.RefreshPreviewInfo();
	}

	public void OnClickClose()
	{
		UIManager.Instance.CloseUIWindow(UITYPE.MERGE);
	}

	public void OnClickAutoAdd()
	{
		if (this.mData.level + this.mData.increaseLevel >= this.antiqueMaxLevel)
		{
			UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.Notice_AntiqueMerge_Err02"));
			return;
		}
		QHUI_AntiqueMerge.ItemAntique itemAntique = null;
		List<QHUI_AntiqueMerge.ItemAntique> list = this.mAntiqueList;
		// Only the first mActiveCount rows are live; rows beyond it are hidden pool entries. The
		// loop stops as soon as the prediction reaches the cap, because AddItem raises
		// increaseLevel as it goes.
		for (int i = 0; i < list.Count && i < this.mActiveCount; i++)
		{
			if (this.mData.level + this.mData.increaseLevel >= this.antiqueMaxLevel)
			{
				break;
			}
			itemAntique = this.mAntiqueList[i];
			if (!itemAntique.isSelect)
			{
				// Auto-add skips quality 5 and above. Those can only be picked by hand, and
				// OnClickMerge then asks for confirmation.
				if (itemAntique.Quality < 5)
				{
					itemAntique.Select();
					itemAntique.PlayEffect();
					this.mData.AddItem(itemAntique);
				}
			}
		}
		this.RefreshPreviewInfo();
	}

	public int CompareRule(SpecialItem a, SpecialItem b)
	{
		// Subtracting qualities gives ascending order. Quality values are small enough that the
		// difference cannot overflow.
		return a.Quality - b.Quality;
	}

	public void OnClickMerge()
	{
		if (this.mData.selectAntiqueList.Count == 0)
		{
			UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.Notice_AntiqueMerge_Err01"));
			return;
		}
		int num = 0;
		// Counts selected materials of quality 5 or above. Any count above zero routes through a
		// confirmation dialog that shows the count; otherwise the request is sent at once.
		for (int i = 0; i < this.mData.selectAntiqueList.Count; i++)
		{
			if (this.mData.selectAntiqueList[i].Quality >= 5)
			{
				num++;
			}
		}
		if (num > 0)
		{
			this.OpenMergeHighQualityConfirm(num);
		}
		else
		{
			this.ConfirmMerge(new object[0]);
		}
	}

	public void OpenMergeHighQualityConfirm(int arg)
	{
		// The OK button calls back into ConfirmMerge. Cancel has no callback, so it only closes
		// the dialog.
		SecondConfirmData.ButtonData buttonData = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, LanguageManager.GetValue("Common.Button_OK"), 0, new SecondConfirmData.ButtonDele(this.ConfirmMerge), null);
		SecondConfirmData.ButtonData buttonData2 = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, LanguageManager.GetValue("Common.Button_Cancel"), 0, null, null);
		buttonData2.SetButtonSprite("com_BT_05_Up", "com_BT_05_Up", "com_BT_05_Up", "com_BT_05_Up");
		SecondConfirmData data = new SecondConfirmData(LanguageManager.GetValue("Common.Antique_ConfirmMerge_Title"), string.Format(LanguageManager.GetValue("Common.Antique_ConfirmMerge_Desc"), arg), new SecondConfirmData.ButtonData[]
        {
            buttonData,
            buttonData2
        });
		UIManager.Instance.OpenSecondConfirmWindow(data, SHOW_EFFECT.NONE);
	}

	//确认合成
	private void ConfirmMerge(params object[] arg)
	{
		List<int> list = new List<int>();
		for (int i = 0; i < this.mData.selectAntiqueList.Count; i++)
		{
			list.Add(this.mData.selectAntiqueList[i].sid);
		}
		GGameMsgProcess.Instance.RequestMerge(this.mData.sId, list);
	}

	public void OnReiceiveItemInfo(GTCPMessage msg)
	{
		// A zero sId means no target has been set. If the target is no longer in the bag, the
		// handler also does nothing.
		if (this.mData.sId == 0)
		{
			return;
		}
		SpecialItem specialItem = DataManager.Instance.data_itemBag.GetSpecialItem(this.mData.sId);
		if (specialItem == null)
		{
			return;
		}
		// The list is rebuilt, which clears every row's selection, and then the data is reloaded
		// and ClearItem empties the selection list. This keeps row visuals and MergeData
		// consistent.
		this.RefreshAntiqueList();
		this.mData.SetData(specialItem);
		this.mData.ClearItem();
		this.RefreshPreviewInfo();
	}

	//　播放合成成功的声音及特效
	public void OnReceiveMergeInfo(GTCPMessage message)
	{
		NSMAntiqueMerge nSMAntiqueMerge = message as NSMAntiqueMerge;
		// Effect and sound only play when the reply's action equals 1 and resultCode is 0.
		if (nSMAntiqueMerge.msg.action == (Sm_AntiqueUpgrade.Action)1 && nSMAntiqueMerge.msg.resultCode == 0)
		{
			this.PlayMergeEffect();
			this.PlayMergeSound();
		}
	}

	public void PlayMergeEffect()
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(this.MergeEffect) as GameObject;
		// The effect is parented beside the icon, at the icon's local position. The attached
		// AutoDestroyObject is initialized with 1.5.
		Common.AddChildToGameObject(this.spriteIcon.transform.parent.gameObject, gameObject);
		gameObject.transform.localPosition = this.spriteIcon.transform.localPosition;
		gameObject.AddComponent<AutoDestroyObject>().Initialize(1.5f);
		gameObject.SetActive(true);
	}

	public void PlayMergeSound()
	{
		SoundManager.StaticPlaySE("Sound/SE/UISE_treasure_up");
	}

	/// <summary>
	/// Holds the target antique's stats and the merge preview. Selected rows feed experience into
	/// increaseExperience, which is converted into increaseLevel using the table's UpgradeExp
	/// formula evaluated at each level.
	/// </summary>
	public class MergeData
	{
		public QH_Data_ItemTemplate_Antique mTableData;

		public int sId;

		public int equipType = -1;

		public string name;

		public string icon;

		public int quality;

		//对应的属性以及提升的倍率
		public QHDictionary<int, Int2> attrGrowList = new QHDictionary<int, Int2>();

		public int level;

		public int currentExperience;

		/// <summary>
		/// The preview pool of experience: the item's current experience plus every selected
		/// material's Exp, minus what has been spent on predicted levels.
		/// </summary>
		public int increaseExperience;

		//预计提升的等级数
		public int increaseLevel;

		public QHList<ItemAntique> selectAntiqueList = new QHList<ItemAntique>();

		private AlleFen.Formula.FormulaStringFx mForStr;

		public MergeData(ItemBase item)
		{
			this.SetData(item);
		}

		public void SetData(ItemBase item)
		{
			// The item is cast to SpecialItem and its template to QH_Data_ItemTemplate_Antique, so
			// only antiques may be passed in.
			SpecialItem specialItem = (SpecialItem)item;
			this.mTableData = (QH_Data_ItemTemplate_Antique)item.mTableData;
			this.sId = specialItem.sId;
			this.name = LanguageManager.GetValue(item.Name);
			this.level = specialItem.GetItemLevel();
			this.icon = specialItem.Icon;
			this.quality = specialItem.Quality;
			this.equipType = specialItem.equipType;
			this.currentExperience = specialItem.GetExperience();
			this.attrGrowList.Clear();
			// BaseAttrs entries pair an attribute key with a base value. The increment at the same
			// index supplies per-level growth only when its key matches; otherwise growth is 0.
			for (int i = 0; i < this.mTableData.BaseAttrs.Count; i++)
			{
				Int2 int2 = this.mTableData.BaseAttrs[i];
				Int2 int3 = this.mTableData.UpgradeAttrIncrementsPerLevel[i];
				Int2 int4 = new Int2(0, 0);
				int4.field1 = int2.field2;
				if (int2.field1 == int3.field1)
				{
					int4.field2 = int3.field2;
				}
				else
				{
					int4.field2 = 0;
				}
				if (this.attrGrowList.ContainsKey(int2.field1))
				{
					//属性是可能重复的
					this.attrGrowList[int2.field1] += new Int2(0, int4.field2);
				}
				else
				{
					this.attrGrowList.Add(int2.field1, int4);
				}
			}
		}

		public float GetCurrentExpPercent()
		{
			float result = 0f;
			this.mForStr = new AlleFen.Formula.FormulaStringFx(this.mTableData.UpgradeExp);
			Dictionary<string, float> dictionary = new Dictionary<string, float>();
			dictionary.Add("equip_lv", (float)this.level);
			// This is the fraction of the current level's requirement already earned. With 30
			// experience and a level requirement of 50, it is 0.6.
			result = (float)this.currentExperience / this.mForStr.GetData(dictionary);
			return result;
		}

		public void AddItem(QHUI_AntiqueMerge.ItemAntique item)
		{
			// Adding the same row twice is ignored, so its experience is never counted twice.
			if (this.selectAntiqueList.Contains(item))
			{
				return;
			}
			this.selectAntiqueList.Add(item);
			this.mForStr = new AlleFen.Formula.FormulaStringFx(this.mTableData.UpgradeExp);
			Dictionary<string, float> dictionary = new Dictionary<string, float>();
			dictionary.Add("equip_lv", (float)(this.level + this.increaseLevel));
			this.increaseExperience += item.Exp;
			int num = Mathf.FloorToInt(this.mForStr.GetData(dictionary));
			// A zero requirement would make the loop below endless, so it is logged and the method
			// returns. The item stays selected with its experience added, but no level is counted.
			if (num == 0)
			{
				LogManager.Instance.Log(this.mTableData.Id.ToString() + "upgradeExp error");
				return;
			}
			// Each pass spends one level's requirement, then re-evaluates the formula at the next
			// level. Worked example: level 2, pool 30, requirements 50 at level 2 and 80 at level
			// 3. Adding Exp 100 gives 130, then 80 with gain 1, then 0 with gain 2.
			while (this.increaseExperience >= num)
			{
				this.increaseExperience -= num;
				this.increaseLevel++;
				this.mForStr = new AlleFen.Formula.FormulaStringFx(this.mTableData.UpgradeExp);
				dictionary.Clear();
				dictionary.Add("equip_lv", (float)(this.level + this.increaseLevel));
				num = Mathf.FloorToInt(this.mForStr.GetData(dictionary));
			}
		}

		public void RemoveItem(QHUI_AntiqueMerge.ItemAntique item)
		{
			if (!this.selectAntiqueList.Contains(item))
			{
				return;
			}
			this.selectAntiqueList.Remove(item);
			Dictionary<string, float> dictionary = new Dictionary<string, float>();
			this.increaseExperience -= item.Exp;
			int num = 0;
			// This undoes AddItem. While the pool is negative, it drops one predicted level and
			// refunds that level's requirement. Reversing the example above: 0 - 100 = -100, plus
			// 80 gives -20 with gain 1, plus 50 gives 30 with gain 0.
			while (this.increaseExperience < 0)
			{
				this.increaseLevel--;
				this.mForStr = new AlleFen.Formula.FormulaStringFx(this.mTableData.UpgradeExp);
				dictionary.Clear();
				dictionary.Add("equip_lv", (float)(this.level + this.increaseLevel));
				num = Mathf.FloorToInt(this.mForStr.GetData(dictionary));
				this.increaseExperience += num;
			}
		}

		public void ClearItem()
		{
			this.selectAntiqueList.Clear();
			// The preview pool starts from the item's own current experience, not zero. This lets
			// material experience add to the progress the item already has when levels are
			// counted. The pool is filled only here, so it holds that experience once the window's
			// data has been set or reloaded.
			this.increaseExperience = this.currentExperience;
			this.increaseLevel = 0;
		}

		public float GetIncreaseExpPercent()
		{
			Dictionary<string, float> dictionary = new Dictionary<string, float>();
			dictionary.Add("equip_lv", (float)(this.level + this.increaseLevel));
			// This uses the mForStr left by the last call that set it, so it requires that
			// GetCurrentExpPercent or AddItem has run.
			return (float)this.increaseExperience / this.mForStr.GetData(dictionary);
		}
	}

	/// <summary>
	/// Wraps one pooled row, the QHUI_Item on the cloned GameObject, and caches the experience and
	/// quality that MergeData reads when the row is selected.
	/// </summary>
	public class ItemAntique
	{
		private QHUI_Item mitem;

		private Transform trans;

		public bool isSelect;

		private QH_Data_ItemTemplate_Antique mTableData;

		public int Exp;

		public int Quality;

		public int sid;

		public ItemAntique(GameObject obj)
		{
			this.trans = obj.transform;
			this.mitem = obj.GetComponent<QHUI_Item>();
		}

		public void SetActive(bool b)
		{
			this.trans.gameObject.SetActive(b);
		}

		public void Rename(string name)
		{
			this.trans.gameObject.name = name;
		}

		public void SetData(ItemBase item)
		{
			SpecialItem specialItem = (SpecialItem)item;
			this.sid = specialItem.sId;
			this.mitem.SetData(item);
			this.mTableData = (QH_Data_ItemTemplate_Antique)item.mTableData;
			// Exp is the total experience the material is worth: BaseExp, plus the requirement of
			// every level it has already passed, plus its current experience. With BaseExp 20,
			// level 2, requirements 10 and 30, and 5 experience, Exp is 65.
			this.Exp = this.mTableData.BaseExp;
			int itemLevel = specialItem.GetItemLevel();
			this.Quality = item.Quality;
			Dictionary<string, float> dictionary = new Dictionary<string, float>();
			for (int i = 0; i < itemLevel; i++)
			{
				AlleFen.Formula.FormulaStringFx formulaStringFx = new AlleFen.Formula.FormulaStringFx(this.mTableData.UpgradeExp);
				dictionary.Clear();
				dictionary.Add("equip_lv", (float)i);
				this.Exp += Mathf.FloorToInt(formulaStringFx.GetData(dictionary));
			}
			this.Exp += specialItem.GetExperience();
		}

		public void SetEvent(GameObject obj, string fun, object message)
		{
			this.mitem.SetEvent(obj, fun, message);
		}

		public void Select()
		{
			this.mitem.Select();
			this.isSelect = true;
		}

		public void UnSelect()
		{
			this.mitem.UnSelect();
			this.isSelect = false;
		}

		public void PlayEffect()
		{
			// Restarting the tween from factor 0 replays the highlight each time auto-add selects
			// the row.
			TweenAlpha component = this.trans.FindChild("Effect").GetComponent<TweenAlpha>();
			if (component != null)
			{
				component.tweenFactor = 0f;
				component.Play(true);
			}
		}
	}

	/// <summary>
	/// One attribute preview row, found by child names, showing the name, the current value and,
	/// when it changes, the next value with an arrow sprite.
	/// </summary>
	public class AntiqueAttr
	{
		private UILabel currentAttr;

		private UILabel nextAttr;

		private UILabel attrName;

		private Transform msprite;

		private Transform mTrans;

		public AntiqueAttr(GameObject obj)
		{
			this.mTrans = obj.transform;
			this.currentAttr = this.mTrans.FindChild("CurrentAttr").GetComponent<UILabel>();
			this.nextAttr = this.mTrans.FindChild("NextAttr").GetComponent<UILabel>();
			this.attrName = this.mTrans.FindChild("Name").GetComponent<UILabel>();
			this.msprite = this.mTrans.FindChild("Sprite");
		}

		public void SetData(int key, int current, int next)
		{
			// When the value does not change with the preview, the next-value label is blanked and
			// the sprite hidden.
			if (next == current)
			{
				this.nextAttr.text = string.Empty;
				this.msprite.gameObject.SetActive(false);
			}
			else
			{
				this.nextAttr.text = Common.ColorToUITextString(new Color32(116, 253, 97, 255)) + GameCommon.GetAttrValueStr(key, next);
				this.msprite.gameObject.SetActive(true);
			}
			this.currentAttr.text = GameCommon.GetAttrValueStr(key, current);
			// The attribute key also indexes TableHeroAttrType to get the localized name.
			this.attrName.text = LanguageManager.GetValue(TableManager.Instance.TableHeroAttrType.GetElement(key).LanguageKey) + ":";
		}

		public void SetActive(bool b)
		{
			this.mTrans.gameObject.SetActive(b);
		}
	}
}
