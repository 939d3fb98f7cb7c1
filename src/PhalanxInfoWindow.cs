/*
 * Shows two vertical scroll lists side by side, each entry holding three stacked text labels taken
 * from PhalanxSys.GetPhalanxText, with group 1 on the left and group 2 on the right. CreateWindow
 * runs first and prepares one hidden item template that both lists share. InitWindow resets any
 * existing lists. On open it creates the lists lazily and then requests their entries, and the
 * per-entry callbacks fill in and lay out the labels. ClearMemory destroys both lists.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;

public class PhalanxInfoWindow : WindowRoot
{
    private TortaDorScollView m_scrollViewL = null;
    private List<CScrollConstruct> m_scrollViewCSL;
    private Transform m_scrollViewRootNodeL = null;

    private TortaDorScollView m_scrollViewR = null;
    private List<CScrollConstruct> m_scrollViewCSR;
    private Transform m_scrollViewRootNodeR = null;

    /// <summary>
    /// Item size handed to both templates: width 194 and height 0.
    /// </summary>
    private Vector2 m_scrollViewScale = new Vector2(194f, 0);

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1, false);
        base.InitWindow(open, state);

        // On the first open both views are still null and are created below, so only later opens
        // and every close reset existing content.
        if (m_scrollViewL != null)
        {
            m_scrollViewL.ResetScrollView(true);
        }
        if (m_scrollViewR != null)
        {
            m_scrollViewR.ResetScrollView(true);
        }
        if (open)
        {
            // InitScrollView has to run before InitWindowDetail, because RefreshScrollView calls
            // into both views without null checks.
            InitScrollView();
            InitWindowDetail();
        }
    }

    protected override void ClearMemory()
    {
        base.ClearMemory();

        if (m_scrollViewL != null)
        {
            m_scrollViewL.ClearAndDestoryFromMemory();
        }
        if (m_scrollViewR != null)
        {
            m_scrollViewR.ClearAndDestoryFromMemory();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetUIElement();
    }

    private void SetUIElement()
    {
        // The "state" node acts only as the entry template and is hidden so it never shows itself;
        // the left and right lists are built from the same GameObject.
        Transform scrollViewTrans = GetTrans("state");
        SetActive(scrollViewTrans, false);

        m_scrollViewRootNodeL = GetTrans("scroll_view_rootL");
        m_scrollViewCSL = new List<CScrollConstruct>();
        CScrollConstruct normal_cs = new CScrollConstruct(scrollViewTrans.gameObject, m_scrollViewScale, 1);
        m_scrollViewCSL.Add(normal_cs);


        m_scrollViewRootNodeR = GetTrans("scroll_view_rootR");
        m_scrollViewCSR = new List<CScrollConstruct>();
        CScrollConstruct normal_cs1 = new CScrollConstruct(scrollViewTrans.gameObject, m_scrollViewScale, 1);
        m_scrollViewCSR.Add(normal_cs1);
    }

    private void InitWindowDetail()
    {
        RefreshScrollView();
    }

    private void InitScrollView()
    {
        if (m_scrollViewL == null)
        {
            m_scrollViewL = new TortaDorScollView(m_scrollViewRootNodeL, m_scrollViewCSL, ScrollViewDirection.SVD_Vertical);
            m_scrollViewL.m_hasShowd = false;
        }
        if (m_scrollViewR == null)
        {
            m_scrollViewR = new TortaDorScollView(m_scrollViewRootNodeR, m_scrollViewCSR, ScrollViewDirection.SVD_Vertical);
            m_scrollViewR.m_hasShowd = false;
        }
    }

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
        // Clicking either the close button or the background closes the window.
        if (name == "closebtn" || name == "bg")
        {
            OnCloseBtnClicked();
        }
    }


    private void OnCloseBtnClicked()
    {
        InitWindow(false);
    }


    private void RefreshScrollView()
    {
        List<CScrollGet> csgl = new List<CScrollGet>();
        CScrollGet normal_csg = new CScrollGet(0, 3, RefreshLeft);
        csgl.Add(normal_csg);
        // The view calls RefreshLeft once for each entry it builds and passes that entry's index,
        // which is used directly as an index into GetPhalanxText's list.
        m_scrollViewL.GetScrollView(csgl);

        List<CScrollGet> csgl2 = new List<CScrollGet>();
        CScrollGet normal_csg2 = new CScrollGet(0, 3, RefreshRight);
        csgl2.Add(normal_csg2);
        m_scrollViewR.GetScrollView(csgl2);
    }


    private void RefreshLeft(Transform trans, int transIndex)
    {
        Transform label1 = GetTrans(trans, "label1");
        Transform label2 = GetTrans(trans, "label2");
        Transform label3 = GetTrans(trans, "label3");
        // The list is fetched again for every entry; its element at transIndex must exist and its
        // m_text must hold at least three strings.
        List<PhalanxSys.PhalanxText> list = PhalanxSys.Instance.GetPhalanxText(1);
        SetLabel(label1, list[transIndex].m_text[0]);
        SetLabel(label2, list[transIndex].m_text[1]);
        SetLabel(label3, list[transIndex].m_text[2]);

        // Labels are set before they are measured, so the rect reflects the new text. label2's y
        // becomes label1's bottom edge minus a 7-unit gap, e.g. center.y -10 and height 20 give a
        // bottom of -20, so y = -27.
        Rect r = TortaDorUITools.GetRect(label1);
        label2.localPosition = new Vector3(label2.localPosition.x, r.center.y - r.height * 0.5f - 7f);

        r = TortaDorUITools.GetRect(label2);
        // Same stacking for label3 under label2; the x coordinate is taken from label2.
        label3.localPosition = new Vector3(label2.localPosition.x, r.center.y - r.height * 0.5f - 7f);


    }

    private void RefreshRight(Transform trans, int transIndex)
    {
        Transform label1 = GetTrans(trans, "label1");
        Transform label2 = GetTrans(trans, "label2");
        Transform label3 = GetTrans(trans, "label3");
        // Identical to RefreshLeft, except that it reads text group 2.
        List<PhalanxSys.PhalanxText> list = PhalanxSys.Instance.GetPhalanxText(2);
        SetLabel(label1, list[transIndex].m_text[0]);
        SetLabel(label2, list[transIndex].m_text[1]);
        SetLabel(label3, list[transIndex].m_text[2]);

        Rect r = TortaDorUITools.GetRect(label1);
        label2.localPosition = new Vector3(label2.localPosition.x, r.center.y - r.height * 0.5f - 7f);

        r = TortaDorUITools.GetRect(label2);
        label3.localPosition = new Vector3(label2.localPosition.x, r.center.y - r.height * 0.5f - 7f);
      
    }
}
