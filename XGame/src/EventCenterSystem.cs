/// <summary>
/// 唯一参数事件：
///    步骤1：UIConfig.COMMAND_EVENT_ID，EVT_XXXXXXXX = XXX
///    步骤2.1：监听此事件命令：EventCenterSystem.AddEventListener()/EventCenterSystem.AddAsyncEventListener()
///    步骤2.2：执行在第一步注册的事件
///    
/// </summary>
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// All state is static, so every instance shares the same listener tables and queue; DespatchEvent
/// runs synchronous listeners at once, while listeners on the async table are run later from
/// LateUpdate.
/// </summary>
public class EventCenterSystem : MonoBehaviour
{
    /// <summary>
    /// 事件监听字典
    /// </summary>
    private static Dictionary<string, List<Action<object>>> EventHandlerDic =
        new Dictionary<string, List<Action<object>>>();
    /// <summary>
    /// Holds listeners that DespatchEvent does not call directly; their events are queued and run
    /// in LateUpdate.
    /// </summary>
    private static Dictionary<string, List<Action<object>>> AsyncEventHandlerDic =
        new Dictionary<string, List<Action<object>>>();
    /// <summary>
    /// 消息队列
    /// </summary>
    private static List<XTuple<string, object>> mEventQueue = new List<XTuple<string, object>>();

    /// <summary>
    /// Only the synchronous table is cleared; async listeners and queued events stay because they
    /// are static and outlive this instance.
    /// </summary>
    private void OnDestroy()
    {
        EventHandlerDic.Clear();
    }

    void LateUpdate()
    {
        if (mEventQueue.Count > 0)
        {
            // Count is re-read each pass, so an event that a listener queues here for a new type
            // still runs in this frame before the Clear below.
            for (int i = 0; i < mEventQueue.Count; i++)
            {
                ExecuteAsyncHandler(mEventQueue[i].Value1, mEventQueue[i].Value2);
            }
            mEventQueue.Clear();
        }
    }
    /// <summary>
    /// Duplicates are not checked, so the same delegate added twice is called twice per dispatch.
    /// </summary>
    public static void AddEventListener(string type, Action<object> function)
    {
        if (!EventHandlerDic.TryGetValue(type, out List<Action<object>> functionList))
        {
            functionList = new List<Action<object>>();
            EventHandlerDic[type] = functionList;
        }
        functionList.Add(function);
    }

    public static void AddAsyncEventListener(string type, Action<object> function)
    {
        if (!AsyncEventHandlerDic.TryGetValue(type, out List<Action<object>> functionList))
        {
            functionList = new List<Action<object>>();
            AsyncEventHandlerDic[type] = functionList;
        }
        functionList.Add(function);
    }

    /// <summary>
    /// List.Remove drops only the first matching entry, and the type key is removed once its list
    /// is empty.
    /// </summary>
    public static void RemoveEventListener(string type, Action<object> function)
    {
        if (EventHandlerDic.TryGetValue(type, out List<Action<object>> functionList))
        {
            functionList.Remove(function);
            if (functionList.Count == 0)
            {
                EventHandlerDic.Remove(type);
            }
        }
    }

    public static void RemoveAsyncEventListener(string type, Action<object> function)
    {
        if (AsyncEventHandlerDic.TryGetValue(type, out List<Action<object>> functionList))
        {
            functionList.Remove(function);
            if (functionList.Count == 0)
            {
                AsyncEventHandlerDic.Remove(type);
            }
        }
    }

    /// <summary>
    /// Queuing happens only if an async listener exists when the event is sent. A type already in
    /// the queue keeps one entry and only its latest param: sending "A" with 1 then 2 in one frame
    /// runs A's async listeners once, with 2.
    /// </summary>
    public static void DespatchEvent(string type, object param)
    {
        ExecuteHandler(type, param);
        if (AsyncEventHandlerDic.ContainsKey(type))
        {
            for (int i = 0; i < mEventQueue.Count; i++)
            {
                if (mEventQueue[i].Value1 == type)
                {
                    mEventQueue[i].Value2 = param;
                    return;
                }
            }
            mEventQueue.Add(new XTuple<string, object>(type, param));
        }
    }

    private static void ExecuteHandler(string type, object param)
    {
        if (EventHandlerDic.TryGetValue(type, out List<Action<object>> functionList))
        {
            // The index only advances past a listener still at it after its call; removing a null
            // delegate, or a listener removing itself, leaves i on the next entry.
            for (int i = 0; i < functionList.Count;)
            {
                Action<object> function = functionList[i];
                if (function != null && function.Method != null)
                {
                    try
                    {
                        function(param);
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged and the loop goes on, so one failing listener
                        // does not stop the ones after it.
                        XDebug.LogError(ex.ToString());
                    }
                    if (i < functionList.Count && functionList[i] == function) ++i;
                }
                else
                {
                    // Null delegates, or ones with no Method, are dropped without advancing i.
                    functionList.RemoveAt(i);
                }
            }
            // Dropping an empty key lets later dispatches of this type end at the TryGetValue
            // check.
            if (functionList.Count == 0)
            {
                EventHandlerDic.Remove(type);
            }
        }
    }

    private static void ExecuteAsyncHandler(string type, object param)
    {
        if (AsyncEventHandlerDic.TryGetValue(type, out List<Action<object>> functionList))
        {
            // Same walk as ExecuteHandler, applied to the async table with the param kept from the
            // last dispatch of the frame.
            for (int i = 0; i < functionList.Count;)
            {
                Action<object> function = functionList[i];
                if (function != null && function.Method != null)
                {
                    try
                    {
                        function(param);
                    }
                    catch (Exception ex)
                    {
                        XDebug.LogError(ex.ToString());
                    }
                    if (i < functionList.Count && functionList[i] == function) ++i;
                }
                else
                {
                    functionList.RemoveAt(i);
                }
            }
            if (functionList.Count == 0)
            {
                AsyncEventHandlerDic.Remove(type);
            }
        }
    }
}
