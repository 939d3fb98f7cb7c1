/*
 * Shows last week's guild war duel ranking in a scrolling list and the local guild's rank.
 * InitWindowDetail caches the war system's last duel result, creating an empty result when there
 * is none, and computes the player's guild position. RefreshScrollView sizes the scroll view,
 * whose callback fills each row and records which guild-name and leader-name label transforms
 * belong to which result index. Clicks on those labels use the maps to open the guild or leader
 * view.
 */
#region

using UnityEngine;
using System;
using System.Collections.Generic;
using tortador;
using zenrelin;
#endregion

/// <summary>
/// 帮战上周排行榜
/// </summary>
public class HandleGuildWarLastRankWindow : WindowRoot
{
    #region 成员
    /// <summary>
    /// 我的排名
    /// </summary>
    int m_myRank = -1;
    private string m_itemPrefabName = "lastGuildWarRankItem";
    Vector2 m_vecGab = new Vector2(720f, 70f);

    TortaDorLimitScrollView m_scrollView;
    /// <summary>
    /// Map a recycled row's label transform to the result index it currently shows; the maps are
    /// rebuilt as rows are filled.
    /// </summary>
    Dictionary<Transform, int> m_guidNameTransDic = new Dictionary<Transform, int>();
    Dictionary<Transform, int> m_leaderNameTransDic = new Dictionary<Transform, int>();
    #endregion

    #region 对象
    //上周PK排行情况
    SCGWarDuelResult m_PKWarAllResLast;

    #endregion

    #region Response
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, true, false,-1);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
        else
        {
            CloseWindowDetail();
        }
    }

    void CloseWindowDetail()
    {

    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
    }
    #endregion

    #region 数据处理和界面设置
    void InitWindowDetail()
    {
        m_myRank = 0;
        // The result is fetched again whenever the system's data differs from the cached value.
        if (NullUtil.IsNull(m_PKWarAllResLast) || m_PKWarAllResLast != CGuildWarSys.Instance.m_gwDuelResult_last)
        {
            m_PKWarAllResLast = CGuildWarSys.Instance.m_gwDuelResult_last;
            if (NullUtil.IsNull(m_PKWarAllResLast))
            {
                m_PKWarAllResLast = new SCGWarDuelResult();
            }
        }

        // Ends as the 1-based position of the last result whose gid matches the player's guild, or
        // 0 when none does.
        m_myRank = 0;
        int count = 0;
        for (int i = 0; i < m_PKWarAllResLast.result.Count; i++ )
        {
            count++;
            if (GuildSys.Instance.GetSelfGuildID() == m_PKWarAllResLast.result[i].gid)
            {
                m_myRank = count;
            }
        }

        RefreshScrollView(true);
        SetMyRankInfo();
    }
    //设置自己的排名信息
    void SetMyRankInfo()
    {
        SetLabel(GetTrans("my_rank_num"), m_myRank);
    }

    //刷新Scrollview
    void RefreshScrollView(bool resetCamera)
    {
        // The scroll view and its callback are set up once; each refresh only clears the label
        // maps and resets the item count.
        if (NullUtil.IsNull(m_scrollView))
        {
            m_scrollView = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(GetTrans("rankItemScrollView").gameObject);
            GameObject item = ResourceMgr.InitAsset(RessType.RT_UIItem, m_itemPrefabName, RessStorgeType.RST_Never, null) as GameObject;
            m_scrollView.Init(GetTrans("rankItemScrollView"), item, null, null, null, m_vecGab, new Vector2(1, 5), LimitScrollViewDirection.SVD_Vertical);
            m_scrollView.SetInitItemCall(SetItemDataToUI);
        }

        // Cleared before InitItemCount so that only rows filled for the current data are mapped.
        m_guidNameTransDic.Clear();
        m_leaderNameTransDic.Clear();
        m_scrollView.InitItemCount(m_PKWarAllResLast.result.Count, resetCamera);
    }

    /// <summary>
    /// 初始化每项的数据
    /// </summary>
    void SetItemDataToUI(Transform trans, int index)
    {
        int rank = index + 1;
        // The rank label uses text entry 171236 with the rank number as its argument.
        SetLabel(GetTrans(trans, "label_num"), TextData.GetText(171236, new string[] { rank.ToString() }));

        Transform guildNameTrans = GetTrans(trans, "label_guildname");
        SetLabel(guildNameTrans, m_PKWarAllResLast.result[index].name);
        // A recycled row keeps the same label transform, so its old entry is removed first;
        // Dictionary.Add would throw on a duplicate key.
        if (m_guidNameTransDic.ContainsKey(guildNameTrans))
        {
            m_guidNameTransDic.Remove(guildNameTrans);
        }
        m_guidNameTransDic.Add(guildNameTrans,index);


        Transform leaderNameTrans = GetTrans(trans, "label_peoplename");
        SetLabel(GetTrans(trans, "label_peoplename"), m_PKWarAllResLast.result[index].leader.name);
        if (m_leaderNameTransDic.ContainsKey(leaderNameTrans))
        {
            m_leaderNameTransDic.Remove(leaderNameTrans);
        }
        m_leaderNameTransDic.Add(leaderNameTrans, index);


        if (GuildSys.Instance.GetSelfGuildID() == m_PKWarAllResLast.result[index].gid)
        {
            SetActive(GetTrans(trans, "bg_mine"), true);
        }
        else
        {
            SetActive(GetTrans(trans, "bg_mine"), false);
        }

        // All three top-rank backgrounds are hidden first, then only bg_1, bg_2 or bg_3 is shown
        // for ranks 1 to 3.
        for (int i = 1; i <= 3; ++i)
        {
            SetActive(GetTrans(trans, "bg_" + i), false);
        }

        if (rank >= 1 && rank <= 3)
        {
            SetActive(GetTrans(trans, "bg_" + rank), true);
        }
    }
    #endregion

    #region 按钮响应

    /// <summary>
    /// Item处理点击行会
    /// </summary>
    void HandleItemButtonClick(GameObject gb)
    {

        // Only label transforms recorded by SetItemDataToUI react here; the stored value is the
        // row index in the result list.
        if (m_guidNameTransDic.ContainsKey(gb.transform))
        {
            int guildID = m_guidNameTransDic[gb.transform];
            CGuildWarSys.Instance.ViewGuid(m_PKWarAllResLast.result[guildID].gid, 0);
        }
        else if (m_leaderNameTransDic.ContainsKey(gb.transform))
        {
            int guildID = m_leaderNameTransDic[gb.transform];
            // The leader's rid is cast to int for ViewPlayer; the draggable camera's transform is
            // passed along with the clicked label.
            CGuildWarSys.Instance.ViewPlayer(gb.transform, m_scrollView.getDraggableCamera().transform, (int)m_PKWarAllResLast.result[guildID].leader.rid, m_PKWarAllResLast.result[guildID].leader.name, m_PKWarAllResLast.result[guildID].leader.lev);
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }

        HandleItemButtonClick(gb);

        switch (gb.name)
        {
            case "closeBtn":
                InitWindow(false);
                break;

            // Sets the main war window to show last session data, then opens that window.
            case "btn_lastweek":
                HandleGuildWarMainWindow.SetShowType(true);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_main_ui_window, true);
                break;
        }
    }
    #endregion
}
