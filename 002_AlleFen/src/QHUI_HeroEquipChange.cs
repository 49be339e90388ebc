/*
 * Lists the gear a hero can put into one equipment slot, with the slot's current item first, and
 * sends an equip or unequip request when a row's button is clicked. SetData stores the current
 * item, the slot type and the hero, rebuilds the list through Refresh and scrolls back to the top.
 * Refresh reuses a pool of row objects by index, clones a template only when the pool runs short
 * and hides the rows it does not need. Each row gets its own EventDelegate to OnClickChange that
 * carries its item, so a click reports which item was chosen; the window then closes.
 */
using UnityEngine;
using AlleFen;

public class QHUI_HeroEquipChange : UIBase
{
    public UILabel labelWindowName;
    public UILabel labelNoEquip;
    public UIButton buttonClose;
    
    public GameObject equipItemCopy;
    public GameObject antiqueItemCopy;
    public GameObject equipItemContainer;

    protected int equipType;
    protected SpecialItem currentItem;
    protected SData_Hero sHeroData;

    /// <summary>
    /// Pool of rows. The row at index i always sits at the i-th position, so reused rows need no
    /// repositioning.
    /// </summary>
    protected QHList<QHUI_HeroEquipChange_Item> mItemList = new QHList<QHUI_HeroEquipChange_Item>();

    /// <summary>
    /// Row i goes to startPos minus itemDistance*i on y; e.g. row 2 sits at 190.5 - 331 = -140.5.
    /// </summary>
    protected Vector3 startPos = new Vector3(0.0f, 190.5f, 0.0f);
    protected float itemDistance = 165.5f;

    public override void OnStart()
    {
        // The close handler and fixed texts are added only while isUIInitialized is false, so a
        // later start does not add a second close handler.
        if (!isUIInitialized)
        {
            EventDelegate dele = new EventDelegate(this, "OnClickClose");
            buttonClose.onClick.Add(dele);

            RefreshLabel();
        }

        base.OnStart();
    }

    public override void OnDisable()
    {
        base.OnDisable();
    }

    public void SetData(SpecialItem item, int type, SData_Hero heroData)
    {
        currentItem = item;
        equipType = type;

        sHeroData = heroData;
        Refresh();

        // Setting the scroll bar to 0 and applying it makes the rebuilt list start at the top.
        equipItemContainer.GetComponent<UIScrollView>().verticalScrollBar.value = 0;
        equipItemContainer.GetComponent<UIScrollView>().UpdatePosition();
    }
    void RefreshLabel()
    {
        labelWindowName.text = LanguageManager.GetValue("Hero.EquipReplace_Title");
        labelNoEquip.text = LanguageManager.GetValue("Hero.EquipReplace_NoEquip_Text");
    }

    public override void Refresh()
    {
        QHList<SpecialItem> equipList = DataManager.Instance.data_itemBag.GetSpecialItemByType(equipType);

        // This branch covers only a bag with no items of this type. A list that holds only skipped
        // items reaches the index check further down.
        if (currentItem == null && equipList.Count == 0)
        {
            labelNoEquip.gameObject.SetActive(true);
            for (int i = 0; i < mItemList.Count; i++)
            {
                mItemList[i].gameObject.SetActive(false);
            }
        }
        else
        {
            int index = 0;
            QHUI_HeroEquipChange_Item item = null;
            
            EventDelegate dele = new EventDelegate(this, "OnClickChange");
            if (currentItem != null)
            {
                if (mItemList.Count == 0)
                {
                    GameObject temp = InstantiateItemObject(equipItemContainer, currentItem);
                    temp.transform.localPosition = startPos;
                    item = temp.GetComponent<QHUI_HeroEquipChange_Item>();
                    mItemList.Add(item);
                }
                else
                {
                    item =  mItemList[0];
                    item.gameObject.SetActive(true);
                }
                item.SetData(currentItem, true, dele);
                
                ++index;
            }
           
            SpecialItem equip = null;
            // Items worn by no hero come first, then higher quality, then higher level; see
            // SortRule.
            equipList.Sort(SortRule);
            for (int i = 0; i < equipList.Count; i++)
            {
                equip = equipList[i];
                //圣物不能换装
                if (equip.mItemType == (int)ITEM_CLASS.ITEM_CLASS_HOLY_LIGHT)
                    continue;
                // The slot's current item already fills row 0 and is not listed twice.
                if (currentItem != null && currentItem.sId == equip.sId)
                    continue;

                if (index >= mItemList.Count)
                {
                    GameObject temp = InstantiateItemObject(equipItemContainer, equip);
                    temp.transform.localPosition = startPos - new Vector3(0.0f, itemDistance * index, 0.0f);
                    item = temp.GetComponent<QHUI_HeroEquipChange_Item>();
                    mItemList.Add(item);
                }
                else
                {
                    item = mItemList[index];
                    item.gameObject.SetActive(true);
                }

                // A new delegate per row is needed: the row writes its item into the delegate's
                // first parameter, so a shared delegate would make every button report the last
                // item.
                dele = new EventDelegate(this, "OnClickChange");
                item.SetData(equip, false, dele);
                
                ++index;
            }

            if (index == 0)
            {
                labelNoEquip.gameObject.SetActive(true);
            }
            else
            {
                labelNoEquip.gameObject.SetActive(false);
            }
            // Rows left over from a longer earlier list are hidden, not destroyed.
            for (int i = index; i < mItemList.Count; i++)
            {
                mItemList[i].gameObject.SetActive(false);
            }
        }
    }

    GameObject InstantiateItemObject(GameObject parent, SpecialItem item)
    {
        // A null item, or a missing equip template for a non-antique item, logs an error and
        // returns null.
        if (item == null)
        {
            LogManager.Instance.LogError("item is null.");
            return null;
        }

        GameObject temp;
        // Without an antique template, antiques use the equip template with the quality sprite
        // moved to (128, 8).
        if (antiqueItemCopy == null)
        {
            temp = Instantiate(equipItemCopy) as GameObject;

            if (item.equipType == (int)EquipType.EQUIP_TYPE_ANTIQUE)
            {
                temp.GetComponent<QHUI_HeroEquipChange_Item>().spriteQuality.transform.localPosition = new Vector3(128.0f, 8.0f, 0);
            }
        }
        else
        {
            if (item.equipType == (int)EquipType.EQUIP_TYPE_ANTIQUE)
            {
                temp = Instantiate(antiqueItemCopy) as GameObject;
            }
            else
            {
                if (equipItemCopy == null)
                {
                    LogManager.Instance.LogError("equipItemCopy is null.");
                    return null;
                }

                temp = Instantiate(equipItemCopy) as GameObject;
            }
        }
        
        // The clone goes under the parent only when one is given.
        if (parent)
        {
            Common.AddChildToGameObject(parent, temp);
        }

        return temp;
    }

	/// <summary>
	/// Comparison for List.Sort. An item no hero wears (GetEquipHeroId gives -1) comes before a
	/// worn one, then higher quality and then higher level come first. E.g. two free items with
	/// quality 4 and 3 give 3 - 4 = -1, so the quality 4 item sorts first.
	/// </summary>
	public int SortRule(SpecialItem a,SpecialItem b)
	{
        int aIsEquiping = GameCommon.GetEquipHeroId(a);
        int bIsEquiping = GameCommon.GetEquipHeroId(b);

        if (aIsEquiping == -1 && bIsEquiping != -1)
        {
            return -1;
        }
        if (aIsEquiping != -1 && bIsEquiping == -1)
        {
            return 1;
        }
        if (a.Quality != b.Quality)
            return b.Quality - a.Quality;
        
        return b.GetItemLevel() - a.GetItemLevel();
	}

    /// <summary>
    /// Called through a row's EventDelegate with that row's item. Clicking the slot's current item
    /// unequips the slot by its type. Any other item is equipped by its sId and its own equip type.
    /// The window closes right after the request is sent.
    /// </summary>
    public void OnClickChange(SpecialItem item)
    {
        // While the new player guide is open, the click also sends the guide trigger for this
        // step.
        if (NewPlayerGuideManager.Instance.isGuideOpen == true)
        {
            NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnTrigerNerPlayerEvent, PlayerGuideType.HeroEquipItem);
        }
        //如果是装备在身上的装备，则为卸下
        if (currentItem != null && currentItem.sId == item.sId)
            GGameMsgProcess.Instance.RequestUnEquipItem(sHeroData.tableID, equipType);
        else
            GGameMsgProcess.Instance.RequestEquipItem(sHeroData.tableID, item.sId, item.equipType);
        UIManager.Instance.CloseUIWindow(UITYPE.HEROEQUIPCHANGE);
    }

    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.HEROEQUIPCHANGE);
    }
}
