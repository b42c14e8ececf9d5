/*
 * Opens a dialog whose view is initialized on every open; nothing else is done.
 */
using UnityEngine;

public class AllianceRecruitMemberMediator : Mediator<AllianceRecruitMemberDialog>
{
    public override void OnRegister()
    {
        base.OnRegister();
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.Init();
    }
}
