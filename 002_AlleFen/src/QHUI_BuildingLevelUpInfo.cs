using UnityEngine;

/// <summary>
/// Level-up panel of a building window: the level now and the level an upgrade leads to.
/// </summary>
public class QHUI_BuildingLevelUpInfo : UIBase
{
    public UILabel labelLeftValue;
    public UILabel labelRightValue;

    protected SData_Building sData;

    public void SetData(SData_Building data)
    {
        sData = data;
        int level = data == null ? 0 : data.level;
        labelLeftValue.text = "Lv." + level.ToString();
        labelRightValue.text = "Lv." + (level + 1).ToString();
    }
}
