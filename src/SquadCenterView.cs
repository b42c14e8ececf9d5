using UnityEngine;

/// <summary>
/// A march team: its generals with their troops, its power and speed, and the buttons that make it
/// the city's defence or stop that.
/// </summary>
public class SquadCenterView : GUIDialog
{
    public UILabel lblTitle;
    public UILabel lblPower;
    public UILabel lblSpeed;
    public UIGrid generalGrid;
    public UIButton btnDefence;
    public UILabel lblBtnDefence;
}
