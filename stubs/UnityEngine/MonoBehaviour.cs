// Stand-in for the Unity engine: MonoBehaviour messages, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal bool awoken;
        internal bool started;
        internal List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>A copy starts unwoken, with coroutines of its own.</summary>
        internal void ResetLifecycle() { awoken = false; started = false; coroutines = new List<Coroutine>(); }

        internal static MethodInfo Message(Type type, string method)
        {
            if (!messages.TryGetValue((type, method), out MethodInfo m))
            {
                for (Type t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == method);
                messages[(type, method)] = m;
            }
            return m;
        }

        internal object CallLifecycle(string method, params object[] args)
        {
            MethodInfo m = Message(GetType(), method);
            if (m == null) return null;
            try
            {
                object[] callArgs = m.GetParameters().Length == 0 ? null : args;
                return m.Invoke(this, callArgs);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal void Activate()
        {
            if (destroyed) return;
            if (!awoken)
            {
                awoken = true;
                object r = CallLifecycle("Awake");
                // An IEnumerator returned by Awake is run as a coroutine here; Unity does not run
                // Awake as a coroutine.
                if (r is IEnumerator e) StartCoroutine(e);
                if (destroyed || !gameObject.activeInHierarchy) return;
            }
            if (!enabled) return;
            CallLifecycle("OnEnable");
            PlayerLoop.Register(this);
        }

        internal void Deactivate()
        {
            if (!awoken) return;
            foreach (Coroutine c in coroutines.ToArray()) c.stopped = true;
            coroutines.Clear();
            if (enabled) CallLifecycle("OnDisable");
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(this, routine);
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return c;
            }
            coroutines.Add(c);
            c.Advance();
            return c;
        }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Message(GetType(), methodName);
            var routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            return StartCoroutine(routine);
        }

        public void StopCoroutine(Coroutine routine) { Stop(c => c == routine); }
        public void StopAllCoroutines() { Stop(c => true); }
        void Stop(Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.Where(which).ToArray()) { c.stopped = true; coroutines.Remove(c); }
        }

        public void Invoke(string methodName, float time)
        {
            PlayerLoop.Schedule(time, false, () => CallLifecycle(methodName), this);
        }
    }

    public class YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float until;
        public WaitForSecondsRealtime(float time) { until = Time.unscaledTime + time; }
        public override bool keepWaiting { get { return Time.unscaledTime < until - 0.0001f; } }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }


    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool stopped;
        internal bool done;
        Func<bool> waitUntil;
        internal int frameReady;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }


        internal bool Ready { get { return !stopped && !done && Time.frameCount >= frameReady && (waitUntil == null || waitUntil()); } }

        /// <summary>Runs the routine until its next yield that has to wait.</summary>
        internal void Advance()
        {
            waitUntil = null;
            while (!stopped && stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish();
                    return;
                }
                if (stopped) return;
                if (!more) { stack.Pop(); continue; }
                object y = top.Current;
                switch (y)
                {
                    // WaitForEndOfFrame and WaitForFixedUpdate resume on the next frame here;
                    // Unity resumes them at the end of the current frame and after the next
                    // physics step.
                    case null:
                    case WaitForEndOfFrame _:
                    case WaitForFixedUpdate _:
                        frameReady = Time.frameCount + 1;
                        return;
                    case WaitForSeconds w:
                        float until = Time.time + w.seconds;
                        frameReady = Time.frameCount + 1;
                        waitUntil = () => Time.time >= until - 0.0001f;
                        return;
                    case Coroutine other:
                        frameReady = Time.frameCount;
                        waitUntil = () => other.done || other.stopped;
                        return;
                    case AsyncOperation op:
                        frameReady = Time.frameCount + 1;
                        waitUntil = () => op.isDone;
                        return;
                    case CustomYieldInstruction custom:
                        frameReady = Time.frameCount + 1;
                        waitUntil = () => !custom.keepWaiting;
                        return;
                    case IEnumerator nested:
                        stack.Push(nested);
                        continue;
                    default:
                        frameReady = Time.frameCount + 1;
                        return;
                }
            }
            if (stack.Count == 0) Finish();
        }

        void Finish()
        {
            done = true;
            owner.coroutines.Remove(this);
        }
    }
}
