/// <summary>
/// A map tile's position in whole tiles. A value type: events carry it boxed, and the protocol's
/// unsigned coordinates are cast to int when one is made.
/// </summary>
public struct Coord
{
    public int x;
    public int y;

    public Coord(int x, int y)
    {
        this.x = x;
        this.y = y;
    }

    public Coord(proto_structs.Coord c)
        : this((int)c.x, (int)c.y)
    {
    }

    public override string ToString()
    {
        return "(" + x + ", " + y + ")";
    }
}
