/*
 * Attaches cosmetic effects to a character owned by an AnimatorControllerMgr: the wing (banner)
 * model under the BannerPos child, the buff particle effects of the equipped wing, and the buff
 * effects of clothes and their hole/gem upgrade level. Init stores the manager and must run first,
 * since the other methods read it; it then sets up clothes effects, the wing and the drag effect,
 * in that order. Wing and clothes methods look up buff ids in resource tables and pass each one to
 * UpdateBuffEffect, which picks an attach point per particle and calls AddFx to instantiate or
 * reuse the effect. Wing and clothes effect transforms are collected in two lists through
 * callbacks, so the next refresh can destroy them before adding new ones.
 */
using UnityEngine;
using System.Collections.Generic;
using zenrelin;

public class CommonAnimatorController{
#region private field
	/// <summary>
	/// Owning manager, set in Init and read by the other methods for its transform, flags and
	/// wing/clothes data.
	/// </summary>
	private AnimatorControllerMgr m_parentMgr;
    /// <summary>
    /// Wing buff effects created by ShowWingFX; destroyed and cleared by HideWing and at the start
    /// of each ShowWingFX call, so old effects do not pile up.
    /// </summary>
    private List<Transform> m_wingFxTransList = new List<Transform>();
    /// <summary>
    /// Clothes buff effects, filled through the callback in ShowClothesFX and destroyed at the
    /// start of the next ShowClothesFX call.
    /// </summary>
    private List<Transform> m_clothesFxTransList = new List<Transform>();
#endregion

#region public func
    public void Init(AnimatorControllerMgr parentMgr)
    {
		m_parentMgr = parentMgr;
    	InitClothes();
       	InitWing();
		InitFuWenDragFx();
    }
	
	/// <summary>
	/// Refreshes effects for the local player from CClothesSys. Type 1 re-applies or hides the wing
	/// at the sex-based scale; any other value only re-adds the local drag buff effect. Unlike
	/// InitWing, it checks neither the cut scene state nor the wing unlock level.
	/// </summary>
	public void InitEvtHandler(int type)
	{
		float scale = CClothesSys.Instance.GetOwnWingScaleForSex();
		if(1 == type){
			if(!CClothesSys.Instance.m_wingHide)
			{
				InitBanner(CClothesSys.Instance.GetOwnUsingWingModelName(), scale);
				ShowWingFX(m_parentMgr.transform,CClothesSys.Instance.m_curShowWingLevel, CClothesSys.Instance.m_curShowWingOrder,scale);
			}else{
				HideWing();
			}
		}else{
			CFuWenSys.Instance.CheckAndAddSelfFuWenDragBuffFx(m_parentMgr.transform);
		}
	}
	
	/// <summary>
	/// Skipped during a cut scene. The local player goes through CFuWenSys's own check; other
	/// characters get the effect named by the manager's m_fuwenDragFxName.
	/// </summary>
	private void InitFuWenDragFx()
	{
		if (CutSceneSys.Instance.CheckIsInCutScene())
		{
			return;
		}
		if(m_parentMgr.m_isSelf)
		{
			CFuWenSys.Instance.CheckAndAddSelfFuWenDragBuffFx(m_parentMgr.transform);
		}
		else
		{
			CFuWenSys.AddFuWenDragFX(m_parentMgr.transform, m_parentMgr.m_fuwenDragFxName);
		}
	}
	
    /// <summary>
    /// Picks the wing data source. Another character with both wing level and advance set (not -1)
    /// uses the manager's own fields; the local player uses CClothesSys and the account level. A
    /// character that matches neither case keeps its current wing untouched.
    /// </summary>
    public void InitWing()
	{
		if (CutSceneSys.Instance.CheckIsInCutScene())
		{
			return;
		}
		if (m_parentMgr.m_wingAdv != -1 && m_parentMgr.m_wingLev != -1 && !m_parentMgr.m_isSelf)
		{
			float wingScale = CClothesSys.Instance.GetWingScaleForSex(m_parentMgr.m_wingLev, m_parentMgr.m_wingAdv, m_parentMgr.m_prefession);
			// World boss NPCs show the wing at any level; other characters need the level that
			// unlocks the Wing function.
			if(!m_parentMgr.m_wingHide && (m_parentMgr.m_isWorldBossNPC || m_parentMgr.m_level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Wing)))
			{
				InitBanner(CClothesSys.Instance.GetWingModel(m_parentMgr.m_wingLev,m_parentMgr.m_wingAdv), wingScale);
				ShowWingFX(m_parentMgr.transform,m_parentMgr.m_wingLev, m_parentMgr.m_wingAdv,wingScale);
			}else{
				HideWing();
			}
		}
		else if (m_parentMgr.m_isSelf)
		{
			float wingScale = CClothesSys.Instance.GetOwnWingScaleForSex();
			if(!CClothesSys.Instance.m_wingHide && CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Wing))
			{
				InitBanner(CClothesSys.Instance.GetOwnUsingWingModelName(), wingScale);
				ShowWingFX(m_parentMgr.transform,CClothesSys.Instance.m_curShowWingLevel, CClothesSys.Instance.m_curShowWingOrder);
			}else{
				HideWing();
			}
		}
	}
	
	/// <summary>
	/// Removes every banner model under BannerPos and every tracked wing effect, then clears the
	/// list.
	/// </summary>
	private void HideWing()
	{
		Transform bannerPosTrans = TortaDorUITools.GetTrans(m_parentMgr.transform,"BannerPos");
    	if ( bannerPosTrans != null )
    	{	
            for(int i = 0; i < bannerPosTrans.childCount; ++i)
    			ResourceAdaptImp.Instance.Destroy(RessType.RT_Banner, bannerPosTrans.GetChild(i).gameObject, m_parentMgr);
    	}
        for (int i = 0; i < m_wingFxTransList.Count; i++)
        {
            ResourceAdaptImp.Instance.Destroy(RessType.RT_SkillItem, m_wingFxTransList[i].gameObject, m_parentMgr);
        }
        m_wingFxTransList.Clear();
	}
	
	/// <summary>
	/// Makes the named banner the only child of BannerPos: other children are destroyed, an
	/// existing child with the same name is reused, and otherwise the asset is instantiated. Does
	/// nothing for a null or empty name, or when BannerPos is missing.
	/// </summary>
	private void InitBanner(string bannerName, float scale = 1.0f)
	{
		if(string.IsNullOrEmpty(bannerName)==true)
			return;

		GameObject bannerObj = null;
		Transform bannerPosTrans = TortaDorUITools.GetTrans(m_parentMgr.transform,"BannerPos");
    	if ( bannerPosTrans != null )
    	{	
            for(int i = 0; i < bannerPosTrans.childCount; ++i)
            {
                if (!bannerPosTrans.GetChild(i).name.Equals(bannerName))
                {
                    ResourceAdaptImp.Instance.Destroy(RessType.RT_Banner, bannerPosTrans.GetChild(i).gameObject, m_parentMgr);
                }
            }
            Transform trans = TortaDorUITools.GetTrans(bannerPosTrans, bannerName);
            if (trans != null)
            {
                bannerObj = trans.gameObject;
            }
            else
            {
                // A new banner is placed at BannerPos's origin with uniform scale (scale 0.8 gives
                // localScale 0.8, 0.8, 0.8) and gets a WingAnimMgr stored on the manager; a reused
                // banner keeps its earlier setup and scale.
                bannerObj = ResourceMgr.GetInstantiateAsset(RessType.RT_Banner, bannerName, RessStorgeType.RST_Never, false, m_parentMgr) as GameObject;
                if (bannerObj != null)
                {
                    bannerObj.layer = LayerMask.NameToLayer("Player");
                    bannerObj.transform.parent =bannerPosTrans;
                    bannerObj.transform.localPosition = Vector3.zero;
                    bannerObj.transform.localEulerAngles = Vector3.zero;
                    bannerObj.transform.localScale = Vector3.one * scale;
                    m_parentMgr.wingAnimMgr = TortaDorTools.GetOrAddComponent<WingAnimMgr>(bannerObj);
                    if (m_parentMgr.m_so != null)
                    {
                        m_parentMgr.wingAnimMgr.Init(m_parentMgr.m_so);
                        // When the scene object's RID differs from the local account's RID, player
                        // particles on the character are hidden.
                        if (m_parentMgr.m_so.RID != CAccMgr.Instance.RID)
                        {
                            TortaDorTools.HidePlayerPartilce(m_parentMgr.gameObject);
                        }
                    }
                    if (m_parentMgr.m_creature != null)
                    {
                        m_parentMgr.wingAnimMgr.Init(m_parentMgr.m_creature);
                    }
                    m_parentMgr.wingAnimMgr.SetWingMoveAnim(m_parentMgr.RoleSex, m_parentMgr.mainWeaponType);
                }
            }
            // Reused and new banners alike are activated and announced through
            // UI_Msg_InitWingWell.
            if (bannerObj != null)
            {
                NGUITools.SetActive(bannerObj, true);
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_InitWingWell, bannerObj);

            }
    	}
    }

    /// <summary>
    /// Clears the previous wing effects first. Then, if a wing entry exists for this level and
    /// quality and the character has an Animator, each buff id found in the buff table is added
    /// under the Animator's transform as source 1.
    /// </summary>
    public void ShowWingFX(Transform peopleTrans, int level, int quality, float scale = 1.0f)
    {
        Animator objamimator = peopleTrans.GetComponentInChildren<Animator>();
        ResWingItem wingS = CClothesSys.Instance.GetWingItemInfo(level, quality);
        for (int i = 0; i < m_wingFxTransList.Count; i++)
        {
            ResourceAdaptImp.Instance.Destroy(RessType.RT_SkillItem, m_wingFxTransList[i].gameObject, m_parentMgr);
        }
        m_wingFxTransList.Clear();
        if (wingS != null && objamimator != null)
        {
            for (int i = 0; i < wingS.buffid.Count; i++)
            {
                if (ResourceSys.Instance.GetEntry<ResBuffList>(wingS.buffid[i]) != null)
                {
                    UpdateBuffEffect(wingS.buffid[i], objamimator.transform,1,1.0f,
                        (trans) => 
                        {
                            if(trans != null)
                            m_wingFxTransList.Add(trans);
                        }
                        );
                }
                
            }
        }
        
    }

    private void InitClothes()
    {
        // Skipped entirely when the game type is cut scene.
        if (GameState.GetGameType() == GameType.TYPE_CutScene)
			return;
        float scale = CClothesSys.Instance.GetOwnWingScaleForSex();
        // A hole level other than -1 means the manager carries another character's clothes data;
        // -1 falls back to the local player's gem level and current clothes id.
        if (m_parentMgr.m_clothesHoleLevel != -1)
        {
            ShowClothesFX(m_parentMgr.transform, m_parentMgr.m_clothesHoleLevel, m_parentMgr.m_elseClothesId,scale);
        }
        else
        {
            ShowClothesFX(m_parentMgr.transform, CClothesSys.Instance.m_clothesGemLevel, CClothesSys.Instance.getCurClothesId(),1.0f);
        }
    }

    private void ShowClothesFX(Transform peopleTrans, int clothesHolelevel, int avatarId, float scale = 1.0f)
    {
        // Old clothes effects are destroyed before the Animator lookup, so they go even when no
        // new ones can be attached.
        for (int i = 0; i < m_clothesFxTransList.Count; i++)
        {
            ResourceAdaptImp.Instance.Destroy(RessType.RT_SkillItem, m_clothesFxTransList[i].gameObject, m_parentMgr);
        }
        m_clothesFxTransList.Clear();

        Animator objamimator = peopleTrans.GetComponentInChildren<Animator>();
        // The hole level is the key into the avatar upgrade table.
        ResAvatarUpgradeItem avatarUItem = ResourceSys.Instance.GetEntry<ResAvatarUpgradeList>(clothesHolelevel);
        if (avatarUItem != null && objamimator != null)
        {
            if(ResourceSys.Instance.GetEntry<ResBuffList>(avatarUItem.addbuff)== null)
            {
                return;
            }
            UpdateBuffEffect(avatarUItem.addbuff, objamimator.transform);
        }
        ResAvatar aS = ResourceSys.Instance.GetEntry<ResAvatarList>(avatarId);
        if (aS != null && objamimator != null)
        {
            for (int i = 0; i < aS.buffid.Count; i++)
            {
                if (ResourceSys.Instance.GetEntry<ResBuffList>(aS.buffid[i]) != null)
                {
                    UpdateBuffEffect(aS.buffid[i], objamimator.transform,0,1.0f,
                         (trans) =>
                         {
                             if (trans != null)
                                 m_clothesFxTransList.Add(trans);
                         }
                        );
                }
            }
        }

    }

	/// <summary>
	/// buffSource 赋值差异buff 的效果
	/// 0 为穿衣服特效
	/// 1 为翅膀buff特效
	/// </summary>
    void UpdateBuffEffect(int buffID, Transform rootTrans, int buffSource = 0, float scale = 1.0f,System.Action<Transform> cb = null)
    {
        // A CBuff is built to read its particle list and duration. Each particle with a non-empty
        // name and a found attach transform goes to AddFx at scale 1, along with the caller's
        // callback.
        CBuff buff = new CBuff(buffID);
        List<BuffParticle> particles = buff.m_buffParticleList;
        for (int i = 0; i < particles.Count; ++i)
        {
            BuffParticle particle = particles[i];
            Transform trans = null;
            string name = particle.m_name;
            float yOffset = 0.0f;
            Vector3 pos = new Vector3(0.0f, 0.0f, 0.0f);
            // m_pos picks the attach point. 1 is above the body at collider height plus 0.2
            // (height 1.8 gives y 2.0); 2 is the Bip001 bone at zero offset; 3 is the root raised
            // by 0.1; 4 is the bone named in m_boneName; 5 and 6 are the root at zero offset. Any
            // other value leaves trans null and skips the particle.
            switch (particle.m_pos)
            {
                case 1://on body
                    trans = rootTrans;
                    // Height comes from a CharacterController when one is present, else from the
                    // BoxCollider's y size.
                    if (rootTrans.GetComponent<CharacterController>() != null)
                    {
                        yOffset = rootTrans.GetComponent<CharacterController>().height +0.2f ;
                    }
                    else
                    {
                        yOffset = rootTrans.GetComponent<BoxCollider>().size.y +0.2f;
                    }
                    pos.y = yOffset;
                    break;
                case 2://on foot
                    trans = TortaDorUITools.GetTrans(rootTrans, "Bip001");
					pos = Vector3.zero;
                    break;
                case 3://on lonely foot  					
                    trans = rootTrans;
					yOffset = 0.1f;
					pos.y = yOffset;
                    break;
			case 4://abandon
				trans = TortaDorUITools.GetTrans(rootTrans, particle.m_boneName);
				break;
			case 5:
				trans = rootTrans;
				break;
            case 6:
                trans = rootTrans;
                break;
            }
            if (name != "" && trans != null)
            {
                AddFx(name, buff.m_duration, trans, pos, particle.m_pos, buffID, buffSource, 1.0f,cb);
            }
        }
    }

    /// <summary>
    /// Reuses a child of parent that has the same name, if one exists. Only newly instantiated
    /// effects are positioned, scaled and have their particle settings changed. Returns without
    /// calling the callback when the asset cannot be loaded.
    /// </summary>
    void AddFx(string name, float time, Transform parent, Vector3 pos, int type, int buffID, int buffSource,float scale = 1.0f,System.Action<Transform> cb = null)
    {
        GameObject fx = null;
        if (TortaDorUITools.GetTrans(parent, name) != null)
        {
            fx = TortaDorUITools.GetTrans(parent, name).gameObject;
        }
        else
        {
            fx = ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, name, RessStorgeType.RST_Never, false, m_parentMgr) as GameObject;
            if (fx == null)
            {
                CDebug.LogError("Not Find buffFX" + name);
                return;
            }
            // A RoundAreaRandomFx node inside the prefab gets that component added if needed, and
            // it is initialised.
            Transform roundAreaRandomFxTrans =  TortaDorUITools.GetTrans(fx.transform, "RoundAreaRandomFx");
            if (roundAreaRandomFxTrans != null)
            {
                RoundAreaRandomFx roundAreaRandomFx = TortaDorTools.GetOrAddComponent<RoundAreaRandomFx>(roundAreaRandomFxTrans.gameObject);
				roundAreaRandomFx.Init();
            }
            Transform finalTr = fx.transform;
			finalTr.parent = parent;
            finalTr.localPosition = pos;
            finalTr.localEulerAngles = Vector3.zero;
            finalTr.localScale = Vector3.one;
			ParticleSystem[]  particleArr= fx.GetComponentsInChildren<ParticleSystem>();
			// Particle values change only for scale below 1, and then by half of it: scale 0.6
			// gives a factor of 0.3, while 1 or more leaves them as they are.
			float particleScale = 1f;
			if (scale < 1f){
					particleScale = scale*0.5f;
			}
			for(int j = 0;particleArr!= null && j< particleArr.Length;j++){
				particleArr[j].startSpeed *= particleScale;
				particleArr[j].startSize *= particleScale;
				particleArr[j].gravityModifier *= particleScale;
			}
            // Attach point type 6 is positioned relative to parent and then detached, so it keeps
            // that world placement but no longer follows the parent.
            if (type == 6)
            {
                finalTr.parent = null;
            }
        }

        // The callback and the layer/active step run for both reused and new effects. The layer is
        // copied from parent, which for a detached type 6 effect is still the original attach
        // point.
        if (cb != null)
            cb(fx.transform);
        NGUITools.SetLayer(fx, parent.gameObject.layer);
        NGUITools.SetActive(fx, true);
    }
#endregion
}
