/*
 * Lets a guild member start a peach party at one of three tiers by spending items, and choose one
 * tier to open automatically. InitWindow and the GuildPeachPartyAction event reload state from
 * GuildSys, fill the open0 to open2 entries and restore the auto highlight. UpdatePerSecond keeps
 * the status label counting down. A tier button checks the pack and sends an open request. An
 * autoopen toggle asks for confirmation in the shared error window and then sends an auto request.
 * m_curAutoTrans and m_curAutoIndex track the chosen auto tier, and server replies or the
 * GuildPanTaoHuiAuto event update them.
 */
using UnityEngine;
using tortador;
using zenrelin;

public class HandleGuildPeachPartyOpenWindow : WindowRoot
{
    /// <summary>
    /// -1 when guild peach data is missing; 0 and 1 each select their own label, and any other
    /// value shows the ended text.
    /// </summary>
    private int m_peachPartyState;
    /// <summary>
    /// Compared with Time.realtimeSinceStartup, truncated to whole seconds, to get the time left.
    /// </summary>
    private long m_endTime;
    /// <summary>
    /// -1 means no auto tier; otherwise this holds auto type 1 to 3, which is one more than the
    /// entry index.
    /// </summary>
    private int m_curAutoIndex = -1;
    private Transform m_curAutoTrans = null;
    private Transform m_stateLable = null;

    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_stateLable = GetTrans(GetTrans("hint_bottom"), "label");

        EventSys.Instance.AddHander(EEventType.GuildPeachPartyAction, delegate(EEventType eventId, object p1, object p2)
        {
            InitWindowDetail();
        });

        EventSys.Instance.AddHander(EEventType.GuildPanTaoHuiAuto, delegate(EEventType eventId, object p1, object p2)
        {
            RefreshAutoButtonState();
        });
    }

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail();
        }
    }

    private void InitWindowDetail()
    {
        if (null == GuildSys.Instance
        || null == GuildSys.Instance.m_data
        || null == GuildSys.Instance.m_data.m_peachInfo)
        {
            // With -1 the per-second refresh returns early, so this message stays on the label.
            m_peachPartyState = -1;
            SetLabel(m_stateLable, "Guild Peach Info Null");
        }
        else
        {
            m_peachPartyState = GuildSys.Instance.m_data.m_peachInfo.status;
            m_endTime = (long)GuildSys.Instance.m_data.m_peachPartyEndTime;
        }

        SetPeachPartyItem();
        SetPeachPartyState();

        // An auto type of 0 leaves no entry highlighted.
        InitAutoButtonState(GuildSys.Instance.GetPeachPartyAutoType());
    }

    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();

        SetPeachPartyState();
    }

    private void SetPeachPartyState()
    {
        if (-1 == m_peachPartyState)
        {
            return;
        }

        if (0 == m_peachPartyState)
        {
            SetLabel(m_stateLable, TextData.GetText(1100106));

            return;
        }

        if (1 == m_peachPartyState)
        {
            // For example, an end time of 1000 with 940 seconds since startup leaves 60 seconds.
            // At zero or below the state moves to 2, so later ticks go straight to the ended text.
            long diffTime = m_endTime - (long)Time.realtimeSinceStartup;

            if (diffTime > 0)
            {
                string timeStr = TortaDorTools.GetTimeStrMinSec(diffTime);
                SetLabel(m_stateLable, TextData.GetText(1100108, new string[] { timeStr}));
            }
            else
            {
                m_peachPartyState = 2;
                SetLabel(m_stateLable, TextData.GetText(1100107));
            }

            return;
        }

        SetLabel(m_stateLable, TextData.GetText(1100107));
    }

    private void SetPeachPartyItem()
    {
        // Tier buttons are usable only when the red-point check passes and no party is already
        // open; otherwise they are greyed and made untouchable.
        bool open = GuildSys.Instance.CheckPeachPartyRedPoint();
        open = open && !GuildSys.Instance.IsPeachPartyOpen();

        ResourceSys rs = GameRoot.GetGameSystem<ResourceSys>();
        rs.GetTable<ResLevelFunction>();
        ResLevelFunctionItem levelFun = rs.GetEntry<ResLevelFunction>(CAccMgr.Instance.Level) as ResLevelFunctionItem;
        // Without a level row the multiplier falls back to 1.
        int peachexpNum = (null == levelFun) ? 1 : levelFun.peachexp;

        for (int i = 0; i < 3; ++i)
        {
            Transform item = GetTrans(TortaDorString.LinkString("open", i));
            // The reward shown is the tier's base award times the level multiplier; a base of 100
            // with a multiplier of 3 passes 300 to GetShowNumber.
            SetLabel(GetTrans(item, "num"), GetShowNumber((int)ConstantsData.GetValue(EnumConstants.penny_peach_award + i) * peachexpNum));

            // The button title shows the item count the tier needs, the same constant
            // OnClickPeachPartyItem checks against.
            SetLabel(GetTrans(GetTrans(item, "button"), "btn_title"), (int)ConstantsData.GetValue(EnumConstants.penny_need_item + i));
            SetGray(GetTrans(item, "button"), !open, false);

            if (!open)
            {
                SetUntouched(GetTrans(item, "button"), false);
            }
            else
            {
                Settouched(GetTrans(item, "button"), false);
            }
        }

        SetSprite(GetTrans(GetTrans("open0"), "gem"), "ico_yuanbao");
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (null == gb || !CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        if (gb == null)
            return;

        switch (gb.name)
        {
            case "button":
                {
                    OnClickPeachPartyItem(gb.transform);
                }
                break;
            case "btn_hide":
                {
                    InitWindow(false);
                }
                break;
            case "autoopen":
                {
                    HandleAutoButtonClick(gb.transform);
                }
                break;
        }
    }

    private void OnClickPeachPartyItem(Transform trans)
    {
        if (null == trans || null == trans.parent)
        {
            return;
        }

        string transName = trans.parent.name;
        // The tier is taken from the last character of the parent name, so open2 gives 2.
        int index = int.Parse(transName.Substring(transName.Length - 1));
        int needNum = (int)ConstantsData.GetValue(EnumConstants.penny_need_item + index);
        int haveItemCount = 0;
        int itemID = 0;

        // Tier 0 is paid with one item and tiers 1 and 2 with another; if the count is short,
        // HandleNotEnough runs and no request is sent.
        if (0 == index)
        {
            itemID = 100095;
            haveItemCount = PackSys.CreateInstance().GetSPItemCountByID(itemID);
        }
        else
        {
            itemID = 100030;
            haveItemCount = PackSys.CreateInstance().GetSPItemCountByID(itemID);
        }

        if (haveItemCount < needNum)
        {
            HandleNotEnough(itemID);

            return;
        }

        // Server types are 1-based, so entry index 0 sends type 1.
        OpenPeachParty(index + 1);
    }

    private void OpenPeachParty(int index)
    {
        if (null == GuildSys.Instance
        || null == GuildSys.Instance.m_data
        || null == GuildSys.Instance.m_data.m_guildInfo)
        {
            return;
        }

        CSPackageBody data = new CSPackageBody();
        data.guildPantaohuiOpenReq = new CSGuildPanTaoHuiOpenReq();
        data.guildPantaohuiOpenReq.gid = GuildSys.Instance.m_data.m_guildInfo.id;
        data.guildPantaohuiOpenReq.type = index;

        SendNetRequest(CS_CMD.CS_LOGIC_CMD_GUILD_PANTAOHUI_OPEN, data,
            delegate(SCPackage msg)
            {
                // Once the server accepts, the party data is pulled again and the window closes.
                GuildSys.Instance.PullPeachPartyData(GuildSys.Instance.SavePeachPartyData);
                InitWindow(false);
            });
    }

    private void HandleAutoButtonClick(Transform trans)
    {
        if (null != trans && null != trans.parent)
        {
            string transName = trans.parent.name;
            int index = int.Parse(transName.Substring(transName.Length - 1));

            string tips = "";
            int type = index;
            // Clicking the toggle of the current auto tier, matched by entry name, offers to
            // cancel; any other toggle offers to switch to that tier.
            if ((null != m_curAutoTrans) && (-1 != m_curAutoIndex) && (trans.parent.name == m_curAutoTrans.name))
            {
                tips = TextData.GetText(EnumText.ET_PanTaoHuiCancle);
                HandleErrorWindow.m_contentStr = tips;
                HandleErrorWindow.m_okCallBack = delegate(System.Object param1, System.Object param2)
                {
                    CancleAutoOpen(type, trans.parent);
                };
            }
            else
            {
                // Entry indices 0 to 2 map to auto types 1 to 3, and each picks its tier's
                // colour-tagged name for the confirmation text.
                switch (index)
                {
                    case 0:
                        {
                            tips = "[0eadef]" + TextData.GetText(EnumText.ET_PanTaoHuiTyp1);
                            type = 1;
                        }
                        break;
                    case 1:
                        {
                            tips = "[d335d1]" + TextData.GetText(EnumText.ET_PanTaoHuiTyp2);
                            type = 2;
                        }
                        break;
                    case 2:
                        {
                            tips = "[fe6d2d]" + TextData.GetText(EnumText.ET_PanTaoHuiTyp3);
                            type = 3;
                        }
                        break;
                }

                HandleErrorWindow.m_contentStr = TextData.GetText(EnumText.ET_ConfirmPanTaoHui, new string[] { tips });
                HandleErrorWindow.m_okCallBack = delegate(System.Object param1, System.Object param2)
                {
                    SetAutoOpen(type, trans.parent);
                };
            }

            // Nothing is sent until the player confirms in the error window, whose OK callback,
            // set above, makes the request.
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
        }
    }

    private void SetAutoOpen(int type, Transform parent)
    {
        CSPackageBody data = new CSPackageBody();
        data.guildPantaohuiAuto = new CSGuildPanTaoHuiAuto();
        data.guildPantaohuiAuto.type = type;
        // Setting auto sends day_num -1; cancelling sends type 0 with day_num 0.
        data.guildPantaohuiAuto.day_num = -1;

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_PANTAOHUI_AUTO, data,
                        delegate(SCPackage msg)
                        {
                            // The new entry is highlighted and the previous one cleared before the
                            // fields change, so m_curAutoTrans still points at the old entry here.
                            SetAutoPeachButtonState(parent, true);
                            SetAutoPeachButtonState(m_curAutoTrans, false);
                            m_curAutoTrans = parent;
                            m_curAutoIndex = type;
                            GuildSys.Instance.SetPeachPartyAutoType(type);
                        }
            );
    }

    private void CancleAutoOpen(int type, Transform parent)
    {
        CSPackageBody data = new CSPackageBody();
        data.guildPantaohuiAuto = new CSGuildPanTaoHuiAuto();
        data.guildPantaohuiAuto.type = 0;
        data.guildPantaohuiAuto.day_num = 0;

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_PANTAOHUI_AUTO, data,
                        delegate(SCPackage msg)
                        {
                            // Resetting the fields and storing 0 in GuildSys matches
                            // InitAutoButtonState, where 0 means no auto tier.
                            SetAutoPeachButtonState(parent, false);
                            m_curAutoTrans = null;
                            m_curAutoIndex = -1;
                            GuildSys.Instance.SetPeachPartyAutoType(0);
                        }
            );
    }

    private void InitAutoButtonState(int index)
    {
        if (0 != index)
        {
            // Auto type n is on entry open(n-1), so type 3 highlights open2.
            Transform item = GetTrans(TortaDorString.LinkString("open", index - 1));
            if (null != item)
            {
                SetAutoPeachButtonState(item, true);
                m_curAutoTrans = item;
                m_curAutoIndex = index;
            }
        }
    }

    private void RefreshAutoButtonState()
    {
        // The old highlight is cleared first because InitAutoButtonState only sets a highlight and
        // never removes one.
        SetAutoPeachButtonState(m_curAutoTrans, false);

        int serverType = GuildSys.Instance.GetPeachPartyAutoType();

        if (0 != serverType)
        {
            InitAutoButtonState(serverType);
        }
        else
        {
            m_curAutoTrans = null;
            m_curAutoIndex = -1;
        }
    }

    private void SetAutoPeachButtonState(Transform parent, bool enable)
    {
        Transform autoBg = GetTrans(parent, "autoopen");
        if (null != autoBg)
        {
            // The highlight is the bg child of the entry's autoopen node; if either node is
            // missing, nothing changes.
            Transform highBg = GetTrans(autoBg, "bg");
            if (null != highBg)
            {
                SetActive(highBg, enable);
            }
        }
    }
}
