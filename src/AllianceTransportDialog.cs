/// <summary>
/// Sending resources to an alliance member: the member and where the city stands.
/// </summary>
public class AllianceTransportDialog : PlainDialog
{
    public UILabel lblMember;
    public UILabel lblCoord;
}
