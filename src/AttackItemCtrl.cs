/*
 * Controls one pooled skill or buff effect object for its whole life. Init binds it to the fight
 * logic that spawned it, with a lifetime, buff ids, skill id and hit rules. Update then ages it
 * against GameRoot.m_gameTime and hands it back through DisableSelf once the lifetime runs out.
 * HandleAttack and CheckLegal decide which creatures it damages. Handlers registered in Start
 * react to game pause, peerless and friend-help phases, pause frames, buff clears and charge-skill
 * ends. These handlers pause, resume or remove the effect; HandlePause is the shared switch for
 * its particles, animators and tweens.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AttackItemCtrl : MonoBehaviour
{
	/// <summary>
	/// Layer saved by Init before a friend-player effect is moved to another layer; -1 means
	/// DisableSelf has no layer to restore.
	/// </summary>
	private int m_oldLayer = -1;

	public bool m_isDisapperrAfterDie = true;

	protected bool m_destoryAfterHit;

	protected Transform m_curTrans;

	/// <summary>
	/// Lifetime in seconds measured from m_startTime; -1 means the effect is never removed by time.
	/// </summary>
	protected float m_destroyTime = -1f;

	public FightLogic m_fightLogicScript;

	protected Vector3 m_creatureRotation = Vector3.zero;

	protected Vector3 m_creaturePos = Vector3.zero;

	protected float m_startTime;

	protected EventSys m_eventSys;

	protected bool m_isPause;

	protected UITweener[] tweenArray;

	protected ParticleSystem[] m_particleSystemArray;

	protected Animator[] m_animatorArray;

	protected int m_moveType;

	protected int m_skillId;

	protected List<int> m_buffList = new List<int>();

	protected bool m_isThroughResist;

	protected Creature m_buffCreature;

	protected Vector3 m_localPos = new Vector3(0f, 0f, 0f);

	protected bool m_isChargeSkillFx;

	protected float m_damageRadius;

	public bool m_isRemove;

	private bool isHidePeerless;

	/// <summary>
	/// The placeholder slots stay null until Init replaces the array, so readers must skip null
	/// entries.
	/// </summary>
	protected DelayShowParticle[] m_delayShowList = new DelayShowParticle[20];

	/// <summary>
	/// Rids of creatures hit so far during country-border play; CheckLegal and HandleAttack cap it
	/// at three.
	/// </summary>
	private List<long> m_hurtList = new List<long>();

	protected Creature m_creature;

	private bool m_isPeerlessTime;

	public bool isPauseFrame;

	protected List<float> m_playBackTimeList = new List<float>();

	/// <summary>
	/// The component arrays are filled here, so any Init call made before Start skips its tween,
	/// particle and animator steps because the arrays are still null.
	/// </summary>
	protected void Start()
	{
		this.m_particleSystemArray = base.GetComponentsInChildren<ParticleSystem>(true);
		this.m_animatorArray = base.GetComponentsInChildren<Animator>(true);
		this.tweenArray = base.GetComponentsInChildren<UITweener>(true);
		this.m_eventSys = GameRoot.GetGameSystem<EventSys>();
		if (null != this.m_eventSys)
		{
			this.m_eventSys.AddHander(EEventType.GamePause, delegate(EEventType eventId, object param1, object param2)
			{
				bool isPause = (bool)param1;
				this.HandlePause(isPause);
			});
			this.m_eventSys.AddHander(EEventType.UI_Msg_PeerlessBegin, delegate(EEventType eventId, object param1, object param2)
			{
				this.HandlePeerless(false);
			});
			this.m_eventSys.AddHander(EEventType.UI_Msg_PeerlessEnd, delegate(EEventType eventId, object param1, object param2)
			{
				this.HandlePeerlessEnd(false);
			});
			this.m_eventSys.AddHander(EEventType.BuffFxTimeRefresh, delegate(EEventType eventId, object param1, object param2)
			{
				this.RefreshStartTime((int)param1, (Creature)param2);
			});
			this.m_eventSys.AddHander(EEventType.BuffFxClear, delegate(EEventType eventId, object param1, object param2)
			{
				this.HandleCreatureDeathClear((int)param1, (Creature)param2);
			});
			this.m_eventSys.AddHander(EEventType.ChargeSkillEnd, delegate(EEventType eventId, object param1, object param2)
			{
				this.HandleChargeSkillRelease((int)param1, param2);
			});
			this.m_eventSys.AddHander(EEventType.FriendHelpFightBegin, delegate(EEventType eventId, object param1, object param2)
			{
				this.HandlePeerless(true);
			});
			this.m_eventSys.AddHander(EEventType.FriendHelpFightEnd, delegate(EEventType eventId, object param1, object param2)
			{
				this.HandlePeerlessEnd(true);
			});
			this.m_eventSys.AddHander(EEventType.MoveCamera, delegate(EEventType eventId, object param1, object param2)
			{
				this.HidePeerlessFx((string)param1);
			});
			this.m_eventSys.AddHander(EEventType.PauseFrame, delegate(EEventType type, object param1, object param2)
			{
				this.OnPauseFrame((float)param1, (int)param2);
			});
			this.m_eventSys.AddHander(EEventType.PauseFrameEnd, delegate(EEventType type, object param1, object param2)
			{
				this.OnPauseFrameEnd();
			});
			// Leaving the game state deactivates the whole effect object, not just its visuals.
			this.m_eventSys.AddHander(EEventType.GameStateLeave, delegate(EEventType eventid, object o1, object o2)
			{
				if (base.transform != null)
				{
					TortaDorUITools.SetActive(base.transform, false);
				}
			});
		}
		this.isHidePeerless = false;
		this.m_hurtList.Clear();
	}

	/// <summary>
	/// Removes the effect when a buff is cleared for the creature of its own fight logic, provided
	/// the effect carries that buff id.
	/// </summary>
	protected void HandleCreatureDeathClear(int buffId, Creature creature)
	{
		if (this.m_fightLogicScript != null && creature == this.m_fightLogicScript.m_creature && this.IsHasBuffById(buffId))
		{
			this.DisableSelf();
		}
	}

	private bool IsHasBuffById(int id)
	{
		bool result = false;
		if (this.m_buffList != null)
		{
			for (int i = 0; i < this.m_buffList.Count; i++)
			{
				if (this.m_buffList[i] == id)
				{
					result = true;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Despite the name, a refresh for a matching creature and buff id removes the effect rather
	/// than extending it.
	/// </summary>
	protected void RefreshStartTime(int id, Creature creature)
	{
		if (this.m_fightLogicScript != null && creature == this.m_fightLogicScript.m_creature && this.IsHasBuffById(id))
		{
			this.DisableSelf();
		}
	}

	protected void OnDestroy()
	{
		GameRoot.RemoveHandle(this);
	}

	protected void Update()
	{
		this.AddTimeToBuffEffect();
		this.DisableWhenTimeEnd();
	}

	/// <summary>
	/// Works only once between Init calls. On a camera move tagged "boss_siwang", an effect whose
	/// name contains "wushuang" hides the MeshRenderer of its "diban" child.
	/// </summary>
	private void HidePeerlessFx(string targetName)
	{
		if (this.isHidePeerless)
		{
			return;
		}
		if (targetName == "boss_siwang")
		{
			if (this.m_curTrans != null && this.m_curTrans.name.Contains("wushuang"))
			{
				this.isHidePeerless = true;
				Transform trans = TortaDorUITools.GetTrans(this.m_curTrans, "diban");
				if (trans != null)
				{
					MeshRenderer meshRenderer = trans.GetComponent<MeshRenderer>();
					if (meshRenderer != null)
					{
						meshRenderer.enabled = false;
					}
				}
			}
		}
	}

	/// <summary>
	/// During peerless time or a pause frame, pushes m_startTime forward each frame while the
	/// effect holds a non-zero buff id. This stops the buff effect's age from growing, so it does
	/// not expire while frozen.
	/// </summary>
	private void AddTimeToBuffEffect()
	{
		if (this.m_buffList != null)
		{
			for (int i = 0; i < this.m_buffList.Count; i++)
			{
				if (this.m_buffList[i] != 0 && (this.m_isPeerlessTime || this.isPauseFrame))
				{
					this.m_startTime += Time.deltaTime;
				}
			}
		}
	}

	/// <summary>
	/// Age is GameRoot.m_gameTime minus m_startTime. For example, a start of 10 and a lifetime of 2
	/// removes the effect once game time reaches 12.
	/// </summary>
	protected void DisableWhenTimeEnd()
	{
		if (-1f != this.m_destroyTime)
		{
			// Stretching the lifetime each frame keeps AI-owned effects alive for as long as
			// peerless time lasts.
			if (this.m_fightLogicScript != null && this.m_fightLogicScript is AIController && this.m_isPeerlessTime)
			{
				this.m_destroyTime += Time.deltaTime;
			}
			if (GameRoot.m_gameTime - this.m_startTime >= this.m_destroyTime)
			{
				this.DisableSelf();
				if (this.m_fightLogicScript != null)
				{
					this.m_fightLogicScript.RemoveEndFx(this);
				}
			}
			else if (this.m_moveType == 2)
			{
				if (this.m_fightLogicScript == null)
				{
					this.DisableSelf();
				}
				else
				{
					this.m_curTrans.position = this.m_fightLogicScript.transform.position;
				}
			}
		}
	}

	/// <summary>
	/// Climbs to the nearest ancestor tagged "Fx", or to the root. It detaches that object,
	/// restores the saved layer, resumes playback and returns the object to the resource pool as a
	/// skill item. The resume step keeps the next user from getting a frozen effect.
	/// </summary>
	protected void DisableSelf()
	{
		this.m_hurtList.Clear();
		Transform fxRoot = this.m_curTrans;
		if (null == fxRoot)
		{
			return;
		}
		while (null != fxRoot.parent && fxRoot.tag != "Fx")
		{
			fxRoot = fxRoot.parent;
		}
		fxRoot.parent = null;
		if (-1 != this.m_oldLayer)
		{
			WindowRoot.SetLayer(base.gameObject, this.m_oldLayer);
		}
		this.HandlePause(false);
		ResourceAdaptImp.Instance.Destroy(RessType.RT_SkillItem, fxRoot.gameObject, null);
		// For "gong_" effects, BoxColliders named with "fx_zhizipian_01" have their local z set
		// back to 1.01 before reuse.
		if (fxRoot.name.Contains("gong_"))
		{
			BoxCollider[] componentsInChildren = fxRoot.GetComponentsInChildren<BoxCollider>(true);
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				if (componentsInChildren[i].name.Contains("fx_zhizipian_01"))
				{
					Vector3 localPosition = componentsInChildren[i].transform.localPosition;
					componentsInChildren[i].transform.localPosition = new Vector3(localPosition.x, localPosition.y, 1.01f);
				}
			}
		}
	}

	/// <summary>
	/// Freezing runs only while the effect is active. Particles pause with their current times
	/// recorded, and animator speed drops to 0. Tweens are disabled even while the effect is
	/// inactive.
	/// </summary>
	protected void HandlePause(bool isPause)
	{
		if (null == this.m_curTrans || null == this.m_curTrans.gameObject)
		{
			return;
		}
		if (isPause)
		{
			if (this.m_curTrans.gameObject.activeSelf)
			{
				if (this.m_particleSystemArray != null)
				{
					this.m_playBackTimeList.Clear();
					for (int i = 0; i < this.m_particleSystemArray.Length; i++)
					{
						if (this.m_particleSystemArray[i] != null)
						{
							this.m_particleSystemArray[i].Pause();
							this.m_playBackTimeList.Add(this.m_particleSystemArray[i].time);
						}
					}
				}
				if (this.m_animatorArray != null)
				{
					for (int j = 0; j < this.m_animatorArray.Length; j++)
					{
						this.m_animatorArray[j].speed = 0f;
					}
				}
			}
			if (this.tweenArray != null)
			{
				for (int k = 0; k < this.tweenArray.Length; k++)
				{
					if (this.tweenArray[k] != null)
					{
						this.tweenArray[k].enabled = false;
					}
				}
			}
		}
		else if (this.m_fightLogicScript == null || this.m_fightLogicScript is PlayerController || (this.m_fightLogicScript is AIController && !this.m_isPeerlessTime))
		{
			if (this.m_curTrans.gameObject.activeSelf)
			{
				if (this.m_particleSystemArray != null)
				{
					for (int l = 0; l < this.m_particleSystemArray.Length; l++)
					{
						if (this.m_particleSystemArray[l] != null)
						{
							this.m_particleSystemArray[l].Play();
						}
					}
				}
				if (this.m_animatorArray != null)
				{
					for (int m = 0; m < this.m_animatorArray.Length; m++)
					{
						if (this.m_animatorArray[m] != null)
						{
							this.m_animatorArray[m].speed = 1f;
						}
					}
				}
			}
			if (this.tweenArray != null)
			{
				for (int n = 0; n < this.tweenArray.Length; n++)
				{
					if (this.tweenArray[n] != null)
					{
						this.tweenArray[n].enabled = true;
					}
				}
			}
		}
		this.m_isPause = isPause;
		// Delayed particles stay paused while either the game pause or a pause frame is active.
		this.HandlePauseDelayShowPartice(isPause || this.isPauseFrame);
	}

	/// <summary>
	/// Resets every per-use field so a pooled object can be reused. Called after taking the effect
	/// from the pool and before it is used.
	/// </summary>
	public void Init(FightLogic fightLogic, float destoryTime = -1f, int moveType = 0, int destoryAfterHit = 0, List<int> buffIdList = null, int skillid = 0, bool throughResist = false, Creature buffCreature = null, bool isChargeSkillFx = false, float damgeRadius = 1f, bool isRemove = true)
	{
		this.m_curTrans = base.transform;
		this.m_creature = ((!(null == fightLogic)) ? fightLogic.m_creature : null);
		this.m_moveType = moveType;
		// The destoryAfterHit code maps to flags as follows. 1 or 2 removes the effect on its
		// first successful hit. 3 keeps it after its owner dies. Any other value leaves both flags
		// as they were.
		if (destoryAfterHit == 1 || destoryAfterHit == 2)
		{
			this.m_destoryAfterHit = true;
		}
		else if (destoryAfterHit == 3)
		{
			this.m_isDisapperrAfterDie = false;
		}
		// Tagging the own transform "Fx" makes the ancestor walks in DisableSelf, HandleAttack and
		// HandleChargeSkillRelease stop here.
		if (this.m_curTrans.tag != "Fx")
		{
			this.m_curTrans.tag = "Fx";
		}
		this.m_oldLayer = -1;
		// Friend-player effects move to the "CardCreature" layer, but their colliders go to the
		// "Player" layer. The old layer is kept so DisableSelf can restore it.
		if (null != fightLogic && fightLogic is FriendPlayerCtrl)
		{
			this.m_oldLayer = base.gameObject.layer;
			WindowRoot.SetLayer(base.gameObject, LayerMask.NameToLayer("CardCreature"));
			Collider[] componentsInChildren = base.gameObject.GetComponentsInChildren<Collider>(true);
			for (int i = 0; componentsInChildren != null && i < componentsInChildren.Length; i++)
			{
				componentsInChildren[i].gameObject.layer = LayerMask.NameToLayer("Player");
			}
		}
		if (fightLogic is NpcAIController)
		{
			WindowRoot.SetLayer(base.transform.gameObject, 8);
		}
		if (this.tweenArray != null)
		{
			for (int j = 0; j < this.tweenArray.Length; j++)
			{
				this.tweenArray[j].ResetToBeginning();
				this.tweenArray[j].Play(true);
			}
		}
		// Simulating zero seconds with a restart clears particles left over from the previous use
		// before playback starts again.
		if (this.m_particleSystemArray != null)
		{
			for (int k = 0; k < this.m_particleSystemArray.Length; k++)
			{
				this.m_particleSystemArray[k].Simulate(0f, true, true);
				this.m_particleSystemArray[k].Play();
			}
		}
		// Snapshotting the caster's transform gives HandleAttack a fallback pose if the fight
		// logic's transform is gone later.
		this.m_startTime = GameRoot.m_gameTime;
		this.m_fightLogicScript = fightLogic;
		this.m_destroyTime = destoryTime;
		this.m_buffCreature = buffCreature;
		this.m_isRemove = isRemove;
		if (null != this.m_fightLogicScript)
		{
			this.m_creatureRotation = this.m_fightLogicScript.transform.localEulerAngles;
			this.m_creaturePos = this.m_fightLogicScript.transform.localPosition;
		}
		this.m_buffList.Clear();
		if (null != buffIdList)
		{
			for (int l = 0; l < buffIdList.Count; l++)
			{
				// Buff ids replace those of earlier uses. Any id present ties this effect to
				// BuffFxClear and BuffFxTimeRefresh events for that buff.
				this.m_buffList.Add(buffIdList[l]);
			}
		}
		this.m_skillId = skillid;
		this.m_isThroughResist = throughResist;
		if (this.m_animatorArray != null)
		{
			for (int m = 0; m < this.m_animatorArray.Length; m++)
			{
				if (!this.m_animatorArray[m].enabled)
				{
					this.m_animatorArray[m].enabled = true;
				}
			}
		}
		// Effects that pass through resistance put their "Effect" child back at local zero, which
		// undoes any offset left from an earlier use.
		if (this.m_isThroughResist)
		{
			Transform trans = TortaDorUITools.GetTrans(this.m_curTrans, "Effect");
			if (null != trans && this.m_localPos != trans.localPosition)
			{
				trans.localPosition = this.m_localPos;
			}
		}
		this.m_isChargeSkillFx = isChargeSkillFx;
		this.m_damageRadius = damgeRadius;
		this.isHidePeerless = false;
		this.isPauseFrame = false;
		this.m_hurtList.Clear();
		// Replaces the placeholder array with the DelayShowParticle components actually found
		// under this object.
		this.m_delayShowList = base.gameObject.GetComponentsInChildren<DelayShowParticle>(true);
		Transform soundTrans = TortaDorUITools.GetTrans(this.m_curTrans, "sound");
		if (soundTrans == null)
		{
			return;
		}
		if (SoundManager.isPlaySound)
		{
			TortaDorTools.SetActive(soundTrans.gameObject, true);
		}
		else
		{
			TortaDorTools.SetActive(soundTrans.gameObject, false);
		}
	}

	/// <summary>
	/// DoSkillDamage returning non-null counts as a landed hit. The caster pose is refreshed first
	/// so the damage uses the owner's current rotation and position.
	/// </summary>
	public void HandleAttack(GameObject hitOB)
	{
		if (this.m_fightLogicScript != null)
		{
			if (this.m_fightLogicScript != null && this.m_fightLogicScript.transform != null)
			{
				this.m_creatureRotation = this.m_fightLogicScript.transform.localEulerAngles;
				this.m_creaturePos = this.m_fightLogicScript.transform.localPosition;
			}
			Creature hitCreature = hitOB.GetComponent<Creature>();
			if (this.m_fightLogicScript.DoSkillDamage(hitCreature, hitOB, this.m_creatureRotation, this.m_creaturePos, null, this.m_skillId, true) != null)
			{
				if (this.m_destoryAfterHit)
				{
					Transform fxRoot = this.m_curTrans;
					while (fxRoot.tag != "Fx")
					{
						fxRoot = fxRoot.parent;
					}
					ResourceAdaptImp.Instance.Destroy(RessType.RT_SkillItem, fxRoot.gameObject, null);
					return;
				}
				// In country-border play, up to three distinct rids are recorded. Once the list is
				// full, a new hit replaces slot 0 only when the local player cast the effect and
				// hit its current target.
				if (RealTimePVPSys.Instance.CheckIsCountryBorder() && !this.m_hurtList.Contains(hitCreature.m_rid))
				{
					if (this.m_hurtList.Count >= 3)
					{
						if (this.m_creature.m_rid == CAccMgr.Instance.RID)
						{
							Creature targetCreature = (this.m_creature.m_fightLogic as PlayerController).TargetCreature;
							if (targetCreature != null && targetCreature.m_rid == hitCreature.m_rid)
							{
								this.m_hurtList[0] = hitCreature.m_rid;
							}
						}
					}
					else
					{
						this.m_hurtList.Add(hitCreature.m_rid);
					}
				}
			}
		}
	}

	/// <summary>
	/// Rejects missing, mineral or dead creatures, and in real-time PVP also rejects same-group
	/// players. With three other rids already recorded, for example A, B and C, a fourth creature D
	/// passes only if the local caster has D targeted.
	/// </summary>
	public bool CheckLegal(GameObject hitOB)
	{
		Creature hitCreature = hitOB.GetComponent<Creature>();
		if (null == hitCreature || hitCreature is RTMineral || hitCreature.CreatureState == Creature.CreatureGameState.CGS_Death)
		{
			return false;
		}
		if (RealTimePVPSys.Instance.CheckIsRTPVPState() && this.m_creature != null)
		{
			CRTPVPPlayerData hitPlayerData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(hitCreature.m_rid);
			CRTPVPPlayerData casterPlayerData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(this.m_creature.m_rid);
			if (hitPlayerData != null && casterPlayerData != null && hitPlayerData.m_group == casterPlayerData.m_group)
			{
				return false;
			}
			if (hitPlayerData != null && casterPlayerData != null && !this.m_hurtList.Contains(hitCreature.m_rid) && this.m_hurtList.Count >= 3)
			{
				if (casterPlayerData.m_rid == CAccMgr.Instance.RID)
				{
					Creature targetCreature = (this.m_creature.m_fightLogic as PlayerController).TargetCreature;
					if (targetCreature != null && targetCreature.m_rid == hitCreature.m_rid)
					{
						return true;
					}
				}
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Disables only after Init has set m_curTrans; before that the call does nothing.
	/// </summary>
	public void SetActiveParticle()
	{
		if (this.m_curTrans != null)
		{
			this.DisableSelf();
		}
	}

	/// <summary>
	/// With "Enemy" as the second value, the effect is removed only if its Fx root's parent is
	/// tagged "Enemy" and the skill id matches. Any other string is ignored, and a null second
	/// value removes by skill id alone.
	/// </summary>
	private void HandleChargeSkillRelease(int id, object p2)
	{
		if (p2 != null)
		{
			string a = (string)p2;
			if (a == "Enemy")
			{
				Transform fxRoot = this.m_curTrans;
				if (null == fxRoot)
				{
					return;
				}
				while (null != fxRoot.parent && fxRoot.tag != "Fx")
				{
					fxRoot = fxRoot.parent;
				}
				if (null != fxRoot.parent && fxRoot.parent.CompareTag(a) && this.m_skillId == id)
				{
					this.DisableSelf();
				}
			}
		}
		else if (this.m_skillId == id)
		{
			this.DisableSelf();
		}
	}

	/// <summary>
	/// Buff effects keep playing through peerless time. Player-owned effects freeze only for a
	/// friend-help start that was not cast by a friend player, while all other owners freeze.
	/// </summary>
	protected void HandlePeerless(bool friendHelp = false)
	{
		this.m_isPeerlessTime = true;
		if (this.isHasBuff())
		{
			return;
		}
		if (this.m_fightLogicScript != null)
		{
			if (this.m_fightLogicScript is PlayerController)
			{
				if (friendHelp && !(this.m_fightLogicScript is FriendPlayerCtrl))
				{
					this.HandlePause(true);
				}
			}
			else
			{
				this.HandlePause(true);
			}
		}
	}

	private bool isHasBuff()
	{
		return this.m_buffList != null && this.m_buffList.Count != 0;
	}

	/// <summary>
	/// The flag is cleared before resuming, because HandlePause refuses to resume AI-owned effects
	/// while m_isPeerlessTime is still set.
	/// </summary>
	protected void HandlePeerlessEnd(bool friendHelp = false)
	{
		this.m_isPeerlessTime = false;
		if (this.isHasBuff())
		{
			return;
		}
		if (this.m_fightLogicScript != null)
		{
			if (this.m_fightLogicScript is PlayerController)
			{
				if (friendHelp && !(this.m_fightLogicScript is FriendPlayerCtrl))
				{
					this.HandlePause(false);
				}
			}
			else
			{
				this.HandlePause(false);
			}
		}
	}

	/// <summary>
	/// Only player-owned effects take part in hit-stop pauses.
	/// </summary>
	protected void OnPauseFrame(float duration, int skillId)
	{
		if (this.m_fightLogicScript != null && this.m_fightLogicScript is PlayerController)
		{
			this.isPauseFrame = true;
			this.HandlePause(true);
			// A timed lifetime grows by the full pause duration, so a hit stop does not shorten
			// the effect; a lifetime of -1 (no timed removal) stays.
			if (-1f != this.m_destroyTime)
			{
				this.m_destroyTime += duration;
			}
		}
	}

	/// <summary>
	/// Resumes only effects this pause frame actually froze, so a game pause started by something
	/// else is not undone here.
	/// </summary>
	protected void OnPauseFrameEnd()
	{
		if (this.isPauseFrame)
		{
			this.isPauseFrame = false;
			this.HandlePause(false);
		}
	}

	protected void HandlePauseDelayShowPartice(bool isPause)
	{
		for (int i = 0; i < this.m_delayShowList.Length; i++)
		{
			if (this.m_delayShowList[i] != null)
			{
				this.m_delayShowList[i].HandleGamePause(isPause);
			}
		}
	}
}
