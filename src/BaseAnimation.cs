using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// A UI animation from one value to another over a duration, run as a coroutine by DoAnimation.
/// Each frame it applies the eased progress through Apply; completeHandler runs when it reaches
/// the end. Interrupt stops it where it is; Reset puts it back at its start.
/// </summary>
public abstract class BaseAnimation
{
    public float duration;
    public GoEaseType easeType = GoEaseType.Linear;
    public Action completeHandler;

    bool _interrupted = false;

    protected BaseAnimation(float duration)
    {
        this.duration = duration;
    }

    /// <summary>
    /// progress runs from 0 (start value) to 1 (end value).
    /// </summary>
    protected abstract void Apply(float progress);

    /// <summary>
    /// The same animation from its end back to its start.
    /// </summary>
    public abstract BaseAnimation GetReverseAnimation();

    public IEnumerator DoAnimation()
    {
        _interrupted = false;
        float elapsed = 0f;
        while (elapsed < duration)
        {
            if (_interrupted)
            {
                yield break;
            }
            Apply(Ease(elapsed / duration));
            yield return null;
            elapsed += Time.deltaTime;
        }
        if (_interrupted)
        {
            yield break;
        }
        Apply(1f);
        if (completeHandler != null)
        {
            completeHandler();
        }
    }

    public void Interrupt()
    {
        _interrupted = true;
    }

    public void Reset()
    {
        _interrupted = false;
        Apply(0f);
    }

    float Ease(float t)
    {
        switch (easeType)
        {
            case GoEaseType.CubicIn:
                return t * t * t;
            case GoEaseType.CubicInOut:
                return t < 0.5f ? 4f * t * t * t : 1f - 4f * (1f - t) * (1f - t) * (1f - t);
            default:
                return t;
        }
    }
}

/// <summary>
/// Moves a GUIAnchor's position.
/// </summary>
public class GUIAnchorSlideAnimation : BaseAnimation
{
    GUIAnchor _anchor;
    Vector2 _from;
    Vector2 _to;

    public GUIAnchorSlideAnimation(GUIAnchor anchor, Vector2 from, Vector2 to, float duration) : base(duration)
    {
        _anchor = anchor;
        _from = from;
        _to = to;
    }

    protected override void Apply(float progress)
    {
        _anchor.Position = _from + (_to - _from) * progress;
    }

    public override BaseAnimation GetReverseAnimation()
    {
        GUIAnchorSlideAnimation reverse = new GUIAnchorSlideAnimation(_anchor, _to, _from, duration);
        reverse.easeType = easeType;
        return reverse;
    }
}

/// <summary>
/// Changes a GUIAnchor's size.
/// </summary>
public class GUIAnchorScaleAnimation : BaseAnimation
{
    GUIAnchor _anchor;
    Vector2 _from;
    Vector2 _to;

    public GUIAnchorScaleAnimation(GUIAnchor anchor, Vector2 from, Vector2 to, float duration) : base(duration)
    {
        _anchor = anchor;
        _from = from;
        _to = to;
    }

    protected override void Apply(float progress)
    {
        _anchor.Size = _from + (_to - _from) * progress;
    }

    public override BaseAnimation GetReverseAnimation()
    {
        GUIAnchorScaleAnimation reverse = new GUIAnchorScaleAnimation(_anchor, _to, _from, duration);
        reverse.easeType = easeType;
        return reverse;
    }
}

/// <summary>
/// Fades a UIPanel.
/// </summary>
public class UIPanelAlphaAnimation : BaseAnimation
{
    UIPanel _panel;
    float _from;
    float _to;

    public UIPanelAlphaAnimation(UIPanel panel, float from, float to, float duration) : base(duration)
    {
        _panel = panel;
        _from = from;
        _to = to;
    }

    protected override void Apply(float progress)
    {
        _panel.alpha = _from + (_to - _from) * progress;
    }

    public override BaseAnimation GetReverseAnimation()
    {
        UIPanelAlphaAnimation reverse = new UIPanelAlphaAnimation(_panel, _to, _from, duration);
        reverse.easeType = easeType;
        return reverse;
    }
}

/// <summary>
/// Drives a float property or field of any object by its name, such as a widget's "alpha" or an
/// audio source's "volume".
/// </summary>
public class FloatPropertyUpdateAnimation : BaseAnimation
{
    object _target;
    float _from;
    float _to;
    string _propertyName;

    public FloatPropertyUpdateAnimation(object target, float from, float to, string propertyName, float duration) : base(duration)
    {
        _target = target;
        _from = from;
        _to = to;
        _propertyName = propertyName;
    }

    protected override void Apply(float progress)
    {
        float value = _from + (_to - _from) * progress;
        Type type = _target.GetType();
        System.Reflection.PropertyInfo property = type.GetProperty(_propertyName);
        if (property != null)
        {
            property.SetValue(_target, value, null);
        }
        else
        {
            type.GetField(_propertyName).SetValue(_target, value);
        }
    }

    public override BaseAnimation GetReverseAnimation()
    {
        FloatPropertyUpdateAnimation reverse = new FloatPropertyUpdateAnimation(_target, _to, _from, _propertyName, duration);
        reverse.easeType = easeType;
        return reverse;
    }
}

/// <summary>
/// Scales a GameObject.
/// </summary>
public class GoScaleAnimation : BaseAnimation
{
    GameObject _go;
    Vector3 _from;
    Vector3 _to;

    public GoScaleAnimation(GameObject go, Vector3 from, Vector3 to, float duration) : base(duration)
    {
        _go = go;
        _from = from;
        _to = to;
    }

    protected override void Apply(float progress)
    {
        _go.transform.localScale = _from + (_to - _from) * progress;
    }

    public override BaseAnimation GetReverseAnimation()
    {
        GoScaleAnimation reverse = new GoScaleAnimation(_go, _to, _from, duration);
        reverse.easeType = easeType;
        return reverse;
    }
}

/// <summary>
/// Moves a GameObject's local position.
/// </summary>
public class GoSlideAnimation : BaseAnimation
{
    GameObject _go;
    Vector3 _from;
    Vector3 _to;

    public GoSlideAnimation(GameObject go, Vector3 from, Vector3 to, float duration) : base(duration)
    {
        _go = go;
        _from = from;
        _to = to;
    }

    protected override void Apply(float progress)
    {
        _go.transform.localPosition = _from + (_to - _from) * progress;
    }

    public override BaseAnimation GetReverseAnimation()
    {
        GoSlideAnimation reverse = new GoSlideAnimation(_go, _to, _from, duration);
        reverse.easeType = easeType;
        return reverse;
    }
}
