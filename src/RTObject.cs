/*
 * The base for real-time scene objects, built on Creature. Init binds the object to its
 * RTObjectData, creates a load controller, takes the radius from a CharacterController and draws a
 * recovery sequence number. Each frame UpdateAttacked either shows miss popups while invincible or
 * handles hit reactions and then calls DealAttInfoList. That method dequeues one hit per call,
 * filters attackers, applies damage and buffs, and calls CheckDeath, which can lead to
 * KilledBySelf sending the finish request to the server. Release unregisters the object, destroys
 * its model and can return the data to the pool.
 */
using UnityEngine;
using zenrelin;

public class RTObject : Creature
{
	public RTObjectMainMgr.RTObjectType m_rtType;

	public RTObjectData m_rtObjectData;
	public MonsterData m_monsterData;

		public bool CanClick {
				get {
						// The object is never clickable while dead, even if m_canClick is still
						// set.
						return m_canClick && (CreatureState != CreatureGameState.CGS_Death);
				}
		}

		protected bool m_isDeathNow;

    protected bool m_canClick;

    public RTObjectLoadController m_loadController;

		public long m_recoverySeq;	//只记录编号，不需要还原真实的proto信息

		/// <summary>
		/// Counts the KilledBySelf calls made after the finish request was sent; see KilledBySelf.
		/// </summary>
		private int m_deadCount;

		protected float m_radius;
		public float Radius {
				get {
						return m_radius;
				}
		}

		protected bool m_forceUpdate;

		public bool ForceUpdate {
				get {
						return m_forceUpdate;
				}
		}

		public virtual void Init (RTObjectData rtObjectData)
		{			
				m_rtObjectData = rtObjectData;
				m_monsterData = rtObjectData.m_monsterData;

        m_loadController = new RTObjectLoadController();
        m_loadController.CurGB = gameObject;
        m_loadController.m_loadingLevel = 0;

				m_rtObjectData.m_gb = gameObject;

				TortaDorTools.GetOrAddComponent<UIButtonMessage> (gameObject).mTweenScaleOpen = false;

				m_isDeathNow = false;
				m_deadCount = 0;

				m_hasInitIngoreAnyBuffEffect=false;

        CharacterController charactor = GetComponent<CharacterController>();

        if (charactor != null)
        {
            m_radius = charactor.radius;
        }
        else
        {
            // Without a CharacterController the radius defaults to 1.
            m_radius = 1;
        }
				m_recoverySeq = TargetSelectSys.Instance.RtMonsterRidGenerator;
		}

		void LateUpdate ()
		{
				if (m_creatureGameState != CreatureGameState.CGS_Death) {
						// Height correction stops once the object is dead, so a corpse is not
						// snapped to the ground.
						CorrectHeight (m_currentTrans, 0, "Ground", 100);
				}
		}

		protected virtual void CheckNeedFocusTarget ()
		{
		}

		//重写被攻击
		protected override void UpdateAttacked ()
		{
				if (m_creatureGameState == CreatureGameState.CGS_Death) {
						// Once dead, every queued hit is discarded instead of processed.
						ClearAttackedInfo ();
						return;
				}
		
				CheckNeedFocusTarget ();
		
				//无敌直接重算
				if (m_isInvincible) {
						if (m_attackedInfoList.Count > 0) {
								// While invincible, one queued hit per frame is consumed and shown
								// as a miss (value -1) with no HP change. The two branches differ
								// only in the popup style, 2 when the damage type is 1 and 1
								// otherwise.
								m_currAttackedInfo = m_attackedInfoList.Dequeue ();

								if (EquipSys.Instance.GetCurrentDamageType ()==1) {
										DamagePopup miss = ObjectPool.PopObject<DamagePopup> ();

										miss.Init (-1, false, (m_creatureData is MonsterData) ? true : false, IsCollapse, false, 2, false, false, false, m_currAttackedInfo.m_AttackerCreature);
					
										GameRoot.GetGameSystem<EventSys> ().AddEventNow (EEventType.UI_Msg_UpdateDamagePopup, this, miss);
								} else {

										DamagePopup miss = ObjectPool.PopObject<DamagePopup> ();

										miss.Init (-1, false, (m_creatureData is MonsterData) ? true : false, IsCollapse, false, 1, false, false, false, m_currAttackedInfo.m_AttackerCreature);
					
										GameRoot.GetGameSystem<EventSys> ().AddEventNow (EEventType.UI_Msg_UpdateDamagePopup, this, miss);

								}
						}
						return;
				} else {
						//在判断vertigo之前
						HandleHitType ();

						if (m_creatureGameState == CreatureGameState.CGS_Attacked) {
								AnimatorStateInfo info = m_animMgr.m_animator.GetCurrentAnimatorStateInfo (0);
				
								// Returns to idle once the attacked animation is 90% played, for
								// example after 0.9 s of a 1.0 s clip, provided no knockback,
								// rotation, adsorption or stun is in progress.
								if (m_animMgr.m_playAnimTime > info.length * 0.9f) {
										if (IsMovingBack () == false && IsRotate () == false && !IsIdleRotate () && !IsIdleAdsorptionTime () && !IsIdleEffectAdsorptionTime () && !m_isDizziness) {
												CreatureState = CreatureGameState.CGS_Idle;
						
												if (m_hasBeenBeatFloating) {
														m_hasBeenBeatFloating = false;
														// A knocked-up monster gets a stand-up time between
														// 0.3 and 1 second ahead.
														m_standUpBehaviourTime = GameRoot.m_gameTime + Random.Range(0.3f, 1f);
												}
										}
								}
						}
				}

				DealAttInfoList ();
		}

		protected override void DealAttInfoList ()
		{
			if (m_attackedInfoList.Count > 0) {
			    // One hit is processed per call, so a burst of hits is spread over several frames.
			    m_currAttackedInfo = m_attackedInfoList.Dequeue();

					//主角攻击或宠物为自己宠物时才能对怪物造成伤害
					if (m_currAttackedInfo.m_AttackerCreature is CPlayer ||
						(m_currAttackedInfo.m_AttackerCreature is PetCreature && ((m_currAttackedInfo.m_AttackerCreature as PetCreature).m_petData.m_masterRoleID == CAccMgr.Instance.RID))) {

							//相互攻击判断
							int damageValue=-1;

							// Damage is computed only on the country border. Anywhere else
							// damageValue stays -1 and the next check returns, so the hit is
							// consumed with no effect.
							if (RealTimePVPSys.Instance.CheckIsCountryBorder ()) {
									damageValue=CAttackDamageCaculate.Instance.CalculateDamageValue (m_currAttackedInfo, this,false);
							}

							//不满足相互攻击特性，即完全避免伤害
							if (damageValue == -1) {
									return;
							}

				//触发伤害型BUFF
				TriggerDamageBuff(m_currAttackedInfo);
				//受击记录器
				SendHitBuffEvt(m_currAttackedInfo);

				//新技能系统暂停粉碎格挡，锁定，攻速，集中
				TriggerPauseFrame(m_currAttackedInfo);
				// HP can go below zero here; CheckDeath compares against 0.
				m_creatureData.m_currentHP -= damageValue;
				m_rtObjectData.m_isShowHP = true;

				//触发血量的BUFF，自己，转移，反射
				HandleTriggerHPBuff ();
				//经过伤害时触发BUFF
				HandleTriggerHPModifiedBuff (this);

				string soundString = GetRandomDamageSound (m_currAttackedInfo.m_attInfo);
				SoundManager.instance.PlayGameStateSound (soundString, -1, false, m_currentTrans);

				// 怪物被击打时调用，角色会出现高亮效果
				OpenHighLight ();

				UpdateHard ();
				UpdateHurt ();
		
				//外攻PA提升必须放在最后
				UpdateHurtPABodyValue (m_currAttackedInfo.m_attInfo.m_PABodyDamage * (1 + m_currAttackedInfo.m_AttackerCreature.m_creatureData.m_paBodyDamage));

				// 检查是否需要进入死亡流程
				CheckDeath (m_currAttackedInfo);

				EventSys.Instance.AddEventNow(EEventType.Country_RTMonsterAddOrUpdateHP,m_rtObjectData,m_rtObjectData.m_isShowHP);

				EventSys.Instance.AddEventNow(EEventType.Country_MonsterRefreshHp,this);
		    }
			}
		}

		protected override void UpdateHard ()
		{
				// Hard reactions are skipped while stunned or frozen, or while large super armor
				// is active.
				if (m_creatureGameState != CreatureGameState.CGS_Dizziness && m_creatureGameState != CreatureGameState.CGS_Frozen && !m_isLargetSuperArmor) {
						UpdateHardByType (false);
				}
		}

		protected override void CheckDeath (CAttackedInfo attackInfo)
		{
			// Death handling needs HP at or below 0, the real-time PVP state and a known attack.
			if (m_creatureData.m_currentHP <= 0 && RealTimePVPSys.Instance.CheckIsRTPVPState () && attackInfo != null) {
					//暂时处理，现在双方都会创建一个RTMonster对象，为了防止双方都扣一次血，只有自己才扣一次
					if(attackInfo.m_AttackerCreature.m_rid==CAccMgr.Instance.RID || attackInfo.m_AttackerCreature is PetCreature) {
							KilledBySelf ();
					}
			}
		}

		protected virtual bool HandleAnimalMove ()
		{
				if (!DontControlState () && (CreatureState == CreatureGameState.CGS_Move)) {
						//转换角度
						if (Quaternion.Angle (m_currentTrans.rotation, m_quaternion) <= 22.5f) {
								m_currentTrans.rotation = Quaternion.Slerp (m_currentTrans.rotation, m_quaternion, Time.deltaTime * 20.0f);
						} else {
								m_currentTrans.rotation = m_quaternion;
						}
						// Forward speed is m_speed scaled by the creature's move-speed factor, and
						// deltaTime is applied when passed to HandleMove.
						Vector3 targetDir = m_currentTrans.TransformDirection (Vector3.forward * m_speed * m_creatureData.m_moveSpeedAdd);
		
						HandleMove (targetDir * Time.deltaTime);
		
			return true;
		}
				return false;
		}

		public virtual void Release()
		{
			// Exceptions during cleanup are logged and not rethrown, so a failing release does not
			// stop the caller.
			try{
				if (_m_currentTrans != null)
				{
					CAutoFocusTarget.m_monsterTarget.Remove(_m_currentTrans.gameObject);

					//释放模型
					if(!ResourceAdaptImp.Instance.Destroy(RessType.RT_MonsterPrefab,_m_currentTrans.gameObject))
					{
							ResourceAdaptImp.Instance.Destroy(RessType.RT_MapElement,_m_currentTrans.gameObject);
					}

					var monsterA = m_fightLogic as RTObjectAI;
			        if (monsterA != null)
			        {
			            monsterA.Release();
			        }

					// The data goes back to the object pool only when m_trueDelete is set; escort
					// car data clears the flag and is kept.
					if(m_rtObjectData.m_trueDelete) {
							ObjectPool.PushObject(m_rtObjectData);
					}
				}
			}
			catch(System.Exception e) {
				CDebug.LogError(e.ToString());
			}
		}

    public virtual void OnClicked()
    {
    }

    public virtual void KilledBySelf()
    {
				// The first call sends the finish request. Later calls only count up, and once the
				// count passes 3 the flag resets so the next call sends again. For example: call 1
				// sends, calls 2 to 5 count 1 to 4, the count is reset on call 5, and call 6
				// sends.
				if(m_isDeathNow==false) {
						RealTimeMonsterSys.Instance.SendFinishRTObject(m_rtObjectData.m_ID.m_resID,m_rtObjectData.m_ID.m_svrSeq);

						m_isDeathNow=true;
				}
				else {
						m_deadCount++;

						if(m_deadCount>3) {
								m_isDeathNow=false;
								m_deadCount=0;
				}
		}
		}

		public void SetCanClick (bool bCanClick)
		{
				m_canClick = bCanClick;
		}
}
