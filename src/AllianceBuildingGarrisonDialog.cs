/// <summary>
/// The troops stationed in an alliance building: the team there, if any, and the button to send
/// the team picked there.
/// </summary>
public class AllianceBuildingGarrisonDialog : PlainDialog
{
    public UILabel lblStation;
}
