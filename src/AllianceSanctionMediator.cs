/*
 * Counts down the time until the player may join an alliance again. It refreshes the text on every
 * heartbeat and closes the dialog once server time reaches the deadline.
 */
using UnityEngine;

public class AllianceSanctionMediator : Mediator<AllianceSanctionDialog>
{
    public override void OnOpen(object param)
    {
        AddListener(EventId.HeartBeat, UpdateCooldown);
        UpdateCooldown(null);
    }

    private bool isClosing = false;

    private void UpdateCooldown(object param)
    {
        if (isClosing)
        {
            return;
        }
        ulong now = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        ulong deadline = (ulong)App.ProxyMgr.PlayerProxy.player.canJoinAllianceAt;
        if (now >= deadline)
        {
            View.CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore);
            isClosing = true;
        }
        // Example: now 100 and deadline 160 gives 60 seconds. The isClosing flag stops later
        // heartbeats from doing anything.
        int remainSec = now >= deadline ? 0 : (int)(deadline - now);
        View.SetData(DI18n.T("popup.alliance.cooldown_tip") + TimeFormatter.FormatH2M2S2Trim(remainSec));
    }
}
