using UnityEngine;

/// <summary>
/// The activity centre: the open activities down the side and the chosen one's view in content.
/// </summary>
public class ActivityDialog : GUIDialog
{
    public UILabel lblTitle;
    public UIGrid tabGrid;
    public GameObject content;
    public UILabel lblEmpty;
}
