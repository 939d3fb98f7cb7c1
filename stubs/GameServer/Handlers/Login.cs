// Stand-in of the game's servers: the login server (guest login: the account's uid, token and
// session key) and the dir server (the server list, each server with its router and logic node).
using System;
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>
    /// Answers the guest login and the server-list request from the world's accounts and zones. An
    /// empty guest id gets COMMON_ERROR; otherwise the account's token reply carries a fixed ver 1
    /// and tokenIdx 0. Every listed server has the same host, one logic node, low load and NewSvr
    /// status, and last is the final listed zone where the account has a role.
    /// </summary>
    public class LoginFeature : IFeature
    {
        public void Register(Dispatcher d)
        {
            d.OnLogin(login.CS_CMD.CS_LOGIN_CMD_GUEST, Guest);
            d.OnDir(lorlano.CS_CMD.CS_DIR_CMD_GET, DirGet);
        }

        static login.SCPackage Guest(World world, login.CSPackage req)
        {
            login.SCPackage rsp = new login.SCPackage();
            rsp.head = new login.SCPackageHead();
            rsp.body = new login.SCPackageBody();
            string id = req.body != null && req.body.guestReq != null ? req.body.guestReq.id : null;
            if (string.IsNullOrEmpty(id))
            {
                rsp.head.errno = (int)tortador.CS_ERRNO.COMMON_ERROR;
                return rsp;
            }
            Account acc = world.Login(id);
            login.SCLoginTockenRsp t = new login.SCLoginTockenRsp();
            t.uid = (uint)acc.Uid;
            t.ts = (uint)World.Now().ToUnixTimeSeconds();
            t.ver = 1;
            t.tokenIdx = 0;
            t.token = acc.Token;
            t.key = acc.KeyHex;
            t.openid = acc.Id;
            t.isNew = acc.IsNew ? 1 : 0;
            rsp.body.tokenRsp = t;
            Log.Line("login: guest " + id + " uid " + acc.Uid);
            return rsp;
        }

        /// <summary>
        /// The servers asked for: one by sid, or a page (start, num; num 0 for all), each saying
        /// whether the account has a role there.
        /// </summary>
        static lorlano.SCPackage DirGet(World world, Conn conn, lorlano.CSPackage req)
        {
            lorlano.SCPackage rsp = new lorlano.SCPackage();
            rsp.head = new lorlano.SCPackageHead();
            rsp.body = new lorlano.SCPackageBody();
            lorlano.SCDirGetRsp get = new lorlano.SCDirGetRsp();
            get.now = (int)World.Now().ToUnixTimeSeconds();
            get.total = world.Zones.Count;
            lorlano.CSDirGetReq q = req.body != null ? req.body.get : null;
            List<Zone> zones = new List<Zone>();
            if (q != null && q.sid > 0)
            {
                Zone z = world.GetZone(q.sid);
                if (z != null)
                {
                    zones.Add(z);
                }
            }
            else
            {
                int start = q == null || q.start < 1 ? 1 : q.start;
                int num = q == null || q.num <= 0 ? world.Zones.Count : q.num;
                for (int i = start - 1; i < world.Zones.Count && zones.Count < num; ++i)
                {
                    zones.Add(world.Zones[i]);
                }
            }
            foreach (Zone z in zones)
            {
                lorlano.SCDirServer s = new lorlano.SCDirServer();
                s.sid = z.Sid;
                s.name = z.Name;
                s.ip = World.Host;
                s.port = z.RouterPort;
                s.logic = new lorlano.SCDirServerLogic();
                lorlano.SCDirServerLogicNode node = new lorlano.SCDirServerLogicNode();
                node.lid = z.LogicId;
                node.ip = World.Host;
                node.port = z.LogicPort;
                s.logic.nodes.Add(node);
                s.hasRole = conn.Account != null && world.GetRole(conn.Account, z.Sid) != null;
                s.stat = new lorlano.DirserverStatus();
                s.stat.load = lorlano.DirServerLoad.low;
                s.stat.status = lorlano.DirServerDesc.NewSvr;
                get.servers.Add(s);
                if (s.hasRole)
                {
                    get.last = z.Sid;
                }
            }
            rsp.body.get = get;
            return rsp;
        }
    }
}
