// Stand-in of the game's servers: the portrait window's requests (PortraitSys). A role renames itself (RENAME):
// with a rename card (item 100150, taken from the bag, pushed as BAG_CHANGE) or with the diamonds of constant
// 501532, which ResConstantList ships no row of (the client reads 0); an empty name or one taken is refused. Rename
// cards are sent to friends or guild members (BAG_SEND_ITEM) for the diamonds of constant 310001 a card (no row:
// 0): each receiver that is a role of the zone gets one, pushed to it as BAG_CHANGE when online. A gift code
// (CHANGE_CODE) is refused (ERROR_GIFT_BAG_CODE_NOT_EXIST): no code is ever issued here.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class SocialFeature : IFeature
    {
        const int RenameCard = 100150;
        const int RenameDiamond = 0;
        const int SendCardDiamond = 0;

        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_RENAME, Rename);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_BAG_SEND_ITEM, SendCard);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_CHANGE_CODE, call =>
            {
                tortador.CSChangeCodeReq req = call.Body != null ? call.Body.ChangeCodeReq : null;
                Log.Line("social: gift code \"" + (req != null ? req.code : "") + "\" refused: no such code");
                call.Fail(tortador.CS_ERRNO.ERROR_GIFT_BAG_CODE_NOT_EXIST);
            });
        }

        static void Rename(Call call)
        {
            tortador.CSRenameReq req = call.Body != null ? call.Body.RenameReq : null;
            string name = req != null && req.name != null ? req.name.Trim() : "";
            if (call.Role == null || name.Length == 0)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_NAME_INVALID);
                return;
            }
            if (call.World.NameTaken(name))
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_NAME_ALREADY_USE);
                return;
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            int id = req.isItem ? RenameCard : BagFeature.Diamond;
            int cost = req.isItem ? 1 : RenameDiamond;
            if (BagFeature.Count(call.Role, id) < cost)
            {
                call.Fail(req.isItem ? tortador.CS_ERRNO.ERRNO_ITEM_LESS : tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                return;
            }
            if (cost > 0)
            {
                BagFeature.Add(call.Role, id, -cost, changed);
            }
            Log.Line("social: " + call.Role.Name + " is renamed " + name + (req.isItem ? " with a rename card" : " for " + cost + " diamonds"));
            call.Role.Name = name;
            if (changed.Count > 0)
            {
                BagFeature.PushChange(call, changed);
            }
            call.Reply();
        }

        static void SendCard(Call call)
        {
            tortador.CSBagSendItemReq req = call.Body != null ? call.Body.bagSendItemReq : null;
            if (call.Role == null || req == null || req.id != RenameCard || req.rid.Count == 0)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            List<Role> to = new List<Role>();
            foreach (long rid in req.rid)
            {
                Role r = call.World.RoleOf(call.Role.Sid, rid);
                if (r == null || r == call.Role)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_ROLE_NOT_EXIST);
                    return;
                }
                to.Add(r);
            }
            int cost = to.Count * SendCardDiamond;
            if (BagFeature.Count(call.Role, BagFeature.Diamond) < cost)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                return;
            }
            List<tortador.BagItem> mine = new List<tortador.BagItem>();
            if (cost > 0)
            {
                BagFeature.Add(call.Role, BagFeature.Diamond, -cost, mine);
                BagFeature.PushChange(call, mine);
            }
            foreach (Role r in to)
            {
                List<tortador.BagItem> changed = new List<tortador.BagItem>();
                BagFeature.Add(r, RenameCard, 1, changed);
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.bagChangePush = new tortador.SCBagChangePush();
                body.bagChangePush.items.AddRange(changed);
                call.World.PushTo(r, tortador.CS_CMD.CS_LOGIC_CMD_BAG_CHANGE_PUSH, body);
                Log.Line("social: " + call.Role.Name + " sends " + r.Name + " a rename card");
            }
            call.Reply();
        }
    }
}
