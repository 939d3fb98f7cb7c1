/*
 * Runs player-side combat input and skill state on top of FightLogic. HandleEvent turns a skill
 * message into a single pending key string. SetPressAttackKey decides whether that key is
 * accepted, based on cooldowns, consume charges and the priority of the running combo.
 * GotoFirstAttack and GotoNextAttack then walk the combo chain that GetCurrentAttack resolves.
 * AddCD writes cooldowns into two string-keyed dictionaries, and charge skills feed into it when
 * they are released, broken or deal damage. In real-time PVP, InitTargetCreature and
 * ChangeLockTargetType manage the locked target, and several paths send the chosen combo to the
 * server through ReqSyncSingleChallengeInput. Most methods share m_pressAttackKey, m_currAttack
 * and m_currentSkill and clear them together when an action is interrupted.
 */
using System;
using System.Collections.Generic;
using tortador;
using UnityEngine;

/// <summary>
/// Derived controllers are told apart with type checks. PlayerController gets UI events, report
/// events and server sync. RTPVPPlayerController is skipped by AddCD and picks its collision layer
/// by a friend check.
/// </summary>
public class PlayerControllerBase : FightLogic
{
    /// <summary>
    /// Keyed by pending-key string, with values (totalTime + leftTime, leftTime) from AddCD. AddCD
    /// only adds keys that pass int.TryParse, which is why SetPressAttackKey can int.Parse any key
    /// it finds here. A key present here is rejected unless it is a consume skill with a charge
    /// left.
    /// </summary>
    public TortaDorDictionary<string, EvalueVector2> m_coolDownSkillDic = new TortaDorDictionary<string, EvalueVector2>(null, null);

    /// <summary>
    /// Uses the same keys as m_coolDownSkillDic, but AddCD overwrites the entry on every call. Both
    /// components are padded by ConstantNumValue.Float1, except for charge skills, which end up as
    /// (leftTime, leftTime).
    /// </summary>
    public TortaDorDictionary<string, EvalueVector2> m_autoAttackCoolDownSkillDic = new TortaDorDictionary<string, EvalueVector2>(null, null);

    protected int m_currentWeaPonIndex = 1;

    /// <summary>
    /// Holds one entry per consume-type combo on each equipped weapon set. It is rebuilt by
    /// InitConsumeSkill and searched by weapon set plus key string ("1" to "3" or "5").
    /// </summary>
    public List<ConsumeSkillData> m_consumeSkillList = new List<ConsumeSkillData>();

    public float[] m_skillStartTime = new float[11];

    /// <summary>
    /// While set, NormalAttack messages never set key "X", so HandleEvent reports them as not
    /// handled.
    /// </summary>
    protected bool m_isqteSkill;

    /// <summary>
    /// Set by the ReleaseSkillBtn message and cleared in CheckResetAttack once the creature leaves
    /// the fight state. GotoNextAttack reads it to skip the held charge stage of a combo.
    /// </summary>
    protected bool m_isChargeSkillRelease;

    protected bool m_isCutSceneAnimState;

    /// <summary>
    /// The cooldown and total times that AddCD receives whenever a charge skill is released, broken
    /// or advanced.
    /// </summary>
    protected float m_chargeSkillCollDownTime;

    protected float m_chargeSkillTotalTime;

    /// <summary>
    /// The clamped damage percent stored by HandleChargeSkillDamage when the combo has a further
    /// step. CheckResetAttack resets it to 0.
    /// </summary>
    public float m_chargeskillPrecent;

    protected bool m_isControlDirection;

    /// <summary>
    /// Records that the collision layer was switched to SkillIngoreBlock. Turning the block back on
    /// then runs HandleIngoreBlock once to push the player out of any enemy it now overlaps.
    /// </summary>
    protected bool m_isIngoreBlock;

    /// <summary>
    /// Gates UpdateChangeWeaponState. It is only cleared by the timer that UpdateChangeWeaponState
    /// schedules, so the switch counts as in progress until the animation has nearly ended.
    /// </summary>
    protected bool m_isChangeWeapon;

    /// <summary>
    /// Cleared as soon as the switch animation state is first seen, so the buff and event work in
    /// UpdateChangeWeaponState runs once per switch.
    /// </summary>
    protected bool m_isChangeWeaponStart;

    public bool m_isSkillMove;

    protected float m_assaultSkillCDTime;

    /// <summary>
    /// Outside the country border, while this is true, HandleAutoFocusTarget turns most skills
    /// toward the touch input direction instead of toward a target.
    /// </summary>
    public bool m_isTouching;

    /// <summary>
    /// The largest target distance kept for the Auto lock type in InitTargetCreature: a config
    /// value multiplied by Constants.VALUE_RATIO.
    /// </summary>
    private readonly float m_autoLockDis = ConstantsData.GetValue(EnumConstants.CountryAutoLockDis) * Constants.VALUE_RATIO;

    /// <summary>
    /// The largest target distance kept for the Manually and Friend lock types, scaled the same way
    /// as m_autoLockDis.
    /// </summary>
    private readonly float m_manuallyDis = ConstantsData.GetValue(EnumConstants.CountryManuallyLockDis) * Constants.VALUE_RATIO;

    private Creature m_targetCreature;

    /// <summary>
    /// ChangeLockTargetType writes this field directly on forceInit. That bypasses the property
    /// setter, so the target is not cleared there.
    /// </summary>
    protected PVPSkillLockType m_skillLockType;

    private PVPSkillTarget m_countrySkillTarget;

    /// <summary>
    /// Set when the add into m_coolDownSkillDic throws. While it is true, SetPressAttackKey rejects
    /// every key, until the timer started in AddCD resets it.
    /// </summary>
    protected bool m_isInCdError;

    protected bool isChargetSkill;

    public PVPSkillLockType CountrySkillLockType
    {
        get
        {
            return this.m_skillLockType;
        }
        set
        {
            this.m_skillLockType = value;
            // Only LevelLimit drops the target; every other lock type keeps the current
            // TargetCreature.
            if (this.m_skillLockType == PVPSkillLockType.LevelLimit)
            {
                this.TargetCreature = null;
            }
        }
    }

    public PVPSkillTarget CountrySKillTarget
    {
        get
        {
            return this.m_countrySkillTarget;
        }
        set
        {
            this.m_countrySkillTarget = value;
        }
    }

    public Creature TargetCreature
    {
        get
        {
            return this.m_targetCreature;
        }
        set
        {
            this.m_targetCreature = value;
        }
    }

    /// <summary>
    /// Re-checks the locked target in real-time PVP. The lock type becomes None when the target is
    /// missing, dead, lacks data, is a restricted king statue, or is farther away than the distance
    /// its lock type allows. It becomes Friend for the own country or group. A Friend mark can
    /// still be reset to None by the distance check that runs afterwards.
    /// </summary>
    protected void InitTargetCreature()
    {
        // Reads the config value once and caches it; -1 means it has not been read yet. It serves
        // below as the minimum account level for targeting a king statue.
        if (this.ConstantsData_501521 == -1)
        {
            this.ConstantsData_501521 = (int)ConstantsData.GetValue(501521);
        }

        if (!RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            return;
        }

        Transform targetTrans = null;
        if (this.TargetCreature == null)
        {
            this.CountrySkillLockType = PVPSkillLockType.None;
            return;
        }

        float lockDis;
        if (this.TargetCreature is RTObject)
        {
            RTObject rTObject = this.TargetCreature as RTObject;
            if (rTObject.m_rtObjectData == null || rTObject.GetCreatureGameState() == Creature.CreatureGameState.CGS_Death)
            {
                this.CountrySkillLockType = PVPSkillLockType.None;
                return;
            }

            // A country-war creature in the player's own country-war group becomes a Friend lock.
            // Any other real-time object keeps its current lock type.
            if (rTObject.m_rtType == RTObjectMainMgr.RTObjectType.CountryWarCreature && (this.TargetCreature as RTCountryWarCreature).m_rtCountryCreatureData.m_countryWarGroup == CountryWarSys.Instance.SelfCountryGroup)
            {
                this.CountrySkillLockType = PVPSkillLockType.Friend;
            }

            targetTrans = rTObject.transform;
        }
        else
        {
            CRTPVPPlayerData playDataFromCreature = KingStatueSys.Instance.GetPlayDataFromCreature(this.TargetCreature);
            // Targets that are not real-time objects are resolved through KingStatueSys player
            // data. Missing data, death or a failed-statue state reset the lock.
            if (playDataFromCreature == null || this.TargetCreature.GetCreatureGameState() == Creature.CreatureGameState.CGS_Death || this.TargetCreature.GetCreatureGameState() == Creature.CreatureGameState.CGS_Statue_Fail)
            {
                this.CountrySkillLockType = PVPSkillLockType.None;
                return;
            }

            // A king statue may only stay locked while the account level is at least the cached
            // threshold and the daily king statue activity is active.
            if (playDataFromCreature.m_playerType == CRTPVPPlayerData.EnumPlayerType.EPG_KingStatue && (CAccMgr.Instance.Level < this.ConstantsData_501521 || !DailySys.Instance.KingStatueIsActive()))
            {
                this.CountrySkillLockType = PVPSkillLockType.None;
                return;
            }

            // Each of the two checks that follow can mark Friend on its own: same country, or same
            // country-war group as computed from both countries and levels.
            if (CAccMgr.Instance.CountryType == playDataFromCreature.m_countryId)
            {
                this.CountrySkillLockType = PVPSkillLockType.Friend;
            }

            if (CountryWarSys.Instance.CheckPlayerIsSameGroup(CAccMgr.Instance.CountryType, playDataFromCreature.m_countryId, CAccMgr.Instance.Level, playDataFromCreature.Level))
            {
                this.CountrySkillLockType = PVPSkillLockType.Friend;
            }

            // The distance is measured from m_player when the target is this account, otherwise
            // from the real-time controller. If neither exists, targetTrans stays null and the
            // distance check is skipped.
            if (playDataFromCreature.m_rid == CAccMgr.Instance.RID)
            {
                if (playDataFromCreature.m_player != null)
                {
                    targetTrans = playDataFromCreature.m_player.transform;
                }
            }
            else if (playDataFromCreature.m_rtplayerController != null)
            {
                targetTrans = playDataFromCreature.m_rtplayerController.transform;
            }
        }

        // Team dungeons keep the lock at any distance.
        if (RealTimePVPSys.Instance.CheckIsTeamFuben())
        {
            return;
        }

        // Lock types other than Auto, Manually and Friend keep lockDis at 0. Any target at a
        // positive distance then resets them to None. Example: with Auto, a limit of 5 and a
        // target at 6, 5 < 6 gives None.
        lockDis = 0f;
        if (this.m_skillLockType == PVPSkillLockType.Auto)
        {
            lockDis = this.m_autoLockDis;
        }
        else if (this.m_skillLockType == PVPSkillLockType.Manually || this.m_skillLockType == PVPSkillLockType.Friend)
        {
            lockDis = this.m_manuallyDis;
        }

        if (base.transform != null && targetTrans != null && lockDis < TortaDorTools.Get2DDistance(base.transform.position, targetTrans.position, TortaDorTools.AxleType.y))
        {
            this.CountrySkillLockType = PVPSkillLockType.None;
        }
    }

    /// <summary>
    /// Returns the distance to the target's edge. When the target has a CharacterController, the
    /// offset argument is replaced by radius times localScale.x; without one, nothing is
    /// subtracted. Example: radius 0.5, scale 2 and distance 4 give 3.
    /// </summary>
    protected float GetDistance(Transform selfTrans, Transform targetTrans, float offset = 0f)
    {
        float radiusOffset = offset;
        if (targetTrans != null)
        {
            CharacterController controller = targetTrans.GetComponent<CharacterController>();
            if (controller != null)
            {
                radiusOffset = controller.radius * targetTrans.localScale.x;
            }
            else
            {
                radiusOffset = 0f;
            }
        }

        return TortaDorTools.Get2DDistance(selfTrans.position, targetTrans.position, TortaDorTools.AxleType.y) - radiusOffset;
    }

    /// <summary>
    /// Outside real-time PVP, the target is only passed on to the pet system. Inside it, a new Auto
    /// lock event is raised, but only while the lock type is None or Friend, optionally after
    /// forceInit resets it. Real-time objects use AddEventNow with the object; players use AddEvent
    /// with their player data.
    /// </summary>
    public override void ChangeLockTargetType(Creature target, bool forceInit = false)
    {
        if (!RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            if (PetSys.Instance != null)
            {
                PetSys.Instance.NotifyPetSetTarget(this.m_creature.m_rid, target, forceInit);
            }

            return;
        }

        if (forceInit)
        {
            this.m_skillLockType = PVPSkillLockType.None;
        }

        if (this.m_skillLockType == PVPSkillLockType.None || this.m_skillLockType == PVPSkillLockType.Friend)
        {
            // Selecting the player's own king statue does not change the lock.
            if (target.m_rid == CAccMgr.Instance.RID && KingStatueSys.Instance.GetPlayDataFromCreature(target).m_playerType == CRTPVPPlayerData.EnumPlayerType.EPG_KingStatue)
            {
                return;
            }

            if (target is RTObject)
            {
                RTObject rtObject = target as RTObject;
                EventSys.Instance.AddEventNow(EEventType.Country_Lock_Target, rtObject, PVPSkillLockType.Auto);
                return;
            }

            CRTPVPPlayerData playerData = KingStatueSys.Instance.GetPlayDataFromCreature(target);
            EventSys.Instance.AddEvent(EEventType.Country_Lock_Target, playerData, PVPSkillLockType.Auto);
        }
    }

    public int CurrentWeaponIndex
    {
        get
        {
            return this.m_currentWeaPonIndex;
        }
        set
        {
            this.m_currentWeaPonIndex = value;
        }
    }

    /// <summary>
    /// The setter also syncs the combo to the server in real-time PVP, but only for
    /// PlayerController and a non-null combo. Key "X" is sent as input type 0 and key "5" as type
    /// 4; other keys are not sent here. Every assignment of m_currAttack in this class passes
    /// through this setter.
    /// </summary>
    protected override CCombo m_currAttack
    {
        get
        {
            return this._m_currAttack;
        }
        set
        {
            this._m_currAttack = value;

            if (this._m_currAttack != null && RealTimePVPSys.Instance.CheckIsRTPVPState() && this is PlayerController)
            {
                if (this.m_pressAttackKey.Equals("X"))
                {
                    RealTimePVPSys.Instance.ReqSyncSingleChallengeInput(this._m_currAttack, 0, null, 0);
                    return;
                }
                else if (this.m_currAttack != null && this.m_pressAttackKey.Equals("5"))
                {
                    RealTimePVPSys.Instance.ReqSyncSingleChallengeInput(this._m_currAttack, 4, null, 0);
                }
            }
        }
    }

    /// <summary>
    /// Returns true only when the message's key is accepted and differs from the key pending before
    /// the call. Example: a second Skill01 while "1" is still pending returns false. The key map is
    /// Skill01-03 to "1"-"3", Dodge "5", CallCard "4", Resurrect "9", ChangeWeapon1/2 "10"/"11",
    /// Country_Prepare "12". Charge and ReleaseSkillBtn always return true.
    /// </summary>
    public virtual bool HandleEvent(SkillMessageType msgType, int inputType = 0)
    {
        bool handled = false;
        string key = "";
        string lastKey = this.m_pressAttackKey;

        switch (msgType)
        {
            case SkillMessageType.NormalAttack:
                if (!this.m_isqteSkill)
                {
                    handled = this.SetPressAttackKey("X", msgType);
                }

                handled = (handled && this.m_pressAttackKey != lastKey);
                break;
            case SkillMessageType.Charge:
                this.SetCharge();
                handled = true;
                break;
            case SkillMessageType.Clear:

                // Clear only drops a pending normal attack. It reports true when some other key,
                // such as "1", is still pending.
                if (this.m_pressAttackKey == "X")
                {
                    this.m_pressAttackKey = "";
                }

                handled = !this.m_pressAttackKey.Equals("");
                break;
            case SkillMessageType.Skill01:
                key = "1";
                handled = this.SetPressAttackKey(key, msgType);
                handled = (handled && this.m_pressAttackKey != lastKey);
                break;
            case SkillMessageType.Skill02:
                key = "2";
                handled = this.SetPressAttackKey(key, msgType);
                handled = (handled && this.m_pressAttackKey != lastKey);
                break;
            case SkillMessageType.Skill03:
                key = "3";
                handled = this.SetPressAttackKey(key, msgType);
                handled = (handled && this.m_pressAttackKey != lastKey);
                break;
            case SkillMessageType.Dodge:
                key = "5";
                handled = this.SetPressAttackKey(key, msgType);
                handled = (handled && this.m_pressAttackKey != lastKey);
                break;
            case SkillMessageType.Resurrect:
                key = "9";
                handled = this.SetPressAttackKey(key, msgType);
                handled = (handled && this.m_pressAttackKey != lastKey);
                break;
            case SkillMessageType.CallCard:
                key = "4";
                handled = this.SetPressAttackKey(key, msgType);
                handled = (handled && this.m_pressAttackKey != lastKey);
                break;
            case SkillMessageType.ChangeWeapon1:
                key = "10";
                handled = this.SetPressAttackKey(key, msgType);
                handled = (handled && this.m_pressAttackKey != lastKey);
                // The switch report event is raised for PlayerController whether or not the key
                // was accepted.
                if (this is PlayerController)
                {
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.RePortEvent, RePortEventType.Type_Switch, null);
                }

                break;
            case SkillMessageType.ChangeWeapon2:
                key = "11";
                handled = this.SetPressAttackKey(key, msgType);
                handled = (handled && this.m_pressAttackKey != lastKey);
                break;
            case SkillMessageType.ReleaseSkillBtn:
                this.m_isChargeSkillRelease = true;
                this.HandleChargeSkillRelease();
                handled = true;
                break;
            case SkillMessageType.Country_Prepare:
                key = "12";
                handled = this.SetPressAttackKey(key, msgType);
                // The prepare type is stored even when the key is rejected.
                this.m_prepareType = inputType;
                handled = (handled && this.m_pressAttackKey != lastKey);
                break;
            default:
                break;
        }

        return handled;
    }

    /// <summary>
    /// Returns false while hit, after the level is complete, or in the main city, where a tip is
    /// shown. Control states and cut-scene animation also return false and additionally drop the
    /// current attack and pending key; the cut-scene case also forces idle.
    /// </summary>
    public bool CanResponseEvent()
    {
        if (this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Attacked || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
        {
            return false;
        }

        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState)
        {
            WindowRoot.ShowTips(2000655);
            return false;
        }

        if (this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Strop || this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Strop_Start || this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Strop_End || this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Dizziness || this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Frozen || this.m_creature.CreatureState == Creature.CreatureGameState.CGS_InScene || this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Fight_Jump)
        {
            this.m_currAttack = null;
            this.m_currentSkill = null;
            this.m_pressAttackKey = "";
            return false;
        }

        if (CutSceneSys.Instance.CheckIsInCutScene() && this.m_isCutSceneAnimState)
        {
            this.m_currAttack = null;
            this.m_currentSkill = null;
            this.m_pressAttackKey = "";
            this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
            return false;
        }

        return true;
    }

    /// <summary>
    /// Decides whether a key may become the pending key. Rejected keys are: keys on cooldown
    /// (unless they are consume skills with charges left), any key while "6" is pending, and any
    /// key while another is pending with no combo running. During a combo, a strictly higher skill
    /// priority interrupts it; otherwise the key is buffered through CheckNextAttackInput.
    /// </summary>
    protected bool SetPressAttackKey(string key, SkillMessageType msgType)
    {
        if (this.m_isInCdError)
        {
            return false;
        }

        if (this.m_coolDownSkillDic.ContainsKey(key))
        {
            if (this.IsConsumeSkill(int.Parse(key)))
            {
                if (!this.IsCanUseConsuemSkill(int.Parse(key)))
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        // A pending key "6" locks out all new keys until it is consumed or cleared elsewhere.
        if (this.m_pressAttackKey == 6.ToString())
        {
            return false;
        }

        bool result = false;
        if (this.m_currAttack == null && this.m_pressAttackKey == "")
        {
            this.m_pressAttackKey = key;
            result = true;
        }
        else if (this.m_currAttack != null)
        {
            // Priority is compared between the running skill and the combo the new key would
            // start. Example: running priority 2 and new priority 3 interrupt; equal priorities of
            // 2 fall through to buffering. Key "4" never interrupts.
            int skillPri = this.m_currAttack.m_skill.m_skillPri;
            CCombo currentAttack = this.GetCurrentAttack(key, false);
            if (currentAttack != null && currentAttack.m_skill != null)
            {
                if (currentAttack.m_skill.m_skillPri > skillPri && key != 4.ToString())
                {
                    if (this.m_currAttack != null && this.m_currAttack.m_skill.m_chargeSkillType)
                    {
                        this.ResetChargetState();
                    }

                    // Interrupting a country prepare combo (trigger "12") ends the prepare state
                    // before the attack is cleared.
                    if (this.m_currAttack.m_triggerKey == "12")
                    {
                        this.m_creature.EndCountryPrepare(false);
                    }

                    this.m_currAttack = null;
                    this.m_currentSkill = null;
                    this.ClearAttack(false);
                    this.m_pressAttackKey = key;
                    if (this is PlayerController && RealTimePVPSys.Instance.CheckIsRTPVPState())
                    {
                        RealTimePVPSys.Instance.ReqSyncSingleChallengeInput(this.GetCurrentAttack(this.m_pressAttackKey, false), (int)msgType, null, 0);
                    }

                    // The key is set, but false is returned, so HandleEvent reports the interrupt
                    // as not handled.
                    result = false;
                    this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
                    // Weapon switch keys also lift dizziness and frozen state, so the switch is
                    // not blocked by them.
                    if (key == 10.ToString() || key == 11.ToString())
                    {
                        this.m_creature.SetDizziness(false, null);
                        this.m_creature.SetFrozen(false);
                    }
                }
                else
                {
                    this.CheckNextAttackInput(key);
                    // True only if CheckNextAttackInput buffered this key inside the input window.
                    result = (this.m_pressAttackKey == key);
                }
            }
        }

        return result;
    }

    /// <summary>
    /// A charge message queues key "X" when there is no combo or no further step, unless "6" is
    /// pending. During an "X" combo it restarts with "X" once the animation time has passed the
    /// skill's m_hardTime.y.
    /// </summary>
    protected void SetCharge()
    {
        if (this.m_currAttack == null || this.m_currAttack.m_nextAttack == null)
        {
            if (this.m_pressAttackKey != "6")
            {
                this.m_pressAttackKey = "X";
            }
        }
        else if (this.m_currAttack.m_triggerKey == "X" && this.m_animMgr.m_playAnimTime >= this.m_currAttack.m_skill.m_hardTime.y && this.m_pressAttackKey != "6")
        {
            this.m_pressAttackKey = "X";
            this.m_currAttack = null;
        }
    }

    /// <summary>
    /// Ends a held charge skill: raises ChargeSkillEnd and marks the skill as interrupted. It
    /// commits the charge cooldown under m_chargekey once (the key is emptied afterwards), clears
    /// charge buffs, and syncs input type 13 at the country border. In PVP it applies damage at
    /// twice the minimum percent. Example: a minimum of 0.3 passes 0.6.
    /// </summary>
    protected virtual void HandleChargeSkillRelease()
    {
        if (this.m_currAttack != null && this.m_currAttack.m_skill != null && this.m_currentSkill != null && this.m_currAttack.m_skill.m_chargeSkillType)
        {
            if (this is PlayerController || this is RTPVPPlayerController)
            {
                this.fty.AddEventNow(EEventType.ChargeSkillEnd, this.m_currentSkill.m_id, null);
            }

            this.m_isSkillInterrupt = true;
            if (!string.IsNullOrEmpty(this.m_chargekey))
            {
                this.AddCD(this.m_chargekey, this.m_chargeSkillCollDownTime, this.m_chargeSkillTotalTime, true);
                this.m_chargekey = "";
                if (this is PlayerController || this is RTPVPPlayerController)
                {
                    this.fty.AddEventNow(EEventType.BuffSkillClear, this.m_chargeSkillBuffId, null);
                }
            }

            if (RealTimePVPSys.Instance.CheckIsCountryBorder() && this is PlayerController)
            {
                this.m_isChargeSkill = true;
                RealTimePVPSys.Instance.ReqSyncSingleChallengeInput(this.m_currAttack, 13, null, 0);
            }

            if (this.m_isPVP && this.m_creature != null)
            {
                this.HandleChargeSkillDamage(2f * ConstantsData.GetValue(EnumConstants.EC_ChargeSkillMinDamagePercent), this.m_creature.m_rid);
            }
        }
    }

    /// <summary>
    /// Only acts for this controller's own creature. It clamps percent to between the configured
    /// minimum and 1, in that order. Example with a minimum of 0.2: 0.1 becomes 0.2 and 1.4 becomes
    /// 1. If the skill deals charge damage, the combo advances through GotoNextAttack(true) and
    /// syncs type 13 for the account's own creature.
    /// </summary>
    protected void HandleChargeSkillDamage(float percent, long rid = 0L)
    {
        if (rid != this.m_creature.m_rid)
        {
            return;
        }

        float value = ConstantsData.GetValue(EnumConstants.EC_ChargeSkillMinDamagePercent);
        if (percent < value)
        {
            percent = value;
        }

        if (percent > 1f)
        {
            percent = 1f;
        }

        if (this.m_currAttack != null && this.m_currentSkill != null)
        {
            if (this.m_currAttack.m_nextAttack != null)
            {
                this.m_chargeskillPrecent = percent;
            }

            if (this.m_currAttack.m_skill.m_isChargeSkillDamage)
            {
                this.GotoNextAttack(true);
                if (rid == CAccMgr.Instance.RID)
                {
                    RealTimePVPSys.Instance.ReqSyncSingleChallengeInput(this.m_currAttack, 13, null, 0);
                }
            }
        }
    }

    /// <summary>
    /// RTPVPPlayerController never records cooldowns, and in world boss the weapon switch key "10"
    /// is skipped. An existing entry in m_coolDownSkillDic is not refreshed unless isChargeSkill is
    /// set. Example: leftTime 3, totalTime 10 and padding f give (13, 3) and (13+f, 3+f). With
    /// isChargeSkill, both become (3, 3).
    /// </summary>
    public void AddCD(string key, float leftTime, float totalTime, bool isChargeSkill = false)
    {
        if (this is RTPVPPlayerController)
        {
            return;
        }

        if (GameState.GetGameType() == GameType.TYPE_WorldBoss && key == "10")
        {
            return;
        }

        if (!this.m_coolDownSkillDic.ContainsKey(key))
        {
            // Outside real-time PVP, the call-card key "4" gets no cooldown while there are no
            // cards to call.
            if (key == "4" && CCardSys.Instance.GetCanCallCardLs(PVPTeam.self).Count == 0 && !RealTimePVPSys.Instance.CheckIsRTPVPState())
            {
                return;
            }

            int keyValue = 0;
            if (int.TryParse(key, out keyValue))
            {
                EquipData mainWeapon = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal, true);
                if (EquipSys.CheckEquipAvailable(mainWeapon) && this is PlayerController)
                {
                    // For PlayerController with an available main weapon, a usage report is raised
                    // with the weapon name and the key.
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.RePortEvent, RePortEventType.Type_WeaponSkillUse, mainWeapon.m_tableData.name + TextData.GetText(EnumText.ET_CardSkillBtn) + key + TextData.GetText(EnumText.ET_PACK_Use));
                }

                try
                {
                    // ContainsKey was checked just above, so the catch handles exceptions from Add
                    // itself. It blocks all key input through m_isInCdError and shows an error
                    // window until the 20f timer clears the flag.
                    this.m_coolDownSkillDic.Add(key, new EvalueVector2(totalTime + leftTime, leftTime));
                }
                catch
                {
                    this.m_isInCdError = true;
                    WindowRoot.ShowErrorWindow(61025);
                    TimerSys.Instance.AddTimerEventByLeftTime(delegate
                    {
                        this.m_isInCdError = false;
                    }, 20f);
                }
            }
        }

        if (this.m_autoAttackCoolDownSkillDic.ContainsKey(key))
        {
            this.m_autoAttackCoolDownSkillDic[key] = new EvalueVector2(totalTime + leftTime + (float)ConstantNumValue.Float1.m_value, leftTime + (float)ConstantNumValue.Float1.m_value);
        }
        else
        {
            this.m_autoAttackCoolDownSkillDic.Add(key, new EvalueVector2(totalTime + leftTime + (float)ConstantNumValue.Float1.m_value, leftTime + (float)ConstantNumValue.Float1.m_value));
        }

        if (isChargeSkill && this.m_autoAttackCoolDownSkillDic.ContainsKey(key))
        {
            this.m_autoAttackCoolDownSkillDic[key] = new EvalueVector2(leftTime, leftTime);
        }

        if (isChargeSkill && this.m_coolDownSkillDic.ContainsKey(key))
        {
            this.m_coolDownSkillDic[key] = new EvalueVector2(leftTime, leftTime);
        }
    }

    /// <summary>
    /// If the running combo is a charge skill, commits its charge cooldown under its trigger key
    /// and raises break, end and buff-clear events for PlayerController. Separately, an entry for
    /// key "2" whose y component is at least 1000 is rewritten with the charge cooldown times.
    /// </summary>
    public void ResetChargetState()
    {
        if (this.m_currAttack != null && this.m_currAttack.m_skill.m_chargeSkillType)
        {
            this.AddCD(this.m_currAttack.m_triggerKey, this.m_chargeSkillCollDownTime, this.m_chargeSkillTotalTime, true);
            if (this is PlayerController)
            {
                this.fty.AddEventNow(EEventType.ChargeSkillBreak, null, null);
                this.fty.AddEventNow(EEventType.ChargeSkillEnd, this.m_currAttack.m_skill.m_id, null);
                this.fty.AddEventNow(EEventType.BuffSkillClear, this.m_chargeSkillBuffId, null);
            }
        }

        if (this.m_coolDownSkillDic.ContainsKey("2"))
        {
            if (this.m_coolDownSkillDic["2"].y >= 1000f)
            {
                this.AddCD("2", this.m_chargeSkillCollDownTime, this.m_chargeSkillTotalTime, true);
                if (this is PlayerController)
                {
                    this.fty.AddEventNow(EEventType.ChargeSkillBreak, null, null);
                    this.fty.AddEventNow(EEventType.ChargeSkillEnd, this.m_currAttack.m_skill.m_id, null);
                    this.fty.AddEventNow(EEventType.BuffSkillClear, this.m_chargeSkillBuffId, null);
                }
            }
        }
    }

    /// <summary>
    /// Starts the combo for the pending key. If no combo resolves, the key is dropped so it is not
    /// retried.
    /// </summary>
    protected void GotoFirstAttack()
    {
        this.m_currAttack = this.GetCurrentAttack(this.m_pressAttackKey, false);
        if (this.m_currAttack != null && this.m_currAttack.m_skill != null)
        {
            this.m_currentSkill = this.m_currAttack.m_skill;
            this.PlayAttack();
            return;
        }

        this.m_pressAttackKey = "";
    }

    /// <summary>
    /// Advances the combo chain. A charge-damage skill with nonzero duration that is still held
    /// waits until it is called with isCharget. It then steps once, plays the step and commits the
    /// charge cooldown under the new step's key. Otherwise, after release, a next step that is the
    /// charge stage is skipped by moving two steps ahead. Without a next step nothing happens.
    /// </summary>
    protected void GotoNextAttack(bool isCharget = false)
    {
        if (this.m_currAttack != null && this.m_currAttack.m_skill.m_isChargeSkillDamage && this.m_currAttack.m_skill.m_duration != 0f && !this.m_isChargeSkillRelease)
        {
            if (!isCharget)
            {
                return;
            }

            if (this is PlayerController || this is RTPVPPlayerController)
            {
                this.fty.AddEventNow(EEventType.ChargeSkillEnd, this.m_currAttack.m_skill.m_id, null);
            }

            this.m_currAttack = this.m_currAttack.m_nextAttack;
            this.m_currentSkill = this.m_currAttack.m_skill;
            this.PlayAttack();
            this.AddCD(this.m_currAttack.m_triggerKey, this.m_chargeSkillCollDownTime, this.m_chargeSkillTotalTime, true);
            if (this is PlayerController)
            {
                this.fty.AddEventNow(EEventType.ChargeSkillBreak, null, null);
                this.fty.AddEventNow(EEventType.ResetWeaponAnim, null, null);
                this.fty.AddEventNow(EEventType.BuffSkillClear, this.m_chargeSkillBuffId, null);
            }
        }
        else if (this.m_currAttack != null && this.m_currAttack.m_nextAttack != null)
        {
            if (this.m_isChargeSkillRelease && this.m_currAttack.m_nextAttack.m_skill.m_chargeSkillType)
            {
                this.m_currAttack = this.m_currAttack.m_nextAttack.m_nextAttack;
                this.m_currentSkill = this.m_currAttack.m_skill;
                // Only the release path syncs here; calls coming from HandleChargeSkillDamage
                // already sync type 13 themselves.
                if (!isCharget && this is PlayerController)
                {
                    RealTimePVPSys.Instance.ReqSyncSingleChallengeInput(this.m_currAttack, 13, null, 0);
                }
            }
            else
            {
                this.m_currAttack = this.m_currAttack.m_nextAttack;
                this.m_currentSkill = this.m_currAttack.m_skill;
            }

            this.PlayAttack();
        }
    }

    /// <summary>
    /// Buffers pressKey only when a combo is running, no key is pending, and the animation time
    /// lies in the skill's inputTime range according to IsInTime. Key "4" otherwise calls a card at
    /// once when the UI pool holds a card id: it raises the call-card event and sets the cooldown
    /// of the weapon-set-0 combo for key "4".
    /// </summary>
    protected void CheckNextAttackInput(string pressKey)
    {
        if (this.m_currAttack != null && this.m_currAttack.m_skill != null && this.m_pressAttackKey == "")
        {
            if (this.m_animMgr.m_animator != null)
            {
                this.m_animMgr.m_animator.GetCurrentAnimatorStateInfo(0);
                if (this.IsInTime(this.m_animMgr.m_playAnimTime, this.m_currAttack.m_skill.m_inputTime.x, this.m_currAttack.m_skill.m_inputTime.y))
                {
                    this.m_pressAttackKey = pressKey;
                    return;
                }

                if (pressKey == "4")
                {
                    object data = UITempDataPool.GetData(EnumUITempData.ETD_CallCardID);
                    if (data != null)
                    {
                        if (this is PlayerController)
                        {
                            this.fty.AddEventNow(EEventType.UI_Msg_CallCard, (int)data, this.m_creature);
                        }

                        // The combo lookup uses "self" for the player's own team and the
                        // creature's name for others.
                        string id = (this.m_PVPTeamID != PVPTeam.self) ? this.m_creature.m_creatureData.m_name : "self";
                        CCombo comboByWeaponAndKey = CComboMgr.GetComboByWeaponAndKey(this.m_creature.m_creatureData.m_skill_tree_list, 0, "4", 0f, id, false);
                        this.AddCD(comboByWeaponAndKey.m_triggerKey, comboByWeaponAndKey.m_skill.m_coolDownTime, comboByWeaponAndKey.m_totalTime, false);
                    }
                }
            }
        }
        else if (pressKey == "4")
        {
            object data2 = UITempDataPool.GetData(EnumUITempData.ETD_CallCardID);
            if (data2 != null)
            {
                if (this is PlayerController)
                {
                    this.fty.AddEventNow(EEventType.UI_Msg_CallCard, (int)data2, this.m_creature);
                }

                string id2 = (this.m_PVPTeamID != PVPTeam.self) ? this.m_creature.m_creatureData.m_name : "self";
                CCombo comboByWeaponAndKey2 = CComboMgr.GetComboByWeaponAndKey(this.m_creature.m_creatureData.m_skill_tree_list, 0, "4", 0f, id2, false);
                this.AddCD(comboByWeaponAndKey2.m_triggerKey, comboByWeaponAndKey2.m_skill.m_coolDownTime, comboByWeaponAndKey2.m_totalTime, false);
            }
        }
    }

    /// <summary>
    /// Tries to go idle after the skill's duration, or at once when the duration is 0. If the
    /// creature is then out of the fight state, all attack, movement and charge state is cleared.
    /// </summary>
    protected void CheckResetAttack()
    {
        if (this.m_currentSkill != null && this.m_currentSkill.m_duration != 0f)
        {
            this.SetIdle(this.m_currentSkill.m_duration);
        }
        else
        {
            this.SetIdle(0f);
        }

        if (this.m_creature.CreatureState != Creature.CreatureGameState.CGS_Fight)
        {
            this.m_pressAttackKey = "";
            this.m_currAttack = null;
            this.m_currentSkill = null;
            this.m_isSkillInterrupt = true;
            this.m_isSkillMove = false;
            this.m_isControlDirection = false;
            this.m_isChargeSkillRelease = false;
            this.m_chargeSkillBuffId.Clear();
            this.m_chargeskillPrecent = 0f;
            this.m_isChargeSkill = false;
        }
    }

    /// <summary>
    /// Switches to idle only when the animation counts as stopped for the given time. It does not
    /// override hit, stun, frozen, victory, resurrect or scene-entry states, and does not apply
    /// while a buffered key waits for a next combo step.
    /// </summary>
    protected void SetIdle(float time = 0f)
    {
        if (!this.m_animMgr.IsStop(time))
        {
            return;
        }

        if (this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Attacked || this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Strop_Start || this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Strop_End || this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Victory || this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Resurrect || this.m_creature.CreatureState == Creature.CreatureGameState.CGS_InScene || this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Strop || this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Dizziness || this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Frozen)
        {
            return;
        }

        if (this.m_pressAttackKey != "" && this.m_currAttack != null && this.m_currAttack.m_nextAttack != null)
        {
            return;
        }

        this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
    }

    /// <summary>
    /// Swaps the collision layer so that skills pass through blockers, except in PVP, world boss or
    /// a real-time PVP safe area. Restoring uses "Player", or for RTPVPPlayerController "Player" or
    /// "Enemy" depending on the friend check. It then pushes the player out of any enemy once, if
    /// the ignore layer had been active.
    /// </summary>
    protected void SetPlayerIngoreBlock(bool ingore)
    {
        if (this.m_isPVP)
        {
            return;
        }

        if (GameState.GetGameType() == GameType.TYPE_WorldBoss)
        {
            return;
        }

        if (RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            CRTPVPPlayerData playerByRid = RealTimePVPSys.Instance.m_data.GetPlayerByRid(this.m_creature.m_rid);
            if (playerByRid != null && playerByRid.m_isInSafeArea)
            {
                return;
            }
        }

        if (this is RTPVPPlayerController)
        {
            if (ingore)
            {
                this.m_isIngoreBlock = true;
                base.m_currentTrans.gameObject.layer = LayerMask.NameToLayer("SkillIngoreBlock");
            }
            else
            {
                if (RealTimePVPSys.Instance.m_data.CheckIsFriend(this.m_creature.m_rid))
                {
                    base.m_currentTrans.gameObject.layer = LayerMask.NameToLayer("Player");
                }
                else
                {
                    base.m_currentTrans.gameObject.layer = LayerMask.NameToLayer("Enemy");
                }

                if (this.m_isIngoreBlock)
                {
                    this.m_isIngoreBlock = false;
                    this.HandleIngoreBlock(true);
                }
            }
        }
        else if (ingore)
        {
            this.m_isIngoreBlock = true;
            base.m_currentTrans.gameObject.layer = LayerMask.NameToLayer("SkillIngoreBlock");
        }
        else
        {
            base.m_currentTrans.gameObject.layer = LayerMask.NameToLayer("Player");
            if (this.m_isIngoreBlock)
            {
                this.m_isIngoreBlock = false;
                this.HandleIngoreBlock(true);
            }
        }
    }

    /// <summary>
    /// Returns true if the player was moved out of an overlapping enemy. It is skipped in cut
    /// scenes, and when needCheckAttackInfo is set it only acts on the last step of a combo. It
    /// gives up if a "ColliderBox" obstacle is within twice the radius. Only the first overlapping
    /// enemy found is handled.
    /// </summary>
    protected bool HandleIngoreBlock(bool needCheckAttackInfo = true)
    {
        if (CutSceneSys.Instance.CheckIsInCutScene())
        {
            return false;
        }

        if (needCheckAttackInfo)
        {
            if (this.m_currAttack == null || this.m_currAttack.m_nextAttack != null)
            {
                return false;
            }
        }

        CharacterController controller = base.m_currentTrans.GetComponent<CharacterController>();
        float radius = controller.radius;
        bool hasCollider = TortaDorTools.CheckHasCollider(base.m_currentTrans, radius * 2f, ~(1 << LayerMask.NameToLayer("Ground")), "ColliderBox");
        if (hasCollider)
        {
            return false;
        }

        Collider[] colliders = Physics.OverlapSphere(base.m_currentTrans.position + new Vector3(0f, radius, 0f), radius, ~LayerMask.NameToLayer("Enemy"));
        for (int i = 0; i < colliders.Length; i++)
        {
            Collider collider = colliders[i];
            // The loop keeps only Enemy-layer objects with a CharacterController and treats them
            // as overlapping when the distance is less than the sum of both radii.
            if (collider.gameObject.layer == LayerMask.NameToLayer("Enemy") && collider.GetComponent<CharacterController>() != null)
            {
                float otherRadius = collider.GetComponent<CharacterController>().radius;
                if (TortaDorTools.Get2DDistance(base.m_currentTrans.position, collider.transform.position, TortaDorTools.AxleType.y) < radius + otherRadius)
                {
                    // Colliders named "long_" use half their radius for the push, after the
                    // overlap test has already used the full radius.
                    if (collider.name == "long_")
                    {
                        otherRadius *= 0.5f;
                    }

                    Vector3 direction = base.m_currentTrans.position - collider.transform.position;
                    float overlap = radius + otherRadius - direction.magnitude;
                    if (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsCountryBorder())
                    {
                        // The conditional takes the whole sum as its test, so the push is 1.5
                        // units along the direction when overlap exceeds 0.5, and 2 otherwise. The
                        // push is undone if it lands in a ColliderBox.
                        Vector3 push = direction.normalized * (overlap + overlap > 1f ? 1.5f : 2f);
                        base.m_currentTrans.position += push;
                        if (TortaDorTools.CheckHasCollider(base.m_currentTrans, radius * 2f, ~(1 << LayerMask.NameToLayer("Ground")), "ColliderBox"))
                        {
                            base.m_currentTrans.position -= push;
                        }
                    }
                    else
                    {
                        // The player is placed on a line from the enemy at overlap plus 0.5.
                        // Example: radii 0.5 and 0.5 at distance 0.6 give overlap 0.4 and a
                        // placement 0.9 from the enemy, mirrored to the opposite side if that spot
                        // is blocked.
                        Vector3 pushOffset = direction.normalized * (overlap + 0.5f);
                        base.m_currentTrans.position = collider.transform.position + pushOffset;
                        if (TortaDorTools.CheckHasCollider(base.m_currentTrans, radius * 2f, ~(1 << LayerMask.NameToLayer("Ground")), "ColliderBox"))
                        {
                            base.m_currentTrans.position = collider.transform.position - pushOffset;
                        }
                    }

                    return true;
                }
            }
        }

        return false;
    }

    protected override void HandleIngoreCollider(bool isIngone)
    {
        base.HandleIngoreCollider(isIngone);
        this.SetPlayerIngoreBlock(isIngone);
    }

    /// <summary>
    /// As written here it yields no combo. GotoFirstAttack then drops every key, and
    /// SetPressAttackKey never finds a combo to compare priority with.
    /// </summary>
    protected virtual CCombo GetCurrentAttack(string pressKey, bool onlyCalculate = false)
    {
        return null;
    }

    /// <summary>
    /// Polled while a weapon switch runs. The first time the animator is in "huandao01",
    /// PlayerController applies weapon-type buffs (skipped in cut scenes) and updates the button,
    /// while RTPVPPlayerController calls ChangeWeapon on its creature. A timer set to the clip
    /// length minus 0.1 then ends the switch and clears attack state. Example: a clip of 0.8 gives
    /// 0.7.
    /// </summary>
    protected void UpdateChangeWeaponState()
    {
        if (this.m_isChangeWeapon)
        {
            AnimatorStateInfo currentAnimatorStateInfo = this.m_animMgr.m_animator.GetCurrentAnimatorStateInfo(0);
            if (currentAnimatorStateInfo.IsName("huandao01") && this.m_isChangeWeaponStart)
            {
                if (this is PlayerController)
                {
                    if (!CutSceneSys.Instance.CheckIsInCutScene())
                    {
                        CBuffSys.Instance.HandleWeaponTypeBuff(EquipSys.Instance.GetCurMainWeaponSet(), this.m_creature);
                        CBuffSys.Instance.HandleWeaponTypeBuff(EquipSys.Instance.GetCurSecondaryWeaponSet(), this.m_creature);
                    }

                    this.fty.AddEventNow(EEventType.ChangeWeaponBtnBg, null, null);
                }
                else if (this is RTPVPPlayerController)
                {
                    (this.m_creature as CRTPVPPlayer).ChangeWeapon();
                }

                this.m_isChangeWeaponStart = false;
                TimerSys.Instance.AddTimerEventByLeftTime(delegate
                {
                    this.m_isChangeWeapon = false;
                    this.m_currentSkill = null;
                    this.m_currAttack = null;
                    this.m_pressAttackKey = "";
                    this.ClearAttack(false);
                    this.fty.AddEventNow(EEventType.ChangeWeaponEnd, this.m_creature.m_rid, null);
                }, currentAnimatorStateInfo.length - 0.1f);
            }
        }
    }

    public bool CanSkillMove()
    {
        return this.m_currentSkill != null && this.m_currentSkill.m_moveSpeed != 0f;
    }

    /// <summary>
    /// Only additions are applied; add set to false does nothing. AddSyncBuff receives the creature
    /// for bi.targetRid first, then the creature for rid, then the one for bi.carriaerRid.
    /// </summary>
    public void SyncBuff(long rid, BuffInfo bi, bool add)
    {
        if (add)
        {
            Creature creatureByRid = RealTimePVPSys.Instance.m_data.GetCreatureByRid(rid);
            Creature creatureByRid2 = RealTimePVPSys.Instance.m_data.GetCreatureByRid(bi.carriaerRid);
            Creature creatureByRid3 = RealTimePVPSys.Instance.m_data.GetCreatureByRid(bi.targetRid);
            CBuffSys.Instance.AddSyncBuff(bi.bid, creatureByRid3, creatureByRid, creatureByRid2, (BuffCauseType)bi.type, bi.id, bi.key, bi.cc_times);
        }
    }

    /// <summary>
    /// Returns false while paused outside a guide, on death, transfer or level-ending states, and
    /// during cut-scene animation. Being hit (unless a call-card "4" key is pending) or stropped
    /// clears the attack but keeps the result. The cut-scene case also forces idle and resets the
    /// facing to 180 degrees of yaw.
    /// </summary>
    protected bool CanBehaviour()
    {
        bool result = true;
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause && !NewPlayerGuideSys.Instance.IsExecutingGuide())
        {
            result = false;
        }

        if (this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Death || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_NPCDie || (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie && !this.m_isPVP) || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PVPLose || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_TimeOver || this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Transfering)
        {
            this.m_currAttack = null;
            this.m_currentSkill = null;
            this.m_pressAttackKey = "";
            result = false;
        }

        if ((this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Attacked && this.m_pressAttackKey != "4") || this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Strop)
        {
            this.m_pressAttackKey = "";
            this.m_currAttack = null;
            this.m_currentSkill = null;
            this.m_isSkillInterrupt = true;
            this.m_isSkillMove = false;
            this.m_isControlDirection = false;
        }

        if (CutSceneSys.Instance.CheckIsInCutScene() && this.m_isCutSceneAnimState)
        {
            this.m_pressAttackKey = "";
            this.m_currAttack = null;
            this.m_currentSkill = null;
            this.m_isSkillInterrupt = true;
            this.m_isSkillMove = false;
            this.m_isControlDirection = false;
            result = false;
            this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
            base.m_currentTrans.localEulerAngles = new Vector3(0f, 180f, 0f);
        }

        return result;
    }

    protected void HandleAutoFocusTarget()
    {
        CAutoFocusTarget aotoFocesTarget = this.GetAotoFocesTarget();
        if (this.m_currentSkill != null)
        {
            // Roll skills, or touch input outside the country border, face the touch direction.
            // Charge animations and lock type 4 are excluded and handled below.
            if ((this.m_currentSkill.m_animName == "roll" || (!RealTimePVPSys.Instance.CheckIsCountryBorder() && this.m_isTouching)) && (this.m_currentSkill.m_animName != "charge" && this.m_currentSkill.m_lockTargetType != 4))
            {
                base.m_currentTrans.rotation = aotoFocesTarget.GetTouchInputDir(base.m_currentTrans);
                return;
            }

            Transform targetTrans = null;
            if (this.TargetCreature != null)
            {
                targetTrans = this.TargetCreature.transform;
                if (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsCountryBorder())
                {
                    CRTPVPPlayerData playDataFromCreature = KingStatueSys.Instance.GetPlayDataFromCreature(this.TargetCreature);
                    // At the country border, a locked target in the player's own group leaves the
                    // rotation unchanged.
                    if (playDataFromCreature != null && RealTimePVPSys.Instance.m_data.CheckIsSameGroup(RealTimePVPSys.Instance.m_data.m_selfGroup, playDataFromCreature.m_group, CAccMgr.Instance.Level, playDataFromCreature.Level))
                    {
                        return;
                    }
                }
            }

            // Lock type 0 always faces the attack rotation. Type 1 does so only with border auto
            // fight and otherwise aims by attack distance with the pitch zeroed. Type 2 aims only
            // on a root combo step. Type 4 uses touch direction for RTPVPPlayerController at the
            // border and otherwise turns by the skill's rotation on every call.
            switch (this.m_currentSkill.m_lockTargetType)
            {
                case 0:
                    base.m_currentTrans.rotation = aotoFocesTarget.GetAttackRotation(base.m_currentTrans, targetTrans);
                    break;
                case 1:
                    if (TargetSelectSys.EnableAutoFightInCountryBorder)
                    {
                        base.m_currentTrans.rotation = aotoFocesTarget.GetAttackRotation(base.m_currentTrans, targetTrans);
                    }
                    else
                    {
                        base.m_currentTrans.rotation = aotoFocesTarget.GetNumAccurateRotation(base.m_currentTrans, this.m_currentSkill.m_atkDistance, targetTrans);
                        base.m_currentTrans.localEulerAngles = new Vector3(0f, base.m_currentTrans.localEulerAngles.y, base.m_currentTrans.localEulerAngles.z);
                    }

                    break;
                case 2:
                    if (this.m_currAttack.m_isRoot)
                    {
                        base.m_currentTrans.rotation = aotoFocesTarget.GetNumAccurateRotation(base.m_currentTrans, this.m_currentSkill.m_atkDistance, targetTrans);
                        base.m_currentTrans.localEulerAngles = new Vector3(0f, base.m_currentTrans.localEulerAngles.y, base.m_currentTrans.localEulerAngles.z);
                    }

                    break;
                case 4:
                    if (RealTimePVPSys.Instance.CheckIsCountryBorder() && this is RTPVPPlayerController)
                    {
                        base.m_currentTrans.rotation = aotoFocesTarget.GetTouchInputDir(base.m_currentTrans);
                    }
                    else
                    {
                        base.m_currentTrans.Rotate(0f, -this.m_currentSkill.m_rotation, 0f);
                    }

                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// In PVP, player-type creatures use the monster target set and others the friend set that
    /// includes self. Outside PVP, the monster set is used.
    /// </summary>
    protected virtual CAutoFocusTarget GetAotoFocesTarget()
    {
        if (this.m_isPVP)
        {
            if (this.m_creature.type == PointType.PT_Player)
            {
                return CAutoFocusTarget.m_monsterTarget;
            }

            return CAutoFocusTarget.m_friendIncludeSelfTarget;
        }

        return CAutoFocusTarget.m_monsterTarget;
    }

    public override void ClearAttack(bool isDeath = false)
    {
        base.ClearAttack(isDeath);
        this.m_currAttack = null;
        this.m_currentSkill = null;
        this.m_pressAttackKey = "";
    }

    /// <summary>
    /// Also stops skill movement. ClearAttack repeats the field resets after the base cleanup.
    /// </summary>
    public void ClearCurAttack()
    {
        this.m_pressAttackKey = "";
        this.m_currAttack = null;
        this.m_currentSkill = null;
        this.m_isSkillMove = false;
        this.ClearAttack(false);
    }

    /// <summary>
    /// Rebuilds the list from scratch: the main weapon set is tagged 0, and for the player camp
    /// only, the secondary set is tagged 1. The init event fires only when at least one consume
    /// skill was found.
    /// </summary>
    protected void InitConsumeSkill()
    {
        this.m_consumeSkillList.Clear();
        this.GetConsumeSkilByWeapon(this.GetCurMainWeaponSet(), 0);
        if (this.m_mineCampType == FightLogic.EnumCampType.ECT_Player)
        {
            this.GetConsumeSkilByWeapon(EquipSys.Instance.GetCurSecondaryWeaponSet(), 1);
        }

        if (!NullUtil.IsNull(this.m_consumeSkillList) && this.m_consumeSkillList.Count > 0)
        {
            EventSys.Instance.AddEventNow(EEventType.ConsumeSkillListInit, this.m_consumeSkillList, null);
        }
    }

    /// <summary>
    /// Maps 1-3 to the same key string and 4 to "5"; other values match no entry. Returns true when
    /// the current main weapon set has no matching entry, or any matching entry has a charge left.
    /// Example: type 2 with an entry at 0 charges returns false.
    /// </summary>
    public bool IsCanUseConsuemSkill(int skilltype)
    {
        string skillKey = null;
        if (skilltype == 1 || skilltype == 2 || skilltype == 3)
        {
            skillKey = skilltype.ToString();
        }
        else if (skilltype == 4)
        {
            skillKey = "5";
        }

        bool found = false;
        bool hasCharge = false;
        for (int i = 0; i < this.m_consumeSkillList.Count; i++)
        {
            int curMainWeaponSet = this.GetCurMainWeaponSet();
            if (this.m_consumeSkillList[i].m_weaponSet == curMainWeaponSet && this.m_consumeSkillList[i].m_skillKey == skillKey)
            {
                found = true;
                if (this.m_consumeSkillList[i].m_currentConsumeTime > 0)
                {
                    hasCharge = true;
                }
            }
        }

        return !found || hasCharge;
    }

    /// <summary>
    /// Uses the same mapping as IsCanUseConsuemSkill and only reports whether a matching entry
    /// exists for the current main weapon set.
    /// </summary>
    public bool IsConsumeSkill(int skilltype)
    {
        string skillKey = null;
        if (skilltype == 1 || skilltype == 2 || skilltype == 3)
        {
            skillKey = skilltype.ToString();
        }
        else if (skilltype == 4)
        {
            skillKey = "5";
        }

        for (int i = 0; i < this.m_consumeSkillList.Count; i++)
        {
            int curMainWeaponSet = this.GetCurMainWeaponSet();
            if (this.m_consumeSkillList[i].m_weaponSet == curMainWeaponSet && this.m_consumeSkillList[i].m_skillKey == skillKey)
            {
                return true;
            }
        }

        return false;
    }

    public void GetConsumeSkilByWeapon(int weaponSet, int weaponType)
    {
        // A weapon set of 0 adds nothing. Otherwise keys "1" to "3" and then "5" are resolved, and
        // combos whose skill has consume type 1 are added.
        if (weaponSet != 0)
        {
            for (int i = 1; i <= 3; i++)
            {
                string id = (this.m_PVPTeamID != PVPTeam.self) ? this.m_creature.m_creatureData.m_name : "self";
                CCombo comboByWeaponAndKey = CComboMgr.GetComboByWeaponAndKey(this.m_creature.m_creatureData.m_skill_tree_list, weaponSet, i.ToString(), CAutoFocusTarget.m_monsterTarget.GetAttackDistance(base.m_currentTrans), id, false);
                if (comboByWeaponAndKey != null && comboByWeaponAndKey.m_skill != null && comboByWeaponAndKey.m_skill.m_consumeType == 1)
                {
                    this.m_consumeSkillList.Add(new ConsumeSkillData(comboByWeaponAndKey, weaponType, weaponSet, i.ToString()));
                }
            }

            string id2 = (this.m_PVPTeamID != PVPTeam.self) ? this.m_creature.m_creatureData.m_name : "self";
            CCombo comboByWeaponAndKey2 = CComboMgr.GetComboByWeaponAndKey(this.m_creature.m_creatureData.m_skill_tree_list, weaponSet, "5", CAutoFocusTarget.m_monsterTarget.GetAttackDistance(base.m_currentTrans), id2, false);
            if (comboByWeaponAndKey2 != null && comboByWeaponAndKey2.m_skill != null && comboByWeaponAndKey2.m_skill.m_consumeType == 1)
            {
                this.m_consumeSkillList.Add(new ConsumeSkillData(comboByWeaponAndKey2, weaponType, weaponSet, "5"));
            }
        }
    }

    /// <summary>
    /// Takes one charge from every matching entry that still has one and raises a change event for
    /// each.
    /// </summary>
    protected void HandleConsumeSKill(string skillKey, int weaponSet)
    {
        for (int i = 0; i < this.m_consumeSkillList.Count; i++)
        {
            if (this.m_consumeSkillList[i].m_skillKey == skillKey && this.m_consumeSkillList[i].m_weaponSet == weaponSet && this.m_consumeSkillList[i].m_currentConsumeTime > 0)
            {
                this.m_consumeSkillList[i].m_currentConsumeTime--;
                EventSys.Instance.AddEventNow(EEventType.ConsumeSkillChange, this.m_consumeSkillList[i], null);
            }
        }
    }

    /// <summary>
    /// Each call adds the recovery speed to every entry below full charges. Once the value reaches
    /// the consume value, the next call resets it and grants one charge. Example: consume value 10
    /// and speed 2.5 give x values 7.5, 5, 2.5 and 0, then the fifth call grants the charge.
    /// </summary>
    protected void UpdateConsumeSkill()
    {
        for (int i = 0; i < this.m_consumeSkillList.Count; i++)
        {
            if (this.m_consumeSkillList[i].m_currentConsumeTime < this.m_consumeSkillList[i].m_totalConsumeTime)
            {
                if (this.m_consumeSkillList[i].m_recoveryValue < this.m_consumeSkillList[i].m_consumeValue)
                {
                    this.m_consumeSkillList[i].m_recoveryValue += this.m_consumeSkillList[i].m_recoverySpeed;
                    this.m_consumeSkillList[i].m_consumenVector2.x = this.m_consumeSkillList[i].m_consumeValue - this.m_consumeSkillList[i].m_recoveryValue;
                    this.m_consumeSkillList[i].m_consumenVector2.y = this.m_consumeSkillList[i].m_consumeValue;
                }
                else
                {
                    this.m_consumeSkillList[i].m_recoveryValue = 0f;
                    this.m_consumeSkillList[i].m_currentConsumeTime++;
                    EventSys.Instance.AddEventNow(EEventType.ConsumeSkillChange, this.m_consumeSkillList[i], null);
                }
            }
        }
    }

    /// <summary>
    /// Refills every entry to its total charges, clears recovery progress and notifies for each.
    /// </summary>
    protected void ResetConsumeSkill()
    {
        for (int i = 0; i < this.m_consumeSkillList.Count; i++)
        {
            this.m_consumeSkillList[i].m_currentConsumeTime = this.m_consumeSkillList[i].m_totalConsumeTime;
            this.m_consumeSkillList[i].m_recoveryValue = 0f;
            EventSys.Instance.AddEventNow(EEventType.ConsumeSkillChange, this.m_consumeSkillList[i], null);
        }
    }

    /// <summary>
    /// The player camp reads the equipped main weapon set; other camps use the set of the PVP
    /// enemy's weapon.
    /// </summary>
    protected int GetCurMainWeaponSet()
    {
        if (this.m_mineCampType == FightLogic.EnumCampType.ECT_Player)
        {
            return EquipSys.Instance.GetCurMainWeaponSet();
        }

        return GameRoot.GetGameSystem<PVPSys>().GetEnemyWeapon().m_tableData.set;
    }

    /// <summary>
    /// The key whose charge cooldown HandleChargeSkillRelease commits; it is emptied afterwards so
    /// the commit happens once.
    /// </summary>
    protected string m_chargekey = "";

    /// <summary>
    /// Buff ids sent with BuffSkillClear events when a charge skill ends or breaks;
    /// CheckResetAttack empties the list.
    /// </summary>
    protected List<int> m_chargeSkillBuffId = new List<int>();

    /// <summary>
    /// Holds -1 until InitTargetCreature first reads the config value.
    /// </summary>
    private int ConstantsData_501521 = -1;
}
