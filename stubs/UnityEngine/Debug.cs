// Stand-in for the Unity engine (not available here): Debug. Everything goes to StandIn.Logs (and the console when
// UNITY_LOG_CONSOLE=1); errors and exceptions also go to StandIn.Errors.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static readonly bool toConsole = Environment.GetEnvironmentVariable("UNITY_LOG_CONSOLE") == "1";

        public static void Log(object message) { Write("Log", message, false); }
        /// <summary>
        /// The context object is dropped here; Unity uses it to link the console entry to that
        /// object in the editor.
        /// </summary>
        public static void Log(object message, Object context) { Write("Log", message, false); }
        public static void LogWarning(object message) { Write("Warning", message, false); }
        public static void LogWarning(object message, Object context) { Write("Warning", message, false); }
        public static void LogError(object message) { Write("Error", message, true); }
        public static void LogError(object message, Object context) { Write("Error", message, true); }
        public static void LogException(Exception exception) { Write("Exception", exception, true); }
        public static void LogException(Exception exception, Object context) { Write("Exception", exception, true); }

        static void Write(string kind, object message, bool error)
        {
            string text = message == null ? "Null" : message.ToString();
            lock (StandIn.Logs)
            {
                StandIn.Logs.Add(kind + ": " + text);
                if (error) StandIn.Errors.Add(text);
            }
            if (toConsole) Console.Error.WriteLine("[unity " + kind + "] " + text);
        }
    }
}
