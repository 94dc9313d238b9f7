// Stand-in for the Unity engine (not available here): StandIn, the host-facing control of the engine stand-in —
// frames, prefab/scene/bundle registration, reset between tests, and what the scripts logged.
//
// Members beyond the shared contract (used by the host): Roots() — the live scene root objects;
// LoadScene(name) — load a scene at once (as Unity loads the first scene).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace UnityEngine
{
    public static class StandIn
    {
        static string dataFolder;

        /// <summary>The folder for Application paths and PlayerPrefs: UNITY_DATA_DIR, default &lt;temp&gt;/game-unity-data.</summary>
        public static string DataFolder
        {
            get
            {
                if (dataFolder == null)
                {
                    string env = Environment.GetEnvironmentVariable("UNITY_DATA_DIR");
                    dataFolder = string.IsNullOrEmpty(env) ? Path.Combine(Path.GetTempPath(), "game-unity-data") : env;
                }
                return dataFolder;
            }
            set { dataFolder = value; PlayerPrefs.Forget(); }
        }

        /// <summary>Seconds of game time per frame (default 1/30).</summary>
        public static float FrameStep { get; set; } = 1f / 30f;

        /// <summary>Debug.LogError / LogException texts, including exceptions caught in scripts.</summary>
        public static readonly List<string> Errors = new List<string>();

        /// <summary>Everything logged, "Log: ...", "Warning: ...", "Error: ...", "Exception: ...".</summary>
        public static readonly List<string> Logs = new List<string>();

        public static bool QuitCalled;

        public static readonly List<string> OpenedUrls = new List<string>();

        /// <summary>The name of the last scene loaded ("" before any).</summary>
        public static string LoadedScene { get; set; } = "";

        /// <summary>Destroys every object and clears prefabs, scenes, bundles, errors, logs, input, time and flags.</summary>
        public static void Reset()
        {
            Engine.Reset();
            Resources.registered.Clear();
            AssetBundle.registered.Clear();
            Scenes.Reset();
            lock (Logs) { Errors.Clear(); Logs.Clear(); }
            OpenedUrls.Clear();
            QuitCalled = false;
            LoadedScene = "";
            Input.Reset();
            Time.Reset();
            FrameStep = 1f / 30f;
            PlayerPrefs.Forget();
        }

        /// <summary>A prefab asset root: no lifecycle calls, not found by Find.</summary>
        public static GameObject NewPrefab(string name) { return new GameObject(name, true); }

        /// <summary>A child object: an asset if the parent is an asset, live otherwise.</summary>
        public static GameObject NewChild(GameObject parent, string name)
        {
            var child = new GameObject(name, parent.isAsset);
            child.transform.LinkParent(parent.transform);
            return child;
        }

        public static void RegisterPrefab(string resourcesPath, Object asset) { Resources.registered[resourcesPath] = asset; }

        public static void RegisterScene(string sceneName, Action build) { Scenes.builders[sceneName] = build; }

        public static void RegisterBundle(string url, Object mainAsset) { AssetBundle.registered[url] = mainAsset; }

        /// <summary>Loads a scene at once (what Application.LoadLevel does before the first frame).</summary>
        public static void LoadScene(string sceneName) { Scenes.LoadNow(sceneName); }

        /// <summary>The live scene root objects (active or not, no prefab assets), in creation order.</summary>
        public static List<GameObject> Roots()
        {
            return Engine.LiveObjects().FindAll(go => go.transform.parent == null);
        }

        /// <summary>Runs one frame. Waits up to 50 ms of real time first for web requests in flight, so a local
        /// server's answer is seen in this frame.</summary>
        public static void Frame()
        {
            var clock = Stopwatch.StartNew();
            while (WWW.InFlight > 0 && clock.ElapsedMilliseconds < 50) Thread.Sleep(1);
            Engine.Frame();
        }

        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++) Frame();
        }

        /// <summary>Runs frames until done() is true (checked before each frame); false if maxFrames ran out.</summary>
        public static bool RunUntil(Func<bool> done, int maxFrames = 2000)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (done()) return true;
                Frame();
            }
            return done();
        }

        /// <summary>Input.GetKeyDown(key) (and GetKey) is true during the next frame.</summary>
        public static void PressKey(KeyCode key) { Input.pressedNextFrame.Add(key); }
    }
}
