/// <summary>
/// The alliance's contribution tab: the player's donation points and what can be given.
/// </summary>
public class AllianceContributionView : GUIView
{
    public UILabel lblPoints;
    public UILabel lblDesc;
}
