/*
 * Builds role-data JSON strings from the player and server-area state and sends them through
 * `YijieSdkPlugin.SetData` under the key constants below. `isUCSdk` gates `SetDataForUC` on the
 * channel of the last login result, while the `SetData_` methods share `MakeSetDataString` and
 * send without that check.
 */
using UnityEngine;
using System;
using System.Text;

public class YijieSdkHelper
{
    /// <summary>
    /// These keys are passed as the first argument to `YijieSdkPlugin.SetData`.
    /// </summary>
    public const string SET_DATA_KEY_REGIST = "regist";

    public const string SET_DATA_KEY_CREATE_ROLE = "createrole";

    public const string SET_DATA_KEY_ENTER_SERVER = "enterServer";

    public const string SET_DATA_KEY_LEVEL_UP = "levelup";

    public const string SET_DATA_KEY_EXIT_SERVER = "exitServer";

    /// <summary>
    /// This is compared against `loginResult.channelId` exactly as written, braces and hyphens
    /// included.
    /// </summary>
    private const string UC_CHANNEL_ID = "{F52F35C5-A04A1876}";

    /// <summary>
    /// 获取是不是UC 的SDK.
    /// </summary>
    /// <value><c>true</c> if is UCS sdk; otherwise, <c>false</c>.</value>
    public static bool isUCSdk
    {
        get
        {
            // Before any login result has parsed there is no channel to compare, so the answer is
            // false; `GetInstance` may create the SDK object here.
            if (YijieSdk.GetInstance().loginResult == null)
            {
                return false;
            }
            return UC_CHANNEL_ID.Equals(YijieSdk.GetInstance().loginResult.channelId);
        }
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    public static void SetDataForUC(string key)
    {
        if (!isUCSdk)
        {
            return;
        }

        long sec = 0;
        // This gives the seconds from 1970-01-01 to the player's create time, less 28800. For
        // example, a `createTime` of 1970-01-02 00:00 gives 86400 - 28800 = 57600.
        TimeSpan span = DataManager.Instance.data_player.createTime - (new DateTime(1970, 1, 1, 0, 0, 0, 0));
        sec = Convert.ToInt64(span.TotalSeconds);
        sec -= 28800;
        // Every value, numbers included, is written as a quoted JSON string.
        string json = "{";
        json += "\"roleId\":\"" + DataManager.Instance.data_player.TemporaryId + "\"";
        json += ",\"roleName\":\"" + DataManager.Instance.data_player.name + "\"";
        json += ",\"roleLevel\":\"" + DataManager.Instance.data_player.level.ToString() + "\"";
        json += ",\"zoneId\":\"" + CenterClient.Instance.areaNumber.ToString() + "\"";
        json += ",\"zoneName\":\"" + CenterClient.Instance.areaName + "\"";
        json += ",\"vip\":\"" + DataManager.Instance.data_player.vipLevel.ToString() + "\"";
        json += ",\"roleCTime\":\"" + sec.ToString() + "\"";
        json += "}";

        YijieSdkPlugin.GetInstance().SetData(key, json);
    }

    public static string MakeSetDataString(bool islevelup = false)
    {
        // The level-up time is `serverTime` divided by 1000 and truncated, so 5,000,999 gives
        // 5,000. It is filled only for level-up reports; other reports send 0.
        long LevelUpTime2 = islevelup ? (DataManager.Instance.serverTime / 1000) : 0;

        StringBuilder json = new StringBuilder();

        long sec = Convert.ToInt64((DataManager.Instance.data_player.createTime - (new DateTime(1970, 1, 1, 0, 0, 0, 0))).TotalSeconds);
        sec -= 28800;
        json.Append("{");
        
        // Unlike `SetDataForUC`, `roleId` here comes from `data_player.id`, and the balance and
        // `partyName` fields are added.
        json.Append("\"roleId\":\"").Append(DataManager.Instance.data_player.id.ToString()).Append("\",");
        json.Append("\"roleName\":\"").Append(DataManager.Instance.data_player.name).Append("\",");
        json.Append("\"roleLevel\":\"").Append(DataManager.Instance.data_player.level.ToString()).Append("\",");
        json.Append("\"zoneId\":\"").Append(CenterClient.Instance.areaNumber.ToString()).Append("\",");
        json.Append("\"zoneName\":\"").Append(CenterClient.Instance.areaName).Append("\",");
        json.Append("\"balance\":\"").Append(DataManager.Instance.data_playerResource.GetResourceNum(2)).Append("\",");
        json.Append("\"vip\":\"").Append(DataManager.Instance.data_player.vipLevel.ToString()).Append("\",");
        json.Append("\"partyName\":\"").Append("无帮派").Append("\",");
        json.Append("\"roleCTime\":\"").Append(sec.ToString()).Append("\",");
        json.Append("\"roleLevelMTime\":\"").Append(LevelUpTime2.ToString()).Append("\"");

        json.Append("}");

        return json.ToString();
    }

    /// <summary>
    /// 创建角色
    /// </summary>
    public static void SetData_CreateRole()
    {
        YijieSdkPlugin.GetInstance().SetData(YijieSdkHelper.SET_DATA_KEY_CREATE_ROLE, MakeSetDataString());
    }

    /// <summary>
    /// 升级
    /// </summary>
    public static void SetData_LevelUp()
    {
        // Only this report fills `roleLevelMTime`.
        YijieSdkPlugin.GetInstance().SetData(YijieSdkHelper.SET_DATA_KEY_LEVEL_UP, MakeSetDataString(true));
    }

    public static void SetEnterServer()
    {
        Debug.LogError("易接，enterserver setData");
        YijieSdkPlugin.GetInstance().SetData(YijieSdkHelper.SET_DATA_KEY_ENTER_SERVER, MakeSetDataString());
    }
}
