/// <summary>
/// The daily reset a new-day event (EventId.OnEnterNewDay) carries as its int parameter.
/// </summary>
public class DateTimeEventSender
{
    public enum ResetModuleId
    {
        BlackMarket = 1,
    }
}
