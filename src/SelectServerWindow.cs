/*
 * Lets the player pick a game server from a paged list. One vertical scroll view holds the page
 * tabs. Its first entry is a special tab, and the rest give page ranges in reverse order. A second
 * scroll view lists the servers of the chosen page. Choosing a page goes through
 * InitServerListPage. It uses servers CNetSys already holds, or requests the page and refreshes
 * when the reply arrives. Clicks are routed by GameObject name, and selections and closing are
 * posted as EventSys events.
 */
using lorlano;
using System;
using System.Collections.Generic;
using UnityEngine;


public class SelectServerWindow : WindowRoot
{
    public TortaDorScollView m_serverListScrollView;

    public Transform m_transServerListScrollView;
    private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();
    public GameObject m_serverListScrollItem;
    private Vector2 m_serverListScrollScale = new Vector2(310f, 69f);
    private int m_serverListItemCount;

    private bool m_isFirstOpen = true;

    private Transform m_head;
    private Transform m_tabItemTrans;
    private TortaDorLimitScrollView m_tabScroll;

    private Vector2 m_tabItemGab= new Vector2(181f, 61f);
    /// <summary>
    /// Page whose tab is lit. DoRefreshServerScrAndTab sets it from m_pageID and SetDataToTabItem
    /// compares each tab's page number against it. It starts at -1, so no tab is lit before a page
    /// is shown.
    /// </summary>
    private int m_baseIndex = -1;

    List<SCDirServer> m_servers = new List<SCDirServer>();

    private int lastServerIndex;
    private int m_pageID = 1;
    /// <summary>
    /// When true, the next InitSeverTabScr passes true to InitItemCount. It is cleared after that
    /// call and set again each time the window closes.
    /// </summary>
    private bool m_needReCamForTab = true;

    private int m_totalZoneCount;

    private int m_pageCount;
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true);
        base.InitWindow(open, state);
        if (open)
        {
            if (m_serverListScrollView != null)
                m_serverListScrollView.SetDepth();
        }
        else
        {
            m_needReCamForTab = true;
        }
    }

    protected override void ClearMemory()
    {
        base.ClearMemory();
        if (m_serverListScrollView != null)
        {
            m_serverListScrollView.ClearAndDestoryFromMemory();
        }
        m_serverListScrollItem = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_CommonUItem, "ServerListItem");
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        m_head = GetTrans("head");
        m_transServerListScrollView = GetTrans("rankItemScrollView");
        m_serverListScrollItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_CommonUItem, "ServerListItem", RessStorgeType.RST_Never);
        CScrollConstruct csc = new CScrollConstruct(m_serverListScrollItem, m_serverListScrollScale, 2);
        m_cscList.Clear();
        m_cscList.Add(csc);
        m_tabItemTrans = GetTrans("listItem");
        // The tab item only serves as the template and name prefix for the tab scroll view, so the
        // original is hidden.
        SetActive(m_tabItemTrans, false);
    }

    protected override void HandleWidgetClick(GameObject go)
    {

        if (!CheckBtnCanClick(go, false))
        {
            return;
        }
        base.HandleWidgetClick(go);

        // Tab entries are named with the template's name plus a number. They are matched by prefix
        // before the switch so they never reach OnServerClicked.
        if (go.name.Contains(m_tabItemTrans.name))
        {
            HandleGroupBtnClick(go.name);
            return;
        }
        switch (go.name)
        {
            case "back_btn":
            case "head":
                {
                    OnCloseClicked();
                    break;
                }
            default:
                {
                    // Every other name is treated as a server item, so OnServerClicked expects
                    // svrItemLast or a name with the server id after an underscore.
                    OnServerClicked(go.name);
                    break;
                }
        }
    }

    /// <summary>
    /// 处理分组按钮点击 点击按钮_数字(几组)
    /// </summary>
    /// <param name="name"></param>
    void HandleGroupBtnClick(string name)
    {
        // Strips the template's name and parses the rest as a page. If the template is named
        // listItem, listItem3 gives page 3 and listItem0 gives page 0. A suffix that is not a
        // number is ignored.
        int prefixLength = m_tabItemTrans.name.Length;
        string index_str = name.Substring(prefixLength, name.Length - prefixLength);
        int index = -1;
        if (int.TryParse(index_str, out index))
        {
            InitServerListPage(index);
        }
    }

    void OnCloseClicked()
    {
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.OnCloseSelectServerWindow, null);
    }

    void OnServerClicked(string goName)
    {
        if (goName == "svrItemLast")
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.OnSelectServer, -1, m_pageID);
            return;
        }

        // Takes the text after the first underscore as the server id, e.g. ServerListItem_105
        // gives 105.
        int sevid = int.Parse(goName.Split(new char[] { '_' })[1]);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.OnSelectServer, sevid, m_pageID);

        // Turns off the spring on the list's draggable camera once a server is chosen.
        SpringPosition sp = GetTrans(GetTrans("rankItemScrollView"), "DraggableCamera").GetComponent<SpringPosition>();
        if (sp != null)
        {
            sp.enabled = false;
        }
    }

    public void InitLastServer(SCDirServer server)
    {
        InitSvrItem(m_head, server);
        SetActive(GetTrans(m_head, "ico_attack"), server.hasRole);
    }



    void RefreshDetailServerScr()
    {
        if (m_serverListScrollView == null)
        {
            m_serverListScrollView = new TortaDorScollView(m_transServerListScrollView, m_cscList, ScrollViewDirection.SVD_Vertical);
        }
        m_serverListItemCount = m_servers.Count;
        // Asks for one transform per server. Each is renamed so a click can recover its server id.
        List<Transform> objs = m_serverListScrollView.GetScrollView(m_serverListItemCount, true);


        for (int i = 0; i < m_serverListItemCount; i++)
        {
            Transform trans = objs[i];
            trans.name = "ServerListItem_" + m_servers[i].sid;

            InitSvrItem(trans, m_servers[i]);
            SetActive(GetTrans(trans, "ico_attack"), m_servers[i].hasRole);
        }

        if (m_servers.Count < 1)
        {
            m_serverListScrollView.SetCanDrag(false);
        }
    }

    void InitSeverTabScr()
    {
        m_totalZoneCount = CNetSys.Instance.GetTotalNumOfServer();
        if (NullUtil.IsNull(m_tabScroll))
        {
            m_tabScroll = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(GetTrans("tabScrRoot").gameObject);
            m_tabScroll.Init(GetTrans("tabScrRoot"), m_tabItemTrans.gameObject, null, null, null, m_tabItemGab, new Vector2(1f, 9f), LimitScrollViewDirection.SVD_Vertical, false, null, 0f);
            m_tabScroll.SetInitItemCall(SetDataToTabItem);
        }

        // Tab count is the number of pages plus one for the special tab, and a partial last page
        // adds a page. With 25 servers and 10 per page, 25 % 10 is 5, so 25 / 10 + 2 gives 4 tabs.
        // With 20 servers, 20 / 10 + 1 gives 3 tabs.
        if (m_totalZoneCount % CNetSys.Instance.m_serverPageCount == 0)
        {
            m_pageCount = m_totalZoneCount / CNetSys.Instance.m_serverPageCount + 1;
        }
        else
        {
            m_pageCount = m_totalZoneCount / CNetSys.Instance.m_serverPageCount + 2;
        }

        m_tabScroll.InitItemCount(m_pageCount, m_needReCamForTab);

        m_tabScroll.FocusIndex = m_pageCount - m_baseIndex - 1;

        if (m_needReCamForTab)
        {
            m_needReCamForTab = false;
        }
        if (m_pageCount < 7)
        {
            m_tabScroll.SetCanDrag(false);
        }
    }

    void SetDataToTabItem(Transform trans, int index)
    {
        if (index == 0)
        {
            trans.name = m_tabItemTrans.name + 0;
            SetLabel(GetTrans(trans, "note"), TextData.GetText(2000250));
            if (index == m_baseIndex)
            {
                SetActive(GetTrans(trans, "light"), true);
            }
            else
            {
                SetActive(GetTrans(trans, "light"), false);
            }
        }
        else
        {
            // Entries after 0 are pages in reverse order, so with 4 tabs index 1 is page 3 and
            // index 3 is page 1. The label shows the page's server range, clamped to the total:
            // with 10 per page and 25 servers, page 3 spans 20 to 30, clamped to 25, and reads 21
            // to 25.
            int tab_index = m_pageCount - index;
            trans.name = m_tabItemTrans.name + tab_index;
            int tab_item_show_start_index = (tab_index - 1) * CNetSys.Instance.m_serverPageCount;
            int tab_item_show_end_index = tab_item_show_start_index + CNetSys.Instance.m_serverPageCount;

            if (m_totalZoneCount < tab_item_show_end_index)
            {
                tab_item_show_end_index = m_totalZoneCount;
            }

            string tab_item_str = TextData.GetText(171238, (tab_item_show_start_index + 1).ToString(), tab_item_show_end_index.ToString());
            SetLabel(GetTrans(trans, "note"), tab_item_str);
            if (tab_index == m_baseIndex)
            {
                SetActive(GetTrans(trans, "light"), true);
            }
            else
            {
                SetActive(GetTrans(trans, "light"), false);
            }
        }
    }

    void Update()
    {
        if (m_serverListScrollView != null)
        {
            m_serverListScrollView.UpdateProgressBar();
        }
    }

    public void InitServerListPage(int page)
    {
        m_pageID = page;

        int totalZone = CNetSys.Instance.GetTotalNumOfServer();
        // Upper bound for clamping. Unlike the tab count, this adds one even when servers divide
        // evenly, so with 20 servers and 10 per page, page 3 is kept.
        int pageCount = totalZone / CNetSys.Instance.m_serverPageCount + 1;

        if (m_pageID > pageCount)
        {
            m_pageID = pageCount;
        }

        m_servers = CNetSys.Instance.GetShowServers(m_pageID);
        // Servers already held for the page are shown at once. Page 0 is also shown at once
        // whenever any server exists, even if its list is empty.
        if (m_servers != null && (m_servers.Count > 0 || (m_pageID == 0 && totalZone > 0)))
        {
            DoRefreshServerScrAndTab();
            return;
        }

        // Otherwise the page is requested by its first server number, e.g. page 3 with 10 per page
        // starts at 21. The callback refreshes the view if the fetched list is not null.
        int serverIndex = (m_pageID - 1) * CNetSys.Instance.m_serverPageCount + 1;

        CNetSys.Instance.DoServersPageReq(serverIndex, 2, delegate
        {

            m_servers = CNetSys.Instance.GetShowServers(m_pageID);
            if (m_servers != null)
            {
                DoRefreshServerScrAndTab();
            }
        });
    }

    void DoRefreshServerScrAndTab()
    {
        m_servers.Sort(delegate (SCDirServer x, SCDirServer y)
        {
            return -(x.sid - y.sid);
        });
        // Set before the tabs are built so SetDataToTabItem lights the chosen page's tab.
        m_baseIndex = m_pageID;
        InitSeverTabScr();
        RefreshDetailServerScr();
    }
}
