/*
 * Specializes the behaviour-slot scene object for a player character, reading its name, title,
 * guild, VIP, country and level from the ScenePlayerData bound in Init, so Init must run before
 * any getter. Init also caches the transform and animator, fixes both move speeds, follows the
 * show/hide-other-players event and queues a model load for players other than the local account.
 * Movement, leaving, fishing and main-city preparation enter the base class's behaviour queue,
 * while weapon swaps and the peach party are sent as events to the weapon controller. Behaviours
 * advance only in LateUpdateObject, which then snaps the player onto the ground unless mounted.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using zenrelin;

public class ScenePlayer : SceneObject
{
	/// <summary>
	/// 角色数据
	/// </summary>
	internal ScenePlayerData m_data;
    /// <summary>
	/// 是否显示(包括自己)
	/// </summary>
	private bool m_isShow = true;
    public bool IsShow { get { return m_isShow; } }

	/// <summary>
	/// 处于战争之王 地宫地图时需要生成npc玩家
	/// </summary>
	private bool m_isHuaGuoShanNpcPlayer = false;
	/// <summary>
	/// 处于战争之王 地宫地图时需要生成npc玩家
	/// </summary>
	public bool IsHuaGuoShanNpcPlayer {
		get
		{
			return m_isHuaGuoShanNpcPlayer;
		}
		set
		{
			m_isHuaGuoShanNpcPlayer = value;
		}
	}
	/// <summary>
	/// Checked in Init, so it only prevents the model load when set before Init runs.
	/// </summary>
	private Animator m_curAnimator;
	protected Transform m_cachedTransform;

	private bool m_isFish;

	private int m_fishState = 0;
	public int FishState { get{ return m_fishState;} set{ m_fishState = value;}}

	/// <summary>
	/// Looks up the child named "shadow" on first use and caches it.
	/// </summary>
	protected GameObject blobShadowGO { 
		get 
		{
			if (m_blobShadow == null)
			{
				m_blobShadow = TortaDorUITools.GetTrans(this.transform, "shadow").gameObject;
			}
			return m_blobShadow;
		}
		set
		{
			m_blobShadow = value;
		}
	}
	protected GameObject m_blobShadow;
	
	public int MainCityPrepareType { get; protected set;}

	private AnimatorControllerMgr m_cachedWCC;

	/// <summary>
	/// Stays null until Init sets m_cachedTransform; a null lookup result is not cached, so the
	/// component search repeats on each access until one is found.
	/// </summary>
	public AnimatorControllerMgr WeaponChangeCtrl
	{
		get
		{
			if (m_cachedWCC == null && m_cachedTransform != null)
			{
				m_cachedWCC = m_cachedTransform.GetComponent<AnimatorControllerMgr>();
			}
			return m_cachedWCC;
		}
	}
	/// <summary>
	/// Inits the scene player.
	/// </summary>
	/// <param name="data">Data.</param>
	public virtual void Init(ScenePlayerData data, SceneObjectID objId)
    {
		// Runs the base Init first so the behaviour slots, radius and ID exist before player data
		// is bound.
		base.Init(objId);
		m_cachedTransform = transform;
		m_curAnimator = GetComponent<Animator> ();
		m_type = SceneObjectType.Player;
		m_data = data;
        m_data.m_moveSpeed = 6.525f;
        m_data.m_ConstantSpeed = 6.525f;
		m_positions = new List<Vector3>();
		// The handler keeps m_isShow in step with the event so that later calls to
		// ShowOrHidenPlayer restore the same visibility.
		EventSys.Instance.AddHander(EEventType.UI_Msg_HideOrShowOtherPeople, delegate(EEventType eventid, object p1, object p2)
		{
            m_isShow = (bool)p1;
			EnableSelf((bool)p1);
		});
        // Overwrites the default with the scene manager's current setting, so a player created
        // while others are hidden starts hidden in its own state.
        m_isShow = SceneManager.Instance.IsShowPlayer();
        m_lodScale = SceneManager.Instance.GetLodScale(data.m_prefession);

        // Only remote players load a model here, and an NPC player flagged before Init is skipped
        // as well.
        if (objId.rid != CAccMgr.Instance.RID)
        {
			if (!m_isHuaGuoShanNpcPlayer)
			{
				LoadModelData lmdata = new LoadModelData(objId.rid, transform, data.m_countryJob, -1, this);
				LoadModelSys.Instance.AddPlayerModel(lmdata);
			}
        }
	}
	/// <summary>
	/// Gets the ID.
	/// </summary>
	/// <returns>The ID.</returns>
	public override SceneObjectID GetID()
	{
		return base.GetID();
	}

	/// <summary>
	/// Gets the name.
	/// </summary>
	/// <returns>The name.</returns>
	public override string GetName()
	{
		return m_data.m_name;
	}

	public override ResChengHao GetTitleData()
	{
		return CPlayerTitleSys.GetResChengHaoByID(m_data.m_titleID);
	}

	public override bool GetHideTitleFlag()
	{
		return m_data.m_isHideTitle;
	}

	public override int GetTitleID()
	{
		if(!GetHideTitleFlag())
		{
			return m_data.m_titleID;
		}
		return 0;
	}

	/// <summary>
	/// Gets the name of the guild.
	/// </summary>
	/// <returns>The guild name.</returns>
	public override string GetGuildName()
	{
		return m_data.m_guildName;
	}

	/// <summary>
	/// Gets the vip level.
	/// </summary>
	/// <returns>The vip level.</returns>
	public override int GetVipLevel()
	{
		return m_data.m_VIP;
	}

	/// <summary>
	/// Gets the country.
	/// </summary>
	/// <returns>The country.</returns>
	public override int GetCountry()
	{
		return m_data.m_country;
	}
	/// <summary>
	/// Gets the country job.
	/// </summary>
	/// <returns>The country job.</returns>
	public override int GetCountryJob()
	{
		return m_data.m_countryJob;
	}
	/// <summary>
	/// Gets the country peerage.
	/// </summary>
	/// <returns>The country peerage.</returns>
	public override int GetCountryPeerage()
	{
		return m_data.m_peerage;
	}
	/// <summary>
	/// Gets the level.
	/// </summary>
	/// <returns>The level.</returns>
	public override int GetLevel()
	{
		return m_data.m_level;
	}
	/// <summary>
	/// Adds the position.
	/// </summary>
	/// <param name="pos">Position.</param>
	/// <param name="forceRemove">If set to <c>true</c> force remove.</param>
	public virtual void AddPos(Vector3 pos, bool forceRemove = false)
	{
		if (m_cachedTransform == null)
		{
			m_cachedTransform = transform;
			if (m_cachedTransform == null)
			{
				return;
			}
		}
		// The forced path interrupts the current behaviour, clears the wait queue and starts
		// PlayerMove1 at once; the delegate runs between ending the old behaviour and executing
		// the new one, and only the local SceneSelf stores the point and turns navigation look on.
		if (forceRemove)
		{
			ActivationBehaviorImmediate(SceneObjectBehaviorType.PlayerMove1, null, true, delegate{
				if (this is SceneSelf)
				{
					m_positions.Add(pos);
					(this as SceneSelf).IsNavLook = 1;
				}
			});
		}
		else
		{
			// The point is stored before the distance test, so a target within 0.01 units is still
			// kept in m_positions even though no move is started.
			m_positions.Add(pos);
			if (Vector3.Distance (pos, m_cachedTransform.position) < 0.01)
			{
				return;
			}
			// State 3 stops any fishing in progress, for example FishState 2 queues
			// PlayerFishStop, before a move is considered.
			HanleSelfStartFish(3);
			// While FishState is still non-zero the move is not queued, so fishing must finish
			// first.
			if (m_curExcuteObj.type != SceneObjectBehaviorType.PlayerMove1 && FishState == 0)
			{
				ActivationBehavior(SceneObjectBehaviorType.PlayerMove1);
			}
		}
	}

	/// <summary>
	/// Release the specified cb.
	/// </summary>
	/// <param name="cb">Cb.</param>
    public override void Release(Action cb)
    {
		// The callback runs when the queued leave behaviour ends, because UpdateBehavior invokes
		// the stored callback at that point.
		if (m_type == SceneObjectType.Self)
		{
			ActivationBehavior(SceneObjectBehaviorType.SelfLeave1, delegate(){
				base.Release();
				cb();
				});
        }
        else
        {
			ActivationBehavior(SceneObjectBehaviorType.PlayerLeave1, delegate(){
				base.Release();
				cb();
				});
		}
    }

	/// <summary>
	/// Enables the self.
	/// </summary>
	/// <param name="state">If set to <c>true</c> state.</param>
	public virtual void EnableSelf(bool state)
	{
		// Special players stay visible whatever state is requested.
		if(m_data.m_isSpecialPlayer)
		{
			state = true;
		}
		if (m_cachedTransform != null)
        {
			m_cachedTransform.gameObject.SetActive(state);
        }
	}

    /// <summary>
    /// 设置自己是否显示
    /// 这个判断是为了在切换场景后保持上次的状态
    /// </summary>
    public void ShowOrHidenPlayer(bool state)
    {
        EnableSelf(state);
    }

	/// <summary>
	/// Updates the object.
	/// </summary>
	public override void UpdateObject()
	{
	}

	/// <summary>
	/// Lates the update object.
	/// </summary>
	public override void LateUpdateObject()
	{
		base.LateUpdateObject();
		// Height is corrected against the "Ground" layer after the behaviour update, and skipped
		// while mounted because the mount carries the player.
		if(this != null && !MountNow && m_cachedTransform != null)
		{
			Creature.CorrectHeight(m_cachedTransform, 0, "Ground");
		}
	}
	/// <summary>
	/// Raises the clicked event.
	/// </summary>
	public override void OnClicked()
	{
		// The base method's early return leaves only that method, so the watch UI and the click
		// event below happen whether or not the player is clickable.
		base.OnClicked();

		ShowWatchUI();

		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.SceneObjectClicked, m_type, m_data.m_ID);
	}

	public void HanleSelfStartFish(int state, int index = 1)
	{
		// While FishState is 1, new sit-down or stand requests are ignored, but a stop (any other
		// state) is still handled.
		if (FishState == 1)
		{
			if (state == 1 || state == 2)
			{
				return;
			}
		}

		if (state == 1)
		{
			// Remembered so ChangeFishWeapon(-1) can reuse the same index later.
			m_curFish = index;
			ActivationBehavior(SceneObjectBehaviorType.PlayerFishSitdown);
		}
		else if (state == 2)
		{
			ChangeFishWeapon(index);
			ActivationBehavior(SceneObjectBehaviorType.PlayerFishStand);
		}
		else if (m_fishState != 0)
		{
			ActivationBehavior(SceneObjectBehaviorType.PlayerFishStop);
		}
		ShowOrHidenPlayer(m_isShow);
	}
	public void ShowWatchUI()
	{
		// Clicking on one's own player opens nothing.
		if(m_data.m_ID == CAccMgr.Instance.RID)
		{
			return;
		}
		CRoleInfo roleInfo = new CRoleInfo((int)m_data.m_ID, m_data.m_name, m_data.m_level, 
			m_data.m_avatar, 3, m_data.m_VIP);
		roleInfo.m_country = m_data.m_country;
		GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleInfoFromOther(roleInfo);
		
		Vector3 pos = Camera.main.WorldToScreenPoint (transform.position);
		// Screen z is dropped so the window receives a 2D anchor point.
		pos.z = 0;
		CWatchPeopleData data = new CWatchPeopleData (roleInfo, pos, 2);
		UITempDataPool.InsetData (EnumUITempData.ETD_WatchPeople, data);
		TortaDorWindowMgr.Instance.SetWindowStatus (TortaDorWindowEnum.watch_people_ui_window, true, 0);
	}
	protected int m_curFish;

	public void ChangeFishWeapon(int index = -1)
        {
        // -1 selects the index stored by the last sit-down request.
        if(index == -1)
        {
            index = m_curFish;
        }
        if (WeaponChangeCtrl != null)
        {
            EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_UpdateGrod, index, WeaponChangeCtrl);
        }
        ShowOrHidenPlayer(m_isShow);
    }

    public void ShowOrHideBlobShadow(bool state)
	{
		blobShadowGO.SetActive(state);
	}

	/// <summary>
    /// 桃园收桃会
    /// 1、开始由蹲坐到站立 2、站立 3站立到蹲坐结束
    /// </summary>
    public void ShowEatPeachAnimation(int state)
    {
        // Only acts in the guild territory scene and only once an animation manager exists.
        if(SceneManager.Instance.m_curSceneType != SceneType.GuildTerritory)
        {
            return;
        }
        if (null == m_animMgr)
        {
            return;
        }
        // State 1 plays the sit-down animation, sends state 1 now and state 2 after 1.3 seconds;
        // state 3 plays the rise animation and sends state 3 after 1.5 seconds; state 2 has no
        // branch here.
        if (1 == state)
        {
            m_animMgr.PlayEatPeachDown();
            HanleEatPeachState(1);
            TimerSys.Instance.AddTimerEventByLeftTime(delegate()
                {
                    HanleEatPeachState(2);
                }, 1.3f);
        }
        else if (3 == state)
        {
            m_animMgr.PlayEatPeachUp();
            TimerSys.Instance.AddTimerEventByLeftTime(delegate()
                {
                    HanleEatPeachState(3);
                }, 1.5f);
        }
    }

    public void HanleEatPeachState(int state)
    {
		// m_cachedTransform is set in Init, so calls before Init do nothing.
		if (null == m_cachedTransform)
		{
			return;
		}
        
        if (WeaponChangeCtrl != null)
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.GuildPeachPartyChange, state, WeaponChangeCtrl);
        }
    }
    public void StartMainCityPrepare(int prepareType, bool forceChange = false)
    {
		// A repeated request while MainCityPrepare is current is dropped, keeping the earlier
		// prepare type.
		if (m_curExcuteObj.type == SceneObjectBehaviorType.MainCityPrepare)
		{
			return;
		}
		// Set before activation so the behaviour can read the type when it executes.
		MainCityPrepareType = prepareType;
		// forceChange interrupts the running behaviour and empties the wait queue; otherwise the
		// behaviour waits its turn.
		if(forceChange)
		{
			ActivationBehaviorImmediate(SceneObjectBehaviorType.MainCityPrepare);
		}
		else
		{
			ActivationBehavior(SceneObjectBehaviorType.MainCityPrepare);
		}
    }

    public override SceneObjectBehaviorType TransferBehaviorInMount(SceneObjectBehaviorType ownerBehaviorType)
    {
        // Every input, including PlayerMove1 and the default branch, maps to PlayerMountIdle1.
        SceneObjectBehaviorType result = SceneObjectBehaviorType.PlayerMountIdle1;
        switch(ownerBehaviorType)
        {
            case SceneObjectBehaviorType.PlayerIdle1:
            case SceneObjectBehaviorType.PlayerMountIdle1:
                {
                    result = SceneObjectBehaviorType.PlayerMountIdle1;
                }
                break;
            case SceneObjectBehaviorType.PlayerMove1:
            default:
                {
                    result = SceneObjectBehaviorType.PlayerMountIdle1;
                }
                break;
        }
        return result;
    }

	public override SceneObjectBehaviorType TransferBehaviorOffMount(SceneObjectBehaviorType ownerBehaviorType)
	{
		// Every input, including PlayerMountMove1 and the default branch, maps to PlayerIdle1.
		SceneObjectBehaviorType result = SceneObjectBehaviorType.PlayerIdle1;
		switch(ownerBehaviorType)
		{
		case SceneObjectBehaviorType.PlayerMountIdle1:
		case SceneObjectBehaviorType.PlayerMountStandby1:
			{
				result = SceneObjectBehaviorType.PlayerIdle1;
			}
			break;
		case SceneObjectBehaviorType.PlayerMountMove1:
		default:
			{
				result = SceneObjectBehaviorType.PlayerIdle1;
			}
			break;
		}
		return result;
	}
}
