/*
 * Keeps a row of player resource counters in step with DataManager's player resources. Each
 * resource type is mapped to a label, and the label's parent object holds the row and its
 * QHUI_CityMain_NormalResource component. The first SetData call runs Initialize, which builds the
 * map and pushes current counts into every row. SetData then shows only the rows whose types are
 * in the given list and calls mGrid.SetPosition. While the panel is enabled, message 171 with an
 * update action pushes fresh counts again, taken from DataManager rather than from the message.
 */
using System;
using UnityEngine;

public class QHUI_ResourceList : UIBase
{
    public QH_Grid mGrid;
    public UILabel labelMoney;
    public UILabel labelVipMoney;
    public UILabel labelExploit;
    public UILabel labelStamina;
    public UILabel labelPvpPoint;
    public UILabel labelTrailMoney;
    public UILabel labelCountryBattle;
    public UILabel labelContribute;
    public UILabel labelJiangHun;
    public UILabel labelPostPoint;
    public UILabel labelSoule;

    /// <summary>
    /// Set inside Initialize; SetData checks it so the map is filled and the first values are
    /// pushed only on the first SetData call.
    /// </summary>
    protected bool isInitialize;

    /// <summary>
    /// Resource type to label lookup, filled by Initialize; SetData toggles the label's parent
    /// object to show or hide that type's row.
    /// </summary>
    protected AlleFen.QHDictionaryEx<RESOURCE_TYPE, UILabel> resourceList = new AlleFen.QHDictionaryEx<RESOURCE_TYPE, UILabel>();

    public override void OnEnable()
    {
        // The handler is only registered while the object is enabled, so a disabled panel gets no
        // resource updates.
        GGameMsgProcess.Instance.AddMsgNotify(171, this.OnReceivePlayerResource);
    }

    public override void OnDisable()
    {
        // Must pass the same method that OnEnable registered, or the notification stays attached
        // after the panel is disabled.
        GGameMsgProcess.Instance.DeleteMsgNotify(171, this.OnReceivePlayerResource);
    }

    private void Update()
    {
    }

    public void SetData(AlleFen.QHList<RESOURCE_TYPE> list)
    {
        if (isInitialize == false)
        {
            Initialize();
        }

        // The stamina text is written before the null-list check, so it refreshes even when
        // SetData gets null.
        labelStamina.text = DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.STAMINA).ToString();

        // A null list skips the grid activation and the row toggling, so every row keeps its
        // earlier visibility.
        if (list == null)
        {
            return;
        }

        mGrid.gameObject.SetActive(true);

        // Walks the map's keys rather than the list, so a type in the list with no registered
        // label is ignored. Example: a list of {MONEY, STAMINA} turns those two rows on and the
        // other nine rows off.
        for (int i = 0; i < resourceList.keyList.Count; i++)
        {
            RESOURCE_TYPE type = resourceList.keyList[i];
            if (list.Contains(type))
            {
                // A key whose label is null is skipped rather than dereferenced.
                if (null != resourceList[type])
                {
                    resourceList[type].transform.parent.gameObject.SetActive(true);
                }
            }
            else
            {
                if (null != resourceList[type])
                {
                    resourceList[type].transform.parent.gameObject.SetActive(false);
                }
            }
        }

        // Called after all rows have been toggled, so it sees the final set of visible rows.
        mGrid.SetPosition();
    }

    /// <summary>
    /// Registers all eleven resource types, then seeds each row with its current count and passes
    /// true as the second argument to SetData.
    /// </summary>
    public void Initialize()
    {
        resourceList.Add(RESOURCE_TYPE.MONEY, labelMoney);
        resourceList.Add(RESOURCE_TYPE.VIPMONEY, labelVipMoney);
        resourceList.Add(RESOURCE_TYPE.STAMINA, labelStamina);
        resourceList.Add(RESOURCE_TYPE.EXPLOIT, labelExploit);
        resourceList.Add(RESOURCE_TYPE.PVPPOINT, labelPvpPoint);
        resourceList.Add(RESOURCE_TYPE.TRIALPOINT, labelTrailMoney);
        resourceList.Add(RESOURCE_TYPE.COUNTRYBATTLE, labelCountryBattle);
        resourceList.Add(RESOURCE_TYPE.LEAGUECONTRIBUTE, labelContribute);
        resourceList.Add(RESOURCE_TYPE.POSTPOINT, labelPostPoint);
        resourceList.Add(RESOURCE_TYPE.JIANGHUN_POINT, labelJiangHun);
        resourceList.Add(RESOURCE_TYPE.MAGIC_STONE, labelSoule);


        // Hides the object two levels above the money label, which is separate from the row that
        // SetData toggles through the label's parent.
        this.labelMoney.transform.parent.parent.gameObject.SetActive(false);

        // The flag is set before the rows are seeded, so it is already true while the seeding
        // calls below run.
        isInitialize = true;

        // Each row's value is pushed through the QHUI_CityMain_NormalResource component on the
        // label's parent, not written to the label text.
        if (labelMoney != null)
        {
            labelMoney.transform.parent.GetComponent<QHUI_CityMain_NormalResource>().SetData(DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.MONEY), true);
        }
        if (labelVipMoney != null)
        {
            labelVipMoney.transform.parent.GetComponent<QHUI_CityMain_NormalResource>().SetData(DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.VIPMONEY), true);
        }
        if (labelStamina != null)
        {
            labelStamina.transform.parent.GetComponent<QHUI_CityMain_NormalResource>().SetData(DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.STAMINA), true);
        }
        if (labelExploit != null)
        {
            labelExploit.transform.parent.GetComponent<QHUI_CityMain_NormalResource>().SetData(DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.EXPLOIT), true);
        }

        if (labelTrailMoney != null)
        {
            labelTrailMoney.transform.parent.GetComponent<QHUI_CityMain_NormalResource>().SetData(DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.TRIALPOINT), true);
        }

        if (labelCountryBattle != null)
        {
            labelCountryBattle.transform.parent.GetComponent<QHUI_CityMain_NormalResource>().SetData(DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.COUNTRYBATTLE), true);
        }

        if (labelContribute != null)
        {
            labelContribute.transform.parent.GetComponent<QHUI_CityMain_NormalResource>().SetData(DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.LEAGUECONTRIBUTE), true);
        }
        if (labelPvpPoint != null)
        {
            labelPvpPoint.transform.parent.GetComponent<QHUI_CityMain_NormalResource>().SetData(DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.PVPPOINT), true);
        }
        if (labelPostPoint != null)
        {
            labelPostPoint.transform.parent.GetComponent<QHUI_CityMain_NormalResource>().SetData(DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.POSTPOINT), true);
        }
        if (labelJiangHun != null)
        {
            labelJiangHun.transform.parent.GetComponent<QHUI_CityMain_NormalResource>().SetData(DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.JIANGHUN_POINT), true);
        }
        if (labelSoule != null)
        {
            labelSoule.transform.parent.GetComponent<QHUI_CityMain_NormalResource>().SetData(DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.MAGIC_STONE), true);
        }
    }

    /// <summary>
    /// Refreshes every row from DataManager's stored counts when a resource update arrives; the
    /// message itself only selects the action.
    /// </summary>
    public void OnReceivePlayerResource(GTCPMessage message)
    {
        // Returns early when this component's gameObject compares equal to null, so no rows are
        // touched.
        if (this.gameObject == null)
        {
            return;
        }

        soldaNia.mProject.gameServer.protos.NSMResourcePoint resource = message as soldaNia.mProject.gameServer.protos.NSMResourcePoint;
        // Only SM_ACTION_UPDATE triggers a refresh; any other action leaves every row unchanged.
        if (resource.msg.action == soldaNia.mProject.gameServer.protos.Sm_ResourcePoint.Action.SM_ACTION_UPDATE)
        {
            // These calls pass false as the second argument, whereas Initialize passes true for
            // the same rows.
            if (labelMoney != null) labelMoney.transform.parent.GetComponent<QHUI_CityMain_NormalResource>().SetData(DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.MONEY), false);
            if (labelVipMoney != null) labelVipMoney.transform.parent.GetComponent<QHUI_CityMain_NormalResource>().SetData(DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.VIPMONEY), false);
            if (labelStamina != null) labelStamina.transform.parent.GetComponent<QHUI_CityMain_NormalResource>().SetData(DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.STAMINA), false);
            if (labelExploit != null) labelExploit.transform.parent.GetComponent<QHUI_CityMain_NormalResource>().SetData(DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.EXPLOIT), false);

            if (labelTrailMoney != null) labelTrailMoney.transform.parent.GetComponent<QHUI_CityMain_NormalResource>().SetData(DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.TRIALPOINT), false);
            if (labelCountryBattle != null) labelCountryBattle.transform.parent.GetComponent<QHUI_CityMain_NormalResource>().SetData(DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.COUNTRYBATTLE), false);
            if (labelContribute != null) labelContribute.transform.parent.GetComponent<QHUI_CityMain_NormalResource>().SetData(DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.LEAGUECONTRIBUTE), false);
            // The PvP row passes true here, unlike every other row in this handler.
            if (labelPvpPoint != null) labelPvpPoint.transform.parent.GetComponent<QHUI_CityMain_NormalResource>().SetData(DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.PVPPOINT), true);
            if (labelPostPoint != null) labelPostPoint.transform.parent.GetComponent<QHUI_CityMain_NormalResource>().SetData(DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.POSTPOINT), false);
            if (labelJiangHun != null) labelJiangHun.transform.parent.GetComponent<QHUI_CityMain_NormalResource>().SetData(DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.JIANGHUN_POINT), false);
            if (labelSoule != null) labelSoule.transform.parent.GetComponent<QHUI_CityMain_NormalResource>().SetData(DataManager.Instance.data_playerResource.GetResourceNum(RESOURCE_TYPE.MAGIC_STONE), false);
        }
        
    }
}
