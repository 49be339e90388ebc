/*
 * Shows the storehouse window: name, level, description, the money and wood storage caps, and a
 * building picture that depends on level. SetData stores the table row and server record, passes
 * the record to the level-up info child, picks and sizes the picture, then calls Refresh. An
 * SM_BUILDINGS message repeats those steps with the record reread from buildingList. The level-up
 * button opens the upgrade panel with the same data.
 */
using UnityEngine;

/// <summary>
/// 我的仓库
/// </summary>
public class QHUI_CityBuildingStoreHouse : UIBase {

    public UILabel labelName;                   // 名字
    public UILabel labelDescripe;               // 描述
    public UISprite spriteBuildingIcon;         // 建筑图片
    public UILabel labelMaxStore1;              // 库存1
    public UILabel labelMaxStore2;              // 库存2
    public UILabel labelMoneyValue;             // 金钱数量
    public UILabel labelWoodValue;              // 木头数量
    public UILabel labelBuildLevel;             // 建筑等级
    public GameObject levelUpInfo;              // 等级升级信息1
    
    private QH_Data_Building tableData;        // 表格数据
    private SData_Building sData;              // 服务端数据

    public override void OnStart()
    {
        if (!isUIInitialized)
        {
            labelMaxStore1.text = LanguageManager.GetValue("Building.StoreHouse_UpgradeDesc_Money");
            labelMaxStore2.text = LanguageManager.GetValue("Building.StoreHouse_UpgradeDesc_Wood");
        }
        base.OnStart();
    }

    public override void OnEnable()
    {
        GGameMsgProcess.Instance.AddMsgNotify((ushort)GMessageDefine.MsgTypeGameServer.SM_BUILDINGS, OnReceiveBuildinginfo);
        base.OnEnable();
    }

    public override void OnDisable()
    {
        GGameMsgProcess.Instance.DeleteMsgNotify((ushort)GMessageDefine.MsgTypeGameServer.SM_BUILDINGS, OnReceiveBuildinginfo);
        base.OnDisable();
    }

    public override void Refresh()
    {
        labelName.text = LanguageManager.GetValue(tableData.Name);
        labelBuildLevel.text = " Lv." + sData.level.ToString();
        labelDescripe.text = LanguageManager.GetValue(tableData.Description);
        // The caps come from the shared storehouse data, not from this window's table row.
        labelMoneyValue.text = DataManager.Instance.data_buildingStoreHouse.maxMoneyNum.ToString();
        labelWoodValue.text = DataManager.Instance.data_buildingStoreHouse.maxWoodNum.ToString();
    }

    public void SetData(QH_Data_Building data, SData_Building smdata)
    {
        levelUpInfo.GetComponent<QHUI_BuildingLevelUpInfo>().SetData(smdata);
        tableData = data;
        sData = smdata;
        string iconName = string.Empty;
        // BuildingPicture entries are level:sprite strings in ascending level order. The last
        // entry whose level is at or below the building's level wins, and the name stays empty if
        // none does. With 1:a, 5:b, 10:c and level 7, b is chosen.
        for (int i = 0; i < tableData.BuildingPicture.Count; ++i)
        {
            string[] spData = tableData.BuildingPicture[i].Split(':');
            int level = int.Parse(spData[0]);
            if (level > smdata.level)
            {
                break;
            }
            iconName = spData[1];
        }
        spriteBuildingIcon.spriteName = iconName;
        UISpriteData spriteData = spriteBuildingIcon.atlas.GetSprite(spriteBuildingIcon.spriteName);
        // The longer side of the sprite is set to 377 and the other side is scaled to keep the
        // aspect ratio, rounded down. A 500 × 250 sprite becomes 377 × 188.
        if (spriteData.width > spriteData.height)
        {
            spriteBuildingIcon.width = 377;
            spriteBuildingIcon.height = Mathf.FloorToInt(spriteData.height * (377f / spriteData.width));
        }
        else
        {
            spriteBuildingIcon.height = 377;
            spriteBuildingIcon.width = Mathf.FloorToInt(spriteData.width * (377f / spriteData.height));
        }
        Refresh();
    }

    /// <summary>
    /// 点击关闭按钮
    /// </summary>
    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.BUILDSTOREHOUSE);
    }

    /// <summary>
    /// 点击升级按钮
    /// </summary>
    public void OnClickLevelUp()
    {
        // The upgrade panel gets this window's row and record, plus BUILDSTOREHOUSE as the window
        // it came from. Nothing is passed if the window does not open or returns no script.
        if (UIManager.Instance.OpenUIWindow(UITYPE.BUILDINGLEVELUP))
        {
            QHUI_CityBuildingLevelUp script
                = UIManager.Instance.GetWindowScript<QHUI_CityBuildingLevelUp>(UITYPE.BUILDINGLEVELUP);
            if (script != null)
            {
                script.SetData(tableData, sData, UITYPE.BUILDSTOREHOUSE);
            }
        }
    }
    
    /// <summary>
    /// 刷新建筑信息
    /// </summary>
    /// <param name="msg"></param>
    private void OnReceiveBuildinginfo(GTCPMessage msg)
    {
        // Rereads the record by id and repeats SetData's steps with it. The table row is kept as
        // it was.
        sData = DataManager.Instance.data_buildings.buildingList[this.sData.id];
        levelUpInfo.GetComponent<QHUI_BuildingLevelUpInfo>().SetData(sData);
        string iconName = string.Empty;
        for (int i = 0; i < tableData.BuildingPicture.Count; ++i)
        {
            string[] spData = tableData.BuildingPicture[i].Split(':');
            int level = int.Parse(spData[0]);
            if (level > sData.level)
            {
                break;
            }
            iconName = spData[1];
        }
        spriteBuildingIcon.spriteName = iconName;
        UISpriteData spriteData = spriteBuildingIcon.atlas.GetSprite(spriteBuildingIcon.spriteName);
        if (spriteData.width > spriteData.height)
        {
            spriteBuildingIcon.width = 377;
            spriteBuildingIcon.height = Mathf.FloorToInt(spriteData.height * (377f / spriteData.width));
        }
        else
        {
            spriteBuildingIcon.height = 377;
            spriteBuildingIcon.width = Mathf.FloorToInt(spriteData.width * (377f / spriteData.height));
        }
        Refresh();
    }
}
