/*
 * Shows the rewards of a trial tower layer. SetUIData lists its reward items with the highest id
 * first, and clicking an item opens a tip for it. When the bag has room, the OK button asks the
 * server for the layer's reward. Closing the window runs callback.
 */
#region

using System;
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;
using AlleFen;
using UnityEngine;

#endregion

public class QHUI_TrialTower_Reward : UIBase
{
    public UILabel titleTextLabel;
    public UILabel btnTextLabel;

    public QH_Grid grid;
    public GameObject ui_ItemObj;

    private Sm_TrialTower_LayerInfo layerInfo;

    /// <summary>
    /// Set by whoever opens this window; OnClickCloseBtn calls it with no null check.
    /// </summary>
    public EventDelegate.Callback callback;

    #region UIBase callback

    public override void OnStart()
    {
        if (!isUIInitialized)
        {
            titleTextLabel.text = LanguageManager.GetValue("Tower_FloorReward");
            btnTextLabel.text = LanguageManager.GetValue("Consortia.Button_Receive");
        }

        base.OnStart();
    }

	#endregion

	public void SetUIData(Sm_TrialTower_LayerInfo layerInfo)
	{
		this.layerInfo = layerInfo;

		Common.ClearChild(grid.gameObject);

		// Sorting a copy leaves the layer's own reward list in its order.
		List<Sm_TrialTower_Item> rewardList = new List<Sm_TrialTower_Item>(layerInfo.details.rewards);
		rewardList.Sort(compareRule);

		for (int i = 0; i < rewardList.Count; i++) 
		{
            Sm_TrialTower_Item reward = rewardList[i];

			ItemBase item = new ItemBase(reward.id);
            // size carries the reward count into the item view.
            item.size = reward.count;

			GameObject obj = (GameObject)Instantiate(ui_ItemObj);
            obj.name = i.ToString();

			QHUI_Item qhUIItem = obj.GetComponent<QHUI_Item>();
			qhUIItem.SetData(item);
			// A click sends OpenTips with the item's own GameObject, from which the tip reads the
			// item, position and size.
			qhUIItem.SetEvent(gameObject, "OpenTips", obj.gameObject);
			Common.AddChildToGameObject (grid.gameObject, obj);
		}
		
		grid.SetPosition();
	}

    #region UI button lis
    private void OpenTips(GameObject obj)
    {
        ItemBase item = obj.GetComponent<QHUI_Item>().mItem;
        Common.StartCoroutine(GameCommon.PushTips(item, obj.transform.position, obj.GetComponent<UIWidget>().localSize));
    }

    /// <summary>
    /// Orders by id from high to low: with a.id 3 and b.id 7 it returns 4, so 7 comes first.
    /// </summary>
    private int compareRule(Sm_TrialTower_Item a, Sm_TrialTower_Item b)
    {
        return b.id - a.id;
    }

    #endregion

    #region 回调方法

    public void OnClickOkBtn()
    {
        // Without bag room nothing is requested.
        if (GameCommon.IsItemBagCellEnough())
        {
            QHUICtr_TrialTower.Instance.RequestGetReward(layerInfo.layerNum);
        }
    }

    public void OnClickCloseBtn()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.TRIALTOWER_REWARD);

        callback();
    }

    #endregion
}
