/*
 * Scrolls the map to a coordinate, then points the arrow and hollow at it and waits for any
 * FTEClick. The coordinate is either fixed at construction or, with the delegate constructor,
 * fetched when Exec starts.
 */
using UnityEngine;
using System.Collections;

public class FTEStepMoveCameraAndHighlight : FTEStepBase
{
    public Coord coord;
    public FTEStepLoadMap.EvtGetCoord coordHdl;

    private bool recvClicked;
    /// <summary>
    /// This starts as true so that clicks during the camera move are ignored. It is cleared only by
    /// the GoTo completion callback.
    /// </summary>
    private bool moving = true;

    public FTEStepMoveCameraAndHighlight(Coord coord)
    {
        this.coord = coord;
    }

    public FTEStepMoveCameraAndHighlight(FTEStepLoadMap.EvtGetCoord coord)
    {
        this.coordHdl = coord;
    }

    public override void OnEvent (EventId eventId, object param)
    {
        base.OnEvent(eventId, param);

        // The click's position is never checked, so a tap anywhere counts once the camera has
        // stopped.
        if (!moving && eventId == EventId.FTEClick) {
            recvClicked = true;
        }
    }

    public override IEnumerator Exec()
    {
        moving = true;

        if (coordHdl != null)
        {
            coord = coordHdl();
        }

        // The wait below ends only when this completion callback sets moving to false.
        MapView.Current.GoTo (coord,delegate(AbstractGoTween go) {
            moving = false;
        });

        while (moving) {
            yield return null;
        }

        Vector2 screenPos = MapView.Current.Layout.Coord2ScreenPos(MapView.Current.MapCamera, coord);
        // Unlike the other steps, this one places the arrow exactly on the point, with no 50-pixel
        // lift.
        SingleInstanceComponent<FTEMask>.Get().SetArrowScreenPosition(screenPos + new Vector2(0, 0), ShowFTEArrow.Direction.ToDown);
        SingleInstanceComponent<FTEMask>.Get().SetHollowPos(screenPos, 0.15f);
        
        while (!recvClicked) {
            yield return null;
        }

        SingleInstanceComponent<FTEMask>.Get().HideArrow();
        SingleInstanceComponent<FTEMask>.Get().HideHollow();

    }


}
