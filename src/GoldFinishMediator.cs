/*
 * Drives the gold-finish dialog: on open it wires the view, then fills it from param, which is
 * expected to be a GoldFinishInfo.
 */
using UnityEngine;

public class GoldFinishMediator : Mediator<GoldFinishDialog>
{
    public override void OnRegister()
    {
        base.OnRegister();
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.Init();
        View.SetData(param as GoldFinishInfo);
    }

    public override void OnRemove()
    {
        base.OnRemove();
        // Unhooks the buy click that Init attached.
        View.Dispose();
    }
}
