/// <summary>
/// Numbers of the interface functions the server may hide (ApplicationProxy.IsFunctionHidden).
/// </summary>
public static class ui_data
{
    /// <summary>
    /// Beside the ids 1 to 3 of Proto2Game.Function and the top left icon menu's 5.
    /// </summary>
    public enum FunctionType
    {
        BattleMatrix = 4,
    }
}
