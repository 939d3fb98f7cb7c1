using System;
using UnityEngine;
using zenrelin;
using Object = UnityEngine.Object;
using Exception = System.Exception;

public class HandlePlayerLvUpWindow : WindowRoot
{
    public override void InitWindow(bool open = true, int state = 0)
    {
        if (open)
        {
            // Shows each new level only once. Reopening at or below the last shown level returns
            // without opening anything.
            if (CAccMgr.Instance.Level > CAccMgr.Instance.m_lastShowLv)
            {
                CAccMgr.Instance.m_lastShowLv = CAccMgr.Instance.Level;
            }
            else
            {
                return;
            }
        }

        InitCamera(open, true, 150);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
        else
        {
            EventSys.Instance.AddEvent(EEventType.ShowCloseWindowFX, true);
            base.InitWindow(open, state);
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }

        base.HandleWidgetClick(gb);
        String name = gb.name;
        if (name == "closeBtn" || name == "Btn")
        {
            // These effects are switched back on each time the window opens.
            SetActive(GetTrans("fx_pian_mo_01"), false);
            SetActive(GetTrans("fx_pian_mo_02"), false);
            InitWindow(false, 0);
            EventSys.Instance.AddEventNow(EEventType.PlayerLevelUpFinish);
        }
    }

    void InitWindowDetail()
    {
        // The previous level must be stored in the temp pool before opening. All gains below are
        // measured from it.
        int nPreLv = (int)UITempDataPool.GetData(EnumUITempData.ETD_CPlayerPreLv);
        CheckPopSkillUnlockWindow(nPreLv, CAccMgr.Instance.Level);
        int nAddPower = PhysicalPower.CreateInstance().getPhysical();
        // Old stamina is the current value minus what the level span added. For example, 50 now
        // with 10 gained shows 40 to 50.
        int nPhysicalPointPre = PhysicalPower.CreateInstance().GetAddPower(nPreLv, CAccMgr.Instance.Level);
        InitLabel(GetTrans(GetTrans("atrrs"), "1_attr"), nAddPower - nPhysicalPointPre, nAddPower);
        // The cap rises by one per level gained. For example, cap 100 with level 10 to 12 gives
        // 102.
        int nAddMaxPower = PhysicalPower.CreateInstance().getMaxPhysicalNum() + (CAccMgr.Instance.Level - nPreLv);
        // This is still the old cap, because the new one is applied only after both labels are
        // set.
        int nPhysicalPointPowerMax = PhysicalPower.CreateInstance().getMaxPhysicalNum();
        InitLabel(GetTrans(GetTrans("atrrs"), "2_attr"), nPhysicalPointPowerMax, nAddMaxPower);
        SetLabel(GetTrans("label"), CAccMgr.Instance.Level);
        PhysicalPower.CreateInstance().UpdateMaxPhysical(nAddMaxPower);
        CheckNewFunction();
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_RefreshMainWindow);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat,
            CombatValue.CombatSysType.LevelSys);
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_PlayerLvUp, nPreLv, CAccMgr.Instance.Level);

        TaskSys.Instance.SetActivityNeedRequest(true);

        if(NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.PlayerLevelUp) )
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.PlayerLevelUp, CAccMgr.Instance.Level.ToString());

        SetActive(GetTrans("fx_pian_mo_01"), true);
        SetActive(GetTrans("fx_pian_mo_02"), true);
        PlayUISound(EnumUISounds.UI_levelup);
    }

    void CheckNewFunction()
    {
        var res = OpenFunctionAdvanceSys.Instance.CheckHasNewFunctionOpen();
        // No unlock popup appears when nothing new opened or the result has no destination.
        if(res == null || res.destination.Equals(""))
        {
            return;
        }

        PopupWindowManager.getinstance().Unlock();
        PopupItem pop = new PopupItem();
        pop.m_WindowEnum = TortaDorWindowEnum.tip_unlock_ui_window;
        pop.p1 = 2;
        pop.p2 = res.ID;
        PopupWindowManager.getinstance().PushWindow(pop);

    }

    void InitLabel(Transform trans, int pre, int now)
    {
        // Negative values, such as when the gain exceeds current stamina, display as 0.
        SetLabel(GetTrans(trans, "old_Num"), Mathf.Max(pre, 0));
        SetLabel(GetTrans(trans, "new_Num"), Mathf.Max(now, 0));
    }

    void CheckPopSkillUnlockWindow(int pre_lv, int curr_lv)
    {
        if (PSkillSys.Instance == null)
        {
            return;
        }

        if (PSkillSys.Instance.skill_unlock_level[3] == -1)
        {
            return;
        }

        int unlock_Id = -1;
        // Only the first six slots are checked, and a later match overwrites an earlier one. A
        // multi-level jump therefore announces just the highest slot crossed.
        for (int i = 0; i < 6; ++i)
        {
            if (pre_lv < PSkillSys.Instance.skill_unlock_level[i] &&
                curr_lv >= PSkillSys.Instance.skill_unlock_level[i])
            {
                unlock_Id = i;
            }
        }

        if (unlock_Id != -1)
        {
            var res =
                (ResCombo)GameRoot.GetGameSystem<ResourceSys>()
                    .GetEntryFromMap("weapon_key_map", EquipSys.Instance.GetCurMainWeaponSet(),
                        PSkillSys.index_to_key[unlock_Id]);
            if (res == null)
            {
                return;
            }

            PopupItem pop = new PopupItem();
            pop.m_WindowEnum = TortaDorWindowEnum.tip_unlock_ui_window;
            pop.p1 = 0;
            pop.p2 = -res.SkillID;
            PopupWindowManager.getinstance().Unlock();
            PopupWindowManager.getinstance().PushWindow(pop);

            if( NewPlayerGuideSys.Instance.IsNeedTrigger( NewPlayerGuideConditionType.ObtaicSkill ) )
                NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.ObtaicSkill, res.SkillID.ToString());
        }
    }
}
