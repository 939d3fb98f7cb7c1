#region
#if UNITY_EDITOR
#define USER_PROFILE
#define Fight_Debug_Mode
#define Cast_Sound
#define Skill_Check
#endif
#endregion

using System;
using UnityEngine;
using zenrelin;

/// <summary>
/// 实时PVP玩家
/// </summary>
public class CRTPVPPlayer : Creature
{
    
    public class SyncData
    {
        public float m_speed;
        public float m_speedBonus;
        public Vector3 m_position;
        public Vector3 m_rotation;
        public int m_step;

        public SyncData(float speed, float speedBonus, Vector3 position, int dir, CreatureGameState state)
        {
            m_speed = speed;
            m_speedBonus = speedBonus;
            m_position = position;
            m_rotation = RealTimePVPSys.Instance.m_move.GetEulerAnglesByDirection(dir);
        }

        public bool Equal(SyncData sd1)
        {
            return Math.Abs(sd1.m_speed - m_speed) <= 0.01f &&
                Mathf.Abs(sd1.m_speedBonus - m_speedBonus) <= 0.01f &&
                Vector3Util.EqualsLa(sd1.m_position, m_position, 0.01f) && Vector3Util.EqualsLa(sd1.m_rotation, m_rotation, 0.01f);
        }

        public void Print()
        {
            string str = string.Format("speed:{0}, speedBonus:{3}, position:{1}, rotation:{2}", m_speed, m_position, m_rotation, m_speedBonus);
            TortaDorTools.PvpDebug(str);
        }
    }


    public class SkillSyncPos
    {
        public Vector3 m_skillSyncPos;
        public Vector3 m_deltaVec;
        private bool m_active;

        public void Enbale(bool active)
        {
            m_active = active;
        }

        public void Refresh(Vector3 newPos, Vector3 deltaVec)
        {
            m_skillSyncPos = newPos;
            m_deltaVec = deltaVec;
            const float distanceLimit = CRTPVPPlayer.SKILL_CHECK_DISTANCE_LIMIT;
            if (deltaVec.magnitude < distanceLimit)
            {
                Enbale(false);
                return;
            }
            Enbale(true);
        }

        public bool IsActive()
        {
            return m_active;
        }

        public bool CheckComplete()
        {
            return m_deltaVec == Vector3.zero;
        }
    }
    
	//是否使用主武器
    private bool m_isMainWeapon = true;
    /// <summary>
    /// 角色武器,这就表明玩家有武器得时候就可能持有盾
    /// 换武器会更新对应信息
    /// </summary>
    public EquipData m_weapon;
    public int m_sex;
    /// <summary>
    /// 同步数据,移动同步
    /// </summary>
    private SyncData m_syncData;
    /// <summary>
    ///当玩家位置与同步位置有较大差距，而玩家向量改变后，让玩家继续按照原方向走动
    /// </summary>
    private Vector3 m_deltaPos = Vector3.zero;
    private Vector3 m_desPos = Vector3.zero;
    private bool m_delaySetIdle = false;
    private int m_delaySetIdleTime = 0;
    private Vector3 m_lastPosWhenDelayIdle = Vector3.zero;

    public Transform m_curControllerTrans
    {
        get
        {
            if (MountSo != null)
            {
                return MountSo.transform;
            }
            if (m_currentTrans == null)
            {
                m_currentTrans = transform;
            }
            return m_currentTrans;
        }
    }
    private bool DelaySetIdle
    {
        get
        {
            return m_delaySetIdle;
        }
        set
        {
            m_delaySetIdle = value;
            if (m_delaySetIdle)
            {
                m_delaySetIdleTime = TimerSys.Instance.GetCurrentDateTime();
            }
        }
    }

    public bool m_needSetPos = false;
    public Transform blobShadowGO;
    private LODGroup m_lodGroup;

    void Start()
    {
        base.Start();

    }

    /// <summary>
    /// 角色初始化
    /// 服务器不需要的数据可以在这里初始化
    /// </summary>
    /// <param name="rtpd"></param>
    public void Init(RTPVPPlayerData rtpd)
    {
        m_rid = rtpd.m_ID;
        m_creatureData = rtpd;
        CreatureState = CreatureGameState.CGS_Idle;
        m_trans = transform;
        if (m_animMgr != null)
        {
            if (MountSo != null)
            {
                m_animMgr.PlayIdleInMount(MountSys.GetAnimalNamePre((MountSo as SceneMount).m_data.m_mountInfo.m_resID));
            }
            else
            {
                m_animMgr.PlayIdle(1.0f);
            }
        }
        if (m_currentTrans == null)
        {
            m_currentTrans = transform;
        }

        TurnOffHighLight();
        ClearAttackedInfo();
        m_speed = 6.525f;
        CRTPVPPlayerData creatureGrapher = RealTimePVPSys.Instance.m_data.GetPlayerByRid(m_rid);
        if (null != creatureGrapher)
        {
            m_fight = creatureGrapher.Fight;
        }

		ResAvatar avatarResouce = null != creatureGrapher ? ResourceSys.Instance.GetEntry<ResAvatarList>(creatureGrapher.Avatar) as ResAvatar : null;
		if (null != creatureGrapher && null == avatarResouce)
		{
			return;
		}
        if (CountryWarSys.Instance != null && CountryWarSys.Instance.CheckShowGuardHPTitle() && RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            if (m_trans != null)
            {
                Transform trans = TortaDorUITools.GetTrans(m_trans, "shadow");
                if (trans != null)
                {
                    TortaDorUITools.SetActive(trans, false);
                }
            }
        }

        NavMeshAgent nmAgent = GetComponent<NavMeshAgent>();
        if (nmAgent != null)
        {
            nmAgent.enabled = false;
        }
    }

    public void UpdateData(RTPVPPlayerData rtpd)
    {
        m_creatureData.m_skill_tree_list = rtpd.m_skill_tree_list;
        UpdateHighLightList();
    }

    public void SetWeapon(EquipData ed)
    {
        m_weapon = ed;
    }

    public void ChangeWeapon()
    {
        CRTPVPPlayerData c = RealTimePVPSys.Instance.m_data.GetPlayerByRid(m_rid);
        if (c == null)
        {
            return;
        }
        m_weapon = c.MainWeapon;
        CBuffSys.Instance.HandleWeaponTypeBuff(m_weapon.m_tableData.set, this);
    }

    void OnDestroy()
    {
        base.OnDestroy();
    }

    void Update()
    {
        base.Update();
    }

    protected override void OpenHighLight()
    {
        CRTPVPPlayerData player = RealTimePVPSys.Instance.m_data.GetPlayerByRid(m_rid);
        if (player == null)
        {
            return;
        }
        if (player.m_canShowFX)
        {
            base.OpenHighLight();
        }
    }

    protected override void UpdateHurt()
    {
        base.UpdateHurt();
    }

    protected override void HandleDieAnimEnd()
    {
        base.HandleDieAnimEnd();
        CreatureState = CreatureGameState.CGS_Death;
        m_animMgr.AnimState = CreatureGameState.CGS_Death;
        Vector3 des = new Vector3(m_currentTrans.position.x, m_currentTrans.position.y - 2, m_currentTrans.position.z);
        TweenPosition.Begin(this.gameObject, 4, des);
    }

    protected override void HandleResurrect()
    {
        base.HandleResurrect();
    }


    public EquipData GetWeapon()
    {
        return this.m_weapon;
    }



    public override float GetCurrentWeaponAttackDistance()
    {
        return EquipSys.GetAttackDistanceByWeaponSet(m_weapon.m_tableData.set);
    }

    public void SyncState(CreatureGameState state, float speed, float speedBonus, int direction, Vector3 pos, float angelY = 0)
    {
        TortaDorTools.PvpDebug("get:", "speed:", speed, "speedBonus", speedBonus, "direction:", direction, "pos:", pos);
        if (state == CreatureGameState.CGS_ZeroVelocity)
        {
            m_curControllerTrans.eulerAngles = new Vector3(m_curControllerTrans.eulerAngles.x, angelY, m_curControllerTrans.eulerAngles.z);
            m_curControllerTrans.position = pos;
            m_quaternion = m_curControllerTrans.rotation;
            return;
        }
        if (state == CreatureGameState.CGS_Transfering)
        {
            m_skillSyncData.Enbale(false);
            m_curControllerTrans.eulerAngles = RealTimePVPSys.Instance.m_move.GetEulerAnglesByDirection(direction);
            m_curControllerTrans.position = pos;
            return;
        }
        m_skillSyncData.Enbale(false);
        SyncData sd = new SyncData(speed, speedBonus, pos, direction, state);
        m_syncData = sd;
        float d2 = TortaDorTools.Get2DDistance(m_curControllerTrans.position, pos);
        if (m_needSetPos || d2 > 20f)
        {
            m_curControllerTrans.eulerAngles = new Vector3(m_curControllerTrans.eulerAngles.x, angelY, m_curControllerTrans.eulerAngles.z);
            m_curControllerTrans.position = pos;
            m_needSetPos = false;
        }
        CheckDelaySetIdle(state, sd);
    }

    public void SyncInputPos(int dir, Vector3 pos)
    {
        SyncData sd = new SyncData(m_speed, m_speedBonus, pos, dir, m_creatureGameState);
        m_curControllerTrans.eulerAngles = RealTimePVPSys.Instance.m_move.GetEulerAnglesByDirection(dir);
        m_curControllerTrans.position = sd.m_position;
        m_quaternion = m_curControllerTrans.rotation;
    }

    private void SyncPosition(SyncData sd)
    {
        m_speed = sd.m_speed;
        m_speedBonus = sd.m_speedBonus;
        if (m_speed > 0 && m_speedBonus > 0)
        {
            m_curControllerTrans.eulerAngles = sd.m_rotation;
            m_deltaPos = sd.m_position - m_curControllerTrans.position;
            m_deltaPos.y = 0;

            if (m_deltaPos.magnitude < 0.5f)
            {
                m_deltaPos = Vector3.zero;

                return;
            }
        }
        else
        {
            m_curControllerTrans.position = sd.m_position;
        }
    }

    protected override bool HandleAnimalMove()
    {
        if (CreatureState == CreatureGameState.CGS_Death)
        {
            return true;
        }
        if (m_syncData != null && !DelaySetIdle)
        {
            SyncPosition(m_syncData);
            m_syncData = null;
        }
        else if (CheckCanMove())
        {
            if (CreatureState == CreatureGameState.CGS_Move)
            {
                if (MountSo == null)
                {
                    Vector3 v = m_curControllerTrans.TransformDirection(Vector3.forward * m_speed * (m_creatureData).m_moveSpeedAdd);
                    HandleMove(v * Time.deltaTime);
                }
                else if(MountSo.GetCurBehaviorType() != SceneObjectBehaviorType.MountMove)
                {
                    MountSo.ActivationBehaviorImmediate(SceneObjectBehaviorType.MountMove, null, true);
                }
            }

            CorrectDeltaPos();
        }
        return true;
    }

    bool CheckCanMove()
    {
        if (!DontControlState() && CreatureState == CreatureGameState.CGS_Move)
        {
            return true;
        }
        else if (m_creatureGameState == CreatureGameState.CGS_Fight && m_fightLogic != null &&
            m_fightLogic.m_currentSkill != null && m_fightLogic.m_currentSkill.m_moveSpeed > 0)
        {
            return true;
        }
        return false;
    }

    void SetDelayIdle()
    {
        m_creatureGameState = CreatureGameState.CGS_Idle;
        if (MountSo != null)
        {
            MountSo.ActivationBehaviorImmediate(SceneObjectBehaviorType.MountIdle, null, true);
        }
        DelaySetIdle = false;
        m_deltaPos = Vector3.zero;
    }
    void CorrectDeltaPos()
    {
        //使用绝对定位，不使用offset
        if (DelaySetIdle)
        {
            Vector3 directionVec = (m_desPos - m_curControllerTrans.position);
            if (directionVec.sqrMagnitude <= 0.1f || Vector3.Angle(m_curControllerTrans.forward, m_desPos - m_curControllerTrans.position) > 90)
            {
                SetDelayIdle();
            }
            else if (TortaDorTools.Get2DDistance(m_lastPosWhenDelayIdle, m_curControllerTrans.position) < 0.001
                && TimerSys.Instance.GetCurrentDateTime() - m_delaySetIdleTime > 3)
            {
                SetDelayIdle();
                m_syncData = null;
                m_curControllerTrans.position = m_desPos;
            }
            m_lastPosWhenDelayIdle = m_curControllerTrans.position;
        }
        else if (m_deltaPos != Vector3.zero)
        {
            Vector3 addDirection = m_deltaPos.normalized;
            float speed = m_speed;
            if (CountryWarSys.Instance.CheckShowGuardHPTitle(false))
            {
                speed = Mathf.Min(speed, 2f);
            }
            else if (MountSo != null)
            {
                speed = Mathf.Min(speed, 1f);

            }
            else
            {
                speed = Mathf.Max(speed, 5f);
            }
            float multiplier = speed;
            Vector3 addPos = multiplier * addDirection * Time.deltaTime;
            if (addPos.sqrMagnitude <= m_deltaPos.sqrMagnitude)
            {
                m_curControllerTrans.position += addPos;
                m_deltaPos -= addPos;
            }
            else
            {
                m_curControllerTrans.position += m_deltaPos;
                m_deltaPos = Vector3.zero;
            }
        }
    }

    void CheckDelaySetIdle(CreatureGameState state, SyncData sd)
    {
        if (state == CreatureGameState.CGS_Idle)
        {
            Vector3 directionVec = sd.m_position - m_curControllerTrans.position;
            m_desPos = sd.m_position;
            if (directionVec.sqrMagnitude >= 0.1f)
            {
                if (!CheckCanMove())
                {
                    m_creatureGameState = CreatureGameState.CGS_Move;
                    if (MountSo != null)
                    {
                        MountSo.ActivationBehaviorImmediate(SceneObjectBehaviorType.MountMove, null, true);
                    }
                }
                if (m_creatureGameState == CreatureGameState.CGS_Move)
                {
                    m_curControllerTrans.rotation = Quaternion.LookRotation(directionVec);
                    Vector3 rotation = m_curControllerTrans.eulerAngles;
                    rotation.x = 0;
                    rotation.z = 0;
                    m_curControllerTrans.eulerAngles = rotation;
                }
                m_speed = 6.525f;
                m_speedBonus = 1;
                DelaySetIdle = true;
                m_lastPosWhenDelayIdle = m_curControllerTrans.position;
                return;
            }

        }
        if (state != CreatureGameState.CGS_InScene)
        {
            m_creatureGameState = state;
            if (MountSo != null)
            {
                if (m_creatureGameState == CreatureGameState.CGS_Move)
                {
                    MountSo.ActivationBehaviorImmediate(SceneObjectBehaviorType.MountMove, null, true);
                }
                else if (m_creatureGameState == CreatureGameState.CGS_Idle)
                {
                    MountSo.ActivationBehaviorImmediate(SceneObjectBehaviorType.MountIdle, null, true);
                }
            }
        }
        DelaySetIdle = false;

    }

    public override void HandleDeath()
    {
        if (CreatureState == CreatureGameState.CGS_Death)
        {
            return;
        }
        m_isDizziness = false;
        m_isFrozen = false;
        if (m_fightLogic != null)
        {
            m_fightLogic.ClearAttack();
        }
        CreatureState = CreatureGameState.CGS_Death;
        ClearCurrrentBuffList();
        if (RealTimePVPSys.Instance.CheckIsSolo())
        {
            StartCoroutine("WairForDeathNum");
            StartBoomTime();
        }
        
        if (m_characterController != null)
        {
            m_characterController.enabled = false;
        }
        if (transform.position != Vector3.zero)
        {
            m_deathPos = transform.position;
        }
        Collider[] cds = GetComponentsInChildren<Collider>();
        foreach (Collider cd in cds)
        {
            cd.enabled = false;
        }
        CharacterController cc = GetComponent<CharacterController>();
        if (cc != null)
        {
            cc.enabled = false;
        }
    }
    public Vector3 m_deathPos = Vector3.zero;

    public void HandleToZero()
    {
        transform.position = Vector3.zero;
    }

    public void HandleReAlive(int type, bool isStrealth = false)
    {
        if (m_deathPos != Vector3.zero)
        {
            transform.position = m_deathPos;
        }
        if (type == 1)
        {
            TimerSys.Instance.AddTimerEventByLeftTime(() =>
            {
                m_isInvincible = false;

            }, 3f);
        }
        m_isStrealth = isStrealth;
    }


    void LateUpdate()
    {
        base.LateUpdate();
    }

    private void HandleSyncSkillMove()
    {
        if (CreatureState == CreatureGameState.CGS_Idle ||
            CreatureState == CreatureGameState.CGS_Move ||
            CreatureState == CreatureGameState.CGS_Fight)
        {
            if (m_skillSyncData.IsActive())
            {
                if (CreatureState == CreatureGameState.CGS_Idle)
                {
                    CreatureState = CreatureGameState.CGS_Move;
                    m_speed = 0;
                }
                Vector3 v = (m_skillSyncData.m_skillSyncPos - m_curControllerTrans.position).normalized * 8f * Time.deltaTime;
                m_curControllerTrans.position += v;
                if (Vector3.Distance(m_skillSyncData.m_skillSyncPos, m_curControllerTrans.position) < 0.5f)
                {
                    m_skillSyncData.Enbale(false);
                }
            }
        }
    }

    private SkillSyncPos m_skillSyncData = new SkillSyncPos();
	private UnityEngine.Transform m_trans;
    private const float m_saleDeduce = 0.5f; //需要扣除的伤害
    private const float SKILL_CHECK_DISTANCE_LIMIT = 1.0f;
    private bool m_isStrealth = false;
}
