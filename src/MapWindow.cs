/*
 * Lists the NPCs whose scenetype equals the state passed to InitWindow, in a vertical scroll view
 * built from an "npcitem" template found inside the window. The list is rebuilt only when the
 * state changes from the last open. The scroll view is created on the first rebuild. Clicks either
 * close the window or pass a number parsed from an "npcitem<number>" name to OnNpcClicked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
class MapWindow : WindowRoot
{
    #region 模块定义
    Transform m_npcScrollViewRootNode;
    TortaDorScollView m_npcScrollView;
    List<CScrollConstruct> m_npcScrollViewCS;
    /// <summary>
    /// Cell size of one NPC row in the scroll view.
    /// </summary>
    Vector2 m_npcItemScale = new Vector2(228, 8);

    int m_mapIndex = -1;
    List<zenrelin.ResNPC> m_npcs = new List<zenrelin.ResNPC>();

    #endregion

    #region 系统函数
    public override void InitWindow(bool open = true,  int state = 0)
    {
        InitCamera(open, true, -1, false);

        base.InitWindow(open, state);

        if (open)
        {
            // Reopening with the same state keeps the list already built.
            if (m_mapIndex != state)
            {
                m_mapIndex = state;
                InitWindowDetail(true);
            }
            else
            {
                m_mapIndex = state;
                InitWindowDetail(false);   
            }
        }
    }

    protected override void ClearMemory()
    {
        base.ClearMemory();

        if (m_npcScrollView != null)
        {
            m_npcScrollView.ClearAndDestoryFromMemory();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        SetUIElement();
    }

    void SetUIElement()
    {
        m_npcScrollViewRootNode = GetTrans("npc_scroll_view_root");
        m_npcScrollViewCS = new List<CScrollConstruct>();

        Transform tras = GetTrans("npcitem");
        // The row template is an object already in the window, and no fill callback is given here.
        // Rows are filled by the CScrollGet delegate in RefreshNpcScrollView.
        m_npcScrollViewCS.Add(new CScrollConstruct(tras.gameObject, m_npcItemScale, 1, null));
    }

    void InitNpcScrollView()
    {
        if (m_npcScrollView == null)
        {
            m_npcScrollView = new TortaDorScollView(m_npcScrollViewRootNode, m_npcScrollViewCS, ScrollViewDirection.SVD_Vertical, null, true);
            m_npcScrollView.m_hasShowd = false;
        }
    }

    void RefreshNpcScrollView()
    {
        // Cleared so NPCs from the previous map do not remain.
        m_npcs.Clear();

        foreach (var item in ResourceSys.Instance.GetTable<zenrelin.ResNPCList>())
        {
            zenrelin.ResNPC resNpc = item.Value as zenrelin.ResNPC;
            // The window state doubles as the scene type filter; each entry of the NPC table is
            // cast to ResNPC before the comparison.
            if (resNpc.scenetype == m_mapIndex)
            {
                m_npcs.Add(resNpc);
            }
        }

        List<CScrollGet> cs = new List<CScrollGet>();
        cs.Add(new CScrollGet(0, m_npcs.Count,
            delegate(Transform trans, int transIndex)
            {
                // transIndex indexes m_npcs directly, and each row is renamed "npc_" plus the
                // NPC's ID.
                zenrelin.ResNPC resNpc = m_npcs[transIndex];
                trans.name = "npc_" + resNpc.ID;

                Transform labelTrans = GetTrans(trans, "label");
                SetLabel(labelTrans, resNpc.name);
            }));

        m_npcScrollView.GetScrollView(cs, false);
        m_npcScrollView.ResetScrollView(true);
    }

    void InitWindowDetail(bool needRefreshNpc)
    {
        if (needRefreshNpc)
        {
            // The view must exist before RefreshNpcScrollView fills it.
            InitNpcScrollView();
            RefreshNpcScrollView();
        }
    }
    #endregion

    #region 点击处理
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        if (gb == null)
        {
            return;
        }

        string name = gb.name;
        if (name == "btn_close")
        {
            OnCloseClicked();
        }

        if (gb == null)
        {
            return;
        }

        int npcid;
        // For example, "npcitem12" gives 12. A name whose suffix is not a number fails TryParse,
        // and nothing is called.
        if (gb.name.Contains("npcitem") && int.TryParse(gb.name.Substring("npcitem".Length), out npcid))
        {
            OnNpcClicked(npcid);
        }
    }

    void OnCloseClicked()
    {
        InitWindow(false, 0);
    }

    void OnNpcClicked(int id)
    {
    }
    #endregion
}
