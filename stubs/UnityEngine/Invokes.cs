// Stand-in for the Unity engine (not available here): MonoBehaviour.Invoke / InvokeRepeating timers (game time).
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Invokes
    {
        sealed class Entry
        {
            public MonoBehaviour owner;
            public string method;
            public float due, repeat;
        }

        static readonly List<Entry> entries = new List<Entry>();

        internal static void Add(MonoBehaviour owner, string method, float delay, float repeat)
        {
            entries.Add(new Entry { owner = owner, method = method, due = Time.time + delay, repeat = repeat });
        }

        internal static void Run()
        {
            foreach (Entry e in entries.ToArray())
            {
                if (!entries.Contains(e) || Time.time < e.due) continue;
                if (e.owner.isDestroyed) { entries.Remove(e); continue; }
                if (e.repeat > 0f) e.due += e.repeat; else entries.Remove(e);
                // A method with one parameter is still found and called here, with a null or
                // default argument. Unity's Invoke calls only parameterless methods and logs that
                // the method couldn't be called.
                MethodInfo m = Messages.FindMethod(e.owner.GetType(), e.method);
                if (m == null) Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
                else Engine.Invoke(e.owner, m, m.GetParameters().Length == 0 ? null : new object[1]);
            }
        }

        internal static void Cancel(MonoBehaviour owner, string method) { entries.RemoveAll(e => ReferenceEquals(e.owner, owner) && e.method == method); }

        internal static void CancelAll(MonoBehaviour owner) { entries.RemoveAll(e => ReferenceEquals(e.owner, owner)); }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return entries.Exists(e => ReferenceEquals(e.owner, owner) && (method == null || e.method == method));
        }

        internal static void Clear() { entries.Clear(); }
    }
}
