/*
 * A breakable creature bound to a pass and batch number. Its first hit can move the level's game
 * state forward to its own batch or pass, and QTE is turned on or off depending on whether bosses
 * remain. On death it hides its mesh, shows a burst effect and switches off its colliders. It also
 * leaves the focus list and the target manager, then destroys itself 1.5 s later. Init must run
 * before any hurt, because UpdateHurt reads the game state that Init caches.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class CBeautyGrilBroken : Creature
{
    /// <summary>
    /// Same object as the base creature data; Init assigns both.
    /// </summary>
    public MonsterData m_brokenData;
    private bool isDie;
    /// <summary>
    /// Lets the progress logic in UpdateHurt run only on this creature's first hit.
    /// </summary>
    private bool m_isFristHurt = true;
    public int m_pass;
    public int m_batch;
    private GameState m_gamestate;
    private CBaseGameType.state m_state;
    private bool m_isDead;
    private bool m_isShowNext;
    /// <summary>
    /// Stays empty until InitbrokenFx sets it; HandleDeath and delayDestroy find the effect child
    /// by this name.
    /// </summary>
    private string m_brokenFxName = "";

    public void Init(MonsterData brokenData, int pass, int batch)
    {
        // Under power suppression, HP and attack are scaled before they are stored. For example,
        // 1000 HP at ratio 1.5 becomes 1500, the int cast truncates it, and max HP is set to match
        // so the creature starts at full health.
        if (GameRoot.GetGameSystem<CFightInfoSys>().getPowerSupressByFightType())
        {
            brokenData.m_currentHP = (int) (brokenData.m_currentHP * GameRoot.GetGameSystem<CFightInfoSys>().getPowerAddRatio());
            brokenData.m_maxHP = brokenData.m_currentHP;
            brokenData.m_physicalAttack *= GameRoot.GetGameSystem<CFightInfoSys>().getPowerAttAddRation();
        }
        this.m_creatureData = brokenData;
        this.m_brokenData = brokenData;
        this.m_pass = pass;
        this.m_batch = batch;
        // Enters the auto-focus list here; HandleDeath removes it.
        CAutoFocusTarget.m_monsterTarget.Add(base.gameObject);
        // Caches the game state and its current state for the batch and pass checks in UpdateHurt.
        this.m_gamestate = GameRoot.Instance.GetState(JalvoLiaStateType.GameState) as GameState;
        this.m_state = this.m_gamestate.getCurrentState();
    }

    public void InitbrokenFx()
    {
        this.m_brokenFxName = "fx_juma_baozha";
        // The effect is made a child at local origin with zero rotation and starts hidden.
        // HandleDeath shows it.
        GameObject targetResource = (GameObject) ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, this.m_brokenFxName, RessStorgeType.RST_Never, false, null);
        Transform fxTrans = targetResource.transform;
        fxTrans.parent = base.transform;
        fxTrans.localEulerAngles = Vector3.zero;
        fxTrans.localPosition = Vector3.zero;
        NGUITools.SetActive(targetResource, false);
    }

    private void LateUpdate()
    {
    }

    protected override void UpdateHurt()
    {
        // Refreshes the HP display on every hit, not only the first.
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdateCreatureHP, this, null);
        if (this.m_isFristHurt)
        {
            this.m_isFristHurt = false;
            if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
            {
                int maxPass = GameTargetManager.CreateInstance().GetMaxPass();
                int maxBatch = GameTargetManager.CreateInstance().GetMaxBatch(this.m_state.pass);
                // While the current pass still has batches left, hitting a creature from a later
                // batch jumps straight to that batch. For example, if the state is at batch 1 of 3
                // and this creature is batch 2, the game re-initialises at batch 2 of the same
                // pass.
                if (this.m_state.batch < maxBatch)
                {
                    if (this.m_batch > this.m_state.batch)
                    {
                        this.m_gamestate.setCurrentState(this.m_batch, this.m_state.pass);
                        this.m_gamestate.m_currentGame.initByBatchPass(this.m_batch, this.m_state.pass);
                        if (GameTargetManager.CreateInstance().GetBoss().Count != 0)
                        {
                            CQTESys.Instance.SetQTEState(false);
                        }
                        else
                        {
                            CQTESys.Instance.SetQTEState(true);
                        }
                    }
                }
                else if ((this.m_state.pass <= maxPass) && (this.m_pass > this.m_state.pass))
                {
                    if (GameTargetManager.CreateInstance().GetBoss().Count > 0)
                    {
                        CQTESys.Instance.SetQTEState(false);
                        // With bosses present, this return also skips the HP check below for this
                        // hit.
                        return;
                    }
                    else
                    {
                        CQTESys.Instance.SetQTEState(true);
                        this.m_gamestate.setCurrentState(1, this.m_pass);
                        this.m_gamestate.m_currentGame.initByBatchPass(1, this.m_state.pass);
                    }
                }
            }
        }
        if (this.m_creatureData.m_currentHP <= 0L)
        {
            this.m_isDead = true;
        }
    }

    private void Start()
    {
        base.Start();
    }

    private void Update()
    {
        base.Update();
    }

    /// <summary>
    /// Death path: mark death, show the burst effect, disable every collider, unregister, then
    /// schedule removal.
    /// </summary>
    public override void HandleDeath()
    {
        base.HandleDeath();
        CAutoFocusTarget.m_monsterTarget.Remove(base.gameObject);
        GameTargetManager.CreateInstance().erase(base.key);
        this.m_creatureGameState = Creature.CreatureGameState.CGS_Death;
        this.m_animMgr.AnimState = Creature.CreatureGameState.CGS_Death;
        base.transform.Find("MeshRenderer").gameObject.SetActive(false);
        // Creates the effect only if no child with that name exists yet, so repeated deaths do not
        // stack effects.
        if (TortaDorUITools.GetTrans(base.transform, this.m_brokenFxName) == null)
        {
            this.InitbrokenFx();
        }
        TortaDorUITools.SetActive(TortaDorUITools.GetTrans(base.transform, this.m_brokenFxName), true);
        Transform trans = TortaDorUITools.GetTrans(base.transform, "NoneIngore");
        if (trans != null)
        {
            trans.GetComponent<BoxCollider>().enabled = false;
        }
        base.transform.GetComponent<BoxCollider>().enabled = false;
        base.transform.GetComponent<CharacterController>().enabled = false;
        GameTargetManager.CreateInstance().RemoveBeautyGrilBroken(this);
        // Gives the burst effect 1.5 s to play before both objects are released.
        base.Invoke("delayDestroy", 1.5f);
    }

    private void delayDestroy()
    {
        // Releases the effect to the skill-item resources first, then releases the creature to the
        // monster resources.
        ResourceAdaptImp.Instance.Destroy(RessType.RT_SkillItem, TortaDorUITools.GetTrans(base.transform, this.m_brokenFxName).gameObject, null);
        ResourceAdaptImp.Instance.DestroyQuick(RessType.RT_MonsterPrefab, base.gameObject, null, true);
    }

    private void UpdateDeath()
    {
        if (this.m_animMgr.AnimState == Creature.CreatureGameState.CGS_Death)
        {
            if (!this.isDie)
            {
                this.isDie = true;
            }
            AnimatorStateInfo currentAnimatorStateInfo = this.m_animMgr.m_animator.GetCurrentAnimatorStateInfo(0);
            if (currentAnimatorStateInfo.IsName("die") && (this.m_animMgr.m_playAnimTime > currentAnimatorStateInfo.length))
            {
                this.HandleDieAnimEnd();
            }
        }
    }
}
