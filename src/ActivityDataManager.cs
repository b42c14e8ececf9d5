using System.Collections.Generic;

/// <summary>
/// The activity proxies by activity type, as each registers itself in its DoInit, for the screens
/// that ask about activities as a whole.
/// </summary>
public class ActivityDataManager
{
    private static ActivityDataManager sInstance;

    private Dictionary<ActivityType, IActivityProxy> mProxies = new Dictionary<ActivityType, IActivityProxy>();

    public static ActivityDataManager GetInstance()
    {
        if (sInstance == null)
        {
            sInstance = new ActivityDataManager();
        }
        return sInstance;
    }

    /// <summary>
    /// A later registration of a type replaces the earlier one.
    /// </summary>
    public void RegisterActivityProxy(ActivityType type, IActivityProxy proxy)
    {
        mProxies[type] = proxy;
    }

    /// <summary>
    /// True when an open activity has something for the player to see.
    /// </summary>
    public bool HasNotifyHint()
    {
        foreach (IActivityProxy proxy in mProxies.Values)
        {
            if (proxy.IsOpen() && proxy.HasNotify())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The open activities, in the order of their types.
    /// </summary>
    public List<ActivityData> GetOpenActivities()
    {
        List<ActivityData> list = new List<ActivityData>();
        foreach (IActivityProxy proxy in mProxies.Values)
        {
            if (proxy.IsOpen())
            {
                list.Add(proxy.GetActivityData());
            }
        }
        list.Sort((a, b) => a.type.CompareTo(b.type));
        return list;
    }

    public IActivityProxy GetProxy(ActivityType type)
    {
        IActivityProxy proxy;
        mProxies.TryGetValue(type, out proxy);
        return proxy;
    }

    public void Clear()
    {
        mProxies.Clear();
    }
}
