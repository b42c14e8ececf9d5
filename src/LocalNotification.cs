/// <summary>
/// The device notifications the game leaves while it is away: SetAllNotification schedules them
/// as the game goes to the background or quits, CancelAllNotification drops them as it comes
/// back. This host has no notification centre, so the schedule is only recorded.
/// </summary>
public static class LocalNotification
{
    public static bool IsScheduled { get; private set; }

    public static void SetAllNotification()
    {
        IsScheduled = true;
    }

    public static void CancelAllNotification()
    {
        IsScheduled = false;
    }
}
