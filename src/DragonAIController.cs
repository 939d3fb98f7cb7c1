/*
 * Dragon boss AI that attacks from range or in melee by distance, and stands by otherwise.
 * Whenever the base skill selection picks the skill with ID m_skill1ID, the skill is replaced by
 * m_skill1. That skill's first effect name and its animation are then rewritten to one of three
 * variants, chosen by where the "Player" object stands relative to the dragon's right axis.
 * World-boss mode uses a different skill ID and its own set of animation and effect names.
 */
using UnityEngine;

public class DragonAIController : AIController {
  private Transform m_playerTrans;
  private CSkill m_skill1;
  private CSkill m_skill2;
  private string m_skill1Anim = "long_skill0201";
  private string m_skill2Anim = "long_skill0202";
  private string m_skill3Anim = "long_skill0203";
  private string m_skill1fx1 = "fx_long_skill203";
  private string m_skill1fx2 = "fx_long_skill202";
  private string m_skill1fx3 = "fx_long_skill201";

  private string m_skill1AnimWB = "attack01";
  private string m_skill2AnimWB = "attack02";
  private string m_skill3AnimWB = "attack03";
  private string m_skill1fx1WB = "boss_long_attack01";
  private string m_skill1fx2WB = "boss_long_attack02";
  private string m_skill1fx3WB = "boss_long_attack03";

  private int m_skill1ID = 9999;
  private int m_skill2ID = 9998;
  public override void Init() {
    base.Init();
    // In world-boss mode, the first skill's ID changes, so setCurrentSkill matches and SetSkill1
    // swaps a different skill.
    m_skill1ID = IsWorldBoss() ? 9110 : 9999;
    m_skill1 = CComboMgr.GetOrAddCSkillValue(m_skill1ID, 0);
    m_skill2 = CComboMgr.GetOrAddCSkillValue(m_skill2ID, 0);
  }

  private bool IsWorldBoss() {
    return GameState.m_currentGameType == GameType.TYPE_WorldBoss;
  }

  protected override void SetAIState(float distance) {
    // Between m_initAttackDistance and m_minAttackDistance, no band matches, so the dragon stands
    // by and never moves closer.
    if (distance >= m_monsterData.m_minAttackDistance && distance <= m_monsterData.m_maxAttackDistance) {
      m_isRanged = true;
      ChangeAIState(AIController.AI_State.AS_AttackHero);
    }else if (distance < m_monsterData.m_initAttackDistance) {
      m_isRanged = false;
      ChangeAIState(AIController.AI_State.AS_AttackHero);
    }else {
      ChangeAIState(AIController.AI_State.AS_StandBy);
    }
    base.SetAIState(distance);
  }

  protected override void GetCurrentSkill() {
    base.GetCurrentSkill();
  }

  protected override void setCurrentSkill(int skillIndex) {
    base.setCurrentSkill(skillIndex);
    // The swap runs after the base selection, so it overrides whatever data the base assigned for
    // this skill.
    if (m_currentSkill != null && m_currentSkill.m_id == m_skill1ID) {
      SetSkill1();
    }
  }

  protected override void HandleAttack() {
    if (!CanGoToNext()) {
      return;
    }
    PlayAttack();
    base.HandleAttack();
  }

  private void SetSkill1() {
    if (m_playerTrans == null) {
      // The "Player" transform is looked up by name once and then cached.
      m_playerTrans = GameObject.Find("Player").transform;
    }
    // Angle between the player-to-dragon vector and the dragon's right axis, from 0 to 180. A
    // player on the dragon's left gives about 0. A player straight ahead or behind gives about 90.
    // A player on the right gives about 180. An angle of exactly 60 or 120 goes to the earlier
    // branch.
    float angle = Vector3.Angle(this.transform.position - m_playerTrans.position, this.transform.right);
    if (0f <= angle && angle <= 60f) {
      m_currentSkill = m_skill1;
      if (IsWorldBoss()) {
        // Each branch rewrites the shared m_skill1 object in place: its first effect entry's name
        // and its animation name.
        m_currentSkill.m_cfx[0].m_fxName = m_skill1fx2WB;
        m_currentSkill.m_animName = m_skill2AnimWB;
      }else {
        m_currentSkill.m_cfx[0].m_fxName = m_skill1fx1;
        m_currentSkill.m_animName = m_skill3Anim;
      }
      return;
    }
    if (60f <= angle && angle <= 120f) {
      m_currentSkill = m_skill1;
      if (IsWorldBoss()) {
        m_currentSkill.m_cfx[0].m_fxName = m_skill1fx1WB;
        m_currentSkill.m_animName = m_skill1AnimWB;
      }else {
        m_currentSkill.m_cfx[0].m_fxName = m_skill1fx2;
        m_currentSkill.m_animName = m_skill2Anim;
      }
      return;
    }
    if (120f <= angle && angle <= 180f) {
      m_currentSkill = m_skill1;
      if (IsWorldBoss()) {
        m_currentSkill.m_cfx[0].m_fxName = m_skill1fx3WB;
        m_currentSkill.m_animName = m_skill3AnimWB;
      }else {
        m_currentSkill.m_cfx[0].m_fxName = m_skill1fx3;
        m_currentSkill.m_animName = m_skill1Anim;
      }
      return;
    }
  }
}
