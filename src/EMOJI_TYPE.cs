/// <summary>
/// The emoji sets the selector offers: the small normal set and the extended one.
/// </summary>
public enum EMOJI_TYPE
{
    NORMAL = 0,
    EXTEND = 1,
}
