// Stand-in for NGUI: widgets hold their values; tweens set their end value after their duration on the frame loop.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int width = 100;
    public int height = 100;
    public float alpha { get { return color.a; } set { color.a = value; } }
    /// <summary>
    /// The body is empty here; in NGUI this resizes the widget to the native pixel size of its
    /// sprite or texture.
    /// </summary>
    public virtual void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
    public enum Overflow { ShrinkContent, ClampContent, ResizeHeight }
    public string text = string.Empty;
    const int fontSize = 20;
    Overflow overflow = Overflow.ShrinkContent;
    public bool overflowEllipsis;

    /// <summary>Under ResizeHeight the label takes the height of its wrapped lines, as NGUI re-measures it.</summary>
    public Overflow overflowMethod
    {
        get { return overflow; }
        set { overflow = value; LateUpdate(); }
    }

    void LateUpdate()
    {
        if (overflow != Overflow.ResizeHeight) return;
        // NGUI wraps by measuring the font's glyphs, while this stub estimates: at width 100 a
        // line holds 100 * 2 / 20 = 10 characters, so a 25-character line takes 3 lines and height
        // becomes 3 * 22 = 66.
        int perLine = System.Math.Max(1, width * 2 / fontSize);
        int lines = 0;
        foreach (string line in text.Split('\n')) lines += System.Math.Max(1, (line.Length + perLine - 1) / perLine);
        height = lines * (fontSize + 2);
    }
}

public class UISprite : UIWidget
{
    public string spriteName = string.Empty;
    public float fillAmount = 1f;
}

public class UI2DSprite : UIWidget
{
    public Sprite sprite2D;
}

public class UIScrollView : MonoBehaviour
{
    /// <summary>What a drag left of the scroll's speed.</summary>
    public Vector3 currentMomentum;
    /// <summary>The content goes back to its start.</summary>
    public void ResetPosition() { transform.localPosition = Vector3.zero; }
}

public class UIPanel : MonoBehaviour
{
    /// <summary>True if the widget is active: the panel clips nothing.</summary>
    public bool IsVisible(UIWidget w)
    {
        return w != null && w.gameObject.activeInHierarchy;
    }
}

/// <summary>A table that lays out its children.</summary>
public class UITable : MonoBehaviour
{
}

/// <summary>A text input field.</summary>
public class UIInput : MonoBehaviour
{
    public string value { get; set; } = string.Empty;
    public bool isSelected;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public void Submit() { EventDelegate.Execute(onSubmit); }
}

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public bool ignoreTimeScale = true;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    float elapsed;
    bool forward = true;
    bool playing;

    protected abstract void OnUpdate(float factor);

    public void ResetToBeginning() { elapsed = 0f; OnUpdate(forward ? 0f : 1f); }
    public void Play(bool playForward)
    {
        forward = playForward;
        // NGUI reverses from the tween's current factor, but this stub restarts the clock, so
        // Play(false) halfway through jumps to the start of the backward run.
        elapsed = 0f;
        playing = true;
        enabled = true;
    }

    void OnEnable() { playing = true; }

    void Update()
    {
        if (!playing) return;
        elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        float p = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
        OnUpdate(forward ? p : 1f - p);
        if (p >= 1f)
        {
            playing = false;
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;
    protected override void OnUpdate(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;
    protected override void OnUpdate(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;
    public float value;
    protected override void OnUpdate(float factor)
    {
        value = Mathf.Lerp(from, to, factor);
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null) widget.alpha = value;
        SpriteRenderer sprite = GetComponent<SpriteRenderer>();
        if (sprite != null) { Color c = sprite.color; c.a = value; sprite.color = c; }
    }
}

/// <summary>Turns nothing: no rotation is drawn or read here.</summary>
public class TweenRotation : UITweener
{
    protected override void OnUpdate(float factor) { }
}

public class EventDelegate
{
    public delegate void Callback();
    readonly Callback callback;
    public EventDelegate(Callback call) { callback = call; }
    public void Execute() { callback?.Invoke(); }
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate d in list.ToArray()) d.Execute();
    }
}

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    /// <summary>A touch on the button (NGUI's camera sends OnClick): runs the onClick delegates.</summary>
    public void OnClick() { EventDelegate.Execute(onClick); }
}
