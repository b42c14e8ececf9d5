/// <summary>
/// Skin toggle choices: None (0), All or Own.
/// </summary>
public enum SkinToggleType
{
    None = 0,
    All,
    Own,
}
