/*
 * Drives the server-area selection screen. SetData stores the account values and requests the
 * last-login list from LastAreaUrl. LastAreaResult parses that list through JsonToAreaBaseResult
 * into curArea, the recommended area and loginedAreaList, and RefreshCurAreaInfo then shows the
 * current area. The change button requests the full list from AreaUrl; JsonToAllArea turns its
 * digit string into allAreaList, and RefreshAllArea builds reusable group buttons of up to ten
 * areas whose clicks fill the area buttons. Choosing an area sets curArea and returns to the
 * current-area panel, and OnClickEnterGame hands uid, sessionId, isGuest and the area number on.
 * OnStart loads both base URLs into static fields, so it must run before either request is sent.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using JsonFx.Json;
using AlleFen;
using System.Text.RegularExpressions;
using System.Text;
public class QHUI_SelectArea : UIBase
{
    /// <summary>
    /// Deserialization target for the last-login response; login holds a '|'-separated list whose
    /// first two entries are "number-state" pairs and whose later entries are bare area numbers.
    /// </summary>
    public class AreaBaseResult
    {
        public bool _success = true;
        public long _timestamp = -1;
        public string login = string.Empty;
    }


    /// <summary>
    /// Deserialization target for the full-list response; ds holds one state digit per area, and
    /// max must equal its length or JsonToAllArea rejects it.
    /// </summary>
    public class AllArea
    {
        public bool _success = true;
        public long _timestamp = -1;
        public string ds = string.Empty;
        public int max = 1;
    }

    /// <summary>
    /// One area's number and state; the number is also the key in both dictionaries and the suffix
    /// of its language key in GetName.
    /// </summary>
    public class AreaInfo
    {
        public AreaState mState = AreaState.Maintain;
        public int mNumber = 1;

        public AreaInfo(int number, AreaState state)
        {
            mState = state;
            mNumber = number;
        }
        /// <summary>
        /// Leaves mState at its Maintain default, which is the case for bare-number entries in the
        /// login list.
        /// </summary>
        public AreaInfo(int number)
        {
            mNumber = number;
        }
        /// <summary>
        /// Casts the int without a range check, so a digit outside 0–5 yields an unnamed AreaState
        /// that RefreshCurAreaInfo's switch leaves without status text and SetRecommandArea sends
        /// to its last branch.
        /// </summary>
        public AreaInfo(int number, int state)
        {
            mNumber = number;
            mState = (AreaState)state;
        }

        public string GetName()
        {
            return LanguageManager.GetValue("Common.CBServerName_" + mNumber);
        }
    }

    /// <summary>
    /// Order matters: server digits are cast straight to these values, so 0 is Normal, 1 Maintain,
    /// 2 New, 3 Easy, 4 Hot and 5 Full.
    /// </summary>
    public enum AreaState
    {
        Normal,
        Maintain,
        New,
        Easy,
        Hot,
        Full,
    }

    /// <summary>
    /// Areas from the last-login list starting at its second entry, keyed by area number; a
    /// non-zero count makes RefreshAllArea add the extra recommended group button.
    /// </summary>
    protected QHDictionary<int, AreaInfo> loginedAreaList = new QHDictionary<int, AreaInfo>();
    /// <summary>
    /// Every area from the full list, keyed 1 to max; only JsonToAllArea fills it.
    /// </summary>
    protected QHDictionary<int, AreaInfo> allAreaList = new QHDictionary<int, AreaInfo>();
    protected string uid = string.Empty;
    protected string sessionId = string.Empty;
    protected bool isGuest;

    public UILabel labelEnterGame;  //按钮文字 "进入游戏"
    public UILabel labelChange;     //按钮文字 "换服"
    public UILabel labelAllArea;    //List<AreaInfo> 界面 大标题文字 "全部服务器"

    public UILabel labelCurrentArea;    //当前区服名称文字

    public GameObject curAreaContianer;     //当前区服界面 容器
    public GameObject allAreaContainer;     //全部区服界面 容器

    public GameObject copyAreaTenItem;      //分区十个一组区服按钮 拷贝
    public QH_Grid areaTenGrid;             //分区十个一组区服按钮 排列容器
    protected QHList<QHUI_AreaTenItem> areaTenList = new QHList<QHUI_AreaTenItem>();       //所有分区十个一组区服按钮 list

    public GameObject copyAreaItem;         //具体服务区按钮 拷贝
    public QH_Grid areaGrid;                //具体服务区按钮 排列容器
    protected QHList<QHUI_AreaItem> areaItemList = new QHList<QHUI_AreaItem>();            //所有具体服务区按钮 list

    public UILabel labelAreaListTitle;      //列表 标题文字

    public UILabel labelRecommandTitle;     //推荐区服标题  文字
    public UILabel labelRecommandName;      //推荐区服 名称
    public UILabel labelRecommandState;     //推荐区服 状态

    protected AreaInfo curArea;         //当前区服
    protected AreaInfo recommandArea;   //推荐区服

    protected bool isGetAllAreaInfo = false;

    protected AreaBaseResult mAreaBaseResult;
    protected AllArea mAllAreaResult;

    /// <summary>
    /// The request in flight; Update keeps the connecting prompt up while it is unfinished and sets
    /// it to null once done, and each new request overwrites it.
    /// </summary>
    public HttpRequestWithBody mRequest;

    public override void OnStart()
    {
        // The logo is hidden only when the child exists and the platform metadata value equals
        // "true".
        Transform logo = transform.FindChild("DL_Logo02_a");

        if (null != logo)
        {
            string hideString = RuntimePlugin.CallFunctionReturnString("readMetaData", new object[] { "com.qh.game.hidelogo" });
            if ("true".Equals(hideString))
            {
                logo.gameObject.SetActive(false);
            }
        }

        // Both base URLs go into static fields here, so SetData, ReGetLastLoginArea and the
        // all-area requests depend on OnStart having run; a missing setting gives an empty base.
        AreaUrl = RuntimeConfig.GetString(RuntimeConfig.GetAreaUrl, string.Empty);
        LastAreaUrl = RuntimeConfig.GetString(RuntimeConfig.GetLastAreaUrl, string.Empty);

        labelEnterGame.text = LanguageManager.GetValue("SDK.Button_Game");
        labelChange.text = LanguageManager.GetValue("SDK.Button_Loading");
        labelAllArea.text = LanguageManager.GetValue("SDK.Server_All");
        blackListDes.text = LanguageManager.GetValue("LoginErrorTip");
        blackTipLabel.text = LanguageManager.GetValue("Blacksmith.ConfirmDecompose_Title");
        confirmButton.transform.Find("Label").GetComponent<UILabel>().text = LanguageManager.GetValue("Hero.HeroSkill_Button_OK");
        blackListObject.SetActive(false);

        // Only one platform type keeps the return button; every other platform hides it.
        if ((int)PlatformTool.instance.GetPlatform() != (int)soldaNia.mProject.centerServer.protos.PlatformType.NOTEYUOU)
        {
            returnButton.SetActive(false);
        }
    }

    /// <summary>
    /// Runs every frame: while mRequest is pending the prompt stays, otherwise it is removed and
    /// the reference dropped, so a finished request is released on the next frame.
    /// </summary>
    public void Update()
    {
        if (mRequest != null && mRequest.isDone() == false)
        {
            NetPromptManager.Instance.AddConnectingPrompt("QHUI_QHSDK");
        }
        else
        {
            NetPromptManager.Instance.RemoveConnectingPrompt("QHUI_QHSDK");
            mRequest = null;
        }
    }
    public GameObject blackListObject;

    public UILabel blackTipLabel;
    public UILabel blackListDes;

    public GameObject confirmButton;
    public GameObject returnButton;

    /// <summary>
    /// Shows the blacklist panel whose texts OnStart filled; ReturnServerSelectionPanel hides it
    /// again.
    /// </summary>
    public void ShowBlackListPanel()
    {
        blackListObject.SetActive(true);
        return;
    }

    public void ReturnServerSelectionPanel()
    {
        blackListObject.SetActive(false);
        return;
    }

    #region 获取最近一次登录区服
    protected static string AreaUrl = string.Empty;
    protected static string LastAreaUrl = string.Empty;

    /// <summary>
    /// Callback for the last-login request. The dictionary is cleared before parsing so a retry
    /// starts empty; a transport failure and a parse failure both open the same dialog, whose
    /// button and close both call ReGetLastLoginArea.
    /// </summary>
    private void LastAreaResult(bool success, string jasonStr, string error)
    {
        NetPromptManager.Instance.RemoveConnectingPrompt("QHSDK.GetArea");
        if (success)
        {
            loginedAreaList.Clear();
            if (JsonToAreaBaseResult(jasonStr))
            {
                RefreshCurAreaInfo();
            }
            else
            {
                MessageBoxOne(LanguageManager.GetValue("Common.BagFull_Title"), LanguageManager.GetValue("SDK.Lose_Prompt"), LanguageManager.GetValue("SDK.Button_Lose"), ReGetLastLoginArea, ReGetLastLoginArea);
            }
        }
        else
        {
            MessageBoxOne(LanguageManager.GetValue("Common.BagFull_Title"), LanguageManager.GetValue("SDK.Lose_Prompt"), LanguageManager.GetValue("SDK.Button_Lose"), ReGetLastLoginArea, ReGetLastLoginArea);
        }
    }

    /// <summary>
    /// Resends the same request as SetData: the base URL plus a login-list path carrying uid and
    /// the platform as query parameters.
    /// </summary>
    private void ReGetLastLoginArea(params object[] arg)
    {
        mRequest = HttpRequestWithBody.StartRequest(HttpRequestWithBody.HTTPREQUEST_TYPE.GET, LastAreaUrl, LastAreaResult, "login-list?uid=" + uid.ToString() + "&platformType=" + PlatformTool.instance.GetPlatform().ToString());
        LogManager.Instance.Log("request lastArea URL:" + LastAreaUrl + "login-list?uid=" + uid.ToString() + "&platformType=" + PlatformTool.instance.GetPlatform().ToString());
        NetPromptManager.Instance.AddConnectingPrompt("QHSDK.GetArea");
    }
    /// <summary>
    /// Parses and applies the last-login JSON. Whitespace is stripped first, so "{ }" still counts
    /// as empty and returns false. Example: login "12-4|7-0|3|5" makes area 12 (Hot) current and
    /// recommended with the recommended title, then area 7 (Normal) is added to loginedAreaList and
    /// becomes current and recommended with the last-login title, then areas 3 and 5 are added with
    /// default state. A malformed entry logs and returns false, but entries before it have already
    /// been applied.
    /// </summary>
    public bool JsonToAreaBaseResult(string jsonstring)
    {
        mAreaBaseResult = null;
        jsonstring = Regex.Replace(jsonstring, @"\s+", string.Empty);
        if (string.IsNullOrEmpty(jsonstring) || jsonstring == "{}")
        {
            return false;
        }

        JsonReaderSettings settings = new JsonReaderSettings();
        settings.AllowNullValueTypes = true;
        settings.AllowUnquotedObjectKeys = false;

        JsonReader reader = new JsonReader(jsonstring, settings);

        mAreaBaseResult = (AreaBaseResult)reader.Deserialize(typeof(AreaBaseResult));
        if (mAreaBaseResult == null)
        {
            return false;
        }

        // An empty login splits into one empty entry, which fails the two-part check below and
        // returns false.
        string[] areaList = mAreaBaseResult.login.Split('|');
        for (int index = 0; index < areaList.Length; ++index)
        {
            int areaNumber = 0;
            int state = 0;
            if (index == 0)
            {
                string[] areaInfo = areaList[index].Split('-');
                if (areaInfo.Length < 2)
                {
                    LogManager.Instance.LogError("areainfo error" + jsonstring);
                    return false;
                }
                if (!int.TryParse(areaInfo[0], out areaNumber))
                {
                    LogManager.Instance.LogError("areainfo error" + jsonstring);
                    return false;
                }
                if (!int.TryParse(areaInfo[1], out state))
                {
                    LogManager.Instance.LogError("areainfo error" + jsonstring);
                    return false;
                }
                AreaInfo areaKey = new AreaInfo(areaNumber, state);
                curArea = areaKey;
                labelRecommandTitle.text = LanguageManager.GetValue("SDK.Server_Recommended");
                SetRecommandArea(areaKey);
            }
            else if (index == 1)
            {
                string[] areaInfo = areaList[index].Split('-');
                if (areaInfo.Length < 2)
                {
                    LogManager.Instance.LogError("areainfo error" + jsonstring);
                    return false;
                }
                if (!int.TryParse(areaInfo[0], out areaNumber))
                {
                    LogManager.Instance.LogError("areainfo error" + jsonstring);
                    return false;
                }
                if (!int.TryParse(areaInfo[1], out state))
                {
                    LogManager.Instance.LogError("areainfo error" + jsonstring);
                    return false;
                }
                AreaInfo areaKey = new AreaInfo(areaNumber, state);
                loginedAreaList.Add(areaNumber, areaKey);
                curArea = areaKey;
                labelRecommandTitle.text = LanguageManager.GetValue("SDK.Server_LastLoading");
                SetRecommandArea(areaKey);
            }
            else
            {
                // Entries after the second carry only a number, with no state part.
                if (!int.TryParse(areaList[index], out areaNumber))
                {
                    LogManager.Instance.LogError("areainfo error" + jsonstring);
                    return false;
                }
                AreaInfo areaKey = new AreaInfo(areaNumber);
                loginedAreaList.Add(areaNumber, areaKey);
            }
        }

        return true;
    }

    /// <summary>
    /// Writes labelCurrentArea from curArea: the state picks a color prefix and a status text, and
    /// the same color prefix is put before the area name. It reads curArea, so curArea must already
    /// be set.
    /// </summary>
    private void RefreshCurAreaInfo()
    {
        string stateColor = string.Empty;
        string stateString = string.Empty;
        switch (curArea.mState)
        {
            case AreaState.Normal:
                stateColor = Common.ColorToUITextString(new Color32(67, 255, 30, 255));
                stateString = stateColor + LanguageManager.GetValue("SDK.Server_New");
                break;
            case AreaState.Maintain:
                stateColor = Common.ColorToUITextString(Color.gray);
                stateString = stateColor + LanguageManager.GetValue("SDK.Server_Maintain");
                break;
            case AreaState.New:
                stateColor = Common.ColorToUITextString(new Color32(67, 255, 30, 255));
                stateString = stateColor + "新区";
                break;
            case AreaState.Easy:
                stateColor = Common.ColorToUITextString(new Color32(67, 255, 30, 255));
                stateString = stateColor + LanguageManager.GetValue("SDK.Server_New");
                break;
            case AreaState.Hot:
                stateColor = Common.ColorToUITextString(Color.yellow);
                stateString = stateColor + LanguageManager.GetValue("SDK.Server_Yellow");
                break;
            case AreaState.Full:
                stateColor = Common.ColorToUITextString(Color.red);
                stateString = stateColor + LanguageManager.GetValue("SDK.Server_Old");
                break;
            default:
                break;
        }
        // Example: area 7 in state Hot gives the localized current-area format filled with 7 and
        // the yellow-prefixed name, then two spaces and the yellow status text in parentheses.
        labelCurrentArea.text = string.Format(LanguageManager.GetValue("SDK.Server_Current"), curArea.mNumber, stateColor + curArea.GetName()) + "  " + '(' + stateString + ')';
    }

    /// <summary>
    /// Entry point after login: keeps the account values that OnClickEnterGame passes on, then
    /// starts the last-login request.
    /// </summary>
    public void SetData(string uid, string sessionId, bool isGuest)
    {
        this.uid = uid;
        this.sessionId = sessionId;
        this.isGuest = isGuest;

        mRequest = HttpRequestWithBody.StartRequest(HttpRequestWithBody.HTTPREQUEST_TYPE.GET, LastAreaUrl, LastAreaResult, "login-list?uid=" + uid.ToString() + "&platformType=" + PlatformTool.instance.GetPlatform().ToString());
        LogManager.Instance.Log("request lastArea URL:" + LastAreaUrl + "login-list?uid=" + uid.ToString() + "&platformType=" + PlatformTool.instance.GetPlatform().ToString());
        NetPromptManager.Instance.AddConnectingPrompt("QHSDK.GetArea");
    }
    #endregion

    #region 获取全部区服
    /// <summary>
    /// Requests the full list while isGetAllAreaInfo is false; otherwise it only opens the list
    /// panel.
    /// </summary>
    public void OnClickChange()
    {
        if (!isGetAllAreaInfo)
        {
            mRequest = HttpRequestWithBody.StartRequest(HttpRequestWithBody.HTTPREQUEST_TYPE.GET, AreaUrl, GetAllAreaResult, "realm-list");
            LogManager.Instance.Log("request allArea URL:" + AreaUrl);
            NetPromptManager.Instance.AddConnectingPrompt("QHSDK.GetAllArea");
        }
        else
        {
            OpenAllAreaContianer();
        }
    }
    /// <summary>
    /// Callback for the full list: on success it rebuilds allAreaList, lays out the buttons and
    /// shows the list panel; otherwise both the dialog button and its close call ReGetAllArea.
    /// </summary>
    public void GetAllAreaResult(bool success, string jasonStr, string error)
    {
        NetPromptManager.Instance.RemoveConnectingPrompt("QHSDK.GetAllArea");
        if (success)
        {
            allAreaList.Clear();
            if (JsonToAllArea(jasonStr))
            {
                RefreshAllArea();
                OpenAllAreaContianer();
            }
            else
            {
                MessageBoxOne(LanguageManager.GetValue("Common.BagFull_Title"), LanguageManager.GetValue("SDK.Lose_Prompt"), LanguageManager.GetValue("SDK.Button_Lose"), ReGetAllArea, ReGetAllArea);
            }
        }
        else
        {
            MessageBoxOne(LanguageManager.GetValue("Common.BagFull_Title"), LanguageManager.GetValue("SDK.Lose_Prompt"), LanguageManager.GetValue("SDK.Button_Lose"), ReGetAllArea, ReGetAllArea);
        }
    }
    private void ReGetAllArea(params object[] arg)
    {
        mRequest = HttpRequestWithBody.StartRequest(HttpRequestWithBody.HTTPREQUEST_TYPE.GET, AreaUrl, GetAllAreaResult, "realm-list");
        LogManager.Instance.Log("request allArea URL:" + AreaUrl);
        NetPromptManager.Instance.AddConnectingPrompt("QHSDK.GetAllArea");
    }
    /// <summary>
    /// Parses the full-list JSON: each character of ds is one area's state digit, and an area's
    /// number is its position plus one. Example: ds "0315" with max 4 gives areas 1 to 4 as Normal,
    /// Easy, Maintain, Full; with max 5 the length check fails. A non-digit character logs and
    /// returns false after earlier areas were already added.
    /// </summary>
    public bool JsonToAllArea(string jsonstring)
    {
        mAllAreaResult = null;
        jsonstring = Regex.Replace(jsonstring, @"\s+", string.Empty);
        if (string.IsNullOrEmpty(jsonstring) || jsonstring == "{}")
        {
            return false;
        }

        JsonReaderSettings settings = new JsonReaderSettings();
        settings.AllowNullValueTypes = true;
        settings.AllowUnquotedObjectKeys = false;

        JsonReader reader = new JsonReader(jsonstring, settings);

        mAllAreaResult = (AllArea)reader.Deserialize(typeof(AllArea));
        if (mAllAreaResult == null)
        {
            return false;
        }

        char[] areaState = mAllAreaResult.ds.ToCharArray();

        // An empty ds with the default max of 1 fails here.
        if (areaState.Length != mAllAreaResult.max)
        {
            LogManager.Instance.LogError("allArea jasonStr error " + jsonstring);
            return false;
        }
        for (int index = 0; index < areaState.Length; ++index)
        {
            int state = 0;
            if (!int.TryParse(areaState[index].ToString(), out state))
            {
                LogManager.Instance.LogError("allArea jasonStr error " + jsonstring);
                return false;
            }
            int areaNumber = index + 1;
            AreaInfo areaKey = new AreaInfo(areaNumber, state);
            allAreaList.Add(areaNumber, areaKey);
        }
        return true;
    }

    /// <summary>
    /// Lays out the group buttons, reusing pooled ones by index. If any logined areas exist, slot 0
    /// becomes the recommended group and is selected; numbered groups follow from highest to
    /// lowest, and the first numbered one is selected only when there is no recommended group.
    /// Surplus buttons are hidden, then the recommended and current areas are swapped for their
    /// allAreaList entries so they carry the fresh states.
    /// </summary>
    public void RefreshAllArea()
    {
        int index = 0;
        if (loginedAreaList.Count != 0)
        {
            QHUI_AreaTenItem script = GetAreaTenScript(index);
            script.SetData(0, 0, true);
            index++;
            OnClickAreaTenItem(script);
        }

        // Ceiling of Count / 10. Example: 23 areas give 3 groups, built as 21–23, 11–20, 1–10.
        // With 0 areas integer division still gives 1 group, with start 1 and end clamped to 0.
        int groupCount = (allAreaList.Count - 1) / 10 + 1;
        for (int count = groupCount - 1; count >= 0; --count)
        {
            QHUI_AreaTenItem script = GetAreaTenScript(index);
            int startArea = count * 10 + 1;
            int endArea = startArea + 9;
            if (endArea > allAreaList.Count)
            {
                endArea = allAreaList.Count;
            }
            script.SetData(startArea, endArea, false);
            index++;
            if (index == 1)
            {
                OnClickAreaTenItem(script);
            }
        }

        for (int count = index; count < areaTenList.Count; ++count)
        {
            areaTenList[count].gameObject.SetActive(false);
        }
        areaTenGrid.SetPosition();

        // Reads recommandArea and curArea, so both must already have been set from the last-login
        // response.
        if (allAreaList.ContainsKey(recommandArea.mNumber))
        {
            SetRecommandArea(allAreaList[recommandArea.mNumber]);
        }

        if (allAreaList.ContainsKey(curArea.mNumber))
        {
            curArea = allAreaList[curArea.mNumber];          //刷新当前区服信息
            RefreshCurAreaInfo();
        }
    }
    /// <summary>
    /// Returns the pooled button at index, reactivated, or clones the template when the pool is too
    /// short. Callers ask for indices in order from 0, so a clone is added at exactly that index;
    /// its click is wired by method name back to OnClickAreaTenItem.
    /// </summary>
    private QHUI_AreaTenItem GetAreaTenScript(int index)
    {
        if (index < areaTenList.Count)
        {
            areaTenList[index].gameObject.SetActive(true);
            return areaTenList[index];
        }
        GameObject newObject = Instantiate(copyAreaTenItem) as GameObject;
        QHUI_AreaTenItem script = newObject.GetComponent<QHUI_AreaTenItem>();
        script.SetEvent(gameObject, "OnClickAreaTenItem", script);

        // Zero-padded name, e.g. index 3 gives areaTen_0003.
        newObject.name = "areaTen_" + index.ToString().PadLeft(4, '0');
        Common.AddChildToGameObject(areaTenGrid.gameObject, newObject);
        areaTenList.Add(script);

        return script;
    }
    /// <summary>
    /// Fills the area buttons for one group. The recommended group lists loginedAreaList in its key
    /// order, and a numbered group lists startArea through endArea. Each entry is looked up in
    /// allAreaList so the button shows the full list's state. Leftover buttons are hidden and the
    /// grid repositioned.
    /// </summary>
    public void OnClickAreaTenItem(QHUI_AreaTenItem item)
    {
        int index = 0;
        if (item.isRecommand)
        {
            labelAreaListTitle.text = LanguageManager.GetValue("SDK.Server_Team");
            for (int count = 0; count < loginedAreaList.Count; ++count)
            {
                int key = loginedAreaList.keyList[count];
                if (!allAreaList.ContainsKey(key))
                {
                    return;
                }
                AreaInfo areaInfo = allAreaList[key];
                QHUI_AreaItem areaItem = GetAreaItemScript(index);
                areaItem.SetData(areaInfo);
                index++;
            }
        }
        else
        {
            labelAreaListTitle.text = string.Format(LanguageManager.GetValue("SDK.Server_Title"), item.startArea, item.endArea);
            // endArea is inclusive, hence the + 1. Example: group 11–20 fills buttons 0–9 with
            // areas 11 to 20.
            for (int count = item.startArea; count < item.endArea + 1; ++count)
            {
                if (!allAreaList.ContainsKey(count))
                {
                    return;
                }
                AreaInfo areaInfo = allAreaList[count];
                QHUI_AreaItem areaItem = GetAreaItemScript(index);
                areaItem.SetData(areaInfo);
                index++;
            }
        }
        for (int count = index; count < areaItemList.Count; ++count)
        {
            areaItemList[count].gameObject.SetActive(false);
        }
        areaGrid.SetPosition();
    }
    /// <summary>
    /// Same pooling as GetAreaTenScript, for area buttons wired to OnClickAreaItem.
    /// </summary>
    private QHUI_AreaItem GetAreaItemScript(int index)
    {
        if (index < areaItemList.Count)
        {
            areaItemList[index].gameObject.SetActive(true);
            return areaItemList[index];
        }
        GameObject newObject = Instantiate(copyAreaItem) as GameObject;
        QHUI_AreaItem script = newObject.GetComponent<QHUI_AreaItem>();
        script.SetEvent(gameObject, "OnClickAreaItem", script);

        newObject.name = "area_" + index.ToString().PadLeft(4, '0');
        Common.AddChildToGameObject(areaGrid.gameObject, newObject);
        areaItemList.Add(script);

        return script;
    }
    /// <summary>
    /// Makes the clicked area current using allAreaList's entry and returns to the current-area
    /// panel; numbers not in the list are ignored.
    /// </summary>
    public void OnClickAreaItem(QHUI_AreaItem item)
    {
        if (!allAreaList.ContainsKey(item.number))
        {
            return;
        }
        curArea = allAreaList[item.number];
        RefreshCurAreaInfo();

        curAreaContianer.SetActive(true);
        allAreaContainer.SetActive(false);
    }
    #endregion

    public void OpenAllAreaContianer()
    {
        curAreaContianer.SetActive(false);
        allAreaContainer.SetActive(true);
    }

    /// <summary>
    /// Stores the recommended area and writes its status and name labels with the same colors as
    /// RefreshCurAreaInfo; Normal, New and any unnamed state all fall to the last branch and show
    /// the literal text that RefreshCurAreaInfo uses for New.
    /// </summary>
    private void SetRecommandArea(AreaInfo info)
    {
        recommandArea = info;
        string stateColor = string.Empty;
        if (info.mState == AreaState.Hot)
        {
            stateColor = Common.ColorToUITextString(Color.yellow);
            labelRecommandState.text = stateColor + LanguageManager.GetValue("SDK.Server_Yellow");
        }
        else if (info.mState == AreaState.Maintain)
        {
            stateColor = Common.ColorToUITextString(Color.gray);
            labelRecommandState.text = stateColor + LanguageManager.GetValue("SDK.Server_Maintain");
        }
        else if (info.mState == AreaState.Easy)
        {
            stateColor = Common.ColorToUITextString(new Color32(67, 255, 30, 255));
            labelRecommandState.text = stateColor + LanguageManager.GetValue("SDK.Server_New");
        }
        else if (info.mState == AreaState.Full)
        {
            stateColor = Common.ColorToUITextString(Color.red);
            labelRecommandState.text = stateColor + LanguageManager.GetValue("SDK.Server_Old");
        }
        else
        {
            stateColor = Common.ColorToUITextString(new Color32(67, 255, 30, 255));
            labelRecommandState.text = stateColor + "新区";
        }

        string numStateColor = Common.ColorToUITextString(Color.yellow);
        // Example: area 12 in state Full gives the current-area format filled with a
        // yellow-prefixed 12 and the red-prefixed name.
        labelRecommandName.text = string.Format(LanguageManager.GetValue("SDK.Server_Current"), numStateColor + info.mNumber, stateColor + info.GetName());
    }

    //返回上层界面
    public void OnClickReturnLogin()
    {
        // Logs out through the native plugin, then replaces this window with the login window.
        RuntimePlugin.CallFunctionNoReturn("Logout", new object[]{});
        UIManager.Instance.CloseUIWindow(UITYPE.SelectArea);
        UIManager.Instance.OpenUIWindow(UITYPE.QHSDK, SHOW_EFFECT.NONE);
    }

    public void OnClickEnterGame()
    {
        // An area in Maintain is refused with a prompt; curArea must be set before this runs.
        if (curArea.mState == AreaState.Maintain)
        {
            UIManager.Instance.PushPrompt(LanguageManager.GetValue("System.Warn_ServerMaintenance"));
            return;
        }
        // Records the click event, shows a connecting prompt under its own key, stores the area
        // name on the client, then passes the login values and area number on.
        YijieSdkPlugin.GetInstance().tdat_onCustEvent(YijieSdkPlugin.EVENT_CLICK_ENTER_GAME);
        NetPromptManager.Instance.AddConnectingPrompt("QHSDK.OnClickEnterGame");
		CenterClient.Instance.areaName = curArea.GetName();
        PluginNotify.Instance.SelectAreaSuccuse(this.uid, this.sessionId, this.isGuest, curArea.mNumber);
    }

    public void OnClickRecommandArea()
    {
        // Selects the recommended area and returns to the current-area panel.
        curArea = recommandArea;          //刷新当前区服信息
        RefreshCurAreaInfo();

        curAreaContianer.SetActive(true);
        allAreaContainer.SetActive(false);
    }

    // 显示二次确认框
    public static void MessageBoxOne(string title, string message, string ok, SecondConfirmData.ButtonDele callOk, SecondConfirmData.ButtonDele callCancel)
    {
        // Builds a one-button dialog: callOk is attached to the button and callCancel to
        // finishEvent; every caller in this class passes the same retry method for both.
        SecondConfirmData.ButtonData but = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, ok, 0, callOk);
        SecondConfirmData data = new SecondConfirmData(title, message, new SecondConfirmData.ButtonData[] { but });
        data.finishEvent = callCancel;

        UIManager.Instance.OpenSecondConfirmWindow(data, SHOW_EFFECT.ZOOM);
    }
}
