// Stand-in of the game's servers: the notices between clients and the customer service's. A client's notice
// to other roles (NOTICE_CLIENT: its type, sequence, numbers and texts, ClientNotice.SendMsgToElseClient) is pushed
// to each online receiver as NOTICE_CLIENT with the sender's notice; the customer service's reply marked read
// (NOTICE_CUSTOMER_READ) is acknowledged (no reply is ever written here, so none is left unread).
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class NoticeFeature : IFeature
    {
        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_NOTICE_CLIENT, call =>
            {
                tortador.CSNoticeClient req = call.Body != null ? call.Body.noticeClient : null;
                if (call.Role == null || req == null || req.info == null)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                int sent = 0;
                foreach (long rid in req.dst_rid)
                {
                    Role r = call.World.RoleOf(call.Role.Sid, rid);
                    if (r != null && call.World.OnlineConn(r) != null)
                    {
                        call.World.PushTo(r, tortador.CS_CMD.CS_LOGIC_CMD_NOTICE_CLIENT, new tortador.SCPackageBody
                        {
                            noticeClient = new tortador.SCNoticeClient { info = req.info },
                        });
                        sent++;
                    }
                }
                Log.Line("notice: " + call.Role.Name + "'s notice " + req.info.type + " to " + sent + " of " + req.dst_rid.Count + " roles");
                call.Reply();
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_NOTICE_CUSTOMER_READ, call =>
            {
                if (call.Role == null)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                    return;
                }
                Log.Line("notice: " + call.Role.Name + " read the customer service's reply");
                call.Reply();
            });
        }
    }
}
