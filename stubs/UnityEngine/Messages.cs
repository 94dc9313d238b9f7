// Stand-in for the Unity engine (not available here): SendMessage / SendMessageUpwards / BroadcastMessage by
// reflection — every script on the object having a method of that name (any visibility, most derived declaration,
// 0 or 1 parameter; of two overloads the one taking the value when one is sent) is called; messages do not reach
// inactive objects.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    internal static class Messages
    {
        static readonly Dictionary<(Type, string, bool), MethodInfo> cache = new Dictionary<(Type, string, bool), MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name, bool withValue = false)
        {
            int want = withValue ? 1 : 0;
            lock (cache)
            {
                if (cache.TryGetValue((type, name, withValue), out MethodInfo found)) return found;
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                {
                    MethodInfo best = null;
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name != name || m.IsGenericMethodDefinition || m.GetParameters().Length > 1) continue;
                        if (best == null || best.GetParameters().Length != want && m.GetParameters().Length == want) best = m;
                    }
                    if (best != null) { found = best; break; }
                }
                cache[(type, name, withValue)] = found;
                return found;
            }
        }

        static int Deliver(GameObject go, string name, object value, bool hasValue)
        {
            if (!go.IsLive || !go.activeInHierarchy) return 0;
            int receivers = 0;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.isDestroyed) continue;
                MethodInfo m = FindMethod(mb.GetType(), name, hasValue);
                if (m == null) continue;
                receivers++;
                ParameterInfo[] ps = m.GetParameters();
                object[] args = null;
                if (ps.Length == 1)
                {
                    Type pt = ps[0].ParameterType;
                    // With no value sent, a one-parameter method gets its type's default value or
                    // null here and is called. Unity instead logs that the function requires a
                    // parameter and does not call it.
                    object arg = hasValue ? value : (pt.IsValueType ? Activator.CreateInstance(pt) : null);
                    if (arg != null && !pt.IsInstanceOfType(arg))
                    {
                        Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + ": parameter is not of type " + pt.Name);
                        continue;
                    }
                    args = new[] { arg };
                }
                Engine.Invoke(mb, m, args);
            }
            return receivers;
        }

        static void Check(int receivers, string name, SendMessageOptions options)
        {
            if (receivers == 0 && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        internal static void Send(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
        {
            Check(Deliver(go, name, value, hasValue), name, options);
        }

        internal static void Upwards(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
        {
            int receivers = 0;
            for (Transform t = go.transform; t != null; t = t.parent) receivers += Deliver(t.gameObject, name, value, hasValue);
            Check(receivers, name, options);
        }

        internal static void Broadcast(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
        {
            Check(BroadcastTree(go, name, value, hasValue), name, options);
        }

        static int BroadcastTree(GameObject go, string name, object value, bool hasValue)
        {
            if (!go.activeInHierarchy) return 0;
            int receivers = Deliver(go, name, value, hasValue);
            foreach (Transform child in go.transform.children.ToArray()) receivers += BroadcastTree(child.gameObject, name, value, hasValue);
            return receivers;
        }
    }
}
