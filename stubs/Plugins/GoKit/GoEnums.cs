// Stand-in for GoKit's loop and ease types, with the easing curves (t: time into the
// iteration, b: start, c: change, d: duration).
using System;

public enum GoLoopType
{
    RestartFromBeginning,
    PingPong
}

public enum GoEaseType
{
    Linear,
    CubicIn,
    CubicInOut
}

static class GoEasing
{
    public static Func<float, float, float, float, float> For(GoEaseType easeType)
    {
        Func<float, float, float, float, float> ease;
        switch (easeType)
        {
            case GoEaseType.CubicIn:
                ease = (t, b, c, d) => { t /= d; return c * t * t * t + b; };
                break;
            case GoEaseType.CubicInOut:
                ease = (t, b, c, d) =>
                {
                    t /= d / 2;
                    if (t < 1)
                    {
                        return c / 2 * t * t * t + b;
                    }
                    t -= 2;
                    return c / 2 * (t * t * t + 2) + b;
                };
                break;
            default:
                ease = (t, b, c, d) => c * t / d + b;
                break;
        }
        // A tween of no length is at its end at once.
        return (t, b, c, d) => d > 0 ? ease(t, b, c, d) : b + c;
    }
}
