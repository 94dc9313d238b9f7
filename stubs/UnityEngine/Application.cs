// Stand-in for the Unity engine (not available here): Application (paths under StandIn.DataFolder, scene loading,
// Quit, OpenURL, a desktop platform), Screen and SleepTimeout.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
    }

    public static class Application
    {
        public static string persistentDataPath { get { return Folder("persistent"); } }
        public static string temporaryCachePath { get { return Folder("cache"); } }
        public static string dataPath { get { return Folder("data"); } }
        public static string streamingAssetsPath { get { return Folder("streaming"); } }

        static string Folder(string sub)
        {
            string path = Path.Combine(StandIn.DataFolder, sub);
            Directory.CreateDirectory(path);
            return path;
        }

        public static RuntimePlatform platform
        {
            // Only WindowsPlayer or LinuxPlayer come back, so a Mac reports LinuxPlayer, where
            // Unity gives OSXPlayer.
            get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : RuntimePlatform.LinuxPlayer; }
        }

        public static bool isPlaying { get { return true; } }

        public static string loadedLevelName { get { return StandIn.LoadedScene; } }

        public static void LoadLevel(string name) { Scenes.Load(name); }

        public static AsyncOperation LoadLevelAsync(string name) { return Scenes.LoadAsync(name); }

        /// <summary>
        /// Only a flag is set and the program keeps running, whereas Unity closes the player.
        /// </summary>
        public static void Quit() { StandIn.QuitCalled = true; }

        public static void OpenURL(string url) { StandIn.OpenedUrls.Add(url); }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public struct Resolution
    {
        public int width;
        public int height;
    }

    public static class Screen
    {
        public static int width { get; set; } = 1024;
        public static int height { get; set; } = 768;
        // The display's resolution: here the window fills it.
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }
}
