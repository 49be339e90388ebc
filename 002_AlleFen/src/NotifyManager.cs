/*
 * Routes notifications keyed by NOTIYFY_TYPE to multicast delegates held in two dictionaries, one
 * for persistent handlers and one for handlers that fire a single time. AddNotify combines
 * handlers with += and DeleteNotify detaches them with -=. OnTrigger calls the persistent handlers
 * first, then takes out the whole one-shot entry and calls it. OnTriggerCoroutine runs the same
 * sequence inside a coroutine and waits on the Coroutine each invocation returns. All callers
 * share the lazily created static instance.
 */
using AlleFen;
using UnityEngine;
using System.Collections;

public class NotifyManager
{
    // 通知事件
    public delegate Coroutine NotifyEvent(params object[] eventParams);

    // 全局通知以程序启动与结束为start-end
    protected static NotifyManager _instance;
    /// <summary>
    /// Persistent handlers. An entry stays after its handlers are detached and is pruned by the
    /// next trigger of that type.
    /// </summary>
    public QHDictionary<NOTIYFY_TYPE, NotifyEvent> eventList = new QHDictionary<NOTIYFY_TYPE, NotifyEvent>();
    /// <summary>
    /// One-shot handlers. Any trigger of the type removes the entry together with every handler in
    /// it.
    /// </summary>
    public QHDictionary<NOTIYFY_TYPE, NotifyEvent> eventListOnlyOnce = new QHDictionary<NOTIYFY_TYPE, NotifyEvent>();

    public NotifyManager()
    {
        eventList.Clear();
    }

    public static NotifyManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new NotifyManager();
            }
            return _instance;
        }
    }

    public void AddNotify(NOTIYFY_TYPE ntype, NotifyEvent notify, bool onlyOnce = false)
    {
        if (notify == null)
        {
            return;
        }
        if (onlyOnce)
        {
            if (eventListOnlyOnce.ContainsKey(ntype))
            {
                // Adding the same handler twice makes it run twice per trigger, and one
                // DeleteNotify detaches only one of those copies.
                eventListOnlyOnce[ntype] += notify;
            }
            else
            {
                eventListOnlyOnce.Add(ntype, notify);
            }
        }
        else
        {
            if (eventList.ContainsKey(ntype))
            {
                eventList[ntype] += notify;
            }
            else
            {
                eventList.Add(ntype, notify);
            }
        }
    }

    public void DeleteNotify(NOTIYFY_TYPE ntype, NotifyEvent notify, bool onlyOnce = false)
    {
        if (notify == null)
        {
            return;
        }
        if (onlyOnce)
        {
            if (eventListOnlyOnce.ContainsKey(ntype) && (eventListOnlyOnce[ntype] != null))
            {
                eventListOnlyOnce[ntype] -= notify;
            }
        }
        else
        {
            if (eventList.ContainsKey(ntype) && (eventList[ntype] != null))
            {
                eventList[ntype] -= notify;
            }
        }
    }

    public void OnTrigger(NOTIYFY_TYPE ntype, params object[] eventParams)
    {
        if (eventList.ContainsKey(ntype))
        {
            // When -= has emptied the chain the value is null, so the key is removed here rather
            // than in DeleteNotify.
            if (eventList[ntype] == null)
            {
                eventList.Remove(ntype);
            }
            else
            {
                eventList[ntype](eventParams);
            }
        }

        if (eventListOnlyOnce.ContainsKey(ntype))
        {
            // The entry is removed before the call, so a handler that registers itself again as
            // one-shot creates a fresh entry that waits for the next trigger.
            NotifyEvent onceEvent = eventListOnlyOnce[ntype];
            eventListOnlyOnce.Remove(ntype);
            if (onceEvent != null)
            {
                onceEvent(eventParams);
            }
        }
    }

    public Coroutine OnTriggerCoroutine(NOTIYFY_TYPE ntype, params object[] eventParams)
    {
        return Common.StartCoroutine(OnTriggerCoroutine_Ienu(ntype,eventParams));
    }

    protected IEnumerator OnTriggerCoroutine_Ienu(NOTIYFY_TYPE ntype, params object[] eventParams)
    {
        if (eventList.ContainsKey(ntype))
        {
            if (eventList[ntype] == null)
            {
                eventList.Remove(ntype);
            }
            else
            {
                // Invoking a multicast delegate returns only the last handler's Coroutine, so this
                // waits only on that one.
                yield return eventList[ntype](eventParams);
            }
        }

        if (eventListOnlyOnce.ContainsKey(ntype))
        {
            NotifyEvent onceEvent = eventListOnlyOnce[ntype];
            // The one-shot entry is removed before the awaited call. A trigger of the same type
            // that arrives meanwhile does not run those handlers again.
            eventListOnlyOnce.Remove(ntype);
            if (onceEvent != null)
            {
                yield return onceEvent(eventParams);
            }
        }
    }
}
