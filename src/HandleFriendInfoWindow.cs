/*
 * Shows the profile of a player found by a friend search and lets the user send a friend request
 * or open that player's PVP info. A static instance lets RefreshData, called with a search
 * response, fill the window while it is open. Opening alone draws nothing until data arrives, and
 * closing drops the stored player.
 */
using System;
using UnityEngine;
using tortador;

public class HandleFriendInfoWindow : WindowRoot
{
    /// <summary>
    /// Set on every open and not cleared on close, which is why RefreshData also checks that the
    /// window is active.
    /// </summary>
    private static HandleFriendInfoWindow m_instance = null;
    private FriendInfo m_oppentInfo = null;

    public override void InitWindow(bool open = true, int state = 0)
    {
        this.InitCamera(open, true, -1, true);
        base.InitWindow(open, state);
        if (open)
        {
            HandleFriendInfoWindow.m_instance = this;
            this.InitWindowDetail();
        }
        else
            this.m_oppentInfo = null;
    }

    /// <summary>
    /// Ignored unless the window exists and is active. Only the first search result is shown.
    /// </summary>
    public static void RefreshData(SCFriendsSearch opponentInfo)
    {
        if (!(m_instance != null) || !HandleFriendInfoWindow.m_instance.gameObject.activeSelf)
            return;
        HandleFriendInfoWindow.m_instance.m_oppentInfo = opponentInfo.result[0];
        HandleFriendInfoWindow.m_instance.InitWindowDetail();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!this.CheckBtnCanClick(gb, false))
            return;
        base.HandleWidgetClick(gb);
        if (gb == null)
            return;
        string str;
        switch (str = gb.name)
        {
            case "close_btn":
            case "bg_blk":
                this.InitWindow(false, 0);
                break;
            // The window closes right after sending, without waiting for the reply. A reply with
            // errno 0 shows the sent tip, and the error callback shows the text whose id equals
            // the errno.
            case "confirm_btn":
                CSPackageBody body = new CSPackageBody();
                body.friendsAdd = new CSFriendsAdd();
                body.friendsAdd.rid = this.m_oppentInfo.rid;
                GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_FRIENDS_ADD, body, msg =>
                {
                    if (msg.head.errno != 0)
                        return;
                    WindowRoot.ShowTips(TextData.GetText(EnumText.ET_SENDINVITEFINISHED));
                }, true, msg => WindowRoot.ShowTips(TextData.GetText((EnumText)msg.head.errno)), false, false, null, false, false, null);
                this.InitWindow(false, 0);
                break;
            case "detail_btn":
                GameRoot.GetGameSystem<PVPSys>().OpenPvpInfoWin(0, this.m_oppentInfo.rid, 0);
                break;
        }
    }

    /// <summary>
    /// Does nothing until a player is stored. The guild rows are hidden when gname is null or
    /// empty, and the VIP widgets are hidden when vip is 0.
    /// </summary>
    private void InitWindowDetail()
    {
        if (this.m_oppentInfo == null)
            return;
        this.SetLabel(this.GetTrans("fight_label"), "[f7d729]" + m_oppentInfo.fight);
        this.SetLabel(this.GetTrans("rid_label"), "[48b4f2]" + m_oppentInfo.rid);
        if (string.IsNullOrEmpty(this.m_oppentInfo.gname))
        {
            this.SetActive(this.GetTrans("label4"), false);
            this.SetActive(this.GetTrans("guid_name_label"), false);
            this.SetActive(this.GetTrans("bg4"), false);
        }
        else
        {
            this.SetActive(this.GetTrans("label4"), true);
            this.SetActive(this.GetTrans("guid_name_label"), true);
            this.SetActive(this.GetTrans("bg4"), true);
            this.SetLabel(this.GetTrans("guid_name_label"), "[48b4f2]" + this.m_oppentInfo.gname);
        }
        if (this.m_oppentInfo.vip == 0)
        {
            this.SetActive(this.GetTrans("VIP"), false);
            this.SetActive(this.GetTrans("VIP_NUM"), false);
        }
        else
        {
            this.SetActive(this.GetTrans("VIP"), true);
            this.SetActive(this.GetTrans("VIP_NUM"), true);
            this.SetLabel(this.GetTrans("VIP_NUM"), (object) this.m_oppentInfo.vip);
        }
        this.SetSprite(this.GetTrans("headIcon"), this.GetHeadByAvatar(this.m_oppentInfo.avatar, false));
        this.SetLabel(this.GetTrans("player_level"), "[48b4f2]" + m_oppentInfo.level);
        this.SetLabel(this.GetTrans("name_label"), "[48b4f2]" + this.m_oppentInfo.name);
    }
}
