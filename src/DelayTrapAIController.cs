/*
 * Start and Update are declared with empty bodies and add no logic.
 */
using UnityEngine;

public class DelayTrapAIController : AIController {

  void Start() {

  }

  void Update() {

  }
}
