using UnityEngine;

/// <summary>
/// The dialog a report opens in: its subject and time over the report view of its kind, which
/// the mediator attaches under content, and buttons to the previous and next report.
/// </summary>
public class ReportDialog : GUIDialog
{
    public UILabel lblTitle;
    public UILabel lblTime;
    public GameObject content;
    public GameObject coordModel;
    public UIButton btnLast;
    public UIButton btnNext;
}
