/*
 * Turns server item-change notices into PluginLogger events. Entries for item id 2 are logged as
 * rewards when added and as purchases when removed.
 */
using System;
using UnityEngine;
using soldaNia.mProject.gameServer.protos;


public class GGameLogMsgProcess : GTCPMsgProcess
{
    private static GGameLogMsgProcess _instance = null;
    public static GGameLogMsgProcess Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GGameLogMsgProcess();
            }
            return _instance;
        }
    }

    protected override void Initialize_impl()
    {
        RegMsgProcess((int)GMessageDefine.MsgTypeGameServer.SM_ITEM_CHANGE_LOG, typeof(NSMItemChangeLog), OnItemChangeLog);
    }

    /// <summary>
    /// Change types other than ADD and REDUCE are ignored. The cause buffer is decoded again for
    /// each matching item.
    /// </summary>
    private void OnItemChangeLog(GTCPMessage message)
    {
        NSMItemChangeLog msg = message as NSMItemChangeLog;

        // 收益 则记录日志
        if (msg.msg.type == Sm_ItemChangeLog.ChangeType.ADD)
        {
            // A reward whose cause decodes to "Recharge" is skipped. Every other id-2 entry is
            // logged with its count and cause.
            for (int i = 0; i < msg.msg.items.Count; i++)
            {
                if (msg.msg.items[i].id == 2)
                {
                    string cause = RuntimeCommon.GetStringByBuffer(msg.msg.cause);
                    if ("Recharge".Equals(cause))
                    {
                        continue;
                    }
                    PluginLogger.Instance.LogReward(msg.msg.items[i].count, cause);
                }
            }
        }
        else if (msg.msg.type == Sm_ItemChangeLog.ChangeType.REDUCE)
        {
            for (int i = 0; i < msg.msg.items.Count; i++)
            {
                if (msg.msg.items[i].id == 2)
                {
                    string cause = RuntimeCommon.GetStringByBuffer(msg.msg.cause);
                    // An empty cause falls back to the caller buffer. The purchase is logged with
                    // 1 and the item count as its second and third arguments.
                    if (string.IsNullOrEmpty(cause))
                    {
                        cause = RuntimeCommon.GetStringByBuffer(msg.msg.caller);
                    }
                    PluginLogger.Instance.LogPurchase(cause, 1, msg.msg.items[i].count);
                }
            }
        }
    }
}
