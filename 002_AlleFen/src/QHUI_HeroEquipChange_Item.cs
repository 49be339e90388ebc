/*
 * Fills one row of the equipment change list for a single item: icon, name, level, quality, up to
 * two base attributes with wash bonuses, one artifact bonus and who wears the item. SetData stores
 * the item and whether it is the slot's current item, binds the given click delegate with the item
 * as its first argument, and styles the button as unload or wear. It then calls Refresh, which
 * rebuilds every label from the item and hides the lines the item has no data for.
 */
using UnityEngine;
using AlleFen;

public class QHUI_HeroEquipChange_Item : UIBase
{
    public GameObject UI_Item;
    public UILabel labelItemName;
    public UILabel labelItemState;
    public UILabel labelAttr0;
    public UILabel labelAttr1;
    public UILabel labelAttr2;
    public UILabel labelChange;
    public UIButton buttonChange;
    public UILabel labelItemLevel;
    public UILabel labelStarLevel;
    public UILabel labelStar;
    public UISprite spriteQuality;
    public UILabel labelQuality;
    public UISprite spriteBack;
    /// <summary>
    /// True for the row that shows the slot's current item; it picks the unload button and the
    /// current state text.
    /// </summary>
    public bool isCurrentChangeEquip;

    /// <summary>
    /// Colors for the artifact line. The disabled color replaces the value and owner colors when
    /// the bonus is not active.
    /// </summary>
    public Color artifactAttrNameColor;
    public Color artifactAttrValueColor;
    public Color artifactOwnerColor;
    public Color artifactDisabledColor;

    protected SpecialItem mItem;

    public override void OnStart()
    {
        if (!isUIInitialized)
        {
            labelStar.text = LanguageManager.GetValue("Common.Item_Star");
        }

        base.OnStart();
    }

    public void SetData(SpecialItem item, bool isCurrentEquip, EventDelegate buttonDele)
    {	
        mItem = item;

        isCurrentChangeEquip = isCurrentEquip;
        
        // The delegate needs at least one parameter, as OnClickChange has; this row's item becomes
        // its argument.
        buttonDele.parameters[0] = new EventDelegate.Parameter(item);
        // Rows are reused, so old handlers are cleared to keep a click from firing earlier
        // delegates too.
        buttonChange.onClick.Clear();
        buttonChange.onClick.Add(buttonDele);

        if (isCurrentChangeEquip)
        {
            buttonChange.normalSprite = "com_BT_05_Up";
            buttonChange.gameObject.GetComponent<UISprite>().spriteName = "com_BT_05_Up";
            labelChange.text = LanguageManager.GetValue("Hero.EquipReplace_Button_Unload");
        }
        else
        {
            buttonChange.normalSprite = "com_BT_01_Up";
            buttonChange.gameObject.GetComponent<UISprite>().spriteName = "com_BT_01_Up";
            labelChange.text = LanguageManager.GetValue("Hero.EquipReplace_Button_Wear");
        }

        Refresh();
    }

    public override void Refresh()
    {
        UI_Item.GetComponent<QHUI_Item>().SetData(mItem, ItemUI_Type.Type_Simple);

        labelItemName.text = LanguageManager.GetValue(mItem.Name);

        labelItemLevel.text = "Lv."+mItem.GetItemLevel().ToString();
        // The star line appears only for items from the antique table.
        if (mItem.mTableType == ITEM_TABLE_TYPE.ANTIQUE)
        {
            labelStar.transform.parent.gameObject.SetActive(true);
            labelStarLevel.text = mItem.GetStarLevel().ToString();
        }
        else
        {
            labelStar.transform.parent.gameObject.SetActive(false);
        }

        spriteQuality.spriteName = GameCommon.GetEquipQualityFlagSprite(mItem.Quality);
        labelQuality.text = mItem.Quality.ToString();

        
        // attr0 holds base attributes after reinforcement, attr1 wash bonuses keyed by attribute
        // id, attr2 artifact bonuses. Int2.field1 is the attribute id.
        QHList<Int2> attr0 = mItem.GetItemBaseAttrAfterReinforce();
        QHDictionary<int, int> attr1 = mItem.GetWashAttr();
        QHList<Int2> attr2 = mItem.GetItemArtifactReinforce();

        if (attr0.Count > 0)
        {
            labelAttr0.transform.parent.gameObject.SetActive(true);
            // The value sits in a pale yellow color tag closed by [-]. A wash bonus on the same
            // attribute id follows in green; e.g. a wash entry of 20 for that id appends +20.
            labelAttr0.text = GameCommon.GetAttrName(attr0[0].field1) + ":" + Common.ColorToUITextString(new Color32(255, 255, 204, 255)) + GameCommon.GetAttrValueStr(attr0[0]) + "[-]";
            if (attr1.ContainsKey(attr0[0].field1))
            {
                labelAttr0.text += Common.ColorToUITextString(Color.green) + "+" + attr1[attr0[0].field1].ToString();
            }
        }
        else
        {
            labelAttr0.transform.parent.gameObject.SetActive(false);
        }

        // Only the first two base attributes are shown.
        if (attr0.Count > 1)
        {
            labelAttr1.transform.parent.gameObject.SetActive(true);
            labelAttr1.text = GameCommon.GetAttrName(attr0[1].field1) + ":" + Common.ColorToUITextString(new Color32(255, 255, 204, 255)) + GameCommon.GetAttrValueStr(attr0[1]) + "[-]";
            if (attr1.ContainsKey(attr0[1].field1))
            {
                labelAttr1.text += Common.ColorToUITextString(Color.green) + "+" + attr1[attr0[1].field1].ToString();
            }
        }
        else
        {
            labelAttr1.transform.parent.gameObject.SetActive(false);
        }

        int heroId = GameCommon.GetEquipHeroId(mItem);
        // Only the first artifact bonus is shown.
        if (attr2.Count > 0)
        {
            labelAttr2.transform.parent.gameObject.SetActive(true);
            // The bonus counts as active when the artifact's hero is the hero now wearing the
            // item; otherwise the value and owner use the disabled color. The format gets six
            // arguments: name color, attribute name, value color, value, owner color, owner name.
            if (mItem.artifact_hero == heroId)
            {
                labelAttr2.text = string.Format(LanguageManager.GetValue("Item.Antique"),
                    Common.ColorToUITextString(artifactAttrNameColor),
                    GameCommon.GetAttrName(attr2[0].field1),
                    Common.ColorToUITextString(artifactAttrValueColor),
                    GameCommon.GetAttrValueStr(attr2[0]),
                    Common.ColorToUITextString(artifactOwnerColor),
                    LanguageManager.GetValue(TableManager.Instance.TableHeroBase.GetElement(mItem.artifact_hero).NameKey));
            }
            else
            {
                labelAttr2.text = string.Format(LanguageManager.GetValue("Item.Antique"),
                    Common.ColorToUITextString(artifactAttrNameColor),
                    GameCommon.GetAttrName(attr2[0].field1),
                    Common.ColorToUITextString(artifactDisabledColor),
                    GameCommon.GetAttrValueStr(attr2[0]),
                    Common.ColorToUITextString(artifactDisabledColor),
                    LanguageManager.GetValue(TableManager.Instance.TableHeroBase.GetElement(mItem.artifact_hero).NameKey));
            }
        }
        else
        {
            labelAttr2.transform.parent.gameObject.SetActive(false);
        }

        // Three cases: the slot's current item shows the first state text; an item no hero wears
        // (heroId -1) shows no text; an item worn by a hero shows that hero's name on a different
        // background.
        if (isCurrentChangeEquip)
        {
            labelItemState.gameObject.SetActive(true);
            labelItemState.text = LanguageManager.GetValue("Hero.EquipReplace_State_Desc1");

            spriteBack.spriteName = "com_BK_06_Samll";
        }
        else
        {
            if (heroId == -1)
            {
                labelItemState.gameObject.SetActive(false);

                spriteBack.spriteName = "com_BK_06_Samll";
            }
            else
            {
                labelItemState.gameObject.SetActive(true);
                QH_Data_HeroBase heroData = TableManager.Instance.TableHeroBase.GetElement(heroId);
                labelItemState.text = LanguageManager.GetValue("Hero.EquipReplace_State_Desc2") + LanguageManager.GetValue(heroData.NameKey);
                
                spriteBack.spriteName = "com_BK_05_Samll";
            }
        }  
    }

    /// <summary>
    /// Opens the item info window without an effect and, only if it opens, passes this row's item
    /// to it.
    /// </summary>
    void OnClickDetail()
    {
        if (UIManager.Instance.OpenUIWindow(UITYPE.ITEMINFO, SHOW_EFFECT.NONE))
        {
            QHUI_ItemInfo itemInfo = UIManager.Instance.GetWindowScript<QHUI_ItemInfo>(UITYPE.ITEMINFO);
            if (itemInfo != null)
            {
                itemInfo.SetData(mItem);
            }
        }
    }
}
