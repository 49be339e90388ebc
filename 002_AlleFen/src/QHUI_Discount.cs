/*
 * Opens the discount window and fills its QHUI_Activity_Templete2 template with group 3000 when it
 * starts.
 */
using UnityEngine;
using soldaNia.mProject.gameServer.protos;

public class QHUI_Discount :UIBase
{  
    public GameObject templet;
    public UILabel labelTitle;

    SData_Activities data_Activities;



    public override void OnEnable()
    {
        base.OnEnable();
    }
    public override void OnDisable()
    {
        base.OnDisable();
    }


    public override void OnStart()
    {
        SetData();

    }
    public void SetData()
    {
        data_Activities = DataManager.Instance.data_Activities;
        // Group 3000 only picks the remaining-time text. The template lists every discount offer.
        templet.GetComponent<QHUI_Activity_Templete2>().SetUIData(3000);
    }

    public void OnCloseThis()
    {
        // Closing goes through UIManager with the Discount window type.
        UIManager.Instance.CloseUIWindow(UITYPE.Discount);
    }
}
