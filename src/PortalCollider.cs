/*
 * Runs the trigger on a portal's collider. When something enters while the game is at this
 * portal's own pass and batch, and the portal has a target, it raises SceneTrigger with the pass.
 * Start subscribes to two events: one stores a trap creature for nearby passes, the other resets
 * this portal's entry state. Update fires the trap buff events once isEnter and isTriggerBuff are
 * set and PlayerEnterTime seconds have passed since firstEnterTime.
 */
using UnityEngine;
using System;

public class PortalCollider : TortaDorMonoBehaviour
{
  public bool isEnter = false;
  int enterTime = 0;

  /// <summary>
  /// The default of 15 is replaced in Start by the EC_CHIBI_SceneBuffTime constant.
  /// </summary>
  float PlayerEnterTime = 15f;

  float firstEnterTime = 0.0f;
  bool isTriggerBuff = false;
  Creature trapCreature;
  CPortal portal;

  void Start()
  {
    base.Start();
    isTriggerBuff = false;
    firstEnterTime = 0.0f;
    // The CPortal component is read from the parent. The event handlers and the trigger all use
    // portal after Start.
    portal = (CPortal)transform.parent.GetComponent("CPortal");
    PlayerEnterTime = ConstantsData.GetValue(EnumConstants.EC_CHIBI_SceneBuffTime);

    EventSys.Instance.AddHander(EEventType.SceneTriggerTrapCreature, delegate(EEventType eventId, object p1, object p2)
    {

      OrgonTriggerTrapCreature((Creature)p1, (int)p2);


    });

    EventSys.Instance.AddHander(EEventType.SceneTriggerClearBuff, delegate(EEventType eventId, object p1, object p2)
    {
      ClearOrgonTriggerBuff((int)p1);
    });
  }

  private void ClearOrgonTriggerBuff(int type)
  {
    // Resets only portals whose pass count is below the given value. For example, with type 3, a
    // pass-2 portal resets and a pass-3 portal keeps its state.
    if (portal.GetPassCount() < type)
    {
      isEnter = false;
      firstEnterTime = 0.0f;
      trapCreature = null;

    }
  }

  private void OrgonTriggerTrapCreature(Creature targetCreature, int pass)
  {
    // Accepts passes within one of this portal's pass count. For example, pass 4 matches portals
    // on passes 3, 4 and 5.
    if (portal.GetPassCount() == pass || portal.GetPassCount() == (pass + 1) || portal.GetPassCount() == (pass - 1))
    {
      trapCreature = targetCreature;
    }
  }

  bool isPlayeExit = false;
  void OnTriggerEnter(Collider other)
  {

    if (other.tag.Contains("Player") && other.gameObject.layer == LayerMask.NameToLayer("Player") && !isPlayeExit)
    {
      isPlayeExit = true;
    }
    GameState gameState = (GameState)GameRoot.Instance.GetState(JalvoLiaStateType.GameState);
    int pass = gameState.m_state.pass;
    int batch = gameState.m_state.batch;

    // Portals for any other pass or batch ignore the entry.
    if (pass != portal.GetPassCount() || batch != portal.GetBatchCount())
    {
      return;
    }

    if (null == portal || !portal.IsHaveTargetPortal())
    {
      return;
    }
    enterTime++;
    isEnter = true;
    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.SceneTrigger, pass);
  }

  private void ClearCurrentTrapBuff()
  {
    // Acts only when SceneTriggerSys reports a current trigger of type 7. SceneTriggerClearBuff,
    // raised below with this portal's pass count, reaches ClearOrgonTriggerBuff on each subscribed
    // portal.
    if (SceneTriggerSys.Instance.HasCurrentTypeSceneTrigger(7))
    {
      EventSys.Instance.AddEventNow(EEventType.TrapTriggerBuffTime, false);
      SoundManager.instance.StopSoundsLoop(EnumFightCommonSounds.UI_HuoYanSound);
      EventSys.Instance.AddEventNow(EEventType.SceneTriggerCameraFx, false);

      if (trapCreature != null)
      {
        EventSys.Instance.AddEventNow(EEventType.BuffDieClear, trapCreature, 1);
      }

      EventSys.Instance.AddEventNow(EEventType.SceneTriggerClearBuff, portal.GetPassCount());
    }
  }

  void Update()
  {
    // For example, with firstEnterTime 0 and PlayerEnterTime 15, this fires once game time passes
    // 15. Clearing isTriggerBuff makes it fire only once.
    if (isEnter && isTriggerBuff && GameRoot.m_gameTime - firstEnterTime > PlayerEnterTime)
    {
      if (trapCreature != null)
      {
        EventSys.Instance.AddEventNow(EEventType.TrapTriggerBuffTime, false);
        SoundManager.instance.PlaySoundsLoop(EnumFightCommonSounds.UI_HuoYanSound);
        EventSys.Instance.AddEventNow(EEventType.TriggerTimeReachBuff, trapCreature);

        EventSys.Instance.AddEventNow(EEventType.SceneTriggerCameraFx, true);
        isTriggerBuff = false;
      }
    }
  }
}
