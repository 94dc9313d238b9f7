// Stand-in for the Unity engine (not available here): the runtime — the object registry, activation
// (Awake/OnEnable/OnDisable), destruction (end of frame, OnDestroy), the frame loop (Start, Update, LateUpdate, OnGUI,
// invokes, coroutines) and the wrapper that catches script exceptions as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        internal static bool inFrame;

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static List<GameObject> LiveObjects()
        {
            var list = new List<GameObject>();
            foreach (GameObject go in objects) if (go.IsLive) list.Add(go);
            return list;
        }

        internal static List<GameObject> AllObjects() { return new List<GameObject>(objects); }

        // ---- script calls -------------------------------------------------------------------------------------

        internal static void Report(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Debug.LogException(e);
        }

        /// <summary>Calls a message method; an IEnumerator result runs as a coroutine of the behaviour.</summary>
        internal static void Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            object result;
            try { result = m.Invoke(mb, args); }
            catch (Exception e) { Report(e); return; }
            if (result is IEnumerator routine) mb.StartCoroutine(routine);
        }

        internal static void CallMessage(MonoBehaviour mb, string name)
        {
            MethodInfo m = Messages.FindMethod(mb.GetType(), name);
            if (m != null) Invoke(mb, m, m.GetParameters().Length == 0 ? null : new object[m.GetParameters().Length]);
        }

        // ---- activation ----------------------------------------------------------------------------------------

        internal static void ActivateTree(GameObject go)
        {
            if (!go.IsLive) return;
            foreach (Component c in go.components.ToArray())
            {
                if (!go.activeInHierarchy) return;
                ActivateComponent(c);
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (go.activeInHierarchy && child.gameObject.activeSelf) ActivateTree(child.gameObject);
        }

        internal static void ActivateComponent(Component c)
        {
            if (c is AudioSource audio && audio.enabled && audio.playOnAwake && audio.clip != null) audio.Play();
            var mb = c as MonoBehaviour;
            if (mb == null || mb.isDestroyed) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                behaviours.Add(mb);
                CallMessage(mb, "Awake");
            }
            if (mb.enabled && !mb.onEnableCalled && !mb.isDestroyed && mb.gameObject.activeInHierarchy)
            {
                mb.onEnableCalled = true;
                CallMessage(mb, "OnEnable");
            }
        }

        internal static void DeactivateTree(GameObject go)
        {
            if (!go.IsLive) return;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb)) continue;
                Coroutines.StopAll(mb);
                DisableComponent(mb);
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) DeactivateTree(child.gameObject);
        }

        internal static void DisableComponent(MonoBehaviour mb)
        {
            if (!mb.onEnableCalled) return;
            mb.onEnableCalled = false;
            CallMessage(mb, "OnDisable");
        }

        // ---- destruction ---------------------------------------------------------------------------------------

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (Object.IsNull(obj)) return;
            destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static bool IsAssetPart(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            return go != null && go.isAsset;
        }

        internal static void DestroyNow(Object obj) { DestroyNow(obj, false); }

        internal static void DestroyNow(Object obj, bool allowAssets)
        {
            if (Object.IsNull(obj)) return;
            if (!allowAssets && IsAssetPart(obj))
            {
                Debug.LogError("Destroying assets is not permitted to avoid data loss (" + obj.name + ")");
                return;
            }
            if (obj is GameObject go) DestroyGameObject(go);
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not allowed; destroy the GameObject instead (" + obj.name + ")");
            else if (obj is Component c) DestroyComponent(c);
            else obj.isDestroyed = true;
        }

        static void DestroyGameObject(GameObject go)
        {
            if (go.beingDestroyed) return;
            MarkBeingDestroyed(go);
            if (go.IsLive && go.activeInHierarchy) DeactivateTree(go);
            CallOnDestroy(go);
            Transform t = go.transform;
            t.parent?.children.Remove(t);
            t.LinkParent(null);
            MarkDestroyed(go);
        }

        static void MarkBeingDestroyed(GameObject go)
        {
            go.beingDestroyed = true;
            foreach (Transform child in go.transform.children) MarkBeingDestroyed(child.gameObject);
        }

        static void CallOnDestroy(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && mb.awoken && !mb.isDestroyed)
                {
                    Coroutines.StopAll(mb);
                    Invokes.CancelAll(mb);
                    CallMessage(mb, "OnDestroy");
                }
            foreach (Transform child in go.transform.children.ToArray()) CallOnDestroy(child.gameObject);
        }

        static void MarkDestroyed(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray()) MarkDestroyed(child.gameObject);
            foreach (Component c in go.components) { c.isDestroyed = true; if (c is MonoBehaviour mb) behaviours.Remove(mb); }
            go.isDestroyed = true;
            objects.Remove(go);
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                Coroutines.StopAll(mb);
                Invokes.CancelAll(mb);
                if (c.gameObject.IsLive) DisableComponent(mb);
                if (mb.awoken) CallMessage(mb, "OnDestroy");
                behaviours.Remove(mb);
            }
            c.isDestroyed = true;
            c.gameObject?.components.Remove(c);
        }

        static void ProcessDestroyQueue()
        {
            var due = destroyQueue.FindAll(p => p.Value <= Time.time);
            destroyQueue.RemoveAll(p => p.Value <= Time.time);
            foreach (var p in due) DestroyNow(p.Key);
        }

        /// <summary>Destroys every root not marked DontDestroyOnLoad (scene change).</summary>
        internal static void DestroySceneObjects()
        {
            foreach (GameObject go in LiveObjects())
                if (!go.isDestroyed && go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
        }

        // ---- frame loop ----------------------------------------------------------------------------------------

        static bool Runs(MonoBehaviour mb) { return !mb.isDestroyed && mb.onEnableCalled && mb.gameObject.IsLive; }

        static void CallAll(string name, bool needsStarted)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (!Runs(mb) || (needsStarted && !mb.started)) continue;
                MethodInfo m = Messages.FindMethod(mb.GetType(), name);
                if (m != null) Invoke(mb, m, null);
            }
        }

        static void RunStarts()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (MonoBehaviour mb in behaviours.ToArray())
                {
                    if (mb.started || !Runs(mb)) continue;
                    mb.started = true;
                    any = true;
                    CallMessage(mb, "Start");
                }
            }
        }

        internal static void Frame()
        {
            inFrame = true;
            try
            {
                Time.Advance(StandIn.FrameStep);
                Input.BeginFrame();
                RunStarts();
                // FixedUpdate runs exactly once per frame here, unlike Unity, which runs it on its
                // own fixed timestep, zero or several times in one frame.
                CallAll("FixedUpdate", true);
                CallAll("Update", true);
                Invokes.Run();
                Coroutines.Run(false);
                CallAll("LateUpdate", true);
                Scenes.Advance();
                // OnGUI runs once per frame here, while Unity calls it once per GUI event, often
                // several times a frame.
                CallAll("OnGUI", true);
                Coroutines.Run(true);
                ProcessDestroyQueue();
                Scenes.ApplyPending();
                Input.EndFrame();
            }
            finally { inFrame = false; }
        }

        internal static void Reset()
        {
            foreach (GameObject go in AllObjects())
                if (!go.isDestroyed && go.transform.parent == null) DestroyNow(go, true);
            objects.Clear();
            behaviours.Clear();
            destroyQueue.Clear();
            Coroutines.Clear();
            Invokes.Clear();
        }
    }
}
