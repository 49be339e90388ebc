/*
 * Fills one chest row: a title with the layer number, then one pooled QHUI_Item per drop entry
 * with its count and its localized name. Clicks on an item come back to OpenTips, which shows the
 * item's tips at its position and size.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 预览宝箱界面格子物品类
/// </summary>
public class QHUI_MysteriousCavePreviewBox_Item : UIBase
{
    public UILabel topLabel;
    /// <summary>
    /// 装预览物品的grid列表
    /// </summary>
    public QH_Grid grid;

    /// <summary>
    /// 预览物品的Obj
    /// </summary>
    public GameObject uiItemObj;

    public void SetUIData(int layer, List<Int2> dropList)
    {
        topLabel.text = string.Format(LanguageManager.GetValue("MysteryCave.FloorChest"),layer);

        // Reuses this row's existing item children. The ones left over after the loop are
        // deactivated.
        List<GameObject> canUseList = Common.GetCanUseItemList<QHUI_Item>(grid.gameObject);
        for (int i = 0; i < dropList.Count; i++)
        {
            Int2 drop= dropList[i];

            //从可以重用的Item列表中取出对象
            QHUI_Item item = Common.GetNewItemObj<QHUI_Item>(canUseList, grid.gameObject, uiItemObj);
            // Every item in a row gets the layer as its name, for example 0005, so the names do
            // not tell the items apart.
            item.gameObject.name = string.Format("{0:D4}", layer);
            item.transform.localScale = Vector3.one * 0.8f;
            item.SetEvent(gameObject, "OpenTips", item.gameObject);
            // field1 is the item id and field2 is the amount.
            ItemBase data = new ItemBase(drop.field1);
            data.size = drop.field2;
            item.SetData(data);

            //设置物品名称
            UILabel nameLabel= item.transform.FindChild("NameLabel").GetComponent<UILabel>();
            nameLabel.text = LanguageManager.GetValue(data.Name);
        }
        Common.UnActiveUnuseItem(canUseList);
        grid.SetPosition();
    }

    /// <summary>
    /// 点击获取tips信息
    /// </summary>
    /// <param name="obj"></param>
    void OpenTips(GameObject obj)
    {
        ItemBase data = obj.GetComponent<QHUI_Item>().mItem;
        Common.StartCoroutine(GameCommon.PushTips(data, obj.transform.position, obj.GetComponent<UIWidget>().localSize));
    }
}
