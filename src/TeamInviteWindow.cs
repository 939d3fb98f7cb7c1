/*
 * Shows the friends held by CTeamFuBenSys in a vertical scroll view, one row per friend, and lets
 * the player invite a friend or open that friend's info. RefreshFriends builds the scroll view on
 * first use, names each row "InviteFriendItem" plus its list index, and fills in avatar, fight
 * value, name and level. HandleWidgetClick reads that index back from the row name: okbtn goes to
 * JoinTeam and ico goes to LookInfo. The friends list, m_FriendsTrans and the row names must all
 * stay in the same order, because every handler indexes them with the same number. ClearMemory
 * destroys the scroll view and its pooled item instances.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;

public class TeamInviteWindow : WindowRoot
{
    /// <summary>
    /// Built once in RefreshFriends from the InviteFriendItem asset; later refreshes reuse it.
    /// </summary>
    TortaDorScollView m_friendsScrollView;
    /// <summary>
    /// Row transforms from the last non-empty refresh, in friend-list order; JoinTeam's response
    /// callback reads them by index.
    /// </summary>
    List<Transform> m_FriendsTrans;
    List<FriendInfo> m_onlineFriends = new List<FriendInfo>();

    public override void InitWindow(bool open = false, int state = 0)
    {
        InitCamera(open, true, -1, false);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }

    protected override void ClearMemory()
    {
        base.ClearMemory();
        if (m_friendsScrollView != null)
            m_friendsScrollView.ClearAndDestoryFromMemory();

        // Releases instances of the same InviteFriendItem asset that RefreshFriends loads through
        // InitAsset.
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, "InviteFriendItem", null);
    }
    void InitWindowDetail()
    {
        RefreshFriends();
    }

    public void RefreshFriends()
    {
        var rootNode = GetTrans("scroll_view_root");
        if (null == m_friendsScrollView)
        {
            m_friendsScrollView = new TortaDorScollView(rootNode, ResourceMgr.InitAsset(RessType.RT_UIItem, "InviteFriendItem") as GameObject, new Vector2(637f, 130), ScrollViewDirection.SVD_Vertical, 1, 0);
        }

        if (CTeamFuBenSys.Instance.GetFriends().Count > 0)
        {
            // Requests one row per friend; the loop below then indexes the result with the
            // friend's position.
            m_FriendsTrans = m_friendsScrollView.GetScrollView(CTeamFuBenSys.Instance.GetFriends().Count);
            var friends = CTeamFuBenSys.Instance.GetFriends();
            for (var i = 0; i < friends.Count; i++)
            {
                var item = m_FriendsTrans[i];
                // The numeric suffix is the only link from a clicked row back to its friend.
                item.name = "InviteFriendItem" + i;
                var info = friends[i];
                SetSprite(GetTrans(item, "ico"), GetHeadByAvatar(info.m_friend.avatar));
                SetLabel(GetTrans(item, "zdl"), TextData.GetText(400327) + info.m_friend.fight);
                SetLabel(GetTrans(item, "name"), info.m_friend.name + "LV." + info.m_friend.level);
                // A positive m_time marks a friend who has already been invited; JoinTeam sets it
                // after a successful send, so the button stays hidden on later refreshes.
                if (info.m_time.Value > 0)
                {
                    SetActive(GetTrans(item, "okbtn"), false);
                }
                else
                {
                    SetActive(GetTrans(item, "okbtn"), true);
                }
            }
        }
        else
        {
            m_friendsScrollView.GetScrollView(0);
        }
    }
    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }
        string name = gb.name;
        bool isFight = false;
        // Close buttons close the window. Clicks on a child of a row are redirected to the row's
        // name so that the index check below can handle them.
        switch (name)
        {
            case "closebtn":
            case "btn_bg":
                InitWindow(false);
                break;

            case "ico":
                name = gb.transform.parent.name;
                break;
            case "okbtn":
                name = gb.transform.parent.name;
                isFight = true;
                break;
        }

        if (name.Contains("InviteFriendItem"))
        {

            int index = -1;
            // For example, "InviteFriendItem3" leaves the suffix "3", so the index is 3.
            int.TryParse(name.Substring("InviteFriendItem".Length), out	index);
            if (index == -1)
            {
                return;
            }
            if (isFight)
            {
                JoinTeam(index);
                return;
            }
            LookInfo(index);
        }
    }

    void JoinTeam(int index)
    {
        // The invite carries only the friend's rid.
        var send = new CSPackageBody();
        send.tworldRoomInviteReq = new CSTWorldRoomInvite();
        send.tworldRoomInviteReq.rid = CTeamFuBenSys.Instance.GetFriends()[index].m_friend.rid;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TWORLD_INVITE, send, msg =>
        {
            // Runs when the response arrives. It marks the friend with the configured wait value
            // and hides that row's button without rebuilding the list.
            CTeamFuBenSys.Instance.GetFriends()[index].m_time.Value = (int)ConstantsData.GetValue(250016);
            SetActive(GetTrans(m_FriendsTrans[index], "okbtn"), false);
            ShowTips(TextData.GetText(400328));
        });
    }
    void LookInfo(int index)
    {
        // Opens the PVP info window for the clicked friend's rid.
        GameRoot.GetGameSystem<PVPSys>().OpenPvpInfoWin(PVPTYPE.qunSystem, CTeamFuBenSys.Instance.GetFriends()[index].m_friend.rid);
    }
}
