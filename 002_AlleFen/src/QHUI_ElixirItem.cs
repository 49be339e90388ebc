/*
 * Shows one item with the count the player owns and lets the player spend it on the hero in the
 * hero info window by holding a button. Refresh draws the name, icon and count, and grays the icon
 * and turns off the button's collider when none are owned. The press callback only records whether
 * the button is held. Update reads that every frame, counts up while the button is held and
 * previews the remaining count, then sends one use request when it is released.
 */
using UnityEngine;
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;

public class QHUI_ElixirItem : UIBase
{
    public GameObject itemIconSprite;
    public GameObject itemSpriteFrame;
    public UILabel itemNameLabel;
    public UILabel itemNumberLabel;
    public UILabel labelDes;
    ItemBase mItem;
    public UIButton addAttributeButton;
    public GameObject normalItem;
    public GameObject normalItemGray;
    /// <summary>
    /// Set by OnPress; Update acts on it every frame.
    /// </summary>
    bool isPress;
    /// <summary>
    /// Amount counted during the current hold; 0 means nothing is pending. It only ever holds whole
    /// numbers.
    /// </summary>
    float addNumber;
    /// <summary>
    /// Time of the last frame the button was not held; each hold is measured from it.
    /// </summary>
    float time;
    void Start()
    {
        UIEventListener.Get(addAttributeButton.gameObject).onPress = OnPress;
        UIEventListener.Get(itemSpriteFrame).onClick = OnClick;
    }
    public void SetData(ItemBase _item)
    {
        mItem = _item;
        Refresh();
    }
    public override void Refresh()
    {
        itemNameLabel.text = LanguageManager.GetValue(mItem.Name);
        int rowNumber = DataManager.Instance.data_itemBag.GetNormalItemNum(mItem.tableId);
        labelDes.text = "当前拥有:";
        itemNumberLabel.text = rowNumber.ToString();
        itemNumberLabel.color = Color.green;
        // With none owned the collider is off, so a hold can never start and Update sends nothing.
        if (rowNumber == 0)
        {
            itemIconSprite.GetComponent<UISprite>().atlas = normalItemGray.GetComponent<UIAtlas>();
            addAttributeButton.GetComponent<BoxCollider>().enabled = false;
            addAttributeButton.GetComponent<UISprite>().spriteName = "com_BT_10_Disable";
            addAttributeButton.normalSprite = "com_BT_10_Disable";
            itemSpriteFrame.GetComponent<UISprite>().spriteName = GameCommon.GetQualitySprite(mItem.Quality);
            itemSpriteFrame.GetComponent<UISprite>().color = Color.gray;
        }
        else
        {
            itemIconSprite.GetComponent<UISprite>().atlas = normalItem.GetComponent<UIAtlas>();
            addAttributeButton.GetComponent<UISprite>().spriteName = "com_BT_10";
            addAttributeButton.normalSprite = "com_BT_10";
            addAttributeButton.GetComponent<BoxCollider>().enabled = true;
            itemSpriteFrame.GetComponent<UISprite>().spriteName = GameCommon.GetQualitySprite(mItem.Quality);
            itemSpriteFrame.GetComponent<UISprite>().color = Color.white;
        }
        itemIconSprite.GetComponent<UISprite>().spriteName = mItem.Icon;
    }
    void OnPress(GameObject _obj, bool _pre)
    {
        isPress = _pre;
    }
    void OnClick(GameObject obj)
    {
        string name = LanguageManager.GetValue(mItem.Name);
        string description = LanguageManager.GetValue(mItem.Descripe);
        // The tip is placed at the frame and sized from the UISprite on the frame's parent.
        StartCoroutine(GameCommon.PushTips(name, description, itemSpriteFrame.transform.position, itemSpriteFrame.transform.parent.GetComponent<UISprite>().localSize));
    }
    void Update()
    {
        if (mItem == null) return;
        if (isPress)
        {
            float tempTime = Time.realtimeSinceStartup - time;
            int rowNumber = DataManager.Instance.data_itemBag.GetNormalItemNum(mItem.tableId);
            // For the first half second the amount stays at 1; after that it grows by one per
            // frame, so the speed depends on frame rate.
            if (tempTime > 0.5f)
                addNumber += 1;
            else
                addNumber = 1;
            int abNum = Mathf.CeilToInt(addNumber);
            // Clamped to what is owned; e.g. with 5 owned and an amount of 9, 5 are used and the
            // label previews 0.
            if (abNum >= rowNumber)
                abNum = rowNumber;
            itemNumberLabel.text = (rowNumber - abNum).ToString();
        }
        else
        {
            // Only the first frame after release sends a request, because addNumber is reset to 0
            // below.
            if (addNumber != 0)
            {
                int abNum = Mathf.CeilToInt(addNumber);
                int rowNumber = DataManager.Instance.data_itemBag.GetNormalItemNum(mItem.tableId);
                if (abNum >= rowNumber)
                    abNum = rowNumber;
                List<Cm_ItemBundle> _items = new List<Cm_ItemBundle>();
                Cm_ItemBundle item = new Cm_ItemBundle();
                item.id = mItem.tableId;
                item.count = abNum;
                _items.Add(item);
                QHUI_HeroInfo heroInfo = UIManager.Instance.GetWindowScript<QHUI_HeroInfo>(UITYPE.HEROINFO);
                // If the hero info window is not found, no request is sent and the counted amount
                // is still discarded.
                if (heroInfo != null)
                    GGameMsgProcess.Instance.RequestUseDdn(heroInfo.tableData.Id, _items);
            }
            // Refreshed on every released frame, so a new hold is timed from when it began.
            time = Time.realtimeSinceStartup;
            addNumber = 0;
        }
    }
}
