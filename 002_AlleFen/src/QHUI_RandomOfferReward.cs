/*
 * Result window for a random-mission reward. SetUIData rebuilds the grid with one item widget for
 * each reward in the message, and tapping an item opens its tip. Both buttons close the window.
 */
using UnityEngine;
using soldaNia.mProject.gameServer.protos;

public class QHUI_RandomOfferReward : UIBase {

    // 标题
    public UILabel titleTextLabel;
    // 奖励文本
    public UILabel btnTextLabel;
    // 显示奖励
    public QH_Grid grid;
    public GameObject ui_ItemObj;

    /// <summary>
    /// Last message passed to SetUIData.
    /// </summary>
    Sm_Mission layerInfo = null;

    public EventDelegate.Callback callback = null;

    public override void OnStart()
    {
        if (!isUIInitialized)
        {
            titleTextLabel.text = LanguageManager.GetValue("RandomTasks.RewardTitle");
            btnTextLabel.text = LanguageManager.GetValue("Common.Button_OK");
        }

        base.OnStart();
    }

    public void SetUIData(Sm_Mission info)
    {
        layerInfo = info;
        //刷新奖励
        Common.ClearChild(grid.gameObject);

        Sm_Mission sData = info;
        for (int i = 0; i < sData.rewards.Count; i++)
        {
            ItemBase itemData = new ItemBase(sData.rewards[i].type);
            itemData.size = sData.rewards[i].count;

            GameObject ui_Item_temp = GameObject.Instantiate(ui_ItemObj) as GameObject;
            ui_Item_temp.name = "item0000";
            QHUI_Item uiSm = ui_Item_temp.GetComponent<QHUI_Item>();
            uiSm.SetData(itemData);

            // Each item routes its tap to OpenTips on this window and passes itself as the
            // argument.
            uiSm.SetEvent(gameObject, "OpenTips", ui_Item_temp.gameObject);
            Common.AddChildToGameObject(grid.gameObject, ui_Item_temp);
            
        }
        grid.SetPosition();
    }

    void OpenTips(GameObject obj)
    {
        ItemBase itemdata = obj.GetComponent<QHUI_Item>().mItem as ItemBase;

        Common.StartCoroutine(GameCommon.PushTips(itemdata, obj.transform.position, obj.GetComponent<UIWidget>().localSize));
    }

    /// <summary>
    /// Orders by descending id: a.id 3 and b.id 7 return 4, so a sorts after b.
    /// </summary>
    int compareRule(Sm_TrialTower_Item a, Sm_TrialTower_Item b)
    {
        // id越大，品质越小
        return b.id - a.id;
    }

    public void OnClickOkBtn() {
        UIManager.Instance.CloseUIWindow(UITYPE.MISSIONRANDOMREWARD);
    }

    public void OnClickCloseBtn() {
        UIManager.Instance.CloseUIWindow(UITYPE.MISSIONRANDOMREWARD);
    }
}
