// Stand-in for the Unity engine: Debug. Each log line goes to standard output and to the
// Application log callbacks with its LogType (logMessageReceived only on the main thread).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static readonly object s_Lock = new object();
        [ThreadStatic] static bool s_InCallback;

        public static void Log(object message) { Write(message, LogType.Log); }
        public static void LogWarning(object message) { Write(message, LogType.Warning); }
        public static void LogError(object message) { Write(message, LogType.Error); }

        public static void LogException(Exception exception)
        {
            Emit(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception);
        }

        static void Write(object message, LogType type)
        {
            // Only errors carry a stack trace here, so plain logs and warnings reach the log
            // callbacks with an empty one; Unity by default passes a stack trace with those too.
            string trace = type == LogType.Error ? new System.Diagnostics.StackTrace(2, true).ToString() : "";
            Emit(message == null ? "Null" : message.ToString(), trace, type);
        }

        static void Emit(string text, string trace, LogType type)
        {
            lock (s_Lock)
            {
                Console.Out.WriteLine(type == LogType.Log ? text : type + ": " + text);
                if (type == LogType.Exception) Console.Out.WriteLine(trace);
                Console.Out.Flush();
            }
            if (s_InCallback) return;
            s_InCallback = true;
            try { Application.RaiseLog(text, trace, type, EngineHost.IsMainThread); }
            catch (Exception e) { Console.Out.WriteLine("Exception in a log callback: " + e); }
            finally { s_InCallback = false; }
        }
    }
}
