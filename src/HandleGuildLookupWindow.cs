/*
 * Shows a read-only preview of a guild: its level, rank, member count, experience and notice, plus
 * a scrolling member list. CreateWindow caches the labels and the member row template. Each open
 * stores the state passed to InitWindow and builds the scroll view once. RefreshWindow fills the
 * labels and binds data.members to rows through RefreshGuildsItem. Clicks on a row's head icon are
 * traced back to the member rid stored in the row name and forwarded to m_onHeadClicked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public class HandleGuildLookupWindow : WindowRoot
{
    #region 数据变量
    /// <summary>
    /// Receives the clicked member's rid, the bg transform under the icon's vip child, and the
    /// transform of the scroll view's draggable camera.
    /// </summary>
    public Action<int, Transform, Transform> m_onHeadClicked;

    //memberScrollView component id
    private string m_memberScrollViewItemName = "guildLookupItem";
    private Vector2 m_memberScrollViewScale = new Vector2(948f, 0f);

    private Transform m_guildLevel = null;
    private Transform m_guildName = null;
    private Transform m_guildRank = null;
    private Transform m_guildMemberNum = null;
    private Transform m_guildExp = null;
    private Transform m_guildIntro = null;

    private Transform m_guildContentLabel = null;
    private Transform m_guildRankDesc = null;

    private TortaDorScollView m_memberScrollView = null;
    private Transform m_memberScrollViewRootNode = null;
    private GameObject m_memberScrollViewItem = null;
    private List<CScrollConstruct> m_memberScrollViewCSCList = null;

    /// <summary>
    /// Stored from InitWindow's state. A value of 1 changes which value each label pair shows in
    /// RefreshWindow.
    /// </summary>
    private int m_state = 0;
    #endregion

    #region 窗体
    public override void InitWindow(bool open = true, int state = 0)
    {
        m_state = state;
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            InitUI();
            InitScrollView();
        }
    }

    /// <summary>
    /// Releases the member scroll view and the template instance loaded under the same item name.
    /// </summary>
    protected override void ClearMemory()
    {
        base.ClearMemory();
        if(m_memberScrollView != null)
        {
            m_memberScrollView.ClearAndDestoryFromMemory();
        }
        m_memberScrollViewItem = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_memberScrollViewItemName, null);
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetUIElement();
    }

    void SetUIElement()
    {
        Transform content = GetTrans(GetTrans(GetTrans("body"), "body1"), "content");
        m_guildLevel = GetTrans(content, "label_lv");
        m_guildName = GetTrans(content, "label_name");
        m_guildRank = GetTrans(content, "label_rank");
        m_guildMemberNum = GetTrans(content, "label_num");
        m_guildExp = GetTrans(content, "label_exp");
        m_guildIntro = GetTrans(content, "label_intro");
        m_guildContentLabel = GetTrans(content, "content_label");
        m_guildRankDesc = GetTrans(content, "label_rank1");
        m_memberScrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_memberScrollViewItemName, RessStorgeType.RST_Never) as GameObject;
        m_memberScrollViewCSCList = new List<CScrollConstruct>();
        CScrollConstruct memberScrollViewCSC = new CScrollConstruct(m_memberScrollViewItem, m_memberScrollViewScale);
        m_memberScrollViewCSCList.Add(memberScrollViewCSC);
        m_memberScrollViewRootNode = GetTrans("scroll_view_root");
    }

    void InitScrollView()
    {
        if (NullUtil.IsNull(m_memberScrollView))
        {
            m_memberScrollView = new TortaDorScollView(m_memberScrollViewRootNode, m_memberScrollViewCSCList);
        }
    }

    void InitUI()
    {

    }
    #endregion

    #region 刷新ui
    public void RefreshWindow(SCGuildPreviewRsp data)
    {
        // Needs a prior open, because only InitScrollView creates m_memberScrollView.
        m_memberScrollView.ResetCameraPos();
        // In state 1 the level label carries the rank and the rank label carries the level, each
        // with its own caption text.
        if (1 == m_state)
        {
            SetLabel(m_guildContentLabel, TextData.GetText(400147));
            SetLabel(m_guildLevel, data.rank);
            SetLabel(m_guildRankDesc, TextData.GetText(400148));
            SetLabel(m_guildRank, data.level);
        }
        else
        {
            SetLabel(m_guildContentLabel, TextData.GetText(400149));
            SetLabel(m_guildLevel, data.level);
            SetLabel(m_guildRankDesc, TextData.GetText(400150));
            SetLabel(m_guildRank, data.rank);
        }
        SetLabel(m_guildName, data.name);
        // The member cap and the experience target come from the ResGuild entry for the guild's
        // level.
        ResGuild root = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResGuildList>(data.level) as ResGuild;
        SetLabel(m_guildMemberNum, data.member_num + "/" + root.memberNum);
        SetLabel(m_guildExp, data.exp + "/" + root.exp);
        // An empty notice falls back to a default text.
        if (data.notice.Equals(""))
        {
            SetLabel(m_guildIntro, TextData.GetText(EnumText.ET_Guild363));
        }
        else
        {
            SetLabel(m_guildIntro, data.notice);
        }
        int count = data.members.Count;
        List<CScrollGet> memberScrollGet = new List<CScrollGet>();
        // One segment covering every member. Each row callback reads data.members at its row
        // index.
        memberScrollGet.Add(new CScrollGet(0, count,
        (Transform trans, int transIndex) =>
        {
            RefreshGuildsItem(trans, transIndex, data.members[transIndex]);
        }));
        m_memberScrollView.GetScrollView(memberScrollGet);
    }

    void RefreshGuildsItem(Transform trans, int transIndex, GuildPreviewMember data)
    {
        // Rows are named member_ plus the member rid, for example member_1024, which OnItemClicked
        // parses back.
        trans.name = "member_" + data.rid;

        Transform username = GetTrans(trans, "name");
        Transform sex = GetTrans(username, "gender");
        Transform lvLabel = GetTrans(trans, "lv");
        Transform titleLabel = GetTrans(trans, "title");
        Transform zdlLabel = GetTrans(trans, "zdl");
        Transform bg2 = GetTrans(trans, "bg2");
        Transform selectBg = GetTrans(trans, "select_bg");
        Transform guildVIPRoot = GetTrans(trans, "VIPRoot");

        SetLabel(username, data.name);
        SetLabel(lvLabel, data.level);
        SetLabel(titleLabel, TextData.GetText(GuildSys.m_titleTextMap[(GuildTitleType)data.job]));
        SetLabel(zdlLabel, data.fight);
        // Even rows show bg2, giving alternate row shading.
        SetActive(bg2, transIndex % 2 == 0);
        ResAvatar avatar = ResourceSys.Instance.GetEntry<ResAvatarList>(data.avatar) as ResAvatar;
        // The gender mark comes from the avatar's sex field: 1 shows the male symbol, and any
        // other value shows the female one.
        if (avatar.sex == 1)//男的
        {
            SetLabel(sex, "[26d4df]" + "♂");
        }
        else//女的
        {
            SetLabel(sex, "[f51414]" + "♀");
        }
        SetVipTrans(guildVIPRoot, data.vip);
    }
    #endregion

    #region 按钮事件
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }
        string name = gb.name;
        switch (name)
        {
            case "close":
            case "bg1":
                InitWindow(false);
                break;
            default:
                // Any other widget is checked as a possible part of a member row.
                OnItemClicked(gb.transform);
                break;
        }
    }

    void OnItemClicked(Transform trans)
    {
        Transform content = trans.parent;
        if (NullUtil.IsNull(content))
        {
            return;
        }
        string contentName = content.name;
        // Seven is the length of "member_", so a parent name no longer than that carries no id.
        if (contentName.Length <= 7)
        {
            return;
        }
        int index = 0;
        // Substring(7) strips "member_", so member_1024 yields 1024, a rid rather than a row
        // index. Only a clicked child named ico raises the callback.
        if (int.TryParse(contentName.Substring(7), out index))
        {
            if (trans.name.Equals("ico") && !NullUtil.IsNull(m_onHeadClicked))
            {
                Transform vipBgRoot = GetTrans(GetTrans(trans, "vip"), "bg");
                m_onHeadClicked(index, vipBgRoot, m_memberScrollView.getDraggableCamera().transform);
            }
        }
    }
    #endregion

    #region 清空指针，防止指针对象引用导致对象无法自动销毁
    public void ClearDelegate()
    {
        // Drops the head-click callback so the window no longer holds the caller.
        m_onHeadClicked = null;
    }
    #endregion
}
