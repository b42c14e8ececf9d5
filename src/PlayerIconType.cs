/// <summary>
/// Icon part kinds (Defalut, General) and icon kinds (Head, Middle), each starting at 0.
/// </summary>
public enum PlayerIconPartType
{
    Defalut = 0,
    General,
}

public enum PlayerIconType
{
    Head = 0,
    Middle,
}
