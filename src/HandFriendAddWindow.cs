/*
 * Runs a friend window with two tabs: a search tab listing suggested or searched players, and an
 * invite tab listing pending friend invites. HandleWidgetClick routes clicks by GameObject name.
 * Each list row is named with a prefix plus its index, so handlers parse the parent's name to find
 * the matching entry in m_searchList or m_friendInviteList. Requests go out through CNetSys or
 * SendNetRequest, and their callbacks update FriendSys lists, redraw the affected tab and red-dot
 * icon, and raise refresh events. CreateWindow must run before the view methods, because it loads
 * the item prefabs, input references and button group they use.
 */
using System;
using System.Collections.Generic;
using tortador;
using UnityEngine;

public class HandFriendAddWindow : WindowRoot
{
    /// <summary>
    /// Sends an add request for player id without needing a window instance. The tip text 4116
    /// appears only when the reply's errno is zero; other replies give no feedback here.
    /// </summary>
    public static void AddFriends(int id)
    {
        CSPackageBody body = new CSPackageBody();
        body.friendsAdd = new CSFriendsAdd();
        body.friendsAdd.rid = id;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_FRIENDS_ADD, body, delegate(SCPackage msg)
        {
            if (msg.head.errno == 0)
            {
                WindowRoot.ShowTips(TextData.GetText(4116));
            }
        }, null, true, true, null, true);
    }

    /// <summary>
    /// The camera is set up before the base init. The tabs are drawn only when opening, and
    /// InitWindowDetail(true) starts on the search tab.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail(true);
        }
    }

    /// <summary>
    /// Destroys the search scroll view's items, drops the prefab references and removes both item
    /// instances by the same names CreateWindow used to load them.
    /// </summary>
    protected override void ClearMemory()
    {
        base.ClearMemory();
        if (m_SearchscrollView != null)
        {
            m_SearchscrollView.ClearAndDestoryFromMemory();
        }
        m_Addprefab = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_prefabName);
        m_Searchprefab = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_searchName);
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        m_cmdLabel = GetTrans("input_cmd").Find("cmd_label").GetComponent<UILabel>();
        m_cmdInput = GetTrans("input_cmd").GetComponent<UIInput>();
        m_Addprefab = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_prefabName, RessStorgeType.RST_Never, null);
        m_Searchprefab = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_searchName, RessStorgeType.RST_Never, null);
        // The window raises UI_Msg_RefreshFriendAddTips itself after invite changes, and other
        // code can raise it too; either way the red dot is recomputed.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshFriendAddTips, (p0, p1, p2) =>
        {
            reFreshFriendIco();
        });

        m_buttonGroup = new TortaDorButtonGroup(GetTrans("yeqian"), true);
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // CheckBtnCanClick runs first, so a blocked button does not reach the base handler either.
        if(!CheckBtnCanClick(gb)){
            return;
        }
        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }

        string myname = gb.name;
        // For row buttons this is the row's name, e.g. "FriendAddItem3", which AddFriend and
        // DeleteFriend turn back into index 3.
        string parentname = gb.transform.parent.name;
        switch (myname)
        {
            case "Search":
                SearchClick();
                break;
            case "AddFriend":
                AddFriend(parentname);
                break;
            case "DelFriend":
                DeleteFriend(parentname);
                break;
            case "AddAllFriend":
                AddAllInvite();
                break;
            case "DelAllFriend":
                DeleteAllInvite();
                break;
            case "add_btn":
		// The object itself is passed because AddOtherFriend checks its parent's name for the
		// search-row prefix.
		AddOtherFriend(gb);
                break;
            case "btn_yeqian1":
                refreshLookFriendView();
                break;
            case "btn_yeqian2":
                // Opens the invite tab with its scroll position reset.
                InitWindowDetail(false);
                break;

			case "Backup":
				InitWindow(false, 0);
				break;
            default:break;
        }
    }

    /// <summary>
    /// Acts only on search rows: a parent named "FriendItemAdd2" gives index 2 and sends
    /// m_searchList[2].rid. On success the player is removed from FriendSys's search list, and
    /// InitLookFriendView redraws, fetching random players if that list is now empty.
    /// </summary>
    private void AddOtherFriend(GameObject gb){
        if (gb.transform.parent.name.Contains("FriendItemAdd"))
        {
            int index = int.Parse(gb.transform.parent.name.Substring("FriendItemAdd".Length));
            if (index >= m_searchList.Count)
                {
                    return;
                }
            CSPackageBody body = new CSPackageBody();
            body.friendsAdd = new CSFriendsAdd();
            body.friendsAdd.rid = m_searchList[index].rid;
            // The rid is captured in a local so the callback removes the player that was actually
            // requested, even if m_searchList changes before the reply.
            int add_btnId = body.friendsAdd.rid;
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_FRIENDS_ADD, body, delegate(SCPackage msg)
            {
                if (msg.head.errno == 0)
                {
                    ShowTips(TextData.GetText(EnumText.ET_SENDADDFRIEND));
                    FriendSys.getInstance().RemoveFromeSearchList(add_btnId);
                    InitLookFriendView();
                }
            }, null, true, false, null, true);
        }
    }

    /// <summary>
    /// Rejects one invite (respond 0). An unparsable suffix or an index past the invite list
    /// returns without sending. The callback removes the invite locally and redraws the invite tab,
    /// keeping its scroll position.
    /// </summary>
    private void DeleteFriend(string parentname)
    {
        int index = 0;
        if (!int.TryParse(parentname.Substring(m_prefabName.Length), out index))
        {
            return;
        }
        CSPackageBody body = new CSPackageBody();
        body.friendsRespond = new CSFriendsInviteRespond();
        if (index >= m_friendInviteList.Count)
        {
            return;
        }
        body.friendsRespond.rids.Add(m_friendInviteList[index].rid);
        body.friendsRespond.respond = 0;
        int deleteId = m_friendInviteList[index].rid;

        SendNetRequest(CS_CMD.CS_LOGIC_CMD_FRIENDS_RESPOND, body, delegate(SCPackage msg)
        {
            FriendSys.getInstance().RemoveFromInvitedList(deleteId);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshFriendAddTips, null, null);
            reFreshFriendIco();
            InitAddFriendView(false);
            
        }, null);
    }

    /// <summary>
    /// Accepts one invite (respond 1). The row index is resolved the same way as in DeleteFriend.
    /// Both success and failure go through RefreshAfterAddFriend, which removes the entry only on
    /// success.
    /// </summary>
    private void AddFriend(string parentname)
    {
        int index = 0;
        if (!int.TryParse(parentname.Substring(m_prefabName.Length), out index))
        {
            return;
        }
        CSPackageBody body = new CSPackageBody();
        body.friendsRespond = new CSFriendsInviteRespond();
		if (index >= m_friendInviteList.Count)
		{
			return;
		}
        body.friendsRespond.rids.Add(m_friendInviteList[index].rid);
        body.friendsRespond.respond = 1;
        int addFriendId = m_friendInviteList[index].rid;
        // The friend cap is checked after the body is built but before sending; at or above the
        // maximum, tip 66104 is shown and no request goes out.
        if (FriendSys.getInstance().GetFriendList().Count >= FriendSys.instance.GetMaxFriendNum())
        {
            ShowTips(TextData.GetText(66104));
            return;
        }

        SendNetRequest(CS_CMD.CS_LOGIC_CMD_FRIENDS_RESPOND, body, (SCPackage msg) =>
        {
            RefreshAfterAddFriend(addFriendId);
          }, () =>
          {
              RefreshAfterAddFriend(addFriendId, true);
          });
    }

    /// <summary>
    /// With isFail true the lists are left alone, so the invite stays visible for another try. Both
    /// paths refresh the red dot, redraw the invite tab without moving its scroll position and
    /// raise UI_Msg_RefreshFriendList.
    /// </summary>
    private void RefreshAfterAddFriend(int addFriendId, bool isFail = false)
    {
        if (!isFail)
        {
            FriendSys.getInstance().RemoveFromeSearchList(addFriendId);
            FriendSys.getInstance().RemoveFromInvitedList(addFriendId);
        }
        reFreshFriendIco();
        InitAddFriendView(false);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshFriendList, null, null);
    }

    /// <summary>
    /// Searches by the label text. It refuses when the friend cap is reached, or when the text is
    /// longer than 11 characters or empty; in those two cases it clears both the label and the
    /// input. A reply with errno 0 and at least one result opens friend_sec_ui_window with those
    /// results; any other reply shows tip 400090 and closes it.
    /// </summary>
    private void SearchClick()
    {
        if (FriendSys.getInstance().GetFriendList().Count >= FriendSys.instance.GetMaxFriendNum())
        {
            ShowTips(TextData.GetText(66104));
            return;
        }
        if (m_cmdLabel.text.Length > 11)
        {
            ShowTips(TextData.GetText(EnumText.ET_IDERROREMPTY));
            m_cmdLabel.text = "";
            m_cmdInput.value = "";
            return;
        }
        if (m_cmdLabel == null || string.IsNullOrEmpty(m_cmdLabel.text))
        {
            ShowTips(TextData.GetText(EnumText.ET_IDERROREMPTY));
            m_cmdLabel.text = "";
            m_cmdInput.value = "";
            return;
        }
        CSPackageBody body = new CSPackageBody();
        body.friendsSearch = new CSFriendsSearch();
        body.friendsSearch.name = m_cmdLabel.text;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_FRIENDS_SEARCH, body, (SCPackage msg) =>
        {
            if (msg.head.errno == 0 && msg.body.friendsSearch.result.Count > 0)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.friend_sec_ui_window, true);
                HandleFriendInfoWindow.RefreshData(msg.body.friendsSearch);
            }else{
                ShowTips(TextData.GetText(400090));
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.friend_sec_ui_window, false);
            }
        }, true, (SCPackage msg) =>
        {
            // The server's errno is used directly as the text key for the message.
            ShowTips(TextData.GetText((EnumText)msg.head.errno));
            m_cmdLabel.text = "";
            m_cmdInput.value = "";
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.friend_sec_ui_window, false);
        }, false);
    }

    /// <summary>
    /// Accepts every pending invite in one request. It is refused when the current friends plus the
    /// invites would reach the cap: with a maximum of 50, 45 friends and 5 invites, 45 + 5 = 50
    /// &gt;= 50, so tip 66104 is shown. Before sending, each invite's rid is also dropped from the
    /// local m_searchList.
    /// </summary>
    private void AddAllInvite()
    {
        if (m_friendInviteList.Count == 0)
        {
            return;
        }
        if (FriendSys.getInstance().GetFriendList().Count >= FriendSys.instance.GetMaxFriendNum())
        {
            ShowTips(TextData.GetText(66104));
            return;
        }
        if (FriendSys.getInstance().GetFriendList().Count + m_friendInviteList.Count >= FriendSys.getInstance().GetMaxFriendNum())
        {
            ShowTips(TextData.GetText(66104));
            return;
        }
        CSPackageBody body = new CSPackageBody();
        body.friendsRespond = new CSFriendsInviteRespond();
        for (int i = 0; i < m_friendInviteList.Count; i++)
        {
            body.friendsRespond.rids.Add(m_friendInviteList[i].rid);
            RemoveFromeSearchList(m_friendInviteList[i].rid);
        }
        body.friendsRespond.respond = 1;
        SendNetRequest(CS_CMD.CS_LOGIC_CMD_FRIENDS_RESPOND, body, (SCPackage msg) =>
        {
            // Only rids listed in succ are removed from the invite list; the long ids are cast to
            // int to match. If the reply lacks this part, nothing is removed, but the views still
            // refresh.
            if (msg != null && msg.body != null && msg.body.friendResResponse != null && msg.body.friendResResponse.succ != null)
            {
                List<long> ids = msg.body.friendResResponse.succ;
                for (int i = 0; i < ids.Count; i++)
                {
                    FriendSys.getInstance().RemoveFromInvitedList((int)ids[i]);
                }
            }
            RefreshAddAllInvite();
        }, () =>
        {
            RefreshAddAllInvite();
        });
    }

    /// <summary>
    /// InitLookFriendView runs after InitAddFriendView and switches back to the search tab. This
    /// happens immediately, or once the random-player reply arrives, so the window ends on the
    /// search tab.
    /// </summary>
    private void RefreshAddAllInvite()
    {
        reFreshFriendIco();
        InitAddFriendView(false);
        InitLookFriendView();
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshFriendList, null, null);
    }

    /// <summary>
    /// Rejects every pending invite in one request. On reply, the whole FriendSys invite list is
    /// cleared rather than only the returned ids, and the invite tab is redrawn with its position
    /// reset.
    /// </summary>
    private void DeleteAllInvite()
    {
        if (m_friendInviteList.Count == 0)
        {
            return;
        }
        CSPackageBody body = new CSPackageBody();
        body.friendsRespond = new CSFriendsInviteRespond();
        for (int i = 0; i < m_friendInviteList.Count; i++)
        {
            body.friendsRespond.rids.Add(m_friendInviteList[i].rid);
        }
        body.friendsRespond.respond = 0;
        SendNetRequest(CS_CMD.CS_LOGIC_CMD_FRIENDS_RESPOND, body, delegate(SCPackage msg)
        {
            FriendSys.getInstance().GetInviteList().Clear();
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshFriendAddTips, null, null);
            InitWindowDetail(false);
        }, null);
    }

    /// <summary>
    /// Removes only the first entry whose rid matches; a null or empty list is a no-op.
    /// </summary>
    private void RemoveFromeSearchList(int rid)
    {
        if (m_searchList == null || m_searchList.Count == 0)
        {
            return;
        }
        for (int i = 0; i < m_searchList.Count; i++)
        {
            if (m_searchList[i].rid == rid)
            {
                m_searchList.RemoveAt(i);
                return;
            }
        }
    }

    /// <summary>
    /// true shows the search tab; false shows the invite tab with its scroll position reset. The
    /// red dot is refreshed first in both cases.
    /// </summary>
    private void InitWindowDetail(bool AddOrLook = true)
    {
        reFreshFriendIco();
        if (AddOrLook == true)
        {
            refreshLookFriendView();
        }
        else
        {
            InitAddFriendView(true);
        }

    }

    private void reFreshFriendIco()
    {
        SetActive(GetTrans("FriendInvite_Ico"), FriendSys.instance.CheckRedPoint());
    }

    /// <summary>
    /// The search scroll view is created once and reused. GetScrollView(count) returns the row
    /// transforms, and each is renamed m_searchName plus its index so that AddOtherFriend and
    /// GetAddBtnForGuide can find it. The loop reads m_searchList[i] for every returned row, so it
    /// relies on no more rows than entries. It ends by triggering the new-player guide.
    /// </summary>
    private void refreshLookFriendView()
    {
        m_buttonGroup.ClickButton(GetTrans("btn_yeqian1"));
        SetActive(GetTrans("FriendAdd"), false);
        SetActive(GetTrans("FriendLook"), true);
        m_searchList= FriendSys.getInstance().friendSearchResult();
        if (m_SearchscrollView == null)
        {	
            m_SearchscrollView = new TortaDorScollView(GetTrans("ScrollViewLook"), m_Searchprefab, m_Searchvec3, ScrollViewDirection.SVD_Horizontal);
        }
        List<Transform> tt = m_SearchscrollView.GetScrollView(m_searchList.Count);
        for (int i = 0; i < tt.Count; i++)
        {
            Transform item = tt[i];
            item.name = m_searchName+ i;
            SetLabel(GetTrans(item, "name"), "[d1ddec]" + m_searchList[i].name);
            SetLabel(GetTrans(item, "level"),m_searchList[i].level);
            SetLabel(GetTrans(item, "label"), TextData.GetText(400705));
            SetLabel(GetTrans(item, "Attark"),TextData.GetText(EnumText.ET_FightPower) + m_searchList[i].fight);
            SetSprite(GetTrans(item, "Icoframe"), GetHeadByAvatar(m_searchList[i].avatar,false));
        }
        SetTitle();
        TriggerNewPlayerGuideUIWindow();
    }

    private void InitLookFriendView()
    {

        // An empty search result triggers a bodyless random-player request. The result is stored
        // in FriendSys before drawing, so the redraw reads the new list.
        if(FriendSys.getInstance().friendSearchResult().Count==0){
            SendNetRequest(CS_CMD.CS_LOGIC_CMD_FRIENDS_RANDOM, null, delegate(SCPackage msg)
            {
                FriendSys.getInstance().SetSearchList(msg.body.friendsRandom.result);
                refreshLookFriendView();
            }, null);
            return;
        }
        refreshLookFriendView();
    }

    private void InitAddFriendView(bool isRefreshPosition = true)
    {
        SetTitle();
        // When the static m_id is set, it pre-fills the search label each time this tab is drawn.
        if(m_id!=null){
            m_cmdLabel.text=m_id;
        }
        // Invite records are read before the tips event is raised, so the red dot reflects the
        // current invites.
        FriendSys.instance.ReadInviteRecords();
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshFriendAddTips, null, null);
        m_buttonGroup.ClickButton(GetTrans("btn_yeqian2"));
        SetActive(GetTrans("FriendAdd"), true);
        SetActive(GetTrans("FriendLook"), false);
        // The limit scroll view component is fetched or added on ScrollViewAdd and initialised
        // only once, with the add-item prefab and m_vec3.
        if (m_scrollView == null)
        {
            m_scrollView =TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(GetTrans("ScrollViewAdd").gameObject);
            m_scrollView.Init(GetTrans("ScrollViewAdd"), m_Addprefab, null, null, null, m_vec3, new Vector2(1f, 4f), LimitScrollViewDirection.SVD_Vertical, false, null, 0f);
        }
        m_friendInviteList = FriendSys.getInstance().GetInviteList();
        // With no invites, the tip label replaces the scroll view and no rows are set up.
        if (m_friendInviteList.Count == 0)
        {
            SetActive(GetTrans("TipsLabel"),true);
            SetActive(GetTrans("ScrollViewAdd"), false);
            SetLabel(GetTrans("TipsLabel"), TextData.GetText(EnumText.ET_NOFRIENDADD));
            return;
        }
        SetActive(GetTrans("TipsLabel"), false);
        SetActive(GetTrans("ScrollViewAdd"), true);
        // The callback reads m_friendInviteList when each row is drawn, so rows follow the list
        // assigned in the latest call. Rows whose index lies past the list keep their new name but
        // are not filled.
        m_scrollView.SetInitItemCall((p0, p1) =>
        {
            p0.name = m_prefabName + p1;
            if (p1 < m_friendInviteList.Count)
            {
                SetLabel(GetTrans(p0, "name"), "[d1ddec]" + m_friendInviteList[p1].name);
                SetLabel(GetTrans(p0, "label_fight"), TextData.GetText(EnumText.ET_FightPower) + m_friendInviteList[p1].fight);
                SetLabel(GetTrans(p0, "level"), "LV." + m_friendInviteList[p1].level);
                SetLabel(GetTrans(GetTrans(p0, "headframe"), "Label"), TextData.GetText(400706));
                SetSprite(GetTrans(p0, "headico"), GetHeadByAvatar(m_friendInviteList[p1].avatar,false));
				SetSprite(GetTrans(p0, "country"), GetCountryIcon(m_friendInviteList[p1].country));
            }
        });
        // Accept and reject callbacks pass false here, which keeps the player's scroll position
        // after the list shrinks.
        m_scrollView.InitItemCount(m_friendInviteList.Count, isRefreshPosition);

    }

    private void SetTitle()
    {
        // Writes the account RID, cast to int, into the FriendNum label.
        SetLabel(GetTrans("FriendNum"), "[26d4df]" + (int)(GameRoot.GetGameSystem<CAccMgr>().RID));
    }

    void Update()
    {
        base.Update();
        if (m_SearchscrollView != null)
        {
            // The search view's progress bar is updated every frame once that view exists.
            m_SearchscrollView.UpdateProgressBar();
        }
    }

    public override void SetScrollViewCanDrag(bool canDrag)
    {
        base.SetScrollViewCanDrag(canDrag);
        if (m_scrollView != null)
        {
            // Only the invite scroll view is toggled here; the search view is not touched.
            m_scrollView.SetCanDrag(canDrag);
        }
    }

    /// <summary>
    /// Returns the add_btn in search row index for the new-player guide. It returns null if the
    /// index is beyond m_searchList, or if the row or button is not found.
    /// </summary>
    public Transform GetAddBtnForGuide(int index)
    {
        if (m_searchList == null || index >= m_searchList.Count)
            return null;
        string name = m_searchName + index;
        Transform tran = GetTrans(name);
        if (tran == null)
            return null;
        Transform temp = GetTrans(tran, "add_btn");
        if (temp == null)
            return null;
        return temp;
    }

    /// <summary>
    /// Passed to the invite scroll view's Init; m_Searchvec3 plays the same role for the search
    /// view.
    /// </summary>
    private Vector3 m_vec3 = new Vector3(648.0f, 120, 0);
    private Vector3 m_Searchvec3 = new Vector3(194f, 0, 0);
    /// <summary>
    /// Both prefab names double as row-name prefixes; the click handlers strip them off to recover
    /// the row index.
    /// </summary>
    private string m_prefabName = "FriendAddItem";
    private string m_searchName = "FriendItemAdd";

    private UILabel m_cmdLabel;
    private UIInput m_cmdInput;
    private GameObject m_Addprefab;
    private TortaDorLimitScrollView m_scrollView;
    private GameObject m_Searchprefab;
    private TortaDorScollView m_SearchscrollView;
    /// <summary>
    /// Reassigned from FriendSys.GetInviteList on each InitAddFriendView; AddFriend and
    /// DeleteFriend index into it.
    /// </summary>
    private List<SCFriendsInvite> m_friendInviteList;
    /// <summary>
    /// Assigned from FriendSys.friendSearchResult on each search-tab redraw; AddOtherFriend and
    /// GetAddBtnForGuide index into it.
    /// </summary>
    private List<FriendInfo> m_searchList;
    /// <summary>
    /// Static, so a value set on one instance is seen by every instance of this window.
    /// </summary>
    private static string m_id;
    private string maxTemp = "";
    private TortaDorButtonGroup m_buttonGroup;

    private const int MAX_COUNT = 10;
}
