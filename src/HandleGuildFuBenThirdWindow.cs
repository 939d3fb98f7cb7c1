/*
 * Detail window for one stage of a guild city, showing its title, description, drop rewards,
 * progress and an optional bonus purchase, and starting the fight. On opening, GetWindowInfo reads
 * the selected stage and city from GuildSys along with the bonus constants, and initWindowPara
 * draws them, finishing with changedata(0) for the state with no bonus bought. Each press of
 * "btn_inc" raises ClickNum while an item-count check passes, up to two purchases, after which the
 * button is disabled. The fight button checks the stage cooldown and remaining attempts, stores
 * the bonus total in GuildSys, may go through card selection, and then sends the start request
 * whose response switches the game state.
 */
using tortador;
using zenrelin;
using UnityEngine;

public class HandleGuildFuBenThirdWindow : WindowRoot
{
    private int m_curCity = 1;
    private int m_curStage = 1;

    private GuildSys.CGuildFuBenLevel m_cityLevelInfor;
    /// <summary>
    /// Stage 3 of the same city. Its finish rewards, indexed by the selected stage, fill the
    /// "drop4" slot.
    /// </summary>
    private GuildSys.CGuildFuBenLevel m_cityLevelThirdIntem;

    /// <summary>
    /// Bonus percentages and costs for each purchase step, read from constants in GetWindowInfo.
    /// m_buff0_addRatio is not assigned in this class, so it keeps its default of 0.
    /// </summary>
    private int m_buff0_addRatio;
    private int m_buff1_addRatio;
    private int m_buff2_addRatio;
    private int m_buff1_diamon;
    private int m_buff2_diamon;
    /// <summary>
    /// Number of bonuses bought in this opening, from 0 to 2. It is reset on each opening and sent
    /// to the server as inspiredTimes.
    /// </summary>
    private int ClickNum;

    /// <summary>
    /// Values handed to guwuInfo: the left value is the current bonus, the right value is the bonus
    /// after the next purchase, and NeedDiamondNum is the cost shown.
    /// </summary>
    private int PercentValueLeft;
    private int PercentValueRight;
    private int NeedDiamondNum;
    private int CanFightTime;

    /// <summary>
    /// Collider of "btn_inc", cached on opening so that changedata can turn clicking off and on.
    /// </summary>
    private BoxCollider box;
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, -1, false);

        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail(state);
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        
    }

    private void InitWindowDetail(int state)
    {
        // box has to be cached before initWindowPara ends with changedata(0), which uses it.
        box = GetTrans("btn_inc").GetComponent<BoxCollider>();
        ClickNum = 0;
        GetWindowInfo();
        initWindowPara();
    }

    private void GetWindowInfo()
    {
        // The selected stage is the one stored by the previous window's start button.
        m_curStage = GameRoot.GetGameSystem<GuildSys>().getSelectStage();
        m_curCity = GameRoot.GetGameSystem<GuildSys>().getMainWindowTouchedCityIndex();
        m_cityLevelInfor = GameRoot.GetGameSystem<GuildSys>().getLevelByCityAndStage(m_curCity, m_curStage);
        m_cityLevelThirdIntem = GameRoot.GetGameSystem<GuildSys>().getLevelByCityAndStage(m_curCity,3);
        m_buff1_addRatio = (int)(ConstantsData.GetValue(220007));
        m_buff2_addRatio = (int)(ConstantsData.GetValue(220008));
        m_buff1_diamon = (int)(ConstantsData.GetValue(220035));
        m_buff2_diamon = (int)(ConstantsData.GetValue(220036));
    }

    void initWindowPara()
    {
        ShowTitleInfo();
        ShowObtainItem();
        ShowLevelProgress();
        changedata(0);
    }

    void ShowTitleInfo()
    {
        SetLabel(GetTrans(GetTrans("title"), "txt_title"), GameRoot.GetGameSystem<GuildSys>().getWindowTitleByStage(m_cityLevelInfor.m_gameType));
        SetSprite(GetTrans("city_ico"), m_cityLevelInfor.m_icon);
        SetLabel( GetTrans("txt_explainldetail1"), TextData.GetText(m_cityLevelInfor.m_attackTextID) +"\n"+ TextData.GetText(m_cityLevelInfor.m_needTextID));
        SetLevelTitle(m_cityLevelInfor.m_gameType);
    }

    void ShowObtainItem()
    {
        // All four drop slots are hidden first, and then one is shown for each stage reward, in
        // list order.
        for( int i = 0 ; i < 4 ; i ++ )
            SetActive(GetTrans("drop" + i), false);

        for (int i = 0; i < m_cityLevelInfor.m_stageRewardList.Count; i++)
        {
            SetActive(GetTrans("drop" + i), true);
            Transform gbTrans = GetTrans("drop" + i);
            ResItem res = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_cityLevelInfor.m_stageRewardList[i].id);
            SetSprite(GetTrans(gbTrans, "drop_icon"), res.icon);
            SetItemQulity(GetTrans(gbTrans, "icon_frame"), res);
			InitToolShowItem(gbTrans , res );
        }

        // Reads entry m_curStage - 1 of stage 3's finish rewards, so stage 2 reads entry 1.
        ResItem resItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_cityLevelThirdIntem.m_finishRewardList[m_curStage - 1].id);
        SetSprite(GetTrans(GetTrans("drop4"), "drop_icon"), resItem.icon);
        SetItemQulity(GetTrans(GetTrans("drop4"), "icon_frame"), resItem);
		InitToolShowItem(GetTrans("drop4"),resItem);
    }

    void ShowLevelProgress()
    {
        SetLabel(GetTrans("txt_percent"), m_cityLevelInfor.m_curFinishPercent.ToString()+"%");
        // The percentage becomes a slider fraction, so 75 gives 0.75.
        SetSlider(GetTrans("progress"), m_cityLevelInfor.m_curFinishPercent / 100f);
    }

    void SetLevelTitle(int gameType)
    {
        // Boss stages add the boss name from the monster table to the label, while the other two
        // types use only the stage name. Any other value leaves the label unchanged.
        switch (gameType)
        {
            case (int)GuildConstProtect.eLevelType.sign:
                SetLabel( GetTrans(GetTrans("label"), "label_left1"), TextData.GetText(100447, m_cityLevelInfor.m_name));
                break;
            case (int)GuildConstProtect.eLevelType.nor:
                SetLabel(GetTrans(GetTrans("label"), "label_left1"), TextData.GetText(100448, m_cityLevelInfor.m_name));
                break;
            case (int)GuildConstProtect.eLevelType.boss:
                ResMonster _res = (ResMonster)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMonsterList>(m_cityLevelInfor.m_BossID);
                SetLabel(GetTrans(GetTrans("label"), "label_left1"), TextData.GetText(100449, m_cityLevelInfor.m_name, _res.name));
                break;
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if( !CheckBtnCanClick(gb, false) ) return;
        base.HandleWidgetClick(gb);
        string quest_id = gb.name;
        switch (quest_id)
        {
            case "btn_close":
            // The close button and the background both close the window.
            case "bg_ground":
                InitWindow(false, 0);
                return;
            // The rank window receives the current stage as its state.
            case"btn_destroyrank":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_fuben_rank_ui_window, true, m_curStage);
                    break;
            case "btn_fight":
                HandleFightBtnClick();
                break;
            case "btn_inc":
                btn_changestate();
                break;
        }
    }

    private void btn_changestate()
    {
        // A purchase counts only if the item check passes. Otherwise an error prompt is shown and
        // ClickNum stays the same.
        if (JudgeCanBuyGuwu())
        {
            ClickNum ++;
            changedata(ClickNum);
        }
        else
        {
            HandleErrorWindow.m_contentStr = TextData.GetText(400162);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true);
        }
    }

    private bool JudgeCanBuyGuwu( )
    {
        // The required count grows by 30 per purchase: 20 are needed for the first and 50 for the
        // second.
        if (PackSys.CreateInstance().GetItemByID(100030).num >= 20 + ClickNum * 30)
            return true;

        return false;
    }

    void changedata(int Number)
    {
        // Example with bonus ratios 10 and 20 and costs 5 and 8. State 0 shows +0% now, +10% next
        // and a cost of 5. State 1 shows +10%, +30% and a cost of 13. State 2 shows +30%, hides
        // the next-bonus label and the cost, and disables the button, so ClickNum cannot go past
        // 2.
        if (Number == 2)
        {
            NeedDiamondNum = m_buff1_diamon + m_buff2_diamon;
            PercentValueLeft = m_buff2_addRatio + m_buff1_addRatio;
            SetActive(GetTrans("diamond"),false);
            SetActive(GetTrans("txt_guwu1"), false);
            SetGray(GetTrans("btn_inc"), true);
            box.enabled = false;
        }
        else if (Number == 1)
        {
            NeedDiamondNum = m_buff1_diamon + m_buff2_diamon;
            PercentValueLeft =  m_buff1_addRatio ;
            PercentValueRight = m_buff2_addRatio + m_buff1_addRatio;
        }
        else if (Number == 0)
        {
            NeedDiamondNum = m_buff1_diamon;
            PercentValueLeft = m_buff0_addRatio;
            PercentValueRight = m_buff1_addRatio;

            // State 0 restores the widgets that state 2 hides, which matters when the window is
            // reopened after two purchases.
            SetActive(GetTrans("diamond"), true);
            SetActive(GetTrans("txt_guwu1"), true);
            SetGray(GetTrans("btn_inc"), false);

            box.enabled = true;
        }
        guwuInfo(m_cityLevelInfor.m_gameType, PercentValueLeft,PercentValueRight, NeedDiamondNum);
    }

    void guwuInfo(int state, int Number1,int Number2,int Number3)
    {
        // The sign type shows one stat line, the nor type two and the boss type three, and every
        // line shows the same current and next percentages. Unknown types leave the labels
        // unchanged.
        switch (state)
        {
            case (int)GuildConstProtect.eLevelType.sign:
                SetLabel(GetTrans("txt_guwu0"), "[370f03]" + TextData.GetText(1102) + "+"+Number1.ToString()+"%\n");
                SetLabel(GetTrans("txt_guwu1"), "[0b7200](+" + Number2.ToString() + "%)");
                SetLabel(GetTrans(GetTrans("diamond"), "txt_num"), "[711500]"+Number3.ToString());
                break;
            case (int)GuildConstProtect.eLevelType.nor:
                SetLabel(GetTrans("txt_guwu0"), "[370f03]" + TextData.GetText(1099) + "+"+Number1.ToString()+"%\n"+TextData.GetText(1063) + "+" +Number1.ToString()+"%");
                SetLabel(GetTrans("txt_guwu1"), "[0b7200](+" + Number2.ToString() + "%)\n(+" + Number2.ToString() + "%)");
                SetLabel(GetTrans(GetTrans("diamond"), "txt_num"), "[711500]"+Number3.ToString());
                break;
            case (int)GuildConstProtect.eLevelType.boss:
                SetLabel(GetTrans("txt_guwu0"), "[370f03]" + TextData.GetText(1102) + "+" + Number1.ToString() + "%\n"+TextData.GetText(1099) + "+" +Number1.ToString()+"%\n"+ TextData.GetText(1063) + "+" + Number1.ToString() + "%");
                SetLabel(GetTrans("txt_guwu1"), "[0b7200](+" + Number2.ToString() + "%)\n(+" + Number2.ToString() + "%)\n(+" + Number2.ToString() + "%)");
                SetLabel(GetTrans(GetTrans("diamond"), "txt_num"), "[711500]"+Number3.ToString());
               
                break;
        }
    }

    private void HandleFightBtnClick()
    {
        // CheckLevelIsNeedCDTime runs before CheckLevelInCD is asked. Because the cooldown is
        // tested before the attempts, a stage in cooldown opens the tips window even when no
        // attempts are left.
        GameRoot.GetGameSystem<GuildSys>().CheckLevelIsNeedCDTime(m_cityLevelInfor.m_ID);
        
        CanFightTime = GameRoot.GetGameSystem<GuildSys>().getTodayFightTime();
        
        if (GameRoot.GetGameSystem<GuildSys>().CheckLevelInCD(m_cityLevelInfor.m_ID))
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_fuben_tips_ui_window, true);
            return;
        }

        if( CanFightTime <= 0 )
        {
            HandleErrorWindow.m_contentStr = TextData.GetText(100385);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true);
            return;
        }
        
        HandleStartGame();
    }

    private void HandleStartGame()
    {

        // buff matches the current bonus from changedata: 0, m_buff1_addRatio, or the sum of both
        // ratios.
        int buff = 0;
        if (ClickNum == 1 )
        {
            buff = m_buff1_addRatio;
        }
        else if (ClickNum == 2)
        {
            buff = m_buff2_addRatio + m_buff1_addRatio;
        }
        GameRoot.GetGameSystem<GuildSys>().setBuffAddRatio(buff);
        //检查选卡逻辑
        if (CCardSys.Instance.CheckCanSelectCard())
        {
            // When card selection applies, the request is not sent now. Instead, the card window
            // is given sendStartFightReq as its OK function.
            HandleCardSelectWindow.m_okBtnFunc = sendStartFightReq;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, true, 11);
        }
        else
        {
            sendStartFightReq();
        }
    }

    void sendStartFightReq()
    {
        CSPackageBody body = new CSPackageBody();
        CSGuildPworldStartReq req = new CSGuildPworldStartReq();
		
		// The map id comes from GuildSys's current fight level, while the map name used for the
		// state change comes from m_cityLevelInfor.
		GuildSys.CGuildFuBenLevel curlevelInfo = GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel();
		
        req.mapID = curlevelInfo.m_ID;
        req.inspiredTimes = ClickNum;

        body.guildPworldStartReq = req;

        // Everything in this callback runs only after the server answers. Fight data is reset, the
        // fight type is set, and the server's random value seeds both the fight system and the
        // drop system, so both use the same seed.
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_START, body, (msg) =>
        {
	        GameRoot.GetGameSystem<CFightInfoSys>().ReSetGuildFuBenFinishPara();
	        GameRoot.GetGameSystem<CFightInfoSys>().resetFinishLevelData();
            GameRoot.GetGameSystem<CFightInfoSys>().resetCurFightAccount();
            GameRoot.GetGameSystem<CFightInfoSys>().setFightType(FightType.TYPE_Guild_FuBen);
            GameRoot.GetGameSystem<CFightInfoSys>().setRandomSeed(msg.body.guildPworldStartRsp.random);
            GameRoot.GetGameSystem<DropItemsMgr>().setRandomSeed(msg.body.guildPworldStartRsp.random);
            GameRoot.GetGameSystem<GuildSys>().saveLastAttackLevelFinishPercent();//预先保存攻击副本进度
            SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1, 1.0f);
            LoadingState.IsNeedStopBg = true;
            EventSys eventSys = GameRoot.GetGameSystem<EventSys>();
            if(eventSys != null)
            {
               
                // Raises ChangeGameState with the stage's map name, which moves the client into
                // the fight.
                eventSys.AddEvent(EEventType.ChangeGameState, JalvoLiaStateType.GameState, m_cityLevelInfor.m_mapName);
            }
            DataEyeSys.Instance.DataEyeBranchLineComplete(curlevelInfo.m_stage);
        });
    }
}
