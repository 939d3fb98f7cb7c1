/*
 * Shows the end-of-war result for the local player's side of a country war: a result icon, both
 * sides' country titles, the player's kill count, the treasury and reward panels, and two kill
 * rankings of up to ten rows each. CreateWindow caches transforms and sets the fixed captions
 * once. Each open through InitWindow hides both result icons, locks clicks and starts the
 * ShowEffect coroutine. ShowEffect reads CountryWarSys's end info and fills the center, left and
 * right areas through the Init methods. The isCanClick flag is set one second after filling and
 * gates the bg2 click, which swaps the result icons for the background.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;


public class HandleCountryWarResultWindow: WindowRoot
{
    //窗口内容变量

    Transform m_centerRootTrans;
    Transform m_leftRootTrans;
    Transform m_rightRootTrans;

    Transform m_enemyCountryTrans;
    Transform m_selfCountryTrans;
    Transform m_awardRootTrans;
    Transform m_selfWinLabelTrans;
    Transform m_selfwarLabelTrans;
    Transform m_countryAwardTrans;
    Transform m_rightRankItem;
    Transform m_leftRankItem;
    /// <summary>
    /// Passed unchanged to both rank scroll view constructors, so the left and right lists are
    /// built with the same layout values.
    /// </summary>
    Vector2 m_rankScrollViewScale = new Vector2(265, 30);
    Transform m_backgroundTrans;

    Transform m_shengliTrans;
    Transform m_shibaiTrans;

    /// <summary>
    /// Created only on the first fill and then reused on later opens. ClearMemory releases their
    /// items when the window memory is cleared.
    /// </summary>
    TortaDorScollView m_leftScrollView = null;
    TortaDorScollView m_rightScrollView = null;

    /// <summary>
    /// False from the start of each open until one second after the result is filled. While it is
    /// false, a bg2 click is ignored.
    /// </summary>
    bool isCanClick;
    //界面函数
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, -1, false);
        base.InitWindow(open, state);
        // Only an open fills the window. Closing runs the camera and base work only.
        if (open)
        {
            InitWindowDetial();
        }
    }

    protected override void ClearMemory()
    {
        base.ClearMemory();
        // Each scroll view is released only if it was created. A window that never reached
        // ShowEffect has none to release.
        if ( m_leftScrollView != null)
        {
            m_leftScrollView.ClearAndDestoryFromMemory();            
        }

        if (m_rightScrollView != null)
        {
            m_rightScrollView.ClearAndDestoryFromMemory();
        }

    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        // Looked up once per window creation. Every later Init method assumes these transforms
        // exist.
        m_centerRootTrans = GetTrans("center_root");
        m_leftRootTrans = GetTrans("left_root");
        m_rightRootTrans = GetTrans("right_root");

        m_selfCountryTrans = GetTrans(m_centerRootTrans, "self_country");
        m_enemyCountryTrans = GetTrans(m_centerRootTrans, "enemy_country");
        m_awardRootTrans = GetTrans(m_centerRootTrans,"award_root");

        // Holds the left and right rank row templates that the scroll views are given as item
        // objects.
        Transform itemRoot = GetTrans("item_root");

        m_leftRankItem = GetTrans(itemRoot, "rank_item_left");
        m_rightRankItem = GetTrans(itemRoot, "rank_item_right");

        m_selfWinLabelTrans = GetTrans(GetTrans(m_centerRootTrans, "title"), "label_title");
        m_selfwarLabelTrans = GetTrans(GetTrans(m_centerRootTrans, "war_award"), "label_title");
        m_countryAwardTrans = GetTrans(GetTrans(m_centerRootTrans, "title_award"), "label_country_award_num");

        m_backgroundTrans = GetTrans("background_ui_root");
        m_shengliTrans = GetTrans("ico_shengli");
        m_shibaiTrans = GetTrans("ico_shibai");

        // Hides the template holder, so the raw templates never show as extra rows.
        SetActive(itemRoot,false);

        // Fixed captions are set here once rather than on each open. Both ranking headers share
        // the same name, kill number and rank text IDs and differ only in their title.
        SetLabel(GetTrans("label_top_title"),TextData.GetText(1100214));
        Transform leftTitleRoot = GetTrans(m_leftRootTrans, "title_root");
        SetLabel(GetTrans(leftTitleRoot, "title"),TextData.GetText(1100215));
        SetLabel(GetTrans(leftTitleRoot, "name") ,TextData.GetText(1100218));
        SetLabel(GetTrans(leftTitleRoot, "killnum"),TextData.GetText(1100219));
        SetLabel(GetTrans(leftTitleRoot, "rank"),TextData.GetText(1100217));

        Transform rightTitleRoot = GetTrans(m_rightRootTrans, "title_root");
        SetLabel(GetTrans(rightTitleRoot, "title") ,TextData.GetText(1100216));
        SetLabel(GetTrans(rightTitleRoot, "name") ,TextData.GetText(1100218));
        SetLabel(GetTrans(rightTitleRoot, "killnum") ,TextData.GetText(1100219));
        SetLabel(GetTrans(rightTitleRoot, "rank") ,TextData.GetText(1100217));

        SetLabel(GetTrans(m_centerRootTrans, "label_btn_get"),TextData.GetText(1100223));

        // The treasury item's ID comes from the constants table. Its icon goes on the parent of
        // the award number label, and the step is skipped if either the item or the label is
        // missing.
        ResItem treasuryItem = ResourceSys.Instance.GetEntry<ResItemsList>((int)ConstantsData.GetValue(EnumConstants.EC_CountryTreasury)) as ResItem;

        if (treasuryItem != null && m_countryAwardTrans != null)
        {
            SetSprite(m_countryAwardTrans.parent, treasuryItem.icon);
        }
    }

    void InitWindowDetial()
    {
        // Both result icons are hidden before the coroutine chooses one, so a reopened window does
        // not keep showing the previous result.
        SetActive(m_shengliTrans,false);
        SetActive(m_shibaiTrans,false);
        isCanClick = false;

        StartCoroutine(ShowEffect());

    }
    private IEnumerator ShowEffect()
    {

        // With no end info, nothing is filled and isCanClick stays false, so bg2 never responds
        // for this open.
        if (CountryWarSys.Instance.CountryWarEndInfo != null)
        {

            // is_win is read as the attacking side's result. An attacker sees m_shengliTrans when
            // it is true, and a defender sees it when it is false. For example, a defending player
            // with is_win false gets m_shengliTrans.
            if (CountryWarSys.Instance.SelfCountryGroup == CountryWarSys.CountryWarGroup.Attack
                ? CountryWarSys.Instance.CountryWarEndInfo.is_win
                : !CountryWarSys.Instance.CountryWarEndInfo.is_win)
            {
                // 胜利
                SetActive(m_shengliTrans,true);
            }
            else
            {
                // 失败
                SetActive(m_shibaiTrans,true);
                // Every tweener under the loss icon is rewound before it plays forward, so the
                // animation restarts from its first frame on each open.
                UITweener[] list = m_shibaiTrans.GetComponentsInChildren<UITweener>();
                for (int i = 0; i < list.Length; i++)
                {
                    list[i].ResetToBeginning();
                    list[i].PlayForward();
                }
                                    
            }

            InitCenterRoot();

            // Both lists start empty, so a group that is neither Attack nor Defend fills both
            // rankings with zero rows.
            List<tortador.CWarKillInfo> selfInfo = new List<tortador.CWarKillInfo>();
            List<tortador.CWarKillInfo> enemyInfo = new List<tortador.CWarKillInfo>();

            // The left list always shows the player's own side. Attack maps to red_kill and Defend
            // maps to blue_kill, and the enemy gets the other list.
            if (CountryWarSys.Instance.SelfCountryGroup == CountryWarSys.CountryWarGroup.Attack)
            {
                selfInfo = CountryWarSys.Instance.CountryWarEndInfo.red_kill;
                enemyInfo = CountryWarSys.Instance.CountryWarEndInfo.blue_kill;
            }
            else if (CountryWarSys.Instance.SelfCountryGroup == CountryWarSys.CountryWarGroup.Defend)
            {
                 selfInfo = CountryWarSys.Instance.CountryWarEndInfo.blue_kill;
                enemyInfo = CountryWarSys.Instance.CountryWarEndInfo.red_kill;
            }

            InitLeftRoot(selfInfo);
            InitRightRoot(enemyInfo);

            // Hidden while the result icon is on screen. The bg2 click shows it again.
            SetActive(m_backgroundTrans,false);

            // The one-second wait before bg2 is accepted keeps an early click from skipping the
            // icon right away.
            yield return new WaitForSeconds(1);

            isCanClick = true;
        }
    }

    void InitCenterRoot()
    {
        // This is the raw flag. It is flipped for defenders when passed to InitAward, following
        // the same rule as ShowEffect.
        bool selfIsWin = CountryWarSys.Instance.CountryWarEndInfo.is_win;
        // The player counts as having joined when PreWarInfo exists and either kills plus deaths
        // exceed zero or the current border map ID equals the war zone type. For example, 0 kills
        // and 0 deaths while on the war map still counts as joined.
        bool isJoin = (CountryWarSys.Instance.PreWarInfo != null && (
            CountryWarSys.Instance.PreWarInfo.kill_num + CountryWarSys.Instance.PreWarInfo.dead_num > 0
            || CCountryBorderPVPSys.Instance.CountryMapID == (int)CountryWarSys.Instance.CountryWarZoneType));

        CountryWarSys.CountryWarGroup enemyGroup;

        // Any group other than Attack is treated as self defending, so the enemy is Attack in that
        // case.
        if (CountryWarSys.Instance.SelfCountryGroup == CountryWarSys.CountryWarGroup.Attack)
            enemyGroup = CountryWarSys.CountryWarGroup.Defend;
        else
            enemyGroup =  CountryWarSys.CountryWarGroup.Attack;

        InitCountryTitleItem(m_selfCountryTrans,CountryWarSys.Instance.GetCountryIDListByGroup(CountryWarSys.Instance.SelfCountryGroup));
        InitCountryTitleItem(m_enemyCountryTrans,CountryWarSys.Instance.GetCountryIDListByGroup(enemyGroup));

        InitAward(m_awardRootTrans,
            CountryWarSys.Instance.SelfCountryGroup == CountryWarSys.CountryWarGroup.Attack ? selfIsWin : !selfIsWin
            ,isJoin);
    }

    void InitLeftRoot(List<CWarKillInfo> infoList)//显示自己阵营
    {
        if ( m_leftScrollView == null)
        {

            // Built lazily, vertical, from the left row template. Dragging is turned off, so the
            // list stays fixed at the top ten rows.
            m_leftScrollView = new TortaDorScollView(GetTrans("left_scroll_view_root"),
                                             m_leftRankItem.gameObject,
                                             m_rankScrollViewScale,
                                             ScrollViewDirection.SVD_Vertical, 1);
        
            m_leftScrollView.m_hasShowd = false;
            m_leftScrollView.SetCanDrag(false);
        }
        InitRankScrollView(m_leftScrollView, infoList);
    }

    void InitRightRoot(List<CWarKillInfo> infoList)//显示敌方阵营
    {
        if ( m_rightScrollView == null)
        {
            // The enemy-side list mirrors the left one but uses its own root and row template.
            m_rightScrollView = new TortaDorScollView(GetTrans("right_scroll_view_root"),
                                          m_rightRankItem.gameObject,
                                          m_rankScrollViewScale,
                                          ScrollViewDirection.SVD_Vertical, 1);
            m_rightScrollView.m_hasShowd = false;
            m_rightScrollView.SetCanDrag(false);
        }

        InitRankScrollView(m_rightScrollView, infoList);


    }

    //初始化国家Item
    void InitCountryTitleItem(Transform trans, List<int> countryIDList)
    {

        // The number of IDs chooses the layout: one ID uses country_item1 and two IDs use
        // country_item2. Zero IDs, or more than two, hide both layouts.
        int count = countryIDList.Count;
        Transform oneCountryGroup = GetTrans(trans,"country_item1");
        Transform twoCountryGroup = GetTrans(trans,"country_item2");

        if (count == 1)
        {
            SetActive(oneCountryGroup,true);
            SetActive(twoCountryGroup,false);
            SetLabel(GetTrans(oneCountryGroup,"label_countryname"),CountryWarSys.GetCountryNameByID(countryIDList[0]));
            SetSprite(GetTrans(oneCountryGroup,"ico_small"),CountryWarSys.GetCountrySpriteNameByID(countryIDList[0]));
        }
        else if (count == 2)
        {
            SetActive(oneCountryGroup,false);
            SetActive(twoCountryGroup,true);
            // In the two-country layout the first ID fills the name and ico_small, and the second
            // ID fills label_friendname and ico_sec.
            SetLabel(GetTrans(twoCountryGroup,"label_countryname"), CountryWarSys.GetCountryNameByID(countryIDList[0]));
            SetSprite(GetTrans(twoCountryGroup,"ico_small"),CountryWarSys.GetCountrySpriteNameByID(countryIDList[0]));
            SetLabel(GetTrans(twoCountryGroup,"label_friendname"),CountryWarSys.GetCountryNameByID(countryIDList[1]));
            SetSprite(GetTrans(twoCountryGroup,"ico_sec"), CountryWarSys.GetCountrySpriteNameByID(countryIDList[1]));
        }
        else
        {
            SetActive(oneCountryGroup,false);
            SetActive(twoCountryGroup,false);
        }
    }

    //初始化奖励
    void InitAward(Transform trans,bool isSelfWin,bool isJoin = false)
    {
        //击杀数目
        SetLabel(GetTrans("label_country_kill_num"),CountryWarSys.Instance.PreWarInfo != null? CountryWarSys.Instance.PreWarInfo.kill_num : 0);

        // The title, war award caption and description all switch on isSelfWin. The description
        // also depends on the player's group, which gives four possible texts.
        SetLabel(m_selfWinLabelTrans,isSelfWin ? TextData.GetText(1100221) : TextData.GetText(1100222));
        SetLabel(m_selfwarLabelTrans,isSelfWin ? TextData.GetText(2000053) : TextData.GetText(2000054));

        if (isSelfWin)
        {
            
            SetLabel(GetTrans(m_centerRootTrans,"label_describe"), CountryWarSys.Instance.SelfCountryGroup == CountryWarSys.CountryWarGroup.Attack ? TextData.GetText(1100220) : TextData.GetText(2000065));
        }
        else
        {
            SetLabel(GetTrans(m_centerRootTrans,"label_describe"), CountryWarSys.Instance.SelfCountryGroup == CountryWarSys.CountryWarGroup.Attack ? TextData.GetText(1100236) : TextData.GetText(2000066));
        }
        // The treasury number is tinted green on a win and red on a loss.
        SetColor(m_countryAwardTrans,isSelfWin ? Color.green : Color.red);


        // Scans the per-country results for the player's CountryType and shows that entry's
        // treasury value. If no entry matches, the label keeps its earlier text. If several match,
        // the last one wins.
        for (int i = 0, imax = CountryWarSys.Instance.CountryWarEndInfo.country.Count; i < imax; i++)
        {
            if (CAccMgr.Instance.CountryType == CountryWarSys.Instance.CountryWarEndInfo.country[i].country)
            {

                SetLabel(m_countryAwardTrans, CountryWarSys.Instance.CountryWarEndInfo.country[i].tresury.ToString());
            }
        }

        // trans is the award root: task_award is the left panel and war_award is the right panel.
        Transform leftRoot = GetTrans(trans, "task_award");
        Transform rightRoot = GetTrans(trans, "war_award");
        

        // All three slots in each panel are hidden first. Only the slots with rewards are shown
        // again, so items from a previous open do not linger.
        for (int i = 0; i < 3; i++)// 每项奖励 三个物品
        {
            SetActive(GetTrans(leftRoot,TortaDorString.LinkString("item",i)),false);
            SetActive(GetTrans(rightRoot,TortaDorString.LinkString("item",i)),false);
        }

        //参战者左边
        bool isTaskFinish = false;
        // The call returns the task and reports completion through isTaskFinish. A null task
        // leaves the left slots hidden and its title unchanged.
        ResCWarAward task = CountryWarSys.Instance.GetCurFinishTaskItem(ref isTaskFinish);

        if (task != null)
        {
            SetLabel(GetTrans(leftRoot, "label_title"), task.taskName);
            for (int i = 0,maxCount = task.reward.Count; i < maxCount; i++)
            {
               Transform itemTrans = GetTrans(leftRoot, TortaDorString.LinkString("item", i));
                SetActive(itemTrans, true);

                InitAwardItem(itemTrans, task.reward[i]);

            }
        }


        //右边竞争
        int awardType =  isSelfWin ? 1 : 2;

        ResCWarAward warAward = ResourceSys.Instance.GetEntry<ResCWarAwardList>(new ResCWarAwardID((uint)awardType, CAccMgr.Instance.Level)) as ResCWarAward;

        if (warAward != null)
        {
            for (int i = 0, imax = warAward.reward.Count; i < imax; i++)
            {
                Transform itemTrans = GetTrans(rightRoot, TortaDorString.LinkString("item", i));
                SetActive(itemTrans, true);

                InitAwardItem(itemTrans, warAward.reward[i]);

            }
        }

        //情况UI的标签
        Transform labelFinishedLeft = GetTrans(leftRoot, "label_finished");
        Transform labelFinishedRight = GetTrans(rightRoot, "label_finished");
        UILabel leftLabel = labelFinishedLeft.GetComponent<UILabel>();
        UILabel rightLabel = labelFinishedRight.GetComponent<UILabel>();

        if (isJoin)    //如果参战
        {
            if (isTaskFinish)  //如果任务完成
            {
                SetGray(leftRoot, false);
                leftLabel.applyGradient = true;
                SetLabel(labelFinishedLeft, TextData.GetText(1100227));
            }
            else     //任务未完成
            {
                SetGray(leftRoot, true);
                leftLabel.applyGradient = false;
                SetLabel(labelFinishedLeft, TextData.GetText(1100228));
            }
            SetGray(rightRoot, false);
            rightLabel.applyGradient = true;
            SetLabel(labelFinishedRight, TextData.GetText(1100227));
        }
        else     //如果不参战
        {
            SetGray(leftRoot, true);
            SetGray(rightRoot, true);
            leftLabel.applyGradient = false;
            rightLabel.applyGradient = false;
            SetLabel(labelFinishedLeft, TextData.GetText(1100228));
            SetLabel(labelFinishedRight, TextData.GetText(1100228));
        }
    }

    /// <summary>
    /// An ID missing from the item table hides the slot again, even though the caller has just
    /// activated it.
    /// </summary>
    void InitAwardItem(Transform trans, zenrelin.Item ezItem)
    {
        ResItem item = ResourceSys.Instance.GetEntry<ResItemsList>(ezItem.id) as ResItem;
        if (item != null)
        {
            SetLabel(GetTrans(trans, "num"), ezItem.num);
            SetSprite(GetTrans(trans, "ico"), item.icon);
            //设置物品背景
            SetItemQulity(GetTrans(trans, "quality"), item);
            InitToolShowItem(trans,item,false);
        }
        else
        {
            SetActive(trans, false);
        }
    }

    void InitRankScrollView(TortaDorScollView scrollView,List<CWarKillInfo> infoList)
    {

        // The list is capped at ten rows. For example, 15 entries show ranks 1 to 10, and 3
        // entries show three rows. GetScrollView returns the row transforms that are filled in
        // order.
        int itemCount = infoList.Count;

        if (itemCount > 10) itemCount = 10;//只显示10条

        List<Transform> itemList = scrollView.GetScrollView(itemCount,true);
        for (int i = 0; i < itemCount; i++)
        {
            // Ranks are 1-based, so the first entry is passed index 1.
            InitRankItem(itemList[i], infoList[i],i + 1);
        }
    }

    void InitRankItem(Transform trans, CWarKillInfo item, int index) 
    {
        Transform bgTrans = GetTrans(trans, "panel");
        Transform rankTrans = GetTrans(trans, "rank");
        Transform killnumTrans = GetTrans(trans, "killnum");
        // The name shows the short country name followed by the player name.
        SetLabel(GetTrans(trans, "name"), TortaDorString.LinkString(CountryWarSys.GetCountryNameSimpleByID(item.country),item.name));
        SetLabel(killnumTrans, item.num);
        UILabel label = rankTrans.GetComponent<UILabel>();
        // The top three rows get a background sprite and a two-color gradient on the rank label.
        // Rank 1 uses panel3, rank 2 keeps the concatenated panel2, and rank 3 uses panel1.
        if (index < 4)// 1 2 3 名 
        {
            SetActive(bgTrans, true);
            string bgName = "ico_country_panel" + index;
            Color topColor,botColor;
            if (index == 1)
            {
                bgName = "ico_country_panel3";
                topColor = new Color(1.0f, 0.99607843f, 0.72156864f);
                botColor = new Color(0.91764706f, 0.7176471f, 0.28235295f);
            }
            else if (index == 2)
            {
                topColor = new Color(0.7137255f, 0.7490196f, 0.75686276f);
                botColor = new Color(0.8509804f, 0.9098039f, 0.92156863f);
            }
            else
            {
                bgName = "ico_country_panel1";
                topColor = new Color(0.43137255f, 0.3019608f, 0.28627452f);
                botColor = new Color(1.0f, 0.72156864f, 0.72156864f);
            }
            SetSprite(bgTrans, bgName);
            label.applyGradient = true;
            label.gradientTop = topColor;
            label.gradientBottom = botColor;
            // The base color is set back explicitly because the lower-rank branch overwrites
            // label.color.
            label.color = new Color(1, 1, 1);
            SetLabel(rankTrans, index);
        }
        else
        {
            label.applyGradient = false;
            SetActive(bgTrans, false);
            // Ranks 4 and below drop the gradient and background and take the kill number label's
            // color, so the rank and kill columns match.
            label.color = killnumTrans.GetComponent<UILabel>().color;
            SetLabel(rankTrans, index);
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        if (gb == null)
            return;

        // bg_btn, closebtn and btn_get all close the window. bg2 acts only once per open: it
        // clears isCanClick, so repeated clicks do nothing until the next open.
        switch (gb.name)
        {
            case "bg_btn":
            case "closebtn":
            case "btn_get":
                {
                    InitWindow(false);
                }
                break;
            case "bg2":
                if (isCanClick)
                {
                    isCanClick = false;
                    SetActive(m_shengliTrans,false);
                    SetActive(m_shibaiTrans,false);
                    SetActive(m_backgroundTrans,true);
                }
                break;
        }
    }


}
