/*
 * AI for summoned card creatures. A card creature appears at the hero, fights the nearest valid
 * enemy or uses a skill aimed at the hero, and removes itself when its lifetime ends or the level
 * ends. Init registers event handlers: one moves the creature back to the hero, and one destroys
 * it when a new card is called for its team. SetAIState chooses between following, moving to the
 * cast target and attacking. HandleMoveToPos and HandleHitCollider share the wall-avoidance flag,
 * and Update grows the interval that spaces out the wall raycasts.
 */
using System.Collections.Generic;
using static CCardSys;
using UnityEngine;
public class CardAIController : AIController {
  /// <summary>
  /// This is the target used for skills and distance checks. It is the hero object for skills with
  /// m_targetType 1, and the nearest enemy otherwise.
  /// </summary>
  protected GameObject m_castTarget = null;
  protected Creature m_castTargetCreature = null;
  /// <summary>
  /// The start of the lifetime clock. Update moves it forward during peerless time, so that time
  /// does not count toward the lifetime.
  /// </summary>
  protected float m_bornTime = 0f;
  private bool m_needResetPos = false;
  /// <summary>
  /// Reaching this range switches from moving to attacking. It is the skill distance for
  /// hero-targeted skills and m_initAttackDistance otherwise.
  /// </summary>
  protected float m_castDistance = float.MaxValue;

  private bool m_hasPlayInSceneFx = false;

  /// <summary>
  /// The radius of the cast target's CharacterController scaled by its z scale, or 0 when it has
  /// none. It is passed to GetDistance with the positions.
  /// </summary>
  protected float m_castTargetScale = 0f;

  /// <summary>
  /// Sent with the team in the UI update event when the creature is destroyed.
  /// </summary>
  public int list_index;

  public override GameObject GetCurTarget() {
    return m_castTarget;
  }

  public override void Init() {
    base.Init();
    // When the door-search event reports false, the creature is moved back to the hero on the next
    // SetAIState.
    GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.AutoAttackSearchDoor, (eventId, p1, p2) => {
      if (!(bool)p1) {
        m_needResetPos = true;
      }
    });
    // Calling a card for a team replaces any card creature of that team. The exception is the self
    // team when the called card's monster ID matches this creature's own ID, in which case the
    // creature stays. p1 is read as the card ID.
    GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_CallCard, (eventID, p1, p2) => {
      var tempCreature = p2 as Creature;
      if ((tempCreature.m_fightLogic.m_PVPTeamID == PVPTeam.self && this.m_PVPTeamID == PVPTeam.self) ||
          (tempCreature.m_fightLogic.m_PVPTeamID == PVPTeam.enemy && this.m_PVPTeamID == PVPTeam.enemy)) {
        if (m_PVPTeamID == PVPTeam.self && p1 != null && CCardSys.Instance.GetEnableCardByID((int)p1).m_monsterID == m_monsterData.m_ID) {
          return;
        }
        DestroyCardCreature();
      }
    });
    m_castTarget = null;
    m_castTargetCreature = null;
    m_castDistance = float.MaxValue;
    m_bornTime = GameRoot.m_gameTime;
    m_hasPlayInSceneFx = false;
    m_castTargetScale = 0f;
    UpdateGetHeroGB();
    // Only these cases start at the hero and join the player camp: in real-time PVP, every
    // controller except RTPVPCardAIController; otherwise, every controller except
    // PlayerMonsterCardAIController, with PVPCardAIController included only outside PVPState.
    if (RealTimePVPSys.Instance.CheckIsRTPVPState()) {
      if (!(this is RTPVPCardAIController)) {
        InitStartPos();
        m_mineCampType = FightLogic.EnumCampType.ECT_Player;
      }
    }else {
      if (!(this is PlayerMonsterCardAIController)) {
        if (!(this is PVPCardAIController)) {
          InitStartPos();
          m_mineCampType = FightLogic.EnumCampType.ECT_Player;
        }else if (GameRoot.Instance.GetCurStateType() != JalvoLiaStateType.PVPState) {
          InitStartPos();
          m_mineCampType = FightLogic.EnumCampType.ECT_Player;
        }
      }
    }
  }

  /// <summary>
  /// Notifies the UI, plays the appearance effect and clears buffs if the creature exists. It then
  /// returns the object through ResourceAdaptImp and unregisters it from GameRoot. It is called on
  /// lifetime end, on level end and on replacement.
  /// </summary>
  protected void DestroyCardCreature() {
    EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePVPPlayWindowCardDetail, list_index, m_PVPTeamID);
    EventSys.Instance.AddEventNow(EEventType.UI_Msg_HideAddCardCallHeadIconInFight, null, null);
    if (m_creature != null) {
      m_creature.AddFx("fx_fujiangchuxian", 1f, m_currentTrans, Vector3.zero);
      m_creature.ClearCurrentBuff();
    }
    ResourceAdaptImp.Instance.DestroyQuick(RessType.RT_MonsterPrefab, this.gameObject);
    GameRoot.RemoveHandle(this);
  }

  /// <summary>
  /// Teleports onto m_targetTrans. The appearance effect plays only the first time after Init,
  /// while the idle state is set on every call.
  /// </summary>
  protected void InitStartPos() {
      m_currentTrans.position = m_targetTrans.position;
      if (!m_hasPlayInSceneFx) {
        m_creature.AddFx("fx_fujiangchuxian", 1f, m_currentTrans, Vector3.zero);
        m_hasPlayInSceneFx = true;
      }
      m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;

  }
  private void Update() {
    base.Update();
    if (this == null) return; // its time over, SetAIState destroyed it
    // The creature is removed as soon as the player dies or the level completes, and later steps
    // are skipped.
    if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete) {
      DestroyCardCreature();
      return;
    }
    if (m_creature.m_isPeerlessTime) {
      m_bornTime += Time.deltaTime;
    }
    m_checkInterval += Time.deltaTime;
  }

  protected override void SetAIState(float distance) {
    base.SetAIState(distance);
    // Example: born at game time 20 with a lifetime of 15, the creature is destroyed on the first
    // update after 35. The PVP creature uses the PVP card cooldown as its lifetime.
    if ((GameRoot.m_gameTime - m_bornTime > ConstantsData.GetValue(EnumConstants.EC_CardCreatureLifeTime) && !m_isPVP) ||
        (GameRoot.m_gameTime - m_bornTime > ConstantsData.GetValue(EnumConstants.EC_PVPCardColdTime) && m_isPVP)) {
      PVPState state = GameRoot.Instance.GetState(JalvoLiaStateType.PVPState) as PVPState;
      // Removing an enemy card creature marks the enemy's summon as available again.
      if (m_PVPTeamID != PVPTeam.self) {
        state.m_isEnemySummonCardAvailable = true;
      }
      DestroyCardCreature();
      return;
    }
    if (m_needResetPos) {
      InitStartPos();
      m_needResetPos = false;
    }
    if (m_stopLeftTime > 0f) {
      return;
    }
    // With no skill after the lookup, nothing further is decided, so InitTarget is reached only
    // with a current skill.
    if (m_currentSkill == null) {
      GetCurrentSkill();
    }
    if (m_currentSkill == null) {
      return;
    }
    if (m_currentSkill.m_targetType == 1) {
      m_castDistance = m_currentSkill.m_skillDistance;
    }else {
      // With no monsters, broken girls or player monsters left, or during monster stand-by, a
      // non-PVP creature just stays near the hero. Following starts beyond the follow distance and
      // stops within that distance times SAFE_DISTANCE. In PVP it falls through and keeps hunting
      // targets.
      if ((GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) <= 0 &&
          GameTargetManager.CreateInstance().getBeautyGirlBroken().Count <= 0 &&
          GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_PlayerMonster) <= 0) ||
          (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy)) {
        if (!m_isPVP) {
          if (m_currentAiState == AIController.AI_State.AS_FollowHero) {
            if (distance <= ConstantsData.GetValue(EnumConstants.EC_CardCreatureFollowDis)* SAFE_DISTANCE) {
              ChangeAIState(AIController.AI_State.AS_StandBy);
            }
          }else {
            if (distance > ConstantsData.GetValue(EnumConstants.EC_CardCreatureFollowDis)) {
              ChangeAIState(AIController.AI_State.AS_FollowHero);
            }else {
              ChangeAIState(AIController.AI_State.AS_StandBy);
            }
          }
          return;
        }
      }
      m_castDistance = m_monsterData.m_initAttackDistance;
    }
    // Moving to position is where HandleMoveToPos calls InitTarget, so an invalid or missing
    // target is replaced on the next move update.
    if (!CheckTargetLegal()) {
      ChangeAIState(AIController.AI_State.AS_MoveToPosition);
      return;
    }
    if (GetDistance(m_currentTrans.position, m_castTarget.transform.position, m_castTargetScale) > m_castDistance) {
      ChangeAIState(AIController.AI_State.AS_MoveToPosition);
      return;
    }
    if (GetDistance(m_currentTrans.position, m_castTarget.transform.position, m_castTargetScale) <= m_castDistance) {
      ChangeAIState(AIController.AI_State.AS_AttackHero);
      return;
    }
  }

  protected override void HandleFollowing() {
    base.HandleFollowing();
    // The creature faces the hero only when wall avoidance is off; during avoidance it keeps the
    // heading set in HandleHitCollider.
    if (!m_isFindWayOwn) {
      SetQuaterniton(m_currentTrans.position, m_targetTrans.position);
    }
    m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
    m_creature.m_speed = m_monsterData.m_moveSpeed;
  }

  protected override void HandleMoveToPos() {
    base.HandleMoveToPos();
    // In team dungeons the Creature component is looked up again on every move update.
    if (GameState.GetGameType() == GameType.TYPE_TeamFuBen && m_castTarget != null) {
      m_castTargetCreature = m_castTarget.GetComponent<Creature>();
    }
    if (!CheckTargetLegal()) {
      InitTarget();
    }
    if (!m_isFindWayOwn) {
      if (m_castTarget != null) {
        SetQuaterniton(m_currentTrans.position, m_castTarget.transform.position);
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
        m_creature.m_speed = m_monsterData.m_moveSpeed;
      }
    }else {
      // The wall check runs once per CHECK_TIME_LIMIT interval. The ray uses this creature's
      // offset from the cast target, or from m_targetGB when there is no cast target. Only a
      // non-trigger "ColliderBox" ends... keeps avoidance on.
      if (m_checkInterval > CHECK_TIME_LIMIT) {
        m_checkInterval = 0f;
        bool isHitWall = false;
        Vector3 checkRelativeSpeed;
        if (m_castTarget != null) {
           checkRelativeSpeed = (m_currentTrans.position - m_castTarget.transform.position).normalized;
        }else {
          checkRelativeSpeed = (m_currentTrans.position - m_targetGB.transform.position).normalized;
        }
        Vector3 heightAdjust = new Vector3(0, 1, 0);
        RaycastHit[] hitArr = Physics.RaycastAll(m_currentTrans.position + heightAdjust, checkRelativeSpeed, 3);
        for (int i = 0; hitArr != null && i < hitArr.Length; i++) {
          RaycastHit hit = hitArr[i];
          if (hit.transform.tag.Equals("ColliderBox") && !hit.transform.GetComponent<Collider>().isTrigger) {
            isHitWall = true;
            Transform hitTrans = hit.transform;
            break;
          }
        }
        if (!isHitWall) {
          m_isFindWayOwn = false;
        }
      }
      m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
      m_creature.m_speed = m_monsterData.m_moveSpeed;

    }
  }

  /// <summary>
  /// A target is valid only when it exists, has a Creature, is not in the death state and has HP
  /// above zero.
  /// </summary>
  protected bool CheckTargetLegal() {
    bool isLegal = true;
    if (m_castTarget == null) {
      isLegal = false;
    }else if (m_castTargetCreature == null) {
      isLegal = false;
    }else if (m_castTargetCreature.CreatureState == Creature.CreatureGameState.CGS_Death) {
      isLegal = false;
    }else if (m_castTargetCreature.m_creatureData.m_currentHP <= 0) {
      isLegal = false;
    }
    return isLegal;
  }

  /// <summary>
  /// A hero-targeted skill always uses m_targetGB. For other skills, a null result from
  /// GetNearestGB leaves the previous Creature and scale values in place.
  /// </summary>
  protected virtual void InitTarget() {
    if (m_currentSkill.m_targetType == 1) {
      m_castTarget = m_targetGB;
      m_castTargetCreature = m_targetGB.GetComponent<Creature>();
    }else {
      m_castTarget = GetNearestGB();
      if (m_castTarget != null) {
        m_castTargetCreature = m_castTarget.GetComponent<Creature>();
      }
    }
    if (m_castTarget != null) {
      CharacterController characterController = m_castTarget.GetComponent<CharacterController>();
      if (characterController != null) {
        m_castTargetScale = characterController.radius * m_castTarget.transform.localScale.z;
      }else {
        m_castTargetScale = 0f;
      }
    }
  }

  /// <summary>
  /// Candidates must carry one of the listed creature components and must not be invincible. Dead
  /// CMonsters or CMonsters with zero HP are skipped. Distances are measured from the hero's
  /// transform, not from this creature.
  /// </summary>
  private GameObject GetNearestGB() {
    float distance = float.MaxValue;
    GameObject target = null;
    List<GameObject> targetList = CAutoFocusTarget.m_monsterTarget.GetTargetList();
    for (int i = 0; i < targetList.Count; i++) {
      if (TortaDorTools.GetComponent<CMonster>(targetList[i]) != null ||
          TortaDorTools.GetComponent<CPlayerMonster>(targetList[i]) != null ||
          TortaDorTools.GetComponent<CBeautyGrilBroken>(targetList[i]) != null ||
          TortaDorTools.GetComponent<ShanZhaiDoorCreature>(targetList[i]) != null ||
          TortaDorTools.GetComponent<NoBoneCreatureBroken>(targetList[i]) != null) {
        if (TortaDorTools.GetComponent<Creature>(targetList[i]).GetInvincilbe()) {
          continue;
        }
        var m = targetList[i].GetComponent<CMonster>();//boss优先
        if (m != null) {
          if (m.m_monsterData.m_currentHP <= 0) {
            continue;
          }
          if (m.CreatureState == Creature.CreatureGameState.CGS_Death || m.CreatureState == Creature.CreatureGameState.CGS_Dispapper) {
            continue;
          }
          if (m.m_monsterData.m_quality >= Constants.BOSS_MIN_QUALITY) {
            // A boss-quality monster within 10 units of the hero ends the search at once. A boss
            // farther away competes only by distance, like any other candidate.
            if ((m_targetTrans.position - targetList[i].transform.position).magnitude < 10f) {
              target = targetList[i];
              break;
            }
          }
        }
        float tmpDistance = (m_targetTrans.position - targetList[i].transform.position).magnitude;

        if (tmpDistance < distance) {
          target = targetList[i];
          distance = tmpDistance;
        }
      }
    }
    return target;
  }

  protected override void HandleAttack() {
    // While the next attack is not yet allowed, the creature keeps turning toward the target. Each
    // frame it covers deltaTime*25 of the remaining angle, which is about 0.42 at 60 frames per
    // second.
    if (!CanGoToNext()) {
      if (m_castTarget != null) {
        SetQuaterniton(m_currentTrans.position, m_castTarget.transform.position);
        m_currentTrans.rotation = Quaternion.Slerp(m_currentTrans.rotation, m_creature.m_quaternion, Time.deltaTime * 25f);
      }
      return;
    }
    // When the attack fires, the rotation snaps straight to the target instead of blending.
    SetQuaterniton(m_currentTrans.position, m_castTarget.transform.position);
    m_currentTrans.rotation = m_creature.m_quaternion;
    PlayAttack();
    base.HandleAttack();
  }

  protected override void PlayAttack() {
    if (m_currentSkill == null) {
      return;
    }
    // The animation name and speed both come from the current skill, so the creature does nothing
    // without one.
    m_animMgr.PlayFightAnimation(m_currentSkill.m_animName, m_currentSkill.m_animSpeed);
    m_creature.CreatureState = Creature.CreatureGameState.CGS_Fight;
    AddAttackInfoList(0f, 1f);
  }

  public override void HandleHitCollider(Transform hitTrans) {
    base.HandleHitCollider(hitTrans);
    if (hitTrans != null) {
      if (hitTrans.tag.Equals("ColliderBox")) {
        // This is the same steering as the boss: the creature looks along the difference between
        // its rotated forward and its current forward. The rotation is based on the cast target
        // when there is one, and on the hero object otherwise. The state is not changed here.
        Vector3 direction = m_currentTrans.TransformDirection(Vector3.forward);
        Quaternion changeRation;
        if (m_castTarget != null) {
          changeRation = GetRationToMove(m_castTarget.transform);
        }else {
          changeRation = GetRationToMove(m_targetGB.transform);
        }
        if ((changeRation * direction - direction).sqrMagnitude > 0.00001f) {
          m_creature.m_quaternion = Quaternion.LookRotation(changeRation * direction - direction);
        }
        m_currentTrans.rotation = m_creature.m_quaternion;
        m_isFindWayOwn = true;
      }
    }
  }
  /// <summary>
  /// Because m_bornTime is pushed forward during peerless time, this excludes that time.
  /// </summary>
  public float GetLifeTime() {
    return GameRoot.m_gameTime - m_bornTime;
  }
}
