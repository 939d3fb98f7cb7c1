/*
 * Shows one of several tip dialogs under topLeft, chosen by the state passed to InitWindow. Each
 * Init method first hides every child of topLeft and then shows its own dialog, filling in a
 * current amount where it has one. State 2 is also refreshed every second by UpdatePerSecond,
 * which rebuilds its recovery text.
 */
using UnityEngine;

//体力对话框
public class HandlePhysicalPowerWindow : WindowRoot
{
    /// <summary>
    /// Id of the item whose pack count is shown in state 4. Because the field is public, Unity
    /// serialization can override this default on the component.
    /// </summary>
    public int m_ornamentItemID = 100195;

    Transform m_physicalPowerLabel = null;
    Transform m_physicalPowerSnatchLabel = null;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open,false,-1,false);

        base.InitWindow(open, state);
        if (true == open)
        {
            InitWindowDetail(state);
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        // The state 2 label is cached here so the per-second refresh can write to it without a
        // lookup.
        m_physicalPowerLabel = GetTrans(GetTrans("physicPowerDialog"), "tipsMessage");
        m_physicalPowerSnatchLabel = GetTrans(GetTrans("physicPowerSnatchDialog"), "tipsMessage");
    }

    int m_currentState;
    /// <summary>
    /// m_currentState is kept so UpdatePerSecond knows which dialog to refresh. A state outside 0
    /// to 4 shows no new dialog and leaves whatever was visible before.
    /// </summary>
    void InitWindowDetail(int state)
    {
        m_currentState = state;
        switch (m_currentState)
        {
            case 0:// Diamond
                {
                     InitDiamond();
                    break;
                }

            case 1:// Gold
                {
                    InitGold();
                    break;
                }

            case 2:// Physical power
                {
                    InitPhysicalPower();
                    break;
                }

            case 3:// Physical power snatch
                {
                    InitPhysicalPowerSnatch();
                    break;
                }

            case 4:// 飞行坐骑
                {
                    InitOrnamentItem();
                    break;
                }
        }
    }

    /// <summary>
    /// Hiding a child only changes its active state, so the child count and indexes stay stable
    /// through the loop.
    /// </summary>
    void SetAllChildInactive()
    {
        for (int i = 0; i < GetTrans("topLeft").childCount; ++i)
        {
            Transform child = GetTrans("topLeft").GetChild(i);

            SetActive(child, false);
        }
    }

    void InitDiamond()
    {
        SetAllChildInactive();

        SetActive(GetTrans("diamondDialog"), true);
        SetLabel(GetTrans("diamondTips"), PackSys.CreateInstance().GetDiamond(true).ToString());
    }

    void InitGold()
    {
        SetAllChildInactive();

        SetActive(GetTrans("goldDialog"), true);
        SetLabel(GetTrans("goldTips"), PackSys.CreateInstance().GetMoney().ToString());
    }

    void InitPhysicalPower()
    {
        SetAllChildInactive();

        SetActive(GetTrans("physicPowerDialog"), true);
    }

    void InitOrnamentItem()
    {
        SetAllChildInactive();

        SetActive(GetTrans("ornamentItemDialog"), true);
        // Looks up the item by m_ornamentItemID in the pack and shows its count through
        // GetShowNumber, with 1000000 as the second argument.
        SetLabel(GetTrans("ornamentItemTips"), GetShowNumber(PackSys.CreateInstance().GetItemByID(m_ornamentItemID).num, 1000000));
    }

    /// <summary>
    /// Below the maximum the text has five lines: the current time, the getbyTime/getMaxByTime
    /// pair, the next-point time, the full-recovery time and a fixed recovery line. At the maximum
    /// it keeps the first two lines and adds a full line.
    /// </summary>
    void UpdatePhysicalPower()
    {
        string str = null;
        if (PhysicalPower.CreateInstance().getPhysical() < PhysicalPower.CreateInstance().getMaxPhysicalNum())
        {
            str = TextData.GetText(EnumText.ET_CurrentTime) + TimerSys.Instance.GetCurrentTimeStr() + "\n"
                   + TextData.GetText(EnumText.ET_ByPhysicalTime) + PhysicalPower.CreateInstance().getbyTime() + "/" + PhysicalPower.CreateInstance().getMaxByTime() + "\n"
                   + TextData.GetText(EnumText.ET_NextPhysical) + PhysicalPower.CreateInstance().getNextTime() + "\n"
                   + TextData.GetText(EnumText.ET_RecoverPower) + PhysicalPower.CreateInstance().getFullTime() + "\n"
                   + TextData.GetText(EnumText.ET_RecoverSpace) + TextData.GetText(400206);
        }
        else
        {
            str = TextData.GetText(EnumText.ET_CurrentTime) + TimerSys.Instance.GetCurrentTimeStr() + "\n"
                 + TextData.GetText(EnumText.ET_ByPhysicalTime) + PhysicalPower.CreateInstance().getbyTime() + "/" + PhysicalPower.CreateInstance().getMaxByTime() + "\n"
                 + TextData.GetText(EnumText.ET_FullPower);
        }
        SetLabel(m_physicalPowerLabel, str);
    }

    void InitPhysicalPowerSnatch()
    {
        SetAllChildInactive();

        SetActive(GetTrans("physicPowerSnatchDialog"), true);
    }
    /// <summary>
    /// Only state 2 is refreshed. Its label gets text only from here, so it is filled on the
    /// per-second ticks after the dialog opens.
    /// </summary>
    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        switch (m_currentState)
        {
            case 2:// Physica
                {
                    UpdatePhysicalPower();
                    break;
                }
        }
    }
}
