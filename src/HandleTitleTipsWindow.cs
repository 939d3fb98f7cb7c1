/*
 * Shows title tips: the equipped title, or an empty title slot carrying the expired flag, the
 * total title score, and a vertically scrolling attribute list. CreateWindow caches the title and
 * score transforms and two row prototypes from the hidden item_root. Each open rebuilds the list
 * contents. GetCSList folds the equipped-title buffs' flat values into the title attributes and
 * lays the positive ones out two per row. The remaining buff attributes go into a single extra
 * row. The scroll view is created once, reused, and destroyed in ClearMemory.
 */
using UnityEngine;
using System.Collections.Generic;

public class HandleTitleTipsWindow : WindowRoot
{
    private TortaDorScollView m_totalAttrScrollView;
    private Transform m_attrPrefabTrans;
    private Transform m_attr1PrefabTrans;
    private Transform m_titleRootTrans;
    private Transform m_scoreTrans;

    bool m_open = false;
    public override void InitWindow(bool open = true,int state = 0)
    {
        InitCamera(open, true, false, false, -1);
        base.InitWindow(open,state);
        m_open = open;
        if (open)
            InitWindowDetail();
    }

    protected override void ClearMemory()
    {
        base.ClearMemory();
        // The null check covers a window whose list was never built.
        if (m_totalAttrScrollView != null)
            m_totalAttrScrollView.ClearAndDestoryFromMemory();
    }

    protected override void PlayCloseAnimEnd()
    {
        base.PlayCloseAnimEnd();
    }

    protected override void PlayOpenAnimEnd()
    {
        base.PlayOpenAnimEnd();
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_titleRootTrans = GetTrans("title_root");
        m_scoreTrans = GetTrans("txt_score");
        var tempObj = GetTrans("item_root");
        // item_root is hidden, so its children serve only as prototypes for scroll rows.
        SetActive(tempObj, false);
        m_attrPrefabTrans = GetTrans(tempObj, "attrContentItem");
        m_attr1PrefabTrans = GetTrans(tempObj, "attrContentItem1");
    }

    private void InitWindowDetail()
    {
        CPlayerTitleSys.CTitleData titleData = CPlayerTitleSys.Instance.GetCurEquipTitle();
        if (titleData != null)
        {
            CPlayerTitleSys.SetTitle(m_titleRootTrans, titleData.m_resData, 153f, false, true);
        }
        else
        {
            // With no equipped title, the system's expired flag is passed in place of false.
            CPlayerTitleSys.SetTitle(m_titleRootTrans, null, 153f, CPlayerTitleSys.Instance.m_isOutTime, true);
        }
        AttrData attrData = CPlayerTitleSys.Instance.GetAllTitleAttr();
        SetLabel(m_scoreTrans, attrData.m_score);

        InitMainAtrrScrollView();
    }

    private void InitMainAtrrScrollView()
    {
        List<CScrollConstruct> scrollViewList = new List<CScrollConstruct>();
        CScrollConstruct cc = new CScrollConstruct(m_attrPrefabTrans.gameObject, new Vector2(311, 0));
        CScrollConstruct cc1 = new CScrollConstruct(m_attr1PrefabTrans.gameObject, new Vector2(311, 32));//buff属性
        scrollViewList.Add(cc);
        scrollViewList.Add(cc1);
        // Built only on the first open; later opens reuse it, so m_hasShowd is set to false only
        // once.
        if (m_totalAttrScrollView == null)
        {
            m_totalAttrScrollView = new TortaDorScollView(GetTrans("scroll_view_root"), scrollViewList, ScrollViewDirection.SVD_Vertical);
            m_totalAttrScrollView.m_hasShowd = false;
        }
        m_totalAttrScrollView.m_noClickWhileDrag = false;

        List<CScrollGet> cs_ = GetCSList();
        // The list is rebuilt on every open, because attribute values may have changed since the
        // last one.
        m_totalAttrScrollView.GetScrollView(cs_);

        m_totalAttrScrollView.ResetScrollView(true);
    }

    private List<CScrollGet> GetCSList()
    {
        List<CScrollGet> csl_ = new List<CScrollGet>();

        //基础属性
        AttrData atttData = CPlayerTitleSys.Instance.GetAllTitleAttr();
        CBuffAttrCalculate.CBuffAttrTable table = CBuffAttrCalculate.GetBuffAttrTable(CPlayerTitleSys.Instance.GetCurEquipTitleBufList());
        // Buff flat values are cast to int, dropping any fraction, and added into the base
        // attributes.
        atttData.m_maxHP += (int)table.m_maxHP;
        atttData.m_attack += (int)table.m_attack;
        atttData.m_defense += (int)table.m_defense;
        atttData.m_magicDefense += (int)table.m_magicDefense;
        atttData.m_dodge += (int)table.m_dodge;
        atttData.m_crit += (int)table.m_crit;
        atttData.m_hit += (int)table.m_hit;

        // Zeroing the merged fields keeps GetBuffAttributeShowStr from listing them again, so each
        // value appears once.
        table.m_maxHP = 0;
        table.m_attack = 0;
        table.m_defense = 0;
        table.m_magicDefense = 0;
        table.m_dodge = 0;
        table.m_crit = 0;
        table.m_hit = 0;

        List<string> attrList = new List<string>();
        // Only positive values get a line, each value prefixed with the same markup tag; zero or
        // negative values are skipped.
        if (atttData.m_maxHP > 0)
        {
            attrList.Add(TextData.GetText(188014, new string[] { "[05d300]" + atttData.m_maxHP.ToString() }));
        }
        if (atttData.m_attack > 0)
        {
            attrList.Add(TextData.GetText(188012, new string[] { "[05d300]" + atttData.m_attack.ToString() }));
        }
        if (atttData.m_defense > 0)
        {
            attrList.Add(TextData.GetText(188015, new string[] { "[05d300]" + atttData.m_defense.ToString() }));
        }
        if (atttData.m_magicDefense > 0)
        {
            attrList.Add(TextData.GetText(188016, new string[] { "[05d300]" + atttData.m_magicDefense.ToString() }));
        }
        if (atttData.m_dodge > 0)
        {
            attrList.Add(TextData.GetText(188017, new string[] { "[05d300]" + atttData.m_dodge.ToString() }));
        }
        if (atttData.m_crit > 0)
        {
            attrList.Add(TextData.GetText(188013, new string[] { "[05d300]" + atttData.m_crit.ToString() }));
        }
        if (atttData.m_hit > 0)
        {
            attrList.Add(TextData.GetText(188018, new string[] { "[05d300]" + atttData.m_hit.ToString() }));
        }


        // Rows needed is count/2 rounded up; 5 lines give 2, then 3 because 5 > 4.
        int totalCount = attrList.Count/2;
        if (attrList.Count > totalCount * 2)
            totalCount += 1;
        csl_.Add(new CScrollGet(1, totalCount, delegate(Transform trans, int transIndex)
        {
            string leftStr = "";
            string rightStr = "";
            if (attrList.Count>2*transIndex)
                leftStr = attrList[2*transIndex];
            if (attrList.Count > 2 * transIndex+1)
                rightStr = attrList[2 * transIndex + 1];
            BaseAttrItemShow(trans, leftStr, rightStr);
        }));

        // This single buff row is always added, even when the table has nothing left to show.
        csl_.Add(new CScrollGet(0, 1, delegate(Transform trans, int transIndex)
        {
            BuffAttrItemShow(trans, TortaDorUITools.GetBuffAttributeShowStr(table,true));
        }));

        return csl_;
    }

    private void BaseAttrItemShow(Transform trans, string left, string right)
    {        
        SetLabel(GetTrans(trans, "attr_left"), left);
        SetLabel(GetTrans(trans, "attr_right"), right);
    }

    private void BuffAttrItemShow(Transform trans, string bufAttr)
    {
        SetLabel(trans, bufAttr);
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) return;

        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }
        string buttonName = gb.name;

        // Only the button's own name is checked here, unlike windows that match on the parent
        // name.
        if (buttonName == "closebtn")
        {
            InitWindow(false);
        }
    }
}
