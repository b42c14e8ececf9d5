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

    /// <summary>
    /// The protocol writes and reads a tile as its own message; the two are handed over as they are.
    /// </summary>
    public static implicit operator proto_structs.Coord(Coord c)
    {
        return new proto_structs.Coord { x = (uint)c.x, y = (uint)c.y };
    }

    public static implicit operator Coord(proto_structs.Coord c)
    {
        return new Coord(c);
    }

    public static bool operator ==(Coord a, Coord b)
    {
        return a.x == b.x && a.y == b.y;
    }

    public static bool operator !=(Coord a, Coord b)
    {
        return !(a == b);
    }

    public override bool Equals(object obj)
    {
        return obj is Coord && this == (Coord)obj;
    }

    public override int GetHashCode()
    {
        return x * 65536 + y;
    }

    public override string ToString()
    {
        return "(" + x + ", " + y + ")";
    }
}
