/*
 * Runs the in-app purchase flow from the payment table to the final server result. BuyItem checks
 * the pay switch, asks the game server for a new order and records a recharge-begin analytics
 * event. OnGetNewOrder handles the server's new-order message: it builds the order details, tracks
 * the order in unCompletedOrderList on some platforms, works out the price and VIP value, and
 * hands the purchase to the platform SDK in that platform's format. OnSDKPayReturn parses the
 * SDK's reply and either forwards a receipt to the server or drops the pending order.
 * OnCompletedOrders clears the order, refreshes the waiting prompt and, on success, notifies the
 * receiver that BuyItem stored.
 */
using System.Collections.Generic;
using AlleFen;
using UnityEngine;
using soldaNia.mProject.gameServer.protos;
using soldaNia.mProject.centerServer.protos;

public class SData_Order
{
#region Flags

    /// <summary>
    /// 原始rmb数量，用作统计参数
    /// </summary>
    private double prepayRealMoney;

    /// <summary>
    /// Prompt keys for NetPromptManager. The first is shown while unCompletedOrderList has entries
    /// and is kept in step by RefreshConnectingState. The second is added just before a purchase
    /// goes to the SDK and removed at the start of OnSDKPayReturn.
    /// </summary>
    protected const string FLAG_UNCOMPLETEDORDEREXIST = "OLDER_CONNECTING_UNCOMPLETEDORDEREXIST"; // 有未完成的订单存在
    protected const string FLAG_WAIT_SDK_RESP         = "OLDER_CONNECTING_WAIT_SDK_RESP";         // 等待SDK返回

#endregion
    /// <summary>
    /// Set by Init. GetPaymentList uses it to run Init lazily, and only once the table manager has
    /// loaded.
    /// </summary>
    protected bool isInitialized = false;
    /// <summary>
    /// Receiver passed to the latest BuyItem call. A later call replaces it. On a successful
    /// completion it is sent "OnRechargeSuccess" by SendMessage.
    /// </summary>
    private GameObject _eventReceiver;
    /// <summary>
    /// Payment rows grouped by the platform parsed from each row. Init never clears it, so every
    /// extra call to Init appends all rows again.
    /// </summary>
    public QHDictionary<PlatformType, QHList<QH_Data_Payment>> paymentList = new QHDictionary<PlatformType, QHList<QH_Data_Payment>>();
    /// <summary>
    /// Amount and currency per order id, recorded only by the branch that pays through
    /// YijieSdkPlugin. OnCompletedOrders reads it back to report the payment.
    /// </summary>
    private Dictionary<string, PayInfo> _payInfoDict = new Dictionary<string, PayInfo>();
    /// <summary>
    /// Orders waiting for an SDK or server result, keyed by the order id string decoded from
    /// innerOrderId. RefreshConnectingState shows or hides the uncompleted-order prompt depending
    /// on whether this is empty.
    /// </summary>
    protected QHDictionary<string, Cm_Order_Details> unCompletedOrderList = new QHDictionary<string, Cm_Order_Details>();

    public SData_Order()
    {
    }

    public void Init()
    {
        // Iterates by index over keyList, reading each row through its key.
        QHDictionary<int, QH_Data_Payment> dict = TableManager.Instance.TablePayment.Datas();
        for (int i = 0; i < dict.Count; i++)
        {
            int                 key = dict.keyList[i];
            QH_Data_Payment value = dict[key];
            PlatformType        type = PlatformType.DEBUG;
            try
            {
                // Case-insensitive parse, so a table value of "steam" maps to STEAM. Enum.Parse
                // also accepts a numeric string, even one that matches no declared member.
                type = (PlatformType) System.Enum.Parse(typeof(PlatformType), value.PlatformType, true);
            }
            catch (System.Exception)
            {
                // A bad platform name only logs and skips that row. Loading continues, and the
                // flag below is still set.
                LogManager.Instance.LogError("策划童鞋， Payment表填错了， ID = ({0}) PlatformType = ({1}) 平台不存在", key, value.PlatformType);
                continue;
            }
            if (!paymentList.ContainsKey(type))
            {
                paymentList.Add(type, new QHList<QH_Data_Payment>());
            }
            paymentList[type].Add(value);
        }
        isInitialized = true;
    }

    public QHList<QH_Data_Payment> GetPaymentList(PlatformType platform)
    {
        // If the tables are not loaded yet, Init is not run and isInitialized stays false, so a
        // later call tries again.
        if (TableManager.Instance.IsInitialize)
        {
            if (!isInitialized)
            {
                Init();
            }
            if (paymentList.ContainsKey(platform))
            {
                return paymentList[platform];
            }
        }
        // A fresh empty list is returned both for an unknown platform and for unloaded tables, so
        // callers cannot tell the two apart.
        return new QHList<QH_Data_Payment>();
    }

    public QH_Data_Payment GetPaymentTableData(int id)
    {
        // Callers in this class null-check the result and treat null as an unknown goods id.
        return TableManager.Instance.TablePayment.GetElement(id);
    }

    /// <summary>
    /// 刷新Connecting状态
    /// </summary>
    protected void RefreshConnectingState()
    {
        // Each branch checks before adding or removing the prompt, so this method can be called
        // repeatedly without stacking duplicate prompts.
        if (unCompletedOrderList.Count > 0)
        {
            // 有未完成订单
            if (!NetPromptManager.Instance.HasConnectingPrompt(FLAG_UNCOMPLETEDORDEREXIST))
            {
                NetPromptManager.Instance.AddConnectingPrompt(FLAG_UNCOMPLETEDORDEREXIST);
            }
        }
        else
        {
            // 没有未完成的订单
            if (NetPromptManager.Instance.HasConnectingPrompt(FLAG_UNCOMPLETEDORDEREXIST))
            {
                NetPromptManager.Instance.RemoveConnectingPrompt(FLAG_UNCOMPLETEDORDEREXIST);
            }
        }
    }

    /// <summary>
    /// Returns true once the order request is sent. The purchase itself continues asynchronously
    /// through OnGetNewOrder, OnSDKPayReturn and OnCompletedOrders.
    /// </summary>
    public bool BuyItem(int goodId, int count, GameObject eventReceiver)
    {
        // 支付方式
        int payType = RuntimeConfig.GetInt(RuntimeConfig.PayType, 0);
        // A pay type of -1 disables payment. When the key is missing, the default of 0 lets the
        // purchase proceed.
        if (payType == -1)
        {
            // 支付关闭
            LogManager.Instance.Log("Pay Closed.");
            return false;
        }
        QH_Data_Payment tableData = GetPaymentTableData(goodId);
        if (tableData == null)
        {
            return false;
        }
        // Stored before the request goes out, so the success notification in OnCompletedOrders can
        // reach it later.
        _eventReceiver = eventReceiver;
        // Formats a price kept in hundredths as units with two decimals, for logging only. For
        // example 1299 becomes "12" + "." + "99", and 500 becomes "5.00".
        string price = (tableData.PlatformMoney / 100) + "." + (tableData.PlatformMoney % 100).ToString("d2");
        RuntimeCommon.Log("Buy item. uid: " + GameClient.Instance.playerId + ", goodName: " + tableData.GoodName + ", price: " + price);

        GGameMsgProcess.Instance.RequestOrder_NewPayment(goodId); // 请求一个新的订单
        Dictionary<string, object> d = new Dictionary<string, object>();
        d.Add(TDAccount.APK_PLAYER_ID, DataManager.Instance.data_player.id);
        d.Add(TDAccount.APK_PLAYER_LEVEL, DataManager.Instance.data_player.level.ToString());
        d.Add(TDAccount.APK_VIP_LEVEL, DataManager.Instance.data_player.vipLevel.ToString());
        // The VIP money amount is bucketed by TDAccount.GetVipMoneyRange rather than sent as a raw
        // count.
        d.Add(TDAccount.APK_VIP_MONEY, TDAccount.GetVipMoneyRange(DataManager.Instance.data_itemBag.GetNormalItemNum(2)));
        d.Add(TDAccount.APK_RECHARGE_MONEY, tableData.PlatformMoney.ToString());
        TDAccount.instance.onEvent(TDAccount.AID_RECHARGE_BEGIN, d);
        return true;
    }

    /// <summary>
    /// 获取了支付请求
    /// </summary>
    /// <param name="newOrder"></param>
    public void OnGetNewOrder(Sm_Order_NewOrder newOrder)
    {
        // Builds the order details from the server's reply. Nothing is tracked and no prompt is
        // raised until the goods row is found.
        Cm_Order_Details order = new Cm_Order_Details();
        // This decoded id is the key used in unCompletedOrderList and _payInfoDict, and it is the
        // first field of most SDK messages.
        string orderId = RuntimeCommon.GetStringByBuffer(newOrder.innerOrderId);
        order.goodId = newOrder.goodId;
        QH_Data_Payment goodInfo = GetPaymentTableData(order.goodId);
        // An unknown goods id shows a failure prompt and returns before the order is recorded or
        // sent to any SDK.
        if (goodInfo == null)
        {
            LogManager.Instance.LogError("Payment data not found. goodId: {0}", order.goodId);
            UIManager.Instance.PushPrompt("Pay failed.");
            return;
        }
        order.goodName = RuntimeCommon.GetBytesFromString(goodInfo.GoodName);
        order.innerOrderId = newOrder.innerOrderId;

        PlatformType platform = PlatformTool.instance.GetPlatform();
        // Only these two platform groups record the order here. The ContainsKey guard keeps the
        // first entry when an order id arrives twice.
        if (platform == PlatformType.STEAM || platform == PlatformType.DEBUG)
        {
            // 先将订单加入队列，等待支付(STEAM模拟平台)
            if (!unCompletedOrderList.ContainsKey(orderId))
            {
                unCompletedOrderList.Add(orderId, order);
            }
        }
        else if (platform == PlatformType.AnQuIos || platform == PlatformType.AnQuIosHaiWai || platform == PlatformType.AnQuIosHaiWai1 || platform == PlatformType.IPHONE_AN_QU_TW9)
        {
            // 支付方式
            int payType = RuntimeConfig.GetInt(RuntimeConfig.PayType, 0);
            // payType read just above does not affect this step. These iOS-type platforms record
            // the order the same way as the branch before.
            if (!unCompletedOrderList.ContainsKey(orderId))
            {
                unCompletedOrderList.Add(orderId, order);
            }
        }

        // The table price, treated as hundredths by the logging calls, is cast to double. It stays
        // 0 when TABLE.IsInvalid rejects it. LogPurchaseStart later receives price/100, so 600 is
        // logged as 6.
        double price = 0;
        if (!TABLE.IsInvalid(goodInfo.PlatformMoney))
        {
            price = (double) goodInfo.PlatformMoney;
        }
        prepayRealMoney = price;
        // testFlag is appended to every extraInfo string. testPayFlag == 1 replaces price in
        // several branches after prepayRealMoney has been captured, so completion analytics still
        // report the table price.
        int testFlag    = RuntimeConfig.GetInt(RuntimeConfig.TestFlag, 0);
        int testPayFlag = RuntimeConfig.GetInt(RuntimeConfig.TestPay1Yuan, 0);
        // vipValue is the sum of VipMoneyCount and ExtraVipMoney, each added only when valid. For
        // example 60 and 6 give 66.
        double vipValue = 0.0;
        if (!TABLE.IsInvalid(goodInfo.VipMoneyCount))
        {
            vipValue += goodInfo.VipMoneyCount;
        }
        if (!TABLE.IsInvalid(goodInfo.ExtraVipMoney))
        {
            vipValue += goodInfo.ExtraVipMoney;
        }
        if (platform == PlatformType.STEAM)
        {
            // The wait prompt goes up before the SDK call. It comes down in OnSDKPayReturn,
            // whatever the outcome.
            NetPromptManager.Instance.AddConnectingPrompt(FLAG_WAIT_SDK_RESP);
            PlatformTool.instance.BuyItem(orderId, order.goodId, RuntimeCommon.GetStringByBuffer(order.goodName), price, vipValue);
            PlatformTool.instance.LogPurchaseStart(orderId, order.goodId.ToString(), goodInfo.VipMoneyCount, price/100, "USD");
        }
        else if (platform == PlatformType.DEBUG)
        {
            NetPromptManager.Instance.AddConnectingPrompt(FLAG_WAIT_SDK_RESP);
            // Stands in for an SDK reply by calling OnSDKPayReturn synchronously with a four-part
            // colon message and an empty receipt. That call removes the prompt added on the line
            // above and sends the recorded order's receipt to the server.
            OnSDKPayReturn(true, string.Format("{0}:{1}:{2}:{3}", orderId, order.goodId, order.goodName, string.Empty));
            PlatformTool.instance.LogPurchaseStart(orderId, goodInfo.InnerId.ToString(), goodInfo.VipMoneyCount, price, "CNY");
        }
        else if (platform == PlatformType.AnQuIos || platform == PlatformType.AnQuIosHaiWai  || platform == PlatformType.AnQuIosHaiWai1 || platform == PlatformType.IPHONE_AN_QU_TW9)
        {
            LogManager.Instance.Log("platform == PlatformType.AnQuIos==============");
            // 支付方式
            int payType = RuntimeConfig.GetInt(RuntimeConfig.PayType, 0);
            LogManager.Instance.Log("Pay type " + payType);
            // Pay type 0 shows the wait prompt and uses the short BuyItem overload. Pay type 1
            // also passes a description, an extraInfo string and the player name, and adds no wait
            // prompt.
            if (payType == 0)
            {
                NetPromptManager.Instance.AddConnectingPrompt(FLAG_WAIT_SDK_RESP);

                string gName = RuntimeCommon.GetStringByBuffer(order.goodName);
                PlatformTool.instance.BuyItem(orderId, order.goodId, gName, price, vipValue);
                PlatformTool.instance.LogPurchaseStart(orderId, order.goodId.ToString(), goodInfo.VipMoneyCount, price/100, "CNY");
            }
            else if (payType == 1)
            {
                string goodName = RuntimeCommon.GetStringByBuffer(order.goodName);
                // Falls back to the goods name when the localized recharge title is empty. The
                // same fallback appears in every branch that builds goodDesc.
                string goodDesc = LanguageManager.GetValue(goodInfo.RechargeTitle);
                if (string.IsNullOrEmpty(goodDesc))
                {
                    goodDesc = goodName;
                }
                string playerName = DataManager.Instance.data_player.name;
                // Underscore-separated fields: player id, goods id, server time, area number,
                // order id, test flag. Other branches use the same order with '|' separators.
                string extraInfo  = string.Format("{0}_{1}_{2}_{3}_{4}_{5}", DataManager.Instance.data_player.id, order.goodId, DataManager.Instance.serverTime, CenterClient.Instance.areaNumber, orderId, testFlag);
                PlatformTool.instance.BuyItem(orderId, order.goodId, goodName, price, vipValue, goodDesc, extraInfo, playerName);
                PlatformTool.instance.LogPurchaseStart(orderId, order.goodId.ToString(), goodInfo.VipMoneyCount, price/100, "CNY");
            }
            else
            {
                // An unknown pay type returns here. The order recorded earlier in this method
                // stays in unCompletedOrderList, and the final warning log is skipped.
                LogManager.Instance.Log("Unknown payType. payType: " + payType);
                return;
            }
            LogManager.Instance.Log("platform == PlatformType.AnQuIos=======e=======");
        }
        else if (platform == PlatformType.Xiaomi || platform == PlatformType.XiaomiKr)
        {
            if (testPayFlag == 1)
            {
                // Under the test flag the price is forced to 100 before any value derived from it
                // is computed.
                price = 100;
            }
            NetPromptManager.Instance.AddConnectingPrompt(FLAG_WAIT_SDK_RESP);
            LogManager.Instance.Log("platform == PlatformType.Xiaomi====================");
            // This branch sends whole units, truncated. For example 650 becomes 6, and the test
            // price of 100 becomes 1.
            int    priceInt  = (int)(price / 100);
            string goodName  = RuntimeCommon.GetStringByBuffer(order.goodName);
            string extraInfo = string.Format("{0}|{1}|{2}|{3}|{4}|{5}", DataManager.Instance.data_player.id, order.goodId, DataManager.Instance.serverTime, CenterClient.Instance.areaNumber, orderId, testFlag);
            // This is the player's current VIP money balance from resources, not vipValue, which
            // is the amount this goods grants.
            long vipVlaue = DataManager.Instance.data_playerResource.GetResourceNum(RES_TYPE.VIP_MONEY);
            // An empty party name is sent when the player has no league.
            string partyName = DataManager.Instance.data_League.myLeague == null ? string.Empty : DataManager.Instance.data_League.myLeague.name;
            // The JSON object is built by hand. The braces are concatenated outside string.Format
            // because literal braces inside a format string would have to be doubled.
            string payInfo   = "{" + string.Format("\"orderId\":\"{0}\", \"unitPrice\":\"{1}\", \"extraInfo\":\"{2}\", \"vipMoneyBalance\":\"{3}\", \"vipLevel\":\"{4}\", \"playerLevel\":\"{5}\", \"partyName\":\"{6}\", \"playerName\":\"{7}\", \"playerId\":\"{8}\", \"serverName\":\"{9}\"", orderId, priceInt, extraInfo, vipVlaue, DataManager.Instance.data_player.vipLevel, DataManager.Instance.data_player.level, partyName, DataManager.Instance.data_player.name, DataManager.Instance.data_player.id, CenterClient.Instance.areaName) + "}";
            LogManager.Instance.Log("platform == PlatformType.Xiaomi==============" + goodName + ", " + priceInt);
            PlatformTool.instance.BuyItem(payInfo);
            PlatformTool.instance.LogPurchaseStart(orderId, goodInfo.InnerId.ToString(), goodInfo.VipMoneyCount, price/100, "CNY");
            LogManager.Instance.Log("platform == PlatformType.Xiaomi=======e=======");
        }
        else if (platform == PlatformType.Anzhi)
        {
            if (testPayFlag == 1)
            {
                price = 100;
            }
            NetPromptManager.Instance.AddConnectingPrompt(FLAG_WAIT_SDK_RESP);
            int    payType    = 0;
            string roleId     = DataManager.Instance.data_player.id;
            string roleName   = DataManager.Instance.data_player.name;
            string rolegrade  = DataManager.Instance.data_player.level.ToString();
            // Converted to units as a float. For example 650 becomes 6.5.
            float  unitPrice  = (float)(price / 100);
            string defaultUrl = "http://203.0.113.10:8080/payment_uc_PLACEHOLDER?";
            // The configured callback URL is used when present. A missing or empty config value
            // falls back to the default.
            string callBackUrl = RuntimeConfig.GetString(RuntimeConfig.PayCallbackUrl, defaultUrl);
            if (string.IsNullOrEmpty(callBackUrl))
            {
                callBackUrl = defaultUrl;
            }
            string goodName = RuntimeCommon.GetStringByBuffer(order.goodName);
            PlatformTool.instance.BuyItem(orderId, order.goodId, goodName, payType, roleId, roleName, rolegrade, unitPrice, callBackUrl);
            PlatformTool.instance.LogPurchaseStart(orderId, goodInfo.InnerId.ToString(), goodInfo.VipMoneyCount, price/100, "CNY");
        }
        else if (platform == PlatformType.u360)
        {
            if (testPayFlag == 1)
            {
                price = 100;
            }
            NetPromptManager.Instance.AddConnectingPrompt(FLAG_WAIT_SDK_RESP);
            // 参数（以下参数都需要服务器算法通过）
            string callBackInfo = orderId;                                                              // 支付透传信息
            string goodName     = RuntimeCommon.GetStringByBuffer(order.goodName);                      // 商品名称		string	是	长度不能超过10个汉字
            // The double price is sent as text. For example 600.0 becomes "600", which matches the
            // existing comment's unit of hundredths.
            string amount       = price.ToString();                                                     // 交易金额（单位分）	string	是	string类型，必须≥500
            string roleId       = DataManager.Instance.data_player.id;                                  // 游戏角色ID		string	是	区分玩家在游戏厂商的唯一身份标识
            string roleName     = DataManager.Instance.data_player.name;                                // 游戏角色名称		string	是
            string roleLevel    = "最后一个三国志";                                                // 游戏角色等级		string	是
            string defaultUrl   = "http://203.0.113.10:8080/payment_p360_PLACEHOLDER?";
            string callBackUrl  = RuntimeConfig.GetString(RuntimeConfig.PayCallbackUrl, defaultUrl);
            if (string.IsNullOrEmpty(callBackUrl))
            {
                callBackUrl = defaultUrl;
            }
            string userId    = PlatformTool.instance.UserId;
            string sessionId = PlatformTool.instance.SessionId;
            // The order id goes in as the pass-through value, so the platform's callback can name
            // the order.
            PlatformTool.instance.BuyItem(callBackInfo, order.goodId, goodName, amount, roleId, roleName, roleLevel, callBackUrl, userId, sessionId);
            PlatformTool.instance.LogPurchaseStart(orderId, goodInfo.InnerId.ToString(), goodInfo.VipMoneyCount, price/100, "CNY");
        }
        else if (platform == PlatformType.ZHISHANG)
        {
            if (testPayFlag == 1)
            {
                price = 100;
            }
            NetPromptManager.Instance.AddConnectingPrompt(FLAG_WAIT_SDK_RESP);
            // 参数（除callbackUrl以外，其他参数都需要服务器算法通过）
            string callbackInfo = orderId;                                                              // 支付回调透传参数
            string goodName = RuntimeCommon.GetStringByBuffer(order.goodName);                          // 商品名（不超过10中文字符）
            // Truncates to an integer in hundredths. The test price gives 100.
            int priceInt = (int)price;                                                                  // 商品价格（>499，单位：分）
            string defaultUrl = "http://zhishang.game.example:8080/payzhishang";
            string callBackUrl = RuntimeConfig.GetString(RuntimeConfig.PayCallbackUrl, defaultUrl);
            if (string.IsNullOrEmpty(callBackUrl))
            {
                callBackUrl = defaultUrl;
            }
            PlatformTool.instance.BuyItem(callbackInfo, order.goodId, goodName, priceInt, callBackUrl);
            PlatformTool.instance.LogPurchaseStart(orderId, goodInfo.InnerId.ToString(), goodInfo.VipMoneyCount, price/100, "CNY");
        }
        else if (platform == PlatformType.HuaWei)
        {
            if (testPayFlag == 1)
            {
                price = 100;
            }
            NetPromptManager.Instance.AddConnectingPrompt(FLAG_WAIT_SDK_RESP);
            LogManager.Instance.Log("platform == PlatformType.HuaWei====================");
            // unitPrice is sent in hundredths as text, not divided like the '|'-delimited branch
            // above that produces whole units.
            int    priceInt  = (int)price;
            string priceStr  = priceInt.ToString();
            string goodName  = RuntimeCommon.GetStringByBuffer(order.goodName);
            string goodDesc  = LanguageManager.GetValue(goodInfo.RechargeTitle);
            if (string.IsNullOrEmpty(goodDesc))
            {
                goodDesc = goodName;
            }
            string extraInfo = string.Format("{0}|{1}|{2}|{3}|{4}|{5}", DataManager.Instance.data_player.id, order.goodId, DataManager.Instance.serverTime, CenterClient.Instance.areaNumber, orderId, testFlag);
            // goodDesc fills both unitName and unitDesc in this payload.
            string payInfo   = "{" + string.Format("\"unitPrice\":\"{0}\", \"unitName\":\"{1}\", \"unitDesc\":\"{2}\", \"orderId\":\"{3}\", \"extraInfo\":\"{4}\"", priceStr, goodDesc, goodDesc, orderId, extraInfo) + "}";
            LogManager.Instance.Log("platform == PlatformType.HuaWei==============" + goodDesc + "," + goodName + ", " + priceStr);
            PlatformTool.instance.BuyItem(payInfo);
            PlatformTool.instance.LogPurchaseStart(orderId, goodInfo.InnerId.ToString(), goodInfo.VipMoneyCount, price/100, "CNY");
            LogManager.Instance.Log("platform == PlatformType.HuaWei=======e=======");
        }
        else if (platform == PlatformType.Dangle)
        {
            NetPromptManager.Instance.AddConnectingPrompt(FLAG_WAIT_SDK_RESP);
            LogManager.Instance.Log("platform == PlatformType.Dangle====================");
            int    priceInt  = (int)price;
            string priceStr  = priceInt.ToString();
            string goodName  = RuntimeCommon.GetStringByBuffer(order.goodName);
            string goodDesc  = LanguageManager.GetValue(goodInfo.RechargeTitle);
            if (string.IsNullOrEmpty(goodDesc))
            {
                goodDesc = goodName;
            }
            string playerName = DataManager.Instance.data_player.name;
            string extraInfo  = string.Format("{0}|{1}|{2}|{3}|{4}|{5}", DataManager.Instance.data_player.id, order.goodId, DataManager.Instance.serverTime, CenterClient.Instance.areaNumber, orderId, testFlag);
            // Key names come from SdkParams rather than literals, with the values laid out in the
            // same order as the other JSON branches.
            string payInfo    = "{" + string.Format("\"{0}\":\"{1}\", \"{2}\":\"{3}\", \"{4}\":\"{5}\", \"{6}\":\"{7}\", \"{8}\":\"{9}\"", 
                SdkParams.unitPriceKey, priceStr, SdkParams.unitNameKey, goodDesc, SdkParams.unitDescKey, goodDesc, SdkParams.orderIdKey, orderId, 
                SdkParams.extraInfoKey, extraInfo, SdkParams.serverNameKey, CenterClient.Instance.areaNumber, SdkParams.partyNameKey, playerName) + "}";
            LogManager.Instance.Log("platform == PlatformType.Dangle==============" + goodDesc + "," + goodName + ", " + priceStr);
            PlatformTool.instance.BuyItem(payInfo);
            PlatformTool.instance.LogPurchaseStart(orderId, goodInfo.InnerId.ToString(), goodInfo.VipMoneyCount, price/100, "CNY");
            LogManager.Instance.Log("platform == PlatformType.Dangle=======e=======");
        }
        else if (platform == PlatformType.PPS_Android)
        {
            // Only LogPurchaseStart is reached in this branch. No wait prompt is raised and no SDK
            // purchase call is made.
            int    gId     = order.goodId;
            string gName   = RuntimeCommon.GetStringByBuffer(order.goodName);
            int    areaId  = CenterClient.Instance.areaNumber;
            string plyaerId = DataManager.Instance.data_player.id;
            string pName    = DataManager.Instance.data_player.name;
            int    pPriceF  = (int)price;
            string pPriceS  = (pPriceF / 100).ToString() + "." + (pPriceF % 100).ToString("d2");
            PlatformTool.instance.LogPurchaseStart(orderId, goodInfo.InnerId.ToString(), goodInfo.VipMoneyCount, price/100, "USD");
        }
        else if (platform == PlatformType.Zhifubao)
        {
            // No wait prompt is raised here, so OnSDKPayReturn has no prompt of its own to remove
            // for this path.
            if (testPayFlag == 1)
            {
                price = 100;
            }
            int    priceInt  = (int)price;
            string goodName  = RuntimeCommon.GetStringByBuffer(order.goodName);
            string goodDesc  = LanguageManager.GetValue(goodInfo.RechargeTitle);
            if (string.IsNullOrEmpty(goodDesc))
            {
                goodDesc = goodName;
            }
            int    count      = 1;
            string extraInfo  = string.Format("{0}|{1}|{2}|{3}|{4}|{5}", DataManager.Instance.data_player.id, order.goodId, DataManager.Instance.serverTime, CenterClient.Instance.areaNumber, orderId, testFlag);
            // Pays through YijieSdkPlugin with a count of 1 and an empty final argument.
            YijieSdkPlugin.GetInstance().Pay(priceInt, goodDesc, count, extraInfo, string.Empty);
            PlatformTool.instance.LogPurchaseStart(orderId, goodInfo.InnerId.ToString(), goodInfo.VipMoneyCount, price/100, "CNY");
            // A repeated order id logs a warning and replaces the stored PayInfo, so the latest
            // amount wins.
            if (_payInfoDict.ContainsKey(orderId))
            {
                LogManager.Instance.LogWarning("Order id dupplicated. " + orderId);
                _payInfoDict[orderId] = new PayInfo() { payAmount = priceInt, payCurrency = "CNY" };
            }
            else
            {
                _payInfoDict.Add(orderId, new PayInfo() { payAmount = priceInt, payCurrency = "CNY" });
            }
        }
        else if (platform == PlatformType.KuPai)
        {
            if (testPayFlag == 1)
            {
                price = 100;
            }
            NetPromptManager.Instance.AddConnectingPrompt(FLAG_WAIT_SDK_RESP);
            LogManager.Instance.Log("platform == PlatformType.KuPai====================");
            int    priceInt  = (int)price;
            string priceStr  = priceInt.ToString();
            string goodName  = RuntimeCommon.GetStringByBuffer(order.goodName);
            string goodDesc  = LanguageManager.GetValue(goodInfo.RechargeTitle);
            if (string.IsNullOrEmpty(goodDesc))
            {
                goodDesc = goodName;
            }
            string extraInfo = string.Format("{0}|{1}|{2}|{3}|{4}|{5}", DataManager.Instance.data_player.id, order.goodId, DataManager.Instance.serverTime, CenterClient.Instance.areaNumber, orderId, testFlag);
            string payInfo   = "{" + string.Format("\"unitPrice\":\"{0}\", \"unitName\":\"{1}\", \"unitDesc\":\"{2}\", \"orderId\":\"{3}\", \"extraInfo\":\"{4}\"", priceStr, goodDesc, goodDesc, orderId, extraInfo) + "}";
            LogManager.Instance.Log("platform == PlatformType.KuPai==============" + goodDesc + "," + goodName + ", " + priceStr);
            PlatformTool.instance.BuyItem(payInfo);
            PlatformTool.instance.LogPurchaseStart(orderId, goodInfo.InnerId.ToString(), goodInfo.VipMoneyCount, price/100, "CNY");
            LogManager.Instance.Log("platform == PlatformType.KuPai=======e=======");
        }
        else if (platform == PlatformType.YingYongBao)
        {
            if (testPayFlag == 1)
            {
                // The test price is 10 here, not the 100 used by the other branches.
                price = 10;
            }
            NetPromptManager.Instance.AddConnectingPrompt(FLAG_WAIT_SDK_RESP);
            LogManager.Instance.Log("platform == PlatformType.YingYongBao====================");
            int    priceInt  = (int)price;
            string priceStr  = priceInt.ToString();
            string goodName  = RuntimeCommon.GetStringByBuffer(order.goodName);
            string goodDesc  = LanguageManager.GetValue(goodInfo.RechargeTitle);
            if (string.IsNullOrEmpty(goodDesc))
            {
                goodDesc = goodName;
            }
            string defaultUrl = null;
            // The config default is an empty string, and an empty result becomes null. The payload
            // below then carries notifyURL only when a URL is configured.
            string callBackUrl = RuntimeConfig.GetString(RuntimeConfig.PayCallbackUrl, string.Empty);
            if (string.IsNullOrEmpty(callBackUrl))
            {
                callBackUrl = defaultUrl;
            }
            string extraInfo = string.Format("{0}|{1}|{2}|{3}|{4}|{5}", DataManager.Instance.data_player.id, order.goodId, DataManager.Instance.serverTime, CenterClient.Instance.areaNumber, orderId, testFlag);
            string payInfo   = "{" + string.Format("\"unitPrice\":\"{0}\", \"unitName\":\"{1}\", \"unitDesc\":\"{2}\", \"orderId\":\"{3}\",\"serverId\":\"{4}\", \"playerId\":\"{5}\",\"unitId\":\"{6}\",\"extraInfo\":\"{7}\"", priceStr, goodDesc, goodDesc, orderId, CenterClient.Instance.areaNumber.ToString(), DataManager.Instance.data_player.id, order.goodId, extraInfo) + "}";
            if (callBackUrl != null)
            {
                // Same fields as the payload above, with notifyURL appended as the ninth value.
                payInfo = "{" + string.Format("\"unitPrice\":\"{0}\", \"unitName\":\"{1}\", \"unitDesc\":\"{2}\", \"orderId\":\"{3}\",\"serverId\":\"{4}\", \"playerId\":\"{5}\",\"unitId\":\"{6}\",\"extraInfo\":\"{7}\",\"notifyURL\":\"{8}\"", priceStr, goodDesc, goodDesc, orderId, CenterClient.Instance.areaNumber.ToString(), DataManager.Instance.data_player.id, order.goodId, extraInfo, callBackUrl) + "}";
            }
            LogManager.Instance.Log("platform == PlatformType.YingYongBao==============" + goodDesc + "," + goodName + ", " + priceStr);
            UnityEngine.Debug.Log("应用宝支付： " + payInfo);
            PlatformTool.instance.BuyItem(payInfo);
            PlatformTool.instance.LogPurchaseStart(orderId, goodInfo.InnerId.ToString(), goodInfo.VipMoneyCount, price/100, "CNY");
            LogManager.Instance.Log("platform == PlatformType.YingYongBao=======e=======");
        }

        // Reached by every branch. Only the two early returns, for an unknown goods id or an
        // unknown pay type, skip it.
        LogManager.Instance.LogWarning("LogPurchaseStart {0}", orderId);
    }

    /// <summary>
    /// SDK支付回调
    /// </summary>
    /// <param name="succed">是否支付成功</param>
    /// <param name="message">支付返回值</param>
    public void OnSDKPayReturn(bool succed, string message)
    {
        // The wait prompt is removed first on every call, for every platform and for success or
        // failure.
        NetPromptManager.Instance.RemoveConnectingPrompt(FLAG_WAIT_SDK_RESP);
        PlatformType platform = PlatformTool.instance.GetPlatform();
        string orderId = string.Empty;
        // Expects "orderId:goodId:name:receipt". This branch has no length check, so fewer than
        // four parts, or a non-numeric goods id, throws.
        if (platform == PlatformType.STEAM)
        {
            // 将接受到的订单ID返回服务器找回诸产数据
            string[] subMessages = message.Split(':');
            orderId = subMessages[0];
            int goodId = int.Parse(subMessages[1]);
            string gName = subMessages[2];
            string receipt = subMessages[3];
            // Only a tracked order is acted on. Success attaches the receipt and sends it to the
            // server, and the order stays listed until OnCompletedOrders. Failure drops the order
            // and refreshes the prompt. An untracked id is ignored.
            if (unCompletedOrderList.ContainsKey(orderId))
            {
                if (succed)
                {
                    unCompletedOrderList[orderId].receipt = RuntimeCommon.GetBytesFromString(receipt);       // 真凭只有平台自己知道， 需要验证
                    GGameMsgProcess.Instance.RequestOrder_Receipt(unCompletedOrderList[orderId]);
                }
                else
                {
                    unCompletedOrderList.Remove(orderId);
                    RefreshConnectingState();
                }
            }
        }
        else if (platform == PlatformType.AnQuIos || platform == PlatformType.AnQuIosHaiWai || platform == PlatformType.AnQuIosHaiWai1 || platform == PlatformType.IPHONE_AN_QU_TW9)
        {
            LogManager.Instance.Log("OnGetNewOrder == PlatformType.AnQuIos============== message: " + message);
            // Starts from the configured pay type. It is replaced by the message's first field
            // when that field parses, and kept when parsing fails.
            int payType = RuntimeConfig.GetInt(RuntimeConfig.PayType, 0);    // 支付方式
            string[] subMessages = message.Split(':');
            // Fewer than two colon-separated parts is rejected, but the prompt state is still
            // refreshed.
            if (subMessages.Length < 2)
            {
				LogManager.Instance.LogError("OnSDKPayReturn message is invalid. message: " + message);
                RefreshConnectingState();
				return;
            }
            try
            {
                payType = int.Parse(subMessages[0]);
            }
            catch (System.Exception)
            {
                LogManager.Instance.LogError("payType is invalid. {0}", message);
            }
            // Pay type 0 expects "payType:orderId:goodId:name:receipt", five parts in all.
            if (payType == 0)
            {
                if (subMessages.Length < 5)
                {
                    LogManager.Instance.LogError("OnSDKPayReturn message is invalid. message: " + message);
                    RefreshConnectingState();
                    return;
                }
                orderId = subMessages[1];
                if (string.IsNullOrEmpty(orderId))
                {
                    RefreshConnectingState();
                    return;
                }
                int goodId = 0;
                try
                {
                    // An unparsable goods id is logged and left at 0, and processing still
                    // continues.
                    goodId = int.Parse(subMessages[2]);
                }
                catch (System.Exception)
                {
                    LogManager.Instance.LogError("goodId is invalid. {0}", message);
                }
                string gName = subMessages[3];
                string receipt = subMessages[4];
                if (unCompletedOrderList.ContainsKey(orderId))
                {
                    if (succed)
                    {
                        unCompletedOrderList[orderId].receipt = RuntimeCommon.GetBytesFromString(receipt);       // 真凭只有平台自己知道， 需要验证
                        LogManager.Instance.LogError("SyncOrder. orderId: {0}", orderId);
                        GGameMsgProcess.Instance.RequestOrder_Receipt(unCompletedOrderList[orderId]);
                    }
                    else
                    {
                        unCompletedOrderList.Remove(orderId);
                        RefreshConnectingState();
                    }
                }
                else
                {
                    // A successful reply for an order not in the list still reaches the server,
                    // using details rebuilt from the message fields.
                    if (succed)
                    {
                        Cm_Order_Details orderDetails = new Cm_Order_Details();
                        orderDetails.goodId = goodId;
                        orderDetails.goodName = RuntimeCommon.GetBytesFromString(gName);
                        orderDetails.innerOrderId = RuntimeCommon.GetBytesFromString(orderId);
                        orderDetails.receipt = RuntimeCommon.GetBytesFromString(receipt);
                        LogManager.Instance.LogError("SyncOrder. orderId: {0}", orderId);
                        GGameMsgProcess.Instance.RequestOrder_Receipt(orderDetails);
                    }
                    else
                    {
                        RefreshConnectingState();
                    }
                }
            }
            else
            {
                // For any other pay type only the order id is used. The order is dropped and no
                // receipt is sent, whether or not the payment succeeded.
                if (subMessages.Length < 2)
                {
                    LogManager.Instance.LogError("OnSDKPayReturn message is invalid. message: " + message);
                    RefreshConnectingState();
                    return;
                }
                orderId = subMessages[1];
                if (unCompletedOrderList.ContainsKey(orderId))
                {
                    unCompletedOrderList.Remove(orderId);
                }
                RefreshConnectingState();
            }
        }
        else if (platform == PlatformType.DEBUG)
        {
            // 将接受到的订单ID返回服务器找回诸产数据
            string[] subMessages = message.Split(':');
            // Same four-part format as the STEAM branch, produced by the synchronous call in
            // OnGetNewOrder with an empty receipt.
            orderId = subMessages[0];
            int goodId = int.Parse(subMessages[1]);
            string gName = subMessages[2];
            string receipt = subMessages[3];
            if (unCompletedOrderList.ContainsKey(orderId))
            {
                if (succed)
                {
                    unCompletedOrderList[orderId].receipt = RuntimeCommon.GetBytesFromString(receipt);       // 真凭只有平台自己知道， 需要验证
                    GGameMsgProcess.Instance.RequestOrder_Receipt(unCompletedOrderList[orderId]);
                }
                else
                {
                    unCompletedOrderList.Remove(orderId);
                    RefreshConnectingState();
                }
            }
        }
        else if (platform == PlatformType.Xiaomi || platform == PlatformType.XiaomiKr)
        {
            // For this platform the whole message is the order id.
            orderId = message;
            if (unCompletedOrderList.ContainsKey(orderId))
            {
                unCompletedOrderList.Remove(orderId);
                RefreshConnectingState();
            }
        }
        else if (platform == PlatformType.Anzhi)
        {
            string[] subMessages = message.Split(':');
            orderId = subMessages[0];
            // The price field must parse as a float or this line throws. Only orderId is used
            // afterwards.
            float    price   = float.Parse(subMessages[1]);
            string   goodName = subMessages[2];
            if (unCompletedOrderList.ContainsKey(orderId))
            {
                unCompletedOrderList.Remove(orderId);
                RefreshConnectingState();
            }
        }
        else if (platform == PlatformType.u360 || platform == PlatformType.ZHISHANG || platform == PlatformType.HuaWei || platform == PlatformType.Dangle)
        {
            string[] subMessages = message.Split(':');
            orderId = subMessages[0];
            string price   = subMessages[1];
            string goodName = subMessages[2];
            if (unCompletedOrderList.ContainsKey(orderId))
            {
                unCompletedOrderList.Remove(orderId);
                RefreshConnectingState();
            }
        }
        else if (platform == PlatformType.KuPai)
        {
            string[] subMessages = message.Split(':');
            orderId = subMessages[0];
            string price   = subMessages[1];
            if (unCompletedOrderList.ContainsKey(orderId))
            {
                unCompletedOrderList.Remove(orderId);
                RefreshConnectingState();
            }
        }
        else if (platform == PlatformType.YingYongBao)
        {
            string[] subMessages = message.Split(':');
            orderId = subMessages[0];
            string price   = subMessages[1];
            if (unCompletedOrderList.ContainsKey(orderId))
            {
                unCompletedOrderList.Remove(orderId);
                RefreshConnectingState();
            }
        }
    }

    /// <summary>
    /// 已完成的订单
    /// </summary>
    /// <param name="resultCode"> 0 充值成功 -1 服务器问题 -2 伪支付 -3 接受以前的支付</param>
    public void OnCompletedOrders(int resultCode, Sm_Order_Details detail)
    {
        // A null detail is ignored entirely, so the pending list and the prompt stay as they were.
        if (detail == null)
        {
            return;
        }
        string orderId = RuntimeCommon.GetStringByBuffer(detail.innerOrderId);
        LogManager.Instance.LogWarning("OnCompletedOrders {0}", orderId);
        // The order is dropped and the prompt refreshed for every result code. Only code 0 goes on
        // to success handling.
        if (unCompletedOrderList.ContainsKey(orderId))
        {
            unCompletedOrderList.Remove(orderId);
        }
        RefreshConnectingState();
        if (resultCode == 0)
        {
            PlatformType platform = PlatformTool.instance.GetPlatform();
            if (platform == PlatformType.DEBUG)
            {
                LogManager.Instance.Log("{0} 购买成功", orderId);
            }
            else if (platform == PlatformType.Xiaomi || platform == PlatformType.XiaomiKr)
            {
                PlatformTool.instance.MessageBox("购买成功", string.Empty, "确认", string.Empty, string.Empty);
            }
            else if (platform == PlatformType.Anzhi)
            {
                LogManager.Instance.Log("{0} 购买成功", orderId);
            }
            else if (platform == PlatformType.u360 || platform == PlatformType.ZHISHANG || platform == PlatformType.HuaWei || platform == PlatformType.Dangle)
            {
                LogManager.Instance.Log("{0} 购买成功", orderId);
            }
            else if (platform == PlatformType.Zhifubao)
            {
                // Reports the amount and currency saved when this order was started. It is skipped
                // when no PayInfo was recorded for the order.
                if (_payInfoDict.ContainsKey(orderId))
                {
                    PayInfo info = _payInfoDict[orderId];
                    YijieSdkPlugin.GetInstance().tdat_onPay(DataManager.Instance.data_player.id, orderId, info.payAmount, info.payCurrency, "Yijie");
                }
            }
            // Unity's bool conversion on GameObject is also false for a destroyed object, so a
            // receiver destroyed after BuyItem is logged instead of messaged.
            if (_eventReceiver)
            {
                _eventReceiver.SendMessage("OnRechargeSuccess");
            }
            else
            {
                RuntimeCommon.Log("_eventReceiver is null.");
            }
            PlatformTool.instance.LogPurchaseSucces(orderId);
            Dictionary<string, object> d = new Dictionary<string, object>();
            d.Add(TDAccount.APK_PLAYER_ID, DataManager.Instance.data_player.id);
            d.Add(TDAccount.APK_PLAYER_LEVEL, DataManager.Instance.data_player.level.ToString());
            d.Add(TDAccount.APK_VIP_LEVEL, DataManager.Instance.data_player.vipLevel.ToString());
            d.Add(TDAccount.APK_VIP_MONEY, TDAccount.GetVipMoneyRange(DataManager.Instance.data_itemBag.GetNormalItemNum(2)));
            // Reports the table price saved by the most recent OnGetNewOrder, which is not
            // necessarily the order completing here.
            d.Add(TDAccount.APK_RECHARGE_MONEY, prepayRealMoney.ToString());
            TDAccount.instance.onEvent(TDAccount.AID_RECHARGE_COMPLETE, d);
        }
    }

    /// <summary>
    /// Value type stored in _payInfoDict. Updating an entry means storing a whole new struct, as
    /// OnGetNewOrder does for a repeated order id.
    /// </summary>
    private struct PayInfo
    {
        public int payAmount;
        public string payCurrency;
    }
}
