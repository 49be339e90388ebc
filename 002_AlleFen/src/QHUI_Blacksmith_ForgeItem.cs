/*
 * Shows one equipment or antique fragment stack next to the item it forges into, with the
 * fragments owned against the fragments needed and the resource cost. OnClickForge checks bag
 * space, resources and fragments before sending a forge request. The server reply then either
 * starts a cast effect or triggers an immediate refresh. isPlayingEffect is the shared state:
 * while it is set, SetData only stores the item and does not redraw. The flag is cleared on a
 * failed reply or when the effect object is destroyed, and each of those paths refreshes the
 * panel. While enabled, the panel also listens for resource updates, which redraw only the cost
 * line.
 */
using System;
using UnityEngine;
using soldaNia.mProject.gameServer.protos;
using AlleFen;

public class QHUI_Blacksmith_ForgeItem : UIBase
{
    public UILabel labelFragmentNum;
    public UISprite spriteForgeItemIcon;
    public UISprite spriteForgeItemQuality;
    public UISprite spriteFragmentIcon;
    public UISprite spriteFragmentQuality;
    public UILabel labelItemName;
    public UILabel labelDesc;
    public UISprite spriteResourceIcon;
    public UILabel labelResourceCost;
    public UILabel labelForge;
    public GameObject mToaster;
    public GameObject CastEffect;
	/// <summary>
	/// Local position given to each spawned cast effect under CastEffect's parent.
	/// </summary>
	public Vector3 effectPos = new Vector3(-189,99,0);
    public ItemBase mItem;
    public bool isPlayingEffect;

    private bool isHaveEnouphFragment = true;
    private bool isHaveEnouphResource = true;


    public override void OnStart()
    {
        if (!isUIInitialized)
        {
            labelForge.text = LanguageManager.GetValue("Blacksmith.Forge_Button_Compose");
        }
        base.OnStart();

    }

    public override void OnEnable()
    {
        GGameMsgProcess.Instance.AddMsgNotify(291, OnReceiveBlackSmithInfo);
		GGameMsgProcess.Instance.AddMsgNotify(171, OnReceiveResourceInfo);
        base.OnEnable();
    }

    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify(291, OnReceiveBlackSmithInfo);
		GGameMsgProcess.Instance.DeleteMsgNotify(171, OnReceiveResourceInfo);
        base.OnDisable(); 
    }

    /// <summary>
    /// During a cast effect the new item is stored but not drawn; OnPlayEffectEnd draws it when the
    /// effect finishes.
    /// </summary>
    public void SetData(ItemBase item)
    {
        mItem = item;
        if (isPlayingEffect == false)
        {
            Refresh();
        }
    }

    public override void Refresh()
    {
        // With no item, the names and icons are blanked, quality frames are reset to quality 0,
        // and the first child holding the panel contents is hidden.
        if(mItem == null)
        {
            labelItemName.text = string.Empty;
            labelDesc.text = string.Empty;
            spriteForgeItemIcon.spriteName = string.Empty;
            spriteForgeItemQuality.spriteName = GameCommon.GetQualitySprite(0);
            spriteFragmentIcon.gameObject.SetActive(false);
            labelFragmentNum.gameObject.SetActive(false);

            labelResourceCost.transform.parent.gameObject.SetActive(false);
            spriteFragmentQuality.spriteName = GameCommon.GetQualitySprite(0);
            transform.GetChild(0).gameObject.SetActive(false);
            return;
        }

        transform.GetChild(0).gameObject.SetActive(true);
        spriteForgeItemIcon.transform.parent.gameObject.SetActive(true);
        spriteFragmentIcon.gameObject.SetActive(true);
        labelFragmentNum.gameObject.SetActive(true);
        labelResourceCost.transform.parent.gameObject.SetActive(true);
		
		spriteFragmentIcon.spriteName = mItem.Icon;
        spriteFragmentQuality.spriteName = GameCommon.GetQualitySprite(mItem.Quality);

        // The cost defaults to Int2(1, 1) (resource id 1, amount 1) and the fragment need defaults
        // to 0 until a fragment table type sets them. fromItem is built from the fragment's target
        // id, so it is the item being forged, not the source.
        int fromNum = mItem.size;
		int toNum = 0;
		SpecialItem fromItem = null;
		Int2 cast = new Int2(1, 1);
	
        if (mItem.mTableType == ITEM_TABLE_TYPE.EQUIPMENTFragment)
        {
            QH_Data_ItemTemplate_EquipmentFragment eqf = (QH_Data_ItemTemplate_EquipmentFragment)mItem.mTableData;

            toNum = eqf.NeedFragmentNum;
            cast = eqf.CastCost;
            fromItem = new SpecialItem();
            fromItem.SetData(eqf.EquipmentId);
        }

        if (mItem.mTableType == ITEM_TABLE_TYPE.ANTIQUEFragment)
        {
            QH_Data_ItemTemplate_AntiqueFragment eqf = (QH_Data_ItemTemplate_AntiqueFragment)mItem.mTableData;
            toNum = eqf.NeedFragmentNum;
            cast = eqf.CastCost;
            fromItem = new SpecialItem();
            fromItem.SetData(eqf.AntiqueId);
        } 

        // For example, 3 owned fragments against 10 needed shows "3/10" wrapped in a red color
        // code, where "[-]" closes the color. 10 or more shows the plain text.
        if(fromNum >= toNum)
        {
			labelFragmentNum.text = fromNum.ToString() + "/" + toNum.ToString();
            isHaveEnouphFragment = true;
        }
        else
        {
			labelFragmentNum.text = Common.ColorToUITextString(Color.red) + fromNum.ToString() + "/" + toNum.ToString() + "[-]";
            isHaveEnouphFragment = false;
        }
		
        spriteResourceIcon.spriteName = GameCommon.GetNoFormIconName(cast.field1);
        long res = DataManager.Instance.data_playerResource.GetResourceNum(cast.field1);
        // field1 is the resource id and field2 the amount required; the cost turns red when the
        // player holds less than that amount.
        if (res < cast.field2)
        {
			labelResourceCost.text = Common.ColorToUITextString(Color.red) + cast.field2.ToString() + "[-]";
            isHaveEnouphResource = false;
        }
        else
        {
			labelResourceCost.text = cast.field2.ToString();
			isHaveEnouphResource = true;
        }
		
		spriteForgeItemIcon.spriteName = fromItem.Icon;
		spriteForgeItemQuality.spriteName = GameCommon.GetQualitySprite(fromItem.Quality);
	
		RefreshDesc(fromItem);
    }

    /// <summary>
    /// The description is rebuilt from empty each time: first the item's description line, then one
    /// "name:value" line per base attribute.
    /// </summary>
    private void RefreshDesc(SpecialItem sitem)
    {
        labelDesc.text = string.Empty;
        labelItemName.text = LanguageManager.GetValue(sitem.Name);
        labelDesc.text += LanguageManager.GetValue(sitem.Descripe) + "\n";

        QHList<Int2> attrs = sitem.GetItemBaseAttr();
        for (int i = 0; i < attrs.Count; i++)
        {
            Int2 attr = attrs[i];
            labelDesc.text += GameCommon.GetAttrName(attr.field1) + ":"
                        + GameCommon.GetAttrValueStr(attr) + "\n";
        }
    }

    public void OnClickForge()
    {
        if (mItem == null)
        {
            return;
        }

        // A full bag opens the bag-full window and stops before any cost is checked.
        if (DataManager.Instance.data_itemBag.IsFull())
        {
            UIManager.Instance.OpenUIWindow(UITYPE.MAINBAGFULL, SHOW_EFFECT.NONE);
            return;
        }

		Int2 cast = new Int2(1, 1);
        int toNum = 0;

        if (mItem.mTableType == ITEM_TABLE_TYPE.EQUIPMENTFragment)
        {
            QH_Data_ItemTemplate_EquipmentFragment eqf = (QH_Data_ItemTemplate_EquipmentFragment)mItem.mTableData;
            cast = eqf.CastCost;
            toNum = eqf.NeedFragmentNum;
        }

        if (mItem.mTableType == ITEM_TABLE_TYPE.ANTIQUEFragment)
        {
            QH_Data_ItemTemplate_AntiqueFragment eqf = (QH_Data_ItemTemplate_AntiqueFragment)mItem.mTableData;
            cast = eqf.CastCost;
            toNum = eqf.NeedFragmentNum;
        }

        // The resource check comes before the fragment check, so when both fall short only the
        // resource prompt is shown.
        if (cast.field2 > DataManager.Instance.data_playerResource.GetResourceNum(cast.field1))
        {
            GameCommon.PushPromptResourceNotEnough(cast.field1);
            return;
        }

        if (mItem.size < toNum)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Forge.Notice_FragmentNotEnough"));
            return;
        }
		
        // The flag is set before the request so that any SetData arriving while the reply is
        // pending does not redraw the panel.
        isPlayingEffect = true;
        GGameMsgProcess.Instance.RequestForge(mItem.tableId);
		
		//如果合成的装备是金色 就推送跑马灯
        if (mItem.Quality >= 7 && mItem.mTableType == ITEM_TABLE_TYPE.EQUIPMENTFragment)
        {
            QH_Data_ItemTemplate_EquipmentFragment eqf = (QH_Data_ItemTemplate_EquipmentFragment)mItem.mTableData;
            SpecialItem equipItem = new SpecialItem();
            equipItem.SetData(eqf.EquipmentId);
            string playerName = DataManager.Instance.data_player.name;
            string finalPrompt = string.Format(LanguageManager.GetValue("Marquee.BlackSmithSynthetic_Text"), playerName, LanguageManager.GetValue(equipItem.Name));
            GGameMsgProcess.Instance.RequestMarquee(finalPrompt);
        }
    }

    public void OnReceiveBlackSmithInfo(GTCPMessage message)
    {
        NSMBlacksmith mInfo = message as NSMBlacksmith;

        // Only forge replies are handled. On result code 0 the forged item's id and count go to
        // the toaster and the effect and sound play, with the refresh left to OnPlayEffectEnd. Any
        // other code clears the flag and redraws immediately.
        if (mInfo.msg.action == Sm_Blacksmith.Action.FORGE_ITEM)
        {
            if (mInfo.msg.resultCode == 0)
            {
                Int2 getItem = new Int2(mInfo.msg.castItem.itemId, mInfo.msg.castItem.count);
                QHList<Int2> items = new QHList<Int2>();
                items.Add(getItem);
                mToaster.GetComponent<QHUI_ToasterManager>().AddGetItemToster(items);
                PlayCastEffect();
                PlayCastSound();
            }
            else
            {
                isPlayingEffect = false;
                Refresh();
            }
        }
    }

	/// <summary>
	/// Redraws only the cost line, using the same rule as Refresh. Int2() is the starting value if
	/// the item is neither fragment type.
	/// </summary>
	public void OnReceiveResourceInfo(GTCPMessage message)
	{
		if (mItem == null)
		{
			return;
		}
		Int2 cast = new Int2();
		if (mItem.mTableType == ITEM_TABLE_TYPE.EQUIPMENTFragment)
		{
			QH_Data_ItemTemplate_EquipmentFragment eqf = (QH_Data_ItemTemplate_EquipmentFragment)mItem.mTableData;
			cast = eqf.CastCost;
		}
		
		if (mItem.mTableType == ITEM_TABLE_TYPE.ANTIQUEFragment)
		{
			QH_Data_ItemTemplate_AntiqueFragment eqf = (QH_Data_ItemTemplate_AntiqueFragment)mItem.mTableData;
			cast = eqf.CastCost;
		}
		long res = DataManager.Instance.data_playerResource.GetResourceNum(cast.field1);
        if (res < cast.field2)
        {
			labelResourceCost.text = Common.ColorToUITextString(Color.red) + cast.field2.ToString() + "[-]";
            isHaveEnouphResource = false;
        }
        else
        {
			labelResourceCost.text = cast.field2.ToString();
			isHaveEnouphResource = true;
        }
	}

    public void PlayCastEffect()
    {
        // The clone is destroyed after 3 seconds, and its destroy callback clears isPlayingEffect
        // through OnPlayEffectEnd.
        GameObject effect = Instantiate(CastEffect) as GameObject;
        if (effect != null)
        {
            effect.AddComponent<AutoDestroyObject>().Initialize(3.0f);
            effect.GetComponent<AutoDestroyObject>().mDele = new AutoDestroyObject.destroyEvent(OnPlayEffectEnd);
            Common.AddChildToGameObject((CastEffect.transform.parent).gameObject, effect);
            effect.transform.localPosition = effectPos;
            effect.SetActive(true);
        }
    }

    public void PlayCastSound()
    {
        SoundManager.instance.PlaySE("Sound/SE/UISE_HeCheng");
    }

    /// <summary>
    /// Redraws from mItem, which may have been replaced by SetData while the effect was playing.
    /// </summary>
    private void OnPlayEffectEnd(System.Object arg)
    {
        isPlayingEffect = false;
        Refresh();
    }
}
