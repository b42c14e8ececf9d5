using System.IO;
using ProtoBuf;
using proto_structs;
using Xunit;

public class ProtocolTests
{
    [Fact]
    public void CoordWritesBothRequiredAxesAsVarintsAndReadsBack()
    {
        var stream = new MemoryStream();
        Serializer.Serialize(stream, new Coord { x = 300, y = 0 });

        Assert.Equal(new byte[] { 0x08, 0xAC, 0x02, 0x10, 0x00 }, stream.ToArray());
        stream.Position = 0;
        Coord back = Serializer.Deserialize<Coord>(stream);
        Assert.Equal(300u, back.x);
        Assert.Equal(0u, back.y);
    }
}
