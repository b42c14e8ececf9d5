using System.Collections.Generic;

/// <summary>
/// Frame-driven timers. Game.Update calls Tick once a frame with the frame's seconds. Each timer has
/// an id above zero; callers keep it, with -1 for "none", to destroy the timer.
/// </summary>
public class TimerManager
{
    public delegate void TimerTickDelegate(float dt);
    public delegate void OnBeginTimerDelegate();
    public delegate void OnEndTimerDelegate();

    private class Timer
    {
        public int id;
        public TimerTickDelegate tick;
        public OnEndTimerDelegate end;
        // Seconds between two ticks; zero ticks every frame.
        public float interval;
        // Seconds the timer lives; zero lives until destroyed.
        public float totalTime;
        // Fires once and ends, for delayed calls.
        public bool once;
        public float sinceLastTick;
        public float elapsed;
    }

    private static TimerManager sInstance;

    private Dictionary<int, Timer> mTimers = new Dictionary<int, Timer>();
    private List<int> mOrder = new List<int>();
    private int mNextId = 1;

    public static TimerManager Instance()
    {
        if (sInstance == null)
        {
            sInstance = new TimerManager();
        }
        return sInstance;
    }

    /// <summary>
    /// Calls tick once, delay seconds from now, with the seconds that have passed.
    /// </summary>
    public int DelayCallFunc(TimerTickDelegate tick, float delay)
    {
        Timer timer = NewTimer(tick, delay, 0f, null);
        timer.once = true;
        return timer.id;
    }

    /// <summary>
    /// Calls tick every interval seconds (every frame for zero) with the seconds since the last
    /// call. With a totalTime above zero the timer ends after that long and calls end; begin is
    /// called as the timer starts.
    /// </summary>
    public int RepeatCallFunc(TimerTickDelegate tick, float interval = 0f, float totalTime = 0f,
        OnBeginTimerDelegate begin = null, OnEndTimerDelegate end = null)
    {
        Timer timer = NewTimer(tick, interval, totalTime, end);
        if (begin != null)
        {
            begin();
        }
        return timer.id;
    }

    /// <summary>
    /// Ends the timer without calling its end callback. Unknown ids are ignored.
    /// </summary>
    public void DestroyTimer(int id)
    {
        if (mTimers.Remove(id))
        {
            mOrder.Remove(id);
        }
    }

    public void Tick(float dt)
    {
        // A copy, since callbacks may create or destroy timers.
        int[] ids = mOrder.ToArray();
        foreach (int id in ids)
        {
            Timer timer;
            if (!mTimers.TryGetValue(id, out timer))
            {
                continue;
            }
            timer.sinceLastTick += dt;
            timer.elapsed += dt;
            bool expired = timer.totalTime > 0f && timer.elapsed >= timer.totalTime;
            if (timer.sinceLastTick >= timer.interval || expired)
            {
                float passed = timer.sinceLastTick;
                timer.sinceLastTick = 0f;
                if (timer.once)
                {
                    DestroyTimer(id);
                }
                if (timer.tick != null)
                {
                    timer.tick(passed);
                }
            }
            if (expired && mTimers.ContainsKey(id))
            {
                DestroyTimer(id);
                if (timer.end != null)
                {
                    timer.end();
                }
            }
        }
    }

    /// <summary>
    /// Drops every timer, as the game restarts.
    /// </summary>
    public void Destroy()
    {
        mTimers.Clear();
        mOrder.Clear();
    }

    private Timer NewTimer(TimerTickDelegate tick, float interval, float totalTime, OnEndTimerDelegate end)
    {
        Timer timer = new Timer();
        timer.id = mNextId++;
        timer.tick = tick;
        timer.interval = interval;
        timer.totalTime = totalTime;
        timer.end = end;
        mTimers.Add(timer.id, timer);
        mOrder.Add(timer.id);
        return timer;
    }
}
