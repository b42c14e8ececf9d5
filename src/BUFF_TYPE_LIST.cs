/// <summary>
/// How a buff's time is reckoned: from its own start and duration, or from the start and end an
/// item that speeded it set.
/// </summary>
public enum BUFF_TYPE_LIST
{
    BUFF_DEFAULT_TIME = 0,
    BUFF_SPEEDED = 1,
}
