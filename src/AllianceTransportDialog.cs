/// <summary>
/// Sending resources to an alliance member: the member, where the city stands, the march's time
/// and how much food, wood and silver to send.
/// </summary>
public class AllianceTransportDialog : PlainDialog
{
    public UILabel lblMember;
    public UILabel lblCoord;
    public UILabel lblTime;
    public UIInput inputFood;
    public UIInput inputWood;
    public UIInput inputSilver;
}
