/*
 * Drives one stage door: it switches the door's BoxCollider between trigger and solid, shows or
 * hides its fence effects, and in ordinary modes moves the game on to the next wave or stage once
 * monsters are cleared. Start caches the game state and collider and registers event handlers.
 * Most handlers only set flags or check this door's pass and batch. Update reads those flags every
 * frame and chooses the collider state by game type. In the other modes it also calls
 * setCurrentState and initByBatchPass and posts the clear events.
 */
using System;
using UnityEngine;
using zenrelin;

public class CDoor : TortaDorMonoBehaviour
{
	/// <summary>
	/// Pass and batch say which stage and wave this door belongs to; handlers compare them with
	/// event arguments and with the current state.
	/// </summary>
	public class DoorData
	{
		public int batch = 1;
		public int pass = 1;
		public int level = 1;
	}

	public CDoor.DoorData m_data = new CDoor.DoorData();

	/// <summary>
	/// IsPassed and m_bIsPassed are set together by SetIsPassed and Start, but HandlePortalTrigger
	/// sets only m_bIsPassed, which is what GetIsPassed and Update read.
	/// </summary>
	private EvalueBool IsPassed;
	private Quaternion m_rotation;
	private float posX;
	private DoorCollider colliderCheckBox;
	/// <summary>
	/// Lets updateDoorAnimation call OnDoorLeave just once.
	/// </summary>
	private bool m_needUpdate = true;
	/// <summary>
	/// Set with m_triggerBatch by the TriggerRemoveBatch event; Update uses m_triggerPass to look
	/// up a pending AllMonsterKilled trigger.
	/// </summary>
	private int m_triggerPass = 1;
	private int m_triggerBatch = 1;
	/// <summary>
	/// Used both as the asset name to instantiate and as the child name HandleStopKushuFX searches
	/// for.
	/// </summary>
	private string kushuStr = "fx_nverguo_shulan";
	/// <summary>
	/// True between the peerless and friend-help-fight begin and end events; Update will not
	/// advance waves while it is set.
	/// </summary>
	private bool m_peerlessTime;
	private BoxCollider m_box;
	private GameState m_gamestate;
	private CBaseGameType.state m_state;

	private EventSys m_es;

	private bool m_bIsPassed;
	
	/// <summary>
	/// Read only by the convoy branch of Update, which makes the door a trigger after this is set.
	/// </summary>
	private bool m_isKillAllMonsterLastBatch;

	public bool GetIsPassed()
	{
		return this.m_bIsPassed;
	}

	public bool m_isFristDoor;

	public bool m_isNPCPass;

	public bool m_isHaveStropTrigger;
	
	public bool m_isHaveShanZaiDoorInNextPass;
	
	public bool m_isHideDoor;

	public bool m_isHasPortal;

	/// <summary>
	/// Keeps ClearAllBatchMonster from being posted every frame while an AllMonsterKilled trigger
	/// for the current pass is pending.
	/// </summary>
	public bool m_isFirstClearAllMsg;

	/// <summary>
	/// Forces Update into the advance branch whatever the monster count; cleared when the last wave
	/// or the next pass is reached.
	/// </summary>
	private bool m_triggerNextBatch;

	/// <summary>
	/// Keeps TriggerClearBatchMonster to one post per wave; reset after each wave advance.
	/// </summary>
	private bool m_isClearBatch;

	/// <summary>
	/// Only ever set to true, by TriggerRemoveBatch; after that the "three or fewer monsters left"
	/// rule no longer opens the advance branch.
	/// </summary>
	private bool m_triggerDoor;

	/// <summary>
	/// Keeps the AutoAttackSearchDoor event to one post.
	/// </summary>
	private bool m_triggerAutoTarget;

	public void SetIsPassed(bool isPassed)
	{
		this.IsPassed.m_value = isPassed;
		this.m_bIsPassed = isPassed;
	}

	private void Start()
	{
		// fty is kept because Update later posts ClearAllBatchMonster through it.
		this.fty = GameRoot.GetGameSystem<EventSys>();
		
		this.fty.AddHander(EEventType.UI_Msg_PeerlessBegin, delegate(EEventType eventId, object p1, object p2)
		{
			this.m_peerlessTime = true;
		});
		this.fty.AddHander(EEventType.UI_Msg_PeerlessEnd, delegate(EEventType eventId, object p1, object p2)
		{
			this.m_peerlessTime = false;
		});
		this.fty.AddHander(EEventType.FriendHelpFightBegin, delegate(EEventType eventId, object p1, object p2)
		{
			this.m_peerlessTime = true;
		});
		this.fty.AddHander(EEventType.FriendHelpFightEnd, delegate(EEventType eventId, object p1, object p2)
		{
			this.m_peerlessTime = false;
		});
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.NPCMoveIsReady, delegate(EEventType eventId, object p1, object p2)
		{
			// Example: door pass 2, current pass 3 and p1 true sets the flag; door pass 4 would
			// ignore it.
			if (this.m_data.pass <= this.m_state.pass && (bool)p1)
			{
				this.m_isKillAllMonsterLastBatch = true;
			}
		});
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.ShanZaiDoorShowEffect, delegate(EEventType eventId, object p1, object p2)
		{
			// Only the door one pass behind the current pass closes, e.g. door pass 2 while state
			// pass is 3.
			if (this.m_data.pass == this.m_state.pass - 1 && this.m_isHaveShanZaiDoorInNextPass)
			{
				this.OnDoorLeave();
			}
		});
		this.IsPassed.m_value = false;
		this.m_bIsPassed = this.IsPassed.m_value;
		this.m_triggerNextBatch = false;
		// Update returns at once while m_box is null, so a door without a BoxCollider never
		// changes.
		this.m_box = base.transform.GetComponent<BoxCollider>();
		this.m_gamestate = (GameRoot.Instance.GetState(JalvoLiaStateType.GameState) as GameState);
		this.m_state = this.m_gamestate.getCurrentState();
		
		this.m_es = GameRoot.GetGameSystem<EventSys>();
		this.m_es.AddHander(EEventType.PortalTrigger, delegate(EEventType eventId, object p1, object p2)
		{
			this.HandlePortalTrigger((int)p1);
		});

		// Hides both fences from the start if a DoorKill trigger exists for this door's pass or
		// any ShanzaiPass trigger exists.
		if (SceneTriggerSys.Instance.HasCurrentTypeSceneTrigger(ezSceneTriggerType.ezSceneTriggerType_DoorKill, this.m_data.pass)
		    || SceneTriggerSys.Instance.HasTriggerByType(ezSceneTriggerType.ezSceneTriggerType_ShanzaiPass, 0))
		{
			TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform, "Fx_Fence_close"), false);
			TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform, "Fx_Fence_open"), false);
		}
		
		EventSys.Instance.AddHander(EEventType.SceneTriggerEnableDoor, delegate(EEventType eventId, object p1, object p2)
		{
			this.HandleEnableDoor((int)p1, (bool)p2);
		});
		
		EventSys.Instance.AddHander(EEventType.SceneTriggerHideDoor, delegate(EEventType eventId, object p1, object p2)
		{
			this.HandleHideDoor((bool)p1, (int)p2);
		});
		
		EventSys.Instance.AddHander(EEventType.SceneTriggerHideThisDoor, delegate (EEventType eventID, object p1, object p2)
		{
			this.HandleHideThisDoor((int) p1, (int) p2);
		});

		EventSys.Instance.AddHander(EEventType.SceneTriggerEnablePassAndBatchKushuFX, delegate(EEventType eventID, object p1, object p2)
		{
			this.HandleEnablePassBatchKushuFX((int)p1, (int)p2);
		});

		EventSys.Instance.AddHander(EEventType.SceneTriggerStartKushuFX, delegate(EEventType eventID, object p1, object p2)
		{
			this.HandleStartKushuFX((int)p1, (int)p2);
		});

		EventSys.Instance.AddHander(EEventType.SceneTriggerStopKushuFX, delegate(EEventType eventID, object p1, object p2)
		{
			this.HandleStopKushuFX((int)p1, (int)p2);
		});


		EventSys.Instance.AddHander(
			EEventType.TriggerRemoveBatch,
			delegate(EEventType eventId, object p1, object p2)
			{
				this.TriggerNextBatchMonster((int)p1, (int)p2);
			}
		);
	}

	private void TriggerNextBatchMonster(int pass, int batch)
	{
		this.m_triggerPass = pass;
		this.m_triggerBatch = batch;
		this.m_triggerNextBatch = true;
		this.m_triggerDoor = true;
	}

	private void HandleEnableDoor(int pass, bool enable)
	{
		if (m_data.pass == pass)
		{
			// The flag goes straight into isTrigger, so true lets things pass through and false
			// makes the door solid.
			m_box.isTrigger = enable;
		}
	}

	private void HandleHideDoor(bool isHide, int pass)
	{
		// Applies to every door whose pass is at or after the given pass; the bool is passed
		// straight to SetActive.
		if (m_data.pass >= pass)
		{
			TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform, "Fx_Fence_close"), isHide);
			TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform, "Fx_Fence_open"), isHide);
		}
	}

	private void HandleHideThisDoor(int pass, int batch)
	{
		if (pass == m_data.pass
			&& batch == m_data.batch)
		{
			TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform, "Fx_Fence_close"), false);
			TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform, "Fx_Fence_open"), false);
		
			// After hiding, the children are renamed so that the name lookups in OnDoorLeave,
			// updateDoorAnimation and the other handlers no longer find them.
			TortaDorUITools.GetTrans(transform, "Fx_Fence_close").name = "Fx_Fence_close_OFF";
			TortaDorUITools.GetTrans(transform, "Fx_Fence_open").name = "Fx_Fence_open_OFF";
		}
	}

	private void HandleEnablePassBatchKushuFX(int pass, int batch)
	{
		if (pass == m_data.pass
			&& batch == m_data.batch)
		{
			// The effect is parented to the door at local origin with unit scale and no rotation,
			// and put on the door's layer.
			GameObject theGameObject = ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, kushuStr, RessStorgeType.RST_Never, false, null) as GameObject;
			theGameObject.transform.parent				= transform;
			theGameObject.transform.localScale			= Vector3.one;
			theGameObject.transform.localEulerAngles	= Vector3.zero;
			theGameObject.transform.localPosition		= Vector3.zero;
			
			WindowRoot.SetLayer(theGameObject, gameObject.layer);
			TortaDorTools.SetActive(theGameObject, true);
		}
	}

	private void HandleStartKushuFX(int pass, int batch)
	{
		if (pass == m_data.pass
			&& batch == m_data.batch)
		{
			GameObject theGameObject = ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, kushuStr, RessStorgeType.RST_Never, false, null) as GameObject;
			theGameObject.transform.parent				= transform;
			theGameObject.transform.localScale			= Vector3.one;
			theGameObject.transform.localEulerAngles	= Vector3.zero;
			theGameObject.transform.localPosition		= Vector3.zero;
			
			WindowRoot.SetLayer(theGameObject, gameObject.layer);
			TortaDorTools.SetActive(theGameObject, true);
		}
	}

	private void HandleStopKushuFX(int pass, int batch)
	{
		if (pass == m_data.pass
			&& batch == m_data.batch)
		{
			Transform theTrans = TortaDorUITools.GetTrans(transform, kushuStr);
			if (theTrans == null)
			{
				return;
			}
			
			// Setting emission to zero stops new particles but leaves live ones to fade; only the
			// first ParticleSystem found in the children is changed.
			theTrans.GetComponentInChildren<ParticleSystem>().emissionRate = 0.0f;
		}
	}

	private void HandlePortalTrigger(int pass)
	{
		// Example: a portal event for pass 2 marks the door with pass 3 as passed.
		if ((pass + 1) == m_data.pass)
		{
			this.m_bIsPassed = true;
		}
	}

	public void OnDoorLeave()
	{
		// Makes the door solid, then shows the closed fence and restarts its particles with
		// Simulate(0) and Play. The open fence is hidden only when the closed one exists.
		transform.GetComponent<BoxCollider>().isTrigger = false;

		Transform theDoorCloseTrans = null;
		theDoorCloseTrans = transform.Find("Fx_Fence_close");
		if (theDoorCloseTrans != null)
		{
			theDoorCloseTrans.gameObject.SetActive(true);

			ParticleSystem[] pss = theDoorCloseTrans.GetComponentsInChildren<ParticleSystem>();
			for (int i = 0; i < pss.Length; ++i)
			{
				pss[i].Simulate(0);
				pss[i].Play();
			}
			
			Transform theDoorOpenTrans = transform.Find("Fx_Fence_open");
			if (theDoorOpenTrans != null)
			{
				theDoorOpenTrans.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Waits until the open fence's animation stops playing, then closes the door once; returns if
	/// the open fence child is gone.
	/// </summary>
	private void updateDoorAnimation()
	{
		Transform subTran = transform.Find("Fx_Fence_open");
		Animation anim = null;
		if (subTran != null && subTran.gameObject != null)
		{
			anim = subTran.gameObject.animation;
		}
		else
		{
			return;
		}

		if (anim != null && anim.isPlaying)
		{
			return;
		}

		if (!m_needUpdate)
		{
			return;
		}

		OnDoorLeave();

		m_needUpdate = false;
	}

	private void Update()
	{
		// Blood mode without normal doors, completed levels and Defend mode leave the door as it
		// is.
		if (GameState.GetGameType() == GameType.TYPE_Blood && !GameState.GetDoorNormalWhenBloodType())
		{
			return;
		}

		if(GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete ||
			GameState.GetGameType() == GameType.TYPE_Defend)
		{
			return;
		}

		if (null == this.m_box)
		{
			return;
		}

		// Doors with a strop trigger, a shanzai door in the next pass or a portal hide both fences
		// once and keep them hidden.
		if (this.m_isHaveStropTrigger || this.m_isHaveShanZaiDoorInNextPass||this.m_isHasPortal)
		{
			if (!this.m_isHideDoor)
			{
				this.m_isHideDoor = true;
				TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform, "Fx_Fence_close"), false);
				TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform, "Fx_Fence_open"), false);
			}
		}

		// A passed door plays out its open animation and then closes, unless a strop or shanzai
		// door takes over.
		if (this.m_bIsPassed && !m_isHaveStropTrigger && !m_isHaveShanZaiDoorInNextPass)
		{
			updateDoorAnimation();
		}
		//护送第一个门特别处理
		if (this.m_isFristDoor && GameState.GetGameType() == GameType.TYPE_Convoy)
		{
			if (!this.m_bIsPassed || !this.m_isNPCPass)
			{
				this.m_box.isTrigger = true;
			}
			else
			{
				this.m_box.isTrigger = false;
			}
			return;
		}
		else if (GameState.GetGameType() == GameType.TYPE_Convoy)
		{
			// Convoy doors for reached passes stay triggers only until both the player and NPC
			// pass, and only after NPCMoveIsReady; all others are solid.
			if (this.m_data.pass <= this.m_state.pass)
			{
				if (!this.m_bIsPassed || !this.m_isNPCPass)
				{
					if (this.m_isKillAllMonsterLastBatch)
					{
						this.m_box.isTrigger = true;
						return;
					}
				}
			}

			this.m_box.isTrigger = false;
			return;
		}
		else if(GameState.GetGameType() == GameType.TYPE_Blood && GameState.GetDoorNormalWhenBloodType())
		{
			// Blood mode with normal doors: reached, unpassed doors are triggers.
			if(this.m_data.pass <= this.m_state.pass && !this.m_bIsPassed)
			{
				this.m_box.isTrigger = true;
			}
			else
			{
				this.m_box.isTrigger = false;
			}

			return;
		}
		if (this.m_data.pass < this.m_state.pass)
		{
			// && binds tighter, so this is !passed || (!NPC passed && convoy).
			if (!this.m_bIsPassed || !this.m_isNPCPass && GameState.GetGameType() == GameType.TYPE_Convoy)
			{
				this.m_box.isTrigger = true;
				return;
			}
		}
		this.m_box.isTrigger = false;

		if (GameState.GetGameType() == GameType.TYPE_ActivityGold
		    || GameState.GetGameType() == GameType.TYPE_ActivityExp
		    || GameState.GetGameType() == GameType.TYPE_Convoy)
		{
			return;
		}

		// Fires the KillMonster guide when neither normal nor hidden monsters remain in the
		// current pass and batch.
		if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.KillMonster))
		{
			if (!GameTargetManager.CreateInstance().Find(PointType.PT_Monster, this.m_state.pass, this.m_state.batch).GetEnumerator().MoveNext()
			    && !GameTargetManager.CreateInstance().Find(PointType.PT_HideMonster, this.m_state.pass, this.m_state.batch ).GetEnumerator().MoveNext())
			{
				NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.KillMonster, new string[]
				{
					"3",
				});
			}
		}

		// Parsed as (remaining <= 3 && !m_triggerDoor) || m_triggerNextBatch; e.g. 3 monsters left
		// with no TriggerRemoveBatch received enters.
		if (GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) <= 3 && !this.m_triggerDoor || this.m_triggerNextBatch)
		{
			if (!this.m_peerlessTime  && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
			{
				// Unless forced, waits while a boss exists and more monsters remain than bosses.
				if (!m_triggerNextBatch
				    && GameTargetManager.CreateInstance().GetBoss().Count > 0
				    && GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) > GameTargetManager.CreateInstance().GetBoss().Count)
				{
					return;
				}

				if (SceneTriggerSys.Instance.HasCurrentTypeSceneTrigger(ezSceneTriggerType.ezSceneTriggerType_AllMonsterKilled, 0))
				{
					return;
				}

				// pass is the highest pass in the level; maxBatch is the last wave of the current
				// pass.
				int pass			= GameTargetManager.CreateInstance().GetMaxPass();
				int maxBatch		= GameTargetManager.CreateInstance().GetMaxBatch(this.m_state.pass);
				// Not the last wave yet, e.g. wave 1 of 3: move to the next wave of the same pass.
				if (this.m_state.batch < maxBatch)
				{
					if (!m_isClearBatch
					    && !GameTargetManager.CreateInstance().Find(PointType.PT_Monster, this.m_state.pass, this.m_state.batch).GetEnumerator().MoveNext())
					{
						m_isClearBatch = true;
						// Posts the next wave number once, when the current wave has no monsters
						// left.
						EventSys.Instance.AddEventNow(EEventType.TriggerClearBatchMonster, this.m_state.pass, (this.m_state.batch + 1));
					}

					if (SceneTriggerSys.Instance.HasTrigger(ezSceneTriggerType.ezSceneTriggerType_AllMonsterKilled, m_triggerPass, SceneTriggerSys.Instance.TriggerBatch))
					{
						return;
					}

					// Argument order is batch first, then pass.
					this.m_gamestate.setCurrentState(this.m_state.batch + 1, this.m_state.pass);
					this.m_gamestate.m_currentGame.initByBatchPass(this.m_state.batch, this.m_state.pass);
					// QTE is switched off while any boss is present and on otherwise.
					if (GameTargetManager.CreateInstance().GetBoss().Count != 0)
					{
						CQTESys.Instance.SetQTEState(false);
					}
					else
					{
						CQTESys.Instance.SetQTEState(true);
					}
					if (this.m_triggerNextBatch)
					{
						// A forced advance that reaches the last wave with no boss plot ends
						// forcing and sets the level state to normal; every forced advance bumps
						// TriggerBatch.
						if (m_state.batch == maxBatch && !CPlotSys.Instance.CheckHasBossAppearPlot())
						{
							this.m_triggerNextBatch = false;
							GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal, true);
						}
						SceneTriggerSys.Instance.TriggerBatch += 1;
					}
					m_isClearBatch = false;
					return;
				}
				else if (this.m_state.pass < pass)
				{
					// Last wave of a pass that is not the final one: advance only when all its
					// waves are empty or a boss fills the stage.
					bool allWavesEmpty		= true;
					bool bossFillsStage		= false;
					for (int batch	= 1; batch <= maxBatch; batch += 1)
					{
						// allWavesEmpty stays true only if every wave from 1 to maxBatch of the current
						// stage has no monster left.
						allWavesEmpty		= (allWavesEmpty && !GameTargetManager.CreateInstance().Find(PointType.PT_Monster, this.m_state.pass, batch).GetEnumerator().MoveNext());
					}
					// The boss check uses stage 1 when getMonsterNum for 1 is positive, otherwise
					// stage 2.
					int singleBoss	= 1;
					if (GameTargetManager.CreateInstance().getMonsterNum(PointType.PT_Monster, 1) > 0)
					{
						singleBoss	= 1;
					}
					else
					{
						singleBoss	= 2;
					}

					if (this.m_state.pass == singleBoss
					    && GameTargetManager.CreateInstance().GetBoss().Count > 0)
					{
						bossFillsStage = true;
						CBaseGameType.m_isHaveBossInFirstPass = true;
					}
					if (allWavesEmpty || bossFillsStage)
					{
						// A pending AllMonsterKilled trigger for this pass holds the advance;
						// ClearAllBatchMonster is posted once while waiting.
						if (SceneTriggerSys.Instance.HasCurrentTypeSceneTrigger(ezSceneTriggerType.ezSceneTriggerType_AllMonsterKilled, this.m_state.pass))
						{
							if (!this.m_isFirstClearAllMsg)
							{
								EventSys.Instance.AddEventNow(EEventType.ClearAllBatchMonster, this.m_state.pass, null);
								this.m_isFirstClearAllMsg = true;
							}
							return;
						}
						else if (SceneTriggerSys.Instance.HasTrigger(ezSceneTriggerType.ezSceneTriggerType_AllMonsterKilled, this.m_state.pass + 1, 1))
						{
							this.m_box.isTrigger = true;
							if (!this.m_triggerAutoTarget)
							{
								GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.AutoAttackSearchDoor, true, null);
								this.m_triggerAutoTarget = true;
							}
							return;
						}

						this.m_isFirstClearAllMsg = false;

						this.fty.AddEventNow(EEventType.ClearAllBatchMonster, this.m_state.pass, null);
						if (GameTargetManager.CreateInstance().GetBoss().Count > 0)
						{
							CQTESys.Instance.SetQTEState(false);
						}
						else
						{
							CQTESys.Instance.SetQTEState(true);
						}
						// Stops when no higher pass exists.
						if (this.m_state.pass + 1 > pass)
						{
							return;
						}

						//通知自动寻路接门
						this.m_gamestate.setCurrentState(1, this.m_state.pass + 1);
						this.m_es.AddEvent(EEventType.AutoAttackSearchDoor, true, null);
						
						if (this.m_gamestate.m_currentGame.m_gameTool.CheckStropTriggerByPassAndBatch(this.m_state.pass, this.m_state.batch))
						{
							this.m_es.AddEvent(EEventType.OpenStropTrigger, true, null);
						}
						if (GameState.GetGameType() != GameType.TYPE_Defend)
						{
							this.m_gamestate.m_currentGame.initByBatchPass(1, this.m_state.pass);
						}

						if (this.m_triggerNextBatch)
						{
							// Clearing the pass ends any forced advance.
							this.m_triggerNextBatch = false;
							GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal, true);
							SceneTriggerSys.Instance.TriggerBatch += 1;
						}
					}
				}
			}
		}
	}
}
