// A plain stand-in for the Unity engine, not the engine itself: only the members that this
// project's files call. Each Debug call writes one tagged line to standard output, and
// Application.platform and Time.frameCount are settable so a test can play the editor and a frame.
using System;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        LinuxPlayer,
        OSXEditor,
        WindowsEditor
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; }
    }

    public static class Time
    {
        public static int frameCount { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine("Exception: " + exception);
        }
    }
}
