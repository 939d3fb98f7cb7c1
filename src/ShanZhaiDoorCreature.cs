/*
 * Runs a destructible door treated as a monster. Init registers it as a focus target, puts it on
 * the Enemy layer, and three frames later moves its "block" child to the Door layer. Hits raise no
 * events. When the death animation ends, it raises the door-flag and show-effect events and hides
 * every child MeshRenderer. It also shows an explosion effect, disables the first collider of each
 * kind and the block, and destroys the effect and the door after 1.5 seconds.
 */
using UnityEngine;

public class ShanZhaiDoorCreature : Creature
{
  string m_brokenFxName = "fx_juma_baozha";
  public MonsterData m_brokenData;
  private bool m_isFristHurt = true;
  private bool isDie = false;
  private int m_pass;
  private int m_batch;
  private GameState m_gamestate;
  private CBaseGameType.state m_state;

  public void InitbrokenFx()
  {
    GameObject tempObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, m_brokenFxName, RessStorgeType.RST_Never, false);
    Transform tranObj = tempObj.transform;
    tranObj.parent = transform;
    tranObj.localEulerAngles = Vector3.zero;
    tranObj.localPosition = Vector3.zero;
    NGUITools.SetActive(tempObj, false);
  }

  public void Init(MonsterData brokenData, int pass, int batch)
  {
    m_creatureData = brokenData;
    m_brokenData = brokenData;
    m_pass = pass;
    m_batch = batch;
    CAutoFocusTarget.m_monsterTarget.Add(this.gameObject);
    m_gamestate = GameRoot.Instance.GetState(JalvoLiaStateType.GameState) as GameState;
    m_state = m_gamestate.getCurrentState();
    // NGUITools.SetLayer applies the layer to all children, including block, so the delayed call
    // below moves block back to Door.
    NGUITools.SetLayer(gameObject, LayerMask.NameToLayer("Enemy"));

    Transform block = TortaDorUITools.GetTrans(transform, "block");
    if (block == null)
      return;

    // Runs with 3 frames left, after the Enemy layer set above has been applied.
    TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
    {
      NGUITools.SetLayer(block.gameObject, LayerMask.NameToLayer("Door"));
    }, 3);
  }

  void Start()
  {
    base.Start();
  }

  void Update()
  {
    base.Update();
  }

  /// <summary>
  /// Overridden with an empty body, so hits on the door raise no HP update event.
  /// </summary>
  protected override void UpdateHurt()
  {
  }

  protected override void HandleDieAnimEnd()
  {
    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.ShanZaiDoorHideDoorFlag);
    CAutoFocusTarget.m_monsterTarget.Remove(this.gameObject);
    GameTargetManager.CreateInstance().erase(key);
    m_creatureGameState = CreatureGameState.CGS_Death;
    m_animMgr.AnimState = CreatureGameState.CGS_Death;
    // GetComponentsInChildren includes this object, so every mesh in the hierarchy is hidden.
    MeshRenderer[] mrs = transform.GetComponentsInChildren<MeshRenderer>();
    foreach (var item in mrs)
    {
      item.enabled = false;
    }
    if (TortaDorUITools.GetTrans(transform, m_brokenFxName) == null)
    {
      InitbrokenFx();
    }
    TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform, m_brokenFxName), true);
    // GetComponentInChildren returns only the first match, so at most one box collider, one
    // capsule collider and one CharacterController are disabled here.
    var boxinfo = transform.GetComponentInChildren<BoxCollider>();
    if (boxinfo != null)
      boxinfo.enabled = false;

    var capusleInfo = transform.GetComponentInChildren<CapsuleCollider>();
    if (capusleInfo != null)
      capusleInfo.enabled = false;

    var charInfo = transform.GetComponentInChildren<CharacterController>();
    if (charInfo != null)
      charInfo.enabled = false;

    Transform tsblock = TortaDorUITools.GetTrans(transform, "block");//shanzhai
    if (tsblock != null)
    {
      tsblock.gameObject.SetActive(false);
    }

    var Escape = TortaDorUITools.GetTrans(transform, "NoneIngore");
    if (Escape != null)
    {
      Escape.GetComponent<BoxCollider>().enabled = false;
    }
    // The 1.5-second delay lets the explosion play before delayDestroy releases the effect and the
    // door.
    Invoke("delayDestroy", 1.5f);
    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.ShanZaiDoorShowEffect);
    var selfChar = m_currentTrans.GetComponent<CharacterController>();
    if (selfChar != null)
      selfChar.enabled = false;
    base.HandleDieAnimEnd();
  }

  private void delayDestroy()
  {
    ResourceAdaptImp.Instance.Destroy(RessType.RT_SkillItem, TortaDorUITools.GetTrans(transform, m_brokenFxName).gameObject, null);
    ResourceAdaptImp.Instance.DestroyQuick(RessType.RT_MonsterPrefab, gameObject, null);
  }

  private void UpdateAnim()
  {
    // Plays an animation only when the logical state differs from the animator's state. Only Idle
    // and Death have cases.
    if (m_creatureGameState != m_animMgr.AnimState)
    {
      switch (m_creatureGameState)
      {
        case CreatureGameState.CGS_Idle:
          m_animMgr.PlayIdle(1.0f);
          break;
        case CreatureGameState.CGS_Death:
          m_animMgr.PlayDeath(1.0f, 0.0f);
          break;
      }
    }
  }

  new void LateUpdate()
  {
  }

  //作死状态
  private void UpdateDeath()
  {
    if (m_animMgr.AnimState == CreatureGameState.CGS_Death)
    {
      if (!isDie)
      {
        isDie = true;
      }

      AnimatorStateInfo animinfo = m_animMgr.m_animator.GetCurrentAnimatorStateInfo(0);
      if (animinfo.IsName("die"))
      {
        if (m_animMgr.m_playAnimTime > animinfo.length)
        {
          // HandleDieAnimEnd runs once the play time exceeds the length of the "die" clip on
          // animator layer 0.
          HandleDieAnimEnd();
        }
      }
    }
  }
}
