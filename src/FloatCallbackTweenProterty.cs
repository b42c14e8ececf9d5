using System;

/// <summary>
/// A tween property that drives no field: each tick hands the eased value between start and end
/// to a callback.
/// </summary>
public class FloatCallbackTweenProterty : AbstractTweenProperty
{
    float _startValue;
    float _endValue;
    Action<float> _callback;

    public FloatCallbackTweenProterty(float startValue, float endValue, Action<float> callback, bool isRelative = false)
        : base(isRelative)
    {
        _startValue = startValue;
        _endValue = endValue;
        _callback = callback;
    }

    public override void prepareForUse()
    {
    }

    public override void tick(float totalElapsedTime)
    {
        float change = _isRelative ? _endValue : _endValue - _startValue;
        _callback(_startValue + change * easedFraction(totalElapsedTime));
    }
}
