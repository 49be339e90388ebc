/*
 * Parses a JSON array of version entries with JsonFx and keeps two of them. The entry whose
 * versionCode is -1 becomes the global settings, and the entry matching the versionCode given to
 * the constructor becomes the current settings. OnlineVersionConfigData is the record each array
 * element is read into. Both classes override ToString to dump their contents.
 */
using UnityEngine;
/// <summary>
/// 存放 version.config 文件解析之后的 数据
/// </summary>
public class OnlineVersionConfig
{
    /// <summary>
    /// Static, so jsonString returns the text of the most recently constructed instance, shared by
    /// all of them.
    /// </summary>
    static string _jsonString;
    /// <summary>
    /// Stays null when the JSON has no entry with that versionCode, so callers must check before
    /// use.
    /// </summary>
    OnlineVersionConfigData _globalConfig;
    OnlineVersionConfigData _curConfig;
    public OnlineVersionConfig(string jsonstring, int versionCode)
    {
        _jsonString = jsonstring;
        JsonFx.Json.JsonReaderSettings setting = new JsonFx.Json.JsonReaderSettings();
        setting.AllowNullValueTypes = true;
        setting.AllowUnquotedObjectKeys = false;

        JsonFx.Json.JsonReader reader = new JsonFx.Json.JsonReader(jsonstring, setting);
        OnlineVersionConfigData[] datas = (OnlineVersionConfigData[])reader.Deserialize(typeof(OnlineVersionConfigData[]));
        // Later entries overwrite earlier ones. With entries -1, 10101 and 10102 and versionCode
        // 10102, globalConfig is the first and curConfig the third.
        for (int i = 0; i < datas.Length; i++)
        {
            if (datas[i].versionCode == -1)   //全局数据
            {
                _globalConfig = datas[i];
            }
            else if (datas[i].versionCode == versionCode) //当前版本对应的数据
            {
                _curConfig = datas[i];
            }
        }
    }
    public static string jsonString
    {
        get { return _jsonString; }
    }
    public OnlineVersionConfigData globalConfig
    {
        get { return _globalConfig; }
    }
    public OnlineVersionConfigData curConfig
    {
        get { return _curConfig; }
    }

    public override string ToString()
    {
        return "globalConfig:\n" + _globalConfig + "\ncurConfig\n" + _curConfig;
    }
}

public class OnlineVersionConfigData
{
    /// <summary>
    /// version.config 里的数据访问该类处理
    /// </summary>
    public int versionCode;            //版本号 10101 这样的
    public int noticeVisible;          //是否下载更新红点提示
    public string noticeUrl;           //游戏公告网址
    public string downloadUrl;         //游戏下载页面网址
    public int platform;              //0 正式平台  10 测试平台  20 IOS평台 21IOS테스트平台
    public string centerIp;            //网关地址
    public int centerPort;            //网关地址端口
    public string httpPath;            //服务器列表的http地址
    public string loginAddress;       //登陆地址
    public string registerAddress;    //注册地址
    public string guestRegisterAddress;//游客地址
    public string getAreaUrl;
    public string getLastAreaUrl;
    public string loginLogUrl;
    public string payCallbackUrl;       // 订单id 回调地址
    public string testFlag;       // 1正式环境, 2测试环境，3预发布环境
    public string testPay1Yuan;   //  “孙猴子称号”是否可购买1元，  false不可购买。 true可购买
    public string closeBetaServerId; // 关闭临潼测服：13016   关闭阿房宫测服：136001
    public string payType;        //　1 　返利场　　2　　理财场　　 5 　 单机　　10　　官方电信场
    public OnlineVersionConfigData()
    {

    }
    public override string ToString()
    {
        // Placeholders are numbered in argument order, so payCallbackUrl is {13} and loginLogUrl
        // is {14}. A new field needs both a label line and an argument at the same index.
        return string.Format(GetType().ToString() + @"(
versionCode: {0}
noticeVisible: {1}
noticeUrl: {2}
downloadUrl: {3}
platform: {4}
centerIp: {5}
centerPort: {6}
httpPath: {7}
loginAddress: {8}
registerAddress: {9}
guestRegisterAddress: {10}
getAreaUrl: {11}
getLastAreaUrl: {12}
payCallbackUrl: {13}
loginLogUrl: {14}
testFlag: {15}
testPay1Yuan: {16}
closeBetaServerId: {17}
payType: {18}
)
",         versionCode,
            noticeVisible,
            noticeUrl,
            downloadUrl,
            platform,
            centerIp,
            centerPort,
            httpPath,
            loginAddress,
            registerAddress,
            guestRegisterAddress,
            getAreaUrl,
            getLastAreaUrl,
            payCallbackUrl,
            loginLogUrl,
            testFlag,
            testPay1Yuan,
            closeBetaServerId,
            payType
        );
    }
}
