// Stand-in of the game's servers: the billing service's side of the diamond charge (CIAPSys) and the super VIP's
// phone code (the Lua superVIP window through WrapSys). Nothing is ever paid here: an order (DIAMOND_ORDER), a
// repeated order (DIAMOND_REPEATE), a rebuy (DIAMOND_REBUY) and an iOS small payment (DIAMOND_IOS_SMALL_PAY) are
// refused (ERRNO_PAY_ORDER_ERROR), so no order completes and nothing is granted; a store's payment callback log
// (DIAMOND_CB_LOG) is only logged. The phone codes come from a messaging service that can't be had: no code is
// ever sent (SVIP_REQ_CODE refused) and every code is refused (SVIP_CHECK_CODE).
using System;

namespace GameServer
{
    public class ChargeFeature : IFeature
    {
        public void Register(Dispatcher d)
        {
            foreach (tortador.CS_CMD cmd in new[]
            {
                tortador.CS_CMD.CS_LOGIC_CMD_DIAMOND_ORDER, tortador.CS_CMD.CS_LOGIC_CMD_DIAMOND_REPEATE,
                tortador.CS_CMD.CS_LOGIC_CMD_DIAMOND_REBUY, tortador.CS_CMD.CS_LOGIC_CMD_DIAMOND_IOS_SMALL_PAY,
            })
            {
                d.On(cmd, call =>
                {
                    Log.Line("charge: " + call.Req.head.cmd + " refused: nothing is paid");
                    call.Fail(tortador.CS_ERRNO.ERRNO_PAY_ORDER_ERROR);
                });
            }
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_DIAMOND_CB_LOG, call =>
            {
                Log.Line("charge: a payment callback logged, nothing granted");
                call.Reply();
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_SVIP_REQ_CODE, call =>
            {
                Log.Line("charge: no phone code can be sent");
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_SVIP_CHECK_CODE, call =>
            {
                Log.Line("charge: phone code refused: none was sent");
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
            });
        }
    }
}
