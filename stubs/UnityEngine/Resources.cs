// Stand-in for the Unity engine (not available here): Resources.Load — an asset the host registered under that
// path (StandIn.RegisterPrefab), else a file under the Resources folder next to the built program (a TextAsset),
// else a blank placeholder clip or texture for sound/picture paths, else null.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
        static readonly string[] textExtensions = { ".txt", ".json", ".sql", ".bytes", ".xml", ".csv", ".html", ".htm", ".yaml" };

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            if (registered.TryGetValue(path, out Object asset) && !Object.IsNull(asset) && systemTypeInstance.IsInstanceOfType(asset))
                return asset;
            if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path.Replace('/', Path.DirectorySeparatorChar));
                foreach (string ext in textExtensions)
                    if (File.Exists(file + ext))
                        return new TextAsset(File.ReadAllBytes(file + ext)) { name = Path.GetFileName(path) };
            }
            string name = Path.GetFileName(path);
            if (systemTypeInstance == typeof(AudioClip) || (systemTypeInstance == typeof(Object) && path.StartsWith("Sound/")))
                return new AudioClip { name = name };
            if (systemTypeInstance == typeof(Texture2D) || systemTypeInstance == typeof(Texture)
                || (systemTypeInstance == typeof(Object) && (path.StartsWith("Texture") || path.StartsWith("Image") || path.StartsWith("Pic"))))
                return new Texture2D(2, 2) { name = name };
            return null;
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1f }; }
    }
}
