/*
 * Adapts a generic plugin interface to TDAccount.instance: CallFunctionNoReturn matches the
 * function name against fixed strings and turns the loosely typed args into wrapper calls, while
 * each value-returning method ignores its input and returns null, false or zero. Several events
 * pack fields into one colon-separated string in args[1]. Int32.Parse and Double.Parse follow the
 * current culture and throw on unreadable text, as does indexing past the end of args or a split
 * result.
 */
using System;

#region 网络游戏事件统计
public class TalkingDataPlugin : IRuntimePlugin
{
    public void CallFunctionNoReturn(string function, params object[] args)
    {
        LogManager.Instance.Log("TalkingDataPlugin.CallFunctionNoReturn ", function);
        
        if("onLoginSucced".Equals(function))
        {
            // More than one argument reports a registered login with args[1] as the user id,
            // exactly one reports an anonymous login, and none reports nothing.
            if (args.Length > 1)
            {
                TDAccount.instance.OnLogin(args[0].ToString(), args[1].ToString());
            }
            else if (args.Length == 1)
            {
                TDAccount.instance.OnLogin(args[0].ToString());
            }
        }

        else if ("onLogBindSucced".Equals(function))
        {
            TDAccount.instance.OnBindAccount(args[0].ToString(), args[1].ToString());
        }

        else if ("onLogRegSucced".Equals(function))
        {
        }

        else if ("onLogData".Equals(function))
        {
            //进入服务器
            if ("EnterServer".Equals(args[0]))
            {
               TDAccount.instance.OnEnterServer(args[1].ToString());
            }

            //玩家升级
            if ("Level".Equals(args[0]))
            {
                TDAccount.instance.OnLevelUp(Int32.Parse(args[1].ToString()));
            }

            //遇到系统赠与物品或虚拟货币时触发统计数据传输
            if ("Reward".Equals(args[0]))
            {
                // args[1] is "amount:reason", so "50:Bonus" gives amount 50 and reason "Bonus".
                string[] arr = args[1].ToString().Split(':');
                TDAccount.instance.OnReward(Double.Parse(arr[0]), arr[1]);
            }

            //游戏中决定购买物品时触发统计数据传输
            if ("OnPurchase".Equals(args[0]))
            {
                // args[1] is "item:count:price", so "Energy:2:30" reports 2 Energy bought for 30.
                string[] arr = args[1].ToString().Split(':');
                TDAccount.instance.OnPurchase(arr[0], Int32.Parse(arr[1]), Double.Parse(arr[2]));
            }

            //关卡，0:开始，1：通过，2：失败
            if ("PVE".Equals(args[0]))
            {
                // args[1] is "missionId:state[:cause]": 0 begins, 1 completes and 2 fails with
                // arr[2] as the cause, as in "Level3:2:Fight Fail". Any other state reports
                // nothing.
                string[] arr = args[1].ToString().Split(':');
                if ("0".Equals(arr[1]))
                {
                    TDAccount.instance.OnBegin(arr[0]);
                }
                if ("1".Equals(arr[1]))
                {
                    TDAccount.instance.OnCompleted(arr[0]);
                }
                if ("2".Equals(arr[1]))
                {
                    TDAccount.instance.OnFailed(arr[0], arr[2]);
                }
            }
        }

        else if ("onLogChargeRequest".Equals(function))
        {
            // Expects six args in the order order id, product id, currency amount, currency type,
            // virtual currency amount and payment type; both amounts are parsed from their string
            // form.
            TDAccount.instance.OnChargeRequest(args[0].ToString(), args[1].ToString(), Double.Parse(args[2].ToString()), args[3].ToString(), Double.Parse(args[4].ToString()), args[5].ToString());
        }

        else if ("onLogChargeSuccess".Equals(function))
        {
            TDAccount.instance.OnChargeSuccess(args[0].ToString());
        }
        else if ("OnUse".Equals(function))
        {

        }
    }

    public string CallFunctionReturnString(string function, params object[] args)
    {
        return null;
    }

    public bool CallFunctionReturnBool(string function, params object[] args)
    {
        return false;
    }

    public int CallFunctionReturnInt(string function, params object[] args)
    {
        return 0;
    }

    public float CallFunctionReturnFloat(string function, params object[] args)
    {
        return 0f;
    }

    public Int64 CallFunctionReturnLong(string function, params object[] args)
    {
        return 0L;
    }

}
#endregion
