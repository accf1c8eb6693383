// Stand-in for the Unity engine (UnityEngine.Application): a plain headless replacement, not the engine.
using System;
using System.IO;

namespace UnityEngine
{
    public sealed class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        // The folder named by GAME_DATA_DIR, else a folder under the user's home.
        public static string persistentDataPath
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                {
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".spaceshooter");
                }
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static string streamingAssetsPath
        {
            get { return Headless.Player.StreamingAssetsPath; }
        }

        public static int targetFrameRate { get; set; } = -1;

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }

        public static void Quit()
        {
            Headless.Player.QuitRequested = true;
        }

        // As in Unity, a handler's exception reaches neither the code that logged nor the other handlers.
        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            var handler = logMessageReceived;
            if (handler == null) return;
            foreach (LogCallback callback in handler.GetInvocationList())
            {
                try
                {
                    callback(condition, stackTrace, type);
                }
                catch (Exception e)
                {
                    Console.WriteLine("Exception in a log callback: " + e.GetType().Name + ": " + e.Message);
                }
            }
        }

        internal static void ResetLog()
        {
            logMessageReceived = null;
        }
    }
}
