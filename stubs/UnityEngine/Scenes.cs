// Stand-in for the Unity engine (not available here): scene loading — Application.LoadLevel / LoadLevelAsync.
// Loading destroys every root object not kept with DontDestroyOnLoad, then runs the builder registered with
// StandIn.RegisterScene for that name (none: an empty scene).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        internal string sceneName;
    }

    internal static class Scenes
    {
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static string pending;
        static AsyncOperation pendingOperation;
        static readonly List<AsyncOperation> loading = new List<AsyncOperation>();

        internal static void Load(string name)
        {
            pending = name;
            pendingOperation = null;
            // Outside a frame the scene loads at once here, whereas Unity finishes LoadLevel on
            // the following frame.
            if (!Engine.inFrame) ApplyPending();
        }

        internal static AsyncOperation LoadAsync(string name)
        {
            var op = new AsyncOperation { sceneName = name };
            loading.Add(op);
            return op;
        }

        // Once a frame: async loads progress by 0.3 up to 0.9, then wait for allowSceneActivation.
        internal static void Advance()
        {
            foreach (AsyncOperation op in loading.ToArray())
            {
                op.progress = Math.Min(0.9f, op.progress + 0.3f);
                if (op.progress >= 0.9f && op.allowSceneActivation && pending == null)
                {
                    loading.Remove(op);
                    pending = op.sceneName;
                    pendingOperation = op;
                }
            }
        }

        internal static void ApplyPending()
        {
            if (pending == null) return;
            string name = pending;
            AsyncOperation op = pendingOperation;
            pending = null;
            pendingOperation = null;
            LoadNow(name);
            if (op != null) { op.progress = 1f; op.isDone = true; }
        }

        internal static void LoadNow(string name)
        {
            // Unity refuses a scene name missing from the build settings and keeps the current
            // scene; here the scene objects are destroyed regardless.
            Engine.DestroySceneObjects();
            StandIn.LoadedScene = name;
            if (builders.TryGetValue(name, out Action build))
            {
                try { build(); }
                catch (Exception e) { Engine.Report(e); }
            }
        }

        internal static void Reset()
        {
            builders.Clear();
            loading.Clear();
            pending = null;
            pendingOperation = null;
        }
    }
}
