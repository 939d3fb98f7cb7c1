/*
 * Statue creature component for real-time PVP. KingStatueSys attaches it to a spawned statue
 * prefab and then calls Init, SetWeapon and CheckNeedShowWeapon in that order. Init copies the
 * player data, picks the idle or fallen state from current HP, and hides the shadow node when the
 * statue's manager entry and avatar row exist. Each DealAttInfoList call takes one queued hit and
 * turns it into a fixed damage value, which counts only for hits from the local player or that
 * player's pet. HandleDeath and SetStatueFail put the statue in its fallen state, where the weapon
 * nodes are hidden.
 */
using tortador;
using zenrelin;
using UnityEngine;
/// <summary>
/// 国王雕像类
/// </summary>
public class CKingStatueCreature : CRTPVPPlayer
{
	private int ConstantsData_501519 = (int) ConstantsData.GetValue (501519);

	/// <summary>
	/// Set by SetWeapon right after Init, from the statue data's main weapon.
	/// </summary>
	public EquipData m_weapon;

	private void Start()
    {
        base.Start();
    }

	/// <summary>
	/// Init assigns m_creatureData, so it must run before anything reads it; CreateKingStatue calls
	/// it right after adding the component. A statue created with m_currentHP of 0 goes straight to
	/// SetStatueFail, which disables the character controller and hides the weapon nodes, instead
	/// of entering the idle state.
	/// </summary>
	public void Init(RTPVPPlayerData rtpd)
	{
		this.m_rid = rtpd.m_ID;
		this.m_creatureData = rtpd;

		if (this.m_creatureData.m_currentHP <= 0)
		{
			SetStatueFail();
		}
		else
		{
			this.CreatureState = CreatureGameState.CGS_Idle;
			if (null != this.m_characterController)
			{
				this.m_characterController.enabled = true;
			}
		}

		this.m_creatureData.m_shape = 6;

		if (null != this.m_animMgr)
		{
			this.m_animMgr.Playguowangstand();
		}

		if (null == this.m_currentTrans)
		{
			this.m_currentTrans = transform;
		}

		this.TurnOffHighLight ();

		ClearAttackedInfo ();

		m_speed = 6.525f;

        // This call returns null when the statue is not yet registered in the king statue manager.
        CRTPVPPlayerData pData = KingStatueSys.Instance.m_kingStatueMgr.GetPlayerByRid(this.m_rid);

        if (pData != null)
        {
            m_fight = pData.Fight;
        }

        // When the player data or the avatar entry is missing, Init returns early and the shadow
        // node is left as it is.
        if (pData == null || (ResourceSys.Instance.GetEntry<zenrelin.ResAvatarList>(pData.Avatar) as zenrelin.ResAvatar) == null)
        {
            return;
        }

        Transform shadowTrans = TortaDorUITools.GetTrans(this.m_currentTrans, "shadow");
        if (null != shadowTrans)
        {
            TortaDorUITools.SetActive(shadowTrans, false);
        }
    }

    public void SetWeapon(EquipData ed)
    {
        m_weapon = ed;
    }

    private void OnDestroy()
    {
        base.OnDestroy();
    }
	
	private void Update()
	{
		base.Update();
	}

	private void LateUpdate()
	{
	}
	
	protected override void DealAttInfoList()
	{
		if (this.m_attackedInfoList.Count > 0)
		{
			float fFixValue = 1f;

			this.m_currAttackedInfo = this.m_attackedInfoList.Dequeue();

			// Pet hits count only when the pet belongs to the local account, and they are scaled
			// by the pet system's statue factor. Hits from another account's pet are dropped once
			// dequeued.
			if (m_currAttackedInfo.m_AttackerCreature is PetCreature)
			{
				if ((m_currAttackedInfo.m_AttackerCreature as PetCreature).m_petData.m_masterRoleID == CAccMgr.Instance.RID)
				{
					fFixValue = PetSys.Instance.m_kingStatueFixValue;
				}
				else
				{
					return;
				}
			}
			else
			{
				// A non-pet attacker must be the local account itself; other players' hits are
				// discarded with no damage, sound or highlight.
				if (m_currAttackedInfo.m_AttackerCreature.m_rid != CAccMgr.Instance.RID)
				{
					return;
				}
			}



			// -1 means no damage has been computed. It stays -1 off the country border, and the
			// check below then ends processing of this hit.
			int iDamageTotal = -1;

			if (RealTimePVPSys.Instance.CheckIsCountryBorder())
			{
				// The correction row is keyed by attacker level minus statue level, so the key is
				// negative when the attacker has the lower level.
				ResLevelCorrect objLevelCorrect = ResourceSys.Instance.GetEntry<ResLevelCorrectList>(m_currAttackedInfo.m_AttackerCreature.m_creatureData.m_level - m_creatureData.m_level) as ResLevelCorrect;

				// A flat 1000 is scaled by the pet factor and by the correction read in
				// thousandths. For example, fFixValue 1 with CarDamageAdd 200 gives 1000 * 1 * 1.2
				// = 1200, and a pet factor of 0.5 turns the same hit into 600. With no correction
				// row the multiplier is 1.
				iDamageTotal = (int)(1000f * fFixValue * (objLevelCorrect == null ? 1f : 1f + objLevelCorrect.CarDamageAdd * 0.001f));

				DamagePopup objDamagePopup = ObjectPool.PopObject<DamagePopup>();

				objDamagePopup.Init(iDamageTotal, false, true, false, false,
				                                  0, false, false, false, m_currAttackedInfo.m_AttackerCreature, false, false);

				objDamagePopup.m_isBackAttack = false;

				GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, this, objDamagePopup);
			}
			
			if (iDamageTotal == -1)
			{
				return ;
			}

			// The same ownership test as above. Only own or own-pet hits reach this point, so the
			// total is recorded against this statue's rid.
			if (m_currAttackedInfo.m_AttackerCreature.m_rid == CAccMgr.Instance.RID ||
			    (((m_currAttackedInfo.m_AttackerCreature as PetCreature) != null) && (m_currAttackedInfo.m_AttackerCreature as PetCreature).m_petData.m_masterRoleID == CAccMgr.Instance.RID))
			{
				CBattleFieldData.Instance.AddKingStatueDamaged (m_rid, iDamageTotal);
			}
			
			TriggerDamageBuff(m_currAttackedInfo);
			SendHitBuffEvt(m_currAttackedInfo);
			
			TriggerPauseFrame(m_currAttackedInfo);
			
			//音效-受击
			string strRndSound;
			
			strRndSound = GetRandomDamageSound(m_currAttackedInfo.m_attInfo);
			
			SoundManager.instance.PlayGameStateSound(strRndSound, -1, false, this.m_currentTrans);
			
			OpenHighLight();
			
			UpdateHard();
			
			UpdateHurt();
			
			UpdateHurtPABodyValue(m_currAttackedInfo.m_attInfo.m_PABodyDamage * (1f + m_currAttackedInfo.m_AttackerCreature.m_creatureData.m_paBodyDamage));
		}
	}

    /// <summary>
    /// Handles the death.
    /// </summary>
	public override void HandleDeath ()
	{
        // The text is shown only when the statue's country differs from the local account's
        // country. With no manager entry it is skipped, and the fallen state is set either way.
        CRTPVPPlayerData pData = KingStatueSys.Instance.m_kingStatueMgr.GetPlayerByRid(this.m_rid);
        if (pData != null && CAccMgr.Instance.CountryType != pData.m_countryId)
        {
            TaskCollectionWindow.ShowTaskCollectionText(TextData.GetText(2000311));
        }

        SetStatueFail();
    }

    /// <summary>
    /// 设置雕像被打败
    /// </summary>
    private void SetStatueFail()
    {
        this.CreatureState = CreatureGameState.CGS_Statue_Fail;

        if (null != this.m_characterController)
        {
            this.m_characterController.enabled = false;
        }

        CheckNeedShowWeapon();
    }

    /// <summary>
    /// 检查是否显示武器
    /// </summary>
    public void CheckNeedShowWeapon()
    {
        // This method only hides the weapon nodes; at HP above zero it changes nothing.
        if (this.m_creatureData.m_currentHP <= 0)
        {
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform, "weaponNodeRight"), false);
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform, "weaponNodeLeft"), false);
        }
    }
}
