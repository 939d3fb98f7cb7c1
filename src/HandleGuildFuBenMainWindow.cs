/*
 * Shows the guild dungeon chapter list and handles what the player does in it: opening the window
 * plays a delayed start-up that fetches or reuses guild dungeon data from GuildSys, then fills the
 * labels and a virtual scroll list with one item per chapter. ItemShow draws each chapter and its
 * city slots, and refreshItem greys or lights a city by its status code. HandleWidgetClick turns
 * city and button clicks into confirmation dialogs, and their callbacks send open-city or
 * buy-attempt requests. Event handlers registered in CreateWindow redraw single cities, the
 * attempt count, the list or the bonus label when pushes arrive, as long as the window object is
 * active.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using tortador;

public class HandleGuildFuBenMainWindow : TopBarRoot
{
    /// <summary>
    /// Item size handed to the single CScrollConstruct template in CreateWindow.
    /// </summary>
    Vector2  m_infoScrollViewScale =new Vector2(812,204);
   
    List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();

    string m_itemName = "guild_fuben_main_item";
    GameObject m_record_item;
    bool isNetTest = false;

    /// <summary>
    /// Read by Update to choose between the vertical and horizontal scroll bar formulas.
    /// </summary>
    ScrollViewDirection m_direction = ScrollViewDirection.SVD_Vertical;

    /// <summary>
    /// Chapters shown as list rows; ItemShow and refreshItem index it by a row's key index, so it
    /// must be reloaded by GetWindowInfo before the scroll view is built.
    /// </summary>
    List<GuildSys.CGuildFuBenChapter> m_chapterList = new List<GuildSys.CGuildFuBenChapter>();

    

    Transform m_selectTrans;
    Transform m_rootTrans;
    int m_itemShowIndex;
    UIDraggableCamera m_draggableCamera;
    Transform m_limitLabel;
    /// <summary>
    /// InitCamera runs before the base call on both open and close. Closing hides the two root
    /// panels and every child of the nested scroll_view_root, which hides the list items without
    /// destroying them.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);

        if(open == true)
        {
            InitWindowDetail(state);
        }
        else
        {
            SetActive(GetTrans("static_root"), false);
            SetActive(GetTrans("normal_root"), false);

            Transform tmpTrans = GetTrans(GetTrans("scroll_view_root"), "scroll_view_root");
            for (int i = 0; i < tmpTrans.childCount; i++)
            {
                Transform tmpTrans0 = tmpTrans.GetChild(i);
                SetActive(tmpTrans0, false);
            }

        }
    }

    /// <summary>
    /// Loads the item prefab once and wraps it as the only scroll construct. Each push handler
    /// checks that the window object named guild_fuben_main_ui_window is found and active, so
    /// pushes that arrive while it is hidden are ignored. The list is not redrawn when the window
    /// comes back; the next open reloads everything through DelayShowWindow.
    /// </summary>
    protected override void   CreateWindow()
    {
        base.CreateWindow();

        m_rootTrans = GetTrans("scroll_view_root");

        m_record_item = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "guild_fuben_main_item", RessStorgeType.RST_Never);
       
        CScrollConstruct tmpScroll0 = new CScrollConstruct(m_record_item, m_infoScrollViewScale, 1, ItemShow);
       
       m_cscList.Clear();
       m_cscList.Add(tmpScroll0);

       
       GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_GuildFuBenOpenCityPush, (EEventType eventId, object p1, object p2) =>
       {     
           if (GameObject.Find("guild_fuben_main_ui_window") != null && GameObject.Find("guild_fuben_main_ui_window").activeSelf)
           {
               HandleGuildFuBenOpenCityPush((int)p1);
           }
       });

       GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_GuildFuBenBuyTime, (EEventType eventId, object p1, object p2) =>
       {
           if (GameObject.Find("guild_fuben_main_ui_window") != null && GameObject.Find("guild_fuben_main_ui_window").activeSelf)
           {
               showFightTimePara();
           }
       });

       GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_GuildFubenOpenLevelRefresh, (EEventType eventId, object p1, object p2) =>
       {
           if (GameObject.Find("guild_fuben_main_ui_window") != null && GameObject.Find("guild_fuben_main_ui_window").activeSelf)
           {
               HandleGuildFubenOpenLevelRefreshPush();
           }
       });

        Transform limitObj = GetTrans("limit");

        m_limitLabel = GetTrans(limitObj, "label2");
        SetActive(limitObj, true);

        // Updates the bonus member count only once CreateWindow has resolved m_limitLabel.
        EventSys.Instance.AddHander(EEventType.Guild_CanGainExpMemberChanged, (EEventType type, object o1, object o2) =>
        {
            if (m_limitLabel != null)
            {
                SetLimitLabel();
            }

        });
    }

    /// <summary>
    /// 今日加成信息
    /// </summary>
    void SetLimitLabel()
    {
        Transform titleText = GetTrans(GetTrans("limit"), "label1");
        SetLabel(titleText, TextData.GetText(100480));

        Transform descText = GetTrans(GetTrans("limit"), "label3");
        SetLabel(descText, TextData.GetText(100481));

        // Shows the members that can still gain experience from the dungeon over the guild's
        // member cap, as in "12/30".
        SetLabel(m_limitLabel, GuildSys.Instance.GetCanGainExpMemberNum(GuildActivity.Fuben) + "/" + GuildSys.Instance.GetMaxGuildMemberNum());
    }

    /// <summary>
    /// 详细初始化
    /// </summary>
    void   InitWindowDetail(int state = 0)
    {
        // Starts the coroutine by name, so renaming DelayShowWindow breaks this call silently.
        StartCoroutine("DelayShowWindow");  
        return; 
    }

    /// <summary>
    /// Each WaitForSeconds(Time.deltaTime) waits about one frame's duration, so the panels appear
    /// first, the top bar follows, and the data request and bonus label run last. The title is
    /// hidden when LocalSys reports IsVTC.
    /// </summary>
    IEnumerator  DelayShowWindow()
    {   
        SetActive(GetTrans("static_root"), true); 
        SetActive(GetTrans ("normal_root"), true);
        yield return new WaitForSeconds(Time.deltaTime);  
        InitTopBar();
        yield return new WaitForSeconds(Time.deltaTime);  
        sendGuildFuBenDataReq();
        SetLimitLabel();
        if (LocalSys.Instance.IsVTC)
        {
            SetActive(GetTrans(GetTrans("static_root"), "tittle"), false);
        }
    }

    /// <summary>
    /// 初始化界面上的文本数据，Scrollview和ScrollBar的初始位置和尺寸
    /// </summary>
    void  initWindowPara() 
    {
        //获取数据
        GetWindowInfo();
        // The order matters: GetWindowInfo fills m_chapterList before initScrollViewPara builds
        // items that index into it.
        showWindowCommonPara();

        //上部栏数据
        showFightTimePara(); 
       
        //下部栏数据
        initScrollViewPara(); 
    }

    /// <summary>
    /// Replaces the whole chapter list with the GuildSys snapshot, so rows read the data current at
    /// the last call.
    /// </summary>
    void  GetWindowInfo() 
    {
        //章节数据
       m_chapterList = GameRoot.GetGameSystem<GuildSys>().getAllShowChapterList();      
    }

    /// <summary>
    /// 更新上部栏剩余挑战次数
    /// </summary>
    void   showFightTimePara() 
    {
        SetLabel(GetTrans(GetTrans("time"), "label"), TextData.GetText(100378,new string[] {GameRoot.GetGameSystem<GuildSys>().getTodayFightTime().ToString()}));
        // The add-attempts button is shown or hidden on each refresh, following GuildSys's check.
        if (GameRoot.GetGameSystem<GuildSys>().CheckAddTimeBtnIsCanWork()) 
        {
            SetActive(GetTrans("btn_add_time"), true);
        }
        else 
        {
            SetActive(GetTrans("btn_add_time"), false);
        }        
    }

    /// <summary>
    /// 该窗口常用文本
    /// </summary>
    void  showWindowCommonPara() 
    {
        SetLabel(GetTrans("txt_tips"),TextData.GetText(100375));
    }

    /// <summary>
    /// Runs on the level-refresh push: reloads chapters and rebuilds the whole list without
    /// touching the labels.
    /// </summary>
    void HandleGuildFubenOpenLevelRefreshPush()
    {
        //获取数据
        GetWindowInfo();

        //下部栏数据
        initScrollViewPara(); 
    }

    TortaDorScollView m_scrollView;
    /// <summary>
    /// 初始化列表数据
    /// </summary>
    void initScrollViewPara()
    {
        // The scroll view is created on the first call only and reused after that; later calls
        // only re-feed it data.
        if (m_scrollView == null)
        {
            m_scrollView = new TortaDorScollView(GetTrans("scroll_view_root"), m_cscList, ScrollViewDirection.SVD_Vertical, null, false);
            m_scrollView.m_hasShowd = false;
            m_scrollView.m_noClickWhileDrag = false;
        }
        
        m_draggableCamera = m_scrollView.getDraggableCamera();

        // The camera position is captured each time the list is built and serves as the origin of
        // m_dragBox.
        m_dragCameraStartPos = m_draggableCamera.transform.localPosition;

        m_itemShowIndex = 0;

        List<CScrollGet> scrollGetList = new List<CScrollGet>();
        scrollGetList.Clear();

        // One batch covers keys 0 to Count-1, so each chapter gets a row whose key index equals
        // its position in m_chapterList.
        scrollGetList.Add(new CScrollGet(0, m_chapterList.Count, delegate(Transform scrollViewTrans, int transIndex)
        { 
            ItemShow(scrollViewTrans, transIndex, 0); })
        );

        m_scrollView.InitScrollViewInBatch(scrollGetList, 3, true);
    }

    /// <summary>
    /// 章节Item显示
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="key_index"></param>
    /// <param name="index"></param>
    void ItemShow(Transform trans, int key_index, int index)
    {
        // The row name becomes "<key>_guild_fuben_main_item", for example
        // "2_guild_fuben_main_item". HandleWidgetClick parses the chapter back out of this name,
        // and HandleGuildFuBenOpenCityPush finds the row by it.
        trans.name = key_index.ToString() + "_" + m_itemName;

        //章节解锁条件：公会战等级达到章节要求
        if (GameRoot.GetGameSystem<GuildSys>().getGuildInfo().level >= m_chapterList[key_index].m_limitLevel)
        {         
            SetActive(GetTrans(trans, "txt_tips"), false);

            Transform unlockTrans = GetTrans(trans, "unlock");
            SetActive(unlockTrans, true);
            SetActive(GetTrans(trans, "lock"), false);

            SetLabel(GetTrans(unlockTrans, "txt_title"), TextData.GetText(100443, new string[] { GameRoot.GetGameSystem<GuildSys>().getNumChineseText(key_index) }));

            //章节开启后，图片亮,其余灰暗
            SetGray(GetTrans(GetTrans(trans, "bg"), "bg0"), false);
        }
        else
        {
            //章节未解锁
            SetActive(GetTrans(trans, "txt_tips"), true);
            SetLabel(GetTrans(trans, "txt_tips"), TextData.GetText(100373, new string[]{m_chapterList[key_index].m_limitLevel.ToString()}));

            Transform lockTrans = GetTrans(trans, "lock");
            SetActive(lockTrans, true);
            SetActive(GetTrans(trans, "unlock"), false);

            SetLabel(GetTrans(lockTrans, "txt_title"), TextData.GetText(100443, new string[] { GameRoot.GetGameSystem<GuildSys>().getNumChineseText(key_index) }));
            //章节未开启,图片灰暗
            SetGray(GetTrans(GetTrans(trans, "bg"), "bg0"), true);
        }

        //找到章节中的第一关数据
        List<GuildSys.CGuildFuBenLevel> levelList0 = GameRoot.GetGameSystem<GuildSys>().getLevelListOfSingleCity(m_chapterList[key_index].m_cityIndexList[0]);

        // The power hint uses the monster level of stage 0 of the chapter's first city, so every
        // chapter needs at least one city with at least one level.
        SetLabel(GetTrans(trans, "txt_zhanli"),TextData.GetText(100374,new string[]{levelList0[0].m_monsterLevel.ToString()}));

        //城池具体信息
        List<GuildSys.CGuildFuBenLevel> levelList = GameRoot.GetGameSystem<GuildSys>().getCityListByChapterIndex(key_index + 1);

        // All three city slots are hidden first, so a chapter with fewer cities leaves its extra
        // slots hidden instead of showing stale content from a recycled row.
        for(int i = 0;i<3;i++)
        {
            SetActive(GetTrans(trans, i.ToString()+ "_city"), false);
        }

        // Slot i pairs with m_levelStatusList[i] in refreshItem, so the status list must be at
        // least as long as this city list.
        for (int i = 0; i < levelList.Count; i++)
        {
            //设置城池显示内容
            Transform tmpTrans = GetTrans(trans, i.ToString() + "_city");
            SetActive(tmpTrans, true);

            SetSprite(GetTrans(tmpTrans, "ico_pic"), levelList[i].m_icon);
            SetLabel(GetTrans(tmpTrans, "txt_name"), GameRoot.GetGameSystem<GuildSys>().changeStringToVectical(levelList[i].m_name));
            
            refreshItem(tmpTrans,key_index,i);
        }
    }

    /// <summary>
    /// 设置没章节内部的图片显示方式
    /// </summary>
    /// <param name="cityTrans"></param>
    /// <param name="chapterIndex"></param>
    /// <param name="cityIndex"></param>
   void refreshItem(Transform cityTrans,int chapterIndex, int cityIndex) 
    {
        // Status 1 lights the city icon and name. Status 2 and any other value grey both.
        if (m_chapterList[chapterIndex].m_levelStatusList[cityIndex] == 1)
        {
            //可挑战：图片亮
            SetGray(GetTrans(cityTrans, "ico_pic"), false);
            SetGray(GetTrans(cityTrans, "txt_name"), false);
        }
        else
        {
            if (m_chapterList[chapterIndex].m_levelStatusList[cityIndex] == 2)
            {
                //已挑战后：图片灰
                SetGray(GetTrans(cityTrans, "ico_pic"), true);
                SetGray(GetTrans(cityTrans, "txt_name"), true);
            }
            else
            {
                //未开启:图片灰
                SetGray(GetTrans(cityTrans, "ico_pic"), true);
                SetGray(GetTrans(cityTrans, "txt_name"), true);
            }
        }
    }

    /// <summary>
    /// 按钮事件
    /// </summary>
    /// <param name="gb"></param>
    protected override   void   HandleWidgetClick(GameObject gb)
    {           
        // Clicks that CheckBtnCanClick rejects stop here, before the base class sees them.
        if(!CheckBtnCanClick(gb))
        {
            return;
        }

        if(gb.name == "back_btn")
        {                  
            // The back button raises the guild-menu event before base.HandleWidgetClick runs.
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_OpenGuildMenuWindow);
        }

        base.HandleWidgetClick(gb);   

        string gb_name = gb.name;
        int chapterIndex = -1;
        int touchCityIndex = -1;  

        //点击城池显示                
        if(gb_name.Contains("_city"))
        {
            //获取章节ID
            chapterIndex = GameRoot.GetGameSystem<GuildSys>().splitStr(gb.transform.parent.name);
            //获取城池
            touchCityIndex = GameRoot.GetGameSystem<GuildSys>().splitStr(gb_name);
            gb_name = "city";
        }   

        switch (gb_name)
        {
            case "city":
                //选取城池逻辑
                if (touchCityIndex < 0 || chapterIndex < 0)
                {
                    return;
                }

                // Re-reads the chapter from GuildSys by 1-based index instead of using
                // m_chapterList, so the check uses GuildSys's current status.
                GuildSys.CGuildFuBenChapter tmpChapter = GameRoot.GetGameSystem<GuildSys>().getChapterDataByChapterIndex(chapterIndex + 1);
                //章节开启状态:公会等级和城池状态
                if (GameRoot.GetGameSystem<GuildSys>().getGuildInfo().level >= tmpChapter.m_limitLevel)
                {
                    // A city with status 1 gets no dialog and falls through to break. Any other
                    // status leads to the open-city flow.
                    if (tmpChapter.m_levelStatusList[touchCityIndex] != 1)
                    {
                        //会长和副会长有开启权限,弹出提示(10s倒计时确认开启城池?)
                        if (GameRoot.GetGameSystem<GuildSys>().getGuildMineInfo().job == (int)EGuildJobLV.EGJL_Owner || GameRoot.GetGameSystem<GuildSys>().getGuildMineInfo().job == (int)EGuildJobLV.EGJL_ViceOwner)
                        {
                             //最多两个城池可挑战
                            if (GameRoot.GetGameSystem<GuildSys>().getCurAttackCityNum() >= 2)
                            {
                                List<int> cityList = GameRoot.GetGameSystem<GuildSys>().getCurAttackCity();

                                GuildSys.CGuildFuBenLevel level1 = GameRoot.GetGameSystem<GuildSys>().getLevelByCityAndStage(cityList[0],1);
                                GuildSys.CGuildFuBenLevel level2 = GameRoot.GetGameSystem<GuildSys>().getLevelByCityAndStage(cityList[1], 1);

                                 //设置提示文本
                                HandleErrorWindow.m_contentStr = TextData.GetText(100405, new string[] { level1.m_name, level2.m_name });
                                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true);
                                return;
                            }

                            List<GuildSys.CGuildFuBenLevel> levelList = GameRoot.GetGameSystem<GuildSys>().getLevelListOfSingleCity(tmpChapter.m_cityIndexList[touchCityIndex]);

                            //设置提示文本
                            HandleErrorWindow.m_contentStr = TextData.GetText(100403, new string[] { levelList[0].m_name });
                            // The callback captures tmpChapter and touchCityIndex, so confirming
                            // opens the city chosen at click time even if data changes while the
                            // dialog is up.
                            HandleErrorWindow.m_okCallBack = (p1, p2) =>
                            {
                                //默认开启该城池第一关
                                sendOpenCityReq(tmpChapter.m_cityIndexList[touchCityIndex]);
                            };

                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
                            return;
                        }
                        else
                        {
                            HandleErrTipsWindow.m_contentStr = TextData.GetText(100457);
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
                            return;
                        }
                    }
                }
                else
                {
                    //没开启提示(公会等级不够)
                    List<GuildSys.CGuildFuBenLevel> levelList0 = GameRoot.GetGameSystem<GuildSys>().getLevelListOfSingleCity(tmpChapter.m_cityIndexList[touchCityIndex]);

                    HandleErrTipsWindow.m_contentStr = TextData.GetText(100376, new string[] { tmpChapter.m_limitLevel.ToString(), levelList0[0].m_name });
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
                    return;
                }               

                break;
            case "btn_add_time":
                //增加挑战次数逻辑(金币购买挑战次数，10s倒计时是否确定购买)
                HandleErrorWindow.m_contentStr = TextData.GetText(100382,new string[]{((int)ConstantsData.GetValue(220012)).ToString()});
                HandleErrorWindow.m_okCallBack = new HandleErrorWindow.CallBack(OnBuyCallBack);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true,1);
               
                break;
            default:
                break;                
        }        
    }

    void OnBuyCallBack(object param1 = null, object param2 = null)
    {
        // Every confirmed purchase asks for exactly one extra attempt.
        sendBuyFightTimeReq(1);
    }

    /// <summary>
    /// 默认开启章节请求
    /// </summary>
    void   sendGuildFuBenDataReq()
    {      
        // When GuildSys reports its data already requested, the window is filled from cached data
        // without a network round trip. Otherwise the response is saved first and the window is
        // filled inside the callback.
        if (!GameRoot.GetGameSystem<GuildSys>().CheckIsRequestNetData()) 
        {
            WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_DATA,null,
                (SCPackage msg) => 
                {
                    GameRoot.GetGameSystem<GuildSys>().SaveNetData(msg.body.guildPworldDataRsp);

                    //刷新界面信息
                    initWindowPara();
                },null,true,false);
        }
        else 
        {
            //刷新界面信息
            initWindowPara();
        }
    }
    
    /// <summary>
    /// 增加挑战次数请求
    /// </summary>
    /// <param name="time"></param>
    void   sendBuyFightTimeReq(int time)
    {
        CSPackageBody tmpBody = new CSPackageBody();
        CSGuildPworldBuytimesReq tmpData = new CSGuildPworldBuytimesReq();
        tmpData.times = time;

        tmpBody.guildPworldBuytimesReq = tmpData;

        // The local count is raised by the requested amount only in the success callback, then the
        // top label and button are refreshed from it.
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_BUY_TIMES,tmpBody,delegate(SCPackage msg)
        {
            //增加挑战次数成功后，更新挑战次数
            GameRoot.GetGameSystem<GuildSys>().AddTodayFightTime(time);

            showFightTimePara();
        },null,true,false);   
    }

    /// <summary>
    /// 开启城池请求
    /// </summary>
    void   sendOpenCityReq(int cityID)
    {
        CSPackageBody tmpBody = new CSPackageBody();
        CSGuildPworldOpencityReq tmpData = new CSGuildPworldOpencityReq();

        tmpData.cityID = cityID;
                
        tmpBody.guildPworldOpencityReq = tmpData;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_OPEN_CITY, tmpBody, delegate(SCPackage msg)
        {
            // Status 2 shows a dialog and returns without the red-point event.
            if (msg.body.guildPworldOpencityRsp.status == 2)
            { 
                 //提示城池已开启
                HandleErrorWindow.m_contentStr = TextData.GetText(100406);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true);
                return;
            }

            //提示城池已开启 刷新可挑战城池           
            List<GuildSys.CGuildFuBenLevel> levelList = GameRoot.GetGameSystem<GuildSys>().getLevelListOfSingleCity(cityID);
            HandleErrorWindow.m_contentStr = TextData.GetText(100404, new string[] { levelList[0].m_name });
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true);

            //刷新公会红点
            EventSys.Instance.AddEvent(EEventType.UI_Msg_handleRedPointOfGongHui);

            //不刷新数据

            return;
        },null,true,false);   
    }

    /// <summary>
    /// 开启城池推送信息
    /// </summary>
    /// <param name="cityID"></param>
    void HandleGuildFuBenOpenCityPush(int cityID)
    {
        // The returned chapter is treated as 1-based, and each chapter is taken to hold three
        // consecutive city IDs. Example: cityID 5 in chapter 2 gives tmpCityIndex 5 - 3 = 2, so
        // row "1_guild_fuben_main_item", slot "1_city" and refreshItem(slot, 1, 1).
        int tmpChapterIndex = GameRoot.GetGameSystem<GuildSys>().getChapterByCityIndex(cityID);
        int tmpCityIndex = cityID - (tmpChapterIndex - 1) * 3;

        string tmpName = (tmpChapterIndex - 1).ToString() + "_" + m_itemName;

        // The row is looked up by the name that ItemShow gave it.
        Transform tmpTrans0 = GetTrans(tmpName);

        refreshItem(GetTrans(tmpTrans0, (tmpCityIndex - 1).ToString() + "_city"), tmpChapterIndex - 1, tmpCityIndex - 1);          
    }


    /// <summary>
    /// Camera local position when the list was last built; the scroll bar measures offsets from it.
    /// </summary>
    Vector3 m_dragCameraStartPos;
    Transform m_scrollBarTrans;
    /// <summary>
    /// Content height that updateScrollBarPara compares with the visible height; initScrollBarPara
    /// resets it to 0.
    /// </summary>
    float m_totalScrollViewHeight = 0;
    Rect m_dragBox;
   
    Vector3 m_dragCameraVisibleSize;
    /// <summary>
    /// ScrollBar初始长度和起始尺寸
    /// </summary>
    void  initScrollBarPara() 
    {
        m_totalScrollViewHeight = 0;

        m_scrollBarTrans = GetTrans("scroll_bar");
        SetActive(m_scrollBarTrans, false);

        //固定的可视框大小
        BoxCollider tmpBoxCollider = m_draggableCamera.transform.GetComponent<BoxCollider>();
        m_dragCameraVisibleSize = tmpBoxCollider.size;
    }

    /// <summary>
    /// The bar shows only when content is taller than the visible area. The drag box starts at the
    /// camera start position, and its height is the scrollable overflow: with content 612 and
    /// visible 204 the height is 408.
    /// </summary>
    void   updateScrollBarPara(int idx, int RowNum)
    {
        //no scoll
        if (m_totalScrollViewHeight <= m_dragCameraVisibleSize.y)
        {
            SetActive(m_scrollBarTrans, false);
        }
        else
        {
            SetActive(m_scrollBarTrans, true);
        }

        m_dragBox = new Rect(m_dragCameraStartPos.x, m_dragCameraStartPos.y, -m_dragCameraVisibleSize.x, (m_totalScrollViewHeight - m_dragCameraVisibleSize.y));      
    }

    float m_repeatTime = 0;
    float m_curTimeSum = 0;
    /// <summary>
    /// 跟随列表更新consoll位置和长度
    /// </summary>
    public void  Update()
    {
        // Does nothing until m_scrollBarTrans has been assigned by initScrollBarPara.
        if(m_scrollBarTrans !=null)
        {
            UIScrollBar tmpScrollBar = m_scrollBarTrans.GetComponent<UIScrollBar>();

            if(m_direction == ScrollViewDirection.SVD_Vertical)
            {
                //根据情况修改进度条长度
                tmpScrollBar.barSize = 1f / (m_dragBox.height / m_dragCameraVisibleSize.y + 1);

                

                //根据情况修改进度条位置
                tmpScrollBar.value = (m_dragBox.y - m_draggableCamera.transform.localPosition.y) / m_dragBox.height;

                // The value is clamped to the 0 to 1 range, since a drag can carry the camera past
                // either end.
                if (tmpScrollBar.value > 1)
                {
                    tmpScrollBar.value = 1;
                }

                if (tmpScrollBar.value<0)
                {
                    tmpScrollBar.value = 0; 
                    return;
                }
            }
            else
            {

                //根据情况修改进度条长度
                tmpScrollBar.barSize = 1f / (m_dragBox.width / m_dragCameraVisibleSize.x + 1);

                //根据情况修改进度条位置
                tmpScrollBar.value = (m_draggableCamera.transform.localPosition.x - m_dragBox.x) /m_dragBox.width;             

                if (tmpScrollBar.value > 1)
                {
                    tmpScrollBar.value = 1;
                }

                if (tmpScrollBar.value < 0)
                {
                    tmpScrollBar.value = 0;
                }
            }
        }
    }
}
