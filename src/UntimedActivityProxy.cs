/// <summary>
/// An activity proxy whose activity has no time window: it starts at 0 and shows no countdown.
/// </summary>
public abstract class UntimedActivityProxy : Proxy, IActivityProxy
{
    public abstract bool IsOpen();

    public abstract bool HasNotify();

    public abstract ActivityData GetActivityData();

    public ulong GetStartTime()
    {
        return 0;
    }

    public bool IsShowCountDown()
    {
        return false;
    }

    public int GetRemainingTime()
    {
        return 0;
    }
}
