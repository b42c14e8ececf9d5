using UnityEngine;

/// <summary>
/// Shows the first payment view inside the dialog.
/// </summary>
public class ActivityFirstPayDlgMediator : Mediator<ActivityFirstPayDlg>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        App.TaskMgr.Exec(App.GUIMgr.AddSubviewCoroutine(View, View.content, GUIViewId.ActivityFirstPayView, Vector3.zero));
    }
}
