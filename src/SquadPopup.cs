/// <summary>
/// A preview of a march team while its console button is held: its generals with their troops and
/// its power.
/// </summary>
public class SquadPopup : GUIDialog
{
    public UILabel lblPower;
    public UIGrid generalGrid;
}
