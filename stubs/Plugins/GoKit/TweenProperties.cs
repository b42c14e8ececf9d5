// Stand-in for GoKit's tween properties: the base that a tween drives, and the float, local
// position and scale properties the configs name.
using System;
using System.Reflection;
using UnityEngine;

public abstract class AbstractTweenProperty
{
    protected bool _isRelative;
    protected GoTween _ownerTween;
    /// <summary>
    /// (time into the iteration, start, change, duration) to the eased value.
    /// </summary>
    protected Func<float, float, float, float, float> _easeFunction;

    protected AbstractTweenProperty(bool isRelative = false)
    {
        _isRelative = isRelative;
    }

    public virtual bool validateTarget(object target)
    {
        return true;
    }

    public virtual void init(GoTween owner)
    {
        _ownerTween = owner;
        _easeFunction = GoEasing.For(owner.easeType);
    }

    /// <summary>
    /// Takes the start values from the target when the tween begins.
    /// </summary>
    public abstract void prepareForUse();

    public abstract void tick(float totalElapsedTime);

    /// <summary>
    /// The eased fraction of the way from start to end, 0 to 1 (beyond it for overshooting curves).
    /// </summary>
    protected float easedFraction(float totalElapsedTime)
    {
        return _easeFunction(totalElapsedTime, 0, 1, _ownerTween.duration);
    }
}

class FloatTweenProperty : AbstractTweenProperty
{
    readonly string _name;
    readonly float _endValue;
    float _startValue;
    float _change;
    PropertyInfo _property;
    FieldInfo _field;

    public FloatTweenProperty(string name, float endValue, bool isRelative)
        : base(isRelative)
    {
        _name = name;
        _endValue = endValue;
    }

    public override bool validateTarget(object target)
    {
        Type type = target.GetType();
        _property = type.GetProperty(_name, BindingFlags.Public | BindingFlags.Instance);
        if (_property != null)
        {
            return _property.PropertyType == typeof(float) && _property.CanRead && _property.CanWrite;
        }
        _field = type.GetField(_name, BindingFlags.Public | BindingFlags.Instance);
        return _field != null && _field.FieldType == typeof(float);
    }

    public override void prepareForUse()
    {
        _startValue = _property != null ? (float)_property.GetValue(_ownerTween.target) : (float)_field.GetValue(_ownerTween.target);
        _change = _isRelative ? _endValue : _endValue - _startValue;
    }

    public override void tick(float totalElapsedTime)
    {
        float value = _easeFunction(totalElapsedTime, _startValue, _change, _ownerTween.duration);
        if (_property != null)
        {
            _property.SetValue(_ownerTween.target, value);
        }
        else
        {
            _field.SetValue(_ownerTween.target, value);
        }
    }
}

/// <summary>
/// A Vector3 of a Transform (its local position or scale), read and written by the given pair.
/// </summary>
class TransformVectorTweenProperty : AbstractTweenProperty
{
    readonly Vector3 _endValue;
    readonly Func<Transform, Vector3> _get;
    readonly Action<Transform, Vector3> _set;
    Vector3 _startValue;
    Vector3 _change;

    public TransformVectorTweenProperty(Vector3 endValue, bool isRelative, Func<Transform, Vector3> get, Action<Transform, Vector3> set)
        : base(isRelative)
    {
        _endValue = endValue;
        _get = get;
        _set = set;
    }

    public override bool validateTarget(object target)
    {
        return target is Transform;
    }

    public override void prepareForUse()
    {
        _startValue = _get((Transform)_ownerTween.target);
        _change = _isRelative ? _endValue : _endValue - _startValue;
    }

    public override void tick(float totalElapsedTime)
    {
        _set((Transform)_ownerTween.target, _startValue + _change * easedFraction(totalElapsedTime));
    }
}
