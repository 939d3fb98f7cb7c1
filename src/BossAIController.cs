/*
 * Boss AI that picks between ranged attack, melee attack, stand-by and moving, based on distance
 * bands taken from its monster data. Moving has two modes. Random wandering picks a new heading
 * every few seconds. Wall avoidance is switched on when HandleHitCollider hits a "ColliderBox".
 * Update grows m_checkInterval every frame, and HandleMoveToPos uses it to space the raycasts that
 * decide when wall avoidance can end.
 */
using UnityEngine;

public class BossAIController : AIController {
  // A fresh random heading is chosen every m_moveStyleInterval seconds.
  private float m_lastMoveStyleTime;
  private float m_moveStyleInterval = 2f;
  private float PlayRangedSkillTime;
  private float PlayRangedStartTime;

  protected override void SetAIState(float distance) {
    // Type 4 bosses never move through this method: outside both attack bands they only stand by.
    if ((m_creature.m_creatureData as MonsterData).m_type == 4) {
      if (distance >= m_monsterData.m_minAttackDistance && distance <= m_monsterData.m_maxAttackDistance) {
        m_isRanged = true;
        ChangeAIState(AIController.AI_State.AS_AttackHero);
      }else if (distance < m_monsterData.m_initAttackDistance) {
        m_isRanged = false;
        ChangeAIState(AIController.AI_State.AS_AttackHero);
      }else {
        ChangeAIState(AIController.AI_State.AS_StandBy);
      }
    } else if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Move) {
      if (distance >= m_monsterData.m_minAttackDistance && distance <= m_monsterData.m_maxAttackDistance* SAFE_DISTANCE) {
        m_isRanged = true;
        ChangeAIState(AIController.AI_State.AS_AttackHero);
      } else if (distance <= m_monsterData.m_initAttackDistance* SAFE_DISTANCE) {
        m_isRanged = false;
        ChangeAIState(AIController.AI_State.AS_AttackHero);
      }
    }
    else {
      // Example with init 2, min 5 and max 10: a distance of 3 moves the boss, 7 gives a ranged
      // attack, 1 gives a melee attack and 12 moves it. Exactly 5 matches this first branch, so
      // the boss moves rather than attacking from range.
      if (distance > m_monsterData.m_initAttackDistance && distance <= m_monsterData.m_minAttackDistance) {
        ChangeAIState(AIController.AI_State.AS_MoveToPosition);
      }else if (distance >= m_monsterData.m_minAttackDistance && distance <= m_monsterData.m_maxAttackDistance) {
        m_isRanged = true;
        ChangeAIState(AIController.AI_State.AS_AttackHero);
      }else if (distance < m_monsterData.m_initAttackDistance) {
        m_isRanged = false;
        ChangeAIState(AIController.AI_State.AS_AttackHero);
      }else {
        ChangeAIState(AIController.AI_State.AS_MoveToPosition);
      }
    }
    base.SetAIState(distance);
  }

  protected override void HandleMoveToPos() {
    base.HandleMoveToPos();
    // Random wandering: on the tick when the interval has elapsed, only a new heading is chosen.
    // MoveToPos runs on the other ticks. The early return skips the wall checks and the speed
    // setup below.
    if (!m_isFindWayOwn) {
      if((GameRoot.m_gameTime - m_lastMoveStyleTime) >= m_moveStyleInterval) {
        ChooseMoveStyle(0f, 360f);
        m_lastMoveStyleTime = GameRoot.m_gameTime;
      }else {
        MoveToPos();
      }
      return;
    }

    // Wall checks run only every CHECK_TIME_LIMIT seconds. The ray starts 1 unit up and points
    // toward the target for 3 units; only a non-trigger "ColliderBox" counts as a wall.
    if (m_checkInterval > CHECK_TIME_LIMIT) {
      m_checkInterval = 0f;
      bool isHitWall = false;
      if (m_targetTrans != null) {
        float distance = (m_currentTrans.position - m_targetTrans.position).magnitude;
        Vector3 checkRelativeSpeed = (m_targetTrans.position - m_currentTrans.position).normalized;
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
      }
      // Wall avoidance ends only when the last ray met no wall. Until then the boss keeps its
      // current rotation and keeps moving.
      if (!isHitWall) {
        m_isFindWayOwn = false;
      }
    }


    // These lines run only in wall-avoidance mode, because the wandering branch above returns
    // early.
    m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
    m_creature.m_speed = m_monsterData.m_moveSpeed;

  }

  /// <summary>
  /// A wall hit turns the boss and switches on wall avoidance. Any other hit re-evaluates attack
  /// range, after first retargeting to the collider when the collider is the player.
  /// </summary>
  public override void HandleHitCollider(Transform hitTrans) {
    base.HandleHitCollider(hitTrans);
    if (hitTrans != null ) {
      if (hitTrans.tag.Equals("ColliderBox")) {
        Vector3 direction = m_currentTrans.TransformDirection(Vector3.forward);
        Quaternion changeRation = GetRationToMove(m_targetTrans.transform);
        // changeRation * direction - direction is the offset between the rotated forward and the
        // current forward. The threshold keeps LookRotation from being given a near-zero vector.
        // When the threshold is not met, the previous m_creature.m_quaternion is reapplied.
        if ((changeRation * direction - direction).sqrMagnitude > 0.00001f) {
          m_creature.m_quaternion = Quaternion.LookRotation(changeRation * direction - direction);
        }
        m_currentTrans.rotation = m_creature.m_quaternion;
        m_isFindWayOwn = true;
        return;
      }
      // Touching a "Player" collider makes that object the new target for the distance check below
      // and for later updates.
      if (hitTrans.tag.Equals("Player")) {
        Creature player = GameTargetManager.CreateInstance().GetPlayer();
        float playerDistance = GetDistance(m_currentTrans.position, player.transform.position);
        m_targetGB = hitTrans.gameObject;
        m_targetTrans = m_targetGB.transform;
        m_targetCreature = m_targetGB.GetComponent<Creature>();
      }
      float distance = GetDistance(m_currentTrans.position, m_targetTrans.position);
      // These are the same widened bands used while moving. Outside them, the boss picks a new
      // random heading instead of changing state.
      if (distance >= m_monsterData.m_minAttackDistance && distance <= m_monsterData.m_maxAttackDistance* SAFE_DISTANCE) {
        m_isRanged = true;
        ChangeAIState(AIController.AI_State.AS_AttackHero);
      }else if (distance <= m_monsterData.m_initAttackDistance* SAFE_DISTANCE) {
        m_isRanged = false;
        ChangeAIState(AIController.AI_State.AS_AttackHero);
      } else {
        ChooseMoveStyle(0f, 360f);
      }
    }
  }

  protected override void HandleAttack() {
    if (!CanGoToNext()) {
      return;
    }
    PlayAttack();
    base.HandleAttack();
  }

  protected void Update() {
    base.Update();
    // This accumulates the time that HandleMoveToPos compares against CHECK_TIME_LIMIT.
    m_checkInterval += Time.deltaTime;

  }
}
