/*
 * Gathers shared path and file helpers with a global event hub. CommonVariable builds storage
 * paths from Unity's persistent-data and streaming-assets folders and turns backslashes into
 * forward slashes. It also parses "path=md5=length" entries, reads files as UTF-8 text and asks a
 * URL for its content size. EventManager is a singleton created on first use that holds one event
 * per UI notification. Callers subscribe to the instance event and raise it through the matching
 * static Do method, which does nothing when no handler is attached.
 */
using System;
using System.IO;
using AlleFen;
using UnityEngine;
using soldaNia.mProject.gameServer.protos;
using System.Text;
using System.Net;

/// <summary>
/// Holds only static members, so every path and name here is shared process-wide and needs no
/// instance.
/// </summary>
public class CommonVariable
{
    /** log存储目录 */
    public static string logPath { get { return PersistentDataPath + "Log/"; } }
    /** 本地化资源的扩展名 */
    public static string extensionTable = ".txt";
    /** 动态热更资源的扩展名 */
    public static string extensionDynamicRes = ".unity3d";
    /** 动态热更临时文件的扩展名 */
    public static string extensionBreakPoint = ".dltemp";
    /** 动态更新临时文件的版本信息扩展名 */
    public static string extensionBreakPointVersion = ".dlcfg";
    /** 动态热更等等版本号的文件名 */
    public static string fileNameVersion = "version.config";
    /** 动态热更等等md5信息的文件名 */
    public static string fileNameMD5List = "md5list.config";
    /// <summary>
    /// 本地配置表的存放路径
    /// </summary>
    public static string localTablePath
    {
        get
        {
            //使用安装目录下的表格
            return UnityEngine.Application.streamingAssetsPath + "/Tables";
        }
    }
    /// <summary>
    /// 动态下载的数据目录
    /// </summary>
    private static string _PersistentDataPath;
    /// <summary>
    /// Produces the persistent root plus "Resources/", so it shares the same caching and always
    /// ends with "/".
    /// </summary>
    public static string PersistentResourcePath { get { return PersistentDataPath + "Resources/"; } }
    public static string PersistentDataPath
    {
        get
        {
            // Built once on first access and then cached. The result always ends with "/AlleFen/"
            // and contains no backslashes.
            if (string.IsNullOrEmpty(_PersistentDataPath))
            {
                _PersistentDataPath = UnityEngine.Application.persistentDataPath + "/AlleFen/";
                // Only the backslashes are rewritten, so a Windows-style root such as "C:\Data"
                // becomes "C:/Data/AlleFen/".
                _PersistentDataPath = FormatPath(_PersistentDataPath);
            }
            return _PersistentDataPath;
        }
    }
    /// <summary>
    /// 这个是我们自定义的路径，统一格式好一点，它采用的都是/,而不是unity默认的//或者\
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static string FormatPath(string path)
    {
        // Null and empty input both come back as string.Empty, so FormatPath never returns null.
        if(string.IsNullOrEmpty(path))
        {
            return string.Empty;
        }
        // Only backslashes are replaced; doubled forward slashes such as "a//b" are left as they
        // are.
        string P = path.Replace('\\', '/');
        return P;
    }
    /// <summary>
    /// 给出带路径后缀的文件名,连后缀都带着
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static string GetFileName(string path)
    {
        if(!string.IsNullOrEmpty(path))
        {
            // The scan runs backwards from the last character, so the first separator it meets is
            // the last one in the string.
            int end = path.Length;
            int start = end;
            while((start=start-1)>=0)
            {
                char c=path[start];
                if(c=='\\'||c=='/')
                {
                    return path.Substring(start+1,end-start-1);
                }
            }
        }
        // Reached for null or empty input, which is returned unchanged, and for a path with no
        // separator at all, which is returned whole as the file name.
        return path;
    }
    /// <summary>
    /// 获取网络大小  有一定的性能开支， 尽量不要用
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    public static long GetNetworkSize(string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            // An empty URL yields 0 without making any request.
            return 0;
        }
        // GetResponse blocks the calling thread until the server answers; network or HTTP errors
        // surface as exceptions to the caller, which this method does not catch.
        WebRequest req = WebRequest.Create(url);
        using (WebResponse response=req.GetResponse())
        {
            // The response is disposed by the using block after its length is read; for an HTTP
            // response without a Content-Length header this value is -1.
            return response.ContentLength;
        }
    }
    /// <summary>
    /// 每个文件md5的格式化
    /// </summary>
    /// <returns></returns>
    public static bool GetFileMD5(string str, ref string filepath, ref string md5, ref long length)
    {
        if (string.IsNullOrEmpty(str))
        {
            return false;
        }

        // Splits on every '=', so "ui/a.unity3d = 9f3c = 2048" gives three parts that are trimmed
        // to "ui/a.unity3d", "9f3c" and 2048.
        string[] content = str.Split('=');

        // Fewer than three parts fails; a line with more than three parts is accepted and the
        // parts after the third are ignored.
        if (content.Length < 3)
        {
            return false;
        }

        filepath = content[0].Trim();
        md5 = content[1].Trim();
        // long.Parse throws on text that is not a whole number or does not fit a long; by then
        // filepath and md5 have already been overwritten through their refs.
        length = long.Parse(content[2].Trim());

        return true;
    }

    public static string GetStringByFile(string fileFullPath) {
        // Only a null buffer is handled downstream; it becomes an empty string rather than an
        // error.
        byte[] buffer = RuntimeCommon.GetNormalBuffer(fileFullPath);

        return GetStringByBuffer(buffer);
    }

    public static string GetStringByBuffer(byte[] buffer) {
        if (buffer == null)
            return string.Empty;

        // The bytes are decoded as UTF-8 regardless of how the file was written.
        return System.Text.Encoding.UTF8.GetString(buffer);
    }
    /// <summary>
    /// 判断文件是否存在
    /// </summary>
    /// <returns></returns>
    public static bool isTargetFileExists(string fileFullPath)
    {
        try
        {
            // Returns false for a missing file and also for input File.Exists cannot check, such
            // as a null path.
            if(File.Exists(fileFullPath))
            {
                return true;
            }
        }
        catch (System.Exception Exception)
        {
            // Any exception is logged through LogManager and the method falls through to return
            // false, so callers never see it thrown.
            LogManager.Instance.LogError("isTargetFileExists is error : {0}", Exception.ToString());
        }
        return false;
    }
    public static string CombinePath(params string [] pathes)
    {
        // A null or empty argument list gives string.Empty, matching FormatPath's result for empty
        // input.
        if(pathes==null||pathes.Length==0)
        {
            return string.Empty;
        }
        string P=string.Empty;
        for(int i=0;i<pathes.Length;++i)
        {
            // Each part is combined onto the running result starting from an empty string; a
            // rooted part such as "/x" or "C:\x" makes Path.Combine discard everything before it,
            // and a null part throws.
            P=Path.Combine(P,pathes[i]);
        }
        // Path.Combine inserts the platform separator, a backslash on Windows, so the final
        // FormatPath turns ("C:/root", "a", "b.txt") into "C:/root/a/b.txt".
        return FormatPath(P);
    }
}


public class EventManager
{
    #region EventManager
    /// <summary>
    /// Created on the first read of Instance and kept for the life of the process; the events below
    /// are instance members of this one object.
    /// </summary>
    private static EventManager instance;

    public static EventManager Instance
    {
        get
        {
            if (null == instance)
            {
                instance = new EventManager();
            }
            return EventManager.instance;
        }
    }

    #endregion

    #region 刷新资源界面中取消红点Event
    /// <summary>
    /// Subscribers attach with EventManager.Instance.OnNoticeResPointChange += handler. The
    /// singleton keeps each handler and its target alive until it is removed with -=.
    /// </summary>
    public event System.Action OnNoticeResPointChange;

    public static void DoNoticeResPointChange()
    {
        // The null check makes raising an event with no subscribers a no-op. Every Do method below
        // follows this pattern, and an exception thrown by a handler propagates to the caller and
        // skips the handlers after it.
        if (null != Instance.OnNoticeResPointChange)
        {
            Instance.OnNoticeResPointChange();
        }
    }

    #endregion

    #region 成就完成红点Events
    public event System.Action OnRefreshEnergy;

    public static void DoRefreshEnergy()
    {
        if (null != Instance.OnRefreshEnergy)
        {
            Instance.OnRefreshEnergy();
        }
    }
    #endregion
    #region 刷新活动界面
    public event System.Action OnRefreshActivities;

    public static void DoRefreshActivities()
    {
        if (null != Instance.OnRefreshActivities)
        {
            Instance.OnRefreshActivities();
        }
    }
    #endregion
    #region 获得活动累积奖励
    public event System.Action OnGetAward_Activities;

    public static void DoGetAward_Activities()
    {
        if (null != Instance.OnGetAward_Activities)
        {
            Instance.OnGetAward_Activities();
        }
    }
    #endregion
    #region 打开个大坐标系
    public event System.Action<SecondConfirmData.ButtonDele> OnOpenMainBag;

    /// <summary>
    /// Unlike the other Do methods, this one reports whether any handler was attached: false means
    /// nobody was listening and buttonMsg was not delivered.
    /// </summary>
    public static bool DoOpenMainBag(SecondConfirmData.ButtonDele buttonMsg)
    {
        if (null != Instance.OnOpenMainBag)
        {
            Instance.OnOpenMainBag(buttonMsg);
            return true;
        }
        return false;
    }
    #endregion
    #region 显示活动标志
    public event System.Action OnShowActivityMark;

    public static void DoShowActivityMark()
    {
        if (null != EventManager.Instance.OnShowActivityMark)
        {
            EventManager.Instance.OnShowActivityMark();
        }
    }
    #endregion
    #region 活动任务
    public event System.Action OnNotifyMissionState;

    public static void DoNotifyMissionState()
    {
        if (null != EventManager.Instance.OnNotifyMissionState)
        {
            EventManager.Instance.OnNotifyMissionState();
        }
    }
    #endregion

    #region 刷新国战界面－－>成员
    /// <summary>
    /// The side value is handed to every subscriber exactly as given.
    /// </summary>
    public event System.Action<Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide> OnRefreshPageCountryWar;
    public static void DoRefreshPageCountryWar(Sm_CountryWar_City_Info_In_Battle_Member_Page.MemberSide side)
    {
        if (null != Instance.OnRefreshPageCountryWar)
        {
            Instance.OnRefreshPageCountryWar(side);
        }
    }

    #endregion

    #region 刷新界面
    public event System.Action OnRefreshInBattleCityInfo;
    public static void DoRefreshInBattleCityInfo()
    {
        if (null != Instance.OnRefreshInBattleCityInfo)
        {
            Instance.OnRefreshInBattleCityInfo();
        }
    }

    #endregion

    #region 国战结束
    public event System.Action OnBattleCountryFightOver;
    public static void DoCountryBattleFightOver()
    {
        if (null != Instance.OnBattleCountryFightOver)
        {
            Instance.OnBattleCountryFightOver();
        }
    }

    #endregion

    #region 更新聊天记录
    /// <summary>
    /// The dictionary object itself is passed to every handler, so a handler that modifies it
    /// changes what later handlers and the caller see.
    /// </summary>
    public event System.Action<QHDictionary<int, Sm_CountryWar_City_Info_In_Battle_Message>> OnUpdateCountryBattleChatMsgs;
    public static void DoUpdateCountryBattleChatMsgs(QHDictionary<int, Sm_CountryWar_City_Info_In_Battle_Message> msgs)
    {
        if (null != Instance.OnUpdateCountryBattleChatMsgs)
        {
            Instance.OnUpdateCountryBattleChatMsgs(msgs);
        }
    }
    #endregion

    #region 打开武魂商店
    public event System.Action OnCountryBattleShop;
    public static void DoCountryBattleShop()
    {
        if (null != Instance.OnCountryBattleShop)
        {
            Instance.OnCountryBattleShop();
        }
    }
    #endregion
    #region 更新武魂商店
    public event System.Action OnCountryBattleShop_Update;
    public static void DoCountryBattleShop_Update()
    {
        if (null != Instance.OnCountryBattleShop_Update)
        {
            Instance.OnCountryBattleShop_Update();
        }
    }
    #endregion

    #region 兵营界面详细信息
    public event System.Action<int> OnRefreshBarracksDetail;

    /// <summary>
    /// The hero id is forwarded unchanged to each handler; no range check is made here.
    /// </summary>
    public static void DoRefreshBarracksDetail(int heroId)
    {
        if (null != Instance.OnRefreshBarracksDetail)
        {
            Instance.OnRefreshBarracksDetail(heroId);
        }
    }
    #endregion
    #region 获取城战武将奖励
    public event System.Action<int> OnGetCoutryBattleAward;

    public static void DoGetCountryBattleAward(int rewardId)
    {
        if (null != Instance.OnGetCoutryBattleAward)
        {
            Instance.OnGetCoutryBattleAward(rewardId);
        }
    }
    #endregion
    #region 获取城战奖励
    public event System.Action OnGetCountryArmyAward;
    public static void DoGetCountryArmyAward()
    {
        if (null != Instance.OnGetCountryArmyAward)
        {
            Instance.OnGetCountryArmyAward();
        }
    }
    #endregion

    #region 城战界面转换成奖励界面
    public event System.Action OnCountryBattleAward;
    public static void DoCountryBattleAward()
    {
        if (null != Instance.OnCountryBattleAward)
        {
            Instance.OnCountryBattleAward();
        }
    }

    #endregion

    #region 打开城战商店
    public event System.Action OnShowCountryBattleShop;
    public static void DoShowCountryBattleShop()
    {
        if (null != Instance.OnShowCountryBattleShop)
        {
            Instance.OnShowCountryBattleShop();
        }
    }
    #endregion


    #region 刷新VIP充值界面
    public event System.Action OnRefreshVipCharge;

    public static void DoRefreshVipCharge()
    {
        if (null != Instance.OnRefreshVipCharge)
        {
            Instance.OnRefreshVipCharge();
        }
    }
    #endregion
    #region VIP充值成功
    public event System.Action<int> OnVipChargeSuccess;

    /// <summary>
    /// Passes the given id through to every subscriber of OnVipChargeSuccess.
    /// </summary>
    public static void DoVipChargeSuccess(int id)
    {
        if (null != Instance.OnVipChargeSuccess)
        {
            Instance.OnVipChargeSuccess(id);
        }
    }
    #endregion

    #region 刷新行省界面
    public event System.Action OnRefreshNewCityHall;

    public static void DoRefreshNewCityHall()
    {
        if (null != Instance.OnRefreshNewCityHall)
        {
            Instance.OnRefreshNewCityHall();
        }
    }
    #endregion

    #region 回答行省问题
    public event System.Action<int> OnAnswerQuestionNewCityHall;

    public static void DoAnswerQuestionNewCityHall(int questionId)
    {
        if (null != Instance.OnAnswerQuestionNewCityHall)
        {
            Instance.OnAnswerQuestionNewCityHall(questionId);
        }
    }
    #endregion

    #region 刷新行省奖励
    public event System.Action OnRefreshAwardNewCityHall;

    public static void DoRefreshAwardNewCityHall()
    {
        if (null != Instance.OnRefreshAwardNewCityHall)
        {
            Instance.OnRefreshAwardNewCityHall();
        }
    }
    #endregion

    #region 拿到所有答题奖励
    public event System.Action OnGetAllAwardNewCityHall;

    public static void DoGetAllAwardNewCityHall()
    {
        if (null != Instance.OnGetAllAwardNewCityHall)
        {
            Instance.OnGetAllAwardNewCityHall();
        }
    }
    #endregion

    #region 购买驻防时间
    public event System.Action OnBuyGarrisonTime;

    public static void DoBuyGarrisonTime()
    {
        if (null != Instance.OnBuyGarrisonTime)
        {
            Instance.OnBuyGarrisonTime();
        }
    }
    #endregion

    #region 合成文物
    public event System.Action<int> OnCompoundAntique;
    public static void DoCompoundAntique(int id)
    {
        if (null != Instance.OnCompoundAntique)
        {
            Instance.OnCompoundAntique(id);
        }
    }
    #endregion


    #region 刷新争夺界面
    public event System.Action OnRefreshGrabFragment;

    public static void DoRefreshGrabFragment()
    {
        if (null != Instance.OnRefreshGrabFragment)
        {
            Instance.OnRefreshGrabFragment();
        }
    }
    #endregion

    #region 新兵营招募cd
    public event System.Action OnNewBarrackCdTime;
    public static void DoNewBarrackCdTime()
    {
        if (null != Instance.OnNewBarrackCdTime)
        {
            Instance.OnNewBarrackCdTime();
        }
    }
    #endregion

    #region 刷新神秘商队
    public event System.Action OnRefreshUI_MysteriousCave;
    public static void DoRefreshUI_MysteriousCave()
    {
        if (null != Instance.OnRefreshUI_MysteriousCave)
        {
            Instance.OnRefreshUI_MysteriousCave();
        }
    }
    #endregion




    #region 刷新非常规建筑升降级信息
    public event System.Action OnRefreshBuildInfo;

    public static void DoRefreshBuildInfo()
    {
        if (null != Instance.OnRefreshBuildInfo)
        {
            Instance.OnRefreshBuildInfo();
        }
    }
    #endregion


    #region 收到武将之路更新数据
    public event System.Action OnNoticeHeroOfRoadRefresh;

    public static void DoNoticeHeroOfRoadRefresh()
    {
        if (null != Instance.OnNoticeHeroOfRoadRefresh)
        {
            Instance.OnNoticeHeroOfRoadRefresh();
        }
    }
    #endregion

    #region 根据info的activityType刷新指定红点显示
    public event System.Action OnRefreshActivityMark;

    public static void DoRefreshActivityMark()
    {
        if (null != Instance.OnRefreshActivityMark)
        {
            Instance.OnRefreshActivityMark();
        }
    }
    #endregion
    #region 购买限时优惠
    public event System.Action OnBuy_DiscountAndLimitBuy;

    public static void DoBuy_DiscountAndLimitBuy()
    {
        if (null != Instance.OnBuy_DiscountAndLimitBuy)
        {
            Instance.OnBuy_DiscountAndLimitBuy();
        }
    }
    #endregion
    #region 带指定活动TYPE打开活动界面
    public event System.Action OnShowActivityWindow;

    public static void DoShowActivityWindow()
    {
        if (null != Instance.OnShowActivityWindow)
        {
            Instance.OnShowActivityWindow();
        }
    }
    #endregion

    #region 通知pvp界面刷新
    public event System.Action OnNoticePvpRefesh;

    /// <summary>
    /// Raises OnNoticePvpRefesh; the event and method names differ in case, so subscribers must use
    /// the event's spelling.
    /// </summary>
    public static void DoNoticePVPRefesh()
    {
        if (null != Instance.OnNoticePvpRefesh)
        {
            Instance.OnNoticePvpRefesh();
        }
    }

    #endregion
}
