/*
 * Holds the local player's mount and mount-equipment state, and the scene steps for getting on and
 * off a mount. Server pushes registered in Init, plus PullMountData at login, fill MountItems,
 * LoveMountsId and allEquips. UpdateEquipData then splits allEquips by case_id into bag items
 * (unmequips) and slot items (mequips), and the power, better-equip and red-point checks read
 * those two lists. Each request method sends one network message and updates the same lists in its
 * response callback before it raises refresh events. Static helpers move an owner onto or off a
 * mount object in a fixed order, and SysUpdate polls timed mounts each frame for expiry.
 */
using System;
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;

public class MountSys : ISystem
{
    /// <summary>
    /// Lets callers refer to the mount-equipment bag type through this system instead of reaching
    /// into WeaponBagItem.
    /// </summary>
    public const int MOUNT_EQUIP_TYPE = WeaponBagItem.MOUNT_EQUIP;

    /// <summary>坐骑装备操作: the action of EquipUpDown (1 wear, 2 take off) and of MEquipAwakeUpgrade (4 sell).</summary>
    public enum MOPERATE_TYPE
    {
        WEAR_EQUIP = 1,
        UN_WEAR_EQUIP = 2,
        MEQUIP_SELL = 4,
    }

	#region Attribs
	/// <summary>
	/// Holds the id of the equipped mount; zero means none. Reset sets it to 0, PullMountData
	/// overwrites it from the login push, and MountUpDown sets it on action 1 and clears it on
	/// action 2.
	/// </summary>
	private int m_equipMountID = 2001;
	public int EquipMountID
	{
		get
		{
			return m_equipMountID;
		}
		set
		{
			m_equipMountID = value;
		}
	}
	/// <summary>
	/// Read from the constants table once, when the system object is constructed.
	/// </summary>
	public int DefaultMountId = (int)ConstantsData.GetValue(501601);

	/// <summary>
	/// Table ids in the order InitMountItems enumerated them; every loop over mounts walks this
	/// list and looks each id up in MountItems.
	/// </summary>
	public List<int> MountIds = new List<int>();
	public TortaDorDictionary<int, MountItem> MountItems = new TortaDorDictionary<int, MountItem>();
	/// <summary>
	/// Favourite mount ids. A non-empty list is what makes SelfEquipMount true, and GetUpMountId
	/// picks from it.
	/// </summary>
	public List<int> LoveMountsId = new List<int>();
	/// <summary>
	/// Ids of timed mounts whose expiry SysUpdateWindowParam must watch. UpdateMountItems adds an
	/// id when the push gives a future timeout, and activation (MountUpDown action 5) adds one too.
	/// </summary>
	List<int> m_needCheckMountIds = new List<int>();
	/// <summary>
	/// Master list of every mount equipment. unmequips and mequips are only partitions of it,
	/// rebuilt by UpdateEquipData, so edits must go here first and be followed by that call.
	/// </summary>
	public List<EquipData> allEquips = new List<EquipData>();
	public List<EquipData> unmequips = new List<EquipData>();
	public List<EquipData> mequips = new List<EquipData>();

	private bool m_hasInit;
	/// <summary>
	/// One-shot callback stored by PrepareMountAndCB and run once when the MountCallBackActive
	/// event arrives.
	/// </summary>
	public Action MountCallBack;
	public int m_sell_quality;

    private bool _m_selOnMountRecord = false;
    //初始化后看玩家是不是选择了骑坐骑，需要主动骑上坐骑的时候为ture；不想骑（例如死命上马退出再进游戏）的时候为false
    public bool SelfOnMountRecord
    {
        get { return _m_selOnMountRecord; }
        set
        {
            _m_selOnMountRecord = value;
        }
    }
    //自己这个玩家有没有骑坐骑
    public bool SelfEquipMount
    {
        // Derived only from the favourites list, not from EquipMountID, so clearing every
        // favourite also makes SelfNeedOnMount false.
        get { return LoveMountsId != null && LoveMountsId.Count > 0; }
    }

	bool _m_selfOnMount=false;
	public bool m_selfOnMount
	{
        get
        {
            return _m_selfOnMount;
        }
        set
        {
            // Every assignment raises both refresh events, even when the value does not change. On
            // false the current mount object is dropped before the camera refresh is queued.
            _m_selfOnMount = value;
            EventSys.Instance.AddEvent(EEventType.MountStatusWindowRefresh);
            if (!_m_selfOnMount)
            {
                m_curMountGB = null;
            }
            EventSys.Instance.AddEvent(EEventType.MountFollowCameraRefresh);
        }
	}
    //自己因为跳图、切场景应该骑坐骑
    public bool SelfNeedOnMount
    {
        // True only when the player has favourites and has not chosen to stay off the mount, so
        // scene changes can re-mount automatically.
        get { return SelfEquipMount && SelfOnMountRecord; }
    }

    private GameObject _m_curMountGB = null;
	public GameObject m_curMountGB
	{
        get
        {
            return _m_curMountGB;
        }
        set
        {
            _m_curMountGB = value;
        }
	}

	/// <summary>
	/// Set to true at the end of PrepareMountAndCB; Init and Reset clear it.
	/// </summary>
	public bool IsCallingMount { get; set; }

	
	//坐骑播放的声音
	AudioSource m_MountAudio;

	//坐骑音效表资源集合
	Dictionary<string,AudioSource> m_mountAudioDic = new Dictionary<string, AudioSource>();

	/// <summary>
	/// Assigned in Init; the instance methods below that go through Instance rely on Init having
	/// run.
	/// </summary>
	public static MountSys Instance;


    #endregion

    #region 辅助接口
	/// <summary>
	/// Instance is set first, so anything reached from the registrations can already use it.
	/// Setting m_selfOnMount to false also raises its two refresh events.
	/// </summary>
	public override void Init()
	{
		Instance = this;
		InitEvtHandler();
        InitWindowParam();

        m_selfOnMount = false;
        IsCallingMount = false;
	}

	/// <summary>
	/// Puts the system back in its state from before login. Because ResetWindowParam empties
	/// MountIds, the next PullMountData rebuilds MountItems from the table. SelfOnMountRecord goes
	/// back to true until a push says otherwise.
	/// </summary>
	public override void Reset()
	{
		m_selfOnMount = false;
        SelfOnMountRecord = true;  
		m_equipMountID = 0;
		m_curMountGB = null;
		m_hasInit = false;
        IsCallingMount = false;
        ResetWindowParam();
	}

	/// <summary>
	/// Runs every frame; the only per-frame work is the timed-mount expiry check.
	/// </summary>
	public override void SysUpdate()
	{
        SysUpdateWindowParam();
	}

	void InitSelfMountInfo()
	{
	}

	void InitEvtHandler()
	{
		// The event's arguments are ignored. The callback is cleared after it runs, so a second
		// MountCallBackActive event does nothing until PrepareMountAndCB stores a new one.
		EventSys.Instance.AddHander(EEventType.MountCallBackActive, (p1, p2, p3) =>
		{
			if (MountCallBack != null)
			{
				MountCallBack.Invoke();
				MountCallBack = null;
			}
		});
	}

    /// <summary>
    /// 是否能在这些状态请求上坐骑
    /// </summary>
    /// <returns></returns>
    public bool CheckIsCanMountGameState()
    {
        // Main city and guild territory always allow mounting. Inside GameState only world boss,
        // guild-war city attack, or a country border outside a team dungeon allow it. Every other
        // state returns false.
        bool isCan = false;

        JalvoLiaStateType _type = GameRoot.Instance.GetCurStateType();

        if (_type == JalvoLiaStateType.GameState)
        {
            if (
                GameState.GetGameType() == GameType.TYPE_WorldBoss
                || GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity
                || (RealTimePVPSys.Instance.CheckIsCountryBorder()
                && !RealTimePVPSys.Instance.CheckIsTeamFuben())
                )
            {
                isCan = true;
            }
        }
        if(_type == JalvoLiaStateType.MainCityState || _type == JalvoLiaStateType.GuildTerritoryState)
        {
            isCan = true;
        }

        return isCan;
    }

    /// <summary>
    /// 创建坐骑. 需要所有者对象.由外面去设置行为列表
    /// </summary>
    /// <returns></returns>
    public static CMountInfo CreateMountObject(int mountID , long rid, GameObject ownerGB)
    {
        // An info object is returned in every case. When the table entry or the owner is missing,
        // or instantiation fails, it stays uninitialised and its CheckLegal returns false.
        CMountInfo info = new CMountInfo();

        ResMount resMount = GetResMount(mountID);
        if (resMount != null && ownerGB != null)
        {
            // The instance is created from the table's prefab under the mount resource type, with
            // the RST_Never storage type.
            GameObject selfGB = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Mount, resMount.prefab, RessStorgeType.RST_Never);
            if (selfGB != null)
            {
                CopyPos(selfGB, ownerGB);
                info.Init(mountID, rid, ownerGB, selfGB);

                TortaDorTools.SetActive(selfGB, true);
                // CopyPos has just given the mount the owner's localScale, so particles are scaled
                // to match. For example, an owner scale of 1.5 multiplies start speed, start size
                // and gravity by 1.5.
                AutoSizeParticle(selfGB, selfGB.transform.lossyScale.x);

            }

        }
        return info;
    }

    /// <summary>
    /// 复制位置
    /// </summary>
    /// <param name="mountGB">  </param>
    /// <param name="targetTrans"> 人物节点 </param>
    static void CopyPos(GameObject mountGB, GameObject ownerGB)
    {
        // Reparents before copying, so the local scale and angles taken from the source mean the
        // same thing under the shared parent. Position is copied in world space. StartMount uses
        // it to put the mount at the owner, and EndMount uses it the other way round.
        Transform trans = mountGB.transform;
        trans.parent = ownerGB.transform.parent;
        trans.position = ownerGB.transform.position;
        trans.localScale = ownerGB.transform.localScale;
        trans.localEulerAngles = ownerGB.transform.localEulerAngles;
    }



	public static void ShowWeapon(Transform playerTrans, bool isShow)
	{
		// Only the left weapon node is toggled, and only when something is attached under it.
		Transform weaponLeftTrans = TortaDorUITools.GetTrans(playerTrans, "weaponNodeLeft");
		if (weaponLeftTrans.childCount > 0)
		{
			NGUITools.SetActive(weaponLeftTrans.gameObject, isShow);
		}
	}



	/// <summary>
	/// 更新孚文骑坐骑节点坐标.由于配置不好改,所以,特地运行时改.跳场景后时,孚文引用丢了,实测并没有弊端.还会加载新孚文
	/// </summary>
	/// <param name="playerTrans">Player trans.</param>
	/// <param name="isMount">If set to <c>true</c> is mount. 是否由骑坐骑引起的坐标变化的调用</param>
	public static void UpdateFuWenRootPos(Transform playerTrans, Transform mountTrans, bool isMount)
	{
		if (playerTrans == null || mountTrans == null)
			return;
		// The effect root is looked up by name under the player. If it is missing, it is created
		// at the player's origin with unit scale and the player's layer, so later calls find it.
		Transform fuwenUpRoot = TortaDorUITools.GetTrans(playerTrans, "fx_suit_root");
		if (fuwenUpRoot == null)
		{
			GameObject go = new GameObject();
			go.name = "fx_suit_root";
			fuwenUpRoot = go.transform;
			fuwenUpRoot.parent = playerTrans;
			fuwenUpRoot.localPosition = Vector3.zero;
			fuwenUpRoot.localScale = Vector3.one;
			NGUITools.SetLayer(go, playerTrans.gameObject.layer);
		}
		// Mounting lowers the root to a fixed local offset of -1.8 on y, and dismounting puts it
		// back at the player's origin. The mount's own transform does not affect the offset.
		if (isMount)
		{
			float mountHeight = mountTrans.GetComponent<CharacterController>().height;
			if (fuwenUpRoot != null)
			{
				fuwenUpRoot.localPosition = new Vector3(0, -1.8f, 0);
				fuwenUpRoot.parent = playerTrans;
			}
		}
		else
		{
			if (fuwenUpRoot != null)
			{
				fuwenUpRoot.localPosition = new Vector3(0, 0, 0);
			}
		}
	}

	/// <summary>
	/// Called with false when the owner gets on and with true when it gets off, so calls must
	/// alternate. Each call shifts the CharacterController centre by half its height. For example,
	/// centre y 1 and height 2 become 0 on disable and return to 1 on enable.
	/// </summary>
	public static void EnableGBScriptWork(GameObject gb, bool enable)
	{
		// 需要置为false的脚本
		if (gb != null)
		{
			AnimatorControllerMgr animCtl = gb.GetComponent<AnimatorControllerMgr>();
			if (animCtl != null)
			{
				if (enable)
					animCtl.ChangeCCTypeAndActivateWeapon(AnimatorControllerMgr.CCType.Weapon);
				else
					animCtl.ChangeCCTypeAndActivateWeapon(AnimatorControllerMgr.CCType.Mount);
				if (animCtl.m_animMgr != null)
				{
					animCtl.m_animMgr.AnimState = Creature.CreatureGameState.CGS_Idle;
				}

			}
			NavMeshAgent nmAgent = gb.GetComponent<NavMeshAgent>();
			// The NavMeshAgent is only ever disabled here; enabling it again is left to other
			// code.
			if (nmAgent != null && enable == false)
			{
				nmAgent.enabled = enable;
			}
			Transform trans = TortaDorUITools.GetTrans(gb.transform, "BannerPos");
			Transform shadow = TortaDorUITools.GetTrans(gb.transform, "shadow");
			if (shadow != null)
			{
                // On dismount the shadow stays hidden while other people are hidden in the scene.
                if (enable && !SceneManager.Instance.m_showOtherPeople)
                {
                    shadow.gameObject.SetActive(false);
                }
                else
                {
                    shadow.gameObject.SetActive(enable);
                }
			}
			CDragRotate dr = gb.GetComponent<CDragRotate>();
			if (dr != null)
			{
				dr.enabled = enable;
			}
			CharacterController cc = gb.GetComponent<CharacterController>();
			if (cc != null)
			{
				if (enable)
				{
					cc.center = new Vector3(cc.center.x, cc.center.y + cc.height / 2, cc.center.z);
				}
				else
				{
					cc.center = new Vector3(cc.center.x, cc.center.y - cc.height / 2, cc.center.z);
				}
			}
		}
	}


	/// <summary>
	/// 进入坐骑状态
	/// </summary>
	/// <param name="mountGB">Mount GB.</param>
	/// <param name="ownerGB">Owner GB.</param>
	public static void StartMountInScene(GameObject mountGB, GameObject ownerGB, Transform mountRootTrans)
	{
		// StartMount does the common work; this adds the scene parenting and joystick handover.
		// The joystick moves from the player's controller to the mount only when the mount belongs
		// to the local account (owner rid equals CAccMgr RID). GameState uses PlayerController,
		// while main city and guild territory use SceneSelf.
		StartMount(mountGB, ownerGB);
		if (mountGB != null && mountRootTrans!= null)
		{
			mountGB.transform.parent = mountRootTrans;
			if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState)
			{
				PlayerController pc = ownerGB.GetComponent<PlayerController>();
				SceneMount mountNet = mountGB.GetComponent<SceneMount>();
				if (pc != null && mountNet != null && mountNet.m_data.m_mountInfo.m_ownerRid == CAccMgr.Instance.RID)
				{
					pc.RemoveEasyJoyStickFunction();
				}
				if (mountNet != null && mountNet.m_data.m_mountInfo.m_ownerRid == CAccMgr.Instance.RID)
				{
					mountNet.InitEasyJoystickFunction();
				}
			}
			else if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState || GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GuildTerritoryState)
			{
				SceneSelf ss = ownerGB.GetComponent<SceneSelf>();
				SceneMount mountNet = mountGB.GetComponent<SceneMount>();
				if (ss != null && mountNet != null && mountNet.m_data.m_mountInfo.m_ownerRid == CAccMgr.Instance.RID)
				{
					ss.RemoveEasyJoyStickFunction();
				}
				if (mountNet != null && mountNet.m_data.m_mountInfo.m_ownerRid == CAccMgr.Instance.RID)
				{
					mountNet.InitEasyJoystickFunction();
				}
			}
		}
	}


	/// <summary>
	/// 进入坐骑的状态
	/// </summary>
	/// <param name="mountGB"></param>
	/// <param name="ownerGB"></param>
	static void StartMount(GameObject mountGB, GameObject ownerGB)
	{
		// Owner scripts are switched to mount mode before the mount is placed. The mount is tagged
		// as the player's mount only when the owner is tagged Player.
		if (mountGB != null && ownerGB != null)
		{
			EnableGBScriptWork(ownerGB, false);
			mountGB.SetActive(true);

			NGUITools.SetLayer(mountGB, ownerGB.layer);
			CopyPos(mountGB, ownerGB);
			if (ownerGB.CompareTag("Player"))
			{
				mountGB.tag = Constants.PLAYER_MOUNT_TAG;
			}
			else
			{
				mountGB.tag = Constants.MOUNT_TAG;
			}
			ShowWeapon(ownerGB.transform, false);
			UpdateFuWenRootPos(ownerGB.transform, mountGB.transform, true);
			Transform mountRootTrans = TortaDorUITools.GetTrans(mountGB.transform, "P_mount01");
			// If the mount has a P_mount01 seat node, the owner is parented to it with zero local
			// pose. Root motion is turned off so the owner's animation cannot move it off the
			// seat.
			if (mountRootTrans != null)
			{
				Animator animator = ownerGB.GetComponent<Animator>();
				if (animator != null)
				{
					animator.applyRootMotion = false;
				}
				ownerGB.transform.parent = mountRootTrans;
				ownerGB.transform.localPosition = Vector3.zero;
				ownerGB.transform.localEulerAngles = Vector3.zero;
			}
		}
	}

    #region 离开坐骑的状态 １怪物上下坐骑是假上，２　怪物给玩家上坐骑真上，　玩家给玩家上坐骑真上（A上坐骑　Ｂ给Ａ解除对应的坐骑，假上去(执行)，　Ａ真上不能执行）,　类型三不容易引起ＮＰＣ消失的（消失后怎么处理）

    /// <summary>
    /// 怪物上下坐骑，　玩家给玩家别人的坐骑上下坐骑，　就地离开坐骑的状态
    /// </summary>
    /// <param name="mountGB"></param>
    /// <param name="ownerGB"></param>
    static void EndMount(GameObject mountGB, GameObject ownerGB)
	{
		// Undoes StartMount in reverse: it hides the mount, puts the owner at the mount's pose,
		// then restores the weapon, scripts, effect root and root motion. It does not reparent the
		// owner; EndMountInScene does that.
		if (mountGB != null && ownerGB != null)
		{
			TortaDorUITools.SetActive(mountGB.transform, false);
			CopyPos(ownerGB, mountGB);
			ShowWeapon(ownerGB.transform, true);
			EnableGBScriptWork(ownerGB, true);

			UpdateFuWenRootPos(ownerGB.transform, mountGB.transform, false);
			Animator animator = ownerGB.GetComponent<Animator>();
			if (animator != null)
			{
				animator.applyRootMotion = true;
			}
		}
	}


    /// <summary>
    /// 怪物解除骑坐骑，玩家解除自己的骑坐骑进入ＡＯＩ（他们本身是在骑坐骑的，投胎到新场景刷出来的时候，会受到机制影响）
    /// </summary>
    /// <param name="mountGB"></param>
    /// <param name="ownerGB"></param>
    /// <param name="playerRootTrans"></param>
    public static void EndMountInScene(GameObject mountGB, GameObject ownerGB, Transform playerRootTrans)
	{
        //就地解除骑坐骑
		EndMount(mountGB, ownerGB);

        //如果在新场景刷怪物及玩家自己
		if (ownerGB != null && playerRootTrans != null)
		{
			ownerGB.transform.parent = playerRootTrans;//此处系统交换了SceneObject的父子关系,具体投胎时候回复了关系

			// Hands the joystick back from the local player's mount to the player's own
			// controller, using the same GameState versus city split as StartMountInScene.
			if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState)
			{
				PlayerController pc = ownerGB.GetComponent<PlayerController>();
				SceneMount mountNet = mountGB.GetComponent<SceneMount>();
                if (mountNet != null && mountNet.m_data.m_mountInfo.m_ownerRid == CAccMgr.Instance.RID)
                {
                    mountNet.RemoveEasyJoyStickFunction();
                }
                //如果是玩家自己
				if (pc != null && mountNet != null && mountNet.m_data.m_mountInfo.m_ownerRid == CAccMgr.Instance.RID)
				{
					pc.InitEasyJoystickFunction();
				}
			}
			else if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState || GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GuildTerritoryState)
			{
                SceneMount mountNet = mountGB.GetComponent<SceneMount>();
                if (mountNet != null && mountNet.m_data.m_mountInfo.m_ownerRid == CAccMgr.Instance.RID)
                {
                    mountNet.RemoveEasyJoyStickFunction();
                }
				SceneSelf ss = ownerGB.GetComponent<SceneSelf>();
                //如果是玩家自己
				if (ss != null && mountNet != null && mountNet.m_data.m_mountInfo.m_ownerRid == CAccMgr.Instance.RID)
				{
					ss.InitEasyJoystickFunction();
				}
			}

		}
	}


    /// <summary>
    /// 给自己头像图标和形象停用坐骑
    /// </summary>
    /// <param name="mountGB"></param>
    /// <param name="ownerGB"></param>
	public static void EndMountInUI(GameObject mountGB, GameObject ownerGB)
	{
		// Dismounts without touching parents or joystick ownership, for the portrait and
		// character-display views.
		EndMount(mountGB, ownerGB);
	} 
    #endregion

	/// <summary>
	/// The current mount object is assigned after the setter; setting m_selfOnMount to true does
	/// not clear it.
	/// </summary>
	public void CreateSelfMountSet(GameObject mountGB)
	{
		m_selfOnMount = true;
        SelfOnMountRecord = true;
		m_curMountGB = mountGB;
	}


    /// <summary>
    /// 准备骑坐骑的动作-二解除打斷
    /// </summary>
    /// <param name="callBack"></param>
    public void PrepareMountAndCB(Action callBack = null)
    {
        // Replaces any callback that was still pending.
        MountCallBack = callBack;


        //some thing to do about cur operate
        bool isPVP = RealTimePVPSys.Instance.CheckIsCountryBorder();
        // In country-border PVP or a world-boss game, auto-path and auto-attack are stopped and
        // any current attack is cleared before the country prepare starts with CPT_Mount. In every
        // other case a main-city prepare is started. These events use AddEventNow, unlike the
        // queued AddEvent used elsewhere.
        if (isPVP || (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState && GameState.GetGameType() == GameType.TYPE_WorldBoss))
        {
            EventSys.Instance.AddEventNow(EEventType.PlayerStopAutoGoal, false);
            EventSys.Instance.AddEventNow(EEventType.InterruptAutoAttack, false);
            if (CPlayer.GetSelf().m_player != null)
            {
                CPlayer.GetSelf().m_player.EndCountryPrepare(false);
                PlayerController pc = CPlayer.GetSelf().m_player.m_fightLogic as PlayerController;
                if (pc != null)
                {
                    //规则上判断战斗状态允许释放
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.ReleaseSkillBtn);
                    pc.ClearCurAttack();
                }
            }
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Country_Prepare, CountryPrepareType.CPT_Mount);
        }
		else
		{
			EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_StartMainCityPrepare, CountryPrepareType.CPT_Mount);
		}
		IsCallingMount = true;
    }

    /// <summary>
    /// 骑坐骑按钮响应
    /// </summary>
    public void HandleMountBtnClick()
    {
        // Refuses while eating a peach (shows a tip), and returns silently while a mount prepare
        // is already running, so one press cannot start a second prepare.
        if (GuildSys.Instance.IsEatingPeach())
        {
            WindowRoot.ShowTips(TextData.GetText(2000553));
            return;
        }

        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState || GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GuildTerritoryState)
        {
            SceneSelf ss = SceneManager.Instance.player;
            if (ss != null)
            {
                if (ss.GetCurBehaviorType() == SceneObjectBehaviorType.MainCityPrepare)
                {
                    return;
                }
            }
        }
        else
        {
            if (CPlayer.GetSelf().m_player != null && CPlayer.GetSelf().m_player.IsCountryPreparing())
            {
                return;
            }
        }
        // Path search is stopped before either branch. When the player is already riding, the
        // press becomes a self-dismount event (false, true); otherwise it starts a prepare.
        EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_StopSearchPath, 1);

        if (Instance.m_selfOnMount)
        {
            EventSys.Instance.AddEvent(EEventType.MountStatusSelfChange, false, true);
        }
        else
        {
            Instance.PrepareMountAndCB();
        }
    }
    /// <summary>
    /// Until downloaded assets are ready, every id resolves to the entry for 2001, so callers
    /// always get a mount whose assets are present.
    /// </summary>
    public static ResMount GetResMount(int mountID)
    {
        int mid = mountID;
        if (!DownLoadSys.Instance.CheckIsAssetsReady())
        {
            mid = 2001;
        }
		return (ResMount)ResourceSys.Instance.GetEntry<ResMountList>(mid);
    }

    /// <summary>
    /// Falls back to the entry with mount id 0 for the same weapon set. For example, (set 3, mount
    /// 2005) missing resolves to (set 3, 0); null is returned only if both are missing.
    /// </summary>
    public static ResMountWeapon GetResMountWeapon(int weaponSet, int mountID = 0)
    {
        ResMountWeapon r = (ResMountWeapon)ResourceSys.Instance.GetEntry<ResMountWeaponList>(new ResMountWeaponID(weaponSet, mountID));
        if (r == null)
            return (ResMountWeapon)ResourceSys.Instance.GetEntry<ResMountWeaponList>(new ResMountWeaponID(weaponSet, 0));
        return r;
    }

    /// <summary>
    /// 当前坐骑动作名字头名字
    /// </summary>
    /// <returns></returns>
    public string GetSelfAnimalNamePre()
    {
        return GetAnimalNamePre(EquipMountID);
    }

#region .....坐骑专用性方法

    /// <summary>
    /// 获取坐骑控制器,根据性别
    /// </summary>
    /// <param name="sex"></param>
    /// <returns></returns>
    public static string GetAnimatorControllerNameBySex(int sex)
	{
		// Only sex 2 selects the female controller; any other value, including 0, gives the male
		// one.
		string animalNamePre = "anim_male_mount";
		if (sex == 2)
		{
			animalNamePre = "anim_female_mount";
		}

		return animalNamePre;
	}



	/// <summary>
	/// Returns an empty string when no table entry is found, so callers must handle a blank prefix.
	/// </summary>
	public static string GetAnimalNamePre(int mountID)
	{
		ResMount resMount = GetResMount(mountID);
		if (resMount != null)
		{
			return resMount.animationNamePre;
		}
		return "";
	}

    /// <summary>
    /// 从Mount表拿到的坐骑专用AnimatorControllerName
    /// </summary>
    /// <param name="mountID"></param>
    /// <returns></returns>
    public static string GetAnimalControllerName(int mountID)
    {
        ResMount resMount = GetResMount(mountID);
        if (resMount != null)
        {
            return resMount.animatorController;
        }
        return "";
    }

    /// <summary>
    /// 坐骑特效大小处理
    /// </summary>
    /// <param name="gb"></param>
    /// <param name="size"></param>
    public static void AutoSizeParticle(GameObject gb, float size)
	{
		// Multiplies rather than sets values, so scaling the same object twice compounds: size 2
		// applied twice gives 4 times the original.
		ParticleSystem[] pss = gb.GetComponentsInChildren<ParticleSystem>();
		for (int i = 0; pss != null && i < pss.Length; i++)
		{
			pss[i].startSpeed *= size;
			pss[i].startSize *= size;
            pss[i].gravityModifier *= size;

		}
	}

#endregion

    #endregion

#region 坐骑窗口
    public void InitWindowParam()
    {
        RegsiterNetPush();
    }

    public void ResetWindowParam()
    {
        // Empties every mount and equipment list. Because MountIds becomes empty, the next
        // PullMountData calls InitMountItems again.
        MountIds.Clear();
        MountItems.Clear();
        LoveMountsId.Clear();
        allEquips.Clear();
        unmequips.Clear();
        mequips.Clear();
    }

    /// <summary>
    /// Removes the item from the bag list and the master list only. mequips is untouched and
    /// UpdateEquipData is not run.
    /// </summary>
    public void RemoveEquip(EquipData ed)
    {
        if (unmequips == null)
        {
            return;
        }
        if (allEquips == null)
        {
            return;
        }
        unmequips.Remove(ed);
        allEquips.Remove(ed);
    }

    /// <summary>
    /// 检查限时坐骑是否到期
    /// </summary>
    void SysUpdateWindowParam()
    {
        // Walks backwards so RemoveAt does not shift entries still to be visited. An entry expires
        // when 0 < limitTime < now; for example, a limit of 1000 with the clock at 1001. Negative
        // (permanent) and zero limits are skipped.
        if (m_needCheckMountIds != null && m_needCheckMountIds.Count > 0)
        {
            for (int i = m_needCheckMountIds.Count - 1; i >= 0; --i)
            {
                int mountId = m_needCheckMountIds[i];
                if (MountItems.ContainsKey(mountId) && MountItems[mountId].limitTime < TimerSys.Instance.GetCurrentDateTimeLong() && MountItems[mountId].limitTime > 0)
                {
                    // If the expiring mount is the one being ridden, a self-dismount (false,
                    // false) is queued. The mount is also removed from favourites.
                    if (EquipMountID == mountId && Instance.m_selfOnMount)
                    {
                        EventSys.Instance.AddEvent(EEventType.MountStatusSelfChange, false, false);
                    }
                    if (LoveMountsId.Contains(mountId))
                    {
                        LoveMountsId.Remove(mountId);
                        MountItems[mountId].islove = false;
                    }
                    // A limit of zero marks the mount inactive, so GetMountModelPower stops
                    // counting it. The early return means at most one mount expires per frame.
                    MountItems[mountId].limitTime = 0;
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.MountSys);
                    m_needCheckMountIds.RemoveAt(i);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// 登录时拉取坐骑和坐骑装备数据
    /// </summary>
    /// <param name="msg"></param>
    public void PullMountData(tortador.SCPackage msg)
    {
        // The first call after Init or Reset builds MountItems from the table before the push is
        // applied.
        if (MountIds == null || MountIds.Count <= 0)
        {
            InitMountItems();
        }
        if (msg != null && msg.body != null && msg.body.mountGetPush != null)
        {
            UpdateMountItems(msg.body.mountGetPush);
            if (msg.body.mountGetPush.love_mounts_id != null)
            {
                // Takes the push's list itself, replacing the copy UpdateMountItems just stored.
                LoveMountsId = msg.body.mountGetPush.love_mounts_id;
            }
            EquipMountID = msg.body.mountGetPush.mount_id;
            // A non-zero equipped id on login means the player should be placed back on the mount.
            SelfOnMountRecord = EquipMountID != 0;
        }
        if (msg != null && msg.body != null && msg.body.mequipGetPush != null)
        {
            // allEquips is rebuilt from three sources: full equipment records, compact bag entries
            // (one per case id, with its quality), and stackable items.
            allEquips.Clear();
            if (msg.body.mequipGetPush.mequips != null)
            {
                for (int i = 0; i < msg.body.mequipGetPush.mequips.Count; ++i)
                {
                    allEquips.Add(new EquipData(msg.body.mequipGetPush.mequips[i]));
                }
            }
            if (msg.body.mequipGetPush.unmequips != null)
            {
                for (int i = 0; i < msg.body.mequipGetPush.unmequips.Count; ++i)
                {
                    UnMEquiped um = msg.body.mequipGetPush.unmequips[i];
                    SampleMEquiped sm = null;
                    for (int j = 0; j < um.sampleMEquipeds.Count; ++j)
                    {
                        sm = um.sampleMEquipeds[j];
                        EquipData ed = new EquipData(um.mequip_id, sm.case_id, null);
                        ed.m_mountEquipQuality = sm.quality;
                        allEquips.Add(ed);
                    }
                }
            }
            if (msg.body.mequipGetPush.items != null)
            {
                for (int i = 0; i < msg.body.mequipGetPush.items.Count; ++i)
                {
                    tortador.Item item = msg.body.mequipGetPush.items[i];
                    // A stack of num items becomes num separate entries with case_id -1 and the
                    // table's quality. Because the case id is non-zero, UpdateEquipData files them
                    // as bag items.
                    for (int j = 0; j < item.num; ++j)
                    {
                        EquipData ed = new EquipData(item.id, -1, null);
                        if (ed.m_tableData != null)
                        {
                            ed.m_mountEquipQuality = ed.m_tableData.quality;
                        }
                        allEquips.Add(ed);
                    }
                }
            }
            UpdateEquipData();
        }
    }

    void InitMountItems()
    {
        // Every row of the mount table gets an item, whether or not the player owns it; ownership
        // is held in the time fields that UpdateMountItems sets.
        foreach (var item in GameRoot.GetGameSystem<ResourceSys>().GetTable<ResMountList>())
        {
            ResMount resMount = (ResMount)item.Value;
            MountItems.Add(resMount.ID, new MountItem(resMount));
            MountIds.Add(resMount.ID);
        }
    }

    void UpdateMountItems(SCMountGetPUsh mountPush)
    {
        List<Mount> mounts = mountPush.mounts;
        // Only ids already in MountIds are updated; push entries for unknown ids are ignored.
        for (int i = 0; i < MountIds.Count; ++i)
        {
            int id = MountIds[i];
            if (MountItems.ContainsKey(id))
            {
                if (mounts != null)
                {
                    Mount mount = mounts.Find(x => { return x.mount_id == id; });
                    if (mount != null)
                    {
                        MountItems[id].totalTime = mount.timeown;
                        // A negative owned time, or one at least the constant day count times
                        // 86400 seconds, marks the mount permanent (activeTime -1). If the
                        // constant were 30, the bound would be 2,592,000 seconds.
                        if (mount.timeown < 0 || mount.timeown >= ConstantsData.GetValue(501602) * 86400f)
                        {
                            MountItems[id].activeTime = -1;
                        }
                        else
                        {
                            MountItems[id].activeTime = mount.active_timeown;
                        }
                        // A timeout of -1 is kept as-is (permanent). Any other timeout is kept
                        // only while it is in the future, otherwise it is stored as 0.
                        if (mount.timeout == -1)
                        {
                            MountItems[id].limitTime = mount.timeout;
                        }
                        else
                        {
                            MountItems[id].limitTime = mount.timeout > TimerSys.Instance.GetCurrentDateTimeLong() ? mount.timeout : 0;
                        }
                        // Only a mount with a future timeout and owned time other than -1 is
                        // queued for expiry polling.
                        if (mount.timeown != -1 && mount.timeout > TimerSys.Instance.GetCurrentDateTimeLong())
                        {
                            m_needCheckMountIds.Add(id);
                        }
                    }
                }
                // Favourite flags are recomputed only when the push brings a non-empty list; an
                // empty or missing list leaves the previous flags in place.
                if (mountPush.love_mounts_id != null && mountPush.love_mounts_id.Count > 0)
                {
                    MountItems[id].islove = mountPush.love_mounts_id.Contains(id);
                }
            }
        }
        if (mountPush.love_mounts_id != null && mountPush.love_mounts_id.Count > 0)
        {
            // The list is replaced with a copy of the push's list, so repeated pushes do not add
            // duplicate favourite ids. PullMountData then overwrites it with the push's own list.
            LoveMountsId = new List<int>(mountPush.love_mounts_id);
        }
    }

    public int GetLoveCount()
    {
        return LoveMountsId.Count;
    }

    /// <summary>
    /// Returns the first case-0 item whose table slot equals pos, or null. Other code uses it as
    /// the item currently in that slot.
    /// </summary>
    public EquipData GetMunEquipDataByPos(int pos)
    {
        if (mequips == null)
        {
            return null;
        }
        return mequips.Find(x =>
            {
                if (x.m_tableData != null && x.m_tableData.pos == pos && x.m_equipID.case_id == 0)
                {
                    return true;
                }
                return false;
            }
            );
    }

    public bool CheckEquipBetter(EquipData equip)
    {
        if (equip != null && equip.m_tableData != null)
        {
            EquipData ed = GetMunEquipDataByPos(equip.m_tableData.pos);
            // Both level checks are strict. A player at level 40 does not qualify for a level-40
            // item, or for a slot whose open level is 40.
            if (CAccMgr.Instance.Level > equip.m_tableData.level && CAccMgr.Instance.Level > GetEquipOpenLevelByPos(equip.m_tableData.pos))
            {
                // Better means the slot is empty, or the new item has more stars than the current
                // one.
                if (ed == null || ((ed.m_tableData != null && equip.m_tableData != null && ed.m_tableData.star < equip.m_tableData.star)))
                {
                    return true;
                }
            }
        }
        return false;
    }

    public string GetMountAttrAdvText(AttrAdv attrAdv,bool showEm=true,bool showLevel=false)
    {
        string msg = "";
        if (attrAdv != null)
        {
            // An empty affix (id -1) gives the placeholder text coloured with quality 0, unless
            // showEm is false.
            if (attrAdv.attradv_id == -1&& showEm)
            {
                msg = TortaDorString.LinkString(WindowRoot.GetQualityColorByQuality(0), msg, TextData.GetText(2000554));
                return msg;
            }



            // Returns an empty string when the affix id has no info entry. Otherwise each positive
            // stat is appended in the order below, then coloured by the affix quality. For
            // example, hp 120 and attack 0 gives only the hp text followed by +120.
            ResMountEquipInfo resInfo = (ResMountEquipInfo)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMountEquipInfoList>(attrAdv.attradv_id);
            if (resInfo != null)
            {
                GetAvatarAttrText(ref msg, 2306, attrAdv.attradv_hp);
                GetAvatarAttrText(ref msg, 2307, attrAdv.attradv_attack);
                GetAvatarAttrText(ref msg, 2309, attrAdv.attradv_defense);
                GetAvatarAttrText(ref msg, 2310, attrAdv.attradv_magicDefense);
                GetAvatarAttrText(ref msg, 2313, attrAdv.attradv_crit);
                GetAvatarAttrText(ref msg, 2311, attrAdv.attradv_hit);
                GetAvatarAttrText(ref msg, 2312, attrAdv.attradv_dodge);

               
                msg = TortaDorString.LinkString(WindowRoot.GetQualityColorByQuality(resInfo.quality), msg);

                if (showLevel)
                {
                    // Appends the affix level in brackets after the coloured text.
                    msg = TortaDorString.LinkString(msg," (", resInfo.level, TextData.GetText(2003105), ")");
                }

            }
        }

        return msg;
    }

    private void GetAvatarAttrText(ref string str, int attrTextID, int num)
    {
        // Zero and negative values are left out of the text.
        if (num > 0)
        {
            str = TortaDorString.LinkString(str, TextData.GetText(attrTextID), "+", num);
        }
    }

    /// <summary>
    /// 整理装备列表
    /// </summary>
    public void UpdateEquipData()
    {
        // Items with case_id 0 go to mequips and all others to the bag list. Only the bag is
        // sorted, by equip id descending: 120, 305, 210 become 305, 210, 120.
        if (allEquips != null)
        {
            unmequips.Clear();
            mequips.Clear();
            for (int i = 0; i < allEquips.Count; ++i)
            {
                if (allEquips[i].m_equipID.case_id != 0)
                {
                    unmequips.Add(allEquips[i]);
                }
                else
                {
                    mequips.Add(allEquips[i]);
                }
            }
            unmequips.Sort((a, b) =>
                {
                    return b.m_equipID.equip_id - a.m_equipID.equip_id;
                }
            );
        }
    }

    public int GetMountPower()
    {
        // Sums the owned mounts' table scores and the scores of the slot items.
        return GetMountModelPower() + GetMountModelEquipPower();
    }
    public int GetMountModelPower()
    {
        MountItem mt = null;
        int power = 0;

        for (int i = 0; i < MountIds.Count; ++i)
        {
            MountItems.TryGetValue(MountIds[i], out mt);
            if (mt != null && mt.m_mountCfg != null)
            {
                // Counts mounts whose limit is in the future or negative (permanent). A limit of 0
                // (not activated or expired) adds nothing.
                if (mt.limitTime > TimerSys.Instance.GetCurrentDateTimeLong() || mt.limitTime < 0)
                {
                    power += mt.m_mountCfg.score;
                }
            }
        }
        return power;
    }
    public int GetMountModelEquipPower()
    {
        int power = 0;
        for (int i = 0; i < mequips.Count; ++i)
        {
            // Only slot items count; bag items add nothing to power.
            power += mequips[i].m_score;
        }
        return power;
    }
    /// <summary>
    /// 临时做法随机一个坐骑id。
    /// </summary>
    /// <returns></returns>
    public int GetUpMountId()
    {
        if (LoveMountsId != null && LoveMountsId.Count > 0)
        {
            // The upper bound of Next is exclusive, so any favourite can be picked. Zero is
            // returned when there are none, which MountUpDown ignores.
            System.Random ra = new System.Random();
            return LoveMountsId[ra.Next(0, LoveMountsId.Count)];
        }
        return 0;
    }

    public int GetEquipOpenLevelByPos(int pos)
    {
        // Each slot's open level sits in its own constants row: slot 3 reads row 501613.
        return (int)ConstantsData.GetValue(501610 + pos);
    }

    /// <summary>
    /// 是否有小红点
    /// </summary>
    /// <returns></returns>
    public bool CheckRedPoint()
    {
        //有没有坐骑可激活或者续期。
        for (int i = 0; i < MountIds.Count; ++i)
        {
            // A positive activeTime means activation time is waiting to be used; MountUpDown
            // action 5 sets it to 0. Permanent mounts (-1) do not trigger the dot.
            if (MountItems.ContainsKey(MountIds[i]) && MountItems[MountIds[i]].activeTime > 0)
            {
                return true;
            }
        }

        //有没有装备可觉醒或者升级或者更好的装备可穿,有词条可替换
        for (int i = 0; i < mequips.Count; ++i)
        {
            // For slot items, an awake counts only at quality 7 or above, while a level-up counts
            // at any quality (see CheckEquipRedPoint).
            if(CheckEquipRedPoint(mequips[i]))
            {
                return true;
            }
        }

        // Bag items trigger the dot if they beat the slot item or could replace one of its
        // affixes. Every check stops at the first hit.
        for (int i = 0; i < unmequips.Count; ++i)
        {
            if (unmequips[i] != null && unmequips[i].m_tableData != null)
            {
                if (Instance.CheckEquipBetter(unmequips[i]))
                {
                    return true;
                }
            }
            if (CheckBagCanJingLian(Instance.unmequips[i]))
            {
                return true;
            }
        }

       
        return false;
    }

    /// <summary>
    /// 背包中装备是否可以替换身上的词条
    /// </summary>
    /// <param name="bi"></param>
    /// <returns></returns>
    public bool CheckBagCanJingLian(EquipData bi)
    {
        if (bi != null && bi.m_tableData != null)
        {
            // The bag item is compared with the slot item in the same table slot; an empty slot
            // never triggers.
            EquipData ed = GetMunEquipDataByPos(bi.m_tableData.pos);
            if (ed != null)
            {
                if(CheckJingLianRedPoint(ed,bi))
                {
                    return true;
                }
            }
        }
        return false;
    }

    public bool CheckEquipRedPoint(EquipData ed)
    {
        // The awake check needs quality 7 or above, while the up-level check alone is enough at
        // any quality.
        return (EquipSys.Instance.CheckCanAwake(ed) && ed.m_mountEquipQuality >= 7) || EquipSys.CheckCanUpLevel(ed);
    }

    public bool CheckJingLianRedPoint(EquipData ed,EquipData nowEquip)
    {
        // True if any affix of the slot item is empty (-1). It is also true if an affix has lower
        // quality than the bag item at no higher level, or the bag item's quality is at least 5
        // and the affix level is lower. For example, an affix of quality 4 and level 10 against a
        // bag item of quality 5 and level 10 returns true.
        if (ed != null && ed.m_attrAdv != null)
        {
            for (int i = 0; i < ed.m_attrAdv.Count; ++i)
            {
                if (ed.m_attrAdv[i].attradv_id == -1)
                {
                    return true;
                }
                else
                {
                    ResMountEquipInfo resInfo =
                       (ResMountEquipInfo)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMountEquipInfoList>(ed.m_attrAdv[i].attradv_id);
                    if (resInfo != null && resInfo.quality < nowEquip.m_mountEquipQuality && resInfo.level <= nowEquip.m_tableData.level)
                    {
                        return true;
                    }

                    if (resInfo != null && nowEquip.m_mountEquipQuality >= 5 && resInfo.level < nowEquip.m_tableData.level)
                    {
                        return true;
                    }
                }
                
            }
        }
        return false;
    }
#endregion

#region 坐骑音效

	/// <summary>
	/// 播放坐骑sound,
	/// </summary>
	/// <param name="soundName">Sound name.</param>
	/// <param name="isloop">If set to <c>true</c> isloop.</param>
	public void PlayMountSound(string soundName,bool isloop = false)
	{
		// The shared AudioSource is added to the system's own GameObject the first time a sound
		// plays.
		if(m_MountAudio == null)
		{
			m_MountAudio = TortaDorTools.GetOrAddComponent<AudioSource>(this.gameObject);
		}

		AudioSource source = null;
		if(m_mountAudioDic.ContainsKey(soundName))
		{
			source = m_mountAudioDic[soundName];
		}
		else
		{
			// A sound not yet cached is loaded once. Only a loaded object that carries an
			// AudioSource is kept; otherwise the name is loaded again on the next call.
			GameObject sound =(GameObject)ResourceMgr.InitAsset(RessType.RT_MountSounds,soundName);
			if(sound != null)
			{
				source = sound.GetComponent<AudioSource>();
				if(source != null)
				{
					m_mountAudioDic.Add(soundName,source);
				}
			}
			
		}
		// With one shared source, a new clip replaces whatever was playing. Without a main camera,
		// or with sound turned off, playback stops instead. A missing source or clip leaves the
		// current sound unchanged.
		if (source != null && source.clip != null)
		{
			if(Camera.main != null && source.clip != null && SoundManager.isPlaySound)
			{
				m_MountAudio.clip = source.clip;
				m_MountAudio.volume = source.volume;
				m_MountAudio.loop = isloop;	
				m_MountAudio.Play();
			}
			else
			{
				m_MountAudio.Stop();
			}
		}

	}
	public void PlayMountSound(int mountId ,int action)
	{
		// An unknown mount id stops the current sound.
		ResMount resMount = (ResMount)ResourceSys.Instance.GetEntry<ResMountList>(mountId);
		if( resMount == null)
		{
			StopMountSound();
			return;
		}


		// Action 1 plays the standby sound once; any other action loops the run sound.
		if(action == 1)
		{
			PlayMountSound(resMount.soundStandby);
		}
		else
		{
			PlayMountSound(resMount.soundRun, true);
		}
	}

	public void StopMountSound()
	{
		if(m_MountAudio != null)
		{
			m_MountAudio.Stop();
		}
	}
#endregion


    #region 网络消息

	/// <summary>
	/// 注册窗体的网络消息
	/// </summary>
	public void RegsiterNetPush()
	{
        // Registers the three server pushes for mount data, equipment changes and other players'
        // mount changes. It runs from Init through InitWindowParam.
        CNetSys.Instance.registerMsgDeal(tortador.CS_CMD.SC_LOGIC_CMD_MOUNT_GET_PUSH, MountGetPush);
        CNetSys.Instance.registerMsgDeal(tortador.CS_CMD.SC_LOGIC_CMD_MEQUIP_CHANGE, (msg) =>
            {
                MountEquipGetPush(msg);
            }
        );
        CNetSys.Instance.registerMsgDeal(tortador.CS_CMD.SC_LOGIC_CMD_MOUNT_CHANGE, ScenePlayerChangeMountPush);
    }

    /// <summary>
    /// 坐骑数据推送。（激活坐骑，续费坐骑，到期删除坐骑）
    /// </summary>
    /// <param name="msg"></param>
    private void MountGetPush(tortador.SCPackage msg)
    {
        // Refreshes mount times and favourites only; EquipMountID and the ride record are left
        // unchanged.
        if (msg == null || msg.body == null || msg.body.mountGetPush == null)
        {
            return;
        }
        UpdateMountItems(msg.body.mountGetPush);
        EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshMainUIRedPoint);
    }

    private void ScenePlayerChangeMountPush(tortador.SCPackage msg)
    {
        if (msg == null || msg.body == null || msg.body.mountChangePush == null)
        {
            return;
        }
        // Other players' mount changes are not forwarded while in a country-border map.
        if (!RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            EventSys.Instance.AddEvent(EEventType.MountSelectChangeInScene, msg.body.mountChangePush.rid, msg.body.mountChangePush.mount_id);
        }
    }

    /// <summary>
    /// 当前坐骑装备数据推送。这个改变了，坐骑模型上的词条详细信息也必须改变， 0是后台点击请求，-1是后台推送给客户端
    /// </summary>
    /// <param name="msg"></param>
    private void MountEquipGetPush(tortador.SCPackage msg,int caseid=-1,bool needEvent=true)
    {
        // Deletions run before additions, so a delete never removes an entry added by the same
        // message. Entries are matched on both equip id and case id.
        if (msg != null && msg.body != null && msg.body.mequipChangeRsp != null)
        {
            MEquip temp;
            if (msg.body.mequipChangeRsp.delMEquips != null)
            {
                for (int i = 0; i < msg.body.mequipChangeRsp.delMEquips.Count; ++i)
                {
                    temp = msg.body.mequipChangeRsp.delMEquips[i];
                    int indext = allEquips.FindIndex(x => { return (x.m_equipID.equip_id == temp.mequip_id && x.m_equipID.case_id == temp.case_id); });
                    if (indext != -1)
                    {
                        allEquips.RemoveAt(indext);
                    }
                }
            }

            if (msg.body.mequipChangeRsp.addMEquips != null)
            {
                for (int i = 0; i < msg.body.mequipChangeRsp.addMEquips.Count; ++i)
                {
                    temp = msg.body.mequipChangeRsp.addMEquips[i];
                    EquipData ed = new EquipData(temp);
                    allEquips.Add(ed);
                }
            }

            if (msg.body.mequipChangeRsp.dataChange != null)
            {
                for (int i = 0; i < msg.body.mequipChangeRsp.dataChange.Count; ++i)
                {
                    temp = msg.body.mequipChangeRsp.dataChange[i];
                    int index = -1;
                    // When a caseid is given, a changed item is found under that case id instead
                    // of the one in the message. MEquipAwakeUpgrade passes the id it sent with the
                    // request.
                    if (caseid != -1)
                    {
                        index = allEquips.FindIndex(x => { return (x.m_equipID.equip_id == temp.mequip_id && x.m_equipID.case_id == caseid); });
                    }
                    else
                    {
                        index = allEquips.FindIndex(x => { return (x.m_equipID.equip_id == temp.mequip_id && x.m_equipID.case_id == temp.case_id); });
                    }
                    if (index != -1)
                    {
                        // The entry is replaced by a new EquipData object, so other code that
                        // still holds the old object sees old data. Changes that match nothing are
                        // dropped.
                        allEquips[index] = new EquipData(temp);

                    }
                }
            }
            // The lists are repartitioned before the refresh and power events are raised, so
            // handlers read the updated data. The red-point refresh runs even when needEvent is
            // false.
            if (needEvent)
            {
                UpdateEquipData();
                EventSys.Instance.AddEvent(EEventType.RefreshMountEquip);
                //强化了一条，刷新数据
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.MountSys);
            }
            EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshMainUIRedPoint);
        }
    }



#endregion

#region 网络请求

//-------------------------------坐骑装备类型------------------------------
    /// <summary>
    /// 坐骑装备穿戴或者脱下
    /// </summary>
    /// <param name="action">操作类型。1穿戴  2脱下</param>
    /// <param name="mequip_id">坐骑装备ID</param>
    /// <param name="case_id">坐骑装备实例ID</param>
    /// <param name="ac">操作成功后回调</param>
    public void EquipUpDown(int action,int mequip_id,int case_id,System.Action ac)
    {
        // action follows MOPERATE_TYPE (1 put on, 2 take off). The reply is applied as an
        // equipment-change message before the callback runs, so the callback sees the
        // repartitioned lists.
        CSPackageBody b = new CSPackageBody();
        b.mequipUpDownReq = new CSMEquipUpDownReq();
        b.mequipUpDownReq.action = action;
        b.mequipUpDownReq.mequip_id = mequip_id;
        b.mequipUpDownReq.case_id = case_id;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_MEQUIP_UP_DOWN, b, (msg) =>
            {
                MountEquipGetPush(msg, -1, true);
                if (ac != null)
                {
                    ac.Invoke();
                }
            }
        );
    }


    public void MountUpDown(int action, int mount_id)
    {
        // Id 0 means no mount and sends nothing; GetUpMountId returns it when there are no
        // favourites.
        if (mount_id == 0)
        {
            return;
        }
        CSPackageBody b = new CSPackageBody();
        b.mountUpDownReq = new CSMountUpDownReq();
        b.mountUpDownReq.action = action;
        b.mountUpDownReq.mount_id = mount_id;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_MOUNT_UP_DOWN, b, (msg) =>
            {
                // The reply's content is not read; the local state changes according to the action
                // that was sent.
                switch (action)
                {
                    case 1:
                        {
                            EquipMountID = mount_id;
                        }
                        break;
                    case 2:
                        {
                            EquipMountID = 0;
                        }
                        break;
                    case 3:
                    case 4:
                        {
                            if (MountItems.ContainsKey(mount_id))
                            {
                                MountItems[mount_id].islove = (action == 3);
                            }
                            if (action == 3)
                            {
                                // Actions 3 and 4 set or clear the favourite flag. The list is
                                // guarded both ways, so repeating a request does not add a
                                // duplicate or fail.
                                if (!LoveMountsId.Contains(mount_id))
                                {
                                    LoveMountsId.Add(mount_id);
                                }
                            }
                            else
                            {
                                if (LoveMountsId.Contains(mount_id))
                                {
                                    LoveMountsId.Remove(mount_id);
                                }
                            }
                            EventSys.Instance.AddEvent(EEventType.RefreshMount);
                        }
                        break;
                    case 5:
                        {
                            if (MountItems.ContainsKey(mount_id))
                            {
                                // Activation makes the mount permanent (limit -1) when its pending
                                // time is -1 or its total owned time reaches the constant day
                                // count. Otherwise the limit becomes now plus the pending time
                                // (1,000,000 + 86,400 = 1,086,400) and the mount is queued for
                                // expiry.
                                if (MountItems[mount_id].activeTime == -1 ||
                                    MountItems[mount_id].totalTime >= ConstantsData.GetValue(501602) * 86400)
                                {
                                    MountItems[mount_id].limitTime = -1;
                                }
                                else
                                {
                                    MountItems[mount_id].limitTime = TimerSys.Instance.GetCurrentDateTimeLong() + MountItems[mount_id].activeTime;
                                    m_needCheckMountIds.Add(mount_id);
                                }
                                // Zeroing the pending time clears this mount's red-point reason.
                                MountItems[mount_id].activeTime = 0;
                            }
                            EventSys.Instance.AddEvent(EEventType.RefreshMount);
                            EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshMainUIRedPoint);
                            //激活坐骑，刷新数据.
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.MountSys);
							DataEyeSys.Instance.onEventActiveMount(mount_id);
                        }
                        break;
                    default:
                        break;
                }

            }
        );
    }


    /// <summary>
    /// 坐骑装备开始觉醒
    /// </summary>
    /// <param name="action"></param>
    /// <param name="mequip_id"></param>
    /// <param name="case_id"></param>
    /// <param name="is_diamond"></param>
    /// <param name="ac"></param>
    public void MEquipAwakeUpgrade(int action, int mequip_id, int case_id, int is_diamond, Action<EquipData> ac, Action failAc = null)
    {
        // action follows MOPERATE_TYPE; 4 sells. case_id is passed to MountEquipGetPush so the
        // changed entry is found under the case id it had before the request.
        CSPackageBody b = new CSPackageBody();
        b.mequipAwakeUpgradeReq = new CSMEquipAwakeUpgradeReq();
        b.mequipAwakeUpgradeReq.action = action;
        b.mequipAwakeUpgradeReq.mequip_id = mequip_id;
        b.mequipAwakeUpgradeReq.case_id = case_id;
        b.mequipAwakeUpgradeReq.is_diamond = is_diamond;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_MEQUIP_AWAKE_UPGRADE, b, msg =>
        {
            MountEquipGetPush(msg, case_id, true);
            //新数据装备
            if (ac != null)
            {
                // The callback gets a new EquipData built from the first added item, or else from
                // the first changed item. It is null when the reply holds neither, and it is a
                // different object from the one stored in allEquips.
                EquipData ed = null;
                if (msg != null && msg.body != null && msg.body.mequipChangeRsp != null)
                {
                    if (msg.body.mequipChangeRsp.addMEquips != null && msg.body.mequipChangeRsp.addMEquips.Count > 0)
                    {
                        ed = new EquipData(msg.body.mequipChangeRsp.addMEquips[0]);
                    }
                    else if (msg.body.mequipChangeRsp.dataChange != null && msg.body.mequipChangeRsp.dataChange.Count > 0)
                    {
                        ed = new EquipData(msg.body.mequipChangeRsp.dataChange[0]);
                    }
                }
                ac.Invoke(ed);
            }
			DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_AwakeMountEquip);
        }, () =>
            {
                // Runs the failure callback when the send reports failure instead of a reply.
                if (failAc != null)
                {
                    failAc.Invoke();
                }
            }
        );
    }

    /// <summary>
    /// 坐骑装备开始洗词条
    /// </summary>
    /// <param name="mequip_id"></param>
    /// <param name="id"></param>
    /// <param name="target_mequip_id"></param>
    /// <param name="target_case_id"></param>
    /// <param name="ac"></param>
    public void MEquipQuenching(int mequip_id, int id, int target_mequip_id, int target_case_id, Action<int> ac)
    {
        CSPackageBody b = new CSPackageBody();
        b.mequipQuenchingReq = new CSMEquipQuenchingReq();
        b.mequipQuenchingReq.mequip_id = mequip_id;
        b.mequipQuenchingReq.id = id;
        b.mequipQuenchingReq.target_mequip_id = target_mequip_id;
        b.mequipQuenchingReq.target_case_id = target_case_id;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_MEQUIP_QUENCHING, b, (msg) =>
            {
                if (msg != null && msg.body != null && msg.body.mequipQuenchingRsp != null)
                {
                    // The reply names at most one deleted item, the consumed source equipment. The
                    // lists are repartitioned only when it is present.
                    if (msg.body.mequipQuenchingRsp.delMEquips != null)
                    {
                        MEquip temp = msg.body.mequipQuenchingRsp.delMEquips;
                        int indext = allEquips.FindIndex(x => { return (x.m_equipID.equip_id == temp.mequip_id && x.m_equipID.case_id == temp.case_id); });
                        if (indext != -1)
                        {
                            allEquips.RemoveAt(indext);
                        }
                        UpdateEquipData();
                        EventSys.Instance.AddEvent(EEventType.RefreshMountEquip);
                    }
                    if (ac != null)
                    {
                        ac(msg.body.mequipQuenchingRsp.id);
                    }
					DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_RefineMountEquip);

					// Reads the affix on the equipment currently selected in
					// MountEquipJinglianWindow, so that window's SelectMountEquip must be set when
					// the reply arrives. Affixes of quality 7 or above also send a second
					// analytics event.
					int index = msg.body.mequipQuenchingRsp.id - 1;//id从1开始的
					if (MountEquipJinglianWindow.SelectMountEquip.m_attrAdv != null && MountEquipJinglianWindow.SelectMountEquip.m_attrAdv.Count > index)
					{

						AttrAdv attradv = MountEquipJinglianWindow.SelectMountEquip.m_attrAdv[index];
						//拿到新改变的词条序列吧
						if (attradv != null)
						{
							ResMountEquipInfo resinfo = (ResMountEquipInfo)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMountEquipInfoList>(attradv.attradv_id);
							if (resinfo != null && resinfo.quality >= 7)
							{
								DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_RefineMountEquipOrange);
							}
						}
					}
                }
            }
        );
    }


    /// <summary>
    /// 选择加锁的拿回操作
    /// </summary>
    /// <param name="action"></param>
    /// <param name="mequip_id"></param>
    /// <param name="id"></param>
    /// <param name="ac"></param>
    public void MEquipQuenchingAfter(int action, int mequip_id, int id, Action ac)
    {
        CSPackageBody b = new CSPackageBody();
        b.mequipQuenchingAfterReq = new CSMEquipQuenchingAfterReq();
        b.mequipQuenchingAfterReq.action = action;
        b.mequipQuenchingAfterReq.mequip_id = mequip_id;
        b.mequipQuenchingAfterReq.id = id;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_MEQUIP_QUENCHING_AFTER, b, (msg) =>
             {
                 // The reply is applied as an equipment-change message before the callback runs.
                 MountEquipGetPush(msg, -1, true);
                 if (ac != null)
                 {
                     ac.Invoke();
                 }
             }
        );
    }

    /// <summary>
    /// 获取背包坐骑装备信息
    /// </summary>
    /// <param name="mequip_id"></param>
    /// <param name="ac"></param>
    public void GetMEquipInfo(int mequip_id, int case_id, Action<EquipData> ac)
    {
        CSPackageBody b = new CSPackageBody();
        b.getMEquipInfoReq = new CSGetMEquipInfoReq();
        b.getMEquipInfoReq.mequip_id = mequip_id;
        b.getMEquipInfoReq.case_id = case_id;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_MEQUIP_GET_INFO, b, msg =>
        {
            // The lists are refreshed only when a callback was given. The same new object replaces
            // the entry in allEquips and in the bag list, while mequips keeps its old object.
            if (msg != null && msg.body != null && msg.body.getMEquipInfoRsp != null && msg.body.getMEquipInfoRsp.mequip_info != null)
            {
                if (ac != null)
                {
                    EquipData ed = new EquipData(msg.body.getMEquipInfoRsp.mequip_info);
                    int index = allEquips.FindIndex(x => { return (x.m_equipID.equip_id == mequip_id && x.m_equipID.case_id == case_id); });
                    int bagIndex = unmequips.FindIndex(x => { return (x.m_equipID.equip_id == mequip_id && x.m_equipID.case_id == case_id); });
                    if (index != -1)
                    {
                        allEquips[index] = ed;
                    }
                    if (bagIndex != -1)
                    {
                        unmequips[bagIndex] = ed;
                    }

                    ac.Invoke(ed);
                }
            }
        }
        );
    }


    /// <summary>
    /// 出售坐骑装备
    /// </summary>
    /// <param name="equips"></param>
    public void MequipSell(List<EquipData> equips, NetMsgCallBack onSend = null)
    {
        CSPackageBody b = new CSPackageBody();
        b.newMequipSellReq = new CSNewMequipSellReq();
        // Items are grouped by equip id, one entry per case id, and each entry's quality field
        // counts the sold items with that case id. Three items of id 50 with case ids -1, -1 and 7
        // become one group holding {-1, 2} and {7, 1}.
        for (int i = 0; i < equips.Count; ++i)
        {
            EquipData equip = equips[i];
            int indext = b.newMequipSellReq.sells.FindIndex(x => { return x.mequip_id == equip.m_equipID.equip_id; });
            if (indext != -1)
            {
                int index = b.newMequipSellReq.sells[indext].sampleMEquipeds.FindIndex(x => x.case_id == equip.m_equipID.case_id);
                if (index != -1)
                {
                    b.newMequipSellReq.sells[indext].sampleMEquipeds[index].quality++;
                }
                else
                {
                    SampleMEquiped sm = new SampleMEquiped();
                    sm.case_id = equip.m_equipID.case_id;
                    sm.quality = 1;
                    b.newMequipSellReq.sells[indext].sampleMEquipeds.Add(sm);
                }
            }
            else
            {
                UnMEquiped um = new UnMEquiped();
                um.mequip_id = equip.m_equipID.equip_id;
                SampleMEquiped sm = new SampleMEquiped();
                sm.case_id = equip.m_equipID.case_id;
                sm.quality = 1;
                um.sampleMEquipeds.Add(sm);
                b.newMequipSellReq.sells.Add(um);
            }
        }
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_MEQUIP_NEWSELL, b,
            (msg) =>
            {
                //删除出售的装备
                for (int i = 0; i < equips.Count; ++i)
                {
                    int index = allEquips.FindIndex(x => { return (x.m_equipID.equip_id == equips[i].m_equipID.equip_id && x.m_equipID.case_id == equips[i].m_equipID.case_id); });
                    if (index != -1)
                    {
                        allEquips.RemoveAt(index);
                    }
                }
                UpdateEquipData();
                EventSys.Instance.AddEvent(EEventType.RefreshMountEquip);
                if (onSend != null)
                {
                    onSend(msg);
                }
            }
        );
    }


    #endregion

    /// <summary>
    /// 坐骑实例信息
    /// </summary>
    public class CMountInfo
    {
        /// <summary>
        /// Links one mount object to its owner. CreateMountObject fills the owner id, table id and
        /// both GameObjects; the other Init overloads fill the scene objects and the creature
        /// separately.
        /// </summary>
        public long m_ownerRid;
        public GameObject m_ownerGB;
        public int m_resID;
        public GameObject m_selfGB;
        public SceneObject m_ownerSo;
        public SceneObject m_selfSo;
        public Creature m_creature;

        public void Init(int mountID, long rid, GameObject ownerGB, GameObject selfGB)
        {
            m_resID = mountID;
            m_ownerRid = rid;
            m_ownerGB = ownerGB;
            m_selfGB = selfGB;
        }

        public void Init(SceneObject ownerSo, SceneObject selfSo)
        {
            m_ownerSo = ownerSo;
            m_selfSo = selfSo;
        }

        public void Init(Creature creature)
        {
            m_creature = creature;
        }

        /// <summary>
        /// Clears only the owner scene object and the creature. The GameObjects, ids and m_selfSo
        /// are kept, so CheckLegal gives the same result after Reset.
        /// </summary>
        public void Reset()
        {
            m_ownerSo = null;
            m_creature = null;
        }

        public bool CheckLegal()
        {
            // Legal only after the GameObject overload of Init has been given both objects, which
            // CreateMountObject does only when instantiation succeeds.
            if (m_ownerGB != null && m_selfGB != null)
            {
                return true;
            }
            return false;
        }
    }
}
