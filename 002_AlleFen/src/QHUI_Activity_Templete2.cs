/*
 * Shows the discount and limited-buy offers, one QHUI_Activity_Templete2_Item row each. The group
 * id passed to SetUIData only feeds the remaining-time text, and the rows always come from
 * DataManager's discount data. When the purchase event fires, ShowToaster shows the bought items
 * and rebuilds the list so the counts update.
 */
using System.Collections.Generic;
using UnityEngine;
using soldaNia.mProject.gameServer.protos;

public class QHUI_Activity_Templete2 : UIBase
{
    public UILabel flagLabel1;
    public UILabel timeLabel;
    public QH_Grid grid;
    public GameObject itemObj;
    public UIScrollView scrollView;
    public GameObject mToaster;
    public UILabel time;
    /// <summary>
    /// The offer list. InitUIData reads it again from DataManager on every build.
    /// </summary>
    SData_DiscountAndLimitBuy data;
    SData_ActivitiesGroup data_ActivitiesGroup;
    private int groupId;
    private float timer;
    private QH_Data_ActivityGroups tableActivityGroup;
    public override void OnStart()
    {
        flagLabel1.text = LanguageManager.GetValue("LimitDiscount.Time");
        scrollView.horizontalScrollBar.value = 0;
    }
    public void SetUIData(int id)
    {
        groupId = id;
        if (!DataManager.Instance.data_Activities.activitiesGroups.Contains(groupId)) return;

        data_ActivitiesGroup = DataManager.Instance.data_Activities.activitiesGroups[groupId];
        InitUIData();
    }
    void Updata()
    {
        if (Time.realtimeSinceStartup - timer >= 30)
        {
            timer = Time.realtimeSinceStartup;
            GetSpan();
        }
    }

    void GetSpan()
    {
        // Without a table row for the group, the time text is left unchanged.
        if (tableActivityGroup == null) return;
        System.DateTime dt0 = TimeUtils.GetServerDateTime();
        System.DateTime dt1 = TimeUtils.GetDateTime(data_ActivitiesGroup.remainTime.ToString());
        System.TimeSpan spanTime = dt1.Subtract(dt0);

        time.text = string.Format(LanguageManager.GetValue(tableActivityGroup.ActivityTime), GameCommon.GetActivityRemainTime((spanTime)));
    }
    /// <summary>
    /// 打開獲取數據，取出欄位嵌套到界面上
    /// </summary>
    public void InitUIData()
    {
        // A group missing from the table clears tableActivityGroup, and GetSpan then leaves the
        // time label as it is.
        if (DataManager.Instance.data_Activities.TableActivityGroups.ContainsKey(groupId))
        {
            tableActivityGroup = DataManager.Instance.data_Activities.TableActivityGroups[groupId];
        }
        else
        {
            tableActivityGroup = null;
        }
        // Stamps the build time so the 30 second time-text interval counts from here.
        timer = Time.realtimeSinceStartup;
        data = DataManager.Instance.data_DiscountAndLimitBuy;
        
        GetSpan();
        List<GameObject> canUseList = Common.GetCanUseItemList(grid.gameObject);
        // Every offer in the discount data gets a row, whatever groupId is.
        for (int i = 0; i < data.datas.keyList.Count; i++)
        {
            int key = data.datas.keyList[i];
            Sm_DiscountAndLimitBuy_OnePojo _data = data.datas[key];
            QHUI_Activity_Templete2_Item newItem = Common.GetNewItemObj<QHUI_Activity_Templete2_Item>
                    (canUseList, grid.gameObject, itemObj);
            // Rows are named by offer key, not by loop index, so key 12 gives "0012".
            newItem.gameObject.name = string.Format("{0:D4}", key);
            newItem.SetData(_data);
        }
        // Rows from an earlier build that got no offer this time are passed to UnActiveUnuseItem.
        Common.UnActiveUnuseItem(canUseList);
        grid.RePosition();
    }
    /// <summary>
    /// Runs on the purchase event. It shows data.items in green and then rebuilds the rows so the
    /// buy counts update.
    /// </summary>
    void ShowToaster()
    {
        QHUI_ToasterManager toaster = mToaster.GetComponent<QHUI_ToasterManager>();
        toaster.SetLabelColor(Color.green);
        toaster.AddGetItemToster(data.items);
        InitUIData();
    }

    public override void OnEnable()
    {
        // The handler is attached only while enabled. OnDisable removes the same delegate.
        EventManager.Instance.OnBuy_DiscountAndLimitBuy += ShowToaster;
    }
    public override void OnDisable()
    {
        EventManager.Instance.OnBuy_DiscountAndLimitBuy -= ShowToaster;
    }
}
