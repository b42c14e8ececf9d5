/// <summary>
/// The alliance's management tab: the players asking to join.
/// </summary>
public class AllianceManagementView : GUIView
{
    public AllianceApplicationListView applicationListView;
    public UILabel lblEmpty;
}
