/*
 * Shows an equipment inheritance result, with the old item beside the item now equipped in a slot,
 * for either a strength-level or a red-equipment inheritance. A caller first stores the old item
 * and its strength level in static fields through SetInheritEquipedEquip. It then calls
 * ShowEquipInherit with the slot, which picks the inheritance type and opens the window with the
 * slot as its state. Opening draws both items, clears the static data, and starts a per-second
 * countdown that closes the window when it runs out. Closing posts attack combat-value and
 * weapon-window refresh events.
 */
using UnityEngine;
using zenrelin;

public class ShowInheritWindow : WindowRoot
{
    private enum InheritType
    {
        EquipStrength=1,
        RedEquip=2,
    }
    private Transform m_btnHintTrans;
    private Transform m_title;

    /// <summary>
    /// Static so values set before the window opens are still there when InitWindowDetail reads
    /// them; ResetBakData clears them after each open.
    /// </summary>
    private static EquipData m_oldEquip = null;
    private static int m_curEquipStrengthLv = 0;

    /// <summary>
    /// Set by ShowEquipInherit and read when the window picks its labels and decides on the hint
    /// arrow.
    /// </summary>
    private static ShowInheritWindow.InheritType nowInheritType = InheritType.EquipStrength;

    /// <summary>
    /// Seconds left on the auto-close countdown, shown on the button and decremented by
    /// RefreshBtnCount.
    /// </summary>
    int m_count;
    int m_evId = -1;

    public static void SetInheritEquipedEquip(EquipData ed, int strengthLv)
    {
        m_oldEquip = ed;
        m_curEquipStrengthLv = strengthLv;
    }

    public static void ShowEquipInherit(int pos, bool isStrength = true)
    {
        if (!EquipSys.CheckEquipAvailable(m_oldEquip) || m_oldEquip.m_tableData == null)
        {
            return;
        }

        // A strength inheritance opens only when the old item's strength level is above zero. With
        // isStrength false it opens as a red-equipment inheritance. A strength request for an
        // unstrengthened item opens nothing.
        if (m_oldEquip.m_strengthLv > 0 & isStrength)
        {
            nowInheritType = InheritType.EquipStrength;
            // pos becomes the window's state, which InitWindowDetail uses as the equipped slot to
            // compare against.
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.intensify_transition_ui_window, true, pos, "");
        }
        else if (!isStrength)
        {
            nowInheritType = InheritType.RedEquip;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.intensify_transition_ui_window, true, pos, "");
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetLabelText();
    }

    public override void InitWindow(bool open = true, int state = 0)
    {
        base.InitCamera(open, false, false);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail(state);
        }
        else
        {
            // Closing tells other windows to refresh the attack combat value and the weapon
            // window.
            EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange,
                CombatValue.CombatValueType.AttackCombat);
            EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow);
        }
    }

    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        RefreshBtnCount();
    }

    private void InitWindowDetail(int pos)
    {
        // Both items are drawn before ResetBakData, because these two methods read the static
        // fields that it clears.
        InitOldEquip();
        InitCurEquip(pos);

        ResetBakData();
        InitCloseWindowTimer();

        if (nowInheritType == InheritType.EquipStrength)
        {
            SetLabel(m_btnHintTrans, TextData.GetText(EnumText.ET_EquiipInheritDesc));
            SetLabel(m_title, TextData.GetText(2003102));
        }
        else
        {
            SetLabel(m_btnHintTrans, TextData.GetText(2003101));
            SetLabel(m_title, TextData.GetText(2003103));
        }

    }

    /// <summary>
    /// Shows the current count and then decrements it. Example: a constant of 5 shows 5 down to 0
    /// over six ticks, and the sixth tick drops the count to -1 and closes the window.
    /// </summary>
    void RefreshBtnCount()
    {
        SetLabel(GetTrans(GetTrans("btn"), "hint_label"),
            TextData.GetText(EnumText.ET_EquipInheritBtnText, m_count.ToString()));
        m_count--;
        if (m_count < 0)
        {
            InitWindow(false, 0);
        }
    }

    void InitCloseWindowTimer()
    {
        m_count = (int) ConstantsData.GetValue(EnumConstants.EquipInheritCloseTime);
    }

    void SetLabelText()
    {
        m_title = GetTrans("title");
        m_btnHintTrans = GetTrans("hint_label");
        // Runs once at creation, so the button shows the full countdown before the first tick.
        SetLabel(GetTrans(GetTrans("btn"), "hint_label"),
            TextData.GetText(EnumText.ET_EquipInheritBtnText,
                ((int) ConstantsData.GetValue(EnumConstants.EquipInheritCloseTime)).ToString()));
    }

    void InitOldEquip()
    {
        // Without a usable stored old item the window closes itself.
        if (!EquipSys.CheckEquipAvailable(m_oldEquip) || m_oldEquip.m_tableData == null)
        {
            InitWindow(false, 0);
            return;
        }

        Transform oldItemRoot = GetTrans("item");
        ResItem tableData = m_oldEquip.m_tableData;
        LoadIcon(oldItemRoot, tableData.icon);
        SetQulity(GetTrans(oldItemRoot, "frame"), tableData.quality);
        SetLabel(GetTrans(oldItemRoot, "name"),
            TortaDorString.LinkString(GetQualityColorByQuality(tableData.quality),
                GetEquipPinJieText(m_oldEquip.m_promotionLv), tableData.name));
        // The strength label is shown only for levels above zero, as "+N".
        SetActive(GetTrans(oldItemRoot, "lv"), m_oldEquip.m_strengthLv > 0);
        SetLabel(GetTrans(oldItemRoot, "lv"), TortaDorString.LinkString("[19d42b]", "+", m_oldEquip.m_strengthLv));
        SetEquipPinJie(GetTrans(oldItemRoot, "pinjie"), m_oldEquip.m_promotionLv);

        AddFXForEquipNew(oldItemRoot, m_oldEquip.m_promotionLv, tableData.quality, 1f, 4);
        SetLabel(GetTrans(oldItemRoot, "star"), GetEquipStarText(m_oldEquip.m_tableData.star));
    }

    void InitCurEquip(int pos)
    {
        Transform curItemRoot = GetTrans("item2");
        EquipData curItemData = EquipSys.Instance.GetEquipedEquip(pos);
        // An empty or unusable slot only hides the right-hand item; the window stays open.
        if (!EquipSys.CheckEquipAvailable(curItemData) || curItemData.m_tableData == null)
        {
            SetActive(curItemRoot, false);
            return;
        }
        SetActive(curItemRoot, true);
        ResItem tableData = curItemData.m_tableData;
        LoadIcon(curItemRoot, tableData.icon);
        SetQulity(GetTrans(curItemRoot, "frame"), tableData.quality);
        SetLabel(GetTrans(curItemRoot, "name"),
            TortaDorString.LinkString(GetQualityColorByQuality(tableData.quality),
                GetEquipPinJieText(curItemData.m_promotionLv), tableData.name));
        SetActive(GetTrans(curItemRoot, "num"), false);
        SetActive(GetTrans(curItemRoot, "lv"), curItemData.m_strengthLv > 0);
        SetLabel(GetTrans(curItemRoot, "lv"), TortaDorString.LinkString("[19d42b]", "+", curItemData.m_strengthLv));
        // The hint arrow appears only for a strength inheritance where the new item's level
        // exceeds the stored old level. Example: stored level 5 and current level 7 show it.
        SetActive(GetTrans(curItemRoot, "hint_arrows"),
            curItemData.m_strengthLv > m_curEquipStrengthLv &&
            nowInheritType == ShowInheritWindow.InheritType.EquipStrength);
        // Cleared right after its only use here; ResetBakData clears it again.
        m_curEquipStrengthLv = 0;
        SetEquipPinJie(GetTrans(curItemRoot, "pinjie"), curItemData.m_promotionLv);

        AddFXForEquipNew(curItemRoot, curItemData.m_promotionLv, tableData.quality, 1f, 4);
        SetLabel(GetTrans(curItemRoot, "star"), GetEquipStarText(curItemData.m_tableData.star));
    }

    void ResetBakData()
    {
        m_curEquipStrengthLv = 0;
        m_oldEquip = null;
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (null == gb)
        {
            return;
        }

        base.HandleWidgetClick(gb);

        if (null == gb)
        {
            return;
        }

        string name = gb.name;

        if (name == "btn" || name == "btn_close")
        {
            InitWindow(false, 0);
        }
    }
}
