/*
 * Pops up a horizontal list of entries from CMoneyNotEnoughSys for the state the window was opened
 * with. The state also picks the header and content texts. The list always has at least three
 * slots; unused slots are filled with gray placeholders. The item prefab is loaded once in
 * CreateWindow and released in ClearMemory. Clicking a real entry calls GoAhead with that entry's
 * completion type and parameters, then closes the window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using zenrelin;

public class MoneyActivityNotEnoughWindow : WindowRoot
{
    /// <summary>
    /// Used as the prefab key for loading and removal, and as the suffix of item names that the
    /// click handler matches.
    /// </summary>
    private string itemPrefabName = "money_notenough_item";
    /// <summary>
    /// Passed to the TortaDorScollView constructor.
    /// </summary>
    private Vector2 scrollViewScale = new Vector2(192, 268);

    private TortaDorScollView m_ScrollView;
    private GameObject gb;

    /// <summary>
    /// Picks the header texts and is the key passed to GetShowList.
    /// </summary>
    private int m_state;

    private List<Currencyguide> itemList;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            m_state = state;
            InitWindowDetial();
        }
    }

    //当关闭窗口时 清理内存 抽象给子类来处理
    protected override void ClearMemory()
    {
        // Destroys the scroll view's items and releases the prefab instance loaded in
        // CreateWindow.
        base.ClearMemory();
        if (m_ScrollView != null)
        {
            m_ScrollView.ClearAndDestoryFromMemory();
        }
        gb = null;

        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, itemPrefabName);
    }

    protected override void CreateWindow()
    {

        base.CreateWindow();

        // Loaded once with RST_Never storage as the scroll view's item template; it must exist
        // before InitWindowDetial builds the view.
        gb = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, itemPrefabName, RessStorgeType.RST_Never);

    }

    private void InitWindowDetial()
    {
        // A state not listed here leaves both labels as they were.
        switch (m_state)
        {
            case 100000:
                {
                    SetLabel(GetTrans("head"), TextData.GetText(400212));
                    SetLabel(GetTrans(GetTrans("content"), "txt_num"), TextData.GetText(400213));
                }
                break;
            case 100030:
                {
                    SetLabel(GetTrans("head"), TextData.GetText(400214));
                    SetLabel(GetTrans(GetTrans("content"), "txt_num"), TextData.GetText(400215));
                }
                break;
            case 100010:
                {
                    SetLabel(GetTrans("head"), TextData.GetText(400216));
                    SetLabel(GetTrans(GetTrans("content"), "txt_num"), TextData.GetText(400217));
                }
                break;
            case 100190:
                {
                    SetLabel(GetTrans("head"), TextData.GetText(400775));
                    SetLabel(GetTrans(GetTrans("content"), "txt_num"), TextData.GetText(400776));
                }
                break;
            case 100195:
            {
                SetLabel(GetTrans("head"), TextData.GetText(400777));
                SetLabel(GetTrans(GetTrans("content"), "txt_num"), TextData.GetText(400778));
            }
                break;
            case 100120:
                {
                    SetLabel(GetTrans("head"), TextData.GetText(400218));
                    SetLabel(GetTrans(GetTrans("content"), "txt_num"), TextData.GetText(400219));
                }
                break;
            case 100180:
                {
                    SetLabel(GetTrans("head"), TextData.GetText(400622));
                    SetLabel(GetTrans(GetTrans("content"), "txt_num"), TextData.GetText(400623));
                }
                break;
        }

        // Created on first open and reused on later opens.
        if (m_ScrollView == null)
        {
            m_ScrollView = new TortaDorScollView(GetTrans("scroll_view_root"), gb, scrollViewScale, ScrollViewDirection.SVD_Horizontal, 1,0);
        }

        itemList = CMoneyNotEnoughSys.Instance.GetShowList(m_state);

        List<Transform> transList = null;
        // At least three slots. Example: one entry gives three slots, two of them placeholders.
        if (itemList.Count < 3)
        {
            transList = m_ScrollView.GetScrollView(3,false,0);
        }
        else
        {
            transList = m_ScrollView.GetScrollView(itemList.Count, false,0);
        }

        for (int i = 0; i < itemList.Count; i++)
        {
            Transform tran = transList[i];
            // The index in the name lets HandleWidgetClick map a click back to itemList.
            tran.name = i + "_" + itemPrefabName;
            Currencyguide cgEntry = itemList[i];
            // Only the first entry shows the mark.
            if (i == 0)
            {
                SetActive(GetTrans(tran, "mark"), true);
            }
            else
            {
                SetActive(GetTrans(tran, "mark"), false);
            }
            SetGray(tran,false,false);

            SetSprite(GetTrans(tran, "icon"), cgEntry.icon);
            SetLabel(GetTrans(GetTrans(tran, "bg3"), "label"), cgEntry.text);
        }

        // Placeholder slots are grayed, with the unknown icon and text 400220. Their index is at
        // least itemList.Count, so the click loop never matches them.
        for (int i = itemList.Count; i < transList.Count; i++)
        {
            Transform tran = transList[i];
            tran.name = i + "_" + itemPrefabName;
            SetGray(tran, true,false);

            SetSprite(GetTrans(tran, "icon"), "ico_head_unkown");
            SetLabel(GetTrans(GetTrans(tran, "bg3"), "label"), TextData.GetText(400220));
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if(!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        string name = gb.name;

        switch (name)
        {
            // A click on the backdrop closes the window; the arrow cases do nothing here.
            case "bg_blk":
                {
                    InitWindow(false);
                    break;
                }
            case "arrow":
                break;
            case "arrow2":
                break;
        }

        // A matching item name runs GoAhead with the entry's completeType and params, then closes
        // the window.
        for (int i = 0; i < itemList.Count; i++)
        {
            string btnStr = i + "_" + itemPrefabName;
            if (name.Equals(btnStr))
            {
                Currencyguide cgEntry = itemList[i];

                int type = cgEntry.completeType;

                int param_1 = cgEntry.param_1;
                int param_2 = cgEntry.param_2;

                GoAhead(type, param_1, param_2);

                InitWindow(false);
                break;
            }     
        }
    }
}
