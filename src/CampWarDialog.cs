/// <summary>
/// The war hall of the camp war: whether the war is open, the player's score and its reward boxes
/// (scoreView), and the button to the ranking rewards.
/// </summary>
public class CampWarDialog : GUIDialog
{
    public UILabel lblTitle;
    public UILabel lblState;
    public CampWardScoreView scoreView;
    public UIButton btnRankReward;
}
