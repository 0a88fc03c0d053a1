// Stand-in for UnityEngine: Debug writing log lines to a text writer (the console by default).
using System;
using System.IO;

namespace UnityEngine
{
    public static class Debug
    {
        public static TextWriter Output { get; set; } = Console.Out;

        public static void Log(object message)
        {
            Output.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Output.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            LogError(exception);
        }

        public static void Break()
        {
        }
    }
}
