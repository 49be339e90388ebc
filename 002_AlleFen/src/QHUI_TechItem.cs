/*
 * Shows one guild technology entry and handles its upgrade click. SetData reads the player's guild
 * position, the guild level, the current tech levels and the build points from DataManager. From
 * these it sets the level text, the effect description, the cost and its color, and whether the
 * upgrade button looks active and shows its red dot. OnClickUpGradeTech repeats the level-cap and
 * cost checks against the stored mData before sending the upgrade request, and pushes a prompt
 * instead when a check fails. SetData must run before any click, because the click reads mData.
 */
using UnityEngine;

/// <summary>
///  公会科技项
/// </summary>
public class QHUI_TechItem : UIBase
{
    public UILabel labelName;

    /// <summary>
    /// 等级
    /// </summary>
    public UILabel labelLevel;

    /// <summary>
    /// 科技图标
    /// </summary>
    public UISprite spriteIcon;

    /// <summary>
    /// 描述
    /// </summary>
    public UILabel labelDesc;

    /// <summary>
    /// 消耗建设度
    /// </summary>
    public UILabel labelCost;

    /// <summary>
    /// 暂无科技升级权限
    /// </summary>
    public UILabel labelNoJurisdiction;

    /// <summary>
    /// 科技升级按键
    /// </summary>
    public GameObject buttonUpGrade;

    /// <summary>
    /// 科技升级按键上的小红点提示
    /// </summary>
    public GameObject canLevelUpPoint;

    /// <summary>
    /// Color of the cost label when the guild's build points fall short; colorYes is used when they
    /// are enough.
    /// </summary>
    public Color colorNo;

    public Color colorYes;

    /// <summary>
    /// The tech row stored by SetData and read again by OnClickUpGradeTech.
    /// </summary>
    private QH_Data_ConsortiaTechnology mData;

    /// <summary>
    ///  当前等级
    /// </summary>
    protected int currentLevel = 0;

    /// <summary>
    /// 最大等级
    /// </summary>
    protected int maxLevel = 0;

    /// <summary>
    /// 升级科技花费的建设度
    /// </summary>
    protected int cost = 0;

    public override void OnStart()
    {
    }

    void OnEnable()
    {
    }

    /// <summary>
    /// 更新数据
    /// </summary>
    public void SetData(QH_Data_ConsortiaTechnology data)
    {
        // The authority row is looked up by the player's guild position. An UpgradeTech of 0 means
        // no upgrade right, so the notice shows and the button hides.
        QH_Data_ConsortiaAuthority authorityData = TableManager.Instance.TableConsortiaAuthority.GetElement((int)DataManager.Instance.data_League.myLeague.positon);

        //没有升级权限，显示xxx，有则隐藏
        if (authorityData.UpgradeTech == 0)
        {
            labelNoJurisdiction.gameObject.SetActive(true);
            buttonUpGrade.SetActive(false);
        }
        else
        {
            labelNoJurisdiction.gameObject.SetActive(false);
            buttonUpGrade.SetActive(true);
        }

        labelNoJurisdiction.text = LanguageManager.GetValue("ConsortiaTechnology_RaiseLvError_3");


        mData = data;

        bool canUpGradeTeach = true;

        // The level is kept in this local, not in the protected field of the same name. A tech id
        // missing from techList counts as level 0.
        int currentLevel = 0;
        int totalLevel = DataManager.Instance.data_League.myLeague.leagueLevel;
        if (DataManager.Instance.data_League.myLeague.techList.ContainsKey(data.Id))
        {
            currentLevel = DataManager.Instance.data_League.myLeague.techList[data.Id];
        }

        // The cap comes from TechLevelLimit at index guild level - 1, clamped to the last entry.
        // With limits [3,5,8], guild level 2 gives a cap of 5 and guild level 6 gives 8.
        if (totalLevel > data.TechLevelLimit.Count)
        {
            maxLevel = data.TechLevelLimit[data.TechLevelLimit.Count - 1];
        }
        else
        {
            maxLevel = data.TechLevelLimit[totalLevel - 1];
        }
        if (currentLevel >= maxLevel)
        {
            canUpGradeTeach = false;
        }

        labelLevel.text = LanguageManager.GetValue("ConsortiaTechnology_TechnologyLv") + currentLevel + "/" + maxLevel;

        // Value[k-1] is the effect at level k; valueBegin is the current effect and valueEnd the
        // next. With Value [10,20,30]: level 0 gives 0 and 10, level 1 gives 10 and 20, and level
        // 3 (equal to the count) gives 30 and 30.
        int valueBegin = 0;
        if (currentLevel > 0)
        {
            valueBegin = data.Value[currentLevel - 1];
        }

        int valueEnd = 0;
        if (currentLevel == data.Value.Count)
        {
            valueEnd = valueBegin;
        }
        else
        {
            valueEnd = data.Value[currentLevel];
        }
        string desc = LanguageManager.GetValue(data.Desc);
        // The description is set only when the text contains a {0} placeholder. Otherwise an error
        // is logged and the label keeps its earlier text.
        if (desc.Contains("{0}"))
        {
            labelDesc.text = string.Format(LanguageManager.GetValue(data.Desc), valueBegin, valueEnd);
        }
        else
        {
            LogManager.Instance.LogError("呵呵 策划童鞋 填错表了 Language ID = {0}", data.Desc);
        }

        // The next level's cost is NeedBuild[currentLevel], clamped to the last entry once the
        // level reaches the end of the list.
        if (currentLevel >= data.NeedBuild.Count)
        {
            cost = data.NeedBuild[data.NeedBuild.Count - 1];
        }
        else
        {
            cost = data.NeedBuild[currentLevel];
        }

        if (cost > DataManager.Instance.data_League.myLeague.buildPoint)
        {
            canUpGradeTeach = false;
            labelCost.text = LanguageManager.GetValue("Consortia.Txt_BuildPoint_1") + cost;
            labelCost.color = colorNo;
        }
        else
        {
            labelCost.text = LanguageManager.GetValue("Consortia.Txt_BuildPoint_1") + cost;
            labelCost.color = colorYes;
        }


        labelName.text = LanguageManager.GetValue(data.NameKey);
        spriteIcon.spriteName = data.Icon;


        // The red dot and active sprite need both a level under the cap and enough build points.
        // The authority check above only controls the button's visibility.
        if (canUpGradeTeach)
        {
            canLevelUpPoint.SetActive(true);
            buttonUpGrade.GetComponent<UISprite>().spriteName = "com_BT_01_Up";
        }
        else
        {
            canLevelUpPoint.SetActive(false);
            buttonUpGrade.GetComponent<UISprite>().spriteName = "com_BT_01_Disable";
        }
    }

    public void OnClickUpGradeTech()
    {
        int currentLevel = 0;
        int totalLevel = DataManager.Instance.data_League.myLeague.leagueLevel;
        if (DataManager.Instance.data_League.myLeague.techList.ContainsKey(mData.Id))
        {
            currentLevel = DataManager.Instance.data_League.myLeague.techList[mData.Id];
        }

        if (totalLevel > mData.TechLevelLimit.Count)
        {
            maxLevel = mData.TechLevelLimit[mData.TechLevelLimit.Count - 1];
        }
        else
        {
            maxLevel = mData.TechLevelLimit[totalLevel - 1];
        }
        if (currentLevel >= maxLevel)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("ConsortiaTechnology_RaiseLvError_2"));

            return;
        }

        // Cost of the next level, checked against the current build points. The request below is
        // sent only after the cap check and this check both pass.
        int cost = mData.NeedBuild[currentLevel];
        if (cost > DataManager.Instance.data_League.myLeague.buildPoint)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("ConsortiaTechnology_RaiseLvError_1"));

            return;
        }

        GGameMsgProcess.Instance.RequestUpGradeTech(mData.Id);
    }
}
