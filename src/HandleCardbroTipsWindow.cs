/*
 * Tips popup with one vertical scroll cell whose text and titles depend on the state it opens
 * with. State 0 lists the relations of the card stored in UITempDataPool under ETD_CardSelect,
 * state 1 sets only the title and button labels, state 2 shows the constellation text, and any
 * other value closes the popup. The scroll view is built on first use from a template loaded in
 * CreateWindow and torn down in ClearMemory. The checkout button either opens the relation window
 * or closes this popup, depending on the stored state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 情义界面
/// </summary>
public class HandleCardbroTipsWindow : WindowRoot
{
    /// <summary>
    /// Values match the int state passed to InitWindow and kept in m_state.
    /// </summary>
    public enum HandleCardBroTipsWindowType
    {
        HCTWT_Relation = 0,
        HCTWT_Knowledge = 1,
        HCTWT_ConstellationInfo = 2,
    }

	TortaDorScollView m_scrollView;
    GameObject m_scrollViewItem;

    int m_state;
    string m_scrollViewItemName = "cardBroLabelItem";
    Vector2 m_scrollViewScale = new Vector2(400, 320);

	public override void InitWindow (bool open = true, int state = 0)
	{
		InitCamera(open, false);
        base.InitWindow(open, state);
		if (open)
		{
            InitWindowDetail(state);
		}
	}

	protected override void ClearMemory()
	{
        base.ClearMemory();

		if (m_scrollView != null)
		{
			m_scrollView.ClearAndDestoryFromMemory();
		}
        m_scrollViewItem = null;
        // Releases the template under the same name that CreateWindow loaded.
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_scrollViewItemName);
	}
	protected override void CreateWindow()
	{
        base.CreateWindow();
        m_scrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_scrollViewItemName) as GameObject;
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
        string widgetName = gb.name;
        switch (widgetName)
        {
            // 关闭按钮
            case "closebtn":
                InitWindow(false, 0);
                break;
            // In the relation state, checkout opens the relation window in relation mode; in any
            // other state it closes this popup.
            case "checkout":
                if (m_state == (int)HandleCardBroTipsWindowType.HCTWT_Relation)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fujiang_bro_ui_window, true, (int)HandleCardBroTipsWindowType.HCTWT_Relation);
                }
                else
                {
                    InitWindow(false);
                }
                break;
            default:
                break;
        }
    }

    void InitWindowDetail(int state)
    {

        m_state = state;
        if (state == (int)HandleCardBroTipsWindowType.HCTWT_Relation)
        {
            // Without a selected card, the relation state closes the window instead of showing
            // anything.
            object obj = UITempDataPool.GetData(EnumUITempData.ETD_CardSelect);
            if (obj == null)
            {
                InitWindow(false);
            }
            else
            {
                CCardSys.CCard card = (CCardSys.CCard)obj;
                // The card's relation ids come from its CardState config entry, looked up by card
                // id.
                zenrelin.CardState cardstate = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResCardStateList>(card.m_id) as zenrelin.CardState;

                if (m_scrollView == null)
                {
                    // Built once with a single cell. Later opens reuse it, and the first transform
                    // from GetScrollView(1) receives the text.
                    m_scrollView = new TortaDorScollView(GetTrans("scrollViewRoot"), m_scrollViewItem, m_scrollViewScale,
                        ScrollViewDirection.SVD_Vertical, 1);
                    m_scrollView.m_hasShowd = false;
                }

                List<Transform> list = m_scrollView.GetScrollView(1);
                SetLabel(list[0], getCardRelation(cardstate.cardrelation));
                SetLabel(GetTrans(GetTrans("title"), "label"), TextData.GetText(3160));
                SetLabel(GetTrans(GetTrans("checkout"), "label"), TextData.GetText(400000));
            }
        }
        else if (state == (int)HandleCardBroTipsWindowType.HCTWT_Knowledge)
        {
            if (m_scrollView == null)
            {
                m_scrollView = new TortaDorScollView(GetTrans("scrollViewRoot"), m_scrollViewItem, m_scrollViewScale,
                    ScrollViewDirection.SVD_Vertical, 1);
                m_scrollView.m_hasShowd = false;
            }

            List<Transform> list = m_scrollView.GetScrollView(1);
            SetLabel(GetTrans(GetTrans("title"), "label"), TextData.GetText(400001));
            SetLabel(GetTrans(GetTrans("checkout"), "label"), TextData.GetText(400002));
        }
        else if (state == (int)HandleCardBroTipsWindowType.HCTWT_ConstellationInfo)
        {
            if (m_scrollView == null)
            {
                m_scrollView = new TortaDorScollView(GetTrans("scrollViewRoot"), m_scrollViewItem, m_scrollViewScale,
                    ScrollViewDirection.SVD_Vertical, 1);
                m_scrollView.m_hasShowd = false;
            }

            List<Transform> list = m_scrollView.GetScrollView(1);
            SetLabel(list[0], ConstellationSys.Instance.getConstellationStr());
            SetLabel(GetTrans(GetTrans("title"), "label"), TextData.GetText(400003));
            SetLabel(GetTrans(GetTrans("checkout"), "label"), TextData.GetText(400002));
        }
        else
        {
            InitWindow(false);
        }

        if (m_scrollView != null)
        {
            // After every open, the scroll view's drag camera is moved to a local y of 20.
            m_scrollView.getDraggableCamera().transform.localPosition = new Vector3(0.0f, 20.0f, 0);
        }
    }

    private String getCardRelation(List<int> cardRelationIdList)
    {
        // Starts with a line break, then appends one block per relation id in list order; an empty
        // list returns only that line break.
        string relationString = "\n";
        for (int i = 0; i < cardRelationIdList.Count; i++)
        {
            CCardSys.CCardRelationshipItem relationInfo = GameRoot.GetGameSystem<CCardSys>().getRelationInfo(cardRelationIdList[i]);
            string relationInfo2 = GameRoot.GetGameSystem<CCardSys>().getRelationAddInfoByLevel(cardRelationIdList[i], relationInfo.m_starLevel);

            // An active relation gets one color tag on its name line and another on its card
            // names; an inactive one gets a single tag for both. Each block ends with three line
            // breaks, so two relations give two blocks separated by blank lines.
            if ( 1 == relationInfo.m_curStarLevelIsActived )
            {
                relationString = relationString + "[0eef48]" + "【" + relationInfo.m_name + "】" + relationInfo2 + "\n\n" +
                   "[f82b2b]" + GameRoot.GetGameSystem<CCardSys>().getRelationCardNameString(cardRelationIdList[i]) + "\n\n" + "\n";
            }
            else
            {
                relationString = relationString + "[88999e]" + "【" + relationInfo.m_name + "】 " + relationInfo2 + "\n\n" +
                    GameRoot.GetGameSystem<CCardSys>().getRelationCardNameString(cardRelationIdList[i]) + "\n\n" + "\n";
            }
        }
        return relationString;
    }
}
