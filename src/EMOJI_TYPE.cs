/// <summary>
/// The emoji sets the selector offers, as chat_expression's expression_type gives them: the small
/// normal set (1, put inline in a line) and the extended one (2, sent as a line of its own).
/// </summary>
public enum EMOJI_TYPE
{
    NORMAL = 1,
    EXTEND = 2,
}
