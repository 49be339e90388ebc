/*
 * Lists chest previews for the layers named in config entry 100, in that list's order. Each layer
 * that is found in the stage table and has at least one drop gets a pooled row, which its
 * SetUIData fills. Leftover pooled rows are deactivated, the grid is laid out, and the vertical
 * scroll bar is set to 0.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 预览宝箱界面类
/// </summary>
public class QHUI_MysteriousCavePreviewBox : UIBase
{
    public UILabel title;
    /// <summary>
    /// 装预览物品的grid列表
    /// </summary>
    public QH_Grid grid;

    public UIScrollView view;

    /// <summary>
    /// 预览物品的Obj
    /// </summary>
    public GameObject itemObj;

    public override void OnStart()
    {
        title.text = LanguageManager.GetValue("MysteryCave.ChestPreview");
        InitUIData();
    }

    /// <summary>
    /// 初始化界面数据
    /// </summary>
    public void InitUIData()
    {
        List<int> previewLayerlList = ConfigLoaderUtils.Parse<List<int>, int>(TableManager.Instance.TableMysteryCavernConfig, 100);
        // Existing children are reused before any new row is made from itemObj.
        List<GameObject> canUseList = Common.GetCanUseItemList(grid.gameObject);
        for (int i = 0; i < previewLayerlList.Count; i++)
        {
            int layer = previewLayerlList[i];
            if (!TableManager.Instance.TableMysteryCavernStage.Contains(layer))
            {
                // Missing layers and layers without drops are skipped, so the list can hold fewer
                // rows than config entries.
                continue;
            }
            QH_Data_MysteryCavernStage tableData_Stage = TableManager.Instance.TableMysteryCavernStage.GetElement(layer);
            if (tableData_Stage.DropItem.Count == 0) continue;

            //从可以重用的Item列表中取出对象
            QHUI_MysteriousCavePreviewBox_Item previewItem =
                Common.GetNewItemObj<QHUI_MysteriousCavePreviewBox_Item>(canUseList, grid.gameObject, itemObj);
            // Rows are named by layer, for example 0025, rather than by their position in the
            // list.
            previewItem.gameObject.name = string.Format("{0:D4}", layer);

            previewItem.SetUIData(layer, tableData_Stage.DropItem);
        }
        Common.UnActiveUnuseItem(canUseList);
        grid.SetPosition();

        // Runs after SetPosition, so the reset applies to the new layout.
        view.verticalScrollBar.value = 0;
    }

    void OnCloseBtnClick()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.MysteriousCavePreviewBox);
    }
}
