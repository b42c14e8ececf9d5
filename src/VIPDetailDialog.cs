using UnityEngine;

/// <summary>
/// The VIP levels: the player's level and VIP experience, and the privileges of the level shown,
/// with buttons to the previous and next level and to the store.
/// </summary>
public class VIPDetailDialog : GUIDialog
{
    public UILabel lblTitle;
    public UILabel lblMyLevel;
    public UILabel lblExp;
    public UILabel lblShowLevel;
    public UIGrid propGrid;
    public UIButton btnLast;
    public UIButton btnNext;
    public UIButton btnRecharge;
}
