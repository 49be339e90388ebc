/*
 * Drives the faction choice screen. OnStart fills the static texts and the silver reward amount
 * from a config table. SetData marks the recommended faction and preselects it, and the three
 * click handlers switch which story panel, join text and enlarged emblem are shown. The reward
 * panel is shown only while the selection equals the recommended faction. OnClickJoin builds a
 * random name from two table rows and sends the registration request with the current selection.
 */
using AlleFen;
using UnityEngine;

public class QHUI_SelectCountry : UIBase
{
    public UILabel[] labelGain;
    public UILabel[] labelRecommandCountry; //推荐阵营 名称
    public UILabel[] labelGainValue;    //奖励银子 数量

    public UILabel labelStoryShu;       //蜀国故事文字
    public UILabel labelStoryWei;       //魏国故事文字
    public UILabel labelStoryWu;        //吴国故事文字

    public GameObject GainOfShuContainer;   //蜀国推荐 容器
    public GameObject GainOfWeiContainer;   //魏国推荐 容器
    public GameObject GainOfWuContainer;    //吴国推荐 容器

    public GameObject currentGainContainer; //显示银子容器

    public UILabel labelJoin;

    protected CountryType recommandCountry;
    /// <summary>
    /// Lets the click handlers ignore a repeat click on the faction already selected.
    /// </summary>
    protected CountryType currentSelectCountry;

    public GameObject WuContainer;
    public GameObject ShuContainer;
    public GameObject WeiContainer;

    public override void OnStart()
    {
        // The reward amount is stored as text and parsed; a non-numeric value makes int.Parse
        // throw a FormatException.
        int gainValue = int.Parse(TableManager.Instance.TablePlayerInitConfig.GetElement(307).Config);
        for (int count = 0; count < labelGain.Length; ++count)
        {
            labelGain[count].text = LanguageManager.GetValue("CountryChoose.Gain");
        }
        for (int count = 0; count < labelGainValue.Length; ++count)
        {
            labelGainValue[count].text = gainValue.ToString();
        }
        for (int count = 0; count < labelRecommandCountry.Length; ++count)
        {
            labelRecommandCountry[count].text = LanguageManager.GetValue("CountryRecommend_Txt");
        }
        labelStoryShu.text = LanguageManager.GetValue("CountryChoose_Txt_Shu");
        labelStoryWei.text = LanguageManager.GetValue("CountryChoose_Txt_Wei");
        labelStoryWu.text = LanguageManager.GetValue("CountryChoose_Txt_Wu");
    }

    //传入推荐阵营
    public void SetData(CountryType type)
    {
        // Only the recommended faction's reward marker is switched on before it is preselected; a
        // value other than the three leaves nothing selected.
        recommandCountry = type;
        if (type == CountryType.WEI)
        {
            GainOfWeiContainer.SetActive(true);
            OnClickWei();
        }
        else if (type == CountryType.SHU)
        {
            GainOfShuContainer.SetActive(true);
            OnClickShu();
        }
        else if (type == CountryType.WU)
        {
            GainOfWuContainer.SetActive(true);
            OnClickWu();
        }
    }

    /// <summary>
    /// Selects Shu: shows the reward only if Shu is recommended, shows only Shu's story panel (the
    /// label's grandparent), sets the join text and scales Shu's emblem to 1.3 while resetting the
    /// other two. OnClickWei and OnClickWu do the same for their faction.
    /// </summary>
    public void OnClickShu()
    {
        if (currentSelectCountry == CountryType.SHU)
        {
            return;
        }
        currentSelectCountry = CountryType.SHU;
        if (recommandCountry == CountryType.SHU)    //如果是推荐阵营，就显示银子奖励
        {
            currentGainContainer.SetActive(true);
        }
        else
        {
            currentGainContainer.SetActive(false);
        }
        labelStoryShu.transform.parent.parent.gameObject.SetActive(true);
        labelStoryWei.transform.parent.parent.gameObject.SetActive(false);
        labelStoryWu.transform.parent.parent.gameObject.SetActive(false);

        labelJoin.text = LanguageManager.GetValue("CountryJoin_Shu");

        ShuContainer.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        WeiContainer.transform.localScale = Vector3.one;
        WuContainer.transform.localScale = Vector3.one;
    }
    /// <summary>
    /// Wei version of OnClickShu.
    /// </summary>
    public void OnClickWei()
    {
        if (currentSelectCountry == CountryType.WEI)
        {
            return;
        }
        currentSelectCountry = CountryType.WEI;
        if (recommandCountry == CountryType.WEI)    //如果是推荐阵营，就显示银子奖励
        {
            currentGainContainer.SetActive(true);
        }
        else
        {
            currentGainContainer.SetActive(false);
        }
        labelStoryShu.transform.parent.parent.gameObject.SetActive(false);
        labelStoryWei.transform.parent.parent.gameObject.SetActive(true);
        labelStoryWu.transform.parent.parent.gameObject.SetActive(false);

        labelJoin.text = LanguageManager.GetValue("CountryJoin_Wei");

        WeiContainer.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        ShuContainer.transform.localScale = Vector3.one;
        WuContainer.transform.localScale = Vector3.one;
    }
    /// <summary>
    /// Wu version of OnClickShu.
    /// </summary>
    public void OnClickWu()
    {
        if (currentSelectCountry == CountryType.WU)
        {
            return;
        }
        currentSelectCountry = CountryType.WU;
        if (recommandCountry == CountryType.WU)    //如果是推荐阵营，就显示银子奖励
        {
            currentGainContainer.SetActive(true);
        }
        else
        {
            currentGainContainer.SetActive(false);
        }
        labelStoryShu.transform.parent.parent.gameObject.SetActive(false);
        labelStoryWei.transform.parent.parent.gameObject.SetActive(false);
        labelStoryWu.transform.parent.parent.gameObject.SetActive(true);

        labelJoin.text = LanguageManager.GetValue("CountryJoin_Wu");

        WuContainer.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        WeiContainer.transform.localScale = Vector3.one;
        ShuContainer.transform.localScale = Vector3.one;
    }

    //点击加入阵营
    public void OnClickJoin()
    {
        // Records the join click event before building the request.
        YijieSdkPlugin.GetInstance().tdat_onCustEvent(YijieSdkPlugin.EVENT_CLICK_JOIN);
        QHDictionary<int, QH_Data_NameRandom> dataDic = TableManager.Instance.TableNameRandom.Datas();
        int nameCount = dataDic.Count;

        // Front and back name parts come from two independent random rows, which may be the same
        // row; Random.Range with int bounds excludes nameCount, so both indices fall inside
        // keyList.
        int firstNameIndex = UnityEngine.Random.Range(0, nameCount);
        int secondNameIndex = UnityEngine.Random.Range(0, nameCount);
        string playerName = string.Empty;
        playerName += dataDic[dataDic.keyList[firstNameIndex]].FrontName;
        playerName += dataDic[dataDic.keyList[secondNameIndex]].BackName;
        // Sex and style are fixed at 1 for every registration.
        int sex = 1;
        int style = 1;
        NetPromptManager.Instance.AddConnectingPrompt("SelectCountry");
        // The request carries the security code, the generated name, the branch, the visitor flag
        // and the faction currently selected.
        CenterServerMsgProcess.Instance.RequestRegister(CenterClient.Instance.securityCode, playerName, sex, style, PlatformTool.instance.GetBranch(), CenterClient.Instance.isVisitor, currentSelectCountry);
    }
}
