// Stand-in for the Unity engine (not available here): coroutines — Coroutine, the yield instructions and the
// scheduler that resumes them (null: next frame; WaitForSeconds: game time; WaitForEndOfFrame; a nested
// Coroutine/IEnumerator; WWW and AsyncOperation until done).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        internal int waitFrame = -1;
        internal float waitUntil = -1f;
        internal bool endOfFrame;
        internal Coroutine child;
        internal WWW www;
        internal AsyncOperation operation;

        internal bool Ready(bool endPhase)
        {
            if (endOfFrame) return endPhase;
            if (endPhase) return false;
            if (child != null) return child.done;
            if (www != null) return www.isDone;
            if (operation != null) return operation.isDone;
            if (waitUntil >= 0f) return Time.time >= waitUntil;
            return Time.frameCount > waitFrame;
        }
    }

    internal static class Coroutines
    {
        static readonly List<Coroutine> running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (owner.isDestroyed || !owner.gameObject.IsLive || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            running.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            c.waitFrame = -1; c.waitUntil = -1f; c.endOfFrame = false; c.child = null; c.www = null; c.operation = null;
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Engine.Report(e); more = false; }
            if (!more || c.done) { Finish(c); return; }
            object y = c.routine.Current;
            if (y is WaitForSeconds w) c.waitUntil = Time.time + w.seconds;
            else if (y is WaitForEndOfFrame) c.endOfFrame = true;
            else if (y is Coroutine child) c.child = child;
            else if (y is IEnumerator nested) c.child = Start(c.owner, nested, null);
            else if (y is WWW www) c.www = www;
            else if (y is AsyncOperation op) c.operation = op;
            else c.waitFrame = Time.frameCount;
        }

        static void Finish(Coroutine c)
        {
            c.done = true;
            running.Remove(c);
        }

        internal static void Run(bool endPhase)
        {
            foreach (Coroutine c in running.ToArray())
            {
                if (c.done) continue;
                if (c.owner.isDestroyed || !c.owner.gameObject.activeInHierarchy) { Finish(c); continue; }
                if (c.Ready(endPhase)) Step(c);
            }
        }

        internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in running.ToArray())
                if (ReferenceEquals(c.owner, owner) && match(c)) Finish(c);
        }

        internal static void StopAll(MonoBehaviour owner) { Stop(owner, c => true); }

        internal static void Clear() { running.Clear(); }
    }
}
