/*
 * Shows a paged emotion picker: on opening, it reads the per-page emotion lists from CChatSys,
 * builds one scroll page per entry and fills each page's numbered child slots with emotion
 * sprites. The page and slot are recovered from the names given to the clicked object and its
 * parent. A click then raises UI_Msg_ChatEmotionEnter with that emotion's pCode and closes the
 * window. The scroll callback tracks the current page and lights one of three slider marks.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;
using zenrelin;

public class ChatEmotionWindow : WindowRoot
{
    //翻页
    private Transform sliderRoot;

    //表情
    private TortaDorScollView emotion_page_scroll;
    private GameObject pageObject;
    private TortaDorDraggableCamera scrollCamera;
    /// <summary>
    /// Size of one page in the horizontal scroll view.
    /// </summary>
    private Vector2 page_Scale = new Vector2(480, 240);
    /// <summary>
    /// One-based page number; the slider only has marks for pages 1 to 3.
    /// </summary>
    private int cur_page = 1;
    List<Transform> page_list;
    /// <summary>
    /// Keyed by page number starting at 1, because page building and click handling look up keys 1
    /// to Count.
    /// </summary>
    Dictionary<int, List<ResEmotionItem>> m_emotionDic = new Dictionary<int, List<ResEmotionItem>>();
    // Use this for initialization
    public override void InitWindow(bool open = true, int state = 0)
    {
        //进行必要的模型摄像机初始化        
        InitCamera(open, true);
        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail();
        }
    }

    //清除事件监听
    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    //创建界面
    protected override void CreateWindow()
    {
        base.CreateWindow();
        sliderRoot = GetTrans("sliderRoot");
        pageObject = GetTrans("page_gameobject").gameObject;
    }

    //设置界面元素点击事件
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);
        if (gb == null) return;
        string name = gb.name;

        //关闭
        if (name == "btn_bg")
        {
            InitWindow(false, 0);
        }

        if (gb == null) return;
        string parent_name = gb.transform.parent.name;

        if (parent_name.Contains("_EmotionPage"))
        {
            // A parent named 2_EmotionPage and a child named 4 give page 2, slot 4 of that page's
            // list.
            int page_index = int.Parse( parent_name.Split('_')[0]);         
            int child_index = int.Parse(gb.name);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ChatEmotionEnter, m_emotionDic[page_index][child_index].pCode);
            InitWindow(false, 0);               //退出         
        }  
    }

    //刷新界面
    private void InitWindowDetail()
    {
        m_emotionDic = CChatSys.Instance.GetEmotionDic();
        if (m_emotionDic.Count <= 0)
        {
            InitWindow(false, 0);
        }
        InitEmotionPageScroll();

        //滑动条刷新
        SetSlider(cur_page);
    }

    //初始化表情
    void InitEmotionPageScroll()
    {
        if (emotion_page_scroll == null)
        {
            // Built on the first opening and reused afterwards. CurPage receives each page as the
            // scroll view reports it.
            emotion_page_scroll = new TortaDorScollView(GetTrans("scroll_view_root"), pageObject, page_Scale, ScrollViewDirection.SVD_Horizontal, 1,
                new ItemShowCallBack(CurPage), 1);
            emotion_page_scroll.m_hasShowd = false;
            scrollCamera = emotion_page_scroll.getDraggableCamera() as TortaDorDraggableCamera;
            scrollCamera.transform.localPosition = Vector3.zero;
        }

        emotion_page_scroll.m_noClickWhileDrag = false;
        page_list = emotion_page_scroll.GetScrollView(m_emotionDic.Count,false);

        // Pages are numbered from 1 so that they match the dictionary keys.
        for (int i = 1; i <= page_list.Count; i++)
        {
            InitPage(page_list[i - 1], i);
        }
    }

    private void InitPage(Transform trans, int index)
    {
        trans.name = index + "_EmotionPage";
        // With 5 emotions and 8 slots, slots 0 to 4 get sprites and the next loop hides slots 5 to
        // 7.
        for (int i = 0; i < m_emotionDic[index].Count && i < trans.childCount; i++)
        {
            SetActive(GetTrans(trans, i.ToString()), true);      
            SetSpriteFromSelfAtlas(GetTrans(trans, i.ToString()), m_emotionDic[index][i].picture);

        }

        for(int i=m_emotionDic[index].Count;i<trans.childCount;i++)
        {
            SetActive(GetTrans(trans, i.ToString()), false);     
        }
    }

    private void CurPage(Transform trans, int key_index, int index)
    {
        // The scroll view reports a zero-based index, so index 0 becomes page 1 and lights white1.
        cur_page = index + 1;
        
        //刷新滑动条
        SetSlider(cur_page);
    }

    private void SetSlider(int curPage)
    {
        // A page beyond 3 leaves the marks as they were.
        if (curPage < 1 || curPage > 3)
            return;

        for (int i = 1; i <= 3; i++)
        {
            SetActive(GetTrans(sliderRoot, "white" + i), i == cur_page);
        }
    }
}
