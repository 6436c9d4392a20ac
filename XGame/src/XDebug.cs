/*
 * Routes Unity drawing and logging calls through one static switch, dropping every call unless
 * Enable is true. Text messages get a local-time prefix from AddTimestamp before they reach
 * Unity's Debug. All callers share the one static flag, so setting it anywhere turns output on or
 * off everywhere.
 */
using UnityEngine;
/// <summary>
/// 公用的Debug打印类，方便开启或关闭打印
/// </summary>
public class XDebug
{
    /// <summary>
    /// Starts false, so nothing is drawn or logged until Enable is set to true.
    /// </summary>
    private static bool mEnable;

    public static bool Enable
    {
        get { return mEnable; }
        set { mEnable = value; }

    }
    /// <summary>
    /// 添加一个时间戳
    /// </summary>
    private static string AddTimestamp(object message)
    {
        // Milliseconds follow a colon rather than a dot. A null message leaves only the bracketed
        // time and a trailing space.
        return "[" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff") + "] " + message;
    }
    #region 重写的方法
    /// <summary> 在Scene视图中绘制用于可视化调试的线条 </summary>
    /// <param name="start">起点</param>
    /// <param name="end">终点</param>
    /// <param name="color">颜色</param>
    /// <param name="duration">线条保持可见的时间</param>
    public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
    {
        if (mEnable)
            Debug.DrawLine(start, end, color, duration);
    }
    /// <summary>绘制射线</summary>
    public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration)
    {
        if (mEnable)
            Debug.DrawRay(start, dir, color, duration);
    }
  
    
   
    public static void Log(object message)
    {
        if (mEnable)
            Debug.Log(AddTimestamp(message));
    }
    public static void Log(object message, Object context)
    {
        if (mEnable)
            Debug.Log(AddTimestamp(message), context);
    }
    public static void LogError(object message)
    {
        if (mEnable)
            Debug.LogError(AddTimestamp(message));
    }
    public static void LogError(object message, Object context)
    {
        if (mEnable)
            Debug.LogError(AddTimestamp(message), context);
    }
    public static void LogWarning(object message)
    {
        if (mEnable)
            Debug.LogWarning(AddTimestamp(message));
    }
    public static void LogWarning(object message, Object context)
    {
        if (mEnable)
            Debug.LogWarning(AddTimestamp(message), context);
    }
    /// <summary>
    /// Exceptions skip AddTimestamp, so their entries carry no time prefix, unlike the log methods
    /// above.
    /// </summary>
    public static void LogException(System.Exception exception)
    {
        if (mEnable)
            Debug.LogException(exception);
    }
    public static void LogException(System.Exception exception, Object context)
    {
        if (mEnable)
            Debug.LogException(exception, context);
    }
    #endregion

}
