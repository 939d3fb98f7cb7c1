// Stand-in of the Unity engine: Debug, prints to the console with a level prefix.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static readonly object s_Lock = new object();

        internal static void Write(LogType type, string message)
        {
            string prefix;
            switch (type)
            {
                case LogType.Error: prefix = "[Error] "; break;
                case LogType.Assert: prefix = "[Assert] "; break;
                case LogType.Warning: prefix = "[Warning] "; break;
                case LogType.Exception: prefix = "[Exception] "; break;
                default: prefix = "[Log] "; break;
            }
            lock (s_Lock)
            {
                // Each level goes to standard output with its prefix, without the stack trace
                // Unity's log attaches to messages.
                Console.Out.WriteLine(prefix + message);
                Console.Out.Flush();
            }
        }

        static string Text(object message) { return message == null ? "Null" : message.ToString(); }

        public static void Log(object message) { Write(LogType.Log, Text(message)); }
        public static void LogWarning(object message) { Write(LogType.Warning, Text(message)); }
        public static void LogError(object message) { Write(LogType.Error, Text(message)); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception == null ? "Null" : exception.ToString()); }

    }

    internal enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4,
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }
}
