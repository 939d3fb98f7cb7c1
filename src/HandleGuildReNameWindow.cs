/*
 * Lets the player rename their guild. It shows how many rename-card items they hold, checks the
 * typed name with GuildSys, asks for confirmation of paying by card or by diamonds, and then sends
 * the rename request. Confirmation goes through the shared error window: its static fields are set
 * just before it opens, and its OK callback sends the request. When the request's callback runs,
 * the window closes, the input is cleared and an event is raised to update player labels in the
 * scene. Closing the window also empties the input.
 */
using UnityEngine;
using tortador;

public class HandleGuildReNameWindow : WindowRoot
{
    Transform input;
    UIInput inputComponent;
    #region implemented abstract members of WindowRoot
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
            // Closing clears the typed name so the next opening starts blank.
            SetInputEmpty();
		}

    }


    protected override void CreateWindow()
    {
        base.CreateWindow();
        input = GetTrans("input_name");

        // The UIInput may be missing; GetInputStr and SetInputEmpty both handle a null component.
        inputComponent = input.GetComponent<UIInput>();
    }
    #endregion

    void InitWindowDetail()
    {
        RefreshGuildReNameCardNum();
    }

    #region 输入处理
    //响应点击事件
    protected override void HandleWidgetClick(GameObject gb)
    {
        //************和按键相关**************

        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);

        string strName = gb.name;

        if (strName == "surebtn1")
        {
            DealSureBtn();
        }
        else if (strName == "closebtn1" || strName == "bg_blk")
        {
            InitWindow(false, 0);
        }
    }
    #endregion

    void RefreshGuildReNameCardNum()
    {
        BagItem bagItem;
        int cardItemId;
        cardItemId = 100270;
        bagItem = PackSys.CreateInstance().GetItemByID(cardItemId);
        // Puts the held count of this item into text 160087; the bag lookup must return an entry
        // for this id.
        SetLabel(GetTrans("GuildCardNum"), TextData.GetText(160087, new string[] { bagItem.num.ToString() }));
    }

    void DealSureBtn()
    {
		// Line breaks are removed before validation, so a name typed with newlines is checked and
		// sent without them.
		string s = GetInputStr ().Replace("\n", "");
        // A result of 1 or 2 shows its own tip and stops, 0 goes on to payment, and any other
        // value does nothing.
        int checkResult = GuildSys.Instance.CheckGuildNameIsEligible(s);
        if (checkResult == 1)
        {
            WindowRoot.ShowTips(TextData.GetText(EnumText.ET_CHRNAMEILLEGAL));
            return;
        }
        if (checkResult == 2)
        {
            WindowRoot.ShowTips(TextData.GetText(EnumText.ET_GuildNameTooLong));
            return;
        }

        if (checkResult == 0)
        {
            DealCostReGuildName(s);
        }
    }

    void DealCostReGuildName(string name)
    {
        int cardId = (int)ConstantsData.GetValue(EnumConstants.GuildReNameCardItemID);
        // A rename card is preferred: if at least one is held, only the card confirmation is
        // offered. With no cards, enough diamonds offers the diamond confirmation; otherwise the
        // diamond shortage handler runs.
        if (PackSys.CreateInstance().GetItemByID(cardId).num > 0)
        {
            ShowErrorWindow_2(EnumText.ET_Portrait1150, delegate(object p1, object p2)
            {
                SendReNameReq(name,true);
            });
            return;
        }

        int diamondCount = (int)ConstantsData.GetValue(EnumConstants.GuildReNameDiamondCount);
        if (PackSys.CreateInstance().GetDiamond() >= diamondCount)
        {
            ShowErrorWindow_2(EnumText.ET_Portrait1151, delegate(object p1, object p2)
            {
                SendReNameReq(name, false);
            });
            return;
        }

        HandleDiamondNotEngough();
    }


    void SendReNameReq(string newName, bool useRenameCard)
    {
        CSPackageBody package = new CSPackageBody();
        CSGuildRenameReq body = new CSGuildRenameReq();
        body.name = newName;
        // isItem tells the server whether to consume a card (true) or diamonds (false).
        body.isItem = useRenameCard;
        package.guildRenameReq = body;

        WindowRoot.SendNetRequest(
            CS_CMD.CS_LOGIC_CMD_GUILD_RENAME,
            package,
            new NetMsgCallBack(
                delegate(SCPackage msg)
                {
                    // Closes the window, clears the input and raises UpdatePlayerInSceneLabel
                    // after the response arrives.
                    InitWindow(false, 0);
                    SetInputEmpty();
                    EventSys.Instance.AddEvent(EEventType.UpdatePlayerInSceneLabel);

                }
                ),
            null,
            true, false, true
           );
    }

    void ShowErrorWindow_1(int m_contentID, int m_yesTextID)
    {
        HandleErrorWindow.m_contentID = m_contentID;
        HandleErrorWindow.m_yesTextID = m_yesTextID;
        TortaDorWindowMgr.Instance.SetWindowStatus(
            TortaDorWindowEnum.error_ui_window,
            RessType.RT_CommonWindow,
            true);
    }

    /// <summary>
    /// HandleErrorWindow keeps its content and OK callback in static fields, so each call
    /// overwrites the previous ones before the error window opens with state 1.
    /// </summary>
    void ShowErrorWindow_2(EnumText id, HandleErrorWindow.CallBack callback)
    {
        HandleErrorWindow.m_contentStr = TextData.GetText(id);
        HandleErrorWindow.m_okCallBack = callback;
        TortaDorWindowMgr.Instance.SetWindowStatus(
            TortaDorWindowEnum.error_ui_window,
            RessType.RT_CommonWindow,
            true, 1);
    }


    string GetInputStr()
    {
		// Returns an empty string when there is no UIInput, and that string still goes through the
		// eligibility check.
		if(inputComponent == null)return "";
        return inputComponent.value;
    }

    void SetInputEmpty()
    {
        if (inputComponent != null)
        {
            inputComponent.value = "";
        }
    }
}
