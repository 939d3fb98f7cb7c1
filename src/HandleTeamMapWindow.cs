/*
 * Shows the team dungeon maps in a horizontal scrolling list and opens the troops window for the
 * map the player clicks. When the window opens, InitWindowDetail closes it again if the real-time
 * team dungeon is off. Otherwise it takes the map list from TeamSys and builds one scroll item per
 * map. Each item is named with its list index, and HandleWidgetClick later parses that index back
 * out of the clicked object's name. The same m_resList feeds both the item setup and the click
 * lookup, so it must stay the list the items were built from.
 */
using zenrelin;
using ProtoBuf;
using System.Collections.Generic;
using UnityEngine;

public class HandleTeamMapWindow : WindowRoot
{
    private List<TeamMap> m_resList;
    /// <summary>
    /// Created on the first refresh that has maps, then reused; ClearMemory destroys it.
    /// </summary>
    private TortaDorScollView m_mapScrollView;   // 标签栏的滑动列表
    private GameObject m_mapSVItem;
    private Vector2 m_mapSVItemScale = new Vector2(265, 399);
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail();
        }
    }
    /// <summary>
    /// 创建窗体
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        // The template item is hidden so only the scroll view's copies of it are visible.
        m_mapSVItem = GetTrans("map_item").gameObject;
        SetActive(m_mapSVItem, false);
    }
    protected override void ClearMemory()
    {
        if (m_mapScrollView != null)
        {
            m_mapScrollView.ClearAndDestoryFromMemory();
        }
        base.ClearMemory();
    }
    private void InitWindowDetail()
    {
        if (!RealTimeTeamFubenSys.Instance.RTTeamFubenOpen)
        {
            InitWindow(false);
            return;
        }
        // The same list is indexed by SetUpMapItem and OnMapItemClick, so click indices stay valid
        // only while it matches the built items.
        m_resList = TeamSys.Instance.TeamMapResList;
        RefreshMapScrollview();
    }


    private void RefreshMapScrollview()
    {
        if (m_resList.Count > 0)
        {
            if (m_mapScrollView == null)
            {
                m_mapScrollView = new TortaDorScollView(GetTrans("scroll_view_root"), m_mapSVItem, m_mapSVItemScale, ScrollViewDirection.SVD_Horizontal);
            }

            List<Transform> array_trans = m_mapScrollView.GetScrollView(m_resList.Count);
            int cnt = array_trans.Count;
            for (int i = 0; i < cnt; ++i)
            {
                this.SetUpMapItem(array_trans[i], i);
            }

            // With one or two items the camera is moved to their midpoint, so a short list sits
            // centred; for items at x 0 and 265 the camera goes to x 132.5.
            if (cnt <= 2)
            {
                // set the position
                float centerpos_x = (array_trans[cnt - 1].localPosition.x + array_trans[0].localPosition.x) * 0.5f;
                if (m_mapScrollView.getDraggableCamera() != null)
                {
                    m_mapScrollView.getDraggableCamera().transform.localPosition = new Vector3(centerpos_x, m_mapScrollView.getDraggableCamera().transform.localPosition.y, 0);
                }
            }
        }
        else
        {
            // An empty map list clears any items left from an earlier refresh rather than building
            // zero items.
            if (m_mapScrollView != null)
            {
                m_mapScrollView.Clear();
            }
        }
    }

    private void SetUpMapItem(Transform trans, int index)
    {
        TeamMap map_res = m_resList[index];
        // This name is the only link from a clicked item back to its map; OnMapItemClick parses
        // the trailing index.
        trans.name = "map_item_" + index;

        SetTexture(GetTrans(trans, "map_icon"), "/price/" + map_res.textureName);
        SetLabel(GetTrans(trans, "map_name"), map_res.name);

        Transform reward_root = GetTrans(trans, "drop_list");
        // Only min(slot count, drop count) slots are filled, and any extra slots keep whatever
        // they showed before.
        for (int i = 0, cnt = Mathf.Min(reward_root.childCount, map_res.dropShow.Count); i < cnt; i++)
        {
            Transform child = reward_root.GetChild(i);
            SetRewardItem(child, map_res.dropShow[i]);
        }

        Transform condition_trans = GetTrans(trans, "open_condition");
        Transform time_trans = GetTrans(trans, "left_time");
        Transform level_trans = GetTrans(trans, "recommend_lv");
        // Below the map's needed level the item shows the open condition; otherwise it shows the
        // remaining time. The recommended-level label is hidden in both cases.
        if (CAccMgr.Instance.Level < map_res.needLv)
        {
            SetActive(condition_trans, true);
            SetLabel(condition_trans, TextData.GetText(2000012, map_res.needLv.ToString()));

            SetActive(time_trans, false);
            SetActive(level_trans, false);
        }
        else
        {
            SetActive(condition_trans, false);
            SetActive(time_trans, true);
            SetLabel(time_trans, TortaDorString.LinkString(TextData.GetText(2000969), RealTimeTeamFubenSys.Instance.GetTeamMapLeftTime(map_res.ID)));

            SetActive(level_trans, false);
        }
    }

    string GetChapterStr(int chapter)
    {
        string str;
        // Chapters up to 10 map straight to text 1124 + chapter. Above 10 the string is built from
        // parts: 23 gives texts 1126, 1134 and 1127 joined, while 15 gives texts 1134 and 1129,
        // since a tens digit of 1 is left out.
        if (chapter <= 10)
        {
            str = TextData.GetText(1124 + chapter);
        }
        else
        {
            int unitsDigit = chapter % 10;
            int tensDigit = (int)(chapter * 0.1f);
          
            if (tensDigit > 1)
            {
                str = TortaDorString.LinkString(TextData.GetText(1124 + tensDigit), TextData.GetText(1134), TextData.GetText(1124 + unitsDigit));
            }
            else
            {
                str = TortaDorString.LinkString(TextData.GetText(1134), TextData.GetText(1124 + unitsDigit));
            }
        }

        return str;
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!this.CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);

        string name = gb.name;
        if (name == "btn_close" || name == "bg_blk")
        {
            InitWindow(false);
        }       
        else if (gb.name.Contains("map_item"))
        {
            OnMapItemClick(gb.name);
        }
    }

    private void OnMapItemClick(string name)
    {
        // A name such as "map_item_3" splits into "map", "item" and "3", so the index is part [2];
        // names that do not parse are ignored.
        string[] tp_name = name.Split('_');
        int index;
        if (tp_name.Length < 3 || !int.TryParse(tp_name[2], out index))
        {
            return;
        }

        // An index past the list means the list changed since the items were built, so the window
        // reloads it instead of selecting.
        if (index >= m_resList.Count)
        {
            InitWindowDetail();
            return;
        }
        TeamMap map_res = m_resList[index];
        if (CAccMgr.Instance.Level < map_res.needLv)
        {
            WindowRoot.ShowTips(2001015);
            return;
        }

        // The selected map ID is stored on TeamSys before the troops window opens, so that window
        // can read it.
        TeamSys.Instance.m_curSelectMapID = map_res.ID;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.troops_ui_window,
                true, 3, "");
    }
}
