// Stand-in for the Unity engine: the frame loop on simulated time (stand-in only entry points: Step, Run).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        /// <summary>Length of one simulated frame in seconds.</summary>
        public static float frameLength = 0.02f;
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Timer> timers = new List<Timer>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        /// <summary>Per-frame hooks of the other stand-ins (tweens, physics, web requests).</summary>
        public static event Action<float, float> OnFrame;
        /// <summary>Hooks of the other stand-ins that forget their state on Reset.</summary>
        public static event Action OnReset;

        class Timer
        {
            public float due;
            public bool unscaled;
            public Action action;
            public MonoBehaviour owner;
        }

        internal static void Register(MonoBehaviour mb) { if (!behaviours.Contains(mb)) behaviours.Add(mb); }

        internal static void Schedule(float delay, bool unscaled, Action action, MonoBehaviour owner = null)
        {
            float now = unscaled ? Time.unscaledTime : Time.time;
            timers.Add(new Timer { due = now + delay, unscaled = unscaled, action = action, owner = owner });
        }

        /// <summary>Runs the action after the delay on the frame loop (scaled or unscaled time).</summary>
        public static void After(float delay, bool unscaled, Action action) { Schedule(delay, unscaled, action); }

        /// <summary>Steps frames until the given simulated seconds have passed.</summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / frameLength));
            for (int i = 0; i < frames && !Application.quitRequested; i++) Step();
        }

        /// <summary>One frame: time, Start, Update, coroutines, timers, LateUpdate, destroys and scene loads.</summary>
        public static void Step()
        {
            // Each frame advances time by the fixed frameLength, where Unity's frames take the
            // real time they need.
            Time.Advance(frameLength);
            Networking.WebRequests.WaitPending();
            foreach (MonoBehaviour mb in Live())
                if (!mb.started) { mb.started = true; if (mb.CallLifecycle("Start") is System.Collections.IEnumerator e) mb.StartCoroutine(e); }
            // No FixedUpdate is sent; Unity also calls FixedUpdate on its fixed physics steps.
            foreach (MonoBehaviour mb in Live()) if (mb.started) mb.CallLifecycle("Update");
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.destroyed) continue;
                foreach (Coroutine c in mb.coroutines.ToArray())
                    if (c.Ready) c.Advance();
            }
            RunTimers();
            OnFrame?.Invoke(Time.deltaTime, Time.unscaledDeltaTime);
            foreach (MonoBehaviour mb in Live()) if (mb.started) mb.CallLifecycle("LateUpdate");
            Input.EndFrame();
            FlushDestroy();
            SceneManagement.SceneManager.ProcessPending();
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            behaviours.RemoveAll(b => b.destroyed);
            return behaviours.Where(b => b.enabled && b.gameObject.activeInHierarchy).ToArray();
        }

        static void RunTimers()
        {
            foreach (Timer t in timers.OrderBy(x => x.due).ToArray())
            {
                float now = t.unscaled ? Time.unscaledTime : Time.time;
                if (now < t.due - 0.0001f || !timers.Contains(t)) continue;
                if (t.owner != null && ((object)t.owner == null || t.owner.destroyed)) { timers.Remove(t); continue; }
                timers.Remove(t);
                try { t.action(); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        internal static void FlushDestroy()
        {
            foreach (Object o in pendingDestroy.ToArray()) DestroyNow(o);
            pendingDestroy.Clear();
        }

        internal static void DestroyNow(Object obj)
        {
            if ((object)obj == null || obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                bool wasActive = go.activeInHierarchy;
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour mb)
                    {
                        if (wasActive) mb.Deactivate();
                        if (mb.awoken) mb.CallLifecycle("OnDestroy");
                    }
                    c.destroyed = true;
                }
                CancelOwned(go);
                go.destroyed = true;
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                GameObject.all.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    if (c.gameObject.activeInHierarchy) mb.Deactivate();
                    if (mb.awoken) mb.CallLifecycle("OnDestroy");
                    timers.RemoveAll(t => t.owner == (object)mb);
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void CancelOwned(GameObject go)
        {
            timers.RemoveAll(t => t.owner != null && (object)t.owner.gameObject == go);
        }

        /// <summary>Destroys every object (OnDisable, OnDestroy) and forgets every scene and timer: a fresh start for a test.</summary>
        public static void Reset()
        {
            // An OnDisable may make a new object (a singleton's Instance): that one goes too.
            while (GameObject.all.Count > 0)
                foreach (GameObject go in GameObject.all.ToArray())
                    if (go.transform.parent == null) DestroyNow(go);
            behaviours.Clear();
            timers.Clear();
            pendingDestroy.Clear();
            OnReset?.Invoke();
            Time.ResetClock();
            Input.EndFrame();
            Application.quitRequested = false;
            SceneManagement.SceneManager.ResetScenes();
        }
    }
}
