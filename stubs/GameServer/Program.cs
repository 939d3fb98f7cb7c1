// Stand-in of the game's servers: a program of its own on 127.0.0.1 with the login server (5060),
// the dir server (7011, the server list), the router (7021) and the logic server (7031) that the dir
// reply names. It keeps accounts and roles in memory while it runs and answers each request from
// them (Handlers/, one file a feature).
//   dotnet run --project stubs/GameServer
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            World world = new World();
            Dispatcher d = new Dispatcher(world);
            d.RegisterAll();
            // The message classes' serializers are built once here, not on the first request.
            Wire.Read<tortador.CSPackage>(Wire.Write(new tortador.SCPackage { body = new tortador.SCPackageBody() }));

            Endpoint[] endpoints =
            {
                new Endpoint("login", World.LoginPort, world, d.LoginMessage),
                new Endpoint("dir", World.DirPort, world, d.DirMessage),
                new Endpoint("router", World.RouterPort, world, d.LogicMessage),
                new Endpoint("logic", World.LogicPort, world, d.LogicMessage, conn =>
                {
                    if (conn.Account != null)
                    {
                        world.DropLogicConn(conn.Account.Uid, conn);
                    }
                }),
                // The area/PvP server of the real-time fights (RealTimePVPSys): the address a challenge's answer names.
                new Endpoint("area", World.AreaPort, world, d.LogicMessage, PortalFeature.Closed) { SessionKey = false },
            };
            // The ports are the game's own; while another copy of this stand-in holds them, wait for it.
            bool waiting = false;
            while (!Array.TrueForAll(endpoints, e => e.Listen()))
            {
                Array.ForEach(endpoints, e => e.Stop());
                if (!waiting)
                {
                    waiting = true;
                    Log.Line("ports taken, waiting for them");
                }
                Thread.Sleep(500);
            }
            Array.ForEach(endpoints, e => e.Start());
            Http.Start(args);
            Log.Line("ready: login " + World.Host + ":" + World.LoginPort + ", dir " + World.DirPort +
                ", router " + World.RouterPort + ", logic " + World.LogicPort + ", area " + World.AreaPort);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
