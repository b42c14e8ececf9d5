/// <summary>
/// Named values of the design tables' numeric columns.
/// </summary>
public static class GDSEnums
{
    /// <summary>
    /// payment.payment_type: 1 a plain gold pack, 2 a month card.
    /// </summary>
    public enum payment_type_enum
    {
        NORMAL = 1,
        USER_SET_MONTH_CARD = 2,
    }
}
