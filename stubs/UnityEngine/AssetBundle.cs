// Stand-in for the Unity engine (not available here): AssetBundle — its main asset is what the host registered for
// the bundle's URL (StandIn.RegisterBundle), else a blank TextAsset.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AssetBundle : Object
    {
        internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();

        public Object mainAsset { get; private set; }

        internal AssetBundle(Object main) { mainAsset = main; }

        /// <summary>The bundle for a URL: the registered one, else one registered under the same file name
        /// without its extension (a bundle read back from its local copy with file://, saved without one), else a blank one.</summary>
        internal static AssetBundle ForUrl(string url)
        {
            if (registered.TryGetValue(url, out Object main)) return new AssetBundle(main) { name = url };
            string file = LastSegment(url);
            foreach (KeyValuePair<string, Object> pair in registered)
                if (System.IO.Path.GetFileNameWithoutExtension(LastSegment(pair.Key)) == System.IO.Path.GetFileNameWithoutExtension(file)) return new AssetBundle(pair.Value) { name = url };
            return new AssetBundle(new TextAsset { name = file }) { name = url };
        }

        static string LastSegment(string url)
        {
            string path = url.Split('?')[0].Replace('\\', '/');
            return path.Substring(path.LastIndexOf('/') + 1);
        }

        public Object Load(string name) { return Load(name, typeof(Object)); }

        public Object Load(string name, Type type)
        {
            return mainAsset != null && type.IsInstanceOfType(mainAsset) && (mainAsset.name == name || name == null) ? mainAsset : null;
        }

        public Object LoadAsset(string name) { return Load(name); }

        public bool Contains(string name) { return mainAsset != null && mainAsset.name == name; }

        public void Unload(bool unloadAllLoadedObjects)
        {
            mainAsset = null;
            isDestroyed = true;
        }
    }
}
