/*
 * Bridges the game to whichever distribution platform it was built for. InitPlatform sets
 * m_Platform once, and most methods branch on it to pick the RuntimePlugin function, argument list
 * or helper SDK to call. One persistent instance, created on first access to instance, holds the
 * platform, the login values and the registration flag. setLoginInfo fills the login data and
 * clearLoginInfo empties it, while LogRegistrationSucced sets a flag that LogLoginSuccess later
 * reads to choose create-role or enter-server reporting. A static date string limits the HTTP
 * login report to one per day, and FixedUpdate resends it when the day changes.
 */
using UnityEngine;
using System;
using AlleFen;
using soldaNia.mProject.centerServer.protos;

public class PlatformTool : MonoBehaviour
{
    /// <summary>
    /// Backing field for instance; it is static, so every caller shares one component.
    /// </summary>
    protected static PlatformTool _instance;
    /// <summary>
    /// Holds the yyyyMMdd text of the last day a login report was sent. It is static and shared,
    /// and while it is null FixedUpdate sends nothing.
    /// </summary>
    private static string lastLoginDate = null;//最后记录LoginLog时间

    //平台
	private PlatformType m_Platform = PlatformType.PLATFORM_QH;
	/// <summary>
	/// Stays at -1 until InitPlatform stores the branch that is also passed to the plugin.
	/// </summary>
	private int m_Branch = -1;
	/// <summary>
	/// setLoginInfo fills this from the first login value on most platforms. The no-argument
	/// SendLoginStatus reports this value.
	/// </summary>
	public string UserId = string.Empty;
	public string SessionId = string.Empty;
    public int centerPort;   //获取服务器IP
    public string centerIP = string.Empty;

	public static string currentVersionName = "1.0";
    public static int CurrentVersionCode = 5;

    //登录时间戳
    private float m_lastLoginTime = 0F;
    /// <summary>
    /// LogRegistrationSucced sets this and LogLoginSuccess reads it; nothing in this class sets it
    /// back to false.
    /// </summary>
    private bool registrationSucced = false;

	/// <summary>
	/// Raw login values from setLoginInfo. The first one alone decides IsLogin, and clearLoginInfo
	/// empties all four.
	/// </summary>
	private string m_PlatformData1 = string.Empty;
	private string m_PlatformData2 = string.Empty;
	private string m_PlatformData3 = string.Empty;
	private string m_PlatformData4 = string.Empty;

    //平台插件实例
    public static PlatformTool instance
    {
        // On first access this creates a GameObject carrying the component and marks it
        // DontDestroyOnLoad, so the same instance survives scene loads. Unity's overloaded null
        // comparison also treats a destroyed component as null, which leads to a fresh one being
        // created.
        get
        {
            if (_instance == null)
            {
                GameObject gObj = new GameObject("PlatformTool");
                _instance = gObj.AddComponent<PlatformTool>();
                UnityEngine.Object.DontDestroyOnLoad(gObj);
            }
            return _instance;
        }
    }

    /// <summary>
    /// 获得平台类型
    /// </summary>
    /// <returns></returns>
	public PlatformType GetPlatform()
	{
		return m_Platform;
	}

    /// <summary>
    /// 获得平台分支
    /// </summary>
    /// <returns></returns>
	public int GetBranch()
	{
		return m_Branch;
	}

    /// <summary>
    /// 初始化平台
    /// </summary>
    /// <param name="platformType">Platform type.</param>
    /// <param name="branch">Branch.</param>
	public void InitPlatform(PlatformType platformType, int branch)
	{
		// Both values are stored before the plugin call and the branches below, because every
		// later method switches on m_Platform.
		m_Platform = platformType;
		m_Branch = branch;

		// The plugin receives the enum as its integer value.
		RuntimePlugin.CallFunctionNoReturn("InitPlatform", (int)m_Platform, m_Branch);

		if (m_Platform == PlatformType.PLATFORM_QH)
		{
		} 
		else if (m_Platform == PlatformType.PLATFORM_QH_IOS_SHENHAO)
		{
			// Joins the non-empty GoodName values with ":" into one product string. For names "A",
			// "" and "B" the loop skips the empty one and builds "A:B"; an empty list yields an
			// empty string.
			string sInitString = string.Empty;
			QHList<QH_Data_Payment> paymentList = DataManager.Instance.data_Order.GetPaymentList(PlatformType.PLATFORM_QH_IOS_SHENHAO);
			for (int i = 0; i < paymentList.Count; ++i)
			{
				QH_Data_Payment paymentItem = paymentList[i];
				if (string.IsNullOrEmpty(paymentItem.GoodName))
					continue;
				if (!string.IsNullOrEmpty(sInitString))
					sInitString += ":";
				sInitString += paymentItem.GoodName;
			}
			RuntimePlugin.CallFunctionNoReturn("SetAppinfoConfig", sInitString);
		}
		else if (m_Platform == PlatformType.PLATFORM_360 || m_Platform == PlatformType.PLATFORM_BINGYONGHUI_DIANXIN || m_Platform == PlatformType.PLATFORM_BINGYONGHUI_LIANTONG || m_Platform == PlatformType.PLATFORM_BINGYONGHUI_YIDONG)
		{
			RuntimePlugin.RegisterPlugin(new TalkingDataPlugin());
			// With PayType 0 the product list is sent here, matching the receiptMethod 0 branch of
			// BuyItem. Any other value skips it, and BuyItem then takes the PayToAnqu path.
			int receiptMethod = RuntimeConfig.GetInt(RuntimeConfig.PayType, 0);
			if (receiptMethod == 0)
			{
				string sInitString = string.Empty;
				// Unlike the branch above, the list is looked up for the current m_Platform, so
				// each of these four platforms gets its own products.
				QHList<QH_Data_Payment> paymentList = DataManager.Instance.data_Order.GetPaymentList(m_Platform);
				for (int i = 0; i < paymentList.Count; ++i)
				{
					QH_Data_Payment paymentItem = paymentList[i];
					if (string.IsNullOrEmpty(paymentItem.GoodName))
						continue;
					if (!string.IsNullOrEmpty(sInitString))
						sInitString += ":";
					sInitString += paymentItem.GoodName;
				}
				RuntimePlugin.CallFunctionNoReturn("SetAppinfoConfig", sInitString);
			}
		}
		else if (m_Platform == PlatformType.PLATFORM_MI || m_Platform == PlatformType.PLATFORM_MI_BINGYONGHUI)
		{
			RuntimePlugin.RegisterPlugin(new TalkingDataPlugin());
			
			string appId = "YOUR_MI_APP_ID";
			string appKey = "YOUR_MI_APP_KEY";
			//调用setAppinfo接口替换上面的参数
			RuntimePlugin.CallFunctionNoReturn("setAppinfo", appId, appKey, 0);

		}
        else if (m_Platform == PlatformType.PLATFORM_UC)
        {
            //point1：初始化 TalkingAnalytics SDK
            //init TAt sdk
            RuntimePlugin.RegisterPlugin(new TalkingDataPlugin());

            //point2：初始化 UC SDK 获取 AppID 和 APIKEY
            int mAppID = 0;
            int mAPIKEY = 0;
            bool logFlag = true;
            bool landscape = false;

            //point3：调用 UCInitSDK 方法进行初始化
            //point3:init uc sdk
            RuntimePlugin.CallFunctionNoReturn("setAppinfo", mAppID, mAPIKEY, logFlag, landscape);
        }
        else if (m_Platform == PlatformType.PLATFORM_IOS_360)
        {
            //point1：初始化 TalkingAnalytics SDK
            //init TAt sdk
            RuntimePlugin.RegisterPlugin(new TalkingDataPlugin());
            string appKey = "P360";
            RuntimePlugin.CallFunctionNoReturn("setAppinfo", appKey);
        }
        else if (m_Platform == PlatformType.PLATFORM_PPZS || m_Platform == PlatformType.PLATFORM_IOS_ZHONGSHUWANGU)
        {
            //point1：初始化 TalkingAnalytics SDK
            //init TAt sdk
            RuntimePlugin.RegisterPlugin(new TalkingDataPlugin());
        }
        else if (m_Platform == PlatformType.PLATFORM_LUNKU_IOS_91)
        {
            string gameMsg = "downjoy";
            RuntimePlugin.CallFunctionNoReturn("setAppinfo", gameMsg);
        }
        else if (m_Platform == PlatformType.PLATFORM_YIJIE)
        {
            string gameMsg = "{}";
            RuntimePlugin.CallFunctionNoReturn("setAppinfo", gameMsg);
        }
        else if (m_Platform == PlatformType.PLATFORM_QH_IOS_PPZS)
        {
            RuntimePlugin.RegisterPlugin(new TalkingDataPlugin());
        }
        else if (m_Platform == PlatformType.PLATFORM_YINGYONGBAO)
        {
            RuntimePlugin.RegisterPlugin(new TalkingDataPlugin());
            // GetInstance is called here only for its side effect; the returned object is
            // discarded, and LogLoginSuccess fetches it again later.
            YingYongBaoSDK.GetInstance();
            string gameMsg = "YingYongBao";
            RuntimePlugin.CallFunctionNoReturn("setAppinfo", gameMsg);
        }
	}

    public void clearLoginInfo()
    {
        // Only the raw login values are reset. UserId, SessionId and the platform stay as they
        // were, and IsLogin returns false afterwards.
        this.m_PlatformData1 = string.Empty;
        this.m_PlatformData2 = string.Empty;
        this.m_PlatformData3 = string.Empty;
        this.m_PlatformData4 = string.Empty;
    }

    /// <summary>
    /// 发送登陆状态
    /// </summary>
    public void SendLoginStatus(string accountId)
    {
        // Returns early with a warning when no account id is given. This is what the no-argument
        // overload hits while UserId is still empty.
        if (string.IsNullOrEmpty(accountId))
        {
            LogManager.Instance.LogWarning("accountId is null.");
            return;
        }

        // The report URL comes from runtime config. Without one nothing is sent and lastLoginDate
        // stays unchanged, so a later call can still report today.
        string loginLogUrl = RuntimeConfig.GetString(RuntimeConfig.LoginLogUrl, string.Empty);
        if (string.IsNullOrEmpty(loginLogUrl))
        {
            LogManager.Instance.LogWarning("SendLoginStatus LoginLogUrl is empty.");
            return;
        }

        DateTime now = System.DateTime.Now;
        string nowDate = now.ToString("yyyyMMdd");
        //相同日期是否已经存访问报表
        if (nowDate.Equals(lastLoginDate))
        {
            return;
        }

        string publisher = RuntimeConfig.GetString(RuntimeConfig.Publisher, string.Empty);
        string channel = RuntimeConfig.GetString(RuntimeConfig.Channel, string.Empty);
        string adPlatform = RuntimeConfig.GetString(RuntimeConfig.AdPlatform, string.Empty);
        string adPlan = RuntimeConfig.GetString(RuntimeConfig.AdPlan, string.Empty);

        // The day is recorded before the request starts, so a failed request is not repeated until
        // the date changes.
        lastLoginDate = nowDate;
        string nowTime = now.ToString("HHmmss");
        string deviceId = GetDeviceId();
        // Builds the query appended to the URL from uid, the four config values, the date, the
        // HHmmss time and the device id, each inserted as is.
        string data = string.Format("?uid={0}&publisher={1}&channel={2}&adPlatform={3}&adPlan={4}&date={5}&time={6}&did={7}", accountId, publisher, channel, adPlatform, adPlan, nowDate, nowTime, deviceId);
        RuntimeCommon.Log("SendLoginStatus Request " + loginLogUrl + data);
        // The query is passed as the data argument of a GET request.
        HttpRequestWithBody request = HttpRequestWithBody.StartRequest(HttpRequestWithBody.HTTPREQUEST_TYPE.GET, loginLogUrl, null, data);
        //等待请求返回
        request.Update();
    }

    /// <summary>
    /// 获得设备Id
    /// </summary>
    /// <returns></returns>
    public string GetDeviceId()
    {
        //设备ID统一生成
        string deviceId = TalkingDataGA.GetDeviceId();
        if (string.IsNullOrEmpty(deviceId))
        {
            // Falls back to Unity's device identifier when the analytics library returns null or
            // empty.
            deviceId = SystemInfo.deviceUniqueIdentifier;
        }
        return deviceId;
    }

    /// <summary>
    /// 发送登陆状态
    /// </summary>
    public void SendLoginStatus()
    {
        // Reports the stored UserId, so this does nothing beyond a warning until setLoginInfo has
        // filled it. On PLATFORM_UC setLoginInfo sets it to empty.
        SendLoginStatus(UserId);
    }

    //降低FixedUpdate函数调用频率
    //渠道项目发送登录日志。
    private float nextCheckLoginTime = 0f;
    void FixedUpdate()
    {
        // Runs the check at most once every 30 seconds of game time, whatever the physics step
        // rate.
        if (Time.time < nextCheckLoginTime)
            return;
        nextCheckLoginTime = Time.time + 30F;

        // Does nothing until at least one report has gone out, so the first report must come from
        // a direct SendLoginStatus call.
        if (string.IsNullOrEmpty(lastLoginDate))
        {
            return;
        }
        DateTime now = System.DateTime.Now;
        string nowDate = now.ToString("yyyyMMdd");
        //相同日期是否已经存访问报表
        if (nowDate.Equals(lastLoginDate))
        {
            return;
        }
        SendLoginStatus();
    }

	/// <summary>
	/// 设置登陆信息
	/// </summary>
	/// <param name="data1">Data1.</param>
	/// <param name="data2">Data2.</param>
	/// <param name="data3">Data3.</param>
	/// <param name="data4">Data4.</param>
	public void setLoginInfo(string data1, string data2, string data3, string data4)
	{
        m_lastLoginTime = Time.time;
		m_PlatformData1 = data1;
		m_PlatformData2 = data2;
		m_PlatformData3 = data3;
		m_PlatformData4 = data4;

		// Each platform maps the four values differently. Platforms not listed still keep the raw
		// values but leave UserId and SessionId untouched.
		if (m_Platform == PlatformType.PLATFORM_QH ||
            m_Platform == PlatformType.PLATFORM_TORNEVEX ||
            m_Platform == PlatformType.PLATFORM_YIJIE)
		{
			UserId = m_PlatformData1;
			SessionId = m_PlatformData2;
		}
		else if (m_Platform == PlatformType.PLATFORM_QH_IOS_SHENHAO)
		{
			UserId = m_PlatformData1;
			SessionId = m_PlatformData2;
			// These platforms also forward the user id, session id and third value to the plugin.
			RuntimePlugin.CallFunctionNoReturn("SetLoginInfo", UserId, SessionId, data3);
		}
		else if (m_Platform == PlatformType.PLATFORM_360 || m_Platform == PlatformType.PLATFORM_BINGYONGHUI_DIANXIN || m_Platform == PlatformType.PLATFORM_BINGYONGHUI_LIANTONG || m_Platform == PlatformType.PLATFORM_BINGYONGHUI_YIDONG)
		{
			UserId = m_PlatformData1;
			SessionId = m_PlatformData2;
			RuntimePlugin.CallFunctionNoReturn("SetLoginInfo", UserId, SessionId, data3);
		}
		else if (m_Platform == PlatformType.PLATFORM_MI || m_Platform == PlatformType.PLATFORM_MI_BINGYONGHUI)
		{
			UserId = m_PlatformData1;
			SessionId = m_PlatformData2;
		}
		else if (m_Platform == PlatformType.PLATFORM_UC)
		{
			// UC keeps no user id and uses the first value as the session id.
			UserId = string.Empty;
			SessionId = m_PlatformData1;
		}
		else if (m_Platform == PlatformType.PLATFORM_IOS_360 || m_Platform == PlatformType.PLATFORM_IOS_ZHONGSHUWANGU || m_Platform == PlatformType.PLATFORM_PPZS || m_Platform == PlatformType.PLATFORM_LUNKU_IOS_91 || m_Platform == PlatformType.PLATFORM_YINGYONGBAO)
		{
			UserId = m_PlatformData1;
			SessionId = m_PlatformData2;
		}
	}

    //登陆
	public void Login()
	{
        // These platforms log in through PluginNotify instead of the plugin's own Login function.
        if (m_Platform == PlatformType.PLATFORM_QH ||
            m_Platform == PlatformType.PLATFORM_TORNEVEX ||
            m_Platform == PlatformType.PLATFORM_YIJIE ||
			m_Platform == PlatformType.PLATFORM_360 ||
			m_Platform == PlatformType.PLATFORM_BINGYONGHUI_DIANXIN ||
			m_Platform == PlatformType.PLATFORM_BINGYONGHUI_LIANTONG ||
			m_Platform == PlatformType.PLATFORM_BINGYONGHUI_YIDONG ||
			m_Platform == PlatformType.PLATFORM_BINGYONGHUI_WOJIA
            )
        {
			PluginNotify.Instance.QHLogin();
		}
        else if (m_Platform == PlatformType.PLATFORM_YINGYONGBAO)
        {
            // YINGYONGBAO logs in only when the loaded scene is named DengLu; anywhere else the
            // call does nothing.
            if (Application.loadedLevelName == "DengLu")
            {
                PluginNotify.Instance.QHLogin();
            }
        }
        else
        {
            RuntimePlugin.CallFunctionNoReturn("Login");
        }
	}

	/// <summary>
	/// 重新登录
	/// </summary>
	public void ReLogin()
	{
		RuntimePlugin.CallFunctionNoReturn("ReLogin");
	}

    public bool IsLogin()
    {
        // Logged in means the first raw login value is non-empty, on every platform.
        return !string.IsNullOrEmpty(m_PlatformData1);
    }

    public string GetLoginData()
    {
		// These three platforms read login data from StandalonePlugin; all others query the
		// runtime plugin and return its string.
		if (m_Platform == PlatformType.PLATFORM_QH || 
            m_Platform == PlatformType.PLATFORM_TORNEVEX ||
            m_Platform == PlatformType.PLATFORM_YIJIE)
		{
			return StandalonePlugin.Instance.GetLoginData();
		}
		else
		{
			return RuntimePlugin.CallFunctionReturnString("GetLoginData");
		}
    }

    //支付宝支付，扩展用
    public void BuyItem(string jsonStr)
    {
        try
        {
            // Passes the JSON string unchanged and logs any exception from the plugin call instead
            // of letting it propagate.
            RuntimePlugin.CallFunctionNoReturn("BuyItemWithInfo", jsonStr);
        }
        catch (Exception ex)
        {
            LogManager.Instance.LogError(ex.ToString());
        }
    }
    //购买
    public void BuyItem(string paymentOrder, int goodsId, string goodsBundleName, params object[] objs)
    {
        //调用平台的支付接口
        long serverTime = DataManager.Instance.serverTime;
        string playerId = DataManager.Instance.data_player.id;
        int serverId = CenterClient.Instance.areaNumber;
        int testFlag = RuntimeConfig.GetInt(RuntimeConfig.TestFlag, 0);
        string extraInfo = string.Empty;
        // Pipe-separated context sent with several platforms' purchases. For example, playerId
        // "p1", goodsId 7, serverTime 1000, serverId 3, order "o9" and test flag 0 give
        // "p1|7|1000|3|o9|0".
        extraInfo = string.Format("{0}|{1}|{2}|{3}|{4}|{5}", playerId, goodsId, serverTime, serverId, paymentOrder, testFlag);
        // Platforms with no branch below make no plugin call at all, though extraInfo is still
        // built.
        if (m_Platform == PlatformType.PLATFORM_QH_IOS_SHENHAO)
        {
			// objs[0] and objs[1] must be boxed doubles. An unboxing cast to double throws
			// InvalidCastException for any other type, including a boxed int.
			double count = (double)objs[0];
			double price = (double)objs[1];
			RuntimePlugin.CallFunctionNoReturn("BuyItemWithInfo", paymentOrder, goodsId, goodsBundleName, count, price);
        }
		else if (m_Platform == PlatformType.PLATFORM_360 || m_Platform == PlatformType.PLATFORM_BINGYONGHUI_DIANXIN || m_Platform == PlatformType.PLATFORM_BINGYONGHUI_LIANTONG || m_Platform == PlatformType.PLATFORM_BINGYONGHUI_YIDONG)
		{
			// Uses the same PayType setting as InitPlatform: 0 buys with count and price, and any
			// other value goes through PayToAnqu.
			int receiptMethod = RuntimeConfig.GetInt(RuntimeConfig.PayType, 0);
			if(receiptMethod == 0)
			{
				double count = (double)objs[0];
				double price = (double)objs[1];
				RuntimePlugin.CallFunctionNoReturn("BuyItemWithInfo", paymentOrder, goodsId, goodsBundleName, count, price);
			}
			else
			{
				//对方是以分为单位，我们是以元为单位
				double price = (double)objs[0] / 100;
				// objs[0] and objs[1] must be boxed doubles, and objs[2] and objs[4] strings;
				// objs[3] is not read. For example, objs[0] = 600.0 gives price 6, sent as "6".
				double count = (double)objs[1];
				string trackName = (string)objs[2];
				string serverName = (string)objs[4];
				RuntimePlugin.CallFunctionNoReturn("PayToAnqu", paymentOrder, goodsId, goodsBundleName, price.ToString(), count, trackName, extraInfo, serverName);
			}
		}
		else if (m_Platform == PlatformType.PLATFORM_UC)
		{
			// UC expects objs[0] to be a boxed int and objs[1..3] and objs[5] to be strings.
			// objs[4] may be anything whose ToString parses as a float: "6.5" gives 6.5f, while
			// non-numeric text makes float.Parse throw.
			int mServerId = (int)objs[0];
			string mRoleId = (string)objs[1];
			string mRoleName = (string)objs[2];
			string mGrade = (string)objs[3];
			float mRealMoney = float.Parse(objs[4].ToString());
			string mUrl = (string)objs[5];

			LogManager.Instance.Log("paymentOrder = {0}\nserverId = {1}\nroleId = {2}\nroleName = {3}\ngrade = {4}\nrealmoney = {5}\nurl = {6}\nextraInfo = {7}",
				paymentOrder,
				mServerId,
				mRoleId,
				mRoleName,
				mGrade,
				mRealMoney,
				mUrl,
				extraInfo);

			RuntimePlugin.CallFunctionNoReturn("BuyItemWithInfo", paymentOrder, mServerId, mRoleId, mRoleName, mGrade, mRealMoney, mUrl, extraInfo);
		}
		else if(m_Platform == PlatformType.PLATFORM_IOS_360)
		{
			// The casts are wrapped, so a wrong type or a short objs array is logged rather than
			// thrown. Null entries become empty strings, and the seven entries must be strings or
			// null.
			try
			{
				string productPrice = objs[0] == null ? string.Empty : (string)objs[0];
				string productOriginalPrice = objs[1] == null ? string.Empty : (string)objs[1];
				string productName = objs[2] == null ? string.Empty : (string)objs[2];
				string productId = objs[3] == null ? string.Empty : (string)objs[3];
				string productCount = objs[4] == null ? string.Empty : (string)objs[4];
				string roleId = objs[5] == null ? string.Empty : (string)objs[5];
				string roleName = objs[6] == null ? string.Empty : (string)objs[6];
				string orderInfo = "none";
				RuntimePlugin.CallFunctionNoReturn("BuyItemWithInfo", paymentOrder, goodsId, goodsBundleName, productPrice, productOriginalPrice, productName, productId, productCount, roleId, roleName, extraInfo, orderInfo);
			}
			catch(Exception ex)
			{
				LogManager.Instance.LogError(ex.ToString());
			}
		}
		else if(m_Platform == PlatformType.PLATFORM_IOS_ZHONGSHUWANGU)
		{
			// A null count becomes 0; otherwise objs[0] must be a boxed int.
			int count = objs[0] == null ? 0 : (int)objs[0];
			string goodsCurrencyType = objs[1] == null ? string.Empty : (string)objs[1];
			RuntimePlugin.CallFunctionNoReturn("BuyItemWithInfo", paymentOrder, goodsId, goodsBundleName, count, goodsCurrencyType, extraInfo);
		}
    }

    //记录日志
    public void DataLog(string key, params object[] objs)
    {
		// Only the key reaches the plugin and objs is ignored; other platforms send nothing.
		if (m_Platform == PlatformType.PLATFORM_QH_IOS_SHENHAO)
		{
			RuntimePlugin.CallFunctionNoReturn("DataLog", key);
		}
		else if (m_Platform == PlatformType.PLATFORM_360 || m_Platform == PlatformType.PLATFORM_BINGYONGHUI_DIANXIN || m_Platform == PlatformType.PLATFORM_BINGYONGHUI_LIANTONG || m_Platform == PlatformType.PLATFORM_BINGYONGHUI_YIDONG)
		{
			RuntimePlugin.CallFunctionNoReturn("DataLog", key);
		}
    }

    //记录日志(谈鉴接入)
    public void DataLog2(string key, params object[] objs)
    {
        if (m_Platform == PlatformType.PLATFORM_QH_IOS_SHENHAO)
        {
            // objs must hold at least one element, a string or null. PluginLogger always passes
            // one formatted string.
            string value = (string)objs[0];
            RuntimePlugin.CallFunctionNoReturn("onLogData", key, value);
        }
		else if (m_Platform == PlatformType.PLATFORM_360 || 
			m_Platform == PlatformType.PLATFORM_BINGYONGHUI_DIANXIN || 
			m_Platform == PlatformType.PLATFORM_BINGYONGHUI_LIANTONG || 
			m_Platform == PlatformType.PLATFORM_BINGYONGHUI_YIDONG)
		{
			// For the "Level" key these platforms first submit the player id, name, level and
			// area, then log the key and value like the others.
			if ("Level".Equals(key))
			{
				RuntimePlugin.CallFunctionNoReturn("SubmitData", DataManager.Instance.data_player.id, DataManager.Instance.data_player.name, DataManager.Instance.data_player.level.ToString(), CenterClient.Instance.areaNumber, CenterClient.Instance.areaName);
			}
			string value = (string)objs[0];
			RuntimePlugin.CallFunctionNoReturn("onLogData", key, value);
		}
        else if (
        m_Platform == PlatformType.PLATFORM_MI ||
			m_Platform == PlatformType.PLATFORM_MI_BINGYONGHUI ||
            m_Platform == PlatformType.PLATFORM_UC ||
            m_Platform == PlatformType.PLATFORM_IOS_360 ||
            m_Platform == PlatformType.PLATFORM_TORNEVEX ||
            m_Platform == PlatformType.PLATFORM_PPZS ||
			m_Platform == PlatformType.PLATFORM_YINGYONGBAO ||
			m_Platform == PlatformType.PLATFORM_QH_IOS_PPZS || 
			m_Platform == PlatformType.PLATFORM_LUNKU_IOS_91 || 
			m_Platform == PlatformType.PLATFORM_IOS_ZHONGSHUWANGU
            )
        {
            string value = (string)objs[0];
            RuntimePlugin.CallFunctionNoReturn("onLogData", key, value);
        }
        else if (m_Platform == PlatformType.PLATFORM_YIJIE)
        {
            string value = (string)objs[0];
            RuntimePlugin.CallFunctionNoReturn("onLogData", key, value);
            // YIJIE also calls SetEnterServer after every DataLog2 log, whatever the key.
            YijieSdkHelper.SetEnterServer();
        }
    }

    //注册成功
    public void LogRegistrationSucced(string playerId)
    {
        // Logged as an error on every call, whatever the platform.
        Debug.LogError("生成角色成功");
        if (m_Platform == PlatformType.PLATFORM_QH_IOS_SHENHAO)
        {
            RuntimePlugin.CallFunctionNoReturn("RegistrationSucced", playerId);
        }
		else if (m_Platform == PlatformType.PLATFORM_360 || m_Platform == PlatformType.PLATFORM_BINGYONGHUI_DIANXIN || m_Platform == PlatformType.PLATFORM_BINGYONGHUI_LIANTONG || m_Platform == PlatformType.PLATFORM_BINGYONGHUI_YIDONG)
		{
			RuntimePlugin.CallFunctionNoReturn("onLogRegSucced", playerId, CenterClient.Instance.areaName);
		}
		else if (m_Platform == PlatformType.PLATFORM_MI || m_Platform == PlatformType.PLATFORM_MI_BINGYONGHUI || m_Platform == PlatformType.PLATFORM_UC || m_Platform == PlatformType.PLATFORM_IOS_360 || 
        m_Platform == PlatformType.PLATFORM_TORNEVEX || m_Platform == PlatformType.PLATFORM_YIJIE || m_Platform == PlatformType.PLATFORM_PPZS || 
			m_Platform == PlatformType.PLATFORM_YINGYONGBAO || m_Platform == PlatformType.PLATFORM_QH_IOS_PPZS || m_Platform == PlatformType.PLATFORM_LUNKU_IOS_91
            || m_Platform == PlatformType.PLATFORM_IOS_ZHONGSHUWANGU)
		{
			RuntimePlugin.CallFunctionNoReturn("onLogRegSucced", playerId, CenterClient.Instance.areaName);
		}
        // Set after the plugin report, so the next LogLoginSuccess submits create-role data.
        registrationSucced = true;
        if (m_Platform == PlatformType.PLATFORM_UC)
        {
            // UC sends the daily HTTP login report with the player id passed in, because its
            // UserId stays empty; LogAuthSucced does the same.
            SendLoginStatus(playerId);
        }
    }

    //认证成功
    public void LogAuthSucced(string playerId)
    {
        if (m_Platform == PlatformType.PLATFORM_UC)
        {
            SendLoginStatus(playerId);
        }
    }

    public void SubmitDataToSdk(string key)
    {
        
        // Only PLATFORM_IOS_ZHONGSHUWANGU submits anything. Keys map to flags "0" to "3", and any
        // other key returns without a call.
        if (instance.GetPlatform() == PlatformType.PLATFORM_IOS_ZHONGSHUWANGU)
        {
            string sflag = "0";
            switch (key)
            {
                case "enterServer":
                    sflag = "0";
                    break;
                case "createrole":
                    sflag = "1";
                    break;
                case "levelup":
                    sflag = "2";
                    break;
                case "exitServer":
                    sflag = "3";
                    break;
			default:
				return;
            }

			//不同的flag调用好像没啥区别，应该是全给就行。
            string parasLeagueName = DataManager.Instance.data_League.myLeague == null ? string.Empty : DataManager.Instance.data_League.myLeague.name;
			long count1 = DataManager.Instance.data_playerResource.GetResourceNum(PlayerResourceType.PRT_COPPER);
			long count2 = DataManager.Instance.data_playerResource.GetResourceNum(PlayerResourceType.PRT_DIAMOND);
			// Seconds from 1970-01-01 to createTime, taken from the DateTime difference with no
			// time zone conversion and then reduced by the fixed 28800 below. Convert.ToInt64
			// rounds the fractional seconds to the nearest integer.
			long levelupTimeStamp = Convert.ToInt64((DataManager.Instance.data_player.createTime - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
			levelupTimeStamp -= 28800;

            // Arguments are positional: copper, area number, area name, player id, name, league,
            // VIP level, level, exp, diamonds, VIP total exp divided by 10, the timestamp and the
            // flag.
            RuntimePlugin.CallFunctionNoReturn("SubmitData", count1.ToString(),
                                                              CenterClient.Instance.areaNumber.ToString(),
                                                              CenterClient.Instance.areaName,
                                                              DataManager.Instance.data_player.id,
                                                              DataManager.Instance.data_player.name,
                                                              parasLeagueName,
                                                              DataManager.Instance.data_player.vipLevel.ToString(),
                                                              DataManager.Instance.data_player.level.ToString(),
                                                              DataManager.Instance.data_player.exp.ToString(),
                                                              count2.ToString(),
                                                              (DataManager.Instance.data_player.vipTotalExp / 10).ToString(),
                                                              levelupTimeStamp,
                                                              sflag
                );
        }
    }

    //角色登录
    public void LogLoginSuccess(string playerId)
    {
        //优先使用Center的ID
		string uid = string.IsNullOrEmpty(CenterClient.Instance.uid) ? playerId : CenterClient.Instance.uid;
		string nickName = DataManager.Instance.data_player.name;
		RuntimePlugin.CallFunctionNoReturn("onLogLoginSucced", playerId, nickName);

        LogManager.Instance.Log("PlatformTool.instance.GetPlatform(): " + instance.GetPlatform());
		if (instance.GetPlatform() == PlatformType.PLATFORM_UC)
        {
			// Uses the same creation timestamp computation as SubmitDataToSdk.
			long levelupTimeStamp = Convert.ToInt64((DataManager.Instance.data_player.createTime - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
			levelupTimeStamp -= 28800;
            RuntimePlugin.CallFunctionNoReturn("submitLoginGameRole", DataManager.Instance.data_player.id, DataManager.Instance.data_player.name, DataManager.Instance.data_player.level.ToString(), CenterClient.Instance.areaNumber.ToString(), CenterClient.Instance.areaName, levelupTimeStamp);
        }
        else if (instance.GetPlatform() == PlatformType.PLATFORM_360 || m_Platform == PlatformType.PLATFORM_BINGYONGHUI_DIANXIN || m_Platform == PlatformType.PLATFORM_BINGYONGHUI_LIANTONG || m_Platform == PlatformType.PLATFORM_BINGYONGHUI_YIDONG)
		{
			// Sends the same SubmitData arguments as the Level branch of DataLog2.
			RuntimePlugin.CallFunctionNoReturn("SubmitData", DataManager.Instance.data_player.id, DataManager.Instance.data_player.name, DataManager.Instance.data_player.level.ToString(), CenterClient.Instance.areaNumber, CenterClient.Instance.areaName);
		}
        else if (instance.GetPlatform() == PlatformType.PLATFORM_YINGYONGBAO)
        {
            YingYongBaoSDK.GetInstance().CallPayServer();
        }
        else
        {
            //易接SDK为服务器提供的接口。                
            //易接游戏崩溃时 取不到uid ，需要在数据初始话完成 并解决兼容问题。
            if (YijieSdkHelper.isUCSdk)
            {
                //yj UC      loginGameRole                
                YijieSdkHelper.SetDataForUC("loginGameRole");
            }
            else
            {
                // Every platform not matched above, including QH and YIJIE, lands in this branch.
                // Unless the helper reports a UC SDK, the role id, name, level and area go to
                // SetRoleData.
                YijieSdkPlugin.GetInstance().SetRoleData(DataManager.Instance.data_player.id,
                                                     DataManager.Instance.data_player.name,  //角色昵称（没有时传角色id）
                                                     DataManager.Instance.data_player.level.ToString(),
                                                     CenterClient.Instance.areaNumber.ToString(),
                                                     CenterClient.Instance.areaName);
            }
        }
        // Runs on every platform with CenterClient's uid, even when that uid is empty.
        YijieSdkPlugin.GetInstance().tdat_onLogin(CenterClient.Instance.uid);
        // After a registration, this reports create-role, plus createrole and regist data on
        // YIJIE; otherwise it reports enter-server. SubmitDataToSdk itself only acts on
        // PLATFORM_IOS_ZHONGSHUWANGU.
        if (registrationSucced)
        {
            SubmitDataToSdk("createrole");
            if (instance.GetPlatform() == PlatformType.PLATFORM_YIJIE)
            {
                if (YijieSdkHelper.isUCSdk)
                {
                    //yj UC       createrole                    
                    YijieSdkHelper.SetDataForUC("createrole");
                }
                else
                {
                    Debug.LogError("注册成功，开始易接的setdata");
                    // One string built by MakeSetDataString(false) is sent under both the
                    // createrole and regist keys.
                    string mStr = YijieSdkHelper.MakeSetDataString(false);
                    YijieSdkPlugin.GetInstance().SetData("createrole", mStr);
                    YijieSdkPlugin.GetInstance().SetData("regist", mStr);
                }
            }
        }
        else
        {
            SubmitDataToSdk("enterServer");
        }

        // The analytics account login uses the preferred uid computed at the top.
        TDAccount.instance.OnLogin(uid, DataManager.Instance.data_player.name);
    }

    //购买请求
    public void LogPurchaseStart(string orderId, string goodsId, double gameMoney, double realMoney, string currency)
    {
		// Each platform sends the same charge-request arguments with its own label last. PPZS,
		// LUNKU_IOS_91 and YINGYONGBAO use the enum name, and platforms with no branch, such as
		// QH_IOS_SHENHAO, send nothing.
		if (m_Platform == PlatformType.PLATFORM_QH)
        {
            RuntimePlugin.CallFunctionNoReturn("onLogChargeRequest", orderId, goodsId, realMoney, currency, gameMoney, "QH");
        }
		else if (m_Platform == PlatformType.PLATFORM_360 || m_Platform == PlatformType.PLATFORM_BINGYONGHUI_DIANXIN || m_Platform == PlatformType.PLATFORM_BINGYONGHUI_LIANTONG || m_Platform == PlatformType.PLATFORM_BINGYONGHUI_YIDONG)
		{
			RuntimePlugin.CallFunctionNoReturn("onLogChargeRequest", orderId, goodsId, realMoney, currency, gameMoney, "Anqu");
		}
		else if (m_Platform == PlatformType.PLATFORM_MI || m_Platform == PlatformType.PLATFORM_MI_BINGYONGHUI)
		{
			RuntimePlugin.CallFunctionNoReturn("onLogChargeRequest", orderId, goodsId, realMoney, currency, gameMoney, "MI");
		}
		else if (m_Platform == PlatformType.PLATFORM_UC)
		{
			RuntimePlugin.CallFunctionNoReturn("onLogChargeRequest", orderId, goodsId, realMoney, currency, gameMoney, "UC");
		}
		else if (m_Platform == PlatformType.PLATFORM_IOS_360)
		{
			RuntimePlugin.CallFunctionNoReturn("onLogChargeRequest", orderId, goodsId, realMoney, currency, gameMoney, "360");
		}
        else if (m_Platform == PlatformType.PLATFORM_IOS_ZHONGSHUWANGU)
        {
            RuntimePlugin.CallFunctionNoReturn("onLogChargeRequest", orderId, goodsId, realMoney, currency, gameMoney, "Zhishang");
        }
        else if (m_Platform == PlatformType.PLATFORM_PPZS)
        {
            RuntimePlugin.CallFunctionNoReturn("onLogChargeRequest", orderId, goodsId, realMoney, currency, gameMoney, m_Platform.ToString());
        }
        else if (m_Platform == PlatformType.PLATFORM_LUNKU_IOS_91)
        {
            RuntimePlugin.CallFunctionNoReturn("onLogChargeRequest", orderId, goodsId, realMoney, currency, gameMoney, m_Platform.ToString());
        }
		else if (m_Platform == PlatformType.PLATFORM_TORNEVEX)
		{
			RuntimePlugin.CallFunctionNoReturn("onLogChargeRequest", orderId, goodsId, realMoney, currency, gameMoney, "TorneVex");
		}
        else if (m_Platform == PlatformType.PLATFORM_YIJIE)
        {
            RuntimePlugin.CallFunctionNoReturn("onLogChargeRequest", orderId, goodsId, realMoney, currency, gameMoney, "Yijie");
        }
        else if (m_Platform == PlatformType.PLATFORM_YINGYONGBAO)
        {
            RuntimePlugin.CallFunctionNoReturn("onLogChargeRequest", orderId, goodsId, realMoney, currency, gameMoney, m_Platform.ToString());
        }
    }

    //购买完成
    public void LogPurchaseSucces(string orderId)
    {
		// Only the listed platforms report success. PLATFORM_QH_IOS_SHENHAO, PLATFORM_QH_IOS_PPZS
		// and PLATFORM_BINGYONGHUI_WOJIA are not among them.
		if (m_Platform == PlatformType.PLATFORM_QH ||
			m_Platform == PlatformType.PLATFORM_360 ||
            m_Platform == PlatformType.PLATFORM_BINGYONGHUI_DIANXIN ||
            m_Platform == PlatformType.PLATFORM_BINGYONGHUI_LIANTONG ||
            m_Platform == PlatformType.PLATFORM_BINGYONGHUI_YIDONG ||
            m_Platform == PlatformType.PLATFORM_MI ||
			m_Platform == PlatformType.PLATFORM_MI_BINGYONGHUI ||
            m_Platform == PlatformType.PLATFORM_UC ||
            m_Platform == PlatformType.PLATFORM_IOS_360 ||
            m_Platform == PlatformType.PLATFORM_TORNEVEX ||
            m_Platform == PlatformType.PLATFORM_YIJIE ||
            m_Platform == PlatformType.PLATFORM_PPZS ||
            m_Platform == PlatformType.PLATFORM_YINGYONGBAO ||
            m_Platform == PlatformType.PLATFORM_LUNKU_IOS_91 ||
			m_Platform == PlatformType.PLATFORM_IOS_ZHONGSHUWANGU
			)
        {
            RuntimePlugin.CallFunctionNoReturn("onLogChargeSuccess", orderId);
        }
    }

    //客户端提供提示条
    public void ShowHintLanguage(string message)
    {
    }

    //客户端提供提示条
	public void ShowHint(string message)
	{
    }

	/// <summary>
	/// 通知平台显示对话框一个Button
	/// </summary>
	/// <param name="title">Title.</param>
	/// <param name="message">Message.</param>
	/// <param name="ok">Ok.</param>
	/// <param name="callOk">Call ok.</param>
	/// <param name="callCancel">Call cancel.</param>
	public void MessageBoxLanguage(string title, string message, string ok, string callOk, string callCancel)
	{
	}

	/// <summary>
	/// 通知平台显示对话框一个Button
	/// </summary>
	/// <param name="title">Title.</param>
	/// <param name="message">Message.</param>
	/// <param name="ok">Ok.</param>
	/// <param name="callOk">Call ok.</param>
	/// <param name="callCancel">Call cancel.</param>
	public void MessageBox(string title, string message, string ok, string callOk, string callCancel)
	{
		// All five strings go unchanged to MessageBoxOne; callOk and callCancel travel as plain
		// strings, not delegates.
		RuntimePlugin.CallFunctionNoReturn("MessageBoxOne", title, message, ok, callOk, callCancel);
	}

	/// <summary>
	/// 通知平台显示对话框两个Button
	/// </summary>
	/// <param name="title">Title.</param>
	/// <param name="message">Message.</param>
	/// <param name="ok">Ok.</param>
	/// <param name="cancel">Cancel.</param>
	/// <param name="callOk">Call ok.</param>
	/// <param name="callCancel">Call cancel.</param>
	public void MessageBoxLanguage(string title, string message, string ok, string cancel, string callOk, string callCancel)
	{
	}

	/// <summary>
	/// 通知平台显示对话框两个Button
	/// </summary>
	/// <param name="title">Title.</param>
	/// <param name="message">Message.</param>
	/// <param name="ok">Ok.</param>
	/// <param name="cancel">Cancel.</param>
	/// <param name="callOk">Call ok.</param>
	/// <param name="callCancel">Call cancel.</param>
	public void MessageBox(string title, string message, string ok, string cancel, string callOk, string callCancel)
	{
		// Same as the one-button form with an added cancel label, forwarded to MessageBoxTwo.
		RuntimePlugin.CallFunctionNoReturn("MessageBoxTwo", title, message, ok, cancel, callOk, callCancel);
	}

	/// <summary>
	/// 通知平台显示进度对话框
	/// </summary>
	/// <param name="title">Title.</param>
	/// <param name="message">Message.</param>
	public void ShowProgressDialog(string title, string message)
	{
		RuntimePlugin.CallFunctionNoReturn("ShowProgressDialog", title, message);
	}

	/// <summary>
	/// 通知平台隐藏进度对话框
	/// </summary>
	public void HideProgressDialog()
	{
		// Pairs with ShowProgressDialog; this class keeps no record of whether a dialog is
		// showing.
		RuntimePlugin.CallFunctionNoReturn("HideProgressDialog");
	}
}
