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
        Serializer.Serialize(stream, new proto_structs.Coord { x = 300, y = 0 });

        Assert.Equal(new byte[] { 0x08, 0xAC, 0x02, 0x10, 0x00 }, stream.ToArray());
        stream.Position = 0;
        proto_structs.Coord back = Serializer.Deserialize<proto_structs.Coord>(stream);
        Assert.Equal(300u, back.x);
        Assert.Equal(0u, back.y);
    }
}
