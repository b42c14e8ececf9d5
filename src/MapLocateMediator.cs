/*
 * Opens the locate dialog prefilled with the Coord passed as the open parameter.
 */
using proto_structs;

public class MapLocateMediator :  Mediator<MapLocateDialog>
{
    public override void OnOpen(object param)
    {
        Coord coord = (Coord)param;
        this.View.SetData(coord);
    }
}
