using Xunit;

public class ProtocolTests
{
    [Fact]
    public void ProtocolMessageRoundTrips()
    {
        var req = new tortador.CSTitleSetReq();
        var ms = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize(ms, req);
        ms.Position = 0;
        Assert.NotNull(ProtoBuf.Serializer.Deserialize<tortador.CSTitleSetReq>(ms));
    }
}
