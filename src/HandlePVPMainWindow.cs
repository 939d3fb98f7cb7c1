/*
 * Runs the arena PVP main window. On open it fills static labels and the reward preview, and when
 * PVPSys holds arena data it also draws the player's rank and attempts, three opponent cards, and
 * the PVP card team and weapons. Clicks go through HandleWidgetClick to duels, opponent info, card
 * selection, weapons, the shop and one multi-purpose button. That button's meaning comes from
 * GetMultiBtnState, which reads remaining attempts, the PVPSys cooldown and the buy-times table.
 * m_data and m_enemyList are the same array instances PVPSys holds, so replies written into
 * m_data[0] are visible to both. A duel cooldown counts down in Update while m_lastRefreshCDTime
 * is nonzero.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;
using tortador;

public class HandlePVPMainWindow :TopBarRoot
{
    const float enemy_info_request_cd = 300;
    /// <summary>
    /// Same array instance as PVPSys.m_enemyList, assigned in CreateWindow. Slots 0 to 2 get the
    /// rank-sorted opponents in RefreshEnemyInfo, and m_duelIndex picks the entry a duel is sent
    /// against.
    /// </summary>
    PVPSys.EnemyInfo[] m_enemyList;
    /// <summary>
    /// Same array as PVPSys.m_data. Only element 0 is read: SendRefreshData replaces it whole, and
    /// SendBuyTimes changes its counters in place.
    /// </summary>
    SCArenaDataRsp[] m_data;
    /// <summary>
    /// Opponent slot 0 to 2 of the pending duel, set from the clicked duel button and read by
    /// SendRequestDuel and CheckHistoryRank.
    /// </summary>
    int m_duelIndex;
    /// <summary>
    /// Time of the last countdown redraw. Zero means no countdown is running, and Update relies on
    /// that to skip RefreshCD.
    /// </summary>
    double m_lastRefreshCDTime;
    /// <summary>
    /// Absolute time when the duel cooldown ends, computed in RefreshSelfInfo as the current time
    /// plus the server CDTime.
    /// </summary>
    double m_duelCDTime;
    /// <summary>
    /// True while the cooldown panel is shown. It is set on the first RefreshCD tick so the panel
    /// switch and red-point events happen once, and ClearCD resets it.
    /// </summary>
    bool m_isDuelCD;
    /// <summary>
    /// Coin price written by CheckBuyTimes as a side effect. ShowBuyTimes and the purchase
    /// confirmation text read it.
    /// </summary>
    int m_cost;
    /// <summary>
    /// InitCamera runs before the base init. On open, the main-city red point is raised with
    /// PVPSys.IsAvailable and the PVP red point is rechecked before the top bar is set up.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);

        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail();
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.ArenaSystem, GameRoot.GetGameSystem<PVPSys>().IsAvailable());
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkPvpRedPoint);
            InitTopBar();
        }
        else
        {
            ClearWindowDetail();
        }
    }
    /// <summary>
    /// Returns true when the rank of the opponent chosen for the duel is numerically greater than
    /// historyRank in m_data[0]. It needs m_duelIndex set and that enemy slot already filled.
    /// </summary>
    public bool CheckHistoryRank()
    {
        if (m_enemyList[m_duelIndex].base_data.rank > m_data[0].historyRank)
        {
            return true;
        }
        return false;
    }
    private void ClearWindowDetail()
    {
        // Zeroing the redraw time stops Update from calling RefreshCD while the window is closed.
        m_lastRefreshCDTime = 0;
    }

    /// <summary>
    /// Runs once per window instance, guarded by InitDic. It captures the PVPSys arrays and
    /// registers handlers: the card/weapon event passes its first parameter as the
    /// RefreshCardOrWeapon type, and a weapon swap event redraws only the weapon slots.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_enemyList = GameRoot.GetGameSystem<PVPSys>().m_enemyList;
        m_data = GameRoot.GetGameSystem<PVPSys>().m_data;

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshPVPCardAndWeapon, delegate(EEventType eventId, object p1, object p2)
        {
            RefreshCardOrWeapon((int)p1);
        });
        EventSys.Instance.AddHander(EEventType.SwapWeapon, (eventId, param1, param2) => 
        {
            RefreshWeapon();
        });

        // Tells the window manager to open this window through PVPSys.OpenPvpWin rather than
        // directly.
        TortaDorWindowMgr.Instance.AddOpenWinFunction(TortaDorWindowEnum.pvp_main_ui_window, m_luaWindowName, delegate()
        {
            GameRoot.GetGameSystem<PVPSys>().OpenPvpWin();
        });

        SetActive(GetTrans("shop"), false);
    }

    public override void InitDic()
    {
        if (!m_hasCreated)
        {
            CreateWindow();
        }
    }
    /// <summary>
    /// Serves as the card selector's OK callback and is also called directly when no card can be
    /// selected. It closes the selector and redraws the power value and card slots, since type 0
    /// skips the weapons.
    /// </summary>
    void SelectedCardCbk()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, false);
        RefreshCardOrWeapon();
    }
    /// <summary>
    /// Maps the clicked widget name to an action. The digit in hero_pic_N and duel_btn_N gives the
    /// opponent slot 0 to 2. Those two kinds are handled after the switch so the duel checks run in
    /// order: attempts left, cooldown, already fighting, team membership.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
            return;

        base.HandleWidgetClick(gb);

        // The null check comes after CheckBtnCanClick and the base handler, so both still see a
        // null object.
        if (gb == null) return;

        string gbname = gb.name;
        bool isAttack = false;
        bool isLookInfo = false;
        int index = 0;


        switch(gbname)
        {
            case "hero_pic_0":
                isLookInfo = true;
                index = 0;
                break;
            case "hero_pic_1":
                isLookInfo = true;
                index = 1;
                break;
            case "hero_pic_2":
                isLookInfo = true;
                index = 2;
                break;
            case "duel_btn_0":
                isAttack = true;
                index = 0;
                break;
            case "duel_btn_1":
                isAttack = true;
                index = 1;
                break;
            case "duel_btn_2":
                isAttack = true;
                index = 2;
                break;
            case "helpBtn":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pvp_rule_ui_window);
                break;
            case "ranking":
                RankSys.Instance.OpenRankWindow(RankEnum.TYPE_ARENA);
                break;
            case "record":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pvp_record_ui_window);
                break;
            case "shop":
                OpenArenaWindow();
                break;
            case "weapon2":
                // The secondary slot opens the weapon window only once secondary weapons are
                // unlocked; otherwise the click ends here.
                if (!EquipSys.CheckCanWearSecondaryWeapon())
                {
                    return;
                }
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_main_ui_window);
                break;
            case "weapon1":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_main_ui_window);
                break;
            // Any of the three card slots or the team button opens the card selector with argument
            // 7 and SelectedCardCbk as its OK callback. When no card can be selected, the slots
            // are just redrawn.
            case "hero1":
            case "hero2":
            case "hero3":
            case "team_btn":
                {
                    if (CCardSys.Instance.CheckCanSelectCard())
                    {
                        HandleCardSelectWindow.m_okBtnFunc = SelectedCardCbk;
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, true, 7);
                    }
                    else
                    {
                        SelectedCardCbk();
                    }
                    break;
                }
            // Both buttons share one handler, which derives the state again, so the same widget
            // can reset the cooldown, refresh opponents or buy attempts.
            case "multi_btn":
                HandleMultiBtn();
                break;
            case "times_btn":
                HandleMultiBtn();
                break;
            case "swapweapon_btn":
                OnSwapWeaponClicked();
                break;
        }
        if (gb == null) return;
        if (isAttack)
        {
            // Zero remaining attempts blocks the duel with an error window before the cooldown
            // check is reached.
            if (m_data[0].times <= 0)
            {
                HandleErrorWindow.m_contentStr = TextData.GetText(EnumText.ET_PVPOutOfChance);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow);
                return;
            }
            else if (m_isDuelCD)
            {
                WindowRoot.ShowTips(TextData.GetText(EnumText.ET_PVPCDing));
                return;
            }
            else if(SceneManager.Instance.IsInFighttStatus())
            {
                WindowRoot.ShowTips(TextData.GetText(58));
                return;
            }
            else
            {
                m_duelIndex = index;
                // In a team, the duel is deferred. The team prompt's callback replays this same
                // click 8 frames later, but only if the window is still open and no other duel
                // slot was chosen in the meantime; lastIndex holds the slot at click time for that
                // comparison.
                if (TeamSys.Instance.IsInTeam())
                {
                    int lastIndex = m_duelIndex;
                    TeamSys.Instance.ShowInvalidTeamAreaTips((bool suc) =>
                    {
                        if (suc)
                        {
                            TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
                            {
                                if (m_open && lastIndex == m_duelIndex)
                                {
                                    HandleWidgetClick(gb);
                                }
                            }, 8);
                        }
                    });
                    return;
                }
                // PVPSys learns the duel slot before the card selector opens. The duel request is
                // sent from the selector's OK callback, or at once when no card can be chosen.
                pvp_sys.SetDuelIndex(index);
                if (CCardSys.Instance.CheckCanSelectCard())
                {
                    HandleCardSelectWindow.m_okBtnFunc = SendRequestDuel;
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, true, 5);
                }
                else
                {
                    SendRequestDuel();
                }
            }
        }
        // Viewing an opponent only records the slot in PVPSys and opens its info window through
        // SendGetEnemyInfo.
        if (isLookInfo)
        {
            SendGetEnemyInfo(index);
        }
    }
    /// <summary>
    /// Swaps PVP weapons only when secondary weapons are unlocked and the normal-mode secondary
    /// weapon passes CheckEquipAvailable.
    /// </summary>
    void OnSwapWeaponClicked()
    {
        if (!EquipSys.CheckCanWearSecondaryWeapon())
        {
            return;
        }
        EquipData data = EquipSys.Instance.GetSecondaryWeapon(WeaponSwapType.Normal);
        if (!EquipSys.CheckEquipAvailable(data))
        {
            return;
        }
        EquipSys.Instance.SwapWeapon(WeaponSwapType.PVP, true);
    }
    /// <summary>
    /// Looks up purchase number buy_times + 1 in the buy-times table. It returns true only when
    /// that row exists and the current VIP arenatimes allows that many purchases. m_cost is always
    /// set: to the next row's price when that row exists, else to the price of purchase number
    /// buy_times, else 0. Example: buy_times 2 and arenatimes 2 check row 3; 2 &lt; 3 fails the VIP
    /// test, so it returns false with m_cost set to row 3's coinnum.
    /// </summary>
    bool CheckBuyTimes()
    {
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        zenrelin.Buytimes buy_data = resSys.GetEntry<zenrelin.ResBuytimesList>(new zenrelin.BuytimesID(1, m_data[0].buy_times + 1)) as zenrelin.Buytimes;
        if (buy_data == null || VipSys.Instance.GetCurrentVip().arenatimes < m_data[0].buy_times + 1)
        {
            if (buy_data != null)
            {
                m_cost = buy_data.coinnum;
            }
            else
            {
                buy_data = resSys.GetEntry<zenrelin.ResBuytimesList>(new zenrelin.BuytimesID(1, m_data[0].buy_times)) as zenrelin.Buytimes;
                m_cost = (buy_data == null ? 0 : buy_data.coinnum);
            }
            return false;
        }
        m_cost = buy_data.coinnum;
        return true;
    }
    /// <summary>
    /// Field initializer, so PVPSys is fetched when the window object is constructed; the rest of
    /// the class mixes this cached reference with fresh GetGameSystem lookups.
    /// </summary>
    PVPSys pvp_sys = GameRoot.GetGameSystem<PVPSys>();
    /// <summary>
    /// Static labels and rewards are always set. Dynamic data is drawn only when m_data[0] exists,
    /// and the enemy start times are cleared first.
    /// </summary>
    void InitWindowDetail()
    {
        SetStaticData();
        if (m_data[0] != null)
        {
            ClearEnemyDetailData();
            RefreshData();
        }
    }
    void SetStaticData()
    {
        Transform trans = null;
        // Puts default text on the three card slots; RefreshCardOrWeapon later fills the slots
        // themselves.
        for (int i = 1; i <= 3; ++i)
        {
            trans = GetTrans("hero" + i);
            SetLabel(GetTrans(trans, "text"), TextData.GetText(EnumText.ET_WEISHANGZHEN));
        }

        SetLabel(GetTrans(GetTrans("weapon1"), "name"), TextData.GetText(1764));
        SetLabel(GetTrans(GetTrans("weapon2"), "name"), TextData.GetText(1765));

        SetLabel(GetTrans(GetTrans("self_info"), "name"), CAccMgr.Instance.Name);
        SetLabel(GetTrans(GetTrans("self_info"), "level"), TortaDorString.LinkString("Lv", CAccMgr.Instance.Level));
        LoadIcon(GetTrans(GetTrans("self_info"), "ico_head"), GetHeadByAvatar());

        SetAwardData();
    }
    /// <summary>
    /// Picks the prize bracket for the current rank by taking the first table entry, in enumeration
    /// order, whose ID is at least currRank. Example: IDs 10, 50, 100 in that order with rank 30
    /// skip 10 and stop at 50. With rank 200 nothing matches, and the last entry, 100, becomes the
    /// fallback.
    /// </summary>
    void SetAwardData()
    {
        SCArenaDataRsp data = GameRoot.GetGameSystem<PVPSys>().m_data[0];
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();

        Dictionary<object, IExtensible> data_dict = resSys.GetTable<zenrelin.ResArenaprize2List>();
        int _rank = 1073741824;
        zenrelin.Arenaprize2 final_data = null;
        int count = 0;
        // With no arena data the loop is skipped and final_data stays null, so all three prize
        // slots are hidden.
        if (data != null)
        foreach (KeyValuePair<object, IExtensible> _data in data_dict)
        {
            zenrelin.Arenaprize2 temp_data = _data.Value as zenrelin.Arenaprize2;
            if (data.currRank <= temp_data.ID && _rank > temp_data.ID)
            {
                _rank = temp_data.ID;
                break;
            }
            ++count;
            // The 1073741824 sentinel means "no bracket found yet". If no ID reaches the current
            // rank, the entry seen when count equals Count is taken as the fallback. That is
            // the last entry, because the matching break skips the increment.
            if (count == data_dict.Count && _rank == 1073741824)
            {
                _rank = temp_data.ID;
            }
        }

        final_data = data == null ? null : resSys.GetEntry<zenrelin.ResArenaprize2List>(_rank) as zenrelin.Arenaprize2;


        Transform root_trans = GetTrans("self_info");
        for (int i = 0; i < 3; ++i)
        {
            Transform trans = GetTrans(root_trans, ("item" + (1 + i)));
            // Item slot i is shown only when the bracket has an i-th prize with a positive count;
            // every other slot is hidden.
            if (final_data != null && final_data.prizeitem != null && final_data.prizeitem.Count > i && final_data.prizeitem[i].num > 0)
            {
                zenrelin.ResItem tempItem = resSys.GetEntry<zenrelin.ResItemsList>(final_data.prizeitem[i].id) as zenrelin.ResItem;
                SetActive(trans, true);
                // Item ID 100000 loads its icon field; every other item loads icon1.
                if (tempItem.ID == 100000)
                {
                    LoadIcon(GetTrans(trans, "ico"), tempItem.icon);
                }
                else
                {
                    LoadIcon(GetTrans(trans, "ico"), tempItem.icon1);
                }
                CheckGemIsCanShow(trans, tempItem, false, trans);
                SetQulity(trans, tempItem.quality);
                SetLabel(GetTrans(trans, "num"), TortaDorString.LinkString("x", GetShowNumber(final_data.prizeitem[i].num)));

                InitToolShowItem(trans, tempItem);
            }
            else
            {
                SetActive(trans, false);
            }
        }
    }

    void SetHelpBtnLabel(Transform trans, Vector2 spacing, string tittle)
    {
        SetLabelSpace(trans, spacing);
        SetLabel(trans, tittle);
    }

    void SetLabelSpace(Transform trans, Vector2 spacing)
    {
        if (trans != null)
        {
            UILabel fr = trans.GetComponent<UILabel>();
            if (fr != null)
            {
                fr.spacingX = 0;
            }
        }
    }

    /// <summary>
    /// Draws the self panel, which also sets the multi button and cooldown, then the opponents.
    /// Cards are drawn with type 0 and weapons with type 1; the two separate calls keep the early
    /// return for type 1 from skipping the cards.
    /// </summary>
    void RefreshData()
    {
        RefreshSelfInfo();
        RefreshEnemyInfo();
        RefreshCardOrWeapon(0);
        RefreshCardOrWeapon(1);
    }

    /// <summary>
    /// Draws the main and secondary PVP weapon slots. Whenever a slot shows no weapon,
    /// AddFXForEquipNew is called with level and quality 0 instead of the weapon's values.
    /// </summary>
    void RefreshWeapon()
    {
        Transform trans = GetTrans("weapon1");
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();

        EquipData data = EquipSys.Instance.GetMainWeapon(WeaponSwapType.PVP, true);
        if (EquipSys.CheckEquipAvailable(data))
        {
            SetActive(GetTrans(trans, "icon"), true);
            SetSprite(GetTrans(trans, "icon"), data.m_tableData.icon);
            SetActive(GetTrans(trans, "frame"), true);
            SetQulity(GetTrans(trans, "quality"), data.m_tableData.quality);
            SetActive(GetTrans(trans, "label_star"), data.m_tableData.star > 0);
            SetLabel(GetTrans(trans, "label_star"), WindowRoot.GetEquipStarText(data.m_tableData.star));
            WindowRoot.SetEquipPinJie(GetTrans(trans, "pinjie"), data.m_promotionLv);
            AddFXForEquipNew(trans, data.m_promotionLv, data.m_tableData.quality, 1f, 101);
        }
        else
        {
            SetActive(GetTrans(trans, "icon"), false);
            SetActive(GetTrans(trans, "frame"), false);
            SetActive(GetTrans(trans, "pinjie"), false);
            SetActive(GetTrans(trans, "label_star"), false);
            AddFXForEquipNew(trans, 0, 0, 1f, 101);
        }

        trans = GetTrans("weapon2");
        EquipData data2 = EquipSys.Instance.GetSecondaryWeapon(WeaponSwapType.PVP);
        // The secondary slot has three states: locked, showing the SecondWeapon unlock level;
        // unlocked but empty, showing no_equip; and equipped.
        if (!EquipSys.CheckCanWearSecondaryWeapon())
        {
            SetActive(GetTrans(trans, "lock"), true);
            SetLabel(GetTrans(trans, "lock_level"), ("lv" + OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SecondWeapon)));
            SetActive(GetTrans(trans, "icon"), false);
            SetActive(GetTrans(trans, "frame"), false);
            SetActive(GetTrans(trans, "no_equip"), false);
            SetActive(GetTrans(trans, "label_star"), false);
            SetActive(GetTrans(trans, "pinjie"), false);
            AddFXForEquipNew(trans, 0, 0, 1f, 101);
        }
        else
        {
            SetActive(GetTrans(trans, "lock"), false);
            if (!EquipSys.CheckEquipAvailable(data2))
            {
                SetActive(GetTrans(trans, "icon"), false);
                SetActive(GetTrans(trans, "frame"), false);
                SetActive(GetTrans(trans, "no_equip"), true);
                SetActive(GetTrans(trans, "label_star"), false);
                SetActive(GetTrans(trans, "pinjie"), false);
                AddFXForEquipNew(trans, 0, 0, 1f, 101);
            }
            else
            {
                SetActive(GetTrans(trans, "no_equip"), false);
                SetActive(GetTrans(trans, "icon"), true);
                SetActive(GetTrans(trans, "frame"), true);
                SetSprite(GetTrans(trans, "icon"), data2.m_tableData.icon);
                SetQulity(GetTrans(trans, "quality"), data2.m_tableData.quality);
                SetActive(GetTrans(trans, "label_star"), data2.m_tableData.star > 0);
                SetLabel(GetTrans(trans, "label_star"), WindowRoot.GetEquipStarText(data2.m_tableData.star));
                WindowRoot.SetEquipPinJie(GetTrans(trans, "pinjie"), data2.m_promotionLv);
                AddFXForEquipNew(trans, data2.m_promotionLv, data2.m_tableData.quality, 1f, 101);
            }
        }

        // The swap button is greyed whenever the PVP secondary weapon fails CheckEquipAvailable.
        SetGray(GetTrans("swapweapon_btn"), !EquipSys.CheckEquipAvailable(data2));
    }

    /// <summary>
    /// Type 0 redraws cards only, type 1 weapons only, and any value above 1 both; the total
    /// defence combat label is updated every time. Example: type 2 passes type &gt; 0, calls
    /// RefreshWeapon, is not 1, and so continues into the card slots.
    /// </summary>
    void RefreshCardOrWeapon(int type = 0)
    {
        SetLabel(GetTrans(GetTrans("power_root"), "value"), CombatValue.GetCurrentTotalDefCombat());

        if (type > 0)
        {
            RefreshWeapon();
            if (type == 1)
            {
                return;
            }
        }
        Transform teamRoot = GetTrans("card_root");
        Transform cardTrans = null;

        // The card list under team key 7 fills the slots in order. Slots past its count, or all
        // three when the key is missing, get card id 0.
        List<int> selectedCardList = new List<int>();
        if (CCardSys.Instance.m_cardTeamList.ContainsKey(7))
        {
            selectedCardList = CCardSys.Instance.m_cardTeamList[7];
        }
        for (int i = 1; i < 4; i++)
        {
            cardTrans = GetTrans(teamRoot, "hero" + i);
            if (selectedCardList.Count >= i)
            {
                InitCard(cardTrans, selectedCardList[i - 1], i, 15);
            }
            else
            {
                InitCard(cardTrans, 0, i, 1);
            }
        }

        teamRoot = GetTrans("card_team_root");
        // When NeedTipChangeCard is true, the red dot, text 1528 and the fx_gengqiangfujiang
        // object are shown; otherwise text 1527 is shown with the dot and effect hidden.
        if (NeedTipChangeCard())
        {
            SetActive(GetTrans(teamRoot, "redpot"), true);
            SetLabel(GetTrans(teamRoot, "card_tittle"), TextData.GetText(1528));
            SetActive(GetTrans("fx_gengqiangfujiang"), true);
        }
        else
        {
            SetActive(GetTrans(teamRoot, "redpot"), false);
            SetLabel(GetTrans(teamRoot, "card_tittle"), TextData.GetText(1527));
            SetActive(GetTrans("fx_gengqiangfujiang"), false);
        }
    }
    //有副将替代。需要进入界面的时候就检查
    bool NeedTipChangeCard()
    {
        // At or above the level read from constant 190023 the tip never shows. Below it,
        // currOpenIndex is the number of card slots the level unlocks (0 to 3, highest unlock
        // checked first). The tip shows when both the enabled card count and the unlocked count
        // exceed the cards already placed under key 7. Example: 2 unlocked, 1 placed, 3 enabled
        // gives true.
        if (CAccMgr.Instance.Level >= ConstantsData.GetValue(190023))
        {
            return false;
        }

        int currOpenIndex = 0;
        int currSettedCount = 0;
        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Fujiang3))
        {
            currOpenIndex = 3;
        }
        else if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Fujiang2))
        {
            currOpenIndex = 2;
        }
        else if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Fujiang1System))
        {
            currOpenIndex = 1;
        }

        if (CCardSys.Instance.m_cardTeamList.ContainsKey(7))
        {
            currSettedCount = CCardSys.Instance.m_cardTeamList[7].Count;
        }

        if (CCardSys.Instance.GetEnableCardList().Count > currSettedCount && currOpenIndex > currSettedCount)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Ends the duel cooldown locally and in PVPSys. Zeroing m_lastRefreshCDTime stops the Update
    /// calls, the main-city red point is raised only if attempts remain, and the multi button goes
    /// back to its refresh label.
    /// </summary>
    void ClearCD()
    {
        m_lastRefreshCDTime = 0;
        m_duelCDTime = 0;
        m_isDuelCD = false;
        pvp_sys.ResetCDTime();
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.ArenaSystem, m_data[0].times > 0);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkPvpRedPoint);

        SetActive(GetTrans("time_cd"), false);
        SetActive(GetTrans(GetTrans("multi_btn"), "cost_root"), false);

        SetActive(GetTrans("refresh_enemy_label"), true);
        SetLabel(GetTrans("refresh_enemy_label"), TextData.GetText(EnumText.ET_Refresh));
        SetActive(GetTrans("multi_btn"), true);
        SetActive(GetTrans("times_btn"), false);
    }

    void RefreshCD()
    {
        // Seconds left are truncated and shown as MM:SS; for example 125.7 becomes 125, shown as
        // 02:05. When no time is left, control passes to ClearCD.
        double delta = m_duelCDTime - TimerSys.Instance.GetCurrentDoubleTime();
        if (delta <= 0)
        {
            ClearCD();
            return;
        }

        int time = (int)delta;
        string _time = string.Format("{0:D2}", time / 60);
        _time += ":" + string.Format("{0:D2}", time % 60);

        // The first tick switches the panel into cooldown mode once: the red point goes off, the
        // timer and cost show, and the button label changes to the duel-now text.
        if (!m_isDuelCD)
        {
            m_isDuelCD = true;
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.ArenaSystem, false);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkPvpRedPoint);

            SetActive(GetTrans("time_cd"), true);
            SetActive(GetTrans(GetTrans("multi_btn"), "cost_root"), true);

            SetActive(GetTrans("refresh_enemy_label"), false);
            SetLabel(GetTrans("cost_value"), 10);
            SetLabel(GetTrans("multi_btn_label"), TextData.GetText(EnumText.ET_DuelImme));
        }
        SetLabel(GetTrans("time_cd"), TextData.GetText(400258) + " [0eef48]" + _time);
        // Stamping the redraw time is what makes Update keep calling back about once per second;
        // the direct call from RefreshSelfInfo starts this chain.
        m_lastRefreshCDTime = TimerSys.Instance.GetCurrentDoubleTime();
        SetActive(GetTrans("multi_btn"), true);
        SetActive(GetTrans("times_btn"), false);
    }


    void Update()
    {
        base.Update();

        //刷新CD
        if (m_lastRefreshCDTime > 0)
        {
            // The strict comparison with 1.0 means redraws are slightly more than one second
            // apart.
            if (TimerSys.Instance.GetCurrentDoubleTime() - m_lastRefreshCDTime > 1.0f)
            {
                RefreshCD();
            }
        }
    }

    /// <summary>
    /// Uses m_cost from the last CheckBuyTimes call, made through GetMultiBtnState. A cost of 0
    /// hides the price and button label and shows times_out_desc instead.
    /// </summary>
    void ShowBuyTimes()
    {
        SetActive(GetTrans("time_cd"), false);
        SetActive(GetTrans("multi_btn"), false);
        SetActive(GetTrans("times_btn"), true);

        SetLabel(GetTrans("timeScost_value"), m_cost);
        SetLabel(GetTrans("times_btn_label"), TextData.GetText(EnumText.ET_Buy));

        bool isEmpty = m_cost <= 0;
        SetActive(GetTrans(GetTrans("times_btn"), "cost"), !isEmpty);
        SetActive(GetTrans("times_btn_label"), !isEmpty);
        SetActive(GetTrans("times_out_desc"), isEmpty);
    }

    /// <summary>
    /// Returns 1 when attempts remain during cooldown and 2 when attempts remain without one. Out
    /// of attempts, it returns 4 if a purchase is allowed, 3 if not and the VIP level is below 18,
    /// and 5 otherwise. With zero attempts it runs CheckBuyTimes, which also updates m_cost.
    /// </summary>
    int GetMultiBtnState()
    {
        if (m_data[0].times > 0)
        {
            if (pvp_sys.IsCD())
            {
                return 1;
            }//可以立即挑战
            else
            {
                return 2;
            }//可以刷新
        }
        else
        {
            if (CheckBuyTimes())
            {
                return 4;
            }//可以购买
            else
            {
                if (VipSys.Instance.GetVipLv() < 18)
                {
                    return 3;
                }//可以购买VIP
                else
                {
                    return 5;
                }//不可以购买时间啥也不显示
            }
        }
    }

    void HandleMultiBtn()
    {
        // State 5 matches no case, so the click does nothing. States 1 and 4 ask for confirmation
        // first, and the confirm window's OK callback sends the request.
        switch (GetMultiBtnState())
        {
            case 1:
                HandleErrorWindow.m_contentStr = TextData.GetText(EnumText.ET_PVPResetCD);
                HandleErrorWindow.m_okCallBack = (object p1, object p2) =>
                {
                    SendResetCD();
                };
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
                break;
            case 2:
                SendRefreshData();
                break;
            case 3:
                BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_PVPCantBuy);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window);
                break;
            case 4:
                HandleErrorWindow.m_contentStr = TextData.GetText(EnumText.ET_PVPBuyTimes, m_cost.ToString());
                HandleErrorWindow.m_okCallBack = (object p1, object p2) =>
                {
                    SendBuyTimes();
                };
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
                break;
        }
    }
    void RefreshSelfInfo()
    {
        Transform trans = GetTrans("self_info");
        SetLabel(GetTrans(trans, "cur_value"), m_data[0].currRank);
        // Attempts are shown against a fixed maximum of 5.
        SetLabel(GetTrans(trans, "times_value"), (m_data[0].times) + "/5");

        switch (GetMultiBtnState())
        {
            case 1:
                SetActive(GetTrans("multi_btn"), true);
                // The cooldown end is anchored to the local clock at this moment, so each redraw
                // of the self panel restarts it from the server CDTime.
                m_duelCDTime = TimerSys.Instance.GetCurrentDoubleTime() + m_data[0].CDTime;
                RefreshCD();
                break;
            case 2:
                SetActive(GetTrans("multi_btn"), true);
                ClearCD();
                break;
            case 3:
            case 4:
                ShowBuyTimes();
                break;
            // No purchase is possible here, so the timer, the multi button and its cost are all
            // hidden.
            case 5:
                SetActive(GetTrans("time_cd"), false);
                SetActive(GetTrans("multi_btn"), false);
                SetActive(GetTrans(GetTrans("multi_btn"), "cost_root"), false);
                break;
        }
    }

    /// <summary>
    /// Sorts the opponent list in place by ascending rank, which also reorders m_data[0].opponent,
    /// then fills up to three cards. Card i's opponent is copied into m_enemyList[i].base_data,
    /// which duel requests and CheckHistoryRank read later.
    /// </summary>
    void RefreshEnemyInfo()
    {
        string objName = null;
        Transform trans = null;

        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        List<Opponent> list = m_data[0].opponent;
        // A null list returns before any card is touched, so the previous cards stay as they were.
        if (list == null)
            return;
        if (list.Count > 1)
        {
            list.Sort(delegate(Opponent x, Opponent y)
            {
                // Subtraction comparator giving ascending rank; for example ranks 30, 12, 45
                // become 12, 30, 45.
                return (x.rank - y.rank);
            });
        }
        bool hasEnemy = false;
        for (int i = 0; i < 3; ++i)
        {
            objName = "hero_card_" + i;
            trans = GetTrans(objName);

            if (i >= list.Count)
            {
                SetActive(trans, false);
            }
            else
            {
                SetActive(trans, true);
                hasEnemy = true;

                SetSprite(GetTrans(trans, "hero_pic"), GetHeadByAvatar(list[i].avtar));
                SetLabel(GetTrans(trans, "level_value"), list[i].level);
                SetLabel(GetTrans(trans, "name"), list[i].name);
                SetLabel(GetTrans(trans, "ranking_value"), list[i].rank);
                SetLabel(GetTrans(trans, "strength_value"), list[i].fight);
                // Enemy slots beyond the list length keep whatever base_data they held before.
                m_enemyList[i].base_data = list[i];
            }
        }

        // With no opponents, text 1216 is shown in place of the cards.
        if (!hasEnemy)
        {
            SetActive(GetTrans("rank_1_label"), true);
            SetLabel(GetTrans("rank_1_label"), TextData.GetText(1216));
        }
        else
        {
            SetActive(GetTrans("rank_1_label"), false);
        }
    }

    void GoFight()
    {
        GameRoot.Instance.ChangeState(JalvoLiaStateType.PVPState);
    }
    /// <summary>
    /// Zeroes start_time on every enemy entry; it runs before each redraw from new arena data.
    /// </summary>
    void ClearEnemyDetailData()
    {
        for (int i = 0; i < m_enemyList.Length; ++i)
        {
            m_enemyList[i].start_time = 0;
        }
    }
    void SendGetEnemyInfo(int index)
    {
        pvp_sys.SetObserveIndex(index);
        int window = 2;
        GameRoot.GetGameSystem<PVPSys>().OpenPvpInfoWin(window);
    }

    /// <summary>
    /// Sends the chosen opponent's rid and rank. A reply carrying arenaStartRsp leaves the scene,
    /// stores the detail info on that enemy entry and switches the game to PVPState.
    /// SendRefreshData is passed as the request's second callback.
    /// </summary>
    void SendRequestDuel()
    {
        CSPackageBody body = new CSPackageBody();
        body.arenaStartReq = new CSArenaStartReq();
        body.arenaStartReq.rid = m_enemyList[m_duelIndex].base_data.rid;
        body.arenaStartReq.rank = m_enemyList[m_duelIndex].base_data.rank;
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_ARENA_START, body,
            delegate(SCPackage msg)
            {
                if (msg.body != null && msg.body.arenaStartRsp != null)
                {
                    EventSys.Instance.AddEvent(EEventType.SelfLeaveScene);
                    CCountryBorderPVPSys.Instance.ExiteGameToFuBen();
                    m_enemyList[m_duelIndex].data = msg.body.arenaStartRsp.detailInfo;
                    SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1);

                    GoFight();
                    DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_jinjichang_Ex);
                }
            }, SendRefreshData
        );
    }
    /// <summary>
    /// The reply content is not examined; any reply passed to this callback clears the cooldown
    /// locally.
    /// </summary>
    void SendResetCD()
    {
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_ARENA_RESET_CD, null,
            delegate(SCPackage msg)
            {
                PlayerDelayUISound(EnumUISounds.UI_Arena_Reset_1);
                ClearCD();
               
            }
        );
    }
    /// <summary>
    /// Updates the local counters instead of refetching: one more purchase and one more attempt. It
    /// then redraws the self panel, which moves the button back to state 1 or 2.
    /// </summary>
    void SendBuyTimes()
    {
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_ARENA_BUY_TIMES, null,
            delegate(SCPackage msg)
            {
                ++m_data[0].buy_times;
                ++m_data[0].times;
                RefreshSelfInfo();
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.ArenaSystem, true);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkPvpRedPoint);
            }
        );
    }

    /// <summary>
    /// Replaces element 0 of the shared array, so PVPSys sees the new data too. Only the opponents
    /// are redrawn here, not the self panel or the cards.
    /// </summary>
    void SendRefreshData()
    {
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_ARENA_DATA, null,
            delegate(SCPackage msg)
            {
                if (msg.body != null && msg.body.arenaDataRsp != null)
                {
                    m_data[0] = msg.body.arenaDataRsp;
                    ClearEnemyDetailData();
                    RefreshEnemyInfo();
                    PlayUISound(EnumUISounds.ES_Read);
                }
            }
        );
    }
    /// <summary>
    /// When the arena store needs data, it first requests the shop list and opens the store only on
    /// errno 0. Otherwise it opens the store at once, both times with argument 4.
    /// </summary>
    void OpenArenaWindow()
    {
        if (StoreSys.Instance.CheckNeedInitData(StoreSys.EnumStoreType.EST_Arenal))
        {
            CSPackageBody body = new CSPackageBody();
            body.ShopPayUpdateReq = new CSShopPayUpdateReq();
            body.ShopPayUpdateReq.shopid = StoreSys.Instance.GetStoreID(StoreSys.EnumStoreType.EST_Arenal);
            body.ShopPayUpdateReq.ispay_update = false;

            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_SHOP_PAYUPDATA, body,
                (SCPackage msg) =>
                {
                    if (msg.head.errno == 0)
                    {
                        StoreSys.Instance.InitData(StoreSys.EnumStoreType.EST_Arenal, msg.body.ShopPayUpdateRsp.shop);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.store_ui_window, true, 4);
                    }
                }
            );
            
        }
        else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.store_ui_window, true, 4);
        }
    }
}
