/*
 * Runs the guild creation dialog. The player either names a new guild or picks the saved guild
 * record cached by GuildSys, then pays with gold or diamonds. CreateWindow caches transforms and
 * reads the cooldown once. Each open runs InitUI, which selects the saved option when the cached
 * record has a name. Both pay buttons check the saved-guild cooldown before passing the typed
 * name, a currency code and m_createNewGuild to m_onCreateClicked. UpdatePerSecond keeps the
 * countdown label current.
 */
using System;
using UnityEngine;
using tortador;
using zenrelin;

public class HandleGuildCreateWindow : WindowRoot
{
    #region 数据变量
    /// <summary>
    /// Raised by a pay button with the input text, the currency code (1 for gold, 2 for diamond)
    /// and whether the new-guild option is selected.
    /// </summary>
    public Action<string, int, bool> m_onCreateClicked;

    private Transform m_input = null;
    private Transform m_goldNum = null;
    private Transform m_diamondNum = null;
    private Transform m_timeTrans = null;
    /// <summary>
    /// Set on the first SetAndSelectCreateType call after an open, so the saved guild's name, level
    /// and experience labels are filled once per open.
    /// </summary>
    private bool m_setSaveGuild = false;
    /// <summary>
    /// Cleared when the countdown drops below zero, which stops SetSaveGuildTime from touching the
    /// timer until InitUI sets it again.
    /// </summary>
    private bool m_updateTime = false;
    /// <summary>
    /// Added to the saved record's time to get the moment the cooldown ends.
    /// </summary>
    private int m_saveDisbandGuildTime = 0;
    private bool m_createNewGuild = true;

    private SCGuildShowCreateOptionRsp m_saveGuildInfo;
    #endregion

    #region 窗体
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            InitUI();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetUIElement();

        m_saveDisbandGuildTime = (int)ConstantsData.GetValue(501919);
    }

    void SetUIElement()
    {
        m_input = GetTrans(GetTrans(GetTrans("body"), "content"), "input");
        m_timeTrans = GetTrans(GetTrans("save_time"), "numb");
    }

    void InitUI()
    {
        m_setSaveGuild = false;
        m_updateTime = true;
        // Without a UIInput the rest of setup is skipped, including the currency label lookups and
        // the option selection.
        UIInput input = m_input.GetComponent<UIInput>();
        if (NullUtil.IsNull(input))
        {
            return;
        }
        input.defaultText = TextData.GetText(EnumText.ET_GuildNameText);
        m_goldNum = GetTrans(GetTrans(GetTrans("gold"), "btn_gold"), "num");
        m_diamondNum = GetTrans(GetTrans(GetTrans("diamond"), "btn_diamond"), "num");
        // Refetched on each open, so the window reflects GuildSys's current cache; an empty name
        // means there is no saved guild.
        m_saveGuildInfo = GuildSys.Instance.m_cachedSaveGuildInfo;
        if (string.IsNullOrEmpty(m_saveGuildInfo.name))
        {
            SetAndSelectCreateType(true);
        }
        else
        {
            SetAndSelectCreateType(false);
        }
    }

    /// <summary>
    /// Gold goes through GetShowNumber while diamonds show the raw count; the labels only exist
    /// once InitUI has run.
    /// </summary>
    public void RefreshWindow(int gold, int diamond)
    {
        SetLabel(m_diamondNum, diamond);
        SetLabel(m_goldNum, GetShowNumber(gold));
    }
    #endregion

    #region 按钮事件
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }
        string name = gb.name;
        switch (name)
        {
            case "btn_diamond":
                OnDiamondClicked();
                break;
            case "btn_gold":
                OnGoldClicked();
                break;
            case "back":
            case "btn_close":
                InitWindow(false);
                break;
            case "btn_create_save":
                SetAndSelectCreateType(false);
                break;
            case "btn_create_new":
                SetAndSelectCreateType(true);
                break;
        }
    }

    void OnDiamondClicked()
    {
        // Blocks the saved option while its cooldown runs. With time 1000, cooldown 3600 and
        // current time 2000 the result is 2600, so tip 68041 shows and no callback fires.
        if (!m_createNewGuild && m_saveGuildInfo.time + m_saveDisbandGuildTime - TimerSys.Instance.GetCurrentDateTime() > 0)
        {
            ShowTips(68041);
            return;
        }
        if (!NullUtil.IsNull(m_onCreateClicked) && !NullUtil.IsNull(m_input))
        {
            UIInput input = m_input.GetComponent<UIInput>();
            if (NullUtil.IsNull(input))
            {
                return;
            }
            m_onCreateClicked(input.value, 2, m_createNewGuild);
        }
    }

    void OnGoldClicked()
    {
        if (!m_createNewGuild && m_saveGuildInfo.time + m_saveDisbandGuildTime - TimerSys.Instance.GetCurrentDateTime() > 0)
        {
            ShowTips(68041);
            return;
        }
        if (!NullUtil.IsNull(m_onCreateClicked) && !NullUtil.IsNull(m_input))
        {
            UIInput input = m_input.GetComponent<UIInput>();
            if (NullUtil.IsNull(input))
            {
                return;
            }
            m_onCreateClicked(input.value, 1, m_createNewGuild);
        }
    }
    #endregion

    #region 清空指针，防止指针对象引用导致对象无法自动销毁
    public void ClearDelegate()
    {
        m_onCreateClicked = null;
    }
    #endregion

    #region 创建或保存选项事件处理
    void SetAndSelectCreateType(bool newGuild)
    {
        bool hasSaveGuildInfo = !string.IsNullOrEmpty(m_saveGuildInfo.name);
        // Asking for the saved option with no saved record is ignored, and the current selection
        // stays.
        if (!newGuild && !hasSaveGuildInfo)
        {
            return;
        }
        m_createNewGuild = newGuild;
        SetActive(GetTrans("ico_create_new"), newGuild);
        SetActive(GetTrans("ico_create_save"), !newGuild);
        SetActive(GetTrans("save_guild_root"), hasSaveGuildInfo);
        SetActive(GetTrans("non_save_guild_text"), !hasSaveGuildInfo);
        // Greys the name field in saved mode and the saved-guild panel in new mode, so only the
        // active option looks enabled.
        SetGray(m_input, !newGuild, true);
        SetGray(GetTrans("save_guild_root"), newGuild, false);

        if (!newGuild)
        {
            // Shows the countdown at once instead of waiting for the next UpdatePerSecond tick.
            SetSaveGuildTime();
        }

        if (!m_setSaveGuild)
        {
            m_setSaveGuild = true;
            SetLabel(GetTrans("save_guild_name"), m_saveGuildInfo.name);
            SetLabel(GetTrans("save_guild_lv"), TortaDorString.LinkString("Lv", m_saveGuildInfo.level));
            ResGuild entry = ResourceSys.Instance.GetEntry <ResGuildList>(m_saveGuildInfo.level) as ResGuild;
            if (entry != null)
            {
                SetLabel(GetTrans("save_guild_exp"), TortaDorString.LinkString(m_saveGuildInfo.exp, '/', entry.exp));
            }
        }
    }

    void SetSaveGuildTime()
    {
        if (m_updateTime && !string.IsNullOrEmpty(m_saveGuildInfo.name) && m_timeTrans != null)
        {
            int timeLeft = m_saveGuildInfo.time + m_saveDisbandGuildTime - TimerSys.Instance.GetCurrentDateTime();
            // At exactly zero the timer still shows, while the pay buttons, which test for more
            // than zero, already let the player go ahead.
            if (timeLeft >= 0)
            {
                SetActive(m_timeTrans.parent, true);
                SetLabel(m_timeTrans, TortaDorTools.GetTimeStrHourMinSec(timeLeft));
            }
            else
            {
                m_updateTime = false;
                SetActive(m_timeTrans.parent, false);
            }
        }
    }

    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        SetSaveGuildTime();
    }
    #endregion
}
