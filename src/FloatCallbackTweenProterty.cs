using System;

/// <summary>
/// A tween property bound to no member of the target: every tick hands the eased value, running
/// from startValue to endValue (or to startValue + endValue when relative), to the callback. The
/// tween's target only names the tween for Go.killAllTweensWithTarget.
/// </summary>
public class FloatCallbackTweenProterty : AbstractTweenProperty
{
    private float _startValue;
    private float _endValue;
    private float _change;
    private Action<float> _callback;

    public FloatCallbackTweenProterty(float startValue, float endValue, Action<float> callback, bool isRelative = false)
        : base(isRelative)
    {
        _startValue = startValue;
        _endValue = endValue;
        _callback = callback;
    }

    public override void prepareForUse()
    {
        _change = _isRelative ? _endValue : _endValue - _startValue;
    }

    public override void tick(float totalElapsedTime)
    {
        _callback(_easeFunction(totalElapsedTime, _startValue, _change, _ownerTween.duration));
    }
}
