// Stand-in for GoKit's tween settings: the properties to tween, easing, delay, iterations, loop
// type and callbacks, each setter returning the config so calls chain.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoTweenConfig
{
    public int iterations = 1;
    /// <summary>
    /// These defaults are fixed in this stub; GoKit's GoTweenConfig takes its starting loop type
    /// and ease type from Go.defaultLoopType and Go.defaultEaseType.
    /// </summary>
    public GoLoopType loopType = GoLoopType.RestartFromBeginning;
    public GoEaseType easeType = GoEaseType.Linear;
    public float delay;

    internal readonly List<AbstractTweenProperty> tweenProperties = new List<AbstractTweenProperty>();
    internal Action<AbstractGoTween> onBeginHandler;
    internal Action<AbstractGoTween> onUpdateHandler;
    internal Action<AbstractGoTween> onIterationEndHandler;
    public Action<AbstractGoTween> onCompleteHandler;

    /// <summary>
    /// Tweens the public float property or field of that name on the target.
    /// </summary>
    public GoTweenConfig floatProp(string propertyName, float endValue, bool isRelative = false)
    {
        return addTweenProperty(new FloatTweenProperty(propertyName, endValue, isRelative));
    }

    public GoTweenConfig localPosition(Vector3 endValue, bool isRelative = false)
    {
        return addTweenProperty(new TransformVectorTweenProperty(endValue, isRelative, t => t.localPosition, (t, v) => t.localPosition = v));
    }

    public GoTweenConfig scale(float endValue, bool isRelative = false)
    {
        return addTweenProperty(new TransformVectorTweenProperty(new Vector3(endValue, endValue, endValue), isRelative,
            t => t.localScale, (t, v) => t.localScale = v));
    }

    public GoTweenConfig addTweenProperty(AbstractTweenProperty tweenProperty)
    {
        tweenProperties.Add(tweenProperty);
        return this;
    }

    public GoTweenConfig setDelay(float seconds)
    {
        delay = seconds;
        return this;
    }

    public GoTweenConfig setIterations(int iterations)
    {
        this.iterations = iterations;
        return this;
    }

    public GoTweenConfig setEaseType(GoEaseType easeType)
    {
        this.easeType = easeType;
        return this;
    }

    public GoTweenConfig onBegin(Action<AbstractGoTween> onBegin)
    {
        onBeginHandler = onBegin;
        return this;
    }

    public GoTweenConfig onUpdate(Action<AbstractGoTween> onUpdate)
    {
        onUpdateHandler = onUpdate;
        return this;
    }

    public GoTweenConfig onIterationEnd(Action<AbstractGoTween> onIterationEnd)
    {
        onIterationEndHandler = onIterationEnd;
        return this;
    }

    public GoTweenConfig onComplete(Action<AbstractGoTween> onComplete)
    {
        onCompleteHandler = onComplete;
        return this;
    }
}
