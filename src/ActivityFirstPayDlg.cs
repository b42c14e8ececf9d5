using UnityEngine;

/// <summary>
/// The first payment offer on its own: a dialog around the first payment view.
/// </summary>
public class ActivityFirstPayDlg : GUIDialog
{
    public GameObject content;
}
