// Stand-in for GoKit, the tween library: Go.to starts a tween on a target, and the hidden Go
// component, created on first use, ticks every tween once a frame by Time.deltaTime.
using System.Collections.Generic;
using UnityEngine;

public class Go : MonoBehaviour
{
    static Go _instance;
    readonly List<AbstractGoTween> _tweens = new List<AbstractGoTween>();

    /// <summary>
    /// Made again once the engine has destroyed it (a fresh start drops all tweens with it).
    /// </summary>
    static Go instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("GoKit");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<Go>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The tween plays at once, from the values the target has when its delay is over.
    /// </summary>
    public static GoTween to(object target, float duration, GoTweenConfig config)
    {
        GoTween tween = new GoTween(target, duration, config);
        instance._tweens.Add(tween);
        return tween;
    }

    /// <summary>
    /// Stops the tween where it is, with no further callbacks.
    /// </summary>
    public static void removeTween(AbstractGoTween tween)
    {
        tween.destroy();
        if (_instance != null)
        {
            _instance._tweens.Remove(tween);
        }
    }

    public static void killAllTweensWithTarget(object target)
    {
        if (_instance == null)
        {
            return;
        }
        foreach (AbstractGoTween tween in _instance._tweens.ToArray())
        {
            GoTween goTween = tween as GoTween;
            if (goTween != null && goTween.target == target)
            {
                removeTween(tween);
            }
        }
    }

    public static void killAllTweens()
    {
        if (_instance == null)
        {
            return;
        }
        foreach (AbstractGoTween tween in _instance._tweens.ToArray())
        {
            removeTween(tween);
        }
    }

    void Update()
    {
        float deltaTime = Time.deltaTime;
        // A snapshot, since callbacks may start or kill tweens.
        foreach (AbstractGoTween tween in _tweens.ToArray())
        {
            tween.update(deltaTime);
            if (tween.isDone)
            {
                _tweens.Remove(tween);
            }
        }
    }
}
