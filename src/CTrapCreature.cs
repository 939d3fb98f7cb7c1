/*
 * Sets up a trap creature from monster data and handles its death. On the first death call it
 * spawns each drop-trap entry as a new creature, fires each trigger buff at itself through the
 * event system, and records its ID as activated. Init must run before death handling, because it
 * fills the lists, type and monster data those steps read. Type 3 and 9 data make it invincible
 * and keep it off the auto-focus target list.
 */
using UnityEngine;
using System.Collections.Generic;

public class CTrapCreature : Creature {
    #region 变量
    /// <summary>
    /// Resets the per-use flags first so a reused component starts clean. The type argument is
    /// stored apart from the monster data's own type; spawned drops pass -1.
    /// </summary>
    public void Init(MonsterData monsterData, int type) {
        m_isAttackTypeTrap = false;
        m_attackNum = 0;
        m_isStandUp = false;
        m_isDie = false;

        // New empty lists replace those of a previous use of this component, so none carry over
        // when the monster data has none; the monster data's own lists are left as they are.
        m_buffTriggerList = new List<int>();
        m_dropTrapId = new List<int>();

        m_type = type;
        
        m_creatureData = monsterData;

        m_monsterData = monsterData;

        m_creatureGameState = CreatureGameState.CGS_Idle;

        //如果有攻击距离 增加个交互范围用的
        if (m_monsterData.m_initAttackDistance != 0) {
            m_isAttackTypeTrap = true;
        }
        if (m_currentTrans == null)
        {
            m_currentTrans = transform;
        }

        if (m_animMgr == null)
        {
            m_animMgr = GetComponent<AnimMgr>();
        }
        Transform transAir = TortaDorUITools.GetTrans(m_currentTrans, "feijianrotation");
        if (transAir != null) {
            NGUITools.SetActive(transAir.gameObject, false);
        }

        m_creatureGameState = CreatureGameState.CGS_Idle;

        if (monsterData.m_type == 3 || monsterData.m_type == 9) {
            m_isInvincible = true;
        } else {
            m_isInvincible = false;
            CAutoFocusTarget.m_monsterTarget.Add(gameObject);
        }

        //如果陷阱陷阱有战斗逻辑 初始化
        if (m_fightLogic != null) {
            ((AIController)m_fightLogic).Init();
        }

        if (m_currentTrans == null)
        {
            m_currentTrans = transform;
        }

        // A non-empty list is shared with the monster data, not copied, so changes to either show
        // in both.
        if (m_monsterData.m_triggerBuffIdList.Count != 0) {
            m_buffTriggerList = m_monsterData.m_triggerBuffIdList;
        } 


        if (m_monsterData.m_dropTrapIdList.Count != 0) {
            m_dropTrapId = m_monsterData.m_dropTrapIdList;
        }

        //拷贝攻击次数
        m_attackNum = monsterData.m_attackNum;

        // Only the first Init on this object looks up the controller and sets stay and the skill
        // count; a later Init skips both.
        if (m_trapAiController == null) {
            m_trapAiController = GetComponent<TrapAIController>();

            // Stay is set only when there is no drop list and the passed type is not 11, as with
            // Init(data, -1) and empty drops.
            if (m_monsterData.m_dropTrapIdList.Count == 0 && m_type != 11) {
                m_trapAiController.SetCurrentStay(true);
            }
            m_trapAiController.ResetSKillNum();
        }

        // Only monster type 7 starts out not standing.
        if (monsterData.m_type == 7) {
            m_isStandUp = false; //站立前 无效 无击中
        }else{
            m_isStandUp = true; //无条件站起
        }


    }

    public bool IsAttackType() {
        return m_isAttackTypeTrap;
    }
    private void Start() {
        base.Start();
    }

    void Update() {
        base.Update();
    }
    #endregion
    #region 死亡
    /// <summary>
    /// Base death handling runs on every call, but m_isDie lets the drop, buff and activated-ID
    /// steps run once per Init.
    /// </summary>
    public override void HandleDeath() {
        base.HandleDeath();

        if (!m_isDie) {
            m_isDie = true;
            HandleDropNewModel();
            HandleDirectTriggerBuff();
            GameRoot.GetGameSystem<CFightInfoSys>().addActivedTrapID(m_monsterData.m_ID);
        }



        // Type 9 is destroyed on every death call, without waiting for the die animation to end.
        if (m_monsterData.m_type == 9) {
            ResourceAdaptImp.Instance.DestroyQuick(RessType.RT_MonsterPrefab, gameObject, null,true);
        }
    }

    private void HideMeshRener() {
        m_trapAiController.ResetSKillNum();
        ResourceAdaptImp.Instance.DestroyQuick(RessType.RT_MonsterPrefab, gameObject, null,true);
    }

    protected override void HandleDieAnimEnd() {
        base.HandleDieAnimEnd();
        HideMeshRener();
    }

    private void DisableCollider() {
        BoxCollider collider = m_currentTrans.GetComponent<BoxCollider>();
        if (collider != null) {
            collider.enabled = false;
        }

        CharacterController charCollider = m_currentTrans.GetComponent<CharacterController>();
        if (charCollider != null) {
            charCollider.enabled = false;
        }

    }

    #endregion 死亡
    #region 变新怪 - 生成炸药包
    /// <summary>
    /// Each ID builds monster data at this trap's level, instantiates its model and inits it as a
    /// CTrapCreature with type -1.
    /// </summary>
    private void HandleDropNewModel() {
        for (int i = 0; i < m_dropTrapId.Count; i++) {
            MonsterData data = new MonsterData(m_dropTrapId[i], m_monsterData.m_level);

            GameObject go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, data.m_modelPath, RessStorgeType.RST_Never, false, null);

            // Zeroing the local position and angles while parented, then unparenting, leaves the
            // new object at this trap's world position and rotation.
            go.transform.parent = m_currentTrans;
            go.transform.localPosition = Vector3.zero;
            go.transform.localEulerAngles = Vector3.zero;
            go.transform.parent = null;

            NGUITools.SetActive(gameObject, true);
            NGUITools.SetActive(go, true);

            TrapAIController trapAI = TortaDorTools.GetOrAddComponent<TrapAIController>(go);
            CTrapCreature trapCreature = TortaDorTools.GetOrAddComponent<CTrapCreature>(go);
            trapCreature.Init(data, -1);
            // Init was passed -1, so this check holds and every spawned trap is set to stay.
            if (trapCreature.m_type != 11)
            {
                trapAI.SetCurrentStay(true);
            }

            TortaDorTools.GetOrAddComponent<AnimMgr>(go);

        }
    }
    #endregion 变新怪
    #region 直接的BUFF触发
    /// <summary>
    /// Each ID becomes a death-triggered buff with this creature as both source and target, sent at
    /// once as a BuffTrigger event.
    /// </summary>
    private void HandleDirectTriggerBuff() {
        for (int i = 0; i < m_buffTriggerList.Count; i++) {
            CBuff buff = new CBuff(m_buffTriggerList[i]);
            buff.m_isDieTrigger = true;
            //目标类型
            buff.m_effectTarget = 3;

            //加Buff
            BuffData bufferData = new BuffData(this, this, buff, null, BuffCauseType.None, 0, false, BuffData.EnumCenterType.ECT_FromCreature, 0);
            EventSys.Instance.AddEventNow(EEventType.BuffTrigger, bufferData, null);
        }
    }
    #endregion 

    #region 变量
    List<int> m_buffTriggerList = new List<int>();
    List<int> m_dropTrapId = new List<int>();

    public MonsterData m_monsterData;
    public bool m_isDie = false; //加爆炸的

    public int m_attackNum;   //替换动态变量的攻击次数

    bool m_isAttackTypeTrap;
    private TrapAIController m_trapAiController;
    public bool m_isStandUp = false; //起来

    int m_pass;

    public int m_type;
    #endregion

}
