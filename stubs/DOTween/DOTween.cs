// Stand-in for DOTween: a tween moves its value to the end over its duration on the frame loop, then completes.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);
    public delegate void TweenCallback();

    public class Tween
    {
        internal float duration, delay, elapsed;
        internal bool unscaled, killed;
        internal Action<float> apply;
        internal TweenCallback onComplete;
        public void Kill(bool complete = false)
        {
            if (killed) return;
            killed = true;
            if (complete) { apply?.Invoke(1f); onComplete?.Invoke(); }
        }
    }

    public class Tweener : Tween { }

    public static class DOTween
    {
        static readonly List<Tween> running = new List<Tween>();
        static bool hooked;

        internal static Tweener Start(float duration, Action<float> apply)
        {
            if (!hooked)
            {
                hooked = true;
                PlayerLoop.OnFrame += Update;
                PlayerLoop.OnReset += () => running.Clear();
            }
            var t = new Tweener { duration = duration, apply = apply };
            running.Add(t);
            return t;
        }

        static void Update(float dt, float unscaledDt)
        {
            foreach (Tween t in running.ToArray())
            {
                if (t.killed) { running.Remove(t); continue; }
                t.elapsed += t.unscaled ? unscaledDt : dt;
                if (t.elapsed < t.delay) continue;
                // Progress here is linear in elapsed time, whereas DOTween itself eases tweens
                // with OutQuad by default unless another ease is set.
                float p = t.duration <= 0f ? 1f : Mathf.Clamp01((t.elapsed - t.delay) / t.duration);
                try { t.apply(p); }
                catch (Exception e) { Debug.LogException(e); t.killed = true; }
                if (p >= 1f && !t.killed)
                {
                    t.killed = true;
                    running.Remove(t);
                    try { t.onComplete?.Invoke(); }
                    catch (Exception e) { Debug.LogException(e); }
                }
            }
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float start = float.NaN;
            return Start(duration, p =>
            {
                if (float.IsNaN(start)) start = getter();
                setter(start + (endValue - start) * p);
            });
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            int? start = null;
            return Start(duration, p =>
            {
                if (start == null) start = getter();
                setter((int)Math.Round(start.Value + (endValue - start.Value) * p));
            });
        }

        public static int KillAll(bool complete = false)
        {
            Tween[] all = running.ToArray();
            running.Clear();
            foreach (Tween t in all) t.Kill(complete);
            return all.Length;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.unscaled = isIndependentUpdate; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// The snapping argument is ignored here, whereas DOTween with snapping set to true rounds
        /// the moved values to whole numbers.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3? start = null;
            return DOTween.Start(duration, p =>
            {
                if (start == null) start = target.position;
                if (target != null) target.position = Vector3.Lerp(start.Value, endValue, p);
            });
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            Vector3? start = null;
            return DOTween.Start(duration, p =>
            {
                if (start == null) start = target.localScale;
                if (target != null) target.localScale = Vector3.Lerp(start.Value, Vector3.one * endValue, p);
            });
        }
    }
}
