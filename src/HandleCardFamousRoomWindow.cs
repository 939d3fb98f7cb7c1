/*
 * Shows the hall of fame for the card placed in UITempDataPool under ETD_CardSelect, with three
 * tab buttons for wake-up sorts 1 to 3. SwitchWakeUpShow keeps m_curSort, toggles the pressed
 * marks and fills three player slots from CCardSys.GetCurShowFamoutCardRoom. Clicking a filled
 * slot's head opens the watch-people window for that player. Closing resets m_curSort to -1, so
 * the next open shows tab 1 again.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;
using zenrelin;

/// <summary>
/// 功能:卡牌名人堂显示界面
/// </summary>
public class HandleCardFamousRoomWindow : WindowRoot 
{
    private CCardSys.CCard m_currentCard;
    /// <summary>
    /// Active tab, 1 to 3, or -1 when none is shown.
    /// </summary>
    private int m_curSort = -1;
    private ResCardWakeUp m_wakeData;

    private List<Transform> m_btnList = new List<Transform>();
    private List<Transform> m_cardRootList = new List<Transform>();

    private Transform m_levelTitleTrans;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
        else
        {
            m_curSort = -1;
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_btnList.Clear();
        // The order matters: tab sort n uses index n - 1 in both lists.
        m_btnList.Add(GetTrans("btn_1"));
        m_btnList.Add(GetTrans("btn_2"));
        m_btnList.Add(GetTrans("btn_3"));
        m_cardRootList.Clear();
        m_cardRootList.Add(GetTrans("card1"));
        m_cardRootList.Add(GetTrans("card2"));
        m_cardRootList.Add(GetTrans("card3"));

        m_levelTitleTrans = GetTrans("txt_level_title");

        SetLabel(GetTrans("txt_tips"),TextData.GetText(181014));
    }

    private void InitWindowDetail()
    {
        // The selected card must already be in the temp data pool before this window opens.
        m_currentCard = (CCardSys.CCard)UITempDataPool.GetData(EnumUITempData.ETD_CardSelect);
        InitLeftWindow();
        SwitchWakeUpShow(1);
    }

    /// <summary>
    /// Clicking the current tab does nothing. On first open m_curSort is -1, so unpressing the old
    /// tab does nothing.
    /// </summary>
    private void SwitchWakeUpShow(int sort)
    {
        if (m_curSort != sort)
        {   
            SetSwitchBtnPressStatus(m_curSort, false);
            m_curSort = sort;
            SetSwitchBtnPressStatus(m_curSort, true);
            InitCenterWindow(sort);
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (CheckBtnCanClick(gb) == false)
        {
            return;
        }
        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }
        string name = gb.name;
        switch(name)
        {
            case "btn_1":
                {
                    SwitchWakeUpShow(1);
                }
                break;
            case "btn_2":
                {
                    SwitchWakeUpShow(2);
                }
                break;
            case "btn_3":
                {
                    SwitchWakeUpShow(3);
                }
                break;
            case "btn_back":
            case "btn_bg":
                {
                    InitWindow(false);
                }
                break;
            case "head":
                {
                    // The slot's parent name is split on 'd'. For example, "card2" gives "car" and
                    // "2", so index 2 maps to list entry 1.
                    string[] strArr = gb.transform.parent.name.Split('d');
                    List<tortador.card_tang> famoutList = CCardSys.Instance.GetCurShowFamoutCardRoom(m_curSort);
                    if (strArr.Length > 0)
                    {
                        int index = int.Parse(strArr[strArr.Length - 1]);
                        // Empty slots are skipped. For example, with two entries, a click in card3
                        // checks 2 > 2 and does nothing.
                        if (famoutList.Count > index - 1)
                        {
                            CRoleInfo info = new CRoleInfo();
                            info.m_roleId = famoutList[index - 1].rid;
                            info.m_roleName = famoutList[index - 1].name;
                            info.m_roleLevel = famoutList[index - 1].level;
                            info.m_watchType = 1;

                            // The role is handed to the chat system and the watch data to the temp
                            // pool before the watch window opens.
                            GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleInfoFromOther(info);
                            CWatchPeopleData watchData = new CWatchPeopleData(gb.transform, info, null);
                            UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeople, watchData);
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window, true, 0, "");
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// sort is 1-based. -1 and values past the button count are ignored.
    /// </summary>
    private void SetSwitchBtnPressStatus(int sort, bool isPress)
    {
        if(sort == -1)
        {
            return;
        }
        if (sort - 1 < m_btnList.Count)
        {
            SetActive(GetTrans(m_btnList[sort - 1], "btn_press"), isPress);
        }
    }

    private void SetSwitchBtnName(int sort)
    {
        if (sort == -1)
        {
            return;
        }
        if (sort - 1 < m_btnList.Count)
        {
            // The tab title comes from the card's wake-up data for that sort, with spaces added
            // around each "▪".
            ResCardWakeUp data = CCardSys.Instance.GetResCardWakeUp(m_currentCard.m_id, sort);
            SetLabel(GetTrans(m_btnList[sort - 1], "btn_title"), data.name.Replace("▪", " ▪ "));
        }
    }

    private void InitLeftWindow()
    {   
        for(int i = 1;i <= 3; i ++)
        {
            SetSwitchBtnName(i);
            SetSwitchBtnPressStatus(i, false);
        }
    }

    /// <summary>
    /// A null player hides the head and shows placeholder dashes in both labels.
    /// </summary>
    private void InitPeopleItem(Transform trans, tortador.card_tang people)
    {
        Transform noOneTrans = GetTrans(trans, "txt_noOne");
        Transform headTrans = GetTrans(trans, "head");
        Transform playerNameTrans = GetTrans(trans, "txt_player_name");
        Transform obtainTimeTrans = GetTrans(trans, "txt_obtain_time");

        bool isHasPeo = people != null;

        SetActive(noOneTrans, !isHasPeo);
        SetActive(headTrans, isHasPeo);
        if (isHasPeo)
        {
            SetSprite(headTrans, GetHeadByAvatar(people.avatar_id, false));
            SetLabel(playerNameTrans, people.name);
            SetLabel(obtainTimeTrans, TortaDorTools.GetTimeStrDayHourMin(people.get_sec_time));
        }
        else
        {
            SetLabel(playerNameTrans, "------");
            SetLabel(obtainTimeTrans, "[06ff00]------");
        }
    }

    private void InitCenterWindow(int sort)
    {
        List<tortador.card_tang> curShowFamouList = CCardSys.Instance.GetCurShowFamoutCardRoom(sort);

        int count = curShowFamouList.Count;
        // Shows at most three players. For example, one entry fills card1 and sets card2 and card3
        // to the placeholder.
        if (count > 3)
        {
            count = 3;
        }

        for(int i = 0;i < count; i ++)
        {
            InitPeopleItem(m_cardRootList[i], curShowFamouList[i]);
        }

        for (int i = count; i < 3; i++)
        {
            InitPeopleItem(m_cardRootList[i], null);
        }

        //卡牌当前状态
        CardState curState = CCardSys.Instance.GetCardStateById(m_currentCard.m_id);

        string levelDesc = "";

        // Sorts other than 1 to 3 leave the description empty.
        switch (sort)
        {
            case 1:
                {
                    levelDesc = TextData.GetText(181021);
                }
                break;

            case 2:
                {
                    levelDesc = TextData.GetText(181022);
                }
                break;

            case 3:
                {
                    levelDesc = TextData.GetText(181023);
                }
                break;
        }

        // The title text is formatted from the sort's description and the name of the card's
        // current state.
        SetLabel(m_levelTitleTrans, TextData.GetText(181019, levelDesc, curState.name));
    }
}
