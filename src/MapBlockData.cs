/// <summary>
/// One block of the world map: 16 by 16 tiles, numbered row by row, 50 blocks a row (the map is
/// 800 tiles square), so block (3, 2) is 2 * 50 + 3 = 103. The block keeps when the server last
/// sent it.
/// </summary>
public class MapBlockData
{
    public const int TILES_PER_BLOCK_SIDE = 16;
    public const int BLOCKS_PER_ROW = 50;

    public uint BlockId;
    public long LastUpdateAt;

    public MapBlockData(uint blockId)
    {
        BlockId = blockId;
    }

    public static uint TileCoord2BlockId(int x, int y)
    {
        return (uint)((y / TILES_PER_BLOCK_SIDE) * BLOCKS_PER_ROW + x / TILES_PER_BLOCK_SIDE);
    }

    public static Coord BlockId2SubMapCoord(uint blockId)
    {
        return new Coord((int)(blockId % BLOCKS_PER_ROW), (int)(blockId / BLOCKS_PER_ROW));
    }
}
