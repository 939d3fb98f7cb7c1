/*
 * Drives a two-panel window: one panel renames the player's character, the other picks friends or
 * guild members to receive cards. User clicks arrive in HandleWidgetClick, which routes by object
 * name. Work that needs game data goes out through the public Action fields, and the owning code
 * calls the Refresh and Goto methods to push data back in. Two pieces of state tie the send panel
 * together: ridList holds the chosen ids, and isFriendPage says which list those ids came from.
 * Each scroll row is named with a seven-character prefix plus the member id, and OnItemClicked
 * reads the id back from that name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using tortador;
using zenrelin;

public class HandlePortraitRenameWindow : WindowRoot
{
    /// <summary>
    /// Outward callbacks, each invoked only after a null check. ClearDelegate resets all of them
    /// except m_randomChrName.
    /// </summary>
    public Action m_onCloseBtnWindow1;
    public Action m_onSendPage;
    public Action m_onRandomName;
    public Action<string> m_onSureBtnWindow1;
    public Action<List<long>> m_onSendCard;
    public Action m_onFriendMember;
    public Action m_onGuildMember;
    public Action<string> m_randomChrName;

    /// <summary>
    /// Ids of the currently ticked recipients, which is the list handed to m_onSendCard.
    /// SetStateDisplay does nothing while this is empty, so any unticking of rows must happen
    /// before it is cleared.
    /// </summary>
    public List<long> ridList = new List<long>();
    /// <summary>
    /// Chooses which member source OnSeletctAll reads and which stored count OnItemClicked compares
    /// against. Only GotoFriendMemberPage and GotoGuildMemberPage change it.
    /// </summary>
    bool isFriendPage = true;

    Transform m_selectOrCancel;
    Transform m_noMemberToSend;
    string selectAll;
    string cancelAll;

    /// <summary>
    /// Row counts from the latest RefreshFriendWindow / RefreshGuildWindow calls. OnItemClicked
    /// compares ridList.Count with these to decide when the button should switch to "cancel all".
    /// </summary>
    int frienMemberNum;
    int guildMemberNum;
    /// <summary>
    /// Read from the account once, when the window object is constructed, and passed to
    /// AuthCharacter.Init.
    /// </summary>
    int charType = CAccMgr.Instance.Sex;
    string m_friendScrollViewItemName = "renameItem";
    Vector2 m_friendScrollViewScale = new Vector2(800, 0);

    /// <summary>
    /// Uses the same prefab name as the friend list, so both scroll views build rows from one asset
    /// and ClearMemory releases that name twice.
    /// </summary>
    string m_guildScrollViewItemName = "renameItem";
    Vector2 m_guildScrollViewScale = new Vector2(800, 0);
    /// <summary>
    /// On open, builds the scroll views and adds an AuthCharacter component only if none exists
    /// yet, so reopening does not stack a second one. On close, unloads the two random-name tables
    /// from ResourceSys. The note1 label is set in both cases.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);

        if (open)
        {
            InitScrollView();
            if (NullUtil.IsNull(gameObject.GetComponent<AuthCharacter>()))
            {
               AuthCharacter authCharacter = gameObject.AddComponent<AuthCharacter>();
               authCharacter.Init(true, charType);
            }
        }
        else
        {
            ResourceSys.Instance.RemoveTable<ResRandomNameList>();
            ResourceSys.Instance.RemoveTable<ResRandomNameRuleList>();

        }
        SetLabel(GetTrans(GetTrans(GetTrans("Window1_Myself"), "ReName_root"), "note1"), TextData.GetText(5000021));    
    }

    #region scroll view
    /// <summary>
    /// Destroys both scroll views and drops the prefab references so the item asset can be
    /// released. Scroll views are rebuilt lazily by InitScrollView the next time the window opens.
    /// </summary>
    protected override void ClearMemory()
    {
        base.ClearMemory();
        if (m_friendScrollView != null)
        {
            m_friendScrollView.ClearAndDestoryFromMemory();
        }

        if (m_guildScrollView != null)
        {
            m_guildScrollView.ClearAndDestoryFromMemory();
        }

        m_friendScrollViewItem = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_friendScrollViewItemName, null);

        m_guildScrollViewItem = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_guildScrollViewItemName, null);

    }
    /// <summary>
    /// Creates each scroll view only while it is null, so repeated opens reuse it. It depends on
    /// SetUIElement having already filled the root nodes and construct lists.
    /// </summary>
    void InitScrollView()
    {
        if (NullUtil.IsNull(m_friendScrollView))
        {
            m_friendScrollView = new TortaDorScollView(m_friendScrollViewRootNode, m_friendScrollViewCSList, ScrollViewDirection.SVD_Vertical);
            m_friendScrollView.m_hasShowd = false;
        }

        if (NullUtil.IsNull(m_guildScrollView))
        {
            m_guildScrollView = new TortaDorScollView(m_guildScrollViewRootNode, m_guildScrollViewCSList, ScrollViewDirection.SVD_Vertical);
            m_guildScrollView.m_hasShowd = false;
        }
    }
    #endregion

    UIInput m_nameInput;
    UILabel m_nameLabel;
    Transform m_friendBtnBG;
    Transform m_guildBtnBG;
    Transform m_headIcon;
    TortaDorScollView m_friendScrollView;
    TortaDorScollView m_guildScrollView;
    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetUIElement();
    }

    Transform m_friendScrollViewRootNode;
    GameObject m_friendScrollViewItem;
    List<CScrollConstruct> m_friendScrollViewCSList;

    Transform m_guildScrollViewRootNode;
    GameObject m_guildScrollViewItem;
    List<CScrollConstruct> m_guildScrollViewCSList;

    /// <summary>
    /// Caches widget references, wires input filtering and random-name delivery, and loads the row
    /// prefab for both lists. It leaves the rename panel visible and the send panel hidden, with
    /// the friend tab highlighted by default.
    /// </summary>
    void SetUIElement()
    {
        RefreshRenameCardNum();


        Transform window1 = GetTrans("Window1_Myself");
        m_nameInput = GetTrans(GetTrans(window1, "ReName_root"), "input_name").GetComponent<UIInput>();
        m_nameLabel = GetTrans(GetTrans(window1, "ReName_root"), "label_name").GetComponent<UILabel>();
        // NGUI drops a typed character when onValidate returns '\0'. Newlines, spaces and tabs
        // therefore never enter the name, while every other character passes through unchanged.
        m_nameInput.onValidate = (textold, charIndex, addChar) =>
        {
               if (addChar == '\n' || addChar == ' ' || addChar == '\t')
                   return '\0';
               return addChar;
        };

        m_headIcon = GetTrans(window1, "headIcon");
        LoadIcon(m_headIcon, GetHeadByAvatar(-1, false));

        // Sets the handler before RandomByCharSex uses it. Without this order, a null delegate
        // would be given to EventSys.
        m_randomChrName = DisplayRandChrName;
        RandomByCharSex(charType);


        Transform window2 = GetTrans("Window2_SentCard");


        m_selectOrCancel = GetTrans(window2, "selectcancel");
        SetLabel(m_selectOrCancel, TextData.GetText(EnumText.ET_Portrait1153));

        m_noMemberToSend = GetTrans(window2, "noMember");

        selectAll = TextData.GetText(EnumText.ET_Portrait1153);
        cancelAll = TextData.GetText(EnumText.ET_Portrait1154);

        m_friendBtnBG = GetTrans(GetTrans(window2, "friendbg"), "Select1");
        m_guildBtnBG = GetTrans(GetTrans(window2, "guildbg"), "Select2");

        SetActive(m_friendBtnBG, true);
        SetActive(m_guildBtnBG, false);

        m_friendScrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_friendScrollViewItemName) as GameObject;
        m_friendScrollViewCSList = new List<CScrollConstruct>();
        CScrollConstruct csFriend = new CScrollConstruct(m_friendScrollViewItem, m_friendScrollViewScale);
        m_friendScrollViewCSList.Add(csFriend);
        m_friendScrollViewRootNode = GetTrans("friend_scroll_view_root");

        m_guildScrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_guildScrollViewItemName) as GameObject;
        m_guildScrollViewCSList = new List<CScrollConstruct>();
        CScrollConstruct csGuild = new CScrollConstruct(m_guildScrollViewItem, m_guildScrollViewScale);
        m_guildScrollViewCSList.Add(csGuild);
        m_guildScrollViewRootNode = GetTrans("guilds_scroll_view_root");

        SetActive(window1, true);
        SetActive(window2, false);
    }
    /// <summary>
    /// Gives EventSys a RandChrName event carrying m_randomChrName as its handler. The dice button
    /// sends the same event.
    /// </summary>
    void RandomByCharSex(int type)
    {
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.RandChrName, m_randomChrName);
    }

    /// <summary>
    /// Reads the bag count of item 100150 and formats it into the cardNum label. The lookup result
    /// is used without a null check.
    /// </summary>
    void RefreshRenameCardNum()
    {
        BagItem cardItem = PackSys.CreateInstance().GetItemByID(100150);
        string cardNumText = TextData.GetText(EnumText.ET_Portrait1152, new string[] { cardItem.num.ToString() });
        SetLabel(GetTrans("cardNum"), cardNumText);
    }


    public void RefreshPortraitRenameWindow()
    {
        RefreshRenameCardNum();
    }

    /// <summary>
    /// Switches from the rename panel to the send panel with the friend list showing. It does not
    /// change isFriendPage or the tab highlight.
    /// </summary>
    public void FriendGuildPage()
    {
        SetActive(GetTrans("Window1_Myself"), false);
        SetActive(GetTrans("Window2_SentCard"), true);

        SetActive(GetTrans("friend_scroll_view_root"),true);
        SetActive(GetTrans("guilds_scroll_view_root"),false);
    }

    /// <summary>
    /// Records the count for the select-all logic and shows the "no member" notice when the list is
    /// empty. The select button label is always reset to "select all", because new rows start
    /// unticked.
    /// </summary>
    public void RefreshFriendWindow(List<FriendInfo> friendMemberInfo)
    {
        frienMemberNum = friendMemberInfo.Count;

        if (frienMemberNum == 0)
        {
            DisplayNoMember(true);
        }
        else
        {
            DisplayNoMember(false);
            RefreshFriendScrollView(friendMemberInfo);
        }
        
        SetLabel(m_selectOrCancel, TextData.GetText(EnumText.ET_Portrait1153));
    }

    /// <summary>
    /// Resets the scroll position, then registers one batch covering indices 0 to Count-1. The
    /// callback fills whichever row transform the scroll view supplies at transIndex. It captures
    /// the list itself, so rows are read from it at fill time.
    /// </summary>
    void RefreshFriendScrollView(List<FriendInfo> friendMemberInfo)
    {
        m_friendScrollView.ResetCameraPos();

        int itemCount = friendMemberInfo.Count;
        List<CScrollGet> getLst = new List<CScrollGet>();
        CScrollGet csFriend = new CScrollGet(0, itemCount, delegate(Transform trans, int transIndex)
        {
            RefreshFriendItem(trans, transIndex, friendMemberInfo[transIndex]);
        });
        getLst.Add(csFriend);
        m_friendScrollView.InitScrollViewInBatch(getLst, 4);
    }

    /// <summary>
    /// The row name "friend_" + rid is what OnItemClicked parses. For example, rid 8801 gives
    /// "friend_8801", and Substring(7) yields "8801".
    /// </summary>
    void RefreshFriendItem(Transform trans, int transIndex, FriendInfo data)
    {
        trans.name = "friend_" + data.rid;
        Transform headIco = GetTrans(trans, "headico");
        Transform nameTraform = GetTrans(trans, "name");
        Transform lvTransform = GetTrans(trans, "lv");
        LoadIcon(headIco, GetHeadByAvatar(data.avatar, false));
        SetLabel(nameTraform, data.name);
        SetLabel(lvTransform, "LV:" + data.level);
    }


    /// <summary>
    /// Mirrors RefreshFriendWindow for guild members but leaves the select button label unchanged.
    /// </summary>
    public void RefreshGuildWindow(List<GuildMember> guildMemberInfo)
    {
        guildMemberNum = guildMemberInfo.Count;

        if (guildMemberNum == 0)
        {
            DisplayNoMember(true);
        }
        else
        {
            DisplayNoMember(false);
            RefreshGuildScrollView(guildMemberInfo);
        }
    }
   
    void RefreshGuildScrollView(List<GuildMember> guildMemberInfo)
    {
        m_guildScrollView.ResetCameraPos();

        int itemCount = guildMemberInfo.Count;
        List<CScrollGet> getLst = new List<CScrollGet>();
        CScrollGet csGuild = new CScrollGet(0, itemCount, delegate(Transform trans, int transIndex)
        {
            RefreshGuildItem(trans, transIndex, guildMemberInfo[transIndex]);
        });
        getLst.Add(csGuild);
        m_guildScrollView.InitScrollViewInBatch(getLst, 4);
    }

    /// <summary>
    /// "guilds_" also has seven characters, so the same Substring(7) in OnItemClicked recovers the
    /// id from guild rows.
    /// </summary>
    void RefreshGuildItem(Transform trans, int transIndex, GuildMember data)
    {
        trans.name = "guilds_" + data.rid;
        Transform headIco = GetTrans(trans, "headico");
        Transform nameTraform = GetTrans(trans, "name");
        Transform lvTransform = GetTrans(trans, "lv");
        LoadIcon(headIco, GetHeadByAvatar(data.avatar, false));
        SetLabel(nameTraform, data.name);
        SetLabel(lvTransform, "LV:" + data.level);
    }

    /// <summary>
    /// Clicks are ignored unless CheckBtnCanClick allows them. Handling is chosen by the clicked
    /// object's name, and any unlisted name goes to OnOther.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
            return;
        base.HandleWidgetClick(gb);
        if (gb == null)
            return;
        switch (gb.name)
        {
            case "closebtn1":
                OnCloseBtn1();
                break;

            case "closebtn2":
                OnCloseBtn2();
                break;

            case "bg1":
            case "bg2":
                OnSendPage();
                break;

            case "ico_randName":
                OnBtnDiceClicked();
                break;

            case "surebtn1":
                OnSureBtnRename();
                break;

            case "surebtn2":
                OnSureBtnSendCard();
                break;

            case "selectAllBtn":
                OnSeletctOrCancelClicked();
                break;

            case "friendbg":
                OnFriendBtn();
                break;

            case "guildbg":
                OnGuildBtn();
                break;

            default:
                OnOther(gb.transform);
                break;
        }
    }

    /// <summary>
    /// Updates isFriendPage, the tab highlight and which scroll root is visible together. This
    /// keeps selection logic and display on the same list.
    /// </summary>
    public void GotoFriendMemberPage()
    {
        isFriendPage = true;
        SetActive(m_friendBtnBG, true);
        SetActive(m_guildBtnBG, false);

        SetActive(GetTrans("friend_scroll_view_root"), true);
        SetActive(GetTrans("guilds_scroll_view_root"), false);
    }

    public void GotoGuildMemberPage()
    {
        isFriendPage = false;
        SetActive(m_friendBtnBG, false);
        SetActive(m_guildBtnBG, true);

        SetActive(GetTrans("friend_scroll_view_root"), false);
        SetActive(GetTrans("guilds_scroll_view_root"), true);
    }
    /// <summary>
    /// Defaults to hiding the notice when called without an argument.
    /// </summary>
    public void DisplayNoMember(bool isOn = false)
    {
        SetActive(m_noMemberToSend, isOn);
    }
    void OnCloseBtn1()
    {
        if (!NullUtil.IsNull(m_onCloseBtnWindow1))
        {
            m_onCloseBtnWindow1();
        }
    }
    /// <summary>
    /// Reads which list is visible before anything changes, then unticks that list's rows before
    /// clearing ridList. Reversing those two steps would leave ticks on screen, because
    /// SetStateDisplay returns early on an empty list. The window then falls back to the friend tab
    /// and the rename panel.
    /// </summary>
    public void OnCloseBtn2()
    {
        bool isDisPlay = GetTrans("friend_scroll_view_root").gameObject.activeSelf;

        SetStateDisplay(isDisPlay, false);
        ridList.Clear();
        GotoFriendMemberPage();
        SetActive(GetTrans("Window1_Myself"), true);
        SetActive(GetTrans("Window2_SentCard"), false);

    }
    void OnSendPage()
    {
        if (!NullUtil.IsNull(m_onSendPage))
        {
            m_onSendPage();
        }
    }
    /// <summary>
    /// Lowercases the name on every platform except IDN. It removes the first two-character
    /// backslash-n sequence only, so "ab\ncd" becomes "abcd" and a second occurrence stays. The
    /// name is then validated: code 1 and code 2 each open the error window with their own text
    /// ids. A name identical to the current account name is refused. Otherwise the name goes to
    /// m_onSureBtnWindow1 and the card count label is refreshed.
    /// </summary>
    void OnSureBtnRename()
    {
        string chrName = m_nameInput.value;
        if (!Version.Instance.IsIDNPlatform())
        {
            chrName = chrName.ToLower();
        }

        int index = chrName.IndexOf("\\n");
        if (index >= 0)
        {
            chrName = chrName.Remove(index, 2);
        }

        int checkResult = CheckNewName(chrName);
        if (checkResult == 1)
        {
            HandleErrorWindow.m_contentID = 11;
            HandleErrorWindow.m_yesTextID = 51;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window);
            return;
        }
        else if (checkResult == 2)
        {
            HandleErrorWindow.m_contentID = 108103;
            HandleErrorWindow.m_yesTextID = 51;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window);
            return;
        }
        else if (checkResult == 0)
        {
            if (!NullUtil.IsNull(m_onSureBtnWindow1))
            {
                if (chrName == CAccMgr.Instance.Name)
                {
                    HandleErrorWindow.m_contentStr = TextData.GetText(103012);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window);
                    return;
                }
                m_onSureBtnWindow1(chrName);
                RefreshRenameCardNum();
            }
        }
        
    }

    /// <summary>
    /// Returns 0 for an accepted name, 1 for a banned word, and 2 for an empty name or one longer
    /// than 12 characters as counted by GetCharacterCount. On TL and VN platforms, any non-empty
    /// name under 17 characters ends as 0. For example, a 14-character name returns 2 elsewhere but
    /// 0 there.
    /// </summary>
    int CheckNewName(string chrName)
    {
        int result = 0;
        if (CChatSys.Instance.NameHaveBannedWord(chrName))
        {
            result = 1;
        }

        if (TortaDorTools.GetCharacterCount(chrName) > 12 || chrName.Equals(""))
        {
            result = 2;
        }

        if (Version.Instance.IsTLPlatform() || Version.Instance.IsVNPlatform())
        {

            if (TortaDorTools.GetCharacterCount(chrName) < 17 && !chrName.Equals(""))
            {
                result = 0;
            }
        }

        return result;
    }


    void OnBtnDiceClicked()
    {
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.RandChrName, m_randomChrName);
    }
    /// <summary>
    /// The label text doubles as the button's state. It is compared with the cached select/cancel
    /// strings, and a label matching neither does nothing.
    /// </summary>
    void OnSeletctOrCancelClicked()
    {
        string buttonState = m_selectOrCancel.GetComponent<UILabel>().text;
        if (buttonState == selectAll)
        {
            OnSeletctAll();   
            SetLabel(m_selectOrCancel, cancelAll);
        }
        else if (buttonState == cancelAll)
        {
            OnCancelAll();
            SetLabel(m_selectOrCancel, selectAll);
        }
    }

    /// <summary>
    /// Collects the member ids for the current tab, adds only ids not already in ridList, then
    /// ticks every row of that tab. On the guild page the player's own id is taken out first, so
    /// the player is never offered as a recipient. If the data source returns null, nothing
    /// changes.
    /// </summary>
    void OnSeletctAll()
    {
        List<long> tempRidList = new List<long>();
        if (isFriendPage)
        {
            List<FriendInfo> friendMemberInfo = FriendSys.getInstance().GetFriendList();
            if (NullUtil.IsNull(friendMemberInfo))
            {
                return;
            }
            for (int i = 0; i < friendMemberInfo.Count; i++)
            {
                tempRidList.Add(friendMemberInfo[i].rid);
            }

            for (int i = 0; i < tempRidList.Count; i++)
            {
                if (NullUtil.IsNull(ridList))
                {
                    ridList.Add(tempRidList[i]);
                }
                else 
                {
                    bool isRepeat = false;
                    for (int j = 0; j < ridList.Count; j++)
                    {
                        if (tempRidList[i] == ridList[j])
                        {
                            isRepeat = true;
                            break;
                        }
                    }
                    if (!isRepeat)
                    {
                        ridList.Add(tempRidList[i]);
                    }
                }
            }
        }
        else
        {
            List<GuildMember> guildMemberInfo = GuildSys.Instance.GetMyGuildMemberList();
            if (NullUtil.IsNull(guildMemberInfo))
            {
                return;
            }
            for (int i = 0; i < guildMemberInfo.Count; i++)
            {//去除自己的rid
                if (guildMemberInfo[i].rid == CAccMgr.Instance.RID)
                {
                    guildMemberInfo.Remove(guildMemberInfo[i]);
                }
            }
            for (int i = 0; i < guildMemberInfo.Count; i++)
            {
                tempRidList.Add(guildMemberInfo[i].rid);
            }

            for (int i = 0; i < tempRidList.Count; i++)
            {
                if (NullUtil.IsNull(ridList))
                {
                    ridList.Add(tempRidList[i]);
                }
                else
                {
                    bool isRepeat = false;
                    for (int j = 0; j < ridList.Count; j++)
                    {
                        if (tempRidList[i] == ridList[j])
                        {
                            isRepeat = true;
                            break;
                        }
                    }
                    if (!isRepeat)
                    {
                        ridList.Add(tempRidList[i]);
                    }
                }
            }
        }
        // Runs after ridList is filled, because SetStateDisplay skips its work when the list is
        // empty.
        SetStateDisplay(isFriendPage, true);
    }


    /// <summary>
    /// Unticks rows before clearing. Clearing first would make SetStateDisplay return without
    /// touching the rows.
    /// </summary>
    void OnCancelAll()
    {
        SetStateDisplay(isFriendPage, false);
        ridList.Clear();
    }


    /// <summary>
    /// Rows sit under a child of the scroll root that has the same name as the root. The children
    /// are copied into a list before toggling each row's "check" object. The isFriendPage parameter
    /// shadows the field, so callers can target the list that is not currently shown.
    /// </summary>
    void SetStateDisplay(bool isFriendPage, bool isOn)
    {
        if (ridList.Count == 0)
        {
            return;
        }
        Transform tempTrans = null;
        if (isFriendPage)
        {
            tempTrans = GetTrans(GetTrans("friend_scroll_view_root"),"friend_scroll_view_root");
        }
        else
        {
            tempTrans = GetTrans(GetTrans("guilds_scroll_view_root"),"guilds_scroll_view_root");
        }

        List<Transform> allFriendInfo = new List<Transform>();
        foreach (Transform trans in tempTrans)
        {
            allFriendInfo.Add(trans);
        }
        for (int i = 0; i < allFriendInfo.Count; i++)
        {
            Transform fif = GetTrans(allFriendInfo[i],"check");
            SetActive(fif, isOn);
        }
    }

    /// <summary>
    /// Clicking the tab that is already active only resets the label. Otherwise it unticks the
    /// guild rows, empties the selection, and asks the owner through m_onFriendMember to load
    /// friends.
    /// </summary>
    void OnFriendBtn()
    {
        SetLabel(m_selectOrCancel, TextData.GetText(EnumText.ET_Portrait1153));
        if (m_friendBtnBG.gameObject.activeSelf)
        {
            return;
        }
        SetStateDisplay(false, false);
        ridList.Clear();

        if (!NullUtil.IsNull(m_onFriendMember))
        {
            m_onFriendMember();
        }

    }
    /// <summary>
    /// Mirror of OnFriendBtn: unticks friend rows, clears the selection and requests guild data.
    /// </summary>
    void OnGuildBtn()
    {
        SetLabel(m_selectOrCancel, TextData.GetText(EnumText.ET_Portrait1153));
        if (m_guildBtnBG.gameObject.activeSelf)
        {
            return;
        }
        SetStateDisplay(true, false);
        ridList.Clear();

        if (!NullUtil.IsNull(m_onGuildMember))
        {
            m_onGuildMember();
        }
    }

    void OnOther(Transform gb)
    {
        if (gb.name == "checkbox")
        {
            OnItemClicked(gb);
        }
    }
    /// <summary>
    /// The clicked checkbox's parent is the row, whose name carries the member id after its
    /// seven-character prefix. Unticking removes the id and resets the button to "select all".
    /// Ticking adds the id, and once the count equals the stored member count, the button becomes
    /// "cancel all". For example, with 3 friends, the third tick makes the count 3, which matches
    /// 3.
    /// </summary>
    void OnItemClicked(Transform trans)
    {
        Transform friendInfo = trans.parent;
        if (NullUtil.IsNull(friendInfo))
        {
            return;
        }
        if (friendInfo.name.Length <= 5)
        {
            return;
        }
        long rid;
        if (Int64.TryParse(friendInfo.name.Substring(7), out rid))
        {
            Transform check = trans.FindChild("check");

            bool isChecked = check.gameObject.activeSelf;

            if (isChecked)
            {
                SetActive(check, false);
                if (!NullUtil.IsNull(ridList))
                {
                    for (int i = 0; i < ridList.Count; i++)
                    {
                        if (ridList[i] == rid)
                        {
                            ridList.Remove(ridList[i]);
                        }
                    }
                }
                SetLabel(m_selectOrCancel, selectAll);
            }
            else
            {
                SetActive(check, true);
                ridList.Add(rid);
                if (isFriendPage)
                {
                    if (ridList.Count == frienMemberNum)
                    {
                        SetLabel(m_selectOrCancel, cancelAll);
                    }
                }
                else
                {
                    if (ridList.Count == guildMemberNum)
                    {
                        SetLabel(m_selectOrCancel, cancelAll);
                    }
                }
            }
        }

    }
    /// <summary>
    /// An empty selection shows a tip instead of sending. Otherwise the live ridList itself is
    /// passed, not a copy, so later changes to the selection are visible to whoever holds it.
    /// </summary>
    void OnSureBtnSendCard()
    {
        if (ridList.Count == 0)
        {
            ShowTips(TextData.GetText(EnumText.ET_Portrait1155));
            return;
        }
        if (!NullUtil.IsNull(ridList) && !NullUtil.IsNull(m_onSendCard))
        {
            m_onSendCard(ridList);
        }
    }

    /// <summary>
    /// Writes the name to both the input and its label so the shown text and the value read by
    /// OnSureBtnRename match.
    /// </summary>
    void DisplayRandChrName(string chrName)
    {
        m_nameInput.value = chrName;
        m_nameLabel.text = chrName;
    }

    /// <summary>
    /// Nulls the owner-supplied callbacks so clicks in this window no longer reach the owning code.
    /// </summary>
    public void ClearDelegate()
    {
        m_onCloseBtnWindow1 = null;
        m_onSendPage = null;
        m_onRandomName = null;
        m_onSureBtnWindow1 = null;
        m_onFriendMember = null;
        m_onGuildMember = null;
        m_onSendCard = null;
    }
}
