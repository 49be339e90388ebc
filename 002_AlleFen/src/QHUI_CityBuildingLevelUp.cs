/*
 * Shows the build or upgrade panel for one city building: its icon, name, level, the money and
 * VIP-money cost of the next step, or, while it is under construction, the remaining time and the
 * cost to clear it. SetData stores the server record and table row and calls Refresh. Refresh
 * chooses between the cost view and the construction view, and fills the current and next-level
 * figures for money-producing buildings. While enabled, the panel rereads the record on building
 * messages and reprices the costs on resource messages. Button handlers run their checks, then
 * send an upgrade request directly or send a complete or clear-cooldown request after a
 * confirmation window.
 */
using UnityEngine;
using soldaNia;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// 建筑等级说明界面
/// </summary>
public class QHUI_CityBuildingLevelUp : UIBase
{
    public UISprite resourceCostIcon;               // 资源图标
    public UISprite buildingIcon;                   // 建筑图片
    public UILabel resourceCostValue;               // 建造费用材料
    public UILabel goldCostValue;                   // 建造费用金币
    public UILabel buildingName;                    // 建筑名
    public UILabel labelLevel;                      // 建筑等级
    public UILabel labelComplete;                   // 立刻完成标题
    public UILabel labelBuild;                      // 建造标题
    public GameObject normalContainer;              // 建筑介绍
    public UILabel buildingDesc;                    // 建筑描述
    public GameObject levelUpInfo1;                 // 等级升级信息1

    public GameObject levelUpInfo2;                 // 等级升级信息2
    public GameObject buildContainer;               // 建筑容器
    public GameObject buildingContainer;            // 正在建设容器
    public UILabel labelLastTime;                   // 剩余时间
    public UILabel labelCompleteCost;               // 立刻完成花费
    public UILabel labelSpeedUp;                    // 加速标题

    /// <summary>
    /// sData is the server record and tableData the matching table row. Refresh and every click
    /// handler read both, so SetData must run before the panel can refresh or act on a click.
    /// </summary>
    protected SData_Building sData;                 // 服务端数据
    protected QH_Data_Building tableData;          // 表格数据
    protected UITYPE mLastUI;                      // 上级界面
    /// <summary>
    /// These cost fields cache what was last priced for the current level. OnClickBuild checks the
    /// player's stock against these cached values instead of rereading the table.
    /// </summary>
    protected int stoneCost;                        // 石票花费
    protected int woodCost;                         // 木材花费
    protected int moneyCost;                        // 金币花费
    protected int vipMoneyCost;                     // 点券花费

    /// <summary>
    /// Refresh turns isBeginTick on only when the building is under construction, and Update then
    /// refreshes the countdown once a second. tickTime collects frame time between those refreshes.
    /// </summary>
    protected bool isBeginTick = false;
    protected float tickTime = 0;

    public override void OnStart()
    {
        if (!isUIInitialized)
        {
            // The localised button captions are assigned only while isUIInitialized is false.
            labelComplete.text = LanguageManager.GetValue("Common.Button_InstantFinish");
            labelSpeedUp.text = LanguageManager.GetValue("Common.Building_CleanCd");
        }
        base.OnStart();
    }

    public override void OnEnable()
    {
        // Handlers are added here and removed with the same delegates in OnDisable, so server
        // updates reach the panel only while it is shown.
        GGameMsgProcess.Instance.AddMsgNotify((ushort)GMessageDefine.MsgTypeGameServer.SM_BUILDINGS, OnReceiveBuildinginfo);
        GGameMsgProcess.Instance.AddMsgNotify((ushort)GMessageDefine.MsgTypeGameServer.SM_RESOURCE_POINT, OnReceiveResourceInfo);
        base.OnEnable();
    }

    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify((ushort)GMessageDefine.MsgTypeGameServer.SM_BUILDINGS, OnReceiveBuildinginfo);
        GGameMsgProcess.Instance.DeleteMsgNotify((ushort)GMessageDefine.MsgTypeGameServer.SM_RESOURCE_POINT, OnReceiveResourceInfo);
        base.OnDisable();
    }

    void Update()
    {
        if (isBeginTick)
        {
            tickTime += Time.deltaTime;
            // Subtracting one second instead of resetting keeps the leftover fraction. If frames
            // add up to 1.03 s, 0.03 s carries into the next tick, so the refreshes do not drift
            // later.
            if (tickTime > 1)
            {
                tickTime -= 1;
                UpdateBuildingInfo();
            }
        }
    }

    /// <summary>
    /// 设置表格数据
    /// </summary>
    /// <param name="sData"></param>
    public void SetData(SData_Building sData, UITYPE type)
    {
        // The table row is looked up with the record's id, so the server id and the table id must
        // match.
        QH_Data_Building data = TableManager.Instance.TableBuilding.GetElement(sData.id);
        SetData(data, sData, type);
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="tData"></param>
    /// <param name="sData"></param>
    public void SetData(QH_Data_Building tData, SData_Building sData, UITYPE type)
    {
        // mLastUI records the window that opened this panel. The caption chosen below reads Build
        // for a level-0 record and Upgrade for any other.
        this.sData = sData;
        tableData = tData;
        mLastUI = type;

        buildingIcon.spriteName = tableData.BuildingIcon;
        if (sData.level == 0)
        {
            labelBuild.text = LanguageManager.GetValue("Common.Button_Build");
        }
        else
        {
            labelBuild.text = LanguageManager.GetValue("Common.Button_BuildingUpgrade");
        }
        Refresh();
    }

    public override void Refresh()
    {
        // level stays 0 when there is no record. It indexes the per-level cost lists, so entry N
        // is the cost shown for a building at level N.
        int level = 0;
        if (sData != null)
        {
            level = sData.level;
        }

        buildingName.text = LanguageManager.GetValue(tableData.Name);
        labelLevel.text = "Lv." + level.ToString();
        // Any status other than BUILDING shows the cost view and stops the countdown. BUILDING
        // shows the construction view instead.
        if (sData.status != Sm_Building.Status.BUILDING)
        {
            isBeginTick = false;
            buildingContainer.SetActive(false);
            buildContainer.SetActive(true);

            // 金币费用
            int moneyCost = 0;
            // A level past the end of Cost_Money leaves the money cost at 0. The resource icon and
            // value are then not updated or shown.
            if (level < tableData.Cost_Money.Count)
            {
                moneyCost = tableData.Cost_Money[level];
            }
            this.moneyCost = moneyCost;
            if (moneyCost > 0)
            {
                resourceCostIcon.spriteName = GameCommon.GetNoFormIconName((int)RESOURCE_TYPE.MONEY);
                if (moneyCost > DataManager.Instance.data_playerResource.GetResourceNum((int)RESOURCE_TYPE.MONEY))
                {
                    // The value turns red when the player holds less than the cost, by prefixing
                    // the colour code from Common.ColorToUITextString.
                    resourceCostValue.text = Common.ColorToUITextString(Color.red) + moneyCost;
                }
                else
                {
                    resourceCostValue.text = moneyCost.ToString();
                }
                resourceCostIcon.transform.parent.gameObject.SetActive(true);
            }

            // 特供钻石费用
            moneyCost = 0;
            // Unlike the money cost, a level past the end of Cost_VipMoney reuses the last entry.
            // With three entries and level 5, entry 2 is shown.
            if (level < tableData.Cost_VipMoney.Count)
            {
                moneyCost = tableData.Cost_VipMoney[level];
            }
            else
            {
                moneyCost = tableData.Cost_VipMoney[tableData.Cost_VipMoney.Count - 1];
            }
            this.vipMoneyCost = moneyCost;
            if (moneyCost > DataManager.Instance.data_playerResource.GetResourceNum((int)RESOURCE_TYPE.VIPMONEY))
            {
                goldCostValue.text = Common.ColorToUITextString(Color.red) + moneyCost;
            }
            else
            {
                goldCostValue.text = moneyCost.ToString();
            }
        }
        else
        {
            buildingContainer.SetActive(true);
            buildContainer.SetActive(false);
            // The countdown label is filled here so it is not blank for the first second, before
            // Update's tick takes over.
            UpdateBuildingInfo();
            isBeginTick = true;
        }

        // The main building shows only its description. Every other building gets its description
        // and, from level 1 on, the upgrade comparison below.
        if (tableData.Id == (int)BUILDING_TYPE.MAIN)
        {
            normalContainer.SetActive(true);
            buildingDesc.text = LanguageManager.GetValue(tableData.Description);
            levelUpInfo1.SetActive(false);
            levelUpInfo2.SetActive(false);
        }
        else
        {
            buildingDesc.text = LanguageManager.GetValue(tableData.Description);
            // A level-0 building returns here, leaving levelUpInfo1 and levelUpInfo2 in whatever
            // active state they already had.
            if (sData.level == 0)
            {
                return;
            }

            // Only buildings whose Type is RESOURCE_MONEY fill the two comparison rows, with the
            // current level on the left and the next level on the right.
            if (tableData.Type == (int)BUILDING_TYPE.RESOURCE_MONEY)     // 提供金币
            {
                levelUpInfo1.SetActive(true);
                levelUpInfo2.SetActive(true);

                #region 显示金币产出集散
                levelUpInfo1.transform.FindChild("LabelName").GetComponent<UILabel>().text
                    = LanguageManager.GetValue("Building.Residence_UpgradeDesc_ProduceSpeed");
                levelUpInfo2.transform.FindChild("LabelName").GetComponent<UILabel>().text
                    = LanguageManager.GetValue("Building.Residence_UpgradeDesc_Money");

                // The production row is looked up by the building's Type, not by its id.
                QH_Data_ResourceProduce resourceTableData 
                    = TableManager.Instance.TableResourceProduce.GetElement(tableData.Type);
                // Each lookup expects rows in ascending field1 order. It keeps the field2 of the
                // last row whose field1 is at or below the level, and stops at the first larger
                // one. With rows (1,10), (5,20), (10,30), level 6 and next level 7 both give 20,
                // and 30 appears once the level reaches 10. If no row qualifies in this first
                // lookup, 0 is shown.
                int _value = 0;
                // 产出速度
                for (int i = 0; i < resourceTableData.ProductionSpeed.Count; i++)
                {
                    if (resourceTableData.ProductionSpeed[i].field1 <= sData.level)
                    {
                        _value = resourceTableData.ProductionSpeed[i].field2;
                    }
                    else
                    {
                        break;
                    }
                }
                levelUpInfo1.transform.FindChild("LabelLeftValue").GetComponent<UILabel>().text = _value.ToString();
                // 产出速度下一级
                for (int i = 0; i < resourceTableData.ProductionSpeed.Count; i++)
                {
                    // This is the same stepped lookup for level + 1, giving the rate after the
                    // upgrade.
                    if (resourceTableData.ProductionSpeed[i].field1 <= sData.level + 1)
                    {
                        _value = resourceTableData.ProductionSpeed[i].field2;
                    }
                    else
                    {
                        break;
                    }
                }
                levelUpInfo1.transform.FindChild("LabelRightValue").GetComponent<UILabel>().text = _value.ToString();
                // 库存量
                for (int i = 0; i < resourceTableData.Maxstorage.Count; i++)
                {
                    // Maxstorage uses the same stepped lookup, for the storage cap at the current
                    // level and then the next.
                    if (resourceTableData.Maxstorage[i].field1 <= sData.level)
                    {
                        _value = resourceTableData.Maxstorage[i].field2;
                    }
                    else
                    {
                        break;
                    }
                }
                levelUpInfo2.transform.FindChild("LabelLeftValue").GetComponent<UILabel>().text = _value.ToString();
                // 库存量下一级
                for (int i = 0; i < resourceTableData.Maxstorage.Count; i++)
                {
                    if (resourceTableData.Maxstorage[i].field1 <= sData.level + 1)
                    {
                        _value = resourceTableData.Maxstorage[i].field2;
                    }
                    else
                    {
                        break;
                    }
                }
                levelUpInfo2.transform.FindChild("LabelRightValue").GetComponent<UILabel>().text = _value.ToString();
                #endregion
            }
        }
    }

    /// <summary>
    /// 刷新建筑信息
    /// </summary>
    private void UpdateBuildingInfo()
    {
        // 剩余建造时间
        int cdTime = sData.lastTime;
        // lastTime is split into hours, minutes and seconds. For example, 3725 gives 1, 2 and 5,
        // shown as 01:02:05. Hours are not wrapped, so 100 hours prints as 100.
        int hour = cdTime / 3600;
        int minute = (cdTime / 60) % 60;
        int second = cdTime % 60;

        labelLastTime.text = LanguageManager.GetValue("Common.Building_Construction")
            + string.Format("{0:d2}", hour) + ":" + string.Format("{0:d2}", minute) + ":" + string.Format("{0:d2}", second);

        // 加速费用
        Int2 data = TableManager.Instance.TableClearCdConfig.GetElement(1).Building_CostVIPMoney;
        // The clear cost is lastTime divided by field1 in whole units, plus one, times field2.
        // With field1 60 and field2 5, 125 s gives (2 + 1) × 5 = 15, and even 0 s costs 5.
        // OnClickSpeedUp uses the same formula.
        int needMoney = (cdTime / data.field1 + 1) * data.field2;
        labelCompleteCost.text = needMoney.ToString();
    }

    /// <summary>
    /// 提示建筑提示
    /// </summary>
    /// <param name="data"></param>
    /// <param name="worldPos"></param>
    /// <param name="size"></param>
    private void TipBuilding(QH_Data_Building data, Vector3 worldPos, Vector2 size)
    {
        Common.StartCoroutine(GameCommon.PushTips(LanguageManager.GetValue(data.Name),
            LanguageManager.GetValue(data.Description), worldPos, size));
    }

    /// <summary>
    /// Checks the clear cost against the player's VIP money. If it is short, the not-enough prompt
    /// shows; otherwise a confirmation opens whose button calls ConfirmSpeedUp.
    /// </summary>
    public void OnClickSpeedUp()
    {
        Int2 data = TableManager.Instance.TableClearCdConfig.GetElement(1).Building_CostVIPMoney;
        int needMoney = (sData.lastTime / data.field1 + 1) * data.field2;
        if (needMoney > DataManager.Instance.data_playerResource.GetResourceNum((int)RESOURCE_TYPE.VIPMONEY))
        {
            GameCommon.PushPromptResourceNotEnough((int)RESOURCE_TYPE.VIPMONEY);
        }
        else
        {
            OpenSecondConfirmSpeedUp(needMoney);
        }
    }

    /// <summary>
    /// 再次确认立刻完成
    /// </summary>
    /// <param name="value"></param>
    private void OpenSecondConfirmSpeedUp(int value)
    {
        // 消费类型
        SecondConfirmData.ButtonData confirmButton = new SecondConfirmData.ButtonData(
            RESOURCE_TYPE.VIPMONEY, string.Empty, value, ConfirmSpeedUp);
        // 打开二次确认界面
        SecondConfirmData security = new SecondConfirmData(LanguageManager.GetValue("Common.BagFull_Title"),
            string.Format(LanguageManager.GetValue("Common.Building_CleanCd_Txt"), value), new SecondConfirmData.ButtonData[] { confirmButton });
        UIManager.Instance.OpenSecondConfirmWindow(security);
    }

    /// <summary>
    /// 确认加速完成 发送消息包
    /// </summary>
    /// <param name="arg"></param>
    private void ConfirmSpeedUp(params object[] arg)
    {
        // The status is checked again at confirm time because a building message may have replaced
        // the record while the dialog was open. If it is no longer building, a prompt shows
        // instead of a request.
        if (sData.status != Sm_Building.Status.BUILDING)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.Building_CleanCd_Prompt"));
            return;
        }
        GGameMsgProcess.Instance.RequestClearBuildCd(sData.id);
    }

    /// <summary>
    /// 点击建造按钮
    /// </summary>
    public void OnClickBuild()
    {
        // The checks run in a fixed order: money, stone, max level, required player level, then
        // the prerequisite building. The first one that fails shows its prompt and returns.
        if (moneyCost > DataManager.Instance.data_playerResource.GetResourceNum((int)RESOURCE_TYPE.MONEY))
        {
            GameCommon.PushPromptResourceNotEnough((int)RESOURCE_TYPE.MONEY);
            return;
        }
        if (stoneCost > DataManager.Instance.data_playerResource.GetResourceNum((int)RESOURCE_TYPE.STONE))
        {
            GameCommon.PushPromptResourceNotEnough((int)RESOURCE_TYPE.STONE);
            return;
        }
        if (tableData.MaxLevel <= sData.level)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.Notice_UpgradeBuilding_Err03"));
            return;
        }
        // MinPlayerLevel is indexed by the building's current level, giving the player level
        // required at that level.
        if (tableData.MinPlayerLevel[sData.level] > DataManager.Instance.data_player.level)
        {
            UIManager.Instance.PushPrompt(string.Format(
                LanguageManager.GetValue("Common.Notice_UpgradeBuilding_Err01"),
                tableData.MinPlayerLevel[sData.level]));
            return;
        }
        // PreposedBuilding holds one (building id, required level) pair per level, and levels
        // beyond the list have none. For entry (7, 3), building 7 must already be at level 3 or
        // more.
        if (tableData.PreposedBuilding.Count > sData.level)
        {
            Int2 data = tableData.PreposedBuilding[sData.level];
            int needLevel = DataManager.Instance.data_buildings.GetBuildingLevelById(data.field1);
            if (needLevel < data.field2)
            {
                string name = TableManager.Instance.TableBuilding.GetElement(data.field1).Name;
                UIManager.Instance.PushPrompt(string.Format(
                    LanguageManager.GetValue("Common.Notice_UpgradeBuilding_Err02"),
                    LanguageManager.GetValue(name), data.field2));
                return;
            }
        }
        // The request is sent without waiting for a reply. A new building closes the panel at
        // once; an upgrade keeps it open, where a later SM_BUILDINGS message refreshes it.
        GGameMsgProcess.Instance.RequestUpGradeBuilding(sData.id);

        if (sData.level == 0)
        {
            // 如果是建造则关闭建筑介绍界面
            UIManager.Instance.CloseUIWindow(UITYPE.BUILDINGLEVELUP);
        }
    }

    /// <summary>
    /// 点击立刻完成按钮
    /// </summary>
    public void OnClickBuildComplete()
    {
        // Repeats the build checks except money and stone. Instant completion is priced at
        // Cost_VipMoney for the current level, and a confirmation window opens before
        // ConfirmBuildComplete sends the request.
        if (tableData.MaxLevel <= sData.level)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("Common.Notice_UpgradeBuilding_Err03"));
            return;
        }
        int value = tableData.Cost_VipMoney[sData.level];
        if (value > DataManager.Instance.data_playerResource.GetResourceNum((int)RESOURCE_TYPE.VIPMONEY))
        {
            GameCommon.PushPromptResourceNotEnough((int)RESOURCE_TYPE.VIPMONEY);
            return;
        }
        if (tableData.MinPlayerLevel[sData.level] > DataManager.Instance.data_player.level)
        {
            UIManager.Instance.PushPrompt(string.Format(
                LanguageManager.GetValue("Common.Notice_UpgradeBuilding_Err01"),
                tableData.MinPlayerLevel[sData.level]));
            return;
        }
        if (tableData.PreposedBuilding.Count > sData.level)
        {
            Int2 data = tableData.PreposedBuilding[sData.level];
            int needLevel = DataManager.Instance.data_buildings.GetBuildingLevelById(data.field1);
            if (needLevel < data.field2)
            {
                string name = TableManager.Instance.TableBuilding.GetElement(data.field1).Name;
                UIManager.Instance.PushPrompt(string.Format(
                    LanguageManager.GetValue("Common.Notice_UpgradeBuilding_Err02"),
                    LanguageManager.GetValue(name), data.field2));
                return;
            }
        }
        // 消费类型
        SecondConfirmData.ButtonData confirmButton = new SecondConfirmData.ButtonData(
            RESOURCE_TYPE.VIPMONEY, string.Empty, value, ConfirmBuildComplete);
        // 打开二次确认界面
        SecondConfirmData security = new SecondConfirmData(LanguageManager.GetValue("Common.InstantFinish_Title"),
            string.Format(LanguageManager.GetValue("Common.InstantFinish_Text"), value),
            new SecondConfirmData.ButtonData[] { confirmButton });
        UIManager.Instance.OpenSecondConfirmWindow(security);
    }

    /// <summary>
    /// 确认建造完成 发送消息包
    /// </summary>
    /// <param name="arg"></param>
    public void ConfirmBuildComplete(params object[] arg)
    {
        // As in OnClickBuild, a level-0 record closes the panel right after the request is sent.
        GGameMsgProcess.Instance.RequestCompleteBuilding(sData.id);
        if (sData.level == 0)
        {
            // 如果是建造则关闭建筑介绍界面
            UIManager.Instance.CloseUIWindow(UITYPE.BUILDINGLEVELUP);
        }
    }

    /// <summary>
    /// 点击关闭按钮
    /// </summary>
    public void OnClickCloseButton()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.BUILDINGLEVELUP);
    }

    /// <summary>
    /// 接收到资源信息
    /// </summary>
    /// <param name="msg"></param>
    public void OnReceiveResourceInfo(GTCPMessage msg)
    {
        // Returns when there is no record. Otherwise it reprices both costs the way Refresh does,
        // recolouring the values after the player's resources change, but leaves icons and
        // containers alone. Nothing changes while the building is under construction.
        int level = 0;
        if (sData != null)
        {
            level = sData.level;
        }
        else
        {
            return;
        }
        if (sData.status != Sm_Building.Status.BUILDING)
        {
            int moneyCost = 0;
            if (level < tableData.Cost_Money.Count)
            {
                moneyCost = tableData.Cost_Money[level];
            }
            this.moneyCost = moneyCost;
            if (moneyCost > 0)
            {
                if (moneyCost > DataManager.Instance.data_playerResource.GetResourceNum((int)RESOURCE_TYPE.MONEY))
                {
                    resourceCostValue.text = Common.ColorToUITextString(Color.red) + moneyCost;
                }
                else
                {
                    resourceCostValue.text = moneyCost.ToString();
                }
            }

            moneyCost = 0;
            if (level < tableData.Cost_VipMoney.Count)
            {
                moneyCost = tableData.Cost_VipMoney[level];
            }
            else
            {
                moneyCost = tableData.Cost_VipMoney[tableData.Cost_VipMoney.Count - 1];
            }
            this.vipMoneyCost = moneyCost;
            if (moneyCost > DataManager.Instance.data_playerResource.GetResourceNum((int)RESOURCE_TYPE.VIPMONEY))
            {
                goldCostValue.text = Common.ColorToUITextString(Color.red) + moneyCost;
            }
            else
            {
                goldCostValue.text = moneyCost.ToString();
            }
        }
    }

    /// <summary>
    /// 接收到建筑消息
    /// </summary>
    /// <param name="msg"></param>
    public void OnReceiveBuildinginfo(GTCPMessage msg)
    {
        // The record is replaced with the current entry in buildingList for the same id, so later
        // reads see the new level and status. The table row and button caption are redone before
        // Refresh.
        sData = DataManager.Instance.data_buildings.buildingList[this.sData.id];
        tableData = TableManager.Instance.TableBuilding.GetElement(sData.id);
        if (sData.level == 0)
        {
            labelBuild.text = LanguageManager.GetValue("Common.Button_Build");
        }
        else
        {
            labelBuild.text = LanguageManager.GetValue("Common.Button_BuildingUpgrade");
        }
        Refresh();
    }

}
