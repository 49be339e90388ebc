/*
 * Shows one reward tier: MinRocketNum as its label and a grid of the items given at that tier.
 * UpdateItem clears the old item cells and builds new ones from the row, so one component can show
 * different rows as pages change. Each cell routes its click back to OpenTips to show that item's
 * tips.
 */
using UnityEngine;

/// <summary>
/// 国战-奖励-规则宝箱
/// </summary>
public class QHUI_LangYanItem : UIBase
{
    //积分数量
    public UILabel integralLabel;

    //道具ui
    public GameObject ui_item;

    //道具布局
    public UIGrid uigrid;

    /// <summary>
    /// 初始化数据
    /// </summary>
    public override void OnStart()
    {

    }

    /// <summary>
    /// 更新ui
    /// </summary>
    public void UpdateItem(QH_Data_KingdomsWarReward _data)
    {
        integralLabel.text = _data.MinRocketNum.ToString();

        //清除该物品其余子物体
        for (int i = 0; i < uigrid.transform.childCount; i++)
        {
            // Destroy takes effect at the end of the frame, so childCount stays fixed here and
            // every old cell is visited.
            GameObject obj = uigrid.transform.GetChild(i).gameObject;
            Destroy(obj);
        }

        //加载物品
        for (int i = 0; i < _data.ItemList.Count; i++)
        {
            GameObject obj = Instantiate(ui_item.gameObject) as GameObject;
            obj.transform.parent = uigrid.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            // field1 is used as the item id and field2 as the count shown on the cell.
            ItemBase item = new ItemBase(_data.ItemList[i].field1);
            QHUI_Item script = obj.GetComponent<QHUI_Item>();
            item.size = _data.ItemList[i].field2;
            script.SetData(item);
            // Gives the cell this object, the private method name OpenTips and the cell itself, so
            // a click can come back here by name.
            script.SetEvent(gameObject, "OpenTips", obj.gameObject);
        }

        uigrid.repositionNow = true;
        uigrid.Reposition();
    }

    void OpenTips(GameObject obj)
    {
        ItemBase item = obj.GetComponent<QHUI_Item>().mItem;
        Common.StartCoroutine(GameCommon.PushTips(item, obj.transform.position, obj.GetComponent<UIWidget>().localSize));
    }
}
