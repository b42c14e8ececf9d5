/// <summary>
/// A march on the map: who marches, from where to where, its destination and when it arrives; the
/// player's own march can be recalled.
/// </summary>
public class MarchInfoDialog : PlainDialog
{
    public UILabel lblPlayer;
    public UILabel lblFrom;
    public UILabel lblTo;
    public UILabel lblDestination;
    public UILabel lblTime;
}
