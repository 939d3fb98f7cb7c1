/*
 * Owns one instance each of the common, fish, weapon and mount animator controllers, and makes one
 * of the last three current so the character's animator and held weapons follow its mode. Start
 * calls ForceInit once. ForceInit gets or adds the AnimMgr, initialises every controller,
 * subscribes event handlers and selects weapon mode; ReInitPara clears that state so a later
 * ForceInit repeats it. ChangeCCType cancels the outgoing controller before activating the next,
 * and when entering mount mode it first copies the weapon controller's prefabs across.
 * GetOrAddAOController caches override controllers by name, so each is built from a loaded
 * animator only once per component.
 */
using UnityEngine;
using tortador;
using System.Collections.Generic;

public class AnimatorControllerMgr : TortaDorMonoBehaviour {

    private CommonAnimatorController m_commonCC = new CommonAnimatorController();
    private FishAnimatorController m_fishCC = new FishAnimatorController();
    private WeaponAnimatorController m_weaponCC = new WeaponAnimatorController();
	private MountAnimatorController m_mountCC = new MountAnimatorController();

    /// <summary>
    /// Starts as a base controller whose virtual hooks are empty, so the first ChangeCCType can
    /// cancel it without a null check; Init then replaces it with the weapon controller.
    /// </summary>
    private BaseAnimatorController m_curCC = new BaseAnimatorController();

    public AnimMgr m_animMgr;

    public PlayerControllerBase m_playerContrller; //场景角色，这个要设置
    //这个参数外面去设置
    public bool m_isInScene;

    public bool m_isSelf;
    //这个参数外面去设置
    public long m_playerId;

    public EquipData m_weapon;
    //这个参数外面去设置
    public int RoleSex;

    //动画替换时需要保持的参数
    public float m_worldBossNPCScale = 1.0f;
    public bool m_isWorldBossNPC;
    public Vector3 m_weaponNodeRightScale = Vector3.one;

    public Vector3 m_weaponNodeLeftScale = Vector3.one;
	public const int CUT_SCENE_WEAPON_ID = 809000;
	public const int CUT_SCENE_WEAPON_LV = 20;

	public SceneObject m_so;
    public Creature _m_creature;
    /// <summary>
    /// The getter fetches the Creature component on a read that finds the field null, so a value
    /// set from outside is kept until it is set to null again.
    /// </summary>
    public Creature m_creature
    {
        set { _m_creature = value; }
        get
        {
            if (_m_creature == null)
            {
                _m_creature = GetComponent<Creature>();
            }

            return _m_creature;
        }
    }

    /// <summary>
    /// Write-only. Setting it makes sure the AnimMgr component exists, even before Init has run,
    /// and then forwards the value to the weapon controller.
    /// </summary>
    public int m_weaponType
    {
        set
        {
            if (m_animMgr == null)
            {
                InitAnimMgr();
            }
            m_weaponCC.m_weaponType = value;
        }
    }

	public int m_level;

	public int m_prefession;

	public bool m_wingHide;

    //用于换装时	广具刷新
    public int m_wingLev = -1;
    public int m_wingAdv = -1;
    public WingAnimMgr wingAnimMgr;

    public bool m_isWeaponChangeOpen;

	//换装时孔信息需要保持
	public int m_clothesHoleLevel = -1;

	//弹弓等装备信息，用于换装
	public int m_elseClothesId = -1;//xiGuan or other cloths

    public string m_fuwenDragFxName = "";

    public enum CCType
    {
        None = 0,
        Weapon = 1,
        Fish = 2,
		Mount = 3,
    }

	/// <summary>
	/// Only Weapon, Fish and Mount map to a controller; any other value, including None, returns
	/// null.
	/// </summary>
	BaseAnimatorController GetCCByType(CCType type)
	{
		BaseAnimatorController ba = null;
		switch(type)
		{
		case CCType.Weapon:
			ba = m_weaponCC;
			break;
		case CCType.Fish:
			ba = m_fishCC;
			break;
		case CCType.Mount:
			ba = m_mountCC;
			break;
		default:
			break;
		}

		return ba;
	}

    private CCType m_ccType = CCType.None;
    /// <summary>
    /// An unchanged type returns at once, so cancel and activate side effects happen only on a real
    /// switch. For Mount, the weapon controller's left and right prefab references are copied onto
    /// the mount controller before ActivateController runs, so both point at the same weapon
    /// instances.
    /// </summary>
    public void ChangeCCType(CCType nextType)
    {
        if (nextType == m_ccType)
        {
            return;
        }
        m_ccType = nextType;
        m_curCC.CancelController();

		m_curCC = GetCCByType(nextType);

		if(nextType == CCType.Mount)
		{
			TransferRightWeaponFromWeaponToMount();
		}

		m_curCC.ActivateController();
    }

    void Start()
    {
        base.Start();
        // The cutscene init event is raised only for the local character outside the scene while
        // the game type is cutscene.
        if (m_isSelf == true && m_isInScene == false && GameState.m_currentGameType == GameType.TYPE_CutScene)
        {
            fty.AddEventNow(EEventType.CutScenePlayerInit, gameObject);
        }

        if (!m_isForceInit)
        {

            ForceInit();
        }
    }

    public bool m_isForceInit = false;

    /// <summary>
    /// The flag makes Init run at most once until ReInitPara clears it. Start and
    /// ChangeCCTypeAndActivateWeapon both go through here.
    /// </summary>
    public void ForceInit()
    {
        if (m_isForceInit)
        {
            return;
        }
        m_isForceInit = true;
        Init();
    }

    /// <summary>
    /// The AnimMgr is fetched first because the controllers use it. Weapon mode is selected last,
    /// after every controller, including mount, has been initialised.
    /// </summary>
    void Init()
    {
        m_animMgr = gameObject.GetOrAddComponent<AnimMgr>();
        InitCommonCC();
        InitFishCC();
        InitWeaponCC();
		InitMountCC();
        ChangeCCType(CCType.Weapon);

    }

    public int mainWeaponType = 1;

    /// <summary>
    /// Resets the state so the next ForceInit runs Init again and reselects the weapon mode even if
    /// it was active before. Init adds its event handlers again, so this object's handlers are
    /// removed here; that drops the base class's pause handler too, which does nothing here.
    /// </summary>
    public void ReInitPara()
    {
        m_ccType = CCType.None;
        m_isForceInit = false;
        EventSys.Instance.RemoveHander(this);
    }

    public void InitAnimMgr()
    {
        m_animMgr = gameObject.GetOrAddComponent<AnimMgr>();
    }

    /// <summary>
    /// Keyed by the final asset name, including any suffix added in GetOrAddAOController; cleared
    /// in OnDestroy.
    /// </summary>
    Dictionary<string, AnimatorOverrideController> m_saveAOController = new Dictionary<string, AnimatorOverrideController>();

    private void InitCommonCC()
    {
        m_commonCC.Init(this);

        // Only the local character listens for clothes refresh; the handler expects p1 to be an
        // int.
        if (m_isSelf)
        {
            GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_ClothesChangeRefresh, delegate(EEventType eventId, object p1, object p2)
            {
                m_commonCC.InitEvtHandler((int)p1);
            });
        }
    }

    private void InitFishCC()
    {
        // The fish controller and its handler exist only for characters in a scene.
        if (m_isInScene)
        {
            m_fishCC.Init(this);
            EventSys.Instance.AddHander(EEventType.Dradera_Msg_UpdateGrod, delegate(EEventType eventId, object p1, object p2)
            {
                int index = (int)p1;
                // The message is broadcast to every manager, so p2 names the target and all others
                // ignore it.
                if (((AnimatorControllerMgr)p2) != this)
                {
                    return;
                }

                // Index 0 switches back to weapon mode unless the stored index is already 0. A
                // move from index 0 to a nonzero index switches to fish mode and stores the index.
                // Any other change stays in fish mode and is passed to ChangeFishWeapon; for
                // example, going from 2 to 3 finds fish mode already active, so ChangeCCType
                // returns early.
                if (index == 0)
                {
                    if (m_fishCC.m_fishGrodIndex == 0)
                    {
                        return;
                    }
                    // The outgoing controller hides its weapon before the switch, and the new
                    // controller shows its own afterwards.
                    m_curCC.DisableWeapon();
                    ChangeCCType(CCType.Weapon);
                    m_curCC.ActivateWeapon();
                    return;
                }
                if (m_fishCC.m_fishGrodIndex == 0 && index != 0)
                {
                    m_curCC.DisableWeapon();
                    ChangeCCType(CCType.Fish);
                    m_fishCC.m_fishGrodIndex = index;
                    m_curCC.ActivateWeapon();
                    return;
                }
                ChangeCCType(CCType.Fish);
                m_fishCC.ChangeFishWeapon(p1, p2);
            });
        }
    }

    private void InitWeaponCC()
    {
        // Outside a scene the player controller is taken from this object; in a scene, only the
        // main city and guild territory states fetch a SceneObject.
        if (m_isInScene == false)
        {
            m_playerContrller = GetComponent<PlayerControllerBase>();

		}else
		{
			if(GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState || GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GuildTerritoryState)
			{
				m_so = GetComponent<SceneObject>();
			}
		}

        m_creature = GetComponent<Creature>();
        m_weaponCC.Init(this);
        // && binds tighter than ||, so this reads as (self and not in scene) or real-time PVP
        // state. In PVP inside a scene the handler is registered, but its own check ignores the
        // event.
        if (m_isSelf && !m_isInScene || RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            // King statue creatures never react to weapon change end.
            if (!(m_creature is CKingStatueCreature))
            {
                EventSys.Instance.AddHander(EEventType.ChangeWeaponEnd, delegate(EEventType eventId, object p1, object p2)
                {
                    if (!m_isInScene)
                    {
                        m_weaponCC.ChangeWeapon((long)p1);
                    }
                });
            }
        }
        EventSys.Instance.AddHander(EEventType.GuildPeachPartyChange, delegate(EEventType eventId, object p1, object p2)
        {
            m_weaponCC.ChangePeachOrWeapon(eventId, p1, p2);
        });

		EventSys.Instance.AddHander(EEventType.MountLeftHandWeaponHide, delegate(EEventType eventId, object p1, object p2)
		{
			// Acts only in mount mode, and only for the creature whose rid equals p1.
			if(m_ccType == CCType.Mount)
			{
				if(m_creature.m_rid == (long)p1)
				{
					m_mountCC.HideLeftWeapon();
				}
			}
		});
    }

	private void InitMountCC()
	{
		m_mountCC.Init(this);
	}

    //场景外变化武器时需要调用
    public void ChangeWeaponInScene()
    {
        // m_ccType is reset to None so ChangeCCType(Weapon) runs even in weapon mode; m_curCC
        // still refers to the previous controller, so that one is cancelled. If mount mode was
        // active, it switches back so the new prefabs are copied to the mount, then raises
        // MountLeftHandWeaponHide with this creature's rid for the handler registered in
        // InitWeaponCC.
        CCType currentType = m_ccType;
        m_ccType = CCType.None;
        ChangeCCType(CCType.Weapon);
        m_curCC.ActivateWeapon();

		if (currentType == CCType.Mount)
		{
			ChangeCCType(currentType);
			m_curCC.ActivateWeapon();

			if(m_creature != null)
			{
				EventSys.Instance.AddEvent(EEventType.MountLeftHandWeaponHide, m_creature.m_rid);
			}
		}
    }

    //切换坐骑时调用
    public void ChangeCCTypeAndActivateWeapon(CCType type)
    {
        // ForceInit runs first so the controllers exist before the switch.
        ForceInit();
        ChangeCCType(type);
        m_curCC.ActivateWeapon();
    }

	//获得当前武器预设节点
	//右武器节点获取转换，普通武器获得是WEAPON_Right_Trans,坐骑武器是WEAPON_Right_Trans_Fawzy
	private void TransferRightWeaponFromWeaponToMount()
	{
		// Copies references only; both controllers then share the same left and right GameObjects.
		m_mountCC.m_currentObject.m_weaponRightPrefab = m_weaponCC.m_currentObject.m_weaponRightPrefab;
		m_mountCC.m_currentObject.m_weaponLeftPrefab = m_weaponCC.m_currentObject.m_weaponLeftPrefab;
	}

    public WeaponObject GetCurrentUseWeaponObject()
    {
        if (m_curCC != null)
        {
            return m_curCC.m_currentObject;
        }
        return null;
    }

	//预设武器的过渡节点
	public Transform GetLeftWeaponTrans()
	{
		return m_weaponCC.GetLeftWeaponTrans ();
	}

    public void Remove()
    {
        m_curCC.Remove();
    }

    //获取当前正在使用的武器的set  (武器set在武器表DZ_Tb_weapon中)
    public int GetCurrentUseWeaponSet()
    {
        // Always reads the weapon controller, whatever mode is current.
        return m_weaponCC.m_currentObject.m_set;
    }


    public void ShowWeapon(bool show)
    {
        m_curCC.ShowWeapon(show);
    }

	protected void OnDestroy()
    {
        // Only the cache is cleared here; weapon instances are released by Remove, which acts on
        // the current controller alone.
        base.OnDestroy();

        m_saveAOController.Clear() ;

    }

	public void InitMountInfo(int horseID)
	{
		if (m_mountCC != null)
		{
			m_mountCC.m_horseID = horseID;
		}
	}

    public void RefreshWing()
    {
        if (m_commonCC != null) {
            m_commonCC.InitWing();
        }
    }

    //或取已经存在的动画状态机AnimatorOverrideController
    public AnimatorOverrideController GetOrAddAOController(RessType type, string aocName)
    {
		// 海外IOS_TRUNK包处理
		string aocName1 = LocalSys.Instance.IsOverSeaSmallIOSPrePublish () ? aocName + "_TW" : aocName;
        // The cache key carries the "_TW" suffix when LocalSys reports that prepublish state, so
        // the two variants are cached apart. On a miss, the asset is instantiated only so its
        // Animator's runtime controller can be wrapped in a new override controller. The instance
        // is then released through ResourceAdaptImp.
        if (!m_saveAOController.ContainsKey(aocName1))
        {
            GameObject rssType = (GameObject)ResourceMgr.GetInstantiateAsset(type, aocName1, RessStorgeType.RST_Never);

			Animator animator = rssType.GetComponent<Animator>();
            AnimatorOverrideController aoController = new AnimatorOverrideController();
            aoController.runtimeAnimatorController = animator.runtimeAnimatorController;
            m_saveAOController.Add(aocName1, aoController);
            ResourceAdaptImp.Instance.Destroy(type, rssType);
        }

        return m_saveAOController[aocName1];

    }

}
