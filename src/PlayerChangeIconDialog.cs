/// <summary>
/// Changing the player's portrait: the portraits on offer (numbered 1 to iconCount), the one chosen,
/// and the confirm button.
/// </summary>
public class PlayerChangeIconDialog : PlainDialog
{
    public UIGrid iconGrid;
    public int iconCount = 8;
}
