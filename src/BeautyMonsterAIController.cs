/*
 * Measures the distance between its own transform and the target transform on each state update,
 * ignoring the distance argument. It attacks when that distance is within the monster's maximum
 * attack distance and stands by otherwise. An attack starts only when CanGoToNext allows it.
 * PlayAttack runs before the base attack handling.
 */
using UnityEngine;

public class BeautyMonsterAIController : AIController {
  private float m_currentMoveBeginTime;
  private float m_currentRandomBeginTime;
  private float m_idleTime;
  private float m_currentMoveDuration = 3f;
  private Vector3 m_lastPosition = Vector3.zero;
  private Quaternion m_currentDirection;
  private bool m_isReadyToMove;

  public override void Init() {
    base.Init();
  }

  protected override void SetAIState(float distance) {
    // Attacking at any range up to m_maxAttackDistance means that no move state is ever chosen
    // here.
    if (GetDistance(m_currentTrans.position, m_targetTrans.position) <= m_monsterData.m_maxAttackDistance) {
      ChangeAIState(AIController.AI_State.AS_AttackHero);
    }
    else {
      ChangeAIState(AIController.AI_State.AS_StandBy);
    }
    base.SetAIState(distance);
  }

  protected override void HandleAttack() {
    if (!CanGoToNext()) {
      return;
    }
    PlayAttack();
    base.HandleAttack();
  }

  protected override void HandleFollowing() {
    base.HandleFollowing();
  }
}
