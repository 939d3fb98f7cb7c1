/*
 * Forces the stand-by state on every state update, whatever the distance is.
 */
using UnityEngine;

public class BeautyGrilBrokenAIController : AIController {
  protected override void SetAIState(float distance) {
    ChangeAIState(AIController.AI_State.AS_StandBy);
    base.SetAIState(distance);
  }
}
