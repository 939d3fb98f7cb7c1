// Stand-in of the game's servers: mail. It keeps each role's mailbox and answers: the mails in the player's
// info at login (INFO; the client takes mail only there), a country mail (COUNTRY_SEND_MAIL: its title and text
// go to every other role of the sender's country, refused with ERRNO_ROLE_NOT_EXIST when the country has no
// other role to receive it), a guild mail (GUILD_SEND_MAIL: the same to every other member of the sender's
// guild, GuildFeature; refused alike when the guild has no other member) and mails read (MAIL_READED: each marked read, and its attachments moved into the
// bag, whose changed counts are pushed). A country or guild mail is the text ResEmailList 1 ({0} the sender, {1} the
// title, {2} the text; tools/start-tables/rows/ResEmailList.social.json). A new role finds one mail from the
// server in its mailbox: the welcome mail (ResEmailList 2, no sender) with coins and Iron Ore attached.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class MailFeature : IFeature
    {
        public const int CountryMailText = 1;
        const int CountryMailType = 1;
        const int GuildMailType = 2;
        const int WelcomeMailText = 2;
        // The welcome mail's attachments {item id, count}.
        static readonly int[][] WelcomeItems = { new[] { BagFeature.Coin, 200 }, new[] { 200001, 3 } };

        public class State
        {
            public List<tortador.MailInfo> Mails;
        }

        /// <summary>The role's mailbox (under s_lock), holding the welcome mail on first use.</summary>
        static List<tortador.MailInfo> Box(Role role)
        {
            State s = role.Feature<State>();
            if (s.Mails == null)
            {
                s.Mails = new List<tortador.MailInfo>();
                tortador.MailInfo mail = new tortador.MailInfo();
                mail.mail_id = s_nextId++;
                mail.datesec = World.Now().ToUnixTimeSeconds();
                mail.textid = WelcomeMailText;
                foreach (int[] it in WelcomeItems)
                {
                    mail.rewarditems.Add(new tortador.mailitems { id = it[0], num = it[1] });
                }
                s.Mails.Add(mail);
            }
            return s.Mails;
        }

        static readonly object s_lock = new object();
        static int s_nextId = 1;

        public void Register(Dispatcher d)
        {
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_INFO, Info);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_SEND_MAIL, CountryMail);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_SEND_MAIL, GuildMail);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_MAIL_READED, Read);
        }

        static void Info(Call call, tortador.SCPackageBody body)
        {
            if (call.Role == null)
            {
                return;
            }
            tortador.SCMailInfoRsp rsp = new tortador.SCMailInfoRsp();
            lock (s_lock)
            {
                rsp.mails.AddRange(Box(call.Role));
            }
            body.MailInfoRsp = rsp;
        }

        static void CountryMail(Call call)
        {
            tortador.CSCountrySendMail req = call.Body != null ? call.Body.countrySendMail : null;
            List<Role> to = call.Role == null ? null : call.World.RolesOf(call.Role.Sid).FindAll(r => r != call.Role && r.Country == call.Role.Country);
            Send(call, "country", CountryMailType, req != null ? req.title : null, req != null ? req.context : null, to);
        }

        static void GuildMail(Call call)
        {
            tortador.CSGuildSendMail req = call.Body != null ? call.Body.guildSendMail : null;
            GuildFeature.Guild g = call.Role == null ? null : GuildFeature.Of(call.Role);
            List<Role> to = new List<Role>();
            if (g != null)
            {
                to = g.Members.FindAll(r => r != call.Role);
            }
            Send(call, "guild", GuildMailType, req != null ? req.title : null, req != null ? req.context : null, to);
        }

        /// <summary>A mail from the caller with its title and text to each role of to; refused when to is empty.</summary>
        static void Send(Call call, string kind, int type, string title, string context, List<Role> to)
        {
            if (call.Role == null || string.IsNullOrEmpty(context))
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            if (to == null || to.Count == 0)
            {
                Log.Line("mail: " + kind + " mail from " + call.Role.Name + " has no receiver");
                call.Fail(tortador.CS_ERRNO.ERRNO_ROLE_NOT_EXIST);
                return;
            }
            lock (s_lock)
            {
                foreach (Role r in to)
                {
                    tortador.MailInfo mail = new tortador.MailInfo();
                    mail.mail_id = s_nextId++;
                    mail.datesec = World.Now().ToUnixTimeSeconds();
                    mail.textid = CountryMailText;
                    mail.type = type;
                    mail.sender = call.Role.Rid;
                    mail.str_list.Add(call.Role.Name);
                    mail.str_list.Add(title ?? "");
                    mail.str_list.Add(context);
                    Box(r).Add(mail);
                }
            }
            Log.Line("mail: " + kind + " mail from " + call.Role.Name + " \"" + title + "\" to " + string.Join(", ", to.ConvertAll(r => r.Name)));
            call.Reply();
        }

        static void Read(Call call)
        {
            tortador.CSMailReadedReq req = call.Body != null ? call.Body.MailReadedReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            List<int> ids = new List<int>();
            if (req.mail_id != 0)
            {
                ids.Add(req.mail_id);
            }
            foreach (tortador.mailNode n in req.mails)
            {
                if (!ids.Contains(n.id))
                {
                    ids.Add(n.id);
                }
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s_lock)
            {
                foreach (tortador.MailInfo mail in Box(call.Role))
                {
                    if (!ids.Contains(mail.mail_id) || mail.isreaded != 0)
                    {
                        continue;
                    }
                    mail.isreaded = 1;
                    mail.readtime = World.Now().ToUnixTimeSeconds();
                    foreach (tortador.mailitems item in mail.rewarditems)
                    {
                        BagFeature.Add(call.Role, item.id, item.num, changed);
                    }
                    Log.Line("mail: " + call.Role.Name + " reads mail " + mail.mail_id + (mail.rewarditems.Count > 0 ? " and takes " + mail.rewarditems.Count + " attachments" : ""));
                }
            }
            if (changed.Count > 0)
            {
                BagFeature.PushChange(call, changed);
            }
            call.Reply();
        }
    }
}
