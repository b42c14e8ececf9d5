/*
 * Opens the artillery confirmation for the map coordinate passed to OnOpen and places the dialog
 * over that hex's centre. Attack asks CapitalWarProxy to fire at the coordinate. The dialog closes
 * when the force-map-tile close event arrives or when new artillery info says the artillery cannot
 * be used.
 */
using UnityEngine;

public class CapitalWarArtilleryConfirmMediator : Mediator<CapitalWarArtilleryConfirmDialog>
{
    private Coord mAttackPos;
    public override void OnRegister()
    {
        base.OnRegister();
        AddListener(EventId.CloseForceMapTileUI, (param) => View.CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore));
        AddListener(EventId.PlayerArtilleryInfoReceived, (param) => 
        {
            if(App.ProxyMgr.CapitalWarProxy.ArtilleryCanUse == false)
            {
                View.CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore);
            }
        });

        View.Init(() =>
        {
            // The coordinate is read when the button is pressed, so it is the one stored by
            // OnOpen, cast to unsigned values.
            App.ProxyMgr.CapitalWarProxy.RequestUseArtillery((uint)this.mAttackPos.x, (uint)this.mAttackPos.y);
        });
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        // The parameter must be a boxed Coord.
        mAttackPos = (Coord)param;
        // Without a map view and layout, no target point is set here.
        if (MapView.Current != null && MapView.Current.Layout != null)
        {
            View.BeginFouceToTarget(MapView.Current.Layout.HexCenter(mAttackPos));
        }
    }
}
