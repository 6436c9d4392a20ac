// Stand-in for UniRx.Diagnostics (Logger, ObservableLogger): log entries go to a listener that LogToUnityDebug prints through UnityEngine.Debug.
using System;

namespace UniRx.Diagnostics
{
    public struct LogEntry
    {
        /// <summary>
        /// Level is a plain string here ("Log", "Warning", "Error" or "Exception"), where UniRx's
        /// LogEntry carries a UnityEngine.LogType instead.
        /// </summary>
        public string LoggerName; public string Level; public string Message; public Exception Exception;
        public override string ToString() { return "[" + LoggerName + "] " + Message + (Exception != null ? " " + Exception : ""); }
    }

    public class Logger
    {
        public string Name { get; private set; }
        public Logger(string loggerName) { Name = loggerName; }

        void Write(string type, object message, Exception e = null)
        {
            ObservableLogger.Publish(new LogEntry { LoggerName = Name, Level = type, Message = message == null ? "" : message.ToString(), Exception = e });
        }
        public void Debug(object message) { Write("Log", message); }
        public void Warning(object message) { Write("Warning", message); }
        public void Error(object message) { Write("Error", message); }
    }

    public static class ObservableLogger
    {
        static readonly Subject<LogEntry> listener = new Subject<LogEntry>();
        public static IObservable<LogEntry> Listener { get { return listener; } }
        internal static void Publish(LogEntry entry) { listener.OnNext(entry); }

        public static IDisposable LogToUnityDebug(this IObservable<LogEntry> source)
        {
            return source.Subscribe(e =>
            {
                switch (e.Level)
                {
                    case "Error": UnityEngine.Debug.LogError(e.ToString()); break;
                    case "Exception": UnityEngine.Debug.LogException(e.Exception); break;
                    case "Warning": UnityEngine.Debug.LogWarning(e.ToString()); break;
                    default: UnityEngine.Debug.Log(e.ToString()); break;
                }
            });
        }
    }
}
