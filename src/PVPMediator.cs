/*
 * Forwards defence-wall events to the PVP view; the payload must be a bool.
 */
using UnityEngine;

public class PVPMediator : Mediator<PVPView> {

    public PVPMediator() :base(){

    }

    public override void OnRegister()
    {
        base.OnRegister();
        AddListener(EventId.DefenceWallCollapsed, OnDefenceWallCollapsed);
    }

    void OnDefenceWallCollapsed(object par)
    {
        bool collapsed=(bool)par;
        // Passes true as collapsed and the payload as playEffect.
        View.SetWallCollapsed(true,collapsed);

    }

}
