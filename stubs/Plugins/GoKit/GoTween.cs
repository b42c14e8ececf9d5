// Stand-in for GoKit's tween of one target: its properties take their start values when the
// tween begins and are eased towards their end values on every tick.
using System.Collections.Generic;
using UnityEngine;

public class GoTween : AbstractGoTween
{
    public object target { get; private set; }

    readonly List<AbstractTweenProperty> _properties = new List<AbstractTweenProperty>();

    internal GoTween(object target, float duration, GoTweenConfig config)
        : base(duration, config)
    {
        this.target = target;
        foreach (AbstractTweenProperty property in config.tweenProperties)
        {
            if (property.validateTarget(target))
            {
                property.init(this);
                _properties.Add(property);
            }
            else
            {
                Debug.LogWarning("GoTween: " + property.GetType().Name + " does not fit target " + target);
            }
        }
    }

    protected override void onBegin()
    {
        foreach (AbstractTweenProperty property in _properties)
        {
            property.prepareForUse();
        }
    }

    protected override void onTick(float elapsed)
    {
        foreach (AbstractTweenProperty property in _properties)
        {
            property.tick(elapsed);
        }
    }
}
