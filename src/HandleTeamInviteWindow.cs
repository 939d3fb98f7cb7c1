/*
 * Shows a team-invite list of online players, taken either from the friend list or from the
 * player's guild, and sends a team invite when a row's button is pressed. InitWindow passes the
 * requested state (0 friends, 1 guild) to InitWindowDetail, which picks a tab. Each tab setup
 * filters its source list, resets the one shared scroll view, and binds rows through a callback
 * that fills each row from the filtered list by index. Rows are renamed "player_<rid>" so
 * OnInviteBtnClick can recover the target's rid from the clicked button's parent. The scroll view
 * is built on the first tab setup and freed in ClearMemory.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public class HandleTeamInviteWindow:WindowRoot
{
    /// <summary>
    /// Requested tab: 0 is friends, 1 is guild. InitWindowDetail sets it to -1 before calling the
    /// tab setup, so the setup's early-return guard does not fire.
    /// </summary>
    private int m_curState = 0;

    private Transform m_friendMenuBtn;
    private Transform m_guildMenuBtn;

    private TortaDorScollView m_playerScrollView;
    private List<CScrollConstruct> m_playerCSList;

    private GameObject m_playerSVItem;
    /// <summary>
    /// Cell size passed with the row template to the scroll view when it is first built.
    /// </summary>
    private Vector2 m_playerSVScale = new Vector2(648,98);


    public override void InitWindow(bool open = true, int state = 0)
    {
        this.InitCamera(open, true);
        base.InitWindow(open, state);
        if (open)
        {
            m_curState = state;
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_friendMenuBtn = this.GetTrans("friend_btn");
        m_guildMenuBtn = this.GetTrans("guild_btn");

        m_playerSVItem = this.GetTrans("player_item").gameObject;
        // The template row stays hidden; the scroll view produces the visible rows from it.
        this.SetActive(m_playerSVItem, false);
    }

    protected override void ClearMemory()
    {
        // Null until a tab has been set up, because InitScrollView creates it on first use.
        if (m_playerScrollView != null)
        {
            m_playerScrollView.ClearAndDestoryFromMemory();
        }

        base.ClearMemory();
    }

    private void InitWindowDetail()
    {
        // The guild tab button is shown only while the player is in a guild. SetupGuildWindow also
        // returns early otherwise.
        this.SetActive(m_guildMenuBtn, GuildSys.Instance.CheckHasJoinGuild());
        if (m_curState == 0)
        {
            m_curState = -1;
            SetupFriendWindow();
        }
        else if (m_curState == 1)
        {
            m_curState = -1;
            SetupGuildWindow();
        }
    }

    private void SetupFriendWindow()
    {
        if (m_curState == 0) return;
        this.SetActive(this.GetTrans(m_friendMenuBtn, "select"), true);
        this.SetActive(this.GetTrans(m_guildMenuBtn, "select"), false);
        InitScrollView();

        List<FriendInfo> friendList = new List<FriendInfo>();
        List<FriendInfo> fineList = FriendSys.instance.GetFriendList();
        for (int i = 0, len = fineList.Count; i<len; ++i)
        {
            FriendInfo finInfo = fineList[i];
            // Only friends who are online (is_online == 1) and in the same country as the local
            // player are listed.
            if (finInfo.is_online == 1 && finInfo.country == CCountrySys.Instance.m_countryInfo.m_country)
            {
                friendList.Add(finInfo);
            }
        }
        // When no friend qualifies, Label_tips under the tab button is shown instead of rows.
        // InitScrollView has already cleared the list in that case.
        if (friendList.Count > 0 && m_playerScrollView != null)
        {
            SetActive(GetTrans(m_friendMenuBtn, "Label_tips"), false);

            List<CScrollGet> cg = new List<CScrollGet>();
            // One row group covers indices 0 to Count-1. The closure keeps friendList, so row i
            // always shows the filtered friend at index i.
            cg.Add(new CScrollGet(0, friendList.Count, (trans, transIndex) =>
            {
                SetFriendScrollViewItem(trans, friendList[transIndex]);
            }));
            m_playerScrollView.GetScrollView(cg,false);
        }
        else
        {
            SetActive(GetTrans(m_friendMenuBtn, "Label_tips"), true);
        }
    }

    private void SetupGuildWindow()
    {
        if (m_curState == 1 || !GuildSys.Instance.CheckHasJoinGuild()) return;
        this.SetActive(this.GetTrans(m_friendMenuBtn, "select"), false);
        this.SetActive(this.GetTrans(m_guildMenuBtn, "select"), true);
        InitScrollView();

        List<GuildMember> guildMemberList = new List<GuildMember>();
        List<GuildMember> curMemberList = GuildSys.Instance.GetMyGuildMemberList();
        for (int i = 0, len = curMemberList.Count; i < len; ++i)
        {
            GuildMember member = curMemberList[i];
            //在线玩家并且不是自己
            if (member.rid != CAccMgr.Instance.RID && member.logout_time <= 0)
            {
                guildMemberList.Add(member);
            }
        }
        if (guildMemberList.Count > 0 && m_playerScrollView != null)
        {
            SetActive(GetTrans(m_guildMenuBtn, "Label_tips"), false);

            List<CScrollGet> cg = new List<CScrollGet>();
            cg.Add(new CScrollGet(0, guildMemberList.Count, (trans, transIndex) =>
            {
                SetGuildScrollViewItem(trans, guildMemberList[transIndex]);
            }));
            m_playerScrollView.GetScrollView(cg,false);
        }
        else
        {
            SetActive(GetTrans(m_guildMenuBtn, "Label_tips"), true);
        }
    }

    private void InitScrollView()
    {
        if (m_playerScrollView == null)
        {
            m_playerCSList = new List<CScrollConstruct>();
            m_playerCSList.Add(new CScrollConstruct(m_playerSVItem, m_playerSVScale));
            // Built once with the hidden template row. Later calls only Clear it, so switching
            // tabs reuses the same instance.
            m_playerScrollView = new TortaDorScollView(GetTrans("invite_scroll_root"), m_playerCSList);
        }
        m_playerScrollView.Clear();
    }

    private void SetFriendScrollViewItem(Transform trans,FriendInfo data)
    {
        // OnInviteBtnClick parses the rid back out of this row name, so changing the format breaks
        // invites.
        trans.name = "player_" + data.rid;
        SetLabel(GetTrans(trans, "name_label"), TortaDorString.LinkString(data.name, "Lv.", data.level));
        SetLabel(GetTrans(trans, "fight_label"), data.fight);

        ResAvatar avatarRes = ResourceSys.Instance.GetEntry<ResAvatarList>(data.avatar) as ResAvatar;
        if (avatarRes != null)
        {
            SetSprite(GetTrans(trans, "icon_head"), avatarRes.head1);
        }
        // The invite button is grayed when TeamSys reports a recent invite to this rid, so rebuilt
        // rows keep the disabled look.
        SetGray(GetTrans(trans, "invite_btn"), TeamSys.Instance.HasInvitePlayerRecently(data.rid),true);
    }

    /// <summary>
    /// Same row layout as the friend row, filled from a GuildMember.
    /// </summary>
    private void SetGuildScrollViewItem(Transform trans,GuildMember data)
    {
        trans.name = "player_" + data.rid;
        SetLabel(GetTrans(trans, "name_label"), TortaDorString.LinkString(data.name, "Lv.", data.level));
        SetLabel(GetTrans(trans, "fight_label"), data.fight);

        ResAvatar avatarRes = ResourceSys.Instance.GetEntry<ResAvatarList>(data.avatar) as ResAvatar;
        if (avatarRes != null)
        {
            SetSprite(GetTrans(trans, "icon_head"), avatarRes.head1);
        }
        SetGray(GetTrans(trans, "invite_btn"), TeamSys.Instance.HasInvitePlayerRecently(data.rid),true);
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);
        string gbName = gb.name;
        if (gbName == "closebtn" || gbName == "bg_blk")
        {
            this.InitWindow(false, 0);
        }
        else if (gbName == "friend_btn")
        {
            SetupFriendWindow();
        }
        else if (gbName == "guild_btn")
        {
            SetupGuildWindow();
        }
        else if (gbName == "invite_btn")
        {
            OnInviteBtnClick(gb.transform);
        }
    }

    private void OnInviteBtnClick(Transform trans)
    {
        // The button's parent is the row named in the item setters. For example, "player_12345"
        // splits into ["player","12345"] and yields rid 12345. Any other shape is ignored.
        string[] sArr = trans.parent.name.Split('_');
        long playerRid;
        if (sArr.Length != 2 || !sArr[0].Equals("player") || !long.TryParse(sArr[1], out playerRid)) return;

        // A full team shows a tip and leaves the button ungrayed.
        if (TeamSys.Instance.IsTeamFull())
        {
            ShowTips(TextData.GetText(77002));
            return;
        }

        // Grayed immediately, before the invite request is sent.
        SetGray(trans, true, true);

        TeamSys.Instance.InviteTeam(playerRid);
    }

}
