// Stand-in for GoKit's tween base: delay, iterations (ping-pong or restart), pause and play, and
// the begin, update, iteration-end and complete callbacks.
using System;
using System.Collections;

public abstract class AbstractGoTween
{
    public float duration { get; private set; }
    public GoEaseType easeType { get; private set; }

    /// <summary>
    /// True while a ping-pong tween runs from its end values back to its start values, and during
    /// the iteration-end callback of such a leg.
    /// </summary>
    public bool isLoopingBackOnPingPong { get; private set; }

    readonly int _iterations;
    readonly GoLoopType _loopType;
    readonly Action<AbstractGoTween> _onBegin;
    readonly Action<AbstractGoTween> _onUpdate;
    readonly Action<AbstractGoTween> _onIterationEnd;
    readonly Action<AbstractGoTween> _onComplete;

    float _delayLeft;
    float _iterationTime;
    int _iterationsDone;
    bool _began;
    bool _paused;

    internal bool isDone { get; private set; }

    protected AbstractGoTween(float duration, GoTweenConfig config)
    {
        this.duration = duration;
        easeType = config.easeType;
        _iterations = config.iterations;
        _loopType = config.loopType;
        _delayLeft = config.delay;
        _onBegin = config.onBeginHandler;
        _onUpdate = config.onUpdateHandler;
        _onIterationEnd = config.onIterationEndHandler;
        _onComplete = config.onCompleteHandler;
    }

    public void play()
    {
        _paused = false;
    }

    public void pause()
    {
        _paused = true;
    }

    /// <summary>
    /// Ends when the tween completes or is killed.
    /// </summary>
    public IEnumerator waitForCompletion()
    {
        while (!isDone)
        {
            yield return null;
        }
    }

    internal void destroy()
    {
        isDone = true;
    }

    protected abstract void onBegin();

    /// <summary>
    /// elapsed runs from 0 to duration forwards, and back down on a ping-pong return leg.
    /// </summary>
    protected abstract void onTick(float elapsed);

    internal void update(float deltaTime)
    {
        if (isDone || _paused)
        {
            return;
        }
        if (_delayLeft > 0)
        {
            _delayLeft -= deltaTime;
            if (_delayLeft > 0)
            {
                return;
            }
            deltaTime = -_delayLeft;
        }
        if (!_began)
        {
            _began = true;
            onBegin();
            if (_onBegin != null)
            {
                _onBegin(this);
            }
        }

        _iterationTime = Math.Min(_iterationTime + deltaTime, duration);
        onTick(isLoopingBackOnPingPong ? duration - _iterationTime : _iterationTime);
        // A property's callback may have killed the tween.
        if (isDone)
        {
            return;
        }
        if (_onUpdate != null)
        {
            _onUpdate(this);
        }
        if (_iterationTime < duration)
        {
            return;
        }

        _iterationsDone++;
        if (_onIterationEnd != null)
        {
            _onIterationEnd(this);
        }
        if (isDone)
        {
            return;
        }
        // A negative count repeats for ever.
        if (_iterations < 0 || _iterationsDone < _iterations)
        {
            _iterationTime = 0;
            if (_loopType == GoLoopType.PingPong)
            {
                isLoopingBackOnPingPong = !isLoopingBackOnPingPong;
            }
            return;
        }
        isDone = true;
        if (_onComplete != null)
        {
            _onComplete(this);
        }
    }
}
