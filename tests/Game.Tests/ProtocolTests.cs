/*
 * Checks that protobuf-net carries both package kinds through serialization intact: head fields
 * and the one body member set survive, while a body member left unset comes back null.
 */
using System.IO;
using ProtoBuf;
using tortador;
using Xunit;

public class ProtocolTests
{
    static T RoundTrip<T>(T msg)
    {
        var ms = new MemoryStream();
        Serializer.Serialize(ms, msg);
        // Rewinding is needed because serializing leaves the position at the end, where
        // deserializing would find nothing to read.
        ms.Position = 0;
        return Serializer.Deserialize<T>(ms);
    }

    [Fact]
    public void PackagesKeepHeadAndBodyMembersThroughTheWire()
    {
        var cs = new CSPackage
        {
            head = new CSPackageHead { cmd = CS_CMD.CS_LOGIC_CMD_TITLE_SET, seq = 7 },
            body = new CSPackageBody { titleSetReq = new CSTitleSetReq { id = 42 } },
        };
        CSPackage csBack = RoundTrip(cs);
        Assert.Equal(CS_CMD.CS_LOGIC_CMD_TITLE_SET, csBack.head.cmd);
        Assert.Equal(7, csBack.head.seq);
        Assert.Equal(42, csBack.body.titleSetReq.id);
        Assert.Null(csBack.body.newUserReq);

        var sc = new SCPackage
        {
            head = new SCPackageHead { cmd = CS_CMD.CS_LOGIC_CMD_TITLE_DATA, seq = 7, errno = CS_ERRNO.COMMON_SUCCESS },
            body = new SCPackageBody { titleInfoRsp = new SCTitleInfoRsp { current = 3, timeout = 60 } },
        };
        // One default entry goes into the list so that Assert.Single can show the list's count
        // survives the round trip.
        sc.body.titleInfoRsp.actived.Add(new activeTitle());
        SCPackage scBack = RoundTrip(sc);
        Assert.Equal(CS_CMD.CS_LOGIC_CMD_TITLE_DATA, scBack.head.cmd);
        Assert.Equal(3, scBack.body.titleInfoRsp.current);
        Assert.Equal(60, scBack.body.titleInfoRsp.timeout);
        Assert.Single(scBack.body.titleInfoRsp.actived);
    }
}
