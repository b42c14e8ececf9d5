/*
 * Points at one map tile and waits for a tap. Exec waits for a MapView to exist, asks the coord
 * delegate for the tile, and places the arrow and hollow on the tile's screen position. It then
 * waits for an FTEClick. With isBlock, the click must land within 100 pixels of the tile; without
 * it, any click counts. With isClick, the step afterwards clicks the tile on the map view itself
 * and blocks the mask.
 */
using UnityEngine;
using System.Collections;

public class FTEStepMapCoordClick : FTEStepBase
{
    public FTEStepLoadMap.EvtGetCoord coord;

    private Vector2 tileScreenPos = Vector2.zero;
    private bool recvTileClicked;
    private bool isBlock = true;
    private bool isClick = true;

    public FTEStepMapCoordClick(FTEStepLoadMap.EvtGetCoord coord,bool isBlock = true,bool isClick = true)
    {
        this.coord = coord;
        this.isBlock = isBlock;
        this.isClick = isClick;
    }

    public override void OnEvent(EventId eventId, object param)
    {
        base.OnEvent (eventId, param);

        if (eventId == EventId.FTEClick) {
            Vector2 pos = (Vector2)param;
            // When isBlock is false, the distance test is bypassed and every FTEClick is accepted.
            if ((pos - this.tileScreenPos).magnitude < 100.0f || !isBlock) {
                recvTileClicked = true;
            }
        }
    }

    public override IEnumerator Exec()
    {
        while (MapView.Current == null) {
            yield return null;
        }

        // The delegate is called once per Exec, and only after the map view exists. This local
        // shadows the field.
        var coord = this.coord();
        
        // The screen position is computed only once, so camera movement after this point does not
        // move the pointer or the click centre.
        tileScreenPos = MapView.Current.Layout.Coord2ScreenPos(MapView.Current.MapCamera, coord);
        SingleInstanceComponent<FTEMask>.Get().SetArrowScreenPosition(tileScreenPos + new Vector2(0, 50), ShowFTEArrow.Direction.ToDown);
        SingleInstanceComponent<FTEMask>.Get().SetHollowPos(tileScreenPos, 0.15f);

        while (!recvTileClicked) {
            yield return null;
        }

        SingleInstanceComponent<FTEMask>.Get().HideArrow();
        SingleInstanceComponent<FTEMask>.Get().HideHollow();
        
		if (isClick) {
            MapView.Current.DoClickOnTile (coord);
            SingleInstanceComponent<FTEMask>.Get().BlockAll();
        }
    }

}
