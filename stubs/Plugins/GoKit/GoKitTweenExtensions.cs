// Stand-in for GoKit's transform shorthands: each starts a Go.to tween of that property.
using UnityEngine;

public static class GoKitTweenExtensions
{
    public static GoTween localPositionTo(this Transform self, float duration, Vector3 endValue, bool isRelative = false)
    {
        return Go.to(self, duration, new GoTweenConfig().localPosition(endValue, isRelative));
    }
}
