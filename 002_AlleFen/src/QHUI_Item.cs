/*
 * Drives one item slot in the UI. SetData stores an ItemBase and a display type, Refresh redraws
 * the slot from that item, and RefreshUIType then hides the overlays the display type does not
 * want. Refresh always starts with InitUI, which resets the frame and hides the count, state,
 * level, star and fragment markers, so each redraw only switches on what the current item needs. A
 * locked slot takes priority over any stored item, and a null item draws an empty frame with its
 * collider off. Clicks are forwarded through SendMessage to the receiver and method name stored by
 * SetEvent.
 */
using UnityEngine;

public class QHUI_Item : UIBase
{
	public UILabel labelState;

	public UISprite spriteIcon;

	public UILabel labelItemNum;

	public UISprite spriteSelectForm;

	public UISprite spriteEX;

	public UILabel labelStarLevel;

	public UILabel labelLevel;

	public GameObject spriteFragment;

	public GameObject mykuangEX;

	public GameObject spriteLight;

	public UISprite spritePoint;

	/// <summary>
	/// Item being shown; null makes Refresh draw an empty slot, and SetEvent reads it as the
	/// default click message.
	/// </summary>
	public ItemBase mItem;

	/// <summary>
	/// When true, Refresh shows the lock icon whatever mItem holds; a change only shows after the
	/// next Refresh.
	/// </summary>
	public bool isLocked;

	protected ItemUI_Type mUIType;

	/// <summary>
	/// Starts with no receiver, so OnClick does nothing until SetEvent has run.
	/// </summary>
	protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

	public string param = string.Empty;

	public GameObject premiums;

	public int index;

	public GameObject MagicallEffect;

	public GameObject MagicallEffectContainer;

	/// <summary>
	/// Icon width and height saved the first time the lock icon is drawn, before MakePixelPerfect
	/// resizes it; Int2.Zero means nothing has been saved yet.
	/// </summary>
	private Int2 iconScale = Int2.Zero;

	public override void OnStart()
	{
		// The count label is placed one depth above the slot's own sprite so the number draws over
		// the frame.
		labelState.transform.parent.localPosition = Vector3.zero;
		labelItemNum.depth = base.gameObject.GetComponent<UISprite>().depth + 1;
	}

	public void SetData(ItemBase item)
	{
		// Type_Normal matches no case in RefreshUIType, so every overlay Refresh turns on stays
		// visible.
		SetData(item, ItemUI_Type.Type_Normal);
	}

	public void SetPremiums(bool istrue)
	{
		if (istrue)
		{
			premiums.SetActive(true);
		}
		else
		{
			premiums.SetActive(false);
		}
	}

	public void SetData(ItemBase item, ItemUI_Type type)
	{
		mItem = item;
		mUIType = type;
		// Refresh must run before RefreshUIType: Refresh turns overlays on, then RefreshUIType
		// turns some off again; the other order would let Refresh undo the display type.
		Refresh();
		RefreshUIType();
	}

	public void SetData(ItemBase item, ItemUI_Type type, int heroid)
	{
		mItem = item;
		mUIType = type;
		Refresh();
		// spriteEX shows only when heroid equals the item's artifact_hero; a null item always
		// hides it.
		if (mItem != null && heroid == mItem.artifact_hero)
		{
			spriteEX.gameObject.SetActive(true);
		}
		else
		{
			spriteEX.gameObject.SetActive(false);
		}
		RefreshUIType();
	}

	private void RefreshUIType()
	{
		// Type_Simple hides the state, count, level and star overlays and re-enables the collider
		// so the slot stays clickable; any type not tested here changes nothing.
		if (mUIType == ItemUI_Type.Type_Simple)
		{
			labelState.transform.parent.gameObject.SetActive(false);
			labelItemNum.gameObject.SetActive(false);
			labelLevel.transform.parent.gameObject.SetActive(false);
			labelStarLevel.transform.parent.gameObject.SetActive(false);

			if (collider != null)
			{
				collider.enabled = true;
			}
		}
		// Hides the same overlays as Type_Simple except the count label.
		if (mUIType == ItemUI_Type.Type_OnlyNum)
		{
			labelState.transform.parent.gameObject.SetActive(false);
			labelLevel.transform.parent.gameObject.SetActive(false);
			labelStarLevel.transform.parent.gameObject.SetActive(false);

			if (collider != null)
			{
				collider.enabled = true;
			}
		}
		if(mUIType == ItemUI_Type.Type_NoState)
		{
			labelState.transform.parent.gameObject.SetActive(false);
		}
	}

	public void SetEvent(GameObject reciever, string function)
	{
		mEventData.reciever = reciever;
		mEventData.function = function;
		// The item is captured now, so a later SetData does not change the click message; call
		// SetData first or use the overload with an explicit message.
		mEventData.message = mItem;
	}

	public void SetEvent(GameObject reciever, string function, object message)
	{
		mEventData.reciever = reciever;
		mEventData.function = function;
		mEventData.message = message;
	}

	public void OnClick()
	{
		// Needs both a receiver and a non-empty method name; SendMessage calls that method on
		// every script of the receiver.
		if (mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
		{
			mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
		}
	}

	public override void Refresh()
	{
		// Fetched once so every branch below can set its enabled state: on for locked and item
		// slots, off for an empty one.
		BoxCollider boxCollider = base.gameObject.GetComponent<BoxCollider>();

		InitUI();
		if (isLocked)
		{
			spriteIcon.spriteName = "image_Close";
			// Saved only once, because MakePixelPerfect on the next line changes the icon to the
			// lock sprite's native size.
			if (iconScale == Int2.Zero)
			{
				iconScale = new Int2(spriteIcon.width, spriteIcon.height);
			}
			spriteIcon.MakePixelPerfect();
			labelState.transform.parent.gameObject.SetActive(false);
			base.gameObject.GetComponent<UISprite>().spriteName = GameCommon.GetQualitySprite(0);
			if (base.gameObject.GetComponent<UIButton>() != null)
			{
				base.gameObject.GetComponent<UIButton>().normalSprite = GameCommon.GetQualitySprite(0);
			}

			if (boxCollider != null)
			{
				boxCollider.enabled = true;
			}
		}
		else if (mItem != null)
		{
			spriteIcon.spriteName = mItem.Icon;
			if (iconScale != Int2.Zero)
			{
				// Restores the size saved by an earlier locked draw, undoing the MakePixelPerfect
				// resize.
				spriteIcon.SetDimensions(iconScale.field1, iconScale.field2);
			}
			string spriteName = string.Empty;
			// Hero fragments get their own frame; every other table type uses the ordinary quality
			// frame.
			if (mItem.mTableType == ITEM_TABLE_TYPE.HeroFragment)
			{
				spriteName = GameCommon.GetFragmentQualitySprite(mItem.Quality);
			}
			else
			{
				spriteName = GameCommon.GetQualitySprite(mItem.Quality);
			}
			base.gameObject.GetComponent<UISprite>().spriteName = spriteName;
			if (base.gameObject.GetComponent<UIButton>() != null)
			{
				base.gameObject.GetComponent<UIButton>().normalSprite = spriteName;
			}

			if (boxCollider != null)
			{
				boxCollider.enabled = true;
			}

			if (mItem.mTableType == ITEM_TABLE_TYPE.EQUIPMENTFragment || mItem.mTableType == ITEM_TABLE_TYPE.ANTIQUEFragment)
			{
				if (spriteFragment != null)
				{
					spriteFragment.SetActive(true);
				}
			}

			if (mItem.mTableType == ITEM_TABLE_TYPE.EQUIPMENT)
			{
				// A NORMAL_ITEM of this table type returns with the overlays still hidden by
				// InitUI; this check is what lets the next line cast to SpecialItem.
				if (mItem.mType == ITEM_TYPE.NORMAL_ITEM)
				{
					return;
				}
				SpecialItem item = (SpecialItem)mItem;
				int itemLevel = item.GetItemLevel();
				// Level 0 leaves the level overlay hidden.
				if (itemLevel != 0)
				{
					labelLevel.text = itemLevel.ToString();
					labelLevel.transform.parent.gameObject.SetActive(true);
				}
				int equipHeroId = GameCommon.GetEquipHeroId((SpecialItem)mItem);
				// -1 means no hero wears the item; otherwise the wearer's localized name is shown.
				if (equipHeroId != -1)
				{
					labelState.text = LanguageManager.GetValue(TableManager.Instance.TableHeroBase.GetElement(equipHeroId).NameKey);
					labelState.transform.parent.gameObject.SetActive(true);
				}
			}
			else if (mItem.mTableType == ITEM_TABLE_TYPE.ANTIQUE)
			{
				if (mItem.mType == ITEM_TYPE.NORMAL_ITEM)
				{
					return;
				}
				SpecialItem item2 = (SpecialItem)mItem;
				int itemLevel2 = item2.GetItemLevel();
				if (itemLevel2 != 0)
				{
					labelLevel.text = itemLevel2.ToString();
					labelLevel.transform.parent.gameObject.SetActive(true);
				}
				int starLevel = item2.GetStarLevel();
				// Star level 0 or below leaves the star overlay hidden.
				if (starLevel > 0)
				{
					labelStarLevel.text = starLevel.ToString();
					labelStarLevel.transform.parent.gameObject.SetActive(true);
				}
				int equipHeroId2 = GameCommon.GetEquipHeroId((SpecialItem)mItem);
				if (equipHeroId2 != -1)
				{
					labelState.text = LanguageManager.GetValue(TableManager.Instance.TableHeroBase.GetElement(equipHeroId2).NameKey);
					labelState.transform.parent.gameObject.SetActive(true);
				}
			}
			else if (mItem.mTableType == ITEM_TABLE_TYPE.Lieutenant)
			{
				if (mItem.mType == ITEM_TYPE.NORMAL_ITEM)
				{
					return;
				}
				SpecialItem item3 = (SpecialItem)mItem;
				int itemLevel3 = item3.GetItemLevel();
				if (itemLevel3 != 0)
				{
					labelLevel.text = itemLevel3.ToString();
					labelLevel.transform.parent.gameObject.SetActive(true);
				}
				int equipHeroId3 = GameCommon.GetEquipHeroId((SpecialItem)mItem);
				if (equipHeroId3 != -1)
				{
					// Lieutenant items show a fixed localized text instead of the wearer's name.
					labelState.text = LanguageManager.GetValue("Hero.EquipReplace_State_Desc1");
					labelState.transform.parent.gameObject.SetActive(true);
				}
			}
			else
			{
				labelItemNum.text = mItem.size.ToString();
				// The count shows only above 1; size 1 still sets the text to "1" but it stays
				// hidden.
				if (mItem.size > 1)
				{
					labelItemNum.gameObject.SetActive(true);
				}
			}
		}
		else
		{
			// No item: plain quality-0 frame, blank icon and no collider, so the empty slot cannot
			// be clicked.
			base.gameObject.GetComponent<UISprite>().spriteName = GameCommon.GetQualitySprite(0);
			if (base.gameObject.GetComponent<UIButton>() != null)
			{
				base.gameObject.GetComponent<UIButton>().normalSprite = GameCommon.GetQualitySprite(0);
			}
			spriteIcon.spriteName = string.Empty;
			labelState.transform.parent.gameObject.SetActive(false);

			if (boxCollider != null)
			{
				boxCollider.enabled = false;
			}
		}
	}

	public void InitUI()
	{
		// Must run at the start of Refresh, since the branches there only switch overlays on and
		// rely on this reset to hide what the previous item showed.
		base.gameObject.GetComponent<UISprite>().spriteName = "TongYong_JiNeng_WuPin02_01";
		if (base.gameObject.GetComponent<UIButton>() != null)
		{
			base.gameObject.GetComponent<UIButton>().normalSprite = "TongYong_JiNeng_WuPin02_01";
		}
		labelItemNum.gameObject.SetActive(false);
		labelState.transform.parent.gameObject.SetActive(false);
		labelLevel.transform.parent.gameObject.SetActive(false);
		labelStarLevel.transform.parent.gameObject.SetActive(false);
		if (spriteFragment != null)
		{
			spriteFragment.gameObject.SetActive(false);
		}
	}

	public void Select()
	{
		// Slots without a selection frame ignore Select and UnSelect.
		if (spriteSelectForm == null)
		{
			return;
		}
		spriteSelectForm.gameObject.SetActive(true);
	}

	public void UnSelect()
	{
		if (spriteSelectForm == null)
		{
			return;
		}
		spriteSelectForm.gameObject.SetActive(false);
	}

	public void SetIconColor(Color color)
	{
		spriteIcon.color = color;
	}

	public void SetBackAlpha(float f)
	{
		Color color = base.gameObject.GetComponent<UISprite>().color;
		color.a = f;
		base.gameObject.GetComponent<UISprite>().color = color;
		if (base.gameObject.GetComponent<UIButton>() != null)
		{
			// The button's default and disabled colours get the same alpha as the sprite.
			base.gameObject.GetComponent<UIButton>().defaultColor = color;
			base.gameObject.GetComponent<UIButton>().disabledColor = color;
		}
	}

	public void SetPoint(bool b)
	{
		if (spritePoint != null)
		{
			spritePoint.gameObject.SetActive(b);
		}
	}
}
