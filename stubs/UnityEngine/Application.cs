/*
 * Stand-in of Unity's Application, Screen, Time, Debug, Resources and Random: a plain replacement
 * written from the game's calls. Application.dataPath is the Assets folder beside the binaries.
 */
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor,
        WindowsPlayer,
        WindowsWebPlayer,
        WindowsEditor,
        IPhonePlayer,
        Android,
    }

    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception,
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        /// <summary>
        /// This is a settable field here, fixed at WindowsPlayer unless code sets it. In Unity it
        /// is a read-only property that reports the real platform.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;

        public static string loadedLevelName { get; private set; }

        public static string dataPath
        {
            get { return AppContext.BaseDirectory.Replace('\\', '/').TrimEnd('/') + "/Assets"; }
        }

        public static string persistentDataPath
        {
            get { return AppContext.BaseDirectory.Replace('\\', '/').TrimEnd('/') + "/PersistentData"; }
        }

        /// <summary>Scenes are not written: the level is only recorded and logged.</summary>
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Debug.Log("LoadLevel " + name);
        }

        internal static void Log(string message, LogType type)
        {
            if (logMessageReceived != null)
            {
                // The stack trace is always empty here, whereas Unity passes the logging call's
                // stack trace.
                logMessageReceived(message, string.Empty, type);
            }
        }
    }

    public struct Resolution
    {
        public int width;
        public int height;
    }

    public static class Screen
    {
        private static Resolution resolution = new Resolution { width = 1136, height = 640 };

        public static int width
        {
            get { return resolution.width; }
        }

        public static int height
        {
            get { return resolution.height; }
        }

        public static Resolution currentResolution
        {
            get { return resolution; }
        }

        public static void SetResolution(int width, int height, bool fullScreen)
        {
            // The new resolution takes effect at once here, whereas Unity applies the change when
            // the current frame ends.
            resolution = new Resolution { width = width, height = height };
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Application.Log(message == null ? "Null" : message.ToString(), LogType.Log);
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Resources
    {
        /// <summary>
        /// A .prefab file gives a GameObject of its name outside the scene (prefabs are not parsed);
        /// any other file gives a TextAsset; null when missing.
        /// </summary>
        public static Object Load(string path)
        {
            string full = Application.dataPath + "/Resources/" + path;
            string dir = Path.GetDirectoryName(full);
            string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(full) + ".*") : new string[0];
            if (files.Length == 0)
            {
                return null;
            }
            string name = Path.GetFileNameWithoutExtension(files[0]);
            if (files[0].EndsWith(".prefab"))
            {
                return new GameObject(false) { name = name };
            }
            return new TextAsset { name = name, text = File.ReadAllText(files[0]) };
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }
}
