// Stand-in for LeanTween: delayed calls and value tweens on the frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { easeOutBack }

public class LTDescr
{
    internal float duration, delay, elapsed, from, to;
    internal bool unscaled, cancelled;
    internal GameObject owner;
    internal Action<float> onUpdate;
    internal Action onComplete;
    public LTDescr setDelay(float delay) { this.delay = delay; return this; }
    public LTDescr setEase(LeanTweenType easeType) { return this; }
    public LTDescr setIgnoreTimeScale(bool useUnScaledTime) { unscaled = useUnScaledTime; return this; }
    public LTDescr setOnUpdate(Action<float> onUpdate) { this.onUpdate = onUpdate; return this; }
}

public static class LeanTween
{
    static readonly List<LTDescr> running = new List<LTDescr>();
    static bool hooked;

    static LTDescr Add(LTDescr d)
    {
        if (!hooked)
        {
            hooked = true;
            PlayerLoop.OnFrame += Update;
            PlayerLoop.OnReset += () => running.Clear();
        }
        running.Add(d);
        return d;
    }

    static void Update(float dt, float unscaledDt)
    {
        foreach (LTDescr d in running.ToArray())
        {
            if (d.cancelled || ((object)d.owner != null && d.owner == null)) { running.Remove(d); continue; }
            d.elapsed += d.unscaled ? unscaledDt : dt;
            if (d.elapsed < d.delay) continue;
            float p = d.duration <= 0f ? 1f : Mathf.Clamp01((d.elapsed - d.delay) / d.duration);
            try
            {
                d.onUpdate?.Invoke(d.from + (d.to - d.from) * p);
                if (p >= 1f) { running.Remove(d); d.onComplete?.Invoke(); }
            }
            catch (Exception e) { Debug.LogException(e); running.Remove(d); }
        }
    }

    public static LTDescr delayedCall(float delayTime, Action callback)
    {
        return Add(new LTDescr { duration = delayTime, onComplete = callback });
    }

    public static LTDescr value(GameObject gameObject, float from, float to, float time)
    {
        return Add(new LTDescr { owner = gameObject, from = from, to = to, duration = time });
    }

    public static void cancel(GameObject gameObject)
    {
        foreach (LTDescr d in running) if ((object)d.owner == gameObject) d.cancelled = true;
    }

    public static void cancelAll()
    {
        foreach (LTDescr d in running) d.cancelled = true;
        running.Clear();
    }
}
