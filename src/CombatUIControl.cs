/*
 * Runs the battle HUD on top of a WindowRoot: damage, pickup and combo popups, buff icons, skill
 * cooldown covers, consumable-skill pips, weapon-swap animations, the charge bar and the attack
 * and skill buttons. InitWindowDetail must run first. It stores the window, routes EventSys events
 * into the Add and Handle methods and resets the nodes; until then Update and UpdateCommon return
 * at once. Each frame, Update refreshes cooldowns, held attack input, charge and consumable
 * skills. UpdateCommon drives popups and drop tips, and only in country-border mode. Most UI calls
 * go through wrappers that forward to m_windowRoot and do nothing without it.
 */
using System;
using System.Collections.Generic;
using tortador;
using UnityEngine;

public class CombatUIControl
{
	public void Release()
	{
	}

	/// <summary>
	/// Empties the gray-state cache that SetGray consults, so the next SetGray call for any node
	/// name applies its state again instead of being skipped as unchanged. The dictionary and its
	/// key list are cleared together because SetGray searches the list and then reads the
	/// dictionary with the same name.
	/// </summary>
	public void ClearGrayNodes()
	{
		this.m_grayedNode.Clear();
		this.m_grayedNodeKeys.Clear();
	}

	/// <summary>
	/// Reads and writes go through the m_value of the wrapped EvalueFloat instead of a plain float
	/// field.
	/// </summary>
	public float m_limitTime
	{
		get
		{
			return this._m_limitTime.m_value;
		}
		set
		{
			this._m_limitTime.m_value = value;
		}
	}

	/// <summary>
	/// Runs once per instance: m_inited makes every later call return at once, even with a
	/// different window. The window is stored and handlers registered before the guild-territory
	/// return, so that mode gets event routing but none of the HUD resets below. Order matters in
	/// the resets: InitSkillBg reads m_IsMainWeapon, InitChangeWeaponRoot finds the tweens that
	/// ChangeWeaponBtnBg later plays, and InitCDBtnInfo builds the index lists that UpdateCDList
	/// reads every frame.
	/// </summary>
	public void InitWindowDetail(WindowRoot windowRoot, bool isGuildTerritory = false)
	{
		if (this.m_inited)
		{
			return;
		}
		this.m_inited = true;
		this.m_windowRoot = windowRoot;
		this.AddEventHandlers();
		if (isGuildTerritory)
		{
			return;
		}
		this.SetActive(this.GetTrans("timer"), false);
		this.SetActive(this.GetTrans("ComboPopupRoot"), false);
		this.LoadIcon(this.GetTrans("heroIocn"), this.GetHeadByAvatar(-1, false));
		// Inside a cutscene the level label shows a fixed 60 rather than the account level.
		this.SetLabel(this.GetTrans("lv_label"), (!CutSceneSys.Instance.CheckIsInCutScene()) ? CAccMgr.Instance.Level : 60);
		// A null or empty account name hides both the name background and the name label. Any
		// other name shows both and writes the name.
		if (CAccMgr.Instance.Name == null || CAccMgr.Instance.Name.Equals(string.Empty))
		{
			this.SetActive(this.GetTrans(this.GetTrans("HeroRoot"), "bg1"), false);
			this.SetActive(this.GetTrans(this.GetTrans("HeroRoot"), "heroname"), false);
		}
		else
		{
			this.SetActive(this.GetTrans(this.GetTrans("HeroRoot"), "bg1"), true);
			this.SetActive(this.GetTrans(this.GetTrans("HeroRoot"), "heroname"), true);
			this.SetLabel(this.GetTrans("heroname"), CAccMgr.Instance.Name);
		}
		// The country icon is only set outside a cutscene; during one the sprite keeps whatever it
		// had.
		if (!CutSceneSys.Instance.CheckIsInCutScene())
		{
			this.SetSprite(this.GetTrans(this.GetTrans("HeroRoot"), "country"), windowRoot.GetCountryIcon(CCountrySys.Instance.m_countryInfo.m_country));
		}
		// peerlessRoot is only switched on here, outside country-border mode; nothing in this
		// method hides it in that mode.
		if (!RealTimePVPSys.Instance.CheckIsCountryBorder())
		{
			this.SetActive(this.GetTrans("peerlessRoot"), true);
		}
		// Inside a cutscene the VIP node is set for level 0 instead of the account's VIP level.
		int vipLevel = 0;
		if (!CutSceneSys.Instance.CheckIsInCutScene())
		{
			vipLevel = VipSys.Instance.GetVipLv();
		}
		windowRoot.SetVipTrans(this.GetTrans("VIPRoot"), vipLevel, true);
		this.InitFx();
		this.UpdateRage();
		this.InitAutoEffect();
		this.m_isPressingX = false;
		this.InitSkillBg();
		this.InitBuffIco();
		this.InitChangeWeaponRoot();
		this.InitRage();
		this.SetActive(this.GetTrans(this.GetTrans("topRight"), "kill_monster"), false);
		this.HideDieFx();
		this.initPauseBtn();
		this.InitCDBtnInfo();
		// Buff removals queued by HandleBuffIconClear while the window was closed are dropped
		// here, so RefreshBuffIcon cannot apply them to buffs of this session that share an id.
		this.m_needRemoveBuffList.Clear();
	}

	/// <summary>
	/// Reuses a pooled popup object for the damage type when that type's stack has one; with no
	/// stack or an empty stack it instantiates a new object from m_damagePopupPrefabName. The
	/// caller must therefore set that name and the type before calling, as AddDamagePopup does.
	/// </summary>
	public GameObject GetDamagePopup(int type)
	{
		if (!this.m_MovedPopList.ContainsKey(type))
		{
			return ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, this.m_damagePopupPrefabName, RessStorgeType.RST_Never, false, this.m_windowRoot) as GameObject;
		}
		if (this.m_MovedPopList[type].Count == 0)
		{
			return ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, this.m_damagePopupPrefabName, RessStorgeType.RST_Never, false, this.m_windowRoot) as GameObject;
		}
		return this.m_MovedPopList[type].Pop();
	}

	/// <summary>
	/// Returns a popup object to the stack for its damage type, creating the stack the first time a
	/// type is seen. The object stays active and is only moved away.
	/// </summary>
	public void PutDamagePopup(int type, Transform trans)
	{
		if (!this.m_MovedPopList.ContainsKey(type))
		{
			this.m_MovedPopList.Add(type, new Stack<GameObject>());
		}
		// Parks the pooled popup at a huge local position so it sits outside the visible UI until
		// GetDamagePopup hands it out again.
		trans.localPosition = new Vector3(2.14748365E+09f, 2.14748365E+09f, 0f);
		this.m_MovedPopList[type].Push(trans.gameObject);
	}

	/// <summary>
	/// Picks a prefab name and damage type from the game mode, target, attacker and hit flags,
	/// takes a popup from the pool, chooses the child label and its text, then registers the popup
	/// so UpdateDamagePop can follow and expire it. Branches are tested in order and the first
	/// match wins. Guild war battle therefore overrides every later rule, and in real-time PVP the
	/// two pvp branches run before the heal branch.
	/// </summary>
	public void AddDamagePopup(Creature mCreature, DamagePopup mDamagePop)
	{
		if (!this.IsWindowActive() || this.m_windowRoot.gameObject == null)
		{
			return;
		}
		if (mCreature == null || mCreature.transform == null || mDamagePop == null)
		{
			return;
		}
		// isPlayerSideStyle marks the "player-side" style (taken damage, parry, immune). It picks the label
		// child and turns off the double-damage marker.
		bool isPlayerSideStyle = false;
		// Type tests on the creature data decide the style. isPlayerSideStyle starts false and is
		// set by the branches below and by the parry and PVP overrides after the popup is fetched.
		bool isPlayerMonster = mCreature.m_creatureData is PlayerMonsterData;
		bool isBoss = false;
		bool isPlayer = false;
		// When the current boss is a player-monster, damage on the player is kept out of the
		// player-side branch below and falls through to the later branches.
		bool isBossPlayerMonster = this.m_bossCreature != null && this.m_bossCreature.m_creatureData is PlayerMonsterData;
		bool isPlayerTarget = mCreature.m_creatureData is PlayerData;
		bool isPetAttack = mDamagePop.m_attacker is PetCreature;
		// In guild war battle a player-monster target uses the player style only for parries;
		// every other target always uses the player style with type 2.
		if (GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
		{
			if (mCreature.m_creatureData is PlayerMonsterData)
			{
				if (mDamagePop.mIsParry)
				{
					isPlayerSideStyle = true;
					this.m_damagePopupPrefabName = "PlayerDamageLabel";
					mDamagePop.damageType = 2;
				}
				else
				{
					this.m_damagePopupPrefabName = "DamageLabel";
					mDamagePop.damageType = 4;
				}
			}
			else
			{
				isPlayerSideStyle = true;
				this.m_damagePopupPrefabName = "PlayerDamageLabel";
				mDamagePop.damageType = 2;
			}
		}
		else if (RealTimePVPSys.Instance.CheckIsRTPVPState() && mCreature is CRTPVPPlayer && !mDamagePop.m_addBlood && !isPetAttack && !mDamagePop.mIsParry)
		{
			this.m_damagePopupPrefabName = "DamageLabel_pvp";
			mDamagePop.damageType = 4;
		}
		else if (RealTimePVPSys.Instance.CheckIsRTPVPState() && ((mCreature is CPlayer && !mDamagePop.m_addBlood) || mDamagePop.mIsParry))
		{
			this.m_damagePopupPrefabName = "PlayerDamageLabel_pvp";
			mDamagePop.damageType = 2;
		}
		else if (mDamagePop.m_addBlood)
		{
			this.m_damagePopupPrefabName = "bloodReturn";
			mDamagePop.damageType = 1;
		}
		else if (isPlayerMonster && isBoss && mDamagePop.mIsCardCreature)
		{
			this.m_damagePopupPrefabName = "cardCreatureDamageLabel";
			mDamagePop.damageType = 3;
		}
		else if (isPlayerMonster && (isBoss || isPlayer))
		{
			if (!mDamagePop.mIsParry)
			{
				this.m_damagePopupPrefabName = "DamageLabel";
				mDamagePop.damageType = 4;
			}
			else
			{
				this.m_damagePopupPrefabName = "PlayerDamageLabel";
				mDamagePop.damageType = 2;
			}
		}
		else if ((isPlayerTarget && !isBossPlayerMonster && !isPetAttack) || mCreature.type == PointType.PT_NPC)
		{
			isPlayerSideStyle = true;
			this.m_damagePopupPrefabName = "PlayerDamageLabel";
			mDamagePop.damageType = 2;
		}
		else if (mDamagePop.mIsCardCreature)
		{
			this.m_damagePopupPrefabName = "cardCreatureDamageLabel";
			mDamagePop.damageType = 3;
		}
		else if (mDamagePop.m_isCallEnemy)
		{
			this.m_damagePopupPrefabName = "PlayerDamageLabel";
			mDamagePop.damageType = 2;
		}
		else
		{
			this.m_damagePopupPrefabName = "DamageLabel";
			mDamagePop.damageType = 4;
		}
		// The popup is fetched only after the type and prefab name are fixed, because
		// GetDamagePopup reads both.
		Transform damagePopup = this.GetDamagePopup(mDamagePop.damageType).transform;
		// Each branch of the text selection below overwrites descText, which names the child label
		// to show.
		string descText = "BackAttack_label";
		this.SetActive(damagePopup, true);
		// A parry on a player-monster switches to the player-side style even when an earlier
		// branch chose otherwise.
		if (isPlayerMonster && mDamagePop.mIsParry)
		{
			isPlayerSideStyle = true;
		}
		// In real-time PVP this replaces every earlier choice. Any target that is neither a
		// CRTPVPPlayer nor an RTObject gets the player-side style, and those two never do.
		if (RealTimePVPSys.Instance.CheckIsRTPVPState())
		{
			isPlayerSideStyle = (!(mCreature is CRTPVPPlayer) && !(mCreature is RTObject));
		}
		// Player-side text rules. A parry shows parryStr alone for 0 damage, or parryStr and the
		// number, e.g. damage 35 gives parryStr followed by " 35". A negative value shows one of
		// three immunity strings or "miss", and a positive value shows the number on Normal_label.
		if (isPlayerSideStyle)
		{
			string labelName;
			// labelName is the label child name, used only when the hit was parried or missed (negative
			// damage).
			if (mDamagePop.mIsCardCreature && !mDamagePop.mIsParry)
			{
				labelName = "Player_Miss_label";
			}
			else if (mDamagePop.misImmune == 3)
			{
				labelName = "immuse_label";
			}
			else
			{
				labelName = "Parry_label";
			}
			// Inside this parry branch labelName can only be immuse_label (misImmune 3) or
			// Parry_label, because the first labelName case needs no parry.
			if (mDamagePop.mIsParry)
			{
				if (mDamagePop.mDamage == 0)
				{
					mDamagePop.mShowText = this.parryStr;
				}
				else
				{
					mDamagePop.mShowText = this.parryStr + " " + mDamagePop.mDamage.ToString();
				}
				descText = labelName;
			}
			else if (mDamagePop.mDamage < 0)
			{
				if (mDamagePop.misImmune == 1)
				{
					mDamagePop.mShowText = this.wumianStr;
				}
				else if (mDamagePop.misImmune == 2)
				{
					mDamagePop.mShowText = this.momianStr;
				}
				else if (mDamagePop.misImmune == 3)
				{
					mDamagePop.mShowText = this.mianyiStr;
				}
				else
				{
					mDamagePop.mShowText = "miss";
				}
				descText = labelName;
			}
			else if (mDamagePop.mDamage > 0)
			{
				mDamagePop.mShowText = mDamagePop.mDamage.ToString();
				descText = "Normal_label";
			}
			else
			{
				descText = "Normal_label";
			}
		}
		else if (mDamagePop.m_isResurrectBuff)
		{
			mDamagePop.mShowText = this.mianyiStr;
			descText = "Miss_label";
		}
		else if (mDamagePop.mDamage <= 0)
		{
			if (mDamagePop.m_isCallEnemy)
			{
				descText = "Parry_label";
			}
			else
			{
				descText = "Miss_label";
			}
			if (mDamagePop.misImmune == 1)
			{
				mDamagePop.mShowText = this.wumianStr;
			}
			else if (mDamagePop.misImmune == 2)
			{
				mDamagePop.mShowText = this.momianStr;
			}
			else if (mDamagePop.misImmune == 3)
			{
				mDamagePop.mShowText = this.mianyiStr;
			}
			else
			{
				mDamagePop.mShowText = "miss";
			}
		}
		else if (mDamagePop.mIsCrit)
		{
			mDamagePop.mShowText = mDamagePop.mDamage.ToString();
			descText = "Crit_label";
		}
		else
		{
			// A normal positive hit shows its number. Immunity code 3 moves it to immuse_label,
			// and a parry prefixes parryStr, e.g. parryStr followed by " 120".
			mDamagePop.mShowText = mDamagePop.mDamage.ToString();
			if (mDamagePop.misImmune == 3)
			{
				descText = "immuse_label";
			}
			else if (mDamagePop.mIsParry)
			{
				descText = "Parry_label";
				mDamagePop.mShowText = this.parryStr + " " + mDamagePop.mShowText;
			}
			else
			{
				descText = "Normal_label";
			}
		}
		// When the prefab has no child with the chosen name, the method returns here, before the
		// popup is parented, positioned or registered.
		Transform trans = this.GetTrans(damagePopup, descText);
		if (trans == null)
		{
			return;
		}
		this.ShowChild(damagePopup, descText, true);
		Transform backAttackTrans = null;
		// The back-attack marker is looked up under the chosen label, so only labels that contain
		// one can show it.
		backAttackTrans = this.GetTrans(trans, "BackAttack_label");
		if (backAttackTrans != null)
		{
			if (mDamagePop.m_isBackAttack)
			{
				this.SetLabel(backAttackTrans, this.backAttackStr);
				this.SetActive(backAttackTrans, true);
				this.PlayTweensInChildren(backAttackTrans, true);
			}
			else
			{
				this.SetActive(backAttackTrans, false);
			}
		}
		// A null text ends the method before the popup is parented, positioned or registered.
		if (mDamagePop.mShowText == null)
		{
			return;
		}
		this.SetLabel(trans, mDamagePop.mShowText);
		// The double marker only appears for positive damage outside the player-side style, and
		// only when mIsCollapse is set; otherwise it is hidden.
		Transform doubleTrans = this.GetTrans(trans, "double");
		if (doubleTrans != null && !isPlayerSideStyle && mDamagePop.mDamage > 0)
		{
			if (mDamagePop.mIsCollapse)
			{
				trans.GetComponent<UIWidget>();
				this.SetActive(doubleTrans, true);
				this.SetLabel(doubleTrans, this.doubleDmgStr);
			}
			else
			{
				this.SetActive(doubleTrans, false);
			}
		}
		this.PlayTweensInChildren(trans, true);
		// Setting Transform.parent keeps the world scale, so localScale is reset to one afterwards
		// to undo any scaling from the new parent.
		damagePopup.parent = this.GetTrans("DamagePopupList");
		damagePopup.localScale = Vector3.one;
		mDamagePop.mTrans = damagePopup;
		// The start time drives the 0.8 second lifetime that UpdateDamagePop enforces.
		mDamagePop.mStartTime = GameRoot.m_gameTime;
		if (mCreature.transform != null)
		{
			// The popup anchor sits above the creature's head. Most creatures use controller
			// height times x scale plus 0.5, e.g. height 2 and scale 1.5 give 3.5. Country-war
			// resource id 1 and king statues use half height plus 0.5, e.g. height 4 gives 2.5,
			// and creatures without a controller use their box collider height.
			float y = 0f;
			if (mCreature.transform.GetComponent<CharacterController>() != null)
			{
				if (mCreature is RTCountryWarCreature)
				{
					if ((mCreature as RTCountryWarCreature).m_rtCountryCreatureData.m_ID.m_resID.id == 1)
					{
						y = mCreature.m_characterController.height / 2f + 0.5f;
					}
					else
					{
						y = mCreature.m_characterController.height + 0.5f;
					}
				}
				else if (mCreature is CKingStatueCreature)
				{
					y = mCreature.m_characterController.height / 2f + 0.5f;
				}
				else
				{
					y = mCreature.m_characterController.height * mCreature.transform.localScale.x + 0.5f;
				}
			}
			else
			{
				BoxCollider boxCollider = mCreature.transform.GetComponent<BoxCollider>();
				if (boxCollider == null)
				{
					boxCollider = mCreature.transform.GetComponentInChildren<BoxCollider>();
				}
				y = boxCollider.size.y * mCreature.transform.localScale.x + 0.5f;
			}
			// The hit position is fixed in world space here. UpdateDamagePop keeps projecting that
			// point, so the popup stays where the hit happened rather than following the creature.
			mDamagePop.mHitPos = mCreature.transform.position + new Vector3(0f, y, 0f);
			this.AddDamagePopup(mDamagePop, mCreature);
			// One immediate placement through SetPosition, passing the current time with a
			// duration of 1, which also hides the popup for dead, inactive or low-quality
			// invincible creatures.
			this.SetPosition(damagePopup, mCreature, GameRoot.m_gameTime, 1f, HeadIconType.HP);
		}
	}

	/// <summary>
	/// Keeps the popup in both the popup-to-creature map and the parallel key list. The list lets
	/// UpdateDamagePop walk entries by index.
	/// </summary>
	public void AddDamagePopup(DamagePopup dp, Creature c)
	{
		if (this.m_DamagePopupList != null)
		{
			this.m_DamagePopupList.Add(dp, c);
		}
		if (this.m_DamagePopupList_key != null)
		{
			this.m_DamagePopupList_key.Add(dp);
		}
	}

	/// <summary>
	/// Removes the popup from both collections, then returns the DamagePopup object to ObjectPool,
	/// so callers must not use it after this.
	/// </summary>
	public void RemoveDamagePopup(DamagePopup dp)
	{
		if (this.m_DamagePopupList != null)
		{
			this.m_DamagePopupList.Remove(dp);
		}
		if (this.m_DamagePopupList_key != null)
		{
			this.m_DamagePopupList_key.Remove(dp);
		}
		ObjectPool.PushObject(dp);
	}

	/// <summary>
	/// Returns every tracked DamagePopup to ObjectPool and empties both collections. The popup
	/// GameObjects are not pushed back onto the per-type stacks here.
	/// </summary>
	public void ClearDamagePopup()
	{
		for (int i = 0; i < this.m_DamagePopupList_key.Count; i++)
		{
			ObjectPool.PushObject(this.m_DamagePopupList_key[i]);
		}
		if (this.m_DamagePopupList != null)
		{
			this.m_DamagePopupList.Clear();
		}
		if (this.m_DamagePopupList_key != null)
		{
			this.m_DamagePopupList_key.Clear();
		}
	}

	/// <summary>
	/// Works in two passes. First it collects popups older than 0.8 seconds and parks their objects
	/// in the pool, then it removes them, because removing from the key list inside the index loop
	/// would skip the entry after each removal. For example, a popup started at 10.0 is
	/// repositioned every call until game time 10.8, then recycled.
	/// </summary>
	private void UpdateDamagePop()
	{
		this.m_needRemoveDamagePPList.Clear();
		for (int i = 0; i < this.m_DamagePopupList_key.Count; i++)
		{
			DamagePopup damagePopup = this.m_DamagePopupList_key[i];
			Creature key = this.m_DamagePopupList[damagePopup];
			Transform mTrans = damagePopup.mTrans;
			float mStartTime = damagePopup.mStartTime;
			if (GameRoot.m_gameTime - mStartTime >= 0.8f)
			{
				this.m_needRemoveDamagePPList.Add(damagePopup);
				this.PutDamagePopup(damagePopup.damageType, mTrans);
			}
			else
			{
				// Live popups are re-projected each call from their stored world hit point, so
				// camera movement shifts them on screen.
				mTrans.localPosition = this.WorldToScreenPos(damagePopup.mHitPos);
			}
		}
		for (int j = 0; j < this.m_needRemoveDamagePPList.Count; j++)
		{
			this.RemoveDamagePopup(this.m_needRemoveDamagePPList[j]);
		}
	}

	/// <summary>
	/// Shows and places a head UI only for a live, active creature. Null or destroyed creatures,
	/// dead ones, inactive ones and invincible CMonsters below quality 3 get the UI hidden and a
	/// false result. A time or duration of -1 means no time limit. Otherwise a CMonster below
	/// quality 3 is hidden once the duration has passed: with lastShowTime 5 and duration 1, at 6.2
	/// it is hidden, while quality 3 or higher stays placed.
	/// </summary>
	public bool SetPosition(Transform trans, Creature creature, float lastShowTime = -1f, float duration = -1f, HeadIconType type = HeadIconType.HP)
	{
		if (creature == null || creature.gameObject == null)
		{
			this.SetActive(trans, false);
			return false;
		}
		if (creature.CreatureState == Creature.CreatureGameState.CGS_Death)
		{
			this.SetActive(trans, false);
			return false;
		}
		if (!creature.gameObject.activeSelf)
		{
			this.SetActive(trans, false);
			return false;
		}
		if (creature.GetInvincilbe() && creature is CMonster && (creature as CMonster).m_monsterData.m_quality < 3)
		{
			this.SetActive(trans, false);
			return false;
		}
		if (lastShowTime == -1f || duration == -1f)
		{
			this.SetPos(creature, trans, type);
			return true;
		}
		if (GameRoot.m_gameTime - lastShowTime >= duration && !(creature is CPlayer) && creature is CMonster && (creature.m_creatureData as MonsterData).m_quality < 3)
		{
			this.SetActive(trans, false);
			return false;
		}
		this.SetPos(creature, trans, type);
		return true;
	}

	/// <summary>
	/// For plain objects with a StropTriggerBoxColider, the UI is hidden once m_hasEnter is above
	/// zero; otherwise it is placed over the object.
	/// </summary>
	public bool SetPosition(Transform trans, GameObject creature)
	{
		if (creature.transform.GetComponent<StropTriggerBoxColider>() != null && creature.transform.GetComponent<StropTriggerBoxColider>().m_hasEnter > 0)
		{
			this.SetActive(trans, false);
			return false;
		}
		this.SetPos(creature, trans);
		return true;
	}

	/// <summary>
	/// Needs a BoxCollider on the object's root. The anchor is half of the scaled collider height
	/// plus 0.5 above the position, e.g. size.y 2 at scale 1 gives 2.5 and an offset of 1.25.
	/// </summary>
	public void SetPos(GameObject creature, Transform trans)
	{
		float height = creature.transform.GetComponent<BoxCollider>().size.y * creature.transform.localScale.y + 0.5f;
		Vector3 pos = creature.transform.position + new Vector3(0f, height / 2f, 0f);
		trans.localPosition = this.WorldToScreenPos(pos);
	}

	/// <summary>
	/// Chooses an anchor rule by creature kind, testing in order with the first match winning.
	/// AttackTips uses a fixed one unit above the position, but only when a child BoxCollider
	/// exists; without one nothing moves. Creatures with no fight logic, and those with a
	/// TrapAIController, are left where they were.
	/// </summary>
	public void SetPos(Creature creature, Transform trans, HeadIconType type = HeadIconType.HP)
	{
		if (creature == null || creature.transform == null)
		{
			return;
		}
		if (type == HeadIconType.AttackTips)
		{
			BoxCollider componentInChildren = creature.transform.GetComponentInChildren<BoxCollider>();
			if (componentInChildren != null)
			{
				Vector3 size = componentInChildren.size;
				Vector3 localScale = creature.transform.localScale;
				Vector3 pos = creature.transform.position + new Vector3(0f, 1f, 0f);
				trans.localPosition = this.WorldToScreenPos(pos);
				return;
			}
		}
		else if (creature.m_fightLogic != null && creature.m_fightLogic is BeautyGrilBrokenAIController && !(creature is ShanZhaiDoorCreature) && !(creature is NoBoneCreatureBroken) && !(creature is CMonster))
		{
			float height = creature.m_characterController.height * creature.transform.localScale.x + 0.5f;
			Vector3 pos2 = creature.transform.position + new Vector3(0f, height / 2f, 0f);
			trans.localPosition = this.WorldToScreenPos(pos2);
		}
		else if (creature.m_fightLogic != null && creature is ShanZhaiDoorCreature)
		{
			BoxCollider componentInChildren2 = creature.transform.GetComponentInChildren<BoxCollider>();
			if (componentInChildren2 != null)
			{
				float height = componentInChildren2.size.y * creature.transform.localScale.y + 0.5f;
				Vector3 pos3 = creature.transform.position + new Vector3(0f, height / 2f, 0f);
				trans.localPosition = this.WorldToScreenPos(pos3);
			}
		}
		else if (creature.m_fightLogic != null && creature is TouShiCheAttackCityCreature)
		{
			BoxCollider componentInChildren3 = creature.transform.GetComponentInChildren<BoxCollider>();
			if (componentInChildren3 != null)
			{
				float offsetY = componentInChildren3.size.y * creature.transform.localScale.y + 1f;
				Vector3 pos4 = creature.transform.position + new Vector3(0f, offsetY, 0f);
				trans.localPosition = this.WorldToScreenPos(pos4);
				Transform progressBgTrans = this.GetTrans(trans, "progressbg");
				progressBgTrans.localEulerAngles = new Vector3(0f, 0f, 0f);
				float uiWidth = Screen.width * 1f / Screen.height * TortaDorWindowMgr.Instance.GetScreenHeight();
				if (trans.localPosition.x < uiWidth / 2f)
				{
					trans.localPosition = new Vector3(trans.localPosition.x + 160f, trans.localPosition.y, trans.localPosition.z);
					progressBgTrans.localEulerAngles = new Vector3(0f, 180f, 0f);
				}
				if (trans.localPosition.x < 160f)
				{
					trans.localPosition = new Vector3(160f, trans.localPosition.y, trans.localPosition.z);
				}
				if (trans.localPosition.x > uiWidth)
				{
					trans.localPosition = new Vector3(uiWidth, trans.localPosition.y, trans.localPosition.z);
				}
			}
		}
		else if (creature.m_fightLogic != null && creature is CPlayerMonster)
		{
			float offsetY = creature.m_characterController.height * creature.transform.localScale.x + 0.3f;
			Vector3 pos5 = creature.transform.position + new Vector3(0f, offsetY, 0f);
			trans.localPosition = this.WorldToScreenPos(pos5);
		}
		else if (creature.m_fightLogic != null && creature is RTCountryWarCreature)
		{
			if (creature.m_characterController != null)
			{
				float offsetY = creature.m_characterController.height + 0.5f;
				if ((creature as RTCountryWarCreature).m_rtCountryCreatureData.m_ID.m_resID.id == 1)
				{
					offsetY = creature.m_characterController.height / 2f + 0.5f;
				}
				Vector3 pos6 = creature.transform.position + new Vector3(0f, offsetY, 0f);
				trans.localPosition = this.WorldToScreenPos(pos6);
			}
		}
		else if (creature.m_fightLogic != null && creature is CKingStatueCreature && creature.m_characterController != null)
		{
			float offsetY = creature.m_characterController.height / 2f + 0.5f;
			Vector3 pos7 = creature.transform.position + new Vector3(0f, offsetY, 0f);
			trans.localPosition = this.WorldToScreenPos(pos7);
		}
		else if (creature.m_fightLogic != null && !(creature.m_fightLogic is TrapAIController))
		{
			float y;
			if (creature is CMonster && (creature.m_creatureData as MonsterData).m_aiType == 13)
			{
				BoxCollider componentInChildren4 = creature.transform.GetComponentInChildren<BoxCollider>();
				if (componentInChildren4 != null)
				{
					y = componentInChildren4.size.y * creature.transform.localScale.y + 0.5f;
					Vector3 pos8 = creature.transform.position + new Vector3(0f, y / 2f, 0f);
					trans.localPosition = this.WorldToScreenPos(pos8);
				}
			}
			else if (creature.m_characterController != null)
			{
				y = creature.m_characterController.height * creature.transform.localScale.x + 0.5f;
				Vector3 pos9 = creature.transform.position + new Vector3(0f, y, 0f);
				trans.localPosition = this.WorldToScreenPos(pos9);
			}
		}
	}

	/// <summary>
	/// Two paths. Drops flagged m_isItem join the drop-tip queue that UpdateDropTips shows one at a
	/// time. All others spawn a floating pick_label near the local player, recorded with its world
	/// point and start time in m_pickupPopupList.
	/// </summary>
	public void AddPickupPopup(DropItem item, bool isGuildPeachParty = false)
	{
		if (!this.IsWindowActive() || item == null || item.m_item == null)
		{
			return;
		}
		if (item.m_isItem)
		{
			// The gap between queued tips is read from the constant only while m_gapTime is not
			// yet positive, so it is set once and then kept.
			if (this.m_gapTime <= 0f)
			{
				this.m_gapTime = this.ConstantsData_501542;
			}
			this.m_dropTipList.Add(new DropTipInfo(item.m_showText, item.m_item));
			return;
		}
		GameObject popupGo = ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, "pick_label", RessStorgeType.RST_Never, false, this.m_windowRoot) as GameObject;
		if (popupGo == null)
		{
			return;
		}
		Transform popupTrans = popupGo.transform;
		this.SetActive(popupTrans, true);
		Transform labelTrans;
		// Item ID 100040 shows on the item child with its text wrapped in a colored EXP prefix;
		// every other ID uses the gold child. In TYPE_ActivityExp the three tweens on that label
		// are stretched to 1 second.
		if (item.m_item.ID == 100040)
		{
			labelTrans = this.GetTrans(popupTrans, "item");
			if (labelTrans != null)
			{
				this.SetActive(labelTrans, true);
				this.SetActive(this.GetTrans(popupTrans, "gold"), false);
				TweenAlpha alphaTween = labelTrans.GetComponent<TweenAlpha>();
				this.m_windowRoot.SetTextMesh(labelTrans, TortaDorString.LinkString(new object[]
				{
					"<color=#19d42b>EXP",
					item.m_showText,
					"</color>"
				}), false, true, alphaTween, null, false);
				if (GameState.m_currentGameType == GameType.TYPE_ActivityExp)
				{
					labelTrans.GetComponent<TweenPosition>().duration = 1f;
					labelTrans.GetComponent<TweenScale>().duration = 1f;
					labelTrans.GetComponent<TweenAlpha>().duration = 1f;
				}
			}
		}
		else
		{
			labelTrans = this.GetTrans(popupTrans, "gold");
			if (labelTrans != null)
			{
				this.SetActive(labelTrans, true);
				TweenAlpha alphaTween = labelTrans.GetComponent<TweenAlpha>();
				this.SetActive(this.GetTrans(popupTrans, "item"), false);
				this.m_windowRoot.SetTextMesh(labelTrans, item.m_showText, false, true, alphaTween, null, false);
			}
		}
		// labelTrans may be null if the prefab lacks the child. PlayTweensInChildren tolerates
		// null.
		this.PlayTweensInChildren(labelTrans, true);
		Transform trans = this.GetTrans("PickupPopupList");
		if (trans != null)
		{
			popupTrans.parent = trans;
			NGUITools.SetLayer(popupGo, trans.gameObject.layer);
		}
		// The same ID is drawn at three quarters scale.
		if (item.m_item.ID == 100040)
		{
			popupTrans.localScale = Vector3.one * 0.75f;
		}
		else
		{
			popupTrans.localScale = Vector3.one;
		}
		// With no player found the popup starts from the world origin.
		Vector3 worldPos = Vector3.zero;
		if (isGuildPeachParty)
		{
			if (SceneManager.Instance.player != null)
			{
				worldPos = SceneManager.Instance.player.transform.position;
			}
		}
		else if (CPlayer.GetSelf() != null && CPlayer.GetSelf().m_player != null)
		{
			worldPos = CPlayer.GetSelf().m_player.transform.position;
		}
		float offsetX = 0f;
		float offsetZ = 0f;
		float offsetY = 0f;
		// Each offset draws its own random angle in 0 to 2 pi, so the offset is not on a circle.
		// Outside the named window, sin 1 and cos 1 on separate draws give (2, 0, 2). Inside that
		// window x spans -1 to 1 and y spans -2 to 2. Otherwise y is zero except for ID 100040.
		if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.juxianzhuang_ui_window, string.Empty))
		{
			offsetX = Mathf.Sin(UnityEngine.Random.Range(0f, 6.28318548f));
			offsetY = Mathf.Cos(UnityEngine.Random.Range(0f, 6.28318548f)) * 2f;
		}
		else
		{
			offsetX = Mathf.Sin(UnityEngine.Random.Range(0f, 6.28318548f)) * 2f;
			offsetZ = Mathf.Cos(UnityEngine.Random.Range(0f, 6.28318548f)) * 2f;
			offsetY = 0f;
			if (item.m_item.ID == 100040)
			{
				offsetY = Mathf.Cos(UnityEngine.Random.Range(0f, 6.28318548f)) * 2f;
			}
		}
		Vector3 b = new Vector3(offsetX, offsetY, offsetZ);
		worldPos += b;
		popupTrans.localPosition = this.WorldToScreenPos(worldPos);
		this.m_pickupPopupList.Add(new PickupPopup(popupTrans, worldPos, GameRoot.m_gameTime));
	}

	/// <summary>
	/// Hides the combo slide node only when it is currently active and the window is open.
	/// </summary>
	private void HideComoPopup()
	{
		if (!this.IsWindowActive())
		{
			return;
		}
		Transform trans = this.GetTrans(this.GetTrans("ComboPopupRoot"), "leave_node");
		if (null != trans && null != trans.gameObject && trans.gameObject.activeSelf)
		{
			this.SetActive(trans, false);
		}
	}

	/// <summary>
	/// Lazily caches the combo slide node. Unity's null check also treats a destroyed Transform as
	/// null, so a destroyed node is looked up again on the next read.
	/// </summary>
	private Transform m_level_node
	{
		get
		{
			if (this._m_level_node == null)
			{
				this._m_level_node = this.GetTrans(this.GetTrans("ComboPopupRoot"), "leave_node");
			}
			return this._m_level_node;
		}
	}

	/// <summary>
	/// Ends a combo when no hit came for comboDuration seconds (1.2, or a constant in
	/// country-border mode) while the count is non-zero, or at once when punched. It reports the
	/// count, zeroes it and starts the slide-out. The slide moves the node 20 left per call, so
	/// from x 0 it takes 20 calls to reach -400 and the node is hidden on the 21st.
	/// </summary>
	public void CheckComboPopup(bool is_punched = false)
	{
		float comboDuration = 1.2f;
		if (RealTimePVPSys.Instance.CheckIsCountryBorder())
		{
			comboDuration = this.ConstantsData_CountryComboDuration;
		}
		// A punch ends the combo even when the count is already 0, reporting 0 to CFightInfoSys.
		if ((GameRoot.m_gameTime - this.m_comboLastTime >= comboDuration && this.m_comboSum != 0) | is_punched)
		{
			GameRoot.GetGameSystem<CFightInfoSys>().updateStrikeNum(this.m_comboSum);
			this.m_comboSum = 0;
			this.m_isComboLeave = true;
		}
		// Country-border mode replaces the slide-out with the kill-node fill handling.
		if (RealTimePVPSys.Instance.CheckIsCountryBorder())
		{
			this.CheckCountryBorderComboPopup();
			return;
		}
		if (this.m_isComboLeave)
		{
			if (this.m_level_node.localPosition.x > -400f)
			{
				Vector3 localPosition = this.m_level_node.localPosition;
				localPosition.x -= 20f;
				this.m_level_node.localPosition = localPosition;
			}
			else
			{
				this.SetActive(this.m_level_node, false);
				this.m_isComboLeave = false;
			}
		}
	}

	private Transform m_kill_node
	{
		get
		{
			if (this._m_kill_node == null)
			{
				this._m_kill_node = this.GetTrans("lianzhan");
			}
			return this._m_kill_node;
		}
	}

	/// <summary>
	/// While the combo is active, the frame fill grows by 0.2 per call until it reaches 1, which
	/// takes about five calls after SetCountryBroderComboState resets it to 0. When the combo is
	/// leaving, the kill node is hidden at once.
	/// </summary>
	private void CheckCountryBorderComboPopup()
	{
		if (null == this.m_kill_node)
		{
			return;
		}
		if (this.m_isComboLeave)
		{
			this.SetActive(this.m_kill_node, false);
			return;
		}
		if (m_showPercent < 1.0)
		{
			this.m_showPercent += 0.2f;
			this.SetFilledSpriteFillAmount(this.GetTrans(this.m_kill_node, "frame"), this.m_showPercent);
		}
	}

	/// <summary>
	/// Sets fillAmount on the node's UISprite, doing nothing when the node or sprite is missing.
	/// </summary>
	private void SetFilledSpriteFillAmount(Transform trans, float fillAmount)
	{
		if (null == trans)
		{
			return;
		}
		UISprite sprite = trans.GetComponent<UISprite>();
		if (null == sprite)
		{
			return;
		}
		sprite.fillAmount = fillAmount;
	}

	/// <summary>
	/// Ignored while the window is closed or in a cutscene. A punch ends the current combo through
	/// CheckComboPopup instead of counting a hit.
	/// </summary>
	public void AddComboPopup(bool is_punched = false)
	{
		if (!this.IsWindowActive())
		{
			return;
		}
		if (CutSceneSys.Instance.CheckIsInCutScene())
		{
			return;
		}
		if (is_punched)
		{
			this.CheckComboPopup(true);
			return;
		}
		this.SetComboState();
	}

	/// <summary>
	/// Country-border mode shows server-supplied kill counts on the kill node; every other mode
	/// counts hits locally.
	/// </summary>
	private void SetComboState()
	{
		if (RealTimePVPSys.Instance.CheckIsCountryBorder())
		{
			this.SetCountryBroderComboState();
			return;
		}
		this.SetStandaloneComboState();
	}

	/// <summary>
	/// Each hit cancels any slide-out by showing the slide node at zero and clearing
	/// m_isComboLeave. The count increases after the child is chosen, so the first hit shows 1 on
	/// First_show and later hits use Continue_show. adapt_node shifts for wider numbers: 15 for 10
	/// to 99 and 30 from 100.
	/// </summary>
	private void SetStandaloneComboState()
	{
		Transform trans = this.GetTrans("ComboPopupRoot");
		Transform showTrans = null;
		Transform chineseTrans = null;
		this.SetActive(trans, true);
		this.SetActive(this.GetTrans(trans, "leave_node"), true);
		this.GetTrans(trans, "leave_node").localPosition = Vector3.zero;
		this.m_isComboLeave = false;
		chineseTrans = this.GetTrans(trans, "Sprite_chinese");
		if (this.m_comboSum == 0)
		{
			showTrans = this.GetTrans(trans, "First_show");
			this.SetActive(this.GetTrans(trans, "Continue_show"), false);
		}
		else
		{
			showTrans = this.GetTrans(trans, "Continue_show");
			this.SetActive(this.GetTrans(trans, "First_show"), false);
		}
		this.m_comboSum++;
		int offsetX = 0;
		if (this.m_comboSum > 99)
		{
			offsetX = 30;
		}
		else if (this.m_comboSum > 9)
		{
			offsetX = 15;
		}
		this.SetActive(chineseTrans, true);
		this.GetTrans(trans, "adapt_node").localPosition = new Vector3(offsetX, 0f, 0f);
		this.SetActive(showTrans, true);
		this.SetComboLabel(showTrans, this.m_comboSum);
		this.PlayTweensInChildren(showTrans, true);
		this.m_comboLastTime = GameRoot.m_gameTime;
		this.m_isAssister = false;
	}

	/// <summary>
	/// Shows the kill node and restarts its fill only when it was hidden. The count is written as
	/// stored, not incremented, because AddCountryComboPopup sets it from the server message. The
	/// label sprite is picked from m_isAssister, which is then cleared.
	/// </summary>
	private void SetCountryBroderComboState()
	{
		if (null == this.m_kill_node)
		{
			return;
		}
		if (!this.m_kill_node.gameObject.activeSelf)
		{
			this.SetActive(this.m_kill_node, true);
			this.m_showPercent = 0f;
		}
		this.m_isComboLeave = false;
		this.m_comboLastTime = GameRoot.m_gameTime;
		this.SetLabel(this.GetTrans(this.m_kill_node, "num"), this.m_comboSum);
		Transform trans = this.GetTrans(this.m_kill_node, "label");
		if (null == trans)
		{
			return;
		}
		this.SetSprite(trans, (!this.m_isAssister) ? KillSpriteName : AssisterSpriteName);
		this.m_isAssister = false;
	}

	public void SetComboLabel(Transform trans, int sum)
	{
		// comboTier is a tier from 1 to 5 (for example 23 hits gives 23/10+1 = 3) but is not used. The
		// label shows m_comboSum rather than the sum argument.
		int comboTier = sum / 10 + 1;
		comboTier = ((comboTier <= 5) ? comboTier : 5);
		this.SetLabel(this.GetTrans(trans, "Label"), this.m_comboSum.ToString());
		this.SetActiveBloodBG(this.GetTrans(trans, "Blood_bg"));
	}

	/// <summary>
	/// When the local player is the killer the count becomes combo_kill. Otherwise the assist list
	/// is scanned, and a matching entry sets the assister flag and uses assist_num. If the player
	/// is in neither, SetComboState still runs and shows the previous count.
	/// </summary>
	private void AddCountryComboPopup(SCAreaKill killInfo)
	{
		if (!this.IsWindowActive())
		{
			return;
		}
		this.m_isAssister = false;
		if (killInfo.killerId == CAccMgr.Instance.RID)
		{
			this.m_comboSum = killInfo.combo_kill;
		}
		else
		{
			this.m_assisterList.Clear();
			this.m_assisterList.AddRange(killInfo.assists);
			for (int i = 0; i < this.m_assisterList.Count; i++)
			{
				AreaAssister areaAssister = this.m_assisterList[i];
				if (areaAssister.rid == CAccMgr.Instance.RID)
				{
					this.m_isAssister = true;
					this.m_comboSum = areaAssister.assist_num;
				}
			}
		}
		this.SetComboState();
	}

	public void SetActiveBloodBG(Transform trans)
	{
		// Random.Range with int arguments excludes the upper bound, so bgIndex is 1, 2 or 3, and
		// exactly one of the three blood backgrounds is shown.
		int bgIndex = UnityEngine.Random.Range(1, 4);
		if (bgIndex == 1)
		{
			this.SetActive(this.GetTrans(trans, "Sprite1"), true);
			this.SetActive(this.GetTrans(trans, "Sprite2"), false);
			this.SetActive(this.GetTrans(trans, "Sprite3"), false);
		}
		else if (bgIndex == 2)
		{
			this.SetActive(this.GetTrans(trans, "Sprite1"), false);
			this.SetActive(this.GetTrans(trans, "Sprite2"), true);
			this.SetActive(this.GetTrans(trans, "Sprite3"), false);
		}
		else if (bgIndex == 3)
		{
			this.SetActive(this.GetTrans(trans, "Sprite1"), false);
			this.SetActive(this.GetTrans(trans, "Sprite2"), false);
			this.SetActive(this.GetTrans(trans, "Sprite3"), true);
		}
	}

	/// <summary>
	/// Restarts the UI timer of every listed buff with this id, stops its icon's fade tween and
	/// restores full alpha, so a refreshed buff leaves the fading phase.
	/// </summary>
	public void HandleBuffIconTimeRefresh(int buffId)
	{
		if (!this.IsWindowActive())
		{
			return;
		}
		for (int i = 0; i < this.m_buffList.Count; i++)
		{
			if (buffId == this.m_buffList[i].m_id)
			{
				this.m_buffList[i].m_uiStartTime = GameRoot.m_gameTime;
				if (this.m_buffIconDic.ContainsKey(this.m_buffList[i].m_id))
				{
					this.m_buffIconDic[this.m_buffList[i].m_id].GetComponent<UITweener>().enabled = false;
					this.m_buffIconDic[this.m_buffList[i].m_id].GetComponent<UIWidget>().alpha = 1f;
				}
			}
		}
	}

	/// <summary>
	/// With the window closed, the id is queued for RefreshBuffIcon. Otherwise UpdateBuffState is
	/// made to expire the buff. Infinite buffs get duration 0, and timed buffs get start time 0,
	/// which expires them once game time exceeds their duration: with duration 10 at game time 50,
	/// 50 minus 0 is over 10.
	/// </summary>
	private void HandleBuffIconClear(int buffId)
	{
		if (!this.IsWindowActive())
		{
			this.m_needRemoveBuffList.Add(buffId);
			return;
		}
		for (int i = 0; i < this.m_buffList.Count; i++)
		{
			if (buffId == this.m_buffList[i].m_id)
			{
				if (this.m_buffList[i].m_duration == float.PositiveInfinity)
				{
					this.m_buffList[i].m_duration = 0f;
				}
				else
				{
					this.m_buffList[i].m_uiStartTime = 0f;
				}
			}
		}
	}

	/// <summary>
	/// Applies clears queued while the window was closed, using the same rule as
	/// HandleBuffIconClear, and drops each id from the queue once applied.
	/// </summary>
	public void RefreshBuffIcon()
	{
		for (int i = 0; i < this.m_buffList.Count; i++)
		{
			if (this.m_needRemoveBuffList.Contains(this.m_buffList[i].m_id))
			{
				if (this.m_buffList[i].m_duration == float.PositiveInfinity)
				{
					this.m_buffList[i].m_duration = 0f;
				}
				else
				{
					this.m_buffList[i].m_uiStartTime = 0f;
				}
				this.m_needRemoveBuffList.Remove(this.m_buffList[i].m_id);
			}
		}
	}

	/// <summary>
	/// Adds the buff to m_buffList and gives it the first inactive smallBuffIcon slot. With the
	/// window closed, any queued clear for this id is discarded instead. If every slot is active
	/// the method returns after adding the buff, leaving it without an icon entry, so the expiry in
	/// UpdateBuffState never removes it.
	/// </summary>
	private void InitClearBuffIco(CBuff buff)
	{
		buff.m_uiStartTime = GameRoot.m_gameTime;
		if (!this.IsWindowActive() || buff == null)
		{
			if (this.m_needRemoveBuffList.Contains(buff.m_id))
			{
				this.m_needRemoveBuffList.Remove(buff.m_id);
			}
			return;
		}
		this.m_buffList.Add(buff);
		int buffkind = buff.m_buffkind;
		Transform trans = this.GetTrans("smallBuffRoot");
		Transform iconTrans = null;
		if (trans != null)
		{
			for (int i = 0; i < trans.childCount; i++)
			{
				Transform slotTrans = this.GetTrans(this.GetTrans("smallBuffRoot"), "smallBuffIcon" + i);
				if (slotTrans != null && !NGUITools.GetActive(slotTrans.gameObject))
				{
					iconTrans = slotTrans;
					break;
				}
			}
			if (iconTrans == null)
			{
				return;
			}
			this.SetActive(iconTrans, true);
			UIWidget widget = iconTrans.GetComponent<UIWidget>();
			if (widget != null)
			{
				widget.alpha = 1f;
				widget.SetDimensions(34, 34);
			}
			this.LoadIcon(iconTrans, buff.m_buffico);
			// Buff kind 0 shows the green background and every other kind the red one.
			if (buffkind == 0)
			{
				this.SetActive(TortaDorUITools.GetTrans(iconTrans, "bg_grn"), true);
				this.SetActive(TortaDorUITools.GetTrans(iconTrans, "bg_red"), false);
			}
			else
			{
				this.SetActive(TortaDorUITools.GetTrans(iconTrans, "bg_red"), true);
				this.SetActive(TortaDorUITools.GetTrans(iconTrans, "bg_grn"), false);
			}
			// A second icon for the same id replaces the earlier mapping rather than failing on
			// Add.
			if (this.m_buffIconDic.ContainsKey(buff.m_id))
			{
				this.m_buffIconDic.Remove(buff.m_id);
			}
			this.m_buffIconDic.Add(buff.m_id, iconTrans);
			// When kind-1 buffs exist, the new icon is bubbled to the front-most kind-1 slot. With
			// A (kind 1) in slot 0, B in slot 1 and new C in slot 2, the target is 0 and the swaps
			// give C, A, B. Otherwise the icon only plays its scale-in tween where it landed.
			if (this.IsNeedMoveBuffIcon())
			{
				int currentBuffIndex = this.GetCurrentBuffIndex(iconTrans);
				int targetBuffIndex = this.GetTargetBuffIndex(currentBuffIndex);
				this.HandleChangeBuffIcon(targetBuffIndex, currentBuffIndex);
			}
			else
			{
				TweenScale scaleTween = iconTrans.GetComponent<TweenScale>();
				scaleTween.ResetToBeginning();
				scaleTween.enabled = true;
			}
		}
	}

	/// <summary>
	/// True only when at least two buffs are listed and at least one of them has kind 1.
	/// </summary>
	private bool IsNeedMoveBuffIcon()
	{
		if (this.m_buffList.Count <= 1)
		{
			return false;
		}
		for (int i = 0; i < this.m_buffList.Count; i++)
		{
			if (this.m_buffList[i].m_buffkind == 1)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Returns the lowest slot index held by any kind-1 buff that has an icon, or the given index
	/// when none is lower.
	/// </summary>
	private int GetTargetBuffIndex(int index)
	{
		int result = index;
		for (int i = 0; i < this.m_buffList.Count; i++)
		{
			if (this.m_buffList[i].m_buffkind == 1 && this.m_buffIconDic.ContainsKey(this.m_buffList[i].m_id))
			{
				int currentBuffIndex = this.GetCurrentBuffIndex(this.m_buffIconDic[this.m_buffList[i].m_id]);
				if (currentBuffIndex <= result)
				{
					result = currentBuffIndex;
				}
			}
		}
		return result;
	}

	private Transform m_smallBuff
	{
		get
		{
			if (this._m_smallBuff == null)
			{
				this._m_smallBuff = this.GetTrans("smallBuffRoot");
			}
			return this._m_smallBuff;
		}
	}

	/// <summary>
	/// Finds a slot's index by matching its name against smallBuffIcon0 to N, returning 0 when no
	/// name matches.
	/// </summary>
	private int GetCurrentBuffIndex(Transform trans)
	{
		int result = 0;
		for (int i = 0; i < this.m_smallBuff.childCount; i++)
		{
			Transform slotTrans = this.GetTrans(this.m_smallBuff, "smallBuffIcon" + i);
			if (trans.name == slotTrans.name)
			{
				result = i;
			}
		}
		return result;
	}

	/// <summary>
	/// Swaps which buff ids point at two slots, so the id map follows the visuals after
	/// HandleChangeBuffIcon swaps their contents. A slot whose Transform is not in the map is
	/// treated as id 0.
	/// </summary>
	private void ChangeBuffTransform(Transform tran1, Transform tran2)
	{
		int buffId1 = 0;
		int buffId2 = 0;
		foreach (KeyValuePair<int, Transform> iconEntry in this.m_buffIconDic)
		{
			if (iconEntry.Value == tran1)
			{
				buffId1 = iconEntry.Key;
			}
			if (iconEntry.Value == tran2)
			{
				buffId2 = iconEntry.Key;
			}
		}
		this.m_buffIconDic[buffId2] = tran1;
		this.m_buffIconDic[buffId1] = tran2;
	}

	/// <summary>
	/// Returns the buff kind (0 or 1) of the buff shown in tran, and 0 when nothing matches.
	/// </summary>
	private int GetCurrentBuffKind(Transform tran)
	{
		int buffId = 0;
		int result = 0;
		foreach (KeyValuePair<int, Transform> iconEntry in this.m_buffIconDic)
		{
			if (iconEntry.Value == tran)
			{
				buffId = iconEntry.Key;
			}
		}
		for (int i = 0; i < this.m_buffList.Count; i++)
		{
			if (this.m_buffList[i].m_id == buffId)
			{
				result = this.m_buffList[i].m_buffkind;
			}
		}
		return result;
	}

	/// <summary>
	/// Points the buff that was mapped to oldSlotTrans at newSlotTrans. It is used after the slot contents
	/// shift down by one.
	/// </summary>
	private void ChangeCurrentBuffTransform(Transform newSlotTrans, Transform oldSlotTrans)
	{
		int key = 0;
		foreach (KeyValuePair<int, Transform> iconEntry in this.m_buffIconDic)
		{
			if (iconEntry.Value == oldSlotTrans)
			{
				key = iconEntry.Key;
			}
		}
		if (this.m_buffIconDic.ContainsKey(key))
		{
			this.m_buffIconDic[key] = newSlotTrans;
		}
	}

	/// <summary>
	/// Walks from endIndex down to startIndex, swapping sprite, tween state, tint and background
	/// color between each slot and the one before it, and swapping their id mappings to match.
	/// After the last swap the slot at startIndex plays its scale tween and the one after it stops.
	/// </summary>
	private void HandleChangeBuffIcon(int startIndex, int endIndex)
	{
		for (int i = endIndex; i > startIndex; i--)
		{
			Transform trans = this.GetTrans(this.GetTrans("smallBuffRoot"), "smallBuffIcon" + i);
			Transform prevTrans = this.GetTrans(this.GetTrans("smallBuffRoot"), "smallBuffIcon" + (i - 1));
			if (!(trans == null) && !(prevTrans == null))
			{
				UISprite sprite = trans.GetComponent<UISprite>();
				UISprite prevSprite = prevTrans.GetComponent<UISprite>();
				string spriteName = sprite.spriteName;
				bool activeSelf = TortaDorUITools.GetTrans(trans, "bg_grn").gameObject.activeSelf;
				bool enabled = trans.GetComponent<UITweener>().enabled;
				this.LoadIcon(trans, prevSprite.spriteName);
				trans.GetComponent<UITweener>().ResetToBeginning();
				trans.GetComponent<UITweener>().enabled = prevTrans.GetComponent<UITweener>().enabled;
				trans.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
				bool activeSelf2 = TortaDorUITools.GetTrans(prevTrans, "bg_grn").gameObject.activeSelf;
				this.SetActive(TortaDorUITools.GetTrans(trans, "bg_grn"), activeSelf2);
				this.SetActive(TortaDorUITools.GetTrans(trans, "bg_red"), !activeSelf2);
				this.LoadIcon(prevTrans, spriteName);
				prevTrans.GetComponent<UITweener>().ResetToBeginning();
				prevTrans.GetComponent<UITweener>().enabled = enabled;
				prevTrans.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
				this.SetActive(TortaDorUITools.GetTrans(prevTrans, "bg_grn"), activeSelf);
				this.SetActive(TortaDorUITools.GetTrans(prevTrans, "bg_red"), !activeSelf);
				this.ChangeBuffTransform(trans, prevTrans);
				if (i - 1 == startIndex)
				{
					TweenScale scaleTween = prevTrans.GetComponent<TweenScale>();
					scaleTween.ResetToBeginning();
					scaleTween.enabled = true;
					trans.GetComponent<TweenScale>().enabled = false;
				}
			}
		}
	}

	/// <summary>
	/// Closes the gap after an icon at index is removed. Each following active slot is copied one
	/// step back and then hidden, stopping at the first inactive slot. With slots 0 to 3 active and
	/// slot 1 freed, slot 1 takes slot 2, slot 2 takes slot 3, and slot 3 ends hidden.
	/// </summary>
	private void HandleMoveBuffIcon(int index)
	{
		for (int i = index; i < this.GetTrans("smallBuffRoot").childCount - 1; i++)
		{
			Transform trans = this.GetTrans(this.GetTrans("smallBuffRoot"), "smallBuffIcon" + i);
			Transform nextTrans = this.GetTrans(this.GetTrans("smallBuffRoot"), "smallBuffIcon" + (i + 1));
			if (!NGUITools.GetActive(nextTrans.gameObject))
			{
				break;
			}
			UISprite uisprite = nextTrans.GetComponent<UISprite>();
			if (uisprite == null)
			{
				uisprite = nextTrans.GetComponentInChildren<UISprite>();
			}
			this.SetActive(trans, true);
			this.LoadIcon(trans, uisprite.spriteName);
			trans.GetComponent<UITweener>().ResetToBeginning();
			trans.GetComponent<UITweener>().enabled = false;
			trans.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
			// The kind is read before ChangeCurrentBuffTransform moves the mapping, while the id
			// map still points at nextTrans.
			int currentBuffKind = this.GetCurrentBuffKind(nextTrans);
			this.SetActive(nextTrans, false);
			if (currentBuffKind == 1)
			{
				this.SetActive(TortaDorUITools.GetTrans(trans, "bg_grn"), false);
				this.SetActive(TortaDorUITools.GetTrans(trans, "bg_red"), true);
			}
			else
			{
				this.SetActive(TortaDorUITools.GetTrans(trans, "bg_grn"), true);
				this.SetActive(TortaDorUITools.GetTrans(trans, "bg_red"), false);
			}
			this.ChangeCurrentBuffTransform(trans, nextTrans);
		}
	}

	/// <summary>
	/// Routes the text to the buff child for kind 0 and the debuff child for any other kind.
	/// </summary>
	private void HandleBuffTextShow(CBuffSys.BuffText buffText)
	{
		if (!this.IsWindowActive())
		{
			return;
		}
		int buffKind = buffText.buffKind;
		string buffTextStr = buffText.buffText;
		Creature creature = buffText.creature;
		Transform trans = this.GetTrans("bufftextRoot");
		if (trans != null)
		{
			Transform buffTrans = TortaDorUITools.GetTrans(trans, "buff");
			Transform debuffTrans = TortaDorUITools.GetTrans(trans, "debuff");
			if (buffKind == 0)
			{
				if (buffTrans != null)
				{
					this.HandleBuffTextState(buffTrans, buffTextStr);
				}
			}
			else if (debuffTrans != null)
			{
				this.HandleBuffTextState(debuffTrans, buffTextStr);
			}
		}
	}

	/// <summary>
	/// Turning the node off and on restarts its animations. Each call schedules its own hide after
	/// 1.33 seconds, and earlier scheduled hides are not cancelled.
	/// </summary>
	private void HandleBuffTextState(Transform textTrans, string text)
	{
		if (textTrans == null)
		{
			return;
		}
		NGUITools.SetActive(textTrans.gameObject, false);
		NGUITools.SetActive(textTrans.gameObject, true);
		this.GetTrans(textTrans, "label").GetComponent<UILabel>().text = text;
		TimerSys.Instance.AddTimerEventByLeftTime(delegate
		{
			this.SetActive(textTrans, false);
		}, 1.33f);
	}

	/// <summary>
	/// Starts the fade in the last 3 seconds and removes the icon once time exceeds the duration. A
	/// buff started at 20 with duration 10 fades after 27 and is removed after 30; an infinite
	/// duration never expires. On removal the slot index is read before hiding, i steps back to
	/// stay on the next element, and later icons shift left.
	/// </summary>
	private void UpdateBuffState()
	{
		for (int i = 0; i < this.m_buffList.Count; i++)
		{
			if (GameRoot.m_gameTime - this.m_buffList[i].m_uiStartTime + 3f > this.m_buffList[i].m_duration)
			{
				if (this.m_buffIconDic.ContainsKey(this.m_buffList[i].m_id))
				{
					this.m_buffIconDic[this.m_buffList[i].m_id].GetComponent<TweenAlpha>().enabled = true;
				}
			}
			if (GameRoot.m_gameTime - this.m_buffList[i].m_uiStartTime > this.m_buffList[i].m_duration)
			{
				if (this.m_buffIconDic.ContainsKey(this.m_buffList[i].m_id))
				{
					Transform iconTrans = this.m_buffIconDic[this.m_buffList[i].m_id];
					iconTrans.GetComponent<TweenAlpha>().enabled = false;
					int currentBuffIndex = this.GetCurrentBuffIndex(iconTrans);
					this.SetActive(iconTrans, false);
					this.m_buffIconDic.Remove(this.m_buffList[i].m_id);
					this.m_buffList.RemoveAt(i);
					i--;
					this.HandleMoveBuffIcon(currentBuffIndex);
				}
			}
		}
	}

	/// <summary>
	/// Builds parallel lists where an index is a skill slot. Indices 0 to 10 come from covers and
	/// btns, with nulls and empty names where covers is empty (index 0). Index 11 then repeats the
	/// change-weapon cover and button, and UpdateCDList uses it for key "10".
	/// </summary>
	private void InitCDBtnInfo()
	{
		this.m_cdBtnTrans.Clear();
		this.m_cdBtnTransName.Clear();
		this.m_cdCoversTrans.Clear();
		this.m_cdBtnTransName.Clear();
		this.m_cdGrayActiveList.Clear();
		for (int i = 0; i < 11; i++)
		{
			if (CombatUIControl.covers[i] != string.Empty)
			{
				Transform coverTrans = this.GetTrans(CombatUIControl.covers[i]);
				this.m_cdCoversTrans.Add(coverTrans);
				this.m_cdCoversTransName.Add(coverTrans.name);
				this.InitCoversChild(coverTrans);
				Transform btnTrans = this.GetTrans(CombatUIControl.btns[i]);
				this.m_cdBtnTrans.Add(btnTrans);
				this.m_cdBtnTransName.Add(btnTrans.name);
			}
			else
			{
				this.m_cdCoversTrans.Add(null);
				this.m_cdCoversTransName.Add(string.Empty);
				this.m_cdBtnTrans.Add(null);
				this.m_cdBtnTransName.Add(string.Empty);
			}
		}
		this.m_cdCoversTrans.Add(this.GetTrans("changeWeaponCover"));
		this.m_cdCoversTransName.Add(this.GetTrans("changeWeaponCover").name);
		this.m_cdBtnTrans.Add(this.GetTrans("changeWeaponBtn"));
		this.m_cdBtnTransName.Add(this.GetTrans("changeWeaponBtn").name);
	}

	/// <summary>
	/// Stores each cover's label and bg children in that order, because SetCD reads element 0 as
	/// the label and element 1 as the fill. The controller can be null.
	/// </summary>
	private void InitCoversChild(Transform trans)
	{
		List<Transform> list = new List<Transform>();
		list.Add(this.GetTrans(trans, "label"));
		list.Add(this.GetTrans(trans, "bg"));
		this.m_cdCoversTransChilds.Add(trans, list);
		CharacterController controller = trans.GetComponent<CharacterController>();
		this.m_cdCoversTransControl.Add(trans, controller);
	}

	private Transform m_skill4Lock
	{
		get
		{
			if (this._m_skill4Lock == null)
			{
				this._m_skill4Lock = this.GetTrans("skill4Lock");
			}
			return this._m_skill4Lock;
		}
	}

	private Transform m_skill9Lock
	{
		get
		{
			if (this._m_skill9Lock == null)
			{
				this._m_skill9Lock = this.GetTrans("skill9Lock");
			}
			return this._m_skill9Lock;
		}
	}

	private Transform m_skill4Root
	{
		get
		{
			if (this._m_skill4Root == null)
			{
				this._m_skill4Root = this.GetTrans("skill4Root");
			}
			return this._m_skill4Root;
		}
	}

	private Transform m_skill9Root
	{
		get
		{
			if (this._m_skill9Root == null)
			{
				this._m_skill9Root = this.GetTrans("skill9Root");
			}
			return this._m_skill9Root;
		}
	}

	private Transform m_skill4Btn
	{
		get
		{
			if (this._m_skill4Btn == null)
			{
				this._m_skill4Btn = this.GetTrans("skill4Btn");
			}
			return this._m_skill4Btn;
		}
	}

	private Transform m_skill9Btn
	{
		get
		{
			if (this._m_skill9Btn == null)
			{
				this._m_skill9Btn = this.GetTrans("skill9Btn");
			}
			return this._m_skill9Btn;
		}
	}

	private Transform m_changeWeaponCover
	{
		get
		{
			if (this._m_changeWeaponCover == null)
			{
				this._m_changeWeaponCover = this.GetTrans("changeWeaponCover");
			}
			return this._m_changeWeaponCover;
		}
	}

	private Transform m_changeWeaponBtn
	{
		get
		{
			if (this._m_changeWeaponBtn == null)
			{
				this._m_changeWeaponBtn = this.GetTrans("changeWeaponBtn");
			}
			return this._m_changeWeaponBtn;
		}
	}

	/// <summary>
	/// Caches parsed cooldown keys so repeated frames reuse one lookup. int.Parse throws for a key
	/// that is not a number.
	/// </summary>
	private int TranslateStrToInt(string str)
	{
		if (!this.m_strToIntDic.ContainsKey(str))
		{
			this.m_strToIntDic.Add(str, int.Parse(str));
		}
		return this.m_strToIntDic[str];
	}

	/// <summary>
	/// Caches the string form of each number, so the per-frame loop in UpdateCDList reuses one
	/// string per value.
	/// </summary>
	private string TranslateIntToStr(int value)
	{
		if (!this.m_intToStrDic.ContainsKey(value))
		{
			this.m_intToStrDic.Add(value, value.ToString());
		}
		return this.m_intToStrDic[value];
	}

	/// <summary>
	/// Maps each cooling skill key to a cover and button slot. With the main weapon the key is the
	/// slot; with the secondary, keys 1 to 4 shift to 6 to 9 and key 5 stays 5, e.g. "2" becomes
	/// skill7. Key "10" always uses index 11. Then it releases keys with no cooldown and sets the
	/// card buttons. m_cdGrayActiveList keeps SetGray to one call per change.
	/// </summary>
	private void UpdateCDList()
	{
		CPlayer player = CPlayer.GetSelf().m_player;
		if (player == null || player.m_fightLogic == null)
		{
			return;
		}
		TortaDorDictionary<string, EvalueVector2> coolDownSkillDic = (player.m_fightLogic as PlayerController).m_coolDownSkillDic;
		for (int i = 0; i < coolDownSkillDic.Count; i++)
		{
			string key = coolDownSkillDic.GetKey(i);
			EvalueVector2 value = coolDownSkillDic.GetValue(i);
			int coverIndex = 0;
			int btnIndex = 0;
			int slotIndex = 0;
			if (this.m_IsMainWeapon)
			{
				slotIndex = this.TranslateStrToInt(key);
			}
			else
			{
				switch (key)
				{
				case "1":
					slotIndex = 6;
					break;
				case "2":
					slotIndex = 7;
					break;
				case "3":
					slotIndex = 8;
					break;
				case "4":
					slotIndex = 9;
					break;
				case "5":
					slotIndex = 5;
					break;
				}
			}
			coverIndex = slotIndex;
			btnIndex = slotIndex;
			if (key.Equals("10"))
			{
				coverIndex = 11;
				btnIndex = 11;
			}
			// Slot 0 means the key did not map, e.g. an unlisted key on the secondary weapon, so
			// nothing is drawn for it.
			if (coverIndex > 0)
			{
				Transform trans = this.m_cdBtnTrans[btnIndex];
				Transform coverTrans = this.m_cdCoversTrans[coverIndex];
				this.SetCD(coverTrans, value, false, true);
				if (!this.m_cdGrayActiveList.Contains(trans))
				{
					this.SetGray(trans, true, false, false, this.m_cdBtnTransName[btnIndex]);
					this.m_cdGrayActiveList.Add(trans);
				}
			}
		}
		// Releases slots whose key has no running cooldown. The test uses the key j but clears the
		// weapon's mapped slot, so with the secondary weapon a missing "2" hides skill7Cover and
		// ungrays skill7Btn. In a cutscene, buttons the cutscene does not allow are skipped, and
		// key 5 also switches defenseEnergy.
		for (int j = 1; j <= 5; j++)
		{
			int slotIndex = j;
			if (!this.m_IsMainWeapon)
			{
				if (j == 5)
				{
					slotIndex = 5;
				}
				else
				{
					slotIndex = j + 5;
				}
			}
			if (!coolDownSkillDic.ContainsKey(this.TranslateIntToStr(j)))
			{
				if (CutSceneSys.Instance.CheckIsInCutScene())
				{
					if (!CutSceneSys.Instance.CanShowSkillBtn(j))
					{
						if (j == 5)
						{
							this.SetActive(this.GetTrans("defenseEnergy"), false);
						}
						continue;
					}
					if (j == 5)
					{
						this.SetActive(this.GetTrans("defenseEnergy"), true);
					}
				}
				this.SetActive(this.m_cdCoversTrans[slotIndex], false);
				Transform item = this.m_cdBtnTrans[slotIndex];
				if (this.m_cdGrayActiveList.Contains(item))
				{
					this.SetGray(item, false, false, false, this.m_cdBtnTransName[slotIndex]);
					this.m_cdGrayActiveList.Remove(item);
				}
			}
		}
		// Card buttons 4 and 9 follow four cases: below the unlock level they are locked, in
		// battle war or country border their roots are ungrayed, with no callable card or in guild
		// war or solo they are grayed and not clickable, and otherwise they are enabled.
		if (GameRoot.Instance.CheckNowIsInFight())
		{
			if (CAccMgr.Instance.Level < this.ConstantsData_EC_CardOpenTeamCount1Lv && !CutSceneSys.Instance.CheckIsInCutScene())
			{
				this.SetActive(this.m_skill4Lock, true);
				this.SetActive(this.m_skill9Lock, true);
				this.SetClickable(this.m_skill4Root, false);
				this.SetClickable(this.m_skill9Root, false);
			}
			else if (RealTimePVPSys.Instance != null && (RealTimePVPSys.Instance.CheckIsBattleWar() || RealTimePVPSys.Instance.CheckIsCountryBorder()))
			{
				if (this.m_cdGrayActiveList.Contains(this.m_skill4Root))
				{
					this.SetGray(this.m_skill4Root, false, false, false, string.Empty);
					this.m_cdGrayActiveList.Remove(this.m_skill4Root);
				}
				if (this.m_cdGrayActiveList.Contains(this.m_skill9Root))
				{
					this.SetGray(this.m_skill9Root, false, false, false, string.Empty);
					this.m_cdGrayActiveList.Remove(this.m_skill9Root);
				}
				this.m_isCanCallCard = false;
			}
			else if ((CCardSys.Instance != null && CCardSys.Instance.GetCanCallCardLs(PVPTeam.self).Count == 0) || GameState.GetGameType() == GameType.TYPE_GuildWarBattle || (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsSolo()))
			{
				if (!this.m_cdGrayActiveList.Contains(this.m_skill4Btn))
				{
					this.SetGray(this.m_skill4Btn, true, false, false, string.Empty);
					this.m_cdGrayActiveList.Add(this.m_skill4Btn);
				}
				if (!this.m_cdGrayActiveList.Contains(this.m_skill9Btn))
				{
					this.SetGray(this.m_skill9Btn, true, false, false, string.Empty);
					this.m_cdGrayActiveList.Add(this.m_skill9Btn);
				}
				this.m_isCanCallCard = false;
				this.SetClickable(this.m_skill4Root, false);
				this.SetClickable(this.m_skill9Root, false);
			}
			else
			{
				this.m_isCanCallCard = true;
				if (this.m_cdGrayActiveList.Contains(this.m_skill4Btn))
				{
					this.SetGray(this.m_skill4Btn, false, false, false, string.Empty);
					this.m_cdGrayActiveList.Remove(this.m_skill4Btn);
				}
				if (this.m_cdGrayActiveList.Contains(this.m_skill9Btn))
				{
					this.SetGray(this.m_skill9Btn, false, false, false, string.Empty);
					this.m_cdGrayActiveList.Remove(this.m_skill9Btn);
				}
				this.SetClickable(this.m_skill4Root, true);
				this.SetClickable(this.m_skill9Root, true);
			}
		}
		// Without a "10" cooldown the swap cover is hidden and the swap button ungrayed on every
		// call; SetGray's cache keeps the repeat calls cheap.
		if (!coolDownSkillDic.ContainsKey("10"))
		{
			this.SetActive(this.m_changeWeaponCover, false);
			this.SetGray(this.m_changeWeaponBtn, false, false, false, string.Empty);
		}
	}

	/// <summary>
	/// Finds the button for a cooldown key and plays the cooldown effect on it. With the secondary
	/// weapon, keys other than 5 and 10 shift up by five, e.g. "2" becomes skill7Btn, and "10"
	/// stays changeWeaponBtn. int.Parse throws for a key that is not a number.
	/// </summary>
	private void UpdateCDFx(string key)
	{
		if (!this.IsWindowActive())
		{
			return;
		}
		string btnName = null;
		int btnIndex = int.Parse(key);
		if (this.m_IsMainWeapon)
		{
			// A key beyond btns leaves btnName null. GetTrans then receives null, and the effect is
			// attached to whatever comes back.
			if (btnIndex < CombatUIControl.btns.Length)
			{
				btnName = CombatUIControl.btns[btnIndex];
			}
		}
		else
		{
			switch (btnIndex)
			{
			case 5:
				break;
			case 10:
				break;
			default:
				btnIndex += 5;
				break;
			}
			if (btnIndex < CombatUIControl.btns.Length)
			{
				btnName = CombatUIControl.btns[btnIndex];
			}
		}
		Transform trans = this.GetTrans(btnName);
		TortaDorTools.AddFx("fx_jineng_lengque", 0.55f, trans, Vector3.zero);
	}

	/// <summary>
	/// Gray state is cached by name, tranName when given or else the node's own name, and SetGray_
	/// runs only for a new name or a changed state. Two nodes with the same name share one cache
	/// entry. isConsumeSkill has no effect here.
	/// </summary>
	private void SetGray(Transform trans, bool gray, bool Untouched = false, bool isConsumeSkill = false, string tranName = "")
	{
		if (trans == null)
		{
			return;
		}
		string nodeName = tranName;
		if (nodeName == string.Empty)
		{
			nodeName = trans.name;
		}
		bool isCached = false;
		for (int i = 0; i < this.m_grayedNodeKeys.Count; i++)
		{
			if (this.m_grayedNodeKeys[i] == nodeName)
			{
				if (this.m_grayedNode[this.m_grayedNodeKeys[i]] != gray)
				{
					this.SetGray_(trans, gray, Untouched);
					this.m_grayedNode[nodeName] = gray;
				}
				isCached = true;
				break;
			}
		}
		if (!isCached)
		{
			this.SetGray_(trans, gray, Untouched);
			this.m_grayedNode.Add(nodeName, gray);
			this.m_grayedNodeKeys.Add(nodeName);
		}
	}

	/// <summary>
	/// Grays or ungrays the root widget and every child widget. In consumable mode the gray pass
	/// returns at the first widget whose parent name contains "Cover", so later widgets and the
	/// Untouched step are skipped.
	/// </summary>
	private void SetGrayConsumeSkill(Transform trans, bool gray, bool Untouched = false, bool isConsumeSkill = false)
	{
		if (trans == null)
		{
			return;
		}
		if (gray)
		{
			this.SetGray(trans.GetComponent<UIWidget>(), true);
			UIWidget[] componentsInChildren = trans.GetComponentsInChildren<UIWidget>(true);
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				if (isConsumeSkill)
				{
					if (componentsInChildren[i].transform.parent != null && componentsInChildren[i].transform.parent.name.Contains("Cover"))
					{
						return;
					}
				}
				this.SetGray(componentsInChildren[i], true);
			}
			if (Untouched)
			{
				this.SetUntouched(trans, false);
			}
		}
		else
		{
			this.SetGray(trans.GetComponent<UIWidget>(), false);
			UIWidget[] componentsInChildren2 = trans.GetComponentsInChildren<UIWidget>(true);
			for (int j = 0; j < componentsInChildren2.Length; j++)
			{
				this.SetGray(componentsInChildren2[j], false);
			}
			if (Untouched)
			{
				this.Settouched(trans, false);
			}
		}
	}

	/// <summary>
	/// vect.x is compared with vect.y. When x exceeds y the label clears and the fill is 0;
	/// otherwise the label shows x rounded up and the fill is x over y, e.g. 2.3 of 5 shows 3 with
	/// fill 0.46. The cover must be registered by InitCDBtnInfo, since both dictionaries are
	/// indexed by it. Consumable mode hides the label and switches the cover's controller.
	/// </summary>
	private void SetCD(Transform trans, EvalueVector2 vect, bool isConsumeSkill = false, bool isIngoreCollider = true)
	{
		if (trans != null)
		{
			this.SetActive(trans, true);
			if (isConsumeSkill)
			{
				this.SetActive(this.m_cdCoversTransChilds[trans][0], false);
				CharacterController charactercontroller = this.m_cdCoversTransControl[trans];
				if (charactercontroller != null)
				{
					if (isIngoreCollider)
					{
						charactercontroller.enabled = false;
					}
					else
					{
						charactercontroller.enabled = true;
					}
				}
			}
			else
			{
				CharacterController charactercontroller2 = this.m_cdCoversTransControl[trans];
				if (charactercontroller2 != null && !charactercontroller2.enabled)
				{
					charactercontroller2.enabled = true;
				}
			}
			if (vect.x > vect.y)
			{
				if (!isConsumeSkill)
				{
					this.SetLabel(this.m_cdCoversTransChilds[trans][0], string.Empty);
				}
				this.SetFillSprite(this.m_cdCoversTransChilds[trans][1], 0f);
			}
			else
			{
				if (!isConsumeSkill)
				{
					this.SetActive(this.m_cdCoversTransChilds[trans][0], true);
					this.SetLabel(this.m_cdCoversTransChilds[trans][0], (int)Mathf.Ceil(vect.x));
				}
				this.SetFillSprite(this.m_cdCoversTransChilds[trans][1], vect.x / vect.y);
			}
		}
	}

	private Transform m_bt_right
	{
		get
		{
			if (this._m_bt_right == null)
			{
				this._m_bt_right = this.GetTrans("bt_right");
			}
			return this._m_bt_right;
		}
	}

	/// <summary>
	/// Handles only skills below full charges. With zero charges the cover keeps its controller
	/// enabled and the defense button's collider is disabled. Once at least one charge is back, the
	/// defense collider is enabled and the cover's controller disabled.
	/// </summary>
	private void UpdateConsumeSkill()
	{
		for (int i = 0; i < this.m_consumeSkillList.Count; i++)
		{
			if (this.m_consumeSkillList[i].m_currentConsumeTime < this.m_consumeSkillList[i].m_totalConsumeTime)
			{
				Transform trans = TortaDorUITools.GetTrans(this.m_bt_right, this.m_consumeSkillList[i].m_uiButtonConver);
				if (trans != null)
				{
					if (this.m_consumeSkillList[i].m_currentConsumeTime == 0)
					{
						this.SetCD(trans, this.m_consumeSkillList[i].m_consumenVector2, true, false);
						this.SetDefenseState(this.m_consumeSkillList[i], false);
					}
					else
					{
						this.SetDefenseState(this.m_consumeSkillList[i], true);
						this.SetCD(trans, this.m_consumeSkillList[i].m_consumenVector2, true, true);
					}
				}
			}
		}
	}

	/// <summary>
	/// Affects only the defense skill (key "5"). Enabling is skipped when the collider is already
	/// enabled, so only a real change is written.
	/// </summary>
	private void SetDefenseState(ConsumeSkillData skillData, bool isEnable)
	{
		if (skillData.m_skillKey == "5")
		{
			Transform trans = this.GetTrans(skillData.m_uiButtonRoot);
			if (trans != null)
			{
				Transform defenseBtnTrans = this.GetTrans(trans, "defenseBtn");
				if (defenseBtnTrans != null)
				{
					BoxCollider collider = defenseBtnTrans.GetComponent<BoxCollider>();
					if (isEnable && collider.enabled)
					{
						return;
					}
					collider.enabled = isEnable;
				}
			}
		}
	}

	/// <summary>
	/// Keeps the given list itself, so names written into its entries are visible to the caller.
	/// Non-defense keys get slot-based node names: key "3" with weapon type 1 becomes slot 8,
	/// giving skill8Root, skill8Cover and, for 2 charges, skill8energy2. The defense skill shows
	/// pips only for the current main weapon set; pips for another set are hidden until one
	/// main-set defense skill has been set up.
	/// </summary>
	private void InitConsumeSkillValue(List<ConsumeSkillData> consumeSkillList)
	{
		if (!this.IsWindowActive())
		{
			return;
		}
		this.m_consumeSkillList = consumeSkillList;
		Transform trans = this.GetTrans("bt_right");
		for (int i = 0; i < consumeSkillList.Count; i++)
		{
			int skillSlot = 0;
			if (consumeSkillList[i].m_skillKey != "5")
			{
				if (consumeSkillList[i].m_weaponType == 1)
				{
					skillSlot = int.Parse(consumeSkillList[i].m_skillKey) + 5;
				}
				else
				{
					skillSlot = int.Parse(consumeSkillList[i].m_skillKey);
				}
				consumeSkillList[i].m_uiButtonRoot = "skill" + skillSlot + "Root";
				consumeSkillList[i].m_uiButtonConver = "skill" + skillSlot + "Cover";
				consumeSkillList[i].m_energyBtn = string.Concat(new object[]
				{
					"skill",
					skillSlot,
					"energy",
					consumeSkillList[i].m_totalConsumeTime
				});
				this.OnSetConsumeTime(consumeSkillList[i]);
			}
			else
			{
				consumeSkillList[i].m_uiButtonRoot = "defenseRoot";
				consumeSkillList[i].m_uiButtonConver = "defenseCover";
				consumeSkillList[i].m_energyBtn = "defenseEnergy";
				if (this.m_consumeSkillList[i].m_weaponSet == EquipSys.Instance.GetCurMainWeaponSet())
				{
					this.OnSetConsumeTime(consumeSkillList[i]);
					this.m_isInitDefenseCSkill = true;
				}
				else if (!this.m_isInitDefenseCSkill)
				{
					this.SetActive(this.GetTrans(trans, consumeSkillList[i].m_energyBtn), false);
				}
			}
		}
	}

	/// <summary>
	/// Shows queued drop tips one at a time, each for m_gapTime seconds. With a gap of 2 and tips A
	/// and B queued at 10, A shows at 10, is dropped after 12 when B shows, and B is dropped after
	/// 14, resetting the start time so the next tip shows at once. This runs only from
	/// UpdateCommon.
	/// </summary>
	private void UpdateDropTips()
	{
		if (this.m_dropTipList.Count > 0 && (this.m_startPlayTime <= 0f || (this.m_startPlayTime > 0f && GameRoot.m_gameTime - this.m_startPlayTime > this.m_gapTime)))
		{
			if (this.m_startPlayTime > 0f)
			{
				this.m_dropTipList.Remove(this.m_dropTipList[0]);
			}
			this.m_startPlayTime = GameRoot.m_gameTime;
			if (this.m_dropTipList.Count > 0)
			{
				this.SetTipData(this.m_dropTipList[0]);
			}
			else
			{
				this.m_startPlayTime = 0f;
			}
		}
	}

	private Transform m_drop_tip_root
	{
		get
		{
			if (this._m_drop_tip_root == null)
			{
				this._m_drop_tip_root = this.GetTrans("drop_tip_root");
			}
			return this._m_drop_tip_root;
		}
	}

	/// <summary>
	/// Creates one tip object on first use and reuses it for every tip, parented under
	/// drop_tip_root when it exists. Each show schedules its own hide after 2 seconds.
	/// </summary>
	private void SetTipData(DropTipInfo info)
	{
		if (this.m_dropTipGb == null)
		{
			this.m_dropTipGb = (ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, "drop_tip", RessStorgeType.RST_Never, false, this.m_windowRoot) as GameObject);
			Transform newTipTrans = this.m_dropTipGb.transform;
			newTipTrans.parent = ((this.m_drop_tip_root != null) ? this.m_drop_tip_root : this.m_windowRoot.transform);
		}
		Transform tipTrans = this.m_dropTipGb.transform;
		tipTrans.localPosition = Vector3.zero;
		tipTrans.localScale = Vector3.one;
		if (info != null && tipTrans != null)
		{
			this.SetActive(tipTrans, true);
			this.SetSprite(this.GetTrans(tipTrans, "icon"), info.m_item.icon);
			this.SetLabel(this.GetTrans(tipTrans, "name"), info.m_name);
			this.m_windowRoot.SetItemQulity(this.GetTrans(tipTrans, "quality"), info.m_item);
			this.m_windowRoot.CheckGemIsCanShow(tipTrans, info.m_item, true, null);
			this.PlayTweensInChildren(tipTrans, true);
			TimerSys.Instance.AddTimerEventByLeftTime(delegate
			{
				this.SetActive(tipTrans, false);
			}, 2f);
		}
	}

	/// <summary>
	/// Replaces the finish callbacks of the first tweener found in the subtree with one that hides
	/// the node.
	/// </summary>
	private void SetTweenEndFunc(Transform trans)
	{
		UITweener[] componentsInChildren = trans.GetComponentsInChildren<UITweener>();
		if (componentsInChildren != null && componentsInChildren.Length > 0)
		{
			componentsInChildren[0].onFinished.Clear();
			componentsInChildren[0].onFinished.Add(new EventDelegate(delegate()
			{
				this.SetActive(trans, false);
			}));
		}
	}

	/// <summary>
	/// Pip children are named 0 up to total minus 1, and indices below the current charge count
	/// turn on. With 3 total and 1 current, pip 0 is on and pips 1 and 2 are off.
	/// </summary>
	private void OnSetConsumeTime(ConsumeSkillData SkillBuffData)
	{
		Transform energyTrans = null;
		energyTrans = this.GetTrans(this.GetTrans(SkillBuffData.m_uiButtonRoot), SkillBuffData.m_energyBtn);
		if (energyTrans != null)
		{
			this.SetActive(energyTrans, true);
			for (int i = SkillBuffData.m_totalConsumeTime - 1; i >= 0; i--)
			{
				Transform trans = TortaDorUITools.GetTrans(energyTrans, i.ToString());
				if (trans != null)
				{
					if (i > SkillBuffData.m_currentConsumeTime - 1)
					{
						this.SetActive(TortaDorUITools.GetTrans(trans, "on"), false);
						if (i > SkillBuffData.m_totalConsumeTime - 1)
						{
							this.SetActive(trans, false);
						}
					}
					else
					{
						this.SetActive(TortaDorUITools.GetTrans(trans, "on"), true);
					}
				}
			}
		}
	}

	/// <summary>
	/// Grays the skill when no charges remain and ungrays it otherwise, then redraws its pips.
	/// During a weapon change in auto attack, skills not in the current secondary set have their
	/// pips hidden.
	/// </summary>
	private void ChangeConsumeSkillValue(ConsumeSkillData consumeSkillData, bool isChangeWeapon = false)
	{
		if (!this.IsWindowActive())
		{
			return;
		}
		Transform trans = TortaDorUITools.GetTrans(this.GetTrans("bt_right"), consumeSkillData.m_uiButtonRoot);
		if (consumeSkillData.m_currentConsumeTime <= 0)
		{
			if (trans != null)
			{
				this.SetGrayConsumeSkill(trans, true, false, true);
			}
		}
		else if (trans != null)
		{
			this.SetGrayConsumeSkill(trans, false, false, true);
		}
		this.OnSetConsumeTime(consumeSkillData);
		if (isChangeWeapon && AutoAttackSys.instance.m_currentAAT != AutoAttackSys.AutoAttackType.AAT_None && consumeSkillData.m_weaponSet != EquipSys.Instance.GetCurSecondaryWeaponSet())
		{
			Transform energyTrans = null;
			energyTrans = this.GetTrans(this.GetTrans(consumeSkillData.m_uiButtonRoot), consumeSkillData.m_energyBtn);
			if (energyTrans != null)
			{
				this.SetActive(energyTrans, false);
			}
		}
	}

	/// <summary>
	/// Refills every consumable skill and clears its recovery. In auto-attack mode, non-defense
	/// skills also move between slot groups by reading the digit at index 5 of the root name:
	/// "skill2Root" becomes 7 and "skill7Root" becomes 2, then the node names are rebuilt. The
	/// defense pips show when any defense skill belongs to the secondary set.
	/// </summary>
	private void HandleConsumeSkillChangeWeapon(bool isAutoAttack = false, bool isMain = false)
	{
		bool hasSecondaryDefense = false;
		Transform trans = this.GetTrans("defenseRoot");
		for (int i = 0; i < this.m_consumeSkillList.Count; i++)
		{
			if (this.m_consumeSkillList[i].m_skillKey == "5" && this.m_consumeSkillList[i].m_weaponSet == EquipSys.Instance.GetCurSecondaryWeaponSet())
			{
				hasSecondaryDefense = true;
			}
			this.m_consumeSkillList[i].m_currentConsumeTime = this.m_consumeSkillList[i].m_totalConsumeTime;
			this.m_consumeSkillList[i].m_recoveryValue = 0f;
			if (isAutoAttack)
			{
				if (this.m_consumeSkillList[i].m_skillKey != "5")
				{
					string slotStr = this.m_consumeSkillList[i].m_uiButtonRoot.Substring(5, 1);
					int slotDigit = int.Parse(slotStr);
					if (slotDigit < 5)
					{
						slotStr = (int.Parse(slotStr) + 5).ToString();
					}
					else if (slotDigit > 5)
					{
						slotStr = (int.Parse(slotStr) - 5).ToString();
					}
					Transform rootTrans = this.GetTrans(this.m_consumeSkillList[i].m_uiButtonRoot);
					this.SetGrayConsumeSkill(rootTrans, false, false, true);
					Transform energyTrans = this.GetTrans(this.m_consumeSkillList[i].m_energyBtn);
					this.SetActive(energyTrans, false);
					Transform coverTrans = this.GetTrans(this.m_consumeSkillList[i].m_uiButtonConver);
					if (coverTrans != null)
					{
						this.SetActive(TortaDorUITools.GetTrans(coverTrans, "label"), true);
					}
					this.m_consumeSkillList[i].m_uiButtonRoot = "skill" + slotStr + "Root";
					this.m_consumeSkillList[i].m_uiButtonConver = "skill" + slotStr + "Cover";
					this.m_consumeSkillList[i].m_energyBtn = string.Concat(new object[]
					{
						"skill",
						slotStr,
						"energy",
						this.m_consumeSkillList[i].m_totalConsumeTime
					});
					this.SetActive(this.GetTrans(this.m_consumeSkillList[i].m_energyBtn), true);
				}
			}
			this.ChangeConsumeSkillValue(this.m_consumeSkillList[i], true);
		}
		if (hasSecondaryDefense)
		{
			this.SetActive(this.GetTrans(trans, "defenseEnergy"), true);
		}
		else
		{
			this.SetActive(this.GetTrans(trans, "defenseEnergy"), false);
		}
	}

	/// <summary>
	/// In a cutscene this runs only once. m_isInChangeState stays true for 0.8 seconds. In manual
	/// mode, a rotation still running is first finished in bookkeeping so its angles advance, then
	/// both rotations replay, and m_changCount alternates the weapon flag: the first swap selects
	/// the secondary weapon and the second returns to the main. In auto mode the first position
	/// tween plays and ChangeWeaponSkillIcon follows when it finishes.
	/// </summary>
	private void ChangeWeaponBtnBg()
	{
		if (!this.IsWindowActive())
		{
			return;
		}
		if (CutSceneSys.Instance.CheckIsInCutScene())
		{
			if (this.m_cutsceneChangeWeapon)
			{
				return;
			}
			this.m_cutsceneChangeWeapon = true;
		}
		this.m_isInChangeState = true;
		TimerSys.Instance.AddTimerEventByLeftTime(delegate
		{
			this.m_isInChangeState = false;
		}, 0.8f);
		if (AutoAttackSys.instance.m_currentAAT == AutoAttackSys.AutoAttackType.AAT_None)
		{
			if (this.mainWeaponRotation.enabled)
			{
				this.MainWeaponPlayOver();
			}
			if (this.offhandWeaponRotation.enabled)
			{
				this.OffHandPlayOver();
			}
			this.mainWeaponRotation.ResetToBeginning();
			this.mainWeaponRotation.PlayForward();
			this.mainWeaponRotation.AddOnFinished(new EventDelegate(new EventDelegate.Callback(this.MainWeaponPlayOver)));
			this.offhandWeaponRotation.ResetToBeginning();
			this.offhandWeaponRotation.PlayForward();
			this.offhandWeaponRotation.AddOnFinished(new EventDelegate(new EventDelegate.Callback(this.OffHandPlayOver)));
			this.HandlePeerlessAnim(0.15f);
			this.m_changCount++;
			if (this.m_changCount == 2)
			{
				this.m_IsMainWeapon = true;
				this.m_changCount = 0;
			}
			else
			{
				this.m_IsMainWeapon = false;
			}
		}
		else
		{
			// m_isMain follows m_IsMainWeapon only while m_isFirstChange is set; this method does
			// not clear that flag.
			if (this.m_isFirstChange)
			{
				if (this.m_IsMainWeapon)
				{
					this.m_isMain = true;
				}
				else
				{
					this.m_isMain = false;
				}
			}
			if (!this.m_isMain)
			{
				this.autoOffHandPos1.ResetToBeginning();
				this.autoOffHandPos1.PlayForward();
				this.autoOffHandPos1.AddOnFinished(new EventDelegate(new EventDelegate.Callback(this.ChangeWeaponSkillIcon)));
				this.HandlePeerlessAnim(0.21f);
			}
			else
			{
				this.autoMainHandPos1.ResetToBeginning();
				this.autoMainHandPos1.PlayForward();
				this.autoMainHandPos1.AddOnFinished(new EventDelegate(new EventDelegate.Callback(this.ChangeWeaponSkillIcon)));
				this.HandlePeerlessAnim(0.21f);
			}
		}
	}

	/// <summary>
	/// Makes the next auto-mode swap read m_IsMainWeapon again when it chooses its tween.
	/// </summary>
	public void ChangeWeaponState()
	{
		this.m_isFirstChange = true;
	}

	/// <summary>
	/// Second half of the auto-mode swap: plays the second tween, refills consumable skills with
	/// the slot move, and swaps the skill icons.
	/// </summary>
	public void ChangeWeaponSkillIcon()
	{
		if (!this.m_isMain)
		{
			this.autoOffHandPos2.ResetToBeginning();
			this.autoOffHandPos2.PlayForward();
		}
		else
		{
			this.autoMainHandPos2.ResetToBeginning();
			this.autoMainHandPos2.PlayForward();
		}
		this.HandleConsumeSkillChangeWeapon(true, false);
		this.ChangeSkillIcon();
	}

	/// <summary>
	/// Swaps the button backgrounds of slots 1 to 3 with slots 6 to 8. For a slot whose key has a
	/// consumable skill in the secondary set, the skill{i}energy{total} node under skill{i}Root is
	/// shown.
	/// </summary>
	public void ChangeSkillIcon()
	{
		for (int i = 1; i <= 3; i++)
		{
			string path = string.Format("skill{0}Btn", i.ToString());
			Transform trans = TortaDorUITools.GetTrans(this.GetTrans(path), "btn_bg");
			string spriteName = trans.GetComponent<UISprite>().spriteName;
			int secondarySlot = i + 5;
			string path2 = string.Format("skill{0}Btn", secondarySlot.ToString());
			Transform secondaryBgTrans = TortaDorUITools.GetTrans(this.GetTrans(path2), "btn_bg");
			string spriteName2 = secondaryBgTrans.GetComponent<UISprite>().spriteName;
			this.LoadIcon(trans, spriteName2);
			this.LoadIcon(secondaryBgTrans, spriteName);
			Transform energyTrans = null;
			if (this.IsHasConsumeSkill(i))
			{
				int consumeTime = 0;
				for (int j = 0; j < this.m_consumeSkillList.Count; j++)
				{
					if (this.m_consumeSkillList[j].m_skillKey == i.ToString())
					{
						consumeTime = this.m_consumeSkillList[j].m_totalConsumeTime;
					}
				}
				string path3 = string.Format("skill{0}energy{1}", i.ToString(), consumeTime.ToString());
				Transform rootTrans = this.GetTrans(string.Format("skill{0}Root", i.ToString()));
				if (rootTrans != null)
				{
					energyTrans = TortaDorUITools.GetTrans(rootTrans, path3);
				}
				if (energyTrans != null)
				{
					this.SetActive(energyTrans, true);
				}
			}
			else if (energyTrans != null)
			{
				this.SetActive(energyTrans, false);
			}
		}
	}

	/// <summary>
	/// True when some consumable skill has this key and belongs to the current secondary weapon
	/// set.
	/// </summary>
	private bool IsHasConsumeSkill(int key)
	{
		bool result = false;
		for (int i = 0; i < this.m_consumeSkillList.Count; i++)
		{
			if (this.m_consumeSkillList[i].m_skillKey == key.ToString() && this.m_consumeSkillList[i].m_weaponSet == EquipSys.Instance.GetCurSecondaryWeaponSet())
			{
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// Steps both angles back by 180 after each play so the next play keeps turning the same way.
	/// From 0 and -180, one play gives -180 and -360. The next gives -360, reset to 0, and -540,
	/// reset to -180, so the pair cycles.
	/// </summary>
	private void MainWeaponPlayOver()
	{
		this.mainWeaponRotation.from.z = this.mainWeaponRotation.from.z - 180f;
		if (this.mainWeaponRotation.from.z == -360f)
		{
			this.mainWeaponRotation.from.z = 0f;
		}
		this.mainWeaponRotation.to.z = this.mainWeaponRotation.to.z - 180f;
		if (this.mainWeaponRotation.to.z < -360f)
		{
			this.mainWeaponRotation.to.z = -180f;
		}
	}

	/// <summary>
	/// Same angle stepping as the main-hand rotation, plus it flips the easing method and swaps
	/// animation curves with the main-hand tween, then refills consumable skills without moving
	/// slots.
	/// </summary>
	private void OffHandPlayOver()
	{
		this.offhandWeaponRotation.from.z = this.offhandWeaponRotation.from.z - 180f;
		if (this.offhandWeaponRotation.from.z == -360f)
		{
			this.offhandWeaponRotation.from.z = 0f;
		}
		this.offhandWeaponRotation.to.z = this.offhandWeaponRotation.to.z - 180f;
		if (this.offhandWeaponRotation.to.z < -360f)
		{
			this.offhandWeaponRotation.to.z = -180f;
		}
		if (this.offhandWeaponRotation.method == UITweener.Method.EaseOut)
		{
			this.offhandWeaponRotation.method = UITweener.Method.EaseIn;
		}
		else
		{
			this.offhandWeaponRotation.method = UITweener.Method.EaseOut;
		}
		AnimationCurve animationCurve = this.mainWeaponRotation.animationCurve;
		this.mainWeaponRotation.animationCurve = this.offhandWeaponRotation.animationCurve;
		this.offhandWeaponRotation.animationCurve = animationCurve;
		this.HandleConsumeSkillChangeWeapon(false, false);
	}

	/// <summary>
	/// Plays the peerlessRoot position tweens whose duration exactly equals time. After the same
	/// delay it swaps the peerless icon: 0.15 is the manual swap path and 0.21 the auto path, and
	/// other values play but schedule nothing.
	/// </summary>
	private void HandlePeerlessAnim(float time)
	{
		TweenPosition[] components = this.GetTrans("peerlessRoot").GetComponents<TweenPosition>();
		for (int i = 0; i < components.Length; i++)
		{
			if (components[i].duration == time)
			{
				components[i].ResetToBeginning();
				components[i].PlayForward();
				if (time == 0.15f)
				{
					TimerSys.Instance.AddTimerEventByLeftTime(delegate
					{
						this.ChangePeerlessBg1();
					}, 0.15f);
				}
				else if (time == 0.21f)
				{
					TimerSys.Instance.AddTimerEventByLeftTime(delegate
					{
						this.ChangePeerlessBg2();
					}, 0.21f);
				}
			}
		}
	}

	/// <summary>
	/// Runs after the 0.21 second tween: loads the peerless icon of the current secondary weapon
	/// set, clears skill cooldowns and plays the 0.21 tweens back.
	/// </summary>
	private void ChangePeerlessBg2()
	{
		int curSecondaryWeaponSet = EquipSys.Instance.GetCurSecondaryWeaponSet();
		this.InitPeerlessBg(curSecondaryWeaponSet);
		TweenPosition[] components = this.GetTrans("peerlessRoot").GetComponents<TweenPosition>();
		this.ClearCurrentSkillDic();
		for (int i = 0; i < components.Length; i++)
		{
			if (components[i].duration == 0.21f)
			{
				components[i].PlayReverse();
			}
		}
	}

	/// <summary>
	/// Same as ChangePeerlessBg2 for the 0.15 second tweens of the manual swap.
	/// </summary>
	private void ChangePeerlessBg1()
	{
		int curSecondaryWeaponSet = EquipSys.Instance.GetCurSecondaryWeaponSet();
		this.InitPeerlessBg(curSecondaryWeaponSet);
		TweenPosition[] components = this.GetTrans("peerlessRoot").GetComponents<TweenPosition>();
		this.ClearCurrentSkillDic();
		for (int i = 0; i < components.Length; i++)
		{
			if (components[i].duration == 0.15f)
			{
				components[i].PlayReverse();
			}
		}
	}

	/// <summary>
	/// Removes every cooldown except keys "10" and "4". Keys are collected first because removing
	/// inside the index loop would skip entries. All skill start times are then reset to the
	/// constant zero value.
	/// </summary>
	private void ClearCurrentSkillDic()
	{
		PlayerController playerController = CPlayer.GetSelf().m_player.m_fightLogic as PlayerController;
		TortaDorDictionary<string, EvalueVector2> coolDownSkillDic = playerController.m_coolDownSkillDic;
		List<string> list = new List<string>();
		for (int i = 0; i < coolDownSkillDic.Count; i++)
		{
			string key = coolDownSkillDic.GetKey(i);
			if (!(key == "10") && !(key == "4"))
			{
				list.Add(key);
			}
		}
		for (int j = 0; j < list.Count; j++)
		{
			playerController.m_coolDownSkillDic.Remove(list[j]);
		}
		for (int k = 0; k < playerController.m_skillStartTime.Length; k++)
		{
			playerController.m_skillStartTime[k] = ConstantNumValue.Float0.m_value;
		}
	}

	/// <summary>
	/// Only the local player's charge is shown, and a repeat start while charging is ignored. The
	/// bar is placed once, at the scaled controller height above the creature, and is not moved
	/// afterwards.
	/// </summary>
	public void HanleChargeSkillStart(float chargeSkillTime, Creature creature)
	{
		if (!this.IsWindowActive())
		{
			return;
		}
		if (creature.m_rid != CAccMgr.Instance.RID)
		{
			return;
		}
		if (!this.m_isChargeSkillStart)
		{
			this.SetActive(this.GetTrans("ChargeSkillRoot"), true);
			this.m_chargeSkillDurationTime = chargeSkillTime;
			this.m_chargeSkillStartTime = GameRoot.m_gameTime;
			this.m_isChargeSkillStart = true;
			this.m_chargeSkillPercent = 0f;
			this.m_chargeSkillCreature = creature;
			float y = this.m_chargeSkillCreature.transform.GetComponent<CharacterController>().height * this.m_chargeSkillCreature.transform.localScale.x;
			Vector3 pos = this.m_chargeSkillCreature.transform.position + new Vector3(0f, y, 0f);
			this.GetTrans("ChargeSkillRoot").localPosition = this.WorldToScreenPos(pos);
		}
	}

	private Transform m_chargeSkillRoot
	{
		get
		{
			if (this._m_chargeSkillRoot == null)
			{
				this._m_chargeSkillRoot = this.GetTrans("ChargeSkillRoot");
			}
			return this._m_chargeSkillRoot;
		}
	}

	/// <summary>
	/// Fills the bar by elapsed time over duration: with duration 2 started at 10, game time 11
	/// gives 0.5. When time runs out, charging stops, the percent stays 1 and the camera shakes. A
	/// zero duration hides the bar but leaves charging on. Outside a charge, the player-death state
	/// hides the bar.
	/// </summary>
	public void UpdateChargeSkill()
	{
		if (!this.m_isChargeSkillStart && GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie)
		{
			this.m_isChargeSkillStart = false;
			this.SetActive(this.m_chargeSkillRoot, false);
			this.m_chargeSkillPercent = 0f;
		}
		if (this.m_isChargeSkillStart)
		{
			this.m_hasChargeSkillRunTime = GameRoot.m_gameTime - this.m_chargeSkillStartTime;
			if (this.m_hasChargeSkillRunTime < this.m_chargeSkillDurationTime)
			{
				this.SetSlider(this.m_chargeSkillRoot, (GameRoot.m_gameTime - this.m_chargeSkillStartTime) / this.m_chargeSkillDurationTime, null);
				this.m_chargeSkillPercent = this.m_hasChargeSkillRunTime / this.m_chargeSkillDurationTime;
			}
			else if (this.m_chargeSkillDurationTime == 0f)
			{
				this.m_chargeSkillPercent = 0f;
				this.SetActive(this.m_chargeSkillRoot, false);
			}
			else
			{
				this.m_isChargeSkillStart = false;
				this.m_hasChargeSkillRunTime = this.m_chargeSkillDurationTime;
				EventSys.Instance.AddEventNow(EEventType.ShakeCamera, float.MaxValue, 0.41f);
				this.m_chargeSkillPercent = 1f;
			}
		}
	}

	/// <summary>
	/// Reached through the UI_Msg_Attack handler, so every attack message passes here, but only
	/// ReleaseSkillBtn acts. The damage event carries the current percent, which stays 1 after a
	/// full charge until this release.
	/// </summary>
	public void HandleChargeSkillBtnRelease(SkillMessageType messageType)
	{
		if (!this.IsWindowActive())
		{
			return;
		}
		if (messageType == SkillMessageType.ReleaseSkillBtn)
		{
			EventSys.Instance.AddEventNow(EEventType.ChargeSkillDamage, this.m_chargeSkillPercent, CAccMgr.Instance.RID);
			this.m_isChargeSkillStart = false;
			EventSys.Instance.AddEventNow(EEventType.ShakeCamera, -0.5f, 0.41f);
			this.SetActive(this.GetTrans("ChargeSkillRoot"), false);
			this.m_chargeSkillPercent = 0f;
		}
	}

	/// <summary>
	/// Cancels the charge without sending any damage event.
	/// </summary>
	public void HandleCharteSkillBreak()
	{
		if (!this.IsWindowActive())
		{
			return;
		}
		this.m_chargeSkillPercent = 0f;
		this.m_isChargeSkillStart = false;
		this.m_isChargeSkillReady = false;
		this.SetActive(this.GetTrans("ChargeSkillRoot"), false);
	}

	/// <summary>
	/// Hides the HP bar of every entry for this creature in m_monsterHPList.
	/// </summary>
	public void HandleHideMonsterHp(Creature creature)
	{
		if (!this.IsWindowActive())
		{
			return;
		}
		for (int i = 0; i < this.m_monsterHPList.Count; i++)
		{
			if (this.m_monsterHPList.GetKey(i) == creature)
			{
				NGUITools.SetActive(this.m_monsterHPList.GetValue(i).m_trans.gameObject, false);
			}
		}
	}

	/// <summary>
	/// Shows again the HP bars hidden by HandleHideMonsterHp for this creature.
	/// </summary>
	public void HandleDisplayMonsterHp(Creature creature)
	{
		if (!this.IsWindowActive())
		{
			return;
		}
		for (int i = 0; i < this.m_monsterHPList.Count; i++)
		{
			if (this.m_monsterHPList.GetKey(i) == creature)
			{
				NGUITools.SetActive(this.m_monsterHPList.GetValue(i).m_trans.gameObject, true);
			}
		}
	}

	/// <summary>
	/// Clears the held-attack flag unless the guide forbids it or a cutscene is running.
	/// </summary>
	public void SetAttackFalse()
	{
		if (!NewPlayerGuideSys.Instance.CanSetAttackFalse())
		{
			return;
		}
		if (CutSceneSys.Instance.CheckIsInCutScene())
		{
			return;
		}
		this.m_isPressingX = false;
	}

	/// <summary>
	/// While attack is held, sends a NormalAttack at most once per deltaCallTime (0.1 seconds)
	/// unless forced. A hold starting at 5.00 sends at 5.00, then on the first call at or after
	/// 5.10. In the wait area a hold and any force are cancelled.
	/// </summary>
	public void UpdateInput(bool forceCall = false)
	{
		if (GameRoot.m_gameTime - this.m_lastCallInputTime < this.deltaCallTime && !forceCall)
		{
			return;
		}
		if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_InWaitArea && this.m_isPressingX)
		{
			this.m_isPressingX = false;
			forceCall = false;
		}
		if (this.m_isPressingX | forceCall)
		{
			EventSys.Instance.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.NormalAttack, null);
			this.m_lastCallInputTime = GameRoot.m_gameTime;
		}
	}

	/// <summary>
	/// Bound to both skill2Btn and skill7Btn. The scoreboard-hide event is queued on every press
	/// and release, even when the click check fails; the skill fires on press only.
	/// </summary>
	public void HandleSkill2Btn(GameObject button, bool isPress)
	{
		if (!this.CheckCanClickBtn())
		{
			return;
		}
		EventSys.Instance.AddEvent(EEventType.RTBattle_UI_HideScoreBroad, null, null);
		if (isPress)
		{
			if (!this.m_windowRoot.CheckBtnCanClick(button, false))
			{
				return;
			}
			EventSys.Instance.AddEventNow(EEventType.InterruptAutoAttack, false, null);
			if (GoalMgrSys.Instance != null)
			{
				GoalMgrSys.Instance.AddEvent(GoalMessageType.StopPlayerMoveGoals, GoalMgrSys.GetSelfCtrlGoalKey(), null, null);
			}
			EventSys.Instance.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Skill02, null);
			this.AddButtonEffect("fx_jinengdianji_ui", button.transform);
			this.m_windowRoot.TriggerNewPlayerGuideBtn(button.name);
			NewPlayerGuideSys.Instance.ClickedSkillBtn(button.name);
		}
	}

	/// <summary>
	/// Bound to skill3Btn and skill8Btn. Pressing starts the skill; releasing sends
	/// ReleaseSkillBtn, which HandleChargeSkillBtnRelease turns into the charge damage.
	/// </summary>
	public void HandleSkill3Btn(GameObject button, bool isPress)
	{
		if (!this.CheckCanClickBtn())
		{
			return;
		}
		EventSys.Instance.AddEvent(EEventType.RTBattle_UI_HideScoreBroad, null, null);
		if (isPress)
		{
			if (!this.m_windowRoot.CheckBtnCanClick(button, false))
			{
				return;
			}
			EventSys.Instance.AddEventNow(EEventType.InterruptAutoAttack, false, null);
			if (GoalMgrSys.Instance != null)
			{
				GoalMgrSys.Instance.AddEvent(GoalMessageType.StopPlayerMoveGoals, GoalMgrSys.GetSelfCtrlGoalKey(), null, null);
			}
			EventSys.Instance.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Skill03, null);
			if (TargetSelectSys.Instance != null)
			{
				TargetSelectSys.Instance.m_playerTouchChargetSkillBtn = true;
			}
			this.AddButtonEffect("fx_jinengdianji_ui", button.transform);
			this.m_windowRoot.TriggerNewPlayerGuideBtn(button.name);
			NewPlayerGuideSys.Instance.ClickedSkillBtn(button.name);
		}
		else
		{
			EventSys.Instance.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.ReleaseSkillBtn, null);
		}
	}

	/// <summary>
	/// The first press forces one attack immediately through UpdateInput; the held flag then keeps
	/// attacks repeating until release clears it.
	/// </summary>
	public void DoAttackBtn(GameObject button, bool ispress)
	{
		if (!this.CheckCanClickBtn())
		{
			return;
		}
		EventSys.Instance.AddEvent(EEventType.RTBattle_UI_HideScoreBroad, null, null);
		if (!this.m_windowRoot.CheckBtnCanClick(button, false))
		{
			return;
		}
		this.m_windowRoot.TriggerNewPlayerGuideBtn("attackBtn");
		if (!this.m_isPressingX && ispress)
		{
			this.UpdateInput(true);
		}
		this.m_isPressingX = ispress;
		if (ispress)
		{
			if (GoalMgrSys.Instance != null)
			{
				GoalMgrSys.Instance.AddEvent(GoalMessageType.StopPlayerMoveGoals, GoalMgrSys.GetSelfCtrlGoalKey(), null, null);
			}
			this.AddButtonEffect("fx_gongjidianji_ui", this.GetTrans("attackBtn"));
		}
		this.SetActive(this.GetTrans("fujiangzhaohuan"), false);
		if (null != GameState.instance && CutSceneSys.Instance.CheckIsInCutScene())
		{
			CutSceneSys.Instance.m_attackClickTimes++;
		}
	}

	private void ClearPressingX()
	{
		this.m_isPressingX = false;
	}

	/// <summary>
	/// Blocks battle buttons in the main city and guild territory states with tip 1100020.
	/// </summary>
	public bool CheckCanClickBtn()
	{
		if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState || GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GuildTerritoryState)
		{
			WindowRoot.ShowTips(1100020);
			return false;
		}
		return true;
	}

	public void AddButtonEffect(string fxName, Transform trans)
	{
		TortaDorTools.AddFx(fxName, 0.3f, trans, Vector3.zero);
	}

	private void RemoveHandlers()
	{
		EventSys.Instance.RemoveHandlerByType<CombatUIControl>();
	}

	/// <summary>
	/// First removes every handler registered for CombatUIControl, so handlers are not added twice.
	/// Each handler casts its payload, and a payload of another type throws InvalidCastException.
	/// Button onPress handlers are replaced, not added. The country handlers are only registered
	/// when real-time PVP is active at this call.
	/// </summary>
	public void AddEventHandlers()
	{
		this.RemoveHandlers();
		EventSys.Instance.AddHander(EEventType.UI_Msg_UpdatePlayerRage, delegate(EEventType eventId, object p1, object p2)
		{
			this.UpdateRage();
		});
		EventSys.Instance.AddHander(EEventType.UI_Msg_UpdateDamagePopup, delegate(EEventType eventId, object p1, object p2)
		{
			this.AddDamagePopup((Creature)p1, (DamagePopup)p2);
		});
		EventSys.Instance.AddHander(EEventType.UI_Msg_UpdatePickupPopup, delegate(EEventType eventid, object p1, object p2)
		{
			this.AddPickupPopup((DropItem)p1, (bool)p2);
		});
		EventSys.Instance.AddHander(EEventType.UI_Msg_AddComboPopup, delegate(EEventType eventId, object p1, object p2)
		{
			this.AddComboPopup((bool)p1);
		});
		EventSys.Instance.AddHander(EEventType.UI_Msg_AddCountryComboPopup, delegate(EEventType eventId, object p1, object p2)
		{
			this.AddCountryComboPopup((SCAreaKill)p1);
		});
		EventSys.Instance.AddHander(EEventType.UI_Msg_HideComboPopup, delegate(EEventType eventId, object p1, object p2)
		{
			this.HideComoPopup();
		});
		EventSys.Instance.AddHander(EEventType.BuffIconInit, delegate(EEventType eventId, object p1, object p2)
		{
			this.InitClearBuffIco((CBuff)p1);
		});
		EventSys.Instance.AddHander(EEventType.BuffIconTimeRefresh, delegate(EEventType eventId, object p1, object p2)
		{
			this.HandleBuffIconTimeRefresh((int)p1);
		});
		EventSys.Instance.AddHander(EEventType.BuffIconClear, delegate(EEventType eventId, object p1, object p2)
		{
			this.HandleBuffIconClear((int)p1);
		});
		EventSys.Instance.AddHander(EEventType.ChangeWeaponBtnBg, delegate(EEventType eventId, object p1, object p2)
		{
			this.ChangeWeaponBtnBg();
		});
		EventSys.Instance.AddHander(EEventType.ChargeSkillStart, delegate(EEventType eventId, object p1, object p2)
		{
			this.HanleChargeSkillStart((float)p1, (Creature)p2);
		});
		EventSys.Instance.AddHander(EEventType.ChargeSkillBreak, delegate(EEventType eventid, object p1, object p2)
		{
			this.HandleCharteSkillBreak();
		});
		EventSys.Instance.AddHander(EEventType.UI_Msg_Attack, delegate(EEventType eventId, object p1, object p2)
		{
			this.HandleChargeSkillBtnRelease((SkillMessageType)p1);
		});
		EventSys.Instance.AddHander(EEventType.MonsterSkillPosMoveStart, delegate(EEventType eventId, object p1, object p2)
		{
			this.HandleHideMonsterHp((Creature)p1);
		});
		EventSys.Instance.AddHander(EEventType.MonsterSkillPosMoveEnd, delegate(EEventType eventId, object p1, object p2)
		{
			this.HandleDisplayMonsterHp((Creature)p1);
		});
		EventSys.Instance.AddHander(EEventType.UI_Msg_ShowBuffTips, delegate(EEventType eventId, object p1, object p2)
		{
			this.HandleBuffTextShow((CBuffSys.BuffText)p1);
		});
		EventSys.Instance.AddHander(EEventType.ShowPlayerDieFx, delegate(EEventType eventId, object p1, object p2)
		{
			this.ShowDieFx();
		});
		EventSys.Instance.AddHander(EEventType.HidePlayerDieFx, delegate(EEventType eventId, object p1, object p2)
		{
			this.HideDieFx();
		});
		EventSys.Instance.AddHander(EEventType.ConsumeSkillListInit, delegate(EEventType eventId, object p1, object p2)
		{
			this.InitConsumeSkillValue((List<ConsumeSkillData>)p1);
		});
		EventSys.Instance.AddHander(EEventType.ConsumeSkillChange, delegate(EEventType eventId, object p1, object p2)
		{
			this.ChangeConsumeSkillValue((ConsumeSkillData)p1, false);
		});
		EventSys.Instance.AddHander(EEventType.SkillCDDisplay, delegate(EEventType eventId, object p1, object p2)
		{
			this.UpdateCDFx((string)p1);
		});
		EventSys.Instance.AddHander(EEventType.ClearPressWhenPlayAnim, delegate(EEventType eventId, object p1, object p2)
		{
			this.ClearPressingX();
		});
		EventSys.Instance.AddHander(EEventType.AutoAttack_Peerless, delegate(EEventType eventId, object p1, object p2)
		{
			this.HandleClickPeerlessBtn("peerlessBtn", null);
		});
		EventSys.Instance.AddHander(EEventType.WorldBossRestData, delegate(EEventType eventId, object p1, object p2)
		{
			this.SetGray(this.m_skill4Btn, false, false, false, string.Empty);
			this.SetGray(this.m_skill9Btn, false, false, false, string.Empty);
		});
		EventSys.Instance.AddHander(EEventType.WeaponChange, delegate(EEventType eventId, object p1, object p2)
		{
			if (RealTimePVPSys.Instance.CheckIsCountryBorder())
			{
				this.ClearCurrentSkillDic();
			}
		});
		UIEventListener.Get(this.GetTrans("attackBtn").gameObject).onPress = new UIEventListener.BoolDelegate(this.DoAttackBtn);
		UIEventListener.Get(this.GetTrans("skill2Btn").gameObject).onPress = new UIEventListener.BoolDelegate(this.HandleSkill2Btn);
		UIEventListener.Get(this.GetTrans("skill7Btn").gameObject).onPress = new UIEventListener.BoolDelegate(this.HandleSkill2Btn);
		UIEventListener.Get(this.GetTrans("skill3Btn").gameObject).onPress = new UIEventListener.BoolDelegate(this.HandleSkill3Btn);
		UIEventListener.Get(this.GetTrans("skill8Btn").gameObject).onPress = new UIEventListener.BoolDelegate(this.HandleSkill3Btn);
		if (RealTimePVPSys.Instance.CheckIsRTPVPState())
		{
			// A locked player refreshes the target panel with player data; any other payload is
			// treated as an RTObject.
			EventSys.Instance.AddHander(EEventType.Country_Lock_Target, delegate(EEventType eventId, object p1, object p2)
			{
				if (this.m_windowRoot is DradeRaZhuangWindow)
				{
					DradeRaZhuangWindow dradeRaZhuangWindow = this.m_windowRoot as DradeRaZhuangWindow;
					if (p1 is CRTPVPPlayerData)
					{
						CRTPVPPlayerData cRTPVPPlayerData = p1 as CRTPVPPlayerData;
						dradeRaZhuangWindow.RefreshTarget(cRTPVPPlayerData);
						dradeRaZhuangWindow.SetRefreshTargetState(true, cRTPVPPlayerData);
					}
					else
					{
						RTObject target = p1 as RTObject;
						dradeRaZhuangWindow.RefreshTarget(target);
						dradeRaZhuangWindow.SetSelectMonsterState(target);
					}
				}
			});
			// Removing the lock is ignored when the payload is the local hero; otherwise target
			// and monster selection are cleared.
			EventSys.Instance.AddHander(EEventType.Country_remove_lock, delegate(EEventType evnetId, object p1, object p2)
			{
				if (this.m_windowRoot is DradeRaZhuangWindow)
				{
					DradeRaZhuangWindow dradeRaZhuangWindow = this.m_windowRoot as DradeRaZhuangWindow;
					CRTPVPPlayerData crtpvpplayerData = p1 as CRTPVPPlayerData;
					if (crtpvpplayerData != null && crtpvpplayerData.m_playerType == PlayerType.Hero && crtpvpplayerData.m_rid == CAccMgr.Instance.RID)
					{
						return;
					}
					dradeRaZhuangWindow.ClearTarget();
					dradeRaZhuangWindow.SetRefreshTargetState(false, null);
					dradeRaZhuangWindow.SetSelectMonsterState(null);
				}
			});
			EventSys.Instance.AddHander(EEventType.Country_Die_removeLock, delegate(EEventType eventId, object p1, object p2)
			{
				this.HandleDieRemoveLock((Creature)p1);
			});
			EventSys.Instance.AddHander(EEventType.Country_MonsterRefreshHp, delegate(EEventType eventId, object p1, object p2)
			{
				// Assumes the window is a DradeRaZhuangWindow. A different window makes this null
				// and the next line throws.
				DradeRaZhuangWindow dradeRaZhuangWindow = this.m_windowRoot as DradeRaZhuangWindow;
				if (dradeRaZhuangWindow.m_selectPlayerData == null && dradeRaZhuangWindow.m_selectMonsterCreature != null && dradeRaZhuangWindow.m_selectMonsterCreature is RTObject && p1 is RTObject && (dradeRaZhuangWindow.m_selectMonsterCreature as RTObject).m_rtObjectData.m_ID == ((RTObject)p1).m_rtObjectData.m_ID)
				{
					this.CoutryMonsterRefreshHp((Creature)p1);
				}
			});
		}
	}

	/// <summary>
	/// Refreshes the target panel only when the window is a DradeRaZhuangWindow.
	/// </summary>
	private void CoutryMonsterRefreshHp(Creature target)
	{
		DradeRaZhuangWindow dradeRaZhuangWindow = this.m_windowRoot as DradeRaZhuangWindow;
		if (null != dradeRaZhuangWindow)
		{
			dradeRaZhuangWindow.RefreshTarget(target as RTObject);
		}
	}

	/// <summary>
	/// Hides the four effect nodes.
	/// </summary>
	private void InitFx()
	{
		this.SetActive(this.GetTrans("autoFx"), false);
		this.SetActive(this.GetTrans("fx_bossbengkui"), false);
		this.SetActive(this.GetTrans("fx_nuqiman"), false);
		this.SetActive(this.GetTrans("fx_zidongshifang"), false);
	}

	/// <summary>
	/// Guild war modes empty the rage bar and hide the peerless button. Elsewhere the ratio is rage
	/// over the maximum, capped at 1, e.g. 150 of 100 gives 1. At full rage the sound plays once
	/// per fill through isRage, and each call schedules the full-rage effect after 0.05 seconds.
	/// </summary>
	public void UpdateRage()
	{
		if (!this.IsWindowActive())
		{
			return;
		}
		if (GameState.GetGameType() == GameType.TYPE_GuildWarBattle || GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
		{
			this.isRage = false;
			this.SetSlider(this.GetTrans("MPRoot"), 0f, null);
			this.SetActive(this.GetTrans("peerlessDisable"), false);
			this.SetActive(this.GetTrans("peerlessBtn"), false);
			this.SetActive(this.GetTrans("fx_nuqiman"), false);
			return;
		}
		int rage = (int)CPlayer.GetSelf().m_rage.GetValue();
		float constantsData_EC_MaxRageValue = this.ConstantsData_EC_MaxRageValue;
		float rageRatio = rage * 1f / constantsData_EC_MaxRageValue;
		rageRatio = ((rageRatio <= 1f) ? rageRatio : 1f);
		this.SetSlider(this.GetTrans("MPRoot"), rageRatio, null);
		if (rageRatio >= 1f)
		{
			if (!this.isRage)
			{
				SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_Rage);
				this.isRage = true;
			}
			this.SetActive(this.GetTrans("peerlessBtn"), true);
			this.SetActive(this.GetTrans("peerlessDisable"), false);
			TimerSys.Instance.AddTimerEventByLeftTime(delegate
			{
				this.SetActive(this.GetTrans("fx_nuqiman"), true);
			}, 0.05f);
		}
		else
		{
			this.isRage = false;
			this.SetActive(this.GetTrans("peerlessDisable"), true);
			this.SetActive(this.GetTrans("peerlessBtn"), false);
			this.SetActive(this.GetTrans("fx_nuqiman"), false);
		}
	}

	/// <summary>
	/// In team dungeons or manual mode, the 0.2 second tweens under bt_right snap to their start
	/// positions.
	/// </summary>
	public void InitAutoEffect()
	{
		AutoAttackSys.AutoAttackType currentAAT = AutoAttackSys.instance.m_currentAAT;
		if (GameType.TYPE_TeamFuBen == GameState.GetGameType() || currentAAT == AutoAttackSys.AutoAttackType.AAT_None)
		{
			TweenPosition[] componentsInChildren = this.GetTrans("bt_right").GetComponentsInChildren<TweenPosition>();
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				if (componentsInChildren[i].duration == 0.2f)
				{
					componentsInChildren[i].transform.localPosition = componentsInChildren[i].from;
				}
			}
		}
	}

	/// <summary>
	/// Guild war modes always show the manual look, whatever the real auto-attack type.
	/// </summary>
	public void SetAutoAttackEffect()
	{
		AutoAttackSys.AutoAttackType currentAAT;
		if (GameState.GetGameType() == GameType.TYPE_GuildWarBattle || GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
		{
			currentAAT = AutoAttackSys.AutoAttackType.AAT_None;
		}
		else
		{
			currentAAT = AutoAttackSys.instance.m_currentAAT;
		}
		this.SetAutoAttackEffectDetail(currentAAT);
	}

	/// <summary>
	/// The auto modes differ only in the fx_zidongshifang node. Any type other than the three
	/// listed changes nothing beyond the optional label.
	/// </summary>
	public void SetAutoAttackEffectDetail(AutoAttackSys.AutoAttackType type)
	{
		if (LocalSys.Instance.IsOverSeaSmallIOSPrePublish())
		{
			this.SetLabel(this.GetTrans(this.GetTrans(this.GetTrans("bottom_right"), "Autobtn"), "bg"), TextData.GetText(2000946));
		}
		switch (type)
		{
		default:
			return;
		case AutoAttackSys.AutoAttackType.AAT_None:
			this.SetSpriteFromSelfAtlas(this.GetTrans(this.GetTrans("Autobtn"), "btn_bg"), "btn_fight_manual");
			this.SetAllActive(this.GetTrans("handRoot"), true);
			this.SetActive(this.GetTrans("defenseCover"), false);
			this.SetActive(TortaDorUITools.GetTrans(this.GetTrans("handRoot"), "defensebg2"), false);
			this.SetActive(this.GetTrans("autoRoot"), false);
			this.SetActive(this.GetTrans(this.GetTrans("Autobtn"), "autoFx"), false);
			this.SetActive(this.GetTrans(this.GetTrans("wbAutobtn"), "autoFx"), false);
			this.ShowAutoEffect(false);
			this.m_isInAutoAttack = false;
			return;
		case AutoAttackSys.AutoAttackType.AAT_HalfAuto:
			this.SetSpriteFromSelfAtlas(this.GetTrans(this.GetTrans("Autobtn"), "btn_bg"), "btn_fight_auto");
			if (!LocalSys.Instance.IsOverSeaSmallIOSPrePublish())
			{
				this.SetAllActive(this.GetTrans("autoRoot"), true);
			}
			this.SetAutoRallButton();
			this.SetActive(this.GetTrans("fx_zidongshifang"), false);
			this.SetActive(this.GetTrans(this.GetTrans("Autobtn"), "autoFx"), true);
			this.SetActive(this.GetTrans(this.GetTrans("wbAutobtn"), "autoFx"), true);
			this.ShowAutoEffect(true);
			this.m_isInAutoAttack = true;
			return;
		case AutoAttackSys.AutoAttackType.AAT_Auto:
			this.SetSpriteFromSelfAtlas(this.GetTrans(this.GetTrans("Autobtn"), "btn_bg"), "btn_fight_auto");
			if (!LocalSys.Instance.IsOverSeaSmallIOSPrePublish())
			{
				this.SetAllActive(this.GetTrans("autoRoot"), true);
			}
			this.SetAutoRallButton();
			this.SetActive(this.GetTrans("fx_zidongshifang"), true);
			this.SetActive(this.GetTrans(this.GetTrans("Autobtn"), "autoFx"), true);
			this.SetActive(this.GetTrans(this.GetTrans("wbAutobtn"), "autoFx"), true);
			this.ShowAutoEffect(true);
			this.m_isInAutoAttack = true;
			return;
		}
	}

	/// <summary>
	/// The main weapon fills slots 1 to 3 when it is the active hand, else 6 to 8, and the
	/// secondary weapon fills the other group. The secondary group also loads when the finish data
	/// lists more than one weapon, even with set 0. The swap button is set up only for two
	/// different non-zero sets.
	/// </summary>
	public void InitSkillBg()
	{
		this.SetActive(this.GetTrans("changeWeaponRoot"), false);
		this.SetActive(this.GetTrans("wbchangeWeaponBtn"), false);
		this.SetSummonSkill();
		int mainWeaponSet = EquipSys.Instance.GetCurMainWeaponSet();
		if (CutSceneSys.Instance.CheckIsInCutScene())
		{
			mainWeaponSet = CutSceneSys.Instance.m_curWeaponSet;
			if (CutSceneSys.Instance.CheckUseSecondaryWeapon())
			{
				this.m_IsMainWeapon = false;
			}
		}
		if (mainWeaponSet != 0)
		{
			if (this.m_IsMainWeapon)
			{
				this.SetSkillList(mainWeaponSet, 1);
			}
			else
			{
				this.SetSkillList(mainWeaponSet, 6);
			}
		}
		this.InitPeerlessBg(mainWeaponSet);
		int secondaryWeaponSet = EquipSys.Instance.GetCurSecondaryWeaponSet();
		if (secondaryWeaponSet != 0 || (CFightInfoSys.Instance != null && CFightInfoSys.Instance.m_finishLevelData.m_useWeaponIDList.Count > 1))
		{
			if (this.m_IsMainWeapon)
			{
				this.SetSkillList(secondaryWeaponSet, 6);
			}
			else
			{
				this.SetSkillList(secondaryWeaponSet, 1);
			}
			bool hasOtherWeapon = secondaryWeaponSet != 0 && secondaryWeaponSet != mainWeaponSet;
			if (hasOtherWeapon)
			{
				this.InitWeaponChangeBg();
			}
		}
		this.InitDefenseBtnBg(-1);
	}

	/// <summary>
	/// Hides the defense cover.
	/// </summary>
	public void InitDefenseBtnBg(int @set = -1)
	{
		Transform trans = this.GetTrans("defenseRoot");
		this.SetActive(this.GetTrans(trans, "defenseCover"), false);
	}

	/// <summary>
	/// Outside cutscenes, shows the swap button with the icon of the key "10" combo when one
	/// exists.
	/// </summary>
	public void InitWeaponChangeBg()
	{
		if (CutSceneSys.Instance.CheckIsInCutScene())
		{
			return;
		}
		CCombo comboByWeaponAndKey = CComboMgr.GetComboByWeaponAndKey(PSkillSys.Instance.m_weaponList, 0, "10", 0f, "self", false);
		if (comboByWeaponAndKey != null)
		{
			string iconName = comboByWeaponAndKey.m_skill.m_iconName;
			Transform btnBgTrans = this.GetTrans("changeWeaponBtn").FindChild("btn_bg");
			this.SetActive(this.GetTrans("changeWeaponRoot"), true);
			this.SetActive(this.GetTrans("wbchangeWeaponBtn"), true);
			this.SetActive(this.GetTrans("changeWeaponCover"), false);
			this.SetGray(this.GetTrans("changeWeaponBtn"), false, false, false, string.Empty);
			UISprite sprite = btnBgTrans.GetComponent<UISprite>();
			if (sprite != null)
			{
				sprite.spriteName = iconName;
			}
		}
	}

	/// <summary>
	/// Picks tweens by exact duration: 0.3 for the rotations, 0.21 for the first auto leg and 0.22
	/// for the second; when several match, the last one wins. The rotation arrays are read only
	/// once.
	/// </summary>
	public void InitChangeWeaponRoot()
	{
		this.mainWeapon = this.GetTrans("mainhand");
		this.offhandWeapon = this.GetTrans("offhand");
		this.autoOffHand = this.GetTrans("autooffhand");
		this.autoMainHand = this.GetTrans("automainhand");
		if (this.mainWeaponRotations == null)
		{
			this.mainWeaponRotations = this.mainWeapon.GetComponents<TweenRotation>();
		}
		if (this.offHandWeaponRotations == null)
		{
			this.offHandWeaponRotations = this.offhandWeapon.GetComponents<TweenRotation>();
		}
		for (int i = 0; i < this.mainWeaponRotations.Length; i++)
		{
			if (this.mainWeaponRotations[i].duration == 0.3f)
			{
				this.mainWeaponRotation = this.mainWeaponRotations[i];
			}
		}
		for (int j = 0; j < this.offHandWeaponRotations.Length; j++)
		{
			if (this.offHandWeaponRotations[j].duration == 0.3f)
			{
				this.offhandWeaponRotation = this.offHandWeaponRotations[j];
			}
		}
		this.autoMainHandPos = this.autoMainHand.GetComponents<TweenPosition>();
		this.autoOffHandPos = this.autoOffHand.GetComponents<TweenPosition>();
		for (int k = 0; k < this.autoMainHandPos.Length; k++)
		{
			if (this.autoMainHandPos[k].duration == 0.21f)
			{
				this.autoMainHandPos1 = this.autoMainHandPos[k];
			}
			else if (this.autoMainHandPos[k].duration == 0.22f)
			{
				this.autoMainHandPos2 = this.autoMainHandPos[k];
			}
		}
		for (int l = 0; l < this.autoOffHandPos.Length; l++)
		{
			if (this.autoOffHandPos[l].duration == 0.21f)
			{
				this.autoOffHandPos1 = this.autoOffHandPos[l];
			}
			else if (this.autoOffHandPos[l].duration == 0.22f)
			{
				this.autoOffHandPos2 = this.autoOffHandPos[l];
			}
		}
	}

	/// <summary>
	/// Hides every buff slot and both of its backgrounds.
	/// </summary>
	public void InitBuffIco()
	{
		for (int i = 0; i < this.GetTrans("smallBuffRoot").childCount; i++)
		{
			Transform trans = this.GetTrans("smallBuffRoot").GetChild(i);
			this.SetActive(trans, false);
			this.SetActive(TortaDorUITools.GetTrans(trans, "bg_grn"), false);
			this.SetActive(TortaDorUITools.GetTrans(trans, "bg_red"), false);
		}
	}

	public void InitRage()
	{
		this.SetActive(this.GetTrans("bossSmallRage"), false);
		this.SetActive(this.GetTrans("bossBigRage"), false);
	}

	/// <summary>
	/// Also resets m_calledCardDispearTime.
	/// </summary>
	public void HideDieFx()
	{
		if (!this.IsWindowActive())
		{
			return;
		}
		this.SetActive(this.GetTrans("fx_juesesiwangui"), false);
		this.m_calledCardDispearTime = 0f;
	}

	public void ShowDieFx()
	{
		if (!this.IsWindowActive())
		{
			return;
		}
		this.SetActive(this.GetTrans("fx_juesesiwangui"), true);
	}

	/// <summary>
	/// The pause button is hidden only in guild dungeons.
	/// </summary>
	public void initPauseBtn()
	{
		if (CFightInfoSys.Instance != null && CFightInfoSys.Instance.getFightType() == FightType.TYPE_Guild_FuBen)
		{
			this.SetActive(this.GetTrans("pauseBtn"), false);
		}
		else
		{
			this.SetActive(this.GetTrans("pauseBtn"), true);
		}
	}

	public void DisappearNoticeLabel()
	{
		this.m_isShowNoticeTips = false;
		this.SetActive(this.GetTrans(this.m_teamRootTrans, "txt_notice"), false);
	}

	/// <summary>
	/// Hides the notice after 3 seconds through DisappearNoticeLabel.
	/// </summary>
	public void ShowNoticeTips(string showStr)
	{
		this.SetActive(this.GetTrans(this.m_teamRootTrans, "txt_notice"), true);
		this.SetLabel(this.GetTrans(this.m_teamRootTrans, "txt_notice"), showStr);
		this.PlayTweensInChildren(this.GetTrans(this.m_teamRootTrans, "notice_root"), true);
		TimerSys.Instance.AddTimerEventByLeftTime(delegate
		{
			this.DisappearNoticeLabel();
		}, 3f);
		this.m_isShowNoticeTips = true;
	}

	/// <summary>
	/// Restarts every tweener on the node itself.
	/// </summary>
	public void SetTweenActive(Transform trans)
	{
		UITweener[] components = trans.GetComponents<UITweener>();
		for (int i = 0; i < components.Length; i++)
		{
			components[i].ResetToBeginning();
			components[i].Play(true);
		}
	}

	/// <summary>
	/// Loads the key "6" skill icon for the weapon set onto both peerless buttons. In a cutscene
	/// the skill comes from the GameObject named Player.
	/// </summary>
	public void InitPeerlessBg(int weaponSet)
	{
		PSkillSys.PSkill pskill = null;
		if (CutSceneSys.Instance.CheckIsInCutScene())
		{
			Creature playerCreature = GameObject.Find("Player").GetComponent<Creature>();
			pskill = PSkillSys.Instance.GetSkillByWeaponAndKey(playerCreature.m_creatureData.m_skill_tree_list, weaponSet, "6");
		}
		else
		{
			pskill = PSkillSys.Instance.GetSkillByWeaponAndKey(PSkillSys.Instance.m_weaponList, weaponSet, "6");
		}
		if (pskill != null)
		{
			string icon = pskill.m_icon;
			Transform skillTrans = this.GetTrans("peerlessBtn").FindChild("btn_bg");
			this.LoadIcon(skillTrans, pskill.m_icon);
			Transform skillTrans2 = this.GetTrans("peerlessDisable").FindChild("btn_bg");
			this.LoadIcon(skillTrans2, pskill.m_icon);
		}
	}

	/// <summary>
	/// Fills three slots from start_index with keys "1" to "3"; with start 6, slot 6 gets key "1"
	/// and slot 8 key "3". A level-0 skill shows the lock with its unlock level and disables the
	/// collider. A missing skill leaves the slot as it was, apart from hiding its cover.
	/// </summary>
	public void SetSkillList(int weapon_id, int start_index)
	{
		Transform trans = this.GetTrans("bt_right");
		for (int i = start_index; i < start_index + 3; i++)
		{
			PSkillSys.PSkill pskill;
			if (CutSceneSys.Instance.CheckIsInCutScene())
			{
				Creature playerCreature = GameObject.Find("Player").GetComponent<Creature>();
				pskill = PSkillSys.Instance.GetSkillByWeaponAndKey(playerCreature.m_creatureData.m_skill_tree_list, weapon_id, (i - start_index + 1).ToString());
			}
			else
			{
				pskill = PSkillSys.Instance.GetSkillByWeaponAndKey(PSkillSys.Instance.m_weaponList, weapon_id, (i - start_index + 1).ToString());
			}
			Transform rootTrans = this.GetTrans(trans, "skill" + i + "Root");
			this.SetActive(this.GetTrans(rootTrans, "skill" + i + "Cover"), false);
			if (pskill != null)
			{
				if (pskill.m_level == 0)
				{
					this.SetActive(this.GetTrans(rootTrans, "btn_bg"), false);
					this.SetActive(this.GetTrans(rootTrans, "skill" + i + "Lock"), true);
					this.SetActive(this.GetTrans(rootTrans, "label"), true);
					this.SetLabel(this.GetTrans(rootTrans, "label"), "Lv." + PSkillSys.Instance.skill_unlock_level[i - start_index + 1]);
					CapsuleCollider collider = this.GetTrans(rootTrans, "skill" + i + "Btn").GetComponent<CapsuleCollider>();
					if (collider != null)
					{
						collider.enabled = false;
					}
				}
				else
				{
					this.SetActive(this.GetTrans(rootTrans, "btn_bg"), true);
					this.LoadIcon(this.GetTrans(rootTrans, "btn_bg"), pskill.m_icon);
					this.SetActive(this.GetTrans(rootTrans, "label"), false);
					this.SetActive(this.GetTrans(rootTrans, "skill" + i + "Lock"), false);
					CapsuleCollider collider = this.GetTrans(rootTrans, "skill" + i + "Btn").GetComponent<CapsuleCollider>();
					if (collider != null)
					{
						collider.enabled = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// With the boss bar shown, the NPC panel sits 32.44 right and 105 below it. Otherwise it sits
	/// at x 32.44 and 50 below half the screen height, e.g. y 310 for height 720.
	/// </summary>
	public void UpdateNPCParaPos()
	{
		if (NGUITools.GetActive(this.GetTrans("BossRoot").gameObject))
		{
			Vector3 localPosition = this.GetTrans("BossRoot").localPosition;
			localPosition.x += 32.44f;
			localPosition.y -= 105f;
			this.GetTrans("NPC_root").localPosition = localPosition;
		}
		else
		{
			Vector3 localPosition2 = Vector3.zero;
			localPosition2.x = 32.44f;
			localPosition2.y = TortaDorWindowMgr.Instance.GetScreenHeight() / 2 - 50;
			this.GetTrans("NPC_root").localPosition = localPosition2;
		}
	}

	/// <summary>
	/// Shows the key "4" combo icon on slots 4 and 9. They unlock at the configured level or in a
	/// cutscene; below it they show the lock and level, and the sprite is set either way.
	/// </summary>
	public void SetSummonSkill()
	{
		CCombo comboByWeaponAndKey = CComboMgr.GetComboByWeaponAndKey(PSkillSys.Instance.m_weaponList, 0, "4", 0f, "self", false);
		if (comboByWeaponAndKey != null)
		{
			Transform trans = this.GetTrans("bt_right");
			for (int i = 0; i < 2; i++)
			{
				int slot = 4;
				if (i == 1)
				{
					slot = 9;
				}
				string iconName = comboByWeaponAndKey.m_skill.m_iconName;
				string path = string.Format("skill{0}Btn", slot);
				Transform btnBgTrans = this.GetTrans(path).FindChild("btn_bg");
				Transform rootTrans = this.GetTrans(trans, string.Format("skill{0}Root", slot));
				if (CAccMgr.Instance.Level >= ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount1Lv) || CutSceneSys.Instance.CheckIsInCutScene())
				{
					this.SetActive(this.GetTrans(rootTrans, "label"), false);
					this.SetActive(this.GetTrans("skill" + slot + "Lock"), false);
					this.SetActive(btnBgTrans, true);
					UISprite sprite = btnBgTrans.GetComponent<UISprite>();
					if (sprite != null)
					{
						sprite.spriteName = iconName;
					}
				}
				else
				{
					this.SetActive(btnBgTrans, false);
					this.SetActive(this.GetTrans("skill" + slot + "Lock"), true);
					this.SetActive(this.GetTrans(rootTrans, "label"), true);
					this.SetLabel(this.GetTrans(rootTrans, "label"), "Lv." + ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount1Lv).ToString());
					UISprite sprite = btnBgTrans.GetComponent<UISprite>();
					if (sprite != null)
					{
						sprite.spriteName = iconName;
					}
				}
			}
		}
	}

	public void SetCardFightEffectState(bool isState)
	{
		this.m_isInBossFight = isState;
	}

	/// <summary>
	/// isFrom records whether the tweens rest at their start. Forward plays only from the start and
	/// reverse only from the end, so repeated calls with the same value do nothing. Tweens on
	/// bt_right itself are skipped.
	/// </summary>
	public void ShowAutoEffect(bool forward)
	{
		if (this.isFrom && !forward)
		{
			return;
		}
		if (!this.isFrom && forward)
		{
			return;
		}
		this.isFrom = !this.isFrom;
		TweenPosition[] componentsInChildren = this.GetTrans("bt_right").GetComponentsInChildren<TweenPosition>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			if (!(componentsInChildren[i].transform.name == "bt_right") && componentsInChildren[i].duration == 0.2f)
			{
				if (forward)
				{
					componentsInChildren[i].PlayForward();
				}
				else
				{
					componentsInChildren[i].PlayReverse();
				}
			}
		}
	}

	/// <summary>
	/// Any name containing "fujiang" is collapsed to "fujiang" before the switch. Each case checks
	/// CheckCanClickBtn itself, except peerlessBtn, which HandleClickPeerlessBtn checks.
	/// </summary>
	public void HandleWidgetClick(GameObject gb)
	{
		string btnName = gb.name;
		if (btnName.Contains("fujiang"))
		{
			btnName = "fujiang";
		}
		switch (btnName)
		{
		case "skill1Btn":
		case "skill6Btn":
			if (!this.CheckCanClickBtn())
			{
				return;
			}
			EventSys.Instance.AddEventNow(EEventType.InterruptAutoAttack, false, null);
			if (GoalMgrSys.Instance != null)
			{
				GoalMgrSys.Instance.AddEvent(GoalMessageType.StopPlayerMoveGoals, GoalMgrSys.GetSelfCtrlGoalKey(), null, null);
			}
			EventSys.Instance.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Skill01, null);
			this.AddButtonEffect("fx_jinengdianji_ui", gb.transform);
			if (null != GameState.instance && CutSceneSys.Instance.CheckIsInCutScene())
			{
				EventSys.Instance.AddEvent(EEventType.CutSceneTrigger, CutSceneTriggerType.ClickUI, new CutSceneTriggerData_ClickUI(btnName));
			}
			break;
		case "skill4Btn":
		case "skill9Btn":
			if (!this.CheckCanClickBtn())
			{
				return;
			}
			this.AddButtonEffect("fx_jinengdianji_ui", gb.transform);
			break;
		case "peerlessBtn":
			this.HandleClickPeerlessBtn(btnName, gb);
			break;
		case "wbAutobtn":
		case "Autobtn":
			if (!this.CheckCanClickBtn())
			{
				return;
			}
			this.HandleAutoBtn();
			this.m_windowRoot.TriggerNewPlayerGuideBtn(btnName);
			SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_BtnClick, 1f);
			break;
		case "AutoReleasebtn":
			if (!this.CheckCanClickBtn())
			{
				return;
			}
			this.HandleAutoReleaseBtn();
			this.SetAutoAttackEffect();
			this.m_windowRoot.TriggerNewPlayerGuideBtn(btnName);
			break;
		case "changeWeaponBtn":
		case "wbchangeWeaponBtn":
			if (!this.CheckCanClickBtn())
			{
				return;
			}
			this.OnChangeWeaponBtnClick(btnName);
			break;
		case "defenseBtn":
			if (!this.CheckCanClickBtn())
			{
				return;
			}
			EventSys.Instance.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Dodge, null);
			if (GoalMgrSys.Instance != null)
			{
				GoalMgrSys.Instance.AddEvent(GoalMessageType.StopPlayerMoveGoals, GoalMgrSys.GetSelfCtrlGoalKey(), null, null);
			}
			this.AddButtonEffect("fx_gongjidianji_ui", gb.transform);
			this.m_windowRoot.TriggerNewPlayerGuideBtn("defenseBtn");
			break;
		}
	}

	/// <summary>
	/// Also run by the AutoAttack_Peerless event with no object, in which case no button effect is
	/// added.
	/// </summary>
	public void HandleClickPeerlessBtn(string click_name, GameObject gb = null)
	{
		if (!this.CheckCanClickBtn())
		{
			return;
		}
		EventSys.Instance.AddEventNow(EEventType.InterruptAutoAttack, false, null);
		if (GoalMgrSys.Instance != null)
		{
			GoalMgrSys.Instance.AddEvent(GoalMessageType.StopPlayerMoveGoals, GoalMgrSys.GetSelfCtrlGoalKey(), null, null);
		}
		EventSys.Instance.AddEventNow(EEventType.UI_Msg_PeerlessBegin, null, null);
		if (gb != null)
		{
			this.AddButtonEffect("fx_jinengdianji_ui", gb.transform);
		}
		if (CFightInfoSys.Instance != null)
		{
			CFightInfoSys.Instance.setUsePeerless();
		}
		this.m_windowRoot.TriggerNewPlayerGuideBtn(click_name);
		if (null != GameState.instance && CutSceneSys.Instance.CheckIsInCutScene())
		{
			EventSys.Instance.AddEvent(EEventType.CutSceneTrigger, CutSceneTriggerType.ClickUI, new CutSceneTriggerData_ClickUI(click_name));
		}
	}

	/// <summary>
	/// Mounted, it asks the server for the swap and, on reply, fires the swap events and blocks
	/// further swaps for 0.4 seconds. In the country-border safe area it shows a tip instead.
	/// Unmounted, it interrupts auto attack and sends the weapon-change attack messages.
	/// </summary>
	public static void ChangeWeapon()
	{
		if (MountSys.Instance != null && MountSys.Instance.m_selfOnMount)
		{
			if (CombatUIControl.isOnMountWait)
			{
				return;
			}
			if (RealTimePVPSys.Instance.CheckIsCountryBorder() && RealTimePVPSys.Instance.m_data.CheckIsInSafeArea(CAccMgr.Instance.RID))
			{
				WindowRoot.ShowTips(182098);
				return;
			}
			EquipSys.Instance.ReqSwapWeapon(WeaponSwapType.Normal, delegate(SCPackage msg)
			{
				CombatUIControl.isOnMountWait = true;
				EventSys.Instance.AddEventNow(EEventType.ChangeWeaponBtnBg, null, null);
				EventSys.Instance.AddEventNow(EEventType.WeaponChange, null, null);
				TimerSys.Instance.AddTimerEventByLeftTime(delegate
				{
					CombatUIControl.isOnMountWait = false;
				}, 0.4f);
			});
		}
		else
		{
			EventSys.Instance.AddEventNow(EEventType.InterruptAutoAttack, false, null);
			EventSys.Instance.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Clear, null);
			EventSys.Instance.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.ChangeWeapon1, null);
		}
	}

	private void OnChangeWeaponBtnClick(string click_name)
	{
		CombatUIControl.ChangeWeapon();
		SoundManager.instance.PlaySounds(EnumUISounds.UI_Weapons_Switch_1, null, -1f, false);
		this.m_windowRoot.TriggerNewPlayerGuideBtn(click_name);
	}

	/// <summary>
	/// Allowed when auto fight is open or in world boss. The chosen mode is saved except in world
	/// boss and country border.
	/// </summary>
	public void HandleAutoBtn()
	{
		if (this.CheckFuBenPassIsOpen() || GameType.TYPE_WorldBoss == GameState.GetGameType())
		{
			EventSys.Instance.AddEventNow(EEventType.ChangeAutoAttackType, true, null);
			this.SetAutoAttackEffect();
			this.ChangeWeaponState();
			if (GameType.TYPE_WorldBoss != GameState.GetGameType() && !RealTimePVPSys.Instance.CheckIsCountryBorder())
			{
				GameRoot.GetGameSystem<CFuBenSys>().saveFuBenFightMethod(AutoAttackSys.instance.m_currentAAT);
			}
		}
	}

	public void WorldBossBeginAutoAttack()
	{
		this.HandleAutoBtn();
		this.HandleAutoReleaseBtn();
		this.SetAutoAttackEffect();
	}

	/// <summary>
	/// Returns false only in a dungeon level that cannot auto-fight, after showing the error window
	/// with the unlock level.
	/// </summary>
	private bool CheckFuBenPassIsOpen()
	{
		if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Fuben && !GameRoot.GetGameSystem<CFuBenSys>().CheckCurrentLevelIsCanAutoFight())
		{
			HandleErrTipsWindow.m_contentStr = TextData.GetText(3413, new string[]
			{
				OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SemiAutomaticComba).ToString()
			});
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0, string.Empty, null);
			return false;
		}
		return true;
	}

	/// <summary>
	/// Without the VIP right it only shows a tip with the needed VIP level.
	/// </summary>
	private void HandleAutoReleaseBtn()
	{
		if (VipSys.Instance.CheckCanAutoRelease())
		{
			EventSys.Instance.AddEventNow(EEventType.ChangeAutoAttackType, false, null);
			if (GameState.GetGameType() != GameType.TYPE_WorldBoss)
			{
				GameRoot.GetGameSystem<CFuBenSys>().saveFuBenFightMethod(AutoAttackSys.instance.m_currentAAT);
			}
		}
		else
		{
			WindowRoot.ShowTips(TextData.GetText(3419, new string[]
			{
				VipSys.Instance.GetFunctionOpenLv(EnumText.ET_vipAutoRelease).ToString()
			}));
		}
	}

	/// <summary>
	/// Hides the attack button and the attack-defense background, and shows the second defense
	/// background.
	/// </summary>
	public void SetAutoRallButton()
	{
		this.SetActive(this.GetTrans("attackBtn"), false);
		this.SetActive(TortaDorUITools.GetTrans(this.GetTrans("attDefenseRoot"), "btn_bg"), false);
		this.SetActive(TortaDorUITools.GetTrans(this.GetTrans("defenseRoot"), "defensebg2"), true);
	}

	public void SetSelectsBtnActive(bool state)
	{
		this.SetActive(this.stars_unselected, state);
		this.SetActive(this.stars_selected, !state);
		this.SetStarsBtnStarNum();
	}

	/// <summary>
	/// Counts reached conditions under keys 1 to 3, each of which must exist, then fills stars from
	/// the left. Two reached fill ico_btn1 and ico_btn2 and leave ico_btn3 empty, whichever
	/// conditions they were.
	/// </summary>
	public void SetStarsBtnStarNum()
	{
		string namePrefix = "ico_btn";
		int reachedCount = 0;
		for (int i = 1; i <= 3; i++)
		{
			if (this.fubenConditon[i].reach)
			{
				reachedCount++;
			}
		}
		for (int j = 1; j <= 3; j++)
		{
			if (j <= reachedCount)
			{
				this.SetSprite(this.GetTrans(this.stars_selected, namePrefix + j), "btn_fighttask2");
				this.SetSprite(this.GetTrans(this.stars_unselected, namePrefix + j), "btn_fighttask2");
			}
			else
			{
				this.SetSprite(this.GetTrans(this.stars_selected, namePrefix + j), "btn_fighttask3");
				this.SetSprite(this.GetTrans(this.stars_unselected, namePrefix + j), "btn_fighttask3");
			}
		}
	}

	/// <summary>
	/// Per-frame order: cooldowns, held input, charge, consumable skills, then combo and buffs
	/// outside country border, which UpdateCommon covers. UpdatePerSecond runs when at least one
	/// second has passed since its last run.
	/// </summary>
	public void Update()
	{
		if (!this.m_inited)
		{
			return;
		}
		this.UpdateCDList();
		this.UpdateInput(false);
		this.UpdateChargeSkill();
		this.UpdateConsumeSkill();
		if (!RealTimePVPSys.Instance.CheckIsCountryBorder())
		{
			this.CheckComboPopup(false);
			this.UpdateBuffState();
		}
		if (GameRoot.m_gameTime - this.m_lastUpdateTime >= 1f)
		{
			this.m_lastUpdateTime = GameRoot.m_gameTime;
			this.UpdatePerSecond();
		}
	}

	/// <summary>
	/// Country-border counterpart of Update: drop tips, damage popups, combo and buffs.
	/// </summary>
	public void UpdateCommon()
	{
		if (!this.m_inited)
		{
			return;
		}
		if (RealTimePVPSys.Instance.CheckIsCountryBorder())
		{
			this.UpdateDropTips();
			this.UpdateDamagePop();
			this.CheckComboPopup(false);
			this.UpdateBuffState();
		}
	}

	public void UpdatePerSecond()
	{
	}

	/// <summary>
	/// Like every wrapper below, forwards to the stored window and does nothing, or returns null,
	/// empty or zero, before InitWindowDetail stores one.
	/// </summary>
	public void SetActive(Transform trans, bool state)
	{
		if (this.m_windowRoot == null)
		{
			return;
		}
		this.m_windowRoot.SetActive(trans, state);
	}

	public Transform GetTrans(string m_need_node_trans_name)
	{
		if (this.m_windowRoot == null)
		{
			return null;
		}
		return this.m_windowRoot.GetTrans(m_need_node_trans_name);
	}

	public Transform GetTrans(Transform m_parent_trans, string m_need_trans_name)
	{
		if (this.m_windowRoot == null)
		{
			return null;
		}
		return this.m_windowRoot.GetTrans(m_parent_trans, m_need_trans_name);
	}

	public void LoadIcon(Transform trans, string iconName)
	{
		if (this.m_windowRoot == null)
		{
			return;
		}
		this.m_windowRoot.LoadIcon(trans, iconName);
	}

	public void SetLabel(Transform trans, string txt)
	{
		if (this.m_windowRoot == null)
		{
			return;
		}
		this.m_windowRoot.SetLabel(trans, txt);
	}

	public void SetLabel(Transform trans, int _int)
	{
		if (this.m_windowRoot == null)
		{
			return;
		}
		this.m_windowRoot.SetLabel(trans, _int);
	}

	public string GetHeadByAvatar(int avatar_id, bool isSquare = false)
	{
		if (this.m_windowRoot == null)
		{
			return string.Empty;
		}
		return this.m_windowRoot.GetHeadByAvatar(avatar_id, isSquare);
	}

	public void SetFillSprite(Transform trans, float fillValue)
	{
		if (this.m_windowRoot == null)
		{
			return;
		}
		this.m_windowRoot.SetFillSprite(trans, fillValue);
	}

	public void SetSlider(Transform trans, float sliderValue, Transform pointTrans = null)
	{
		if (this.m_windowRoot == null)
		{
			return;
		}
		this.m_windowRoot.SetSlider(trans, sliderValue, pointTrans);
	}

	public void ResetTweenAnim(Transform trans)
	{
		if (this.m_windowRoot == null)
		{
			return;
		}
		this.m_windowRoot.ResetTweenAnim(trans);
	}

	public void PlayTweenAnim(Transform trans)
	{
		if (this.m_windowRoot == null)
		{
			return;
		}
		this.m_windowRoot.PlayTweenAnim(trans);
	}

	public void SetColor(Transform trans, Color color)
	{
		if (this.m_windowRoot == null)
		{
			return;
		}
		this.m_windowRoot.SetColor(trans, color);
	}

	public void SetSpriteFromSelfAtlas(Transform trans, string name)
	{
		if (this.m_windowRoot == null)
		{
			return;
		}
		this.m_windowRoot.SetSpriteFromSelfAtlas(trans, name);
	}

	public void SetAllActive(Transform trans, bool active = true)
	{
		if (this.m_windowRoot == null)
		{
			return;
		}
		this.m_windowRoot.SetAllActive(trans, active);
	}

	public void SetSprite(Transform trans, string name)
	{
		if (this.m_windowRoot == null)
		{
			return;
		}
		this.m_windowRoot.SetSprite(trans, name);
	}

	public void SetGray_(Transform trans, bool gray, bool Untouched = false)
	{
		if (this.m_windowRoot == null)
		{
			return;
		}
		this.m_windowRoot.SetGray(trans, gray, Untouched);
	}

	public void SetGray(UIWidget uiwidget, bool gray)
	{
		if (this.m_windowRoot == null)
		{
			return;
		}
		this.m_windowRoot.SetGray(uiwidget, gray);
	}

	public string GetStrColor(int NO)
	{
		if (this.m_windowRoot == null)
		{
			return string.Empty;
		}
		return this.m_windowRoot.GetStrColor(NO);
	}

	public void PlayTweensInChildren(Transform trans, bool playOrNot = true)
	{
		if (trans == null || this.m_windowRoot == null)
		{
			return;
		}
		this.m_windowRoot.PlayTweensInChildren(trans, playOrNot);
	}

	public void PlayUISound(EnumCommonSounds sound)
	{
		if (this.m_windowRoot == null)
		{
			return;
		}
		this.m_windowRoot.PlayUISound(sound);
	}

	public void ShowChild(Transform parent, string contain_name, bool show_or_hide = true)
	{
		if (this.m_windowRoot == null)
		{
			return;
		}
		this.m_windowRoot.ShowChild(parent, contain_name, show_or_hide);
	}

	/// <summary>
	/// Without a window this returns the origin, so anything positioned then lands at zero.
	/// </summary>
	public Vector3 WorldToScreenPos(Vector3 pos)
	{
		if (this.m_windowRoot == null)
		{
			return Vector3.zero;
		}
		return this.m_windowRoot.WorldToScreenPos(pos);
	}

	public void SetClickable(Transform trans, bool state)
	{
		if (this.m_windowRoot == null)
		{
			return;
		}
		this.m_windowRoot.SetClickable(trans, state);
	}

	public void SetUntouched(Transform trans, bool inchild = false)
	{
		if (this.m_windowRoot == null)
		{
			return;
		}
		this.m_windowRoot.SetUntouched(trans, inchild);
	}

	public void Settouched(Transform trans, bool inchild = false)
	{
		if (this.m_windowRoot == null)
		{
			return;
		}
		this.m_windowRoot.Settouched(trans, inchild);
	}

	/// <summary>
	/// Clears the lock when its target dies, matching monsters by object ID and players by rid.
	/// </summary>
	private void HandleDieRemoveLock(Creature cre)
	{
		DradeRaZhuangWindow dradeRaZhuangWindow = this.m_windowRoot as DradeRaZhuangWindow;
		if (dradeRaZhuangWindow == null)
		{
			return;
		}
		if (cre is RTObject)
		{
			if (dradeRaZhuangWindow.m_selectPlayerData == null && dradeRaZhuangWindow.m_selectMonsterCreature != null && (dradeRaZhuangWindow.m_selectMonsterCreature as RTObject).m_rtObjectData.m_ID == (cre as RTObject).m_rtObjectData.m_ID)
			{
				dradeRaZhuangWindow.ClearTarget();
				dradeRaZhuangWindow.SetRefreshTargetState(false, null);
				dradeRaZhuangWindow.SetSelectMonsterState(null);
			}
		}
		else if (dradeRaZhuangWindow.m_selectPlayerData != null && dradeRaZhuangWindow.m_selectPlayerData.m_rid == cre.m_rid)
		{
			dradeRaZhuangWindow.ClearTarget();
			dradeRaZhuangWindow.SetRefreshTargetState(false, null);
			dradeRaZhuangWindow.SetSelectMonsterState(null);
		}
	}

	/// <summary>
	/// True only with a stored window whose m_open flag is set.
	/// </summary>
	private bool IsWindowActive()
	{
		return null != this.m_windowRoot && this.m_windowRoot.m_open;
	}

	private const string AssisterSpriteName = "label_fight_zhusha";

	private const string KillSpriteName = "label_fight_lianzhan";

	private const string DefaultComboSprite = "combo3";

	public static float m_playTime = 0f;

	public static float m_logTime = 0f;

	public Vector3 m_bossHPOriginalPos = Vector3.zero;

	public string PlayerMonsterHeadDataPrefab = "label_player";

	public TortaDorDictionary<Creature, CFightInfoSys.CEnemyMonsterData> m_PlayerMonsterHeadData = new TortaDorDictionary<Creature, CFightInfoSys.CEnemyMonsterData>(null, null);

	private WindowRoot m_windowRoot;

	public Dictionary<int, CFuBenCondition> fubenConditon = new Dictionary<int, CFuBenCondition>();

	public double m_singelHPValue = 1.0;

	public bool m_isShowHp;

	public bool m_hasInitBossRoot;

	public Transform chat_root;

	public Transform chat_item;

	public bool m_isInAutoAttack;

	public bool m_isPressingX;

	public int m_currentState;

	public bool m_isInBossFight;

	public bool isFrom = true;

	public bool m_isCanCallCard;

	public MonsterData m_bossData;

	public bool m_isCallBoos;

	public Creature m_bossCreature;

	public float m_targetHP;

	public float m_currentHP;

	public UISprite m_TopBossHp;

	public UISprite m_bottomBossHp;

	public UISprite m_coverBossHp;

	public TweenRotation[] mainWeaponRotations;

	public TweenRotation[] offHandWeaponRotations;

	public TweenRotation mainWeaponRotation;

	public TweenRotation offhandWeaponRotation;

	public Transform mainWeapon;

	public Transform offhandWeapon;

	public Transform autoOffHand;

	public Transform autoMainHand;

	public bool m_IsMainWeapon = true;

	public Transform peerless;

	public TweenPosition autoMainHandPos1;

	public TweenPosition autoMainHandPos2;

	public TweenPosition[] autoMainHandPos;

	public TweenPosition[] autoOffHandPos;

	public TweenPosition[] peerlessPos;

	public TweenPosition peerlessPos1;

	public TweenPosition autoOffHandPos1;

	public TweenPosition autoOffHandPos2;

	public float m_baseSpeed = 1f;

	public float m_speedCoef1 = 0.2f;

	public float m_speedCoef2 = 0.2f;

	public float m_currentSpeed = 1f;

	public float m_calledCardDispearTime;

	public TortaDorDictionary<Creature, CreatureHP> m_monsterHPList = new TortaDorDictionary<Creature, CreatureHP>(null, null);

	public string m_monsterHPPrefabName = "monsterHP";

	public Transform m_teamRootTrans;

	public Transform m_teamOwnRootTrans;

	public Transform m_teamFriendRootTrans;

	public Transform m_passLuoShiFXTrans;

	public Transform m_teamFubenWaitTimeTrans;

	public int m_teamFubenWaitSec;

	public int m_lastFriendKillNum;

	public bool m_isShowNoticeTips;

	public bool labelActionFlag;

	public bool m_isLevelLimitOpen;

	public long m_endTime;

	private EvalueFloat _m_limitTime = new EvalueFloat(0f);

	public bool m_pasueLevelLimitTime;

	public int m_timeType;

	public int m_countDownTime = 3;

	/// <summary>
	/// Popup-to-creature map; m_DamagePopupList_key lists the same popups in insertion order for
	/// indexed walks.
	/// </summary>
	public TortaDorDictionary<DamagePopup, Creature> m_DamagePopupList = new TortaDorDictionary<DamagePopup, Creature>(null, null);

	public List<DamagePopup> m_DamagePopupList_key = new List<DamagePopup>();

	public string m_damagePopupPrefabName;

	/// <summary>
	/// Pools of parked popup objects, one stack per damage type.
	/// </summary>
	public Dictionary<int, Stack<GameObject>> m_MovedPopList = new Dictionary<int, Stack<GameObject>>();

	public string momianStr = TextData.GetText(2000242);

	public string wumianStr = TextData.GetText(2000243);

	public string backAttackStr = TextData.GetText(2000244);

	public string doubleDmgStr = TextData.GetText(2000245);

	public string mianyiStr = TextData.GetText(2000246);

	public string parryStr = TextData.GetText(2000247);

	public List<DropTipInfo> m_dropTipList = new List<DropTipInfo>();

	public List<PickupPopup> m_pickupPopupList = new List<PickupPopup>();

	public float m_startPlayTime;

	public float m_gapTime;

	public bool m_isComboLeave;

	public int m_comboSum;

	public float m_comboLastTime;

	private bool m_isAssister;

	public bool m_isMain;

	public int m_changCount;

	public bool m_isInChangeState;

	public bool m_isSkill1Button;

	public List<GameObject> dropList;

	/// <summary>
	/// Buffs with live icons, paired with m_buffIconDic from buff id to slot Transform.
	/// </summary>
	public List<CBuff> m_buffList = new List<CBuff>();

	public Dictionary<int, Transform> m_buffIconDic = new Dictionary<int, Transform>();

	public GameObject[] buffRootGb = new GameObject[5];

	/// <summary>
	/// Gray-state cache for SetGray; m_grayedNodeKeys holds the same names in insertion order.
	/// </summary>
	private Dictionary<string, bool> m_grayedNode = new Dictionary<string, bool>();

	private List<string> m_grayedNodeKeys = new List<string>();

	/// <summary>
	/// Indexed by skill slot; slot 0 is empty and slot 5 is the defense skill.
	/// </summary>
	private static string[] covers = new string[]
	{
		string.Empty,
		"skill1Cover",
		"skill2Cover",
		"skill3Cover",
		"skill4Cover",
		"defenseCover",
		"skill6Cover",
		"skill7Cover",
		"skill8Cover",
		"skill9Cover",
		"changeWeaponCover"
	};

	private static string[] btns = new string[]
	{
		string.Empty,
		"skill1Btn",
		"skill2Btn",
		"skill3Btn",
		"skill4Btn",
		"defenseBtn",
		"skill6Btn",
		"skill7Btn",
		"skill8Btn",
		"skill9Btn",
		"changeWeaponBtn"
	};

	private List<Transform> m_cdBtnTrans = new List<Transform>();

	private List<string> m_cdBtnTransName = new List<string>();

	private List<Transform> m_cdCoversTrans = new List<Transform>();

	private Dictionary<Transform, List<Transform>> m_cdCoversTransChilds = new Dictionary<Transform, List<Transform>>();

	private Dictionary<Transform, CharacterController> m_cdCoversTransControl = new Dictionary<Transform, CharacterController>();

	private List<string> m_cdCoversTransName = new List<string>();

	/// <summary>
	/// Buttons currently grayed by UpdateCDList, so each gray change is applied once.
	/// </summary>
	private List<Transform> m_cdGrayActiveList = new List<Transform>();

	public bool m_isFirstChange = true;

	/// <summary>
	/// Static, so one mount-swap wait is shared by every instance.
	/// </summary>
	private static bool isOnMountWait = false;

	public float deltaCallTime = 0.1f;

	public string[] m_bossHPSpriteNameArray = new string[]
	{
		"progressbar_fight_boss_1",
		"progressbar_fight_boss_2",
		"progressbar_fight_boss_4",
		"progressbar_fight_boss_5",
		"progressbar_fight_boss_6",
		"progressbar_fight_boss_7"
	};

	public int percentageMarker = 10;

	private bool isRage;

	public int totalDrop = 6;

	private List<AreaAssister> m_assisterList = new List<AreaAssister>();

	/// <summary>
	/// Read once when the instance is built.
	/// </summary>
	private float ConstantsData_501542 = ConstantsData.GetValue(501542);

	private float ConstantsData_CountryComboDuration = ConstantsData.GetValue(EnumConstants.CountryComboDuration);

	public float m_lastCallInputTime;

	private Dictionary<string, int> m_strToIntDic = new Dictionary<string, int>();

	private Dictionary<int, string> m_intToStrDic = new Dictionary<int, string>();

	private List<DamagePopup> m_needRemoveDamagePPList = new List<DamagePopup>();

	/// <summary>
	/// Buff ids cleared while the window was closed, applied later by RefreshBuffIcon.
	/// </summary>
	private List<int> m_needRemoveBuffList = new List<int>();

	private int ConstantsData_EC_CardOpenTeamCount1Lv = (int)ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount1Lv);

	public List<ConsumeSkillData> m_consumeSkillList = new List<ConsumeSkillData>();

	private bool m_isInitDefenseCSkill;

	private float ConstantsData_EC_MaxRageValue = ConstantsData.GetValue(EnumConstants.EC_MaxRageValue);

	private bool m_inited;

	private Transform _m_level_node;

	private Transform _m_kill_node;

	private float m_showPercent;

	private GameObject m_dropTipGb;

	private Transform _m_smallBuff;

	private Transform _m_skill4Lock;

	private Transform _m_skill9Lock;

	private Transform _m_skill4Root;

	private Transform _m_skill9Root;

	private Transform _m_skill4Btn;

	private Transform _m_skill9Btn;

	private Transform _m_changeWeaponCover;

	private Transform _m_changeWeaponBtn;

	private Transform _m_bt_right;

	private Transform _m_drop_tip_root;

	private int curindex;

	public Transform stars_result;

	public Transform stars_unselected;

	public Transform stars_selected;

	private bool m_cutsceneChangeWeapon;

	private float m_chargeSkillDurationTime;

	private float m_chargeSkillStartTime;

	private bool m_isChargeSkillStart;

	private bool m_isChargeSkillReady;

	private float m_hasChargeSkillRunTime;

	private float m_chargeSkillPercent;

	private Creature m_chargeSkillCreature;

	private Transform _m_chargeSkillRoot;

	public GameObject renshenguoshuShouji;

	public GameObject renshenguoshuShoujiFast;

	public GameObject renshenguoshuDeath;

	private float m_lastUpdateTime;
}
