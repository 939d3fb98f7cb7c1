/*
 * Drives the friends panel, which switches between a friend-list tab, a blacklist tab and a
 * flower-sending record tab. The friend and blacklist tabs draw rows into one shared limited
 * scroll view built from the FriendItem prefab. CreateWindow caches the tab transforms, loads the
 * row prefab and subscribes to refresh events that call back into refreshWindow or
 * RefreshBlackListWindow. Opening goes through InitWindowDetail to refreshWindow, and clicks land
 * in HandleWidgetClick, which maps a row button back to a list entry by parsing the row's name and
 * sends delete, unblock or flower-info requests whose callbacks redraw the view. The static
 * m_isShowFlowersWindow flag is set when the flower record window opens and cleared in BackWindow,
 * and while set it keeps list-refresh events from redrawing the friend controls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;

public class HandFriendWindow : WindowRoot
{
    private Vector3 m_vec = new Vector3(0.0f, 106f, 0.0f);
    private GameObject m_friendItem = null;
    private string m_prefabName = "FriendItem";
    private TortaDorLimitScrollView m_scrollView = null;
    /// <summary>
    /// Friend entries as last fetched from FriendSys. Row callbacks and click handlers index this
    /// list by the number parsed from the row name, so it has to match what the scroll view was
    /// last filled with.
    /// </summary>
    private List<FriendInfo> m_friendList = new List<FriendInfo>();
    private List<FriendInfo> m_blackList = new List<FriendInfo>();
    /// <summary>
    /// Index of the row last acted on. The delete and flower-info response callbacks read this
    /// field when the reply arrives.
    /// </summary>
    private int m_chooseIndex = 0;
    /// <summary>
    /// True while rows show friends and false while they show the blacklist. del_btn uses it to
    /// choose between deleting a friend and unblocking a role.
    /// </summary>
    private bool m_isInFriendListView = true;
    private Vector3 m_centPos = new Vector3(714f, -242f);
    private Vector3 m_rightPos = new Vector3(850.8f, -242f);
    /// <summary>
    /// Row transform from the last flower click. It is relabelled with the returned level when the
    /// flower-info response arrives.
    /// </summary>
    private Transform frientTempItem = null;
    /// <summary>
    /// Delete mode: rows show del_btn instead of the action menu, and the header swaps DelFriend
    /// for DelFriend_done. refreshWindow turns it off when the friend list is empty.
    /// </summary>
    private bool m_DeleteStyle = false;
    /// <summary>
    /// Name of the tab button currently shown, so that a click on the open tab is ignored. It is
    /// reset to the friend tab on every open and by the friend-list refresh event.
    /// </summary>
    private string lastName = "btn_yeqian1";
    /// <summary>
    /// Static, so it is shared by every instance and keeps its value while the window is closed.
    /// </summary>
    public static bool m_isShowFlowersWindow = false;
    private Transform m_yeqian1 = null;
    private Transform m_yeqian3 = null;
    private Transform bannum = null;

    /// <summary>
    /// Window details are filled only when opening. Closing just runs the camera and base setup.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        this.InitCamera(open, true, -1, false);
        base.InitWindow(open, state);
        if (!open)
            return;
        this.InitWindowDetail();
    }

    /// <summary>
    /// Releases the scroll view's rows when window memory is cleared. The view is still null if no
    /// list was ever drawn.
    /// </summary>
    protected override void ClearMemory()
    {
        base.ClearMemory();
        if (!(m_scrollView != null))
            return;
        this.m_scrollView.ClearAndDestoryFromMemory();
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        this.m_yeqian1 = this.GetTrans("btn_yeqian1");
        this.m_yeqian3 = this.GetTrans("btn_yeqian3");
        this.bannum = this.GetTrans("FriendNum");
        // The row prefab is loaded once here and handed to the scroll view the first time either
        // list is drawn.
        this.m_friendItem = (GameObject) ResourceMgr.InitAsset(RessType.RT_UIItem, this.m_prefabName, RessStorgeType.RST_Never, null);
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshFriendList, (eventID, p1, p2) =>
        {
            // While the flower record window is showing, friend-list, red-dot and blacklist events
            // are ignored, so the hidden list controls stay hidden.
            if (HandFriendWindow.m_isShowFlowersWindow)
                return;
            this.lastName = "btn_yeqian1";
            this.refreshWindow();
        });
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_ReachFlowerWindow, (eventID, p1, p2) =>
        {
            // Rebuilds the friend tab first. Half a second later, ReachFlowerWindow hides it and
            // opens the flower record window; Invoke finds that method by its name.
            this.InitWindowDetail();
            this.Invoke("ReachFlowerWindow", 0.5f);
        });
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_FriendWindowClose, (eventID, p1, p2) =>
        {
            // Acts only when the record window exists and is active. It then replays the first
            // tweener found under its move_root.
            if (GameObject.Find("sendflowers_record_ui_window") == null || !GameObject.Find("sendflowers_record_ui_window").activeSelf)
                return;
            UITweener[] componentsInChildren = TortaDorUITools.GetTrans(GameObject.Find("sendflowers_record_ui_window").transform, "move_root").GetComponentsInChildren<UITweener>();
            componentsInChildren[0].ResetToBeginning();
            componentsInChildren[0].Play(true);
        });
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshFriendAddTips, (eventID, p1, p2) =>
        {
            if (HandFriendWindow.m_isShowFlowersWindow)
                return;
            this.SetActive(this.GetTrans("ico_friends"), FriendSys.instance.CheckRedPoint());
        });
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshBlackList, (eventID, p1, p2) =>
        {
            if (HandFriendWindow.m_isShowFlowersWindow)
                return;
            this.lastName = "bte_yeqian3";
            this.RefreshBlackListWindow(true);
        });
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_FlowerNewMsg, (eventID, p1, p2) => { });
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!this.CheckBtnCanClick(gb, false))
            return;
        base.HandleWidgetClick(gb);
        if (gb == null)
            return;
        // Header buttons are matched by their parent's name here. Every click then also goes
        // through the second switch, which matches on the object's own name.
        string name = gb.transform.parent.name;
        switch (name)
        {
            case "AddFriend":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.FriendAdd_ui_window, true, 0, "");
                FriendSys.instance.OpenFriendAddWindow();
                break;
            case "DelFriend":
                // Both delete buttons toggle the mode. Entering delete mode keeps the scroll
                // position, and leaving it through DelFriend_done resets it.
                this.m_DeleteStyle = !this.m_DeleteStyle;
                this.refreshWindow(false);
                break;
            case "DelFriend_done":
                this.m_DeleteStyle = !this.m_DeleteStyle;
                this.refreshWindow(true);
                break;
            case "TemanFB":
                RalviLorSDKSys.Invite();
                break;
        }
        CRoleInfo roleInfo = null;
        string str;
        switch (str = gb.name)
        {
            case "btn_yeqian3":
                this.SetActive(this.GetTrans("TemanFB"), false);
                if (gb.name.Equals(this.lastName))
                    break;
                this.lastName = gb.name;
                this.SetLabel(this.GetTrans("FriendNum1"), "");
                this.RefreshBlackListWindow(true);
                break;
            case "del_btn":
                // Rows are named FriendItem plus their index, and Substring(10) cuts off that
                // ten-character prefix, so a row named FriendItem7 gives index 7. del_btn sits
                // directly on the row, while the menu buttons below sit one level deeper and read
                // parent.parent.
                int index1 = int.Parse(gb.transform.parent.name.Substring(10));
                // The same del_btn means unblock in the blacklist view and delete in the friend
                // view.
                if (!this.m_isInFriendListView)
                {
                    this.RemoveBlacklist(this.m_blackList[index1].rid);
                    break;
                }
                CSPackageBody body = new CSPackageBody();
                body.friendsDel = new CSFriendsDel();
                this.m_chooseIndex = index1;
                body.friendsDel.rid = this.m_friendList[this.m_chooseIndex].rid;
                // On success, the response shows a tip and then removes the entry from FriendSys.
                // The list is redrawn in place without resetting the scroll only if FriendSys
                // reports that it removed something.
                WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FRIENDS_DEL, body, msg =>
                {
                    WindowRoot.ShowTips(TextData.GetText(EnumText.ET_DELFRIENDSUCCEED, this.m_friendList[this.m_chooseIndex].name));
                    if (!FriendSys.getInstance().DelFriend(this.m_friendList[this.m_chooseIndex].rid))
                        return;
                    this.refreshWindow(false);
                }, null, true, false, true);
                break;
            case "checkout":
                this.m_chooseIndex = int.Parse(gb.transform.parent.parent.name.Substring(10));
                GameRoot.GetGameSystem<PVPSys>().OpenPvpInfoWin(0, this.m_friendList[this.m_chooseIndex].rid, 0);
                break;
            case "flower":
                this.frientTempItem = gb.transform.parent.parent;
                int index2 = int.Parse(this.frientTempItem.name.Substring(10));
                this.m_chooseIndex = index2;
                // The selected role is stored for the PVP info window and for CChatSys before the
                // level check. sendSaveSenfFlowerWindowInfoReq reads the role id back from
                // CChatSys.
                HandlePVPInfoWindow.m_id = this.m_friendList[index2].rid;
                roleInfo = new CRoleInfo(this.m_friendList[index2].rid, this.m_friendList[index2].name, this.m_friendList[index2].level, this.m_friendList[index2].avatar, 1, this.m_friendList[index2].vip);
                CChatSys.Instance.setCurSelectRoleInfoFromOther(roleInfo);
                if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SendFlower))
                {
                    this.sendSaveSenfFlowerWindowInfoReq();
                    break;
                }
                int levelByFunction = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SendFlower);
                // Below the SendFlower unlock level, an error window appears with the required
                // level placed between two text entries.
                HandleErrTipsWindow.m_contentStr = TextData.GetText(400041) + levelByFunction.ToString() + TextData.GetText(400042);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
                break;
            case "chat":
                int index3 = int.Parse(gb.transform.parent.parent.name.Substring(10));
                this.m_chooseIndex = index3;
                HandlePVPInfoWindow.m_id = this.m_friendList[index3].rid;
                roleInfo = new CRoleInfo(this.m_friendList[index3].rid, this.m_friendList[index3].name, this.m_friendList[index3].level, this.m_friendList[index3].avatar, 1, this.m_friendList[index3].vip);
                roleInfo.m_country = this.m_friendList[index3].country;
                CChatSys.Instance.AddPrivateChatRole(roleInfo);
                // The chat window is told which private-chat entry and role to select before it is
                // opened in state 1.
                ChatMainWindow.m_select_privateBtn_index = CChatSys.Instance.GetRoleIndexInList(roleInfo.m_roleId);
                ChatMainWindow.m_select_privateChat_roleID = roleInfo.m_roleId;
                CChatSys.Instance.setCurSelectRoleInfoFromOther(roleInfo);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_ui_window, true, 1, "");
                break;
            case "pk":
                int index4 = int.Parse(gb.transform.parent.parent.name.Substring(10));
                this.m_chooseIndex = index4;
                // The invite's response callback closes this window.
                CSoloPvpSys.Instance.ReqSingleChallengeInvite(this.m_friendList[index4].rid, this.m_friendList[index4].name, 0, msg => this.InitWindow(false, 0));
                break;
            case "label_btn":
                // iPhone and Android use the SDK invite. Any other platform sends a client Lua
                // request named invite_fk with the body {count=1}.
                if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
                {
                    VTCSDKSys.VTCInviteFriends();
                    break;
                }
                CSPackageBody body1 = new CSPackageBody();
                body1.clientLuaReq = new CSClientLuaReq();
                body1.clientLuaReq.cmd = "invite_fk";
                body1.clientLuaReq.body = "{count=" + 1 + "}";
                CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_CLIENT_LUA, body1, msg => { }, null, true, false, null, true, false, null);
                break;
            case "bg":
            case "btn_hide":
                this.InitWindow(false, 0);
                break;
            case "btn_yeqian1":
                // A click on the tab already open does nothing. Otherwise the friend list is
                // redrawn with its scroll reset.
                if (gb.name.Equals(this.lastName))
                    break;
                this.lastName = gb.name;
                this.refreshWindow();
                break;
            case "btn_yeqian2":
                this.SetActive(this.GetTrans("TemanFB"), false);
                // At or above the unlock level, this hides the friend-list controls, opens the
                // flower record window over this one and sets the flag that mutes list events.
                // Below it, the same level error as the flower button is shown.
                if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SendFlower))
                {
                    this.lastName = gb.name;
                    this.SetActive(this.GetTrans(this.GetTrans("yeqian"), "ico_flower"), false);
                    this.SetActive(this.bannum, false);
                    this.SetActive(this.GetTrans("DelFriend"), false);
                    this.SetActive(this.GetTrans("AddFriend"), false);
                    this.SetActive(this.GetTrans("TipsLabel"), false);
                    this.SetActive(this.GetTrans("FriendNum"), false);
                    this.SetLabel(this.GetTrans("FriendNum1"), "");
                    this.SetActive(this.GetTrans("line").Find("ScrollView"), false);
                    this.SetActive(this.GetTrans("DelFriend_done"), false);
                    this.SetActive(this.GetTrans(this.GetTrans("btn_yeqian1"), "btn_select"), false);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sendflowers_record_ui_window, true, 1, "");
                    HandFriendWindow.m_isShowFlowersWindow = true;
                    break;
                }
                int levelByFunction1 = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SendFlower);
                HandleErrTipsWindow.m_contentStr = TextData.GetText(400041) + levelByFunction1.ToString() + TextData.GetText(400042);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
                break;
        }
    }

    /// <summary>
    /// Asks the server for the blacklist's online states ahead of the blacklist tab reading them.
    /// It then resets the current tab to the friend list, fires PlayHasFlower99FX, shows the flower
    /// tab's red dot when CSendFlowersSys asks for it, and redraws the friend list.
    /// </summary>
    private void InitWindowDetail()
    {
        FriendSys.instance.SendBlackListRoleIsOnLineReq();
        this.lastName = "btn_yeqian1";
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayHasFlower99FX, true, null);
        this.SetActive(this.GetTrans("TipsLabel"), true);
        this.SetLabel(this.GetTrans("FriendNum1"), "");
        this.SetActive(this.GetTrans(this.GetTrans("yeqian"), "ico_flower"), GameRoot.GetGameSystem<CSendFlowersSys>().checkNeedRedPoint());
        this.SetActive(this.GetTrans("TemanFB"), true);
        this.refreshWindow();
    }

    /// <summary>
    /// Unpresses the friend button on main_ui_window and closes this window and the Lua-hosted
    /// flower record window. It also clears the flag so list refresh events apply again.
    /// </summary>
    private void BackWindow()
    {
        this.Settouched(this.transform.parent.Find("main_ui_window").Find("left").Find("btn_friend_window"), false);
        this.InitWindow(false, 0);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, false, 0, "sendflowers_record_ui_window");
        HandFriendWindow.m_isShowFlowersWindow = false;
    }

    /// <summary>
    /// Shows the friend tab. It sets the view flag and tab highlight, writes the title and count,
    /// chooses buttons by delete mode, reloads the list from FriendSys and refills the shared
    /// scroll view. Passing false keeps the user's place, as after a delete.
    /// </summary>
    private void refreshWindow(bool isResetScrollPosition = true)
    {
        this.m_isInFriendListView = true;
        this.SetActive(this.GetTrans(this.m_yeqian3, "btn_select"), false);
        this.SetActive(this.GetTrans(this.m_yeqian1, "btn_select"), true);
        this.SetActive(this.bannum, false);
        this.SetActive(this.GetTrans("line").Find("ScrollView"), true);
        this.SetActive(this.GetTrans("ScrollView"), true);
        this.SetActive(this.GetTrans("AddFriend"), true);
        this.SetActive(this.GetTrans("FriendNum"), true);
        this.SetTitle();
        if (this.m_DeleteStyle)
        {
            this.SetActive(this.GetTrans("DelFriend"), false);
            this.SetActive(this.GetTrans("DelFriend_done"), true);
            this.SetActive(this.GetTrans("AddFriend"), false);
            this.SetActive(this.GetTrans("label_btn"), false);
        }
        else
        {
            this.SetActive(this.GetTrans("DelFriend"), true);
            this.SetActive(this.GetTrans("AddFriend"), true);
            this.SetActive(this.GetTrans("label_btn"), true);
            this.SetActive(this.GetTrans("DelFriend_done"), false);
        }
        this.SetActive(this.GetTrans("ico_friends"), FriendSys.instance.CheckRedPoint());
        this.m_friendList = FriendSys.getInstance().GetFriendList();
        // The view is created only once, by whichever tab draws first, so its item size comes from
        // that first call: 754x110 here or 788x114 from the blacklist tab.
        if (m_scrollView == null)
        {
            this.m_scrollView = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(this.GetTrans("ScrollView").gameObject);
            this.m_scrollView.Init(this.GetTrans("ScrollView"), this.m_friendItem, null, null, null, new Vector2(754f, 110f), new Vector2(1f, 5), LimitScrollViewDirection.SVD_Vertical, true, null, 0.0f);
        }
        // Rows are reused across both tabs, so this callback also resets widgets that the
        // blacklist callback turns on, such as unban_btn.
        this.m_scrollView.SetInitItemCall((trans, index) =>
        {
            // HandleWidgetClick parses this name to find the entry for a clicked button.
            trans.name = "FriendItem" + index;
            int level = this.m_friendList[index].level;
            // Levels of zero or below are shown as 1; for example, level 0 displays LV.1.
            if (level <= 0)
                level = 1;
            this.SetLabel(this.GetTrans(trans, "name"), TortaDorString.LinkString(new object[] { "[f6f5ff]", m_friendList[index].name, "[0eadef]", " LV.", level }));
            this.SetLabel(this.GetTrans(trans, "Attark"), TextData.GetText(EnumText.ET_FightPower) + m_friendList[index].fight);
            this.SetActive(this.GetTrans(trans, "unban_btn"), false);
            if (this.m_DeleteStyle)
            {
                this.SetActive(this.GetTrans(trans, "menuico"), false);
                this.SetActive(this.GetTrans(trans, "del_btn"), true);
                this.SetLabel(this.GetTrans(this.GetTrans(trans, "del_btn"), "label"), TextData.GetText(4001));
            }
            else
            {
                this.SetActive(this.GetTrans(trans, "menuico"), true);
                this.SetActive(this.GetTrans(trans, "del_btn"), false);
                // The flower mark shows when CSendFlowersSys reports that a flower was already
                // sent to this friend's rid.
                this.SetActive(this.GetTrans(this.GetTrans(this.GetTrans(trans, "menuico"), "flower"), "mark"), CSendFlowersSys.Instance.CheckIsSend(this.m_friendList[index].rid));
            }
            this.SetSprite(this.GetTrans(trans, "Icoframe"), this.GetHeadByAvatar(this.m_friendList[index].avatar, false));
            // An is_online value of 1 selects text 4010, and any other value selects 4011.
            this.SetLabel(this.GetTrans(trans, "online"), this.m_friendList[index].is_online == 1 ? TextData.GetText(4010) : TextData.GetText(4011));
            this.SetLabel(this.GetTrans(trans, "rid"), TortaDorString.LinkString(new object[] { "ID: ", m_friendList[index].rid }));
            this.SetSprite(this.GetTrans(trans, "country"), this.GetCountryIcon(this.m_friendList[index].country));
        });
        // For an empty list, the rows are hidden, the no-friends tip is shown, delete mode is
        // forced off and AddFriend is centred at x 0. A non-empty list moves AddFriend back to x
        // 178.
        if (this.m_friendList.Count == 0)
        {
            this.SetActive(this.GetTrans("ScrollView"), false);
            this.SetActive(this.GetTrans("TipsLabel"), true);
            this.SetActive(this.GetTrans("DelFriend"), true);
            this.SetActive(this.GetTrans("DelFriend_done"), false);
            this.SetActive(this.GetTrans("AddFriend"), true);
            this.SetLabel(this.GetTrans("TipsLabel"), TextData.GetText(EnumText.ET_NOFRIENDTOADD));
            Vector3 localPosition = this.GetTrans("AddFriend").localPosition;
            this.GetTrans("AddFriend").localPosition = new Vector3(0.0f, localPosition.y, localPosition.z);
            this.m_DeleteStyle = false;
        }
        else
        {
            Vector3 localPosition = this.GetTrans("AddFriend").localPosition;
            this.GetTrans("AddFriend").localPosition = new Vector3(178f, localPosition.y, localPosition.z);
            this.SetActive(this.GetTrans("ScrollView"), true);
            this.SetActive(this.GetTrans("TipsLabel"), false);
        }
        // Builds one row per friend through the callback set above.
        this.m_scrollView.InitItemCount(this.m_friendList.Count, isResetScrollPosition);
        this.TriggerNewPlayerGuideUIWindow();
    }

    /// <summary>
    /// Shows the blacklist tab in the same scroll view. The friend-only buttons are hidden, the
    /// header shows the blacklist size against GetMaxFriendNum, and each row's del_btn unblocks
    /// through RemoveBlacklist.
    /// </summary>
    private void RefreshBlackListWindow(bool isResetScrollPosition = true)
    {
        this.m_isInFriendListView = false;
        this.SetActive(this.GetTrans(this.m_yeqian1, "btn_select"), false);
        this.SetActive(this.GetTrans(this.m_yeqian3, "btn_select"), true);
        this.SetActive(this.GetTrans("line").Find("ScrollView"), true);
        this.SetActive(this.GetTrans("ScrollView"), true);
        this.SetActive(this.GetTrans("AddFriend"), false);
        this.SetActive(this.GetTrans("DelFriend"), false);
        this.SetActive(this.GetTrans("DelFriend_done"), false);
        this.SetActive(this.GetTrans("TipsLabel"), false);
        this.m_blackList = FriendSys.instance.GetBlackList();
        this.SetActive(this.bannum, true);
        this.SetLabel(this.GetTrans("FriendNum1"), TextData.GetText(1100018));
        // Written after the colour tag as count/max; for example, 3 blocked roles with a maximum
        // of 50 shows 3/50.
        this.SetLabel(this.bannum, "[26d4df]" + m_blackList.Count + "/" + FriendSys.instance.GetMaxFriendNum());
        if (m_scrollView == null)
        {
            this.m_scrollView = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(this.GetTrans("ScrollView").gameObject);
            this.m_scrollView.Init(this.GetTrans("ScrollView"), this.m_friendItem, null, null, null, (Vector2) new Vector3(788f, 114f, 0.0f), new Vector2(1f, 5), LimitScrollViewDirection.SVD_Vertical, true, null, 0.0f);
        }
        this.m_scrollView.SetInitItemCall((trans, index) =>
        {
            trans.name = "FriendItem" + index;
            int level = this.m_blackList[index].level;
            if (level <= 0)
                level = 1;
            this.SetLabel(this.GetTrans(trans, "name"), TortaDorString.LinkString(new object[] { "[f6f5ff]", m_blackList[index].name, "[0eadef]", " LV.", level }));
            this.SetLabel(this.GetTrans(trans, "Attark"), TextData.GetText(EnumText.ET_FightPower) + m_blackList[index].fight);
            this.SetActive(this.GetTrans(trans, "unban_btn"), true);
            this.SetActive(this.GetTrans(trans, "del_btn"), true);
            this.SetLabel(this.GetTrans(this.GetTrans(trans, "del_btn"), "label"), TextData.GetText(1100016));
            this.SetActive(this.GetTrans(trans, "menuico"), false);
            this.SetSprite(this.GetTrans(trans, "Icoframe"), this.GetHeadByAvatar(this.m_blackList[index].avatar, false));
            this.SetLabel(this.GetTrans(trans, "rid"), TortaDorString.LinkString(new object[] { "ID: ", m_blackList[index].rid }));
            this.SetSprite(this.GetTrans(trans, "country"), this.GetCountryIcon(this.m_blackList[index].country));
            // Online state comes from FriendSys's blacklist status check, which InitWindowDetail
            // requests from the server, and not from the entry's own is_online.
            if (FriendSys.instance.CheckBlackListRoleIsOnLine(this.m_blackList[index].rid))
                this.SetLabel(this.GetTrans(trans, "online"), TextData.GetText(4010));
            else
                this.SetLabel(this.GetTrans(trans, "online"), TextData.GetText(4011));
        });
        this.m_scrollView.InitItemCount(this.m_blackList.Count, isResetScrollPosition);
    }

    private void SetTitle()
    {
        this.SetLabel(this.GetTrans("FriendNum1"), TextData.GetText(1100017));
        // Reads the list straight from FriendSys, so the count shown is current even before
        // m_friendList is refreshed.
        this.SetLabel(this.GetTrans("FriendNum"), "[26d4df]" + FriendSys.getInstance().GetFriendList().Count + "/" + FriendSys.getInstance().GetMaxFriendNum());
    }

    /// <summary>
    /// Reached only through Invoke from the UI_Msg_ReachFlowerWindow handler. It hides the
    /// friend-list controls, including label_btn, opens the flower record window and sets the mute
    /// flag.
    /// </summary>
    private void ReachFlowerWindow()
    {
        this.SetActive(this.GetTrans(this.GetTrans("yeqian"), "ico_flower"), false);
        this.SetActive(this.GetTrans("DelFriend"), false);
        this.SetActive(this.GetTrans("AddFriend"), false);
        this.SetActive(this.GetTrans("TipsLabel"), false);
        this.SetActive(this.GetTrans("FriendNum"), false);
        this.SetActive(this.GetTrans("label_btn"), false);
        this.SetActive(this.GetTrans("line").Find("ScrollView"), false);
        this.SetActive(this.GetTrans("DelFriend_done"), false);
        this.SetActive(this.GetTrans(this.GetTrans("btn_yeqian1"), "btn_select"), false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sendflowers_record_ui_window, true, 1, "");
        HandFriendWindow.m_isShowFlowersWindow = true;
    }

    /// <summary>
    /// Requests flower-receive info for the role that the flower click just stored in CChatSys. The
    /// reply fills CSendFlowersSys, writes the returned level into the friend at m_chooseIndex,
    /// relabels the row saved in frientTempItem and opens sendflowers_ui_window; a failure calls
    /// setNetErr instead.
    /// </summary>
    private void sendSaveSenfFlowerWindowInfoReq()
    {
        CSPackageBody body = new CSPackageBody();
        CSSendflowersOppreceiveReq oppreceiveReq = new CSSendflowersOppreceiveReq();
        oppreceiveReq.rid = CChatSys.Instance.getCurSelectRoleInfoFromOther().m_roleId;
        body.sendflowersOppreceiveReq = oppreceiveReq;
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_SENDFLOWERS_OPP_RECEIVE, body, msg =>
        {
            GameRoot.GetGameSystem<CSendFlowersSys>().setRetAvatarId(msg.body.sendflowersOppreceiveRsp.avatar);
            GameRoot.GetGameSystem<CSendFlowersSys>().setCharmValue(msg.body.sendflowersOppreceiveRsp.curcharm_value);
            GameRoot.GetGameSystem<CSendFlowersSys>().setSendName(msg.body.sendflowersOppreceiveRsp.name);
            GameRoot.GetGameSystem<CSendFlowersSys>().setSenderLevel(msg.body.sendflowersOppreceiveRsp.level);
            GameRoot.GetGameSystem<CSendFlowersSys>().setShowDataList(msg.body.sendflowersOppreceiveRsp.info);
            this.m_friendList[this.m_chooseIndex].level = msg.body.sendflowersOppreceiveRsp.level;
            this.SetLabel(this.GetTrans(this.frientTempItem, "name"), "[f6f5ff]" + this.m_friendList[this.m_chooseIndex].name + "[0eadef] LV." + m_friendList[m_chooseIndex].level);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sendflowers_ui_window, true, 1, "");
        }, () => GameRoot.GetGameSystem<CSendFlowersSys>().setNetErr(), true, false, true);
    }

    /// <summary>
    /// Unblocks rid on the server. Only after a successful reply is the role removed locally and
    /// the blacklist redrawn, without resetting the scroll.
    /// </summary>
    private void RemoveBlacklist(int rid)
    {
        CSPackageBody body = new CSPackageBody();
        CSFriendsUnblack friendsUnblack = new CSFriendsUnblack();
        friendsUnblack.rid = rid;
        body.friendsUnblack = friendsUnblack;
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FRIENDS_UNBLACK, body, msg =>
        {
            FriendSys.instance.RemoveBlackList(rid);
            this.RefreshBlackListWindow(false);
        }, null, true, false, true);
    }
}
