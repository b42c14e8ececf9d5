/*
 * Dialog that shows a caller-supplied message through SetData and closes itself when confirm is
 * clicked.
 */
using UnityEngine;

public class AllianceSanctionDialog : GUIDialog
{
    public UILabel lblConfirm;
    public UILabel lbBtn;

    public void OnConfirmClick()
    {
        CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore);
    }

    public void SetData(string text)
    {
        lblConfirm.text = text;
    }
}
