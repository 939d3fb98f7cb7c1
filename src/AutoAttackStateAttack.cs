/*
 * Runs the fighting phase. Each check keeps attacking while TargetSelectSys still accepts the
 * shared target, and otherwise returns to the search state unless a skill is in action.
 * ChooseSkill turns the player toward the target, then tries trigger keys "1", "2", "3" and "6" in
 * that order and raises the event for the first key that passes CheckCanPlaySkill. Key "6" is also
 * gated by rage, boss presence and a two-second timer counted down in UpdateCheck, so it can
 * succeed only on a later call after the timer has run out.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 自动攻击状态
/// </summary>
public class AutoAttackStateAttack : AutoAttackState
{
    /// <summary>
    /// Static, so the move state reads the same flag. While it is true, neither this state nor the
    /// move state switches back to search.
    /// </summary>
    public static bool m_isInSkillAction = false;//是否正在放技能
    /// <summary>
    /// Loaded from ConstantsData the first time key "6" is checked; zero means it has not been
    /// loaded yet.
    /// </summary>
    public float Max_RageValue = 0;
    private const float AutoDelayPlayPeerlessTime = 2f;
    /// <summary>
    /// Countdown in seconds, reset to AutoDelayPlayPeerlessTime each time it runs out.
    /// </summary>
    private float m_startDelayPlayTime = AutoDelayPlayPeerlessTime;

    private bool m_isInDelayPlayPeerless = false;

    private bool m_canPlayPeerless = false;

	public override void UpdateCheck()
	{
		base.UpdateCheck ();


        if (TargetSelectSys.CheckTargetCanAttack_Player(m_target, -1))
		{
			ChooseSkill();
		}
        else if(!m_isInSkillAction)
		{
			AutoAttackSys.instance.SetState(AutoAttackSys.instance.m_stateSearch);
		}

        // CheckCanPlaySkill starts this timer. Each call subtracts deltaTime until the value
        // reaches zero or below, then m_canPlayPeerless is raised for one use and the countdown is
        // reset. At 60 frames per second, about 120 calls pass before key "6" can succeed.
        if (m_isInDelayPlayPeerless)
        {
            if (m_startDelayPlayTime > 0)
                m_startDelayPlayTime -= Time.deltaTime;
            else
            {
                m_isInDelayPlayPeerless = false;
                m_canPlayPeerless = true;
                m_startDelayPlayTime = AutoDelayPlayPeerlessTime;
            }
        }
	}

    /// <summary>
    /// 选择使用的技能
    /// </summary>
    private void ChooseSkill()
    {
        Transform selfTrans = AutoAttackSys.instance.GetPlayer().transform;
        // The distance stays 0 when there is no target; it is only used in the normal-attack check
        // at the end of ChooseSkill.
        float distance = 0;
        if (m_target != null)
        { 
            distance = TortaDorTools.Get2MonsterDis(selfTrans, m_target.transform);
        }
        else
        { 
            distance = 0;
        }
        SetTransRotate(selfTrans);
        // SetRotate runs after SetTransRotate and, near a door, may replace the target instead of
        // turning the player.
        SetRotate(selfTrans);

        if (CheckCanPlaySkill("1"))
        {
            // The interrupt is sent immediately with AddEventNow, before the skill message is
            // queued with AddEvent.
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.InterruptAutoAttack, false);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_Attack, SkillMessageType.Skill01);
        }
        else if (CheckCanPlaySkill("2"))
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.InterruptAutoAttack, false);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_Attack, SkillMessageType.Skill02);
        }
        else if (CheckCanPlaySkill("3"))
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.InterruptAutoAttack, false);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_Attack, SkillMessageType.Skill03);
        }
        else if (CheckCanPlaySkill("6"))
        {
            EventSys.Instance.AddEvent(EEventType.AutoAttack_Peerless);
        }
        else if(!TargetSelectSys.CheckPlayerNormalAttack(distance) && !m_isInSkillAction)
        {
            // No skill is ready and a normal attack fails at this distance, so unless a skill is
            // still running the state goes back to searching.
            AutoAttackSys.instance.SetState(AutoAttackSys.instance.m_stateSearch);
        }
    }

    /// <summary>
    /// 选择是否达到放技能条件
    /// </summary>
    /// <returns></returns>
    private bool CheckCanPlaySkill(string triggeKey)
    {
        // The checks run in this order: half-auto mode, the key being in the cooldown dictionary,
        // a combo existing for the current weapon set and key, enough suitable monsters within the
        // skill's distance, the extra gating for key "6", and finally the controller's consume
        // check. Any failing step leaves the result false.
        bool can_play_skill = false;
        if (AutoAttackSys.instance.m_currentAAT == AutoAttackSys.AutoAttackType.AAT_HalfAuto)//如果半自动，不放技能
        {
            can_play_skill = false;
        }
        else if (AutoAttackSys.instance.GetPlayerCtrl().m_autoAttackCoolDownSkillDic.ContainsKey(triggeKey))
        {
            can_play_skill = false;
        }
        else
        {
            GameObject playGo = AutoAttackSys.instance.GetPlayer().gameObject;
            Transform selfTrans = AutoAttackSys.instance.GetPlayer().transform;
            CCombo comobo = CComboMgr.GetComboByWeaponAndKey(PSkillSys.Instance.m_weaponList, EquipSys.Instance.GetCurMainWeaponSet(), triggeKey);
            if (comobo==null)
            {
                can_play_skill = false;
            }
            else
            {
                 List<GameObject> inDistanceList = TargetSelectSys.SearchMonsterGBListInAttackDisatance(selfTrans, comobo.m_skill.m_skillDistance);
                can_play_skill = CheckMonsterOK(inDistanceList);

                if (triggeKey=="6")
                {
                    // The rage value is truncated to an int before the comparison, so 99.9 counts
                    // as 99.
                    int curRageValue = (int)CPlayer.GetSelf().m_rage.GetValue();
                    if (Max_RageValue == 0)
                        Max_RageValue = ConstantsData.GetValue(EnumConstants.EC_MaxRageValue);
                    // Key "6" needs rage at or above the maximum and a boss present in the level.
                    if (curRageValue < Max_RageValue||(!GameTargetManager.CreateInstance().HasBoss()))
                    {
                        can_play_skill = false;
                    }
                    // The first eligible call only starts the timer and returns false. Once
                    // UpdateCheck has raised m_canPlayPeerless, the next eligible call returns
                    // true and uses up the flag, so each timer cycle allows one cast.
                    if (can_play_skill)
                    { 
                        if (!m_isInDelayPlayPeerless)
                        {
                            m_isInDelayPlayPeerless = true;
                        }

                        if (!m_canPlayPeerless)
                        {
                            can_play_skill = false;
                        }
                        else
                        {
                            m_canPlayPeerless = false;
                        }
                    }
                }

                if (can_play_skill)
                {
                    PlayerController ctrl = TortaDorTools.GetOrAddComponent<PlayerController>(playGo);

                    if (ctrl != null)
                    {
                        // The key is parsed as an int; every key passed in from ChooseSkill is a
                        // digit string, so the parse succeeds.
                        if (ctrl.IsCanUseConsuemSkill(int.Parse(triggeKey)))
                        {
                            can_play_skill = true;
                        }
                        else
                        {
                            can_play_skill = false;
                        }
                    }
                }
            }
        }
        return can_play_skill;
    }

    /// <summary>
    /// Returns true when two or more objects are in range. With a single object, it returns true
    /// only if that object is a CMonster whose data quality is 3 or higher, or if it has a
    /// CPlayerMonster component. An empty list gives false; for example, one monster of quality 2
    /// makes the skill wait.
    /// </summary>
    private bool CheckMonsterOK(List<GameObject> gbList)
    {
        if (gbList.Count >= 2)
        {
            return true;
        }

        for (int i = 0; i < gbList.Count; i++)
        {

            // The creature data is cast to MonsterData, which relies on CMonster objects carrying
            // that data type.
            if (TortaDorTools.GetComponent<CMonster>(gbList[i]) != null && ((MonsterData)TortaDorTools.GetComponent<Creature>(gbList[i]).m_creatureData).m_quality >= 3)
            {

                return true;
            }

            if (TortaDorTools.GetComponent<CPlayerMonster>(gbList[i]) != null)
            {
                return true;
            }
        }

        return false;
    }
}
