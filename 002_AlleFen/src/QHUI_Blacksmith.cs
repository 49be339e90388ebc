/*
 * Blacksmith building window that lists three functions: forge, smelter and compose burner. Each
 * opens its own UI window, and the smelter is gated by building level. SetData stores the
 * building's server and table data, and Refresh writes the fixed localized labels; Refresh also
 * runs whenever an SM_BUILDINGS message arrives while the window is enabled. OnStart publishes the
 * window through the static instence field and shows a point when the bag can merge.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;

public class QHUI_Blacksmith : UIBase
{
    public UILabel labelWindowName;
    public UILabel labelBuildingLevel;
    /// <summary>
    /// Refresh indexes this array and labelFunDescList at 0 to 2 in forge, smelter, compose order,
    /// so each needs at least three labels.
    /// </summary>
    public UILabel[] labelFunNameList;
    public UILabel[] labelFunDescList;
    public GameObject levelUpInfo;
    public GameObject spritePoint;
    public SData_Building sData;
    public QH_Data_Building tableData;

    public static QHUI_Blacksmith instence;


    public override void OnStart()
    {
        // The merge point is set once, on start; Refresh does not update it.
        if (DataManager.Instance.data_itemBag.CanMerge())
            spritePoint.SetActive(true);
        else
            spritePoint.SetActive(false);
        instence = this;
    }

    public override void OnEnable()
    {
        GGameMsgProcess.Instance.AddMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_BUILDINGS, OnReceiveBuildinginfo);
        base.OnEnable();
    }

    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify((int)GMessageDefine.MsgTypeGameServer.SM_BUILDINGS, OnReceiveBuildinginfo);
        base.OnDisable();
    }

    public void SetData(SData_Building data, QH_Data_Building tdata)
    {
        sData = data;
        tableData = tdata;
        Refresh();
    }

    public override void Refresh()
    {
        labelWindowName.text = LanguageManager.GetValue("Building.Name_Blacksmith");
        labelBuildingLevel.text = string.Empty;

        labelFunNameList[0].text = LanguageManager.GetValue("Blacksmith.Forge_Name");
        labelFunDescList[0].text = LanguageManager.GetValue("Blacksmith.Forge_Desc");

        labelFunNameList[1].text = LanguageManager.GetValue("Blacksmith.Smelter_Name");
        labelFunDescList[1].text = LanguageManager.GetValue("Blacksmith.Smelter_Desc");

        labelFunNameList[2].text = LanguageManager.GetValue("Blacksmith.ComposeBurner_Name");
        labelFunDescList[2].text = LanguageManager.GetValue("Blacksmith.ComposeBurner_Desc");
    }

    public void OnClickForge()
    {
        UIManager.Instance.OpenUIWindow(UITYPE.BLACKSMITHBAG, SHOW_EFFECT.NONE);
    }

    public void OnClickFurnace()
    {
        // The smelter's opening level is config entry 50 parsed as an int and compared with the
        // level of building id 5. Below that level, a prompt formatted with the required level is
        // shown instead of the window.
        int openLevel = int.Parse(TableManager.Instance.TableItemBagConfig.GetElement(50).Config);
        int bid = DataManager.Instance.data_buildings.GetBuildingLevelById(5);
        if (bid < openLevel)
        {
            UIManager.Instance.PushPrompt(string.Format(LanguageManager.GetValue("Common.Smelter_NeedLv"), openLevel));
            return;
        }
        UIManager.Instance.OpenUIWindow(UITYPE.BLACKSMITHFURNACE, SHOW_EFFECT.NONE);
    }

    public void OnClickFragment()
    {
        UIManager.Instance.OpenUIWindow(UITYPE.FRAGMENTFORGE, SHOW_EFFECT.NONE);
    }

    public void OnClickClose()
    {
        OnTween1();
    }

    void OnTween1()
    {
        // CloseWindow is bound by its name as a string, so renaming it stops the window from
        // closing. The scale tween plays backwards, and the window closes when the tween finishes.
        EventDelegate del = new EventDelegate(this, "CloseWindow");
        TweenScale tween = transform.GetComponent<TweenScale>();
        tween.PlayReverse();
        tween.onFinished.Add(del);
    }

    void CloseWindow()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.BLACKSMITH);
    }


    /// <summary>
    /// Any building message triggers a full Refresh; the message contents are not read.
    /// </summary>
    private void OnReceiveBuildinginfo(GTCPMessage msg)
    {
        Refresh();
    }
}
