/*
 * Runs a breakable monster that has no skeleton. Init registers it as an auto-focus target and
 * caches the game state. Each hit only raises a creature HP update event. When the death animation
 * ends, the object unregisters itself, hides its mesh, and shows an explosion effect child, which
 * InitbrokenFx creates on demand. It then disables its colliders and destroys the effect and
 * itself 1.5 seconds later.
 */
using UnityEngine;

public class NoBoneCreatureBroken : Creature
{
  string m_brokenFxName = "";
  public MonsterData m_brokenData;

  private bool isDie = false;
  private GameState m_gamestate;
  private CBaseGameType.state m_state;

  public void InitbrokenFx()
  {
    // The name is assigned here. HandleDieAnimEnd and delayDestroy find the effect child by this
    // same name.
    m_brokenFxName = "fx_juma_baozha";
    GameObject tempObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, m_brokenFxName, RessStorgeType.RST_Never, false);
    Transform tranObj = tempObj.transform;
    // The effect is parented at zero local offset and rotation, so it plays at the creature's
    // position. It stays inactive until death.
    tranObj.parent = transform;
    tranObj.localEulerAngles = Vector3.zero;
    tranObj.localPosition = Vector3.zero;
    NGUITools.SetActive(tempObj, false);
  }

  public void Init(MonsterData brokenData, int pass, int batch)
  {
    // m_creatureData is what the Creature base class reads. CAutoFocusTarget registration is
    // undone in HandleDieAnimEnd.
    this.m_creatureData = brokenData;
    m_brokenData = brokenData;
    CAutoFocusTarget.m_monsterTarget.Add(this.gameObject);
    m_gamestate = GameRoot.Instance.GetState(JalvoLiaStateType.GameState) as GameState;
    m_state = m_gamestate.getCurrentState();
  }

  void Start()
  {
    base.Start();
  }

  void Update()
  {
    base.Update();
  }

  protected override void UpdateHurt()
  {
    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdateCreatureHP, this);
  }

  protected override void HandleDieAnimEnd()
  {
    // The creature leaves the focus list and GameTargetManager before being hidden, so nothing
    // keeps targeting it during the delay.
    CAutoFocusTarget.m_monsterTarget.Remove(this.gameObject);
    GameTargetManager.CreateInstance().erase(key);
    m_creatureGameState = CreatureGameState.CGS_Death;
    m_animMgr.AnimState = CreatureGameState.CGS_Death;
    // Find looks only at direct children, so the creature needs a child named MeshRenderer.
    transform.Find("MeshRenderer").gameObject.SetActive(false);
    if (TortaDorUITools.GetTrans(transform, m_brokenFxName) == null)
    {
      InitbrokenFx();
    }
    TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform, m_brokenFxName), true);
    Transform ts = TortaDorUITools.GetTrans(transform, "NoneIngore");
    if (ts != null)
    {
      ts.GetComponent<BoxCollider>().enabled = false;
    }
    transform.GetComponent<BoxCollider>().enabled = false;
    transform.GetComponent<CharacterController>().enabled = false;
    // The 1.5-second delay lets the explosion play before delayDestroy removes everything.
    Invoke("delayDestroy", 1.5f);
    base.HandleDieAnimEnd();
  }

  private void delayDestroy()
  {
    TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform, m_brokenFxName), false);
    // The effect is released as RT_SkillItem, the type it was loaded with. The creature itself
    // goes back as RT_MonsterPrefab.
    ResourceAdaptImp.Instance.Destroy(RessType.RT_SkillItem, TortaDorUITools.GetTrans(transform, m_brokenFxName).gameObject, null);
    ResourceAdaptImp.Instance.DestroyQuick(RessType.RT_MonsterPrefab, gameObject, null);
  }

  /// <summary>
  /// Declared with new, so it hides the inherited LateUpdate; its body does nothing.
  /// </summary>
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
        // HandleDieAnimEnd runs once the play time exceeds the length of the "die" clip on
        // animator layer 0.
        if (m_animMgr.m_playAnimTime > animinfo.length)
        {
          HandleDieAnimEnd();
        }
      }
    }
  }
}
