/*
 * Loads server notices from a JSON file on the notice server into a static list shared by every
 * instance. It keeps notices whose time window covers the current time, drops repeated titles and
 * sorts by rank, highest first. The window shows one left entry per notice and the selected
 * notice's text in a right scroll view. GeneralNoticeData loads only once until RefreshNoticeData
 * clears its flag, and it calls back only when at least one notice is kept. A reply of -1, an
 * empty result or a parse failure sets LoginWindow.m_openedNotice instead.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System;

class serverNoticeWindow : WindowRoot
{
    private class ANotice
    {
        public int id = 0;
        public string title = "";
        public int timeBegin = 0;
        public int timeEnd = 0;
        public string context = "";
        public int rank = 0;  //权重  
        /// <summary>
        /// SetBtnAngle shows flag1 for 1, flag2 for 2, and neither flag for any other value.
        /// </summary>
        public int status = 0; //0净 1红 2白
    }

    TortaDorScollView m_rightScroll;
    GameObject m_rightItem;
    private Vector2 m_rightItemScale = new Vector2(0, 5f);
    private const string m_rightItemName = "scrollItem_right";

    TortaDorScollView m_leftScroll;
    GameObject m_leftItem;
    private Vector2 m_leftItemScale = new Vector2(214f, 80f);
    private const string m_leftItemName = "scrollItem_left";

    private UIDraggableCamera m_rightCamera;
    private Vector3 m_rightCameraStartPos;
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }

    protected override void ClearMemory()
    {
        base.ClearMemory();
        if (m_leftScroll != null)
            m_leftScroll.ClearAndDestoryFromMemory();
        if (m_rightScroll != null)
            m_rightScroll.ClearAndDestoryFromMemory();
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        InitScrConstruct();
    }

    protected void Update()
    {
        base.Update();

        if (m_rightScroll != null)
        {
            m_rightScroll.UpdateProgressBar();
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        if (gb == null) return;
        string name = gb.name;
        // Left entries are named <index>_scrollItem_left, so any name containing the suffix falls
        // into one case. Names not listed in the switch are ignored.
        if (name.Contains(m_leftItemName))
        {
            name = m_leftItemName;
        }
        switch (name)
        {
            case "btn_sure":
            case "closebtn":
            case "bg":
                InitWindow(false);
                return;
            case m_leftItemName:
                break;
            default:
                return;
        }
        // Clears the highlight on the entry named from the old cur_id. The new index is the text
        // before the first underscore, e.g. 2_scrollItem_left gives 2.
        Transform bfBtn = GetTrans(cur_id + "_" + m_leftItemName);
        SetActive(GetTrans(bfBtn, "bg_selected"), false);
        int id = int.Parse(gb.name.Split(new char[] { '_' })[0]);
        cur_id = id;
        SetActive(GetTrans(gb.transform, "bg_selected"), true);
        RefreshRightScroll();
    }


    /// <summary>
    /// Index into m_noticeList of the notice shown on the right; it is reset to 0 each time the
    /// window opens.
    /// </summary>
    private int cur_id = 0;

    #region 窗口总控
    void InitWindowDetail()
    {
        cur_id = 0;
        RefreshBtnScroll();
        // RefreshRightScroll reads m_noticeList[cur_id], so the list needs at least one notice
        // when the window opens.
        RefreshRightScroll();
    }
    #endregion
    #region 左侧滚动按钮
    void RefreshBtnScroll()
    {
        if (m_leftScroll == null)
        {
            List<CScrollConstruct> tList = new List<CScrollConstruct>();
            CScrollConstruct csc = new CScrollConstruct(m_leftItem, m_leftItemScale, 1, SetLeftBtnData);

            tList.Clear();
            tList.Add(csc);
            m_leftScroll = new TortaDorScollView(GetTrans("left_scrollview"), tList, ScrollViewDirection.SVD_Vertical, null, false);
            m_leftScroll.m_hasShowd = false;
        }
        m_leftScroll.GetScrollView(m_noticeList.Count, true);
    }

    void SetLeftBtnData(Transform trans, int key_index, int index)
    {
        // The name carries the list index that HandleWidgetClick parses back, and it is also how
        // the old selection is found.
        trans.gameObject.name = index + "_" + m_leftItemName;

        SetActive(GetTrans(trans, "title"), false);
        SetActive(GetTrans(trans, "title2"), true);
        SetLabel(GetTrans(trans, "title2"), m_noticeList[index].title);
        SetBtnAngle(trans, m_noticeList[index].status);

        if (index == cur_id)
        {
            SetActive(GetTrans(trans, "bg_selected"), true);
        }
        else
        {
            SetActive(GetTrans(trans, "bg_selected"), false);
        }
    }

    void SetBtnAngle(Transform trans, int state)
    {
        switch (state)
        {
            case 1:
                SetActive(GetTrans(trans, "flag1"), true);
                SetActive(GetTrans(trans, "flag2"), false);
                break;
            case 2:
                SetActive(GetTrans(trans, "flag1"), false);
                SetActive(GetTrans(trans, "flag2"), true);
                break;
            default:
                SetActive(GetTrans(trans, "flag1"), false);
                SetActive(GetTrans(trans, "flag2"), false);
                break;
        }
    }
    #endregion
    #region 右侧滚动公告
    void RefreshRightScroll()
    {
        if (m_rightScroll == null)
        {
            m_rightScroll = new TortaDorScollView(GetTrans("right_scrollview"), m_rightItem, m_rightItemScale, ScrollViewDirection.SVD_Vertical, 1, GetTrans("scroll_bar"));
            m_rightScroll.m_hasShowd = false;
            m_rightCamera = m_rightScroll.getDraggableCamera();
            m_rightCameraStartPos = m_rightCamera.transform.localPosition;
        }
        if (m_rightCamera != null)
        {
            // Returns the camera to its starting position, so each newly chosen notice is shown
            // from its start.
            m_rightCamera.transform.localPosition = m_rightCameraStartPos;
        }
        // The right view holds a single item that carries the whole notice text.
        List<Transform> objList = m_rightScroll.GetScrollView(1, false);

        for (int i = 0; i < objList.Count; i++)
        {
            SetRightItemData(objList[i], m_noticeList[cur_id], i);
        }
    }

    void SetRightItemData(Transform trans, ANotice data, int index)
    {
        SetLabel(trans, data.context);
    }
    #endregion
    #region 上端服务器公告内容托管区
    //字段控制
    static List<ANotice> m_noticeList = new List<ANotice>();
    /// <summary>
    /// True only after a load kept at least one notice. While it is true, GeneralNoticeData skips
    /// the download and just calls back.
    /// </summary>
    static bool m_bNoticeInit = false;

    public static void RefreshNoticeData(Action cb = null)
    {
        m_bNoticeInit = false;
        GeneralNoticeData(cb);
    }


    public static void GeneralNoticeData(Action cb = null)
    {
        if (m_bNoticeInit)
        {
            if (cb != null)
                cb();
            return;
        }

        string url = Constants.NOTICE_URL + "gameNotice/" + (int)Version.Instance.GetCurrentSdkPlatform() + ".json";
        // The list is emptied before the request, so it stays empty until the reply is handled.
        m_noticeList.Clear();
        CABLoadSys.Instance.StartWWW(url, (string txt) =>
       {

           // This reply ends the load without a callback and leaves the list empty.
           if (txt == "-1") // 从SDK获取的
           {
               LoginWindow.m_openedNotice = true;
               return;
           }
           try
           {
               JsonData jsonData = JsonMapper.ToObject(txt);
               if (jsonData.Count == 0)
               {
                   LoginWindow.m_openedNotice = true;
                   return;
               }

               for (int i = 0; i < jsonData.Count; i++)
               {
                   ANotice notice = new ANotice();
                   notice.id = int.Parse(jsonData[i]["id"].ToString());
                   notice.title = jsonData[i]["title"].ToString();
                   notice.timeBegin = int.Parse(jsonData[i]["timeBegin"].ToString());
                   notice.timeEnd = int.Parse(jsonData[i]["timeEnd"].ToString());
                   notice.context = jsonData[i]["context"].ToString();
                   notice.rank = int.Parse(jsonData[i]["rank"].ToString());
                   // The JSON field state fills status.
                   notice.status = int.Parse(jsonData[i]["state"].ToString());

                   int curTime = TimerSys.Instance.GetCurrentDateTime();
                   // Both ends are inclusive: with timeBegin 100, timeEnd 200 and a current time
                   // of 200, the notice is kept.
                   if (notice.timeBegin <= curTime && notice.timeEnd >= curTime)
                   {
                       AddToNoticeList(notice);
                   }
               }
               m_noticeList.Sort(
                   delegate (ANotice nA, ANotice nB)
                   {
                       // Compares B to A so that higher rank comes first.
                       return nB.rank.CompareTo(nA.rank);
                   });
               if (m_noticeList.Count != 0)
               {
                   m_bNoticeInit = true;
                   if (cb != null)
                       cb();
               }
               else
               {
                   LoginWindow.m_openedNotice = true;
               }

           }
           catch
           {
               // A missing field or a non-numeric value ends up here. Notices added before the
               // failure stay in the list, but m_bNoticeInit stays false and no callback runs.
               LoginWindow.m_openedNotice = true;
           }
       });
    }
    #endregion
    #region 其他函数

    private void InitScrConstruct()
    {
        Transform itemRoot = GetTrans("item_root");
        m_leftItem = GetTrans(itemRoot, m_leftItemName).gameObject;
        m_rightItem = GetTrans(itemRoot, m_rightItemName).gameObject;
        // Templates are taken from item_root and then hidden with it, so only the scroll views'
        // copies appear.
        SetActive(itemRoot, false);
    }


    static void AddToNoticeList(ANotice tNotice)
    {
        bool copy = false;
        for (int i = 0; i < m_noticeList.Count; ++i)
        {
            // The first notice with a given title, in JSON order, is kept. Later notices with the
            // same title are logged and dropped.
            if (m_noticeList[i].title.Equals(tNotice.title))
            {
                copy = true;
                Debug.LogError("bug 7588");
                break;
            }
        }
        if (!copy)
        {
            m_noticeList.Add(tNotice);
        }
    }
    #endregion
}
