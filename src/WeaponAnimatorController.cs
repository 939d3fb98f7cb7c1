/*
 * Builds, swaps and hides a character's weapon models and the animator override controllers that
 * go with them. InitWeaponData picks primary and alternate EquipData, depending on whether the
 * manager is self, a PVP enemy, in a cutscene or on a country border. It hands each piece of data
 * to InitWeaponObject, which loads the left and right models into the main or offhand WeaponObject
 * slot. It then keeps one slot as m_currentObject and frees the models of the other.
 * InitCurrentWeapon binds that slot's override controller to the character's Animator and places
 * the models on the hand nodes. ChangeWeapon flips between slots and refreshes skills and server
 * state, while ChangePeachOrWeapon hides the weapon in favour of a peach item and back.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;

public class WeaponAnimatorController : BaseAnimatorController
{
    /// <summary>
    /// Backing field for m_weaponType. In InitWeaponData, 0 keeps the main-weapon slot current and
    /// any other value keeps the offhand slot.
    /// </summary>
    private int _m_weaponType;

    public int m_weaponType
    {
        get
        {
            return _m_weaponType;
        }
        set
        {
            // The old value is read before assignment so a rebuild runs only on a real change;
            // assigning the value already held does nothing.
            var curType = _m_weaponType;
            _m_weaponType = value;
            if (curType != _m_weaponType)
            {
                // 切换了主副手，重置使用物
                InitWeaponData(PlayerAnimatorType.All);
            }
        }
    }

    public const int CUT_SCENE_WEAPON_ID = 809000; // 过场动画武器ID
    public const int CUT_SCENE_WEAPON_LV = 20;

    /// <summary>
    /// Fixed cutscene model names. InitWeaponObject splits them at '_' and uses the first segment
    /// to look up the animator override controller.
    /// </summary>
    private const string CUT_SCENE_WEAPONNAME = "gunzi_90"; //关注过场动画变身

    private const string CUT_SCENE_WEAPONNAME_LEFT = "quantao_left_80"; //关注过场动画变身
    private const string CUT_SCENE_WEAPONNAME_RIGHT = "quantao_right_80"; //关注过场动画变身

    public override void Init(AnimatorControllerMgr parentMgr)
    {
        base.Init(parentMgr);
    }

    public override void ActivateController()
    {
        // m_isInScene is tested first, so it wins over the cutscene and border checks.
        // InitWeaponData still forces Country whenever the border check passes, even after UI was
        // chosen here.
        if (m_parentMgr.m_isInScene)
        {
            InitWeaponData(PlayerAnimatorType.UI);
        }
        else if (CutSceneSys.Instance.CheckIsInCutScene())
        {
            InitWeaponData(PlayerAnimatorType.CutScene);
        }
        else if (RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            InitWeaponData(PlayerAnimatorType.Country);
        }
        else
        {
            InitWeaponData(PlayerAnimatorType.All);
        }
    }

    public override void CancelController()
    {
        ChangeState(m_currentObject, false);
    }

    // 处理解除主基状态的情况
    public override void ActivateWeapon()
    {
        ChangeState(m_currentObject, true);
        UpFishGrodOrWeaponState(m_currentObject);
    }

    public override void DisableWeapon()
    {
        ChangeState(m_currentObject, false);
    }

    public override void InitWeapon()
    {
        InitWeaponData(PlayerAnimatorType.All);
    }

    /// <summary>
    /// Calling order is Remove, choose the data, build both slots, pick the current slot and free
    /// the other, then InitCurrentWeapon. Any early return leaves the character without the steps
    /// after it.
    /// </summary>
    public void InitWeaponData(PlayerAnimatorType weapontype = PlayerAnimatorType.All)
    {
        //clear the old objects
        Remove();

        EquipData primaryweaponData = null;
        EquipData alternateWeaponData = null;
        bool isPVPBattle = (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.PVPState);

        // The border check overrides whatever animator type the caller passed in.
        if (RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            weapontype = PlayerAnimatorType.Country;
        }


        //get weapon data
        if (!m_parentMgr.m_isSelf)
        {
            if (m_parentMgr.m_weapon == null)
            {
                primaryweaponData = new EquipData(CUT_SCENE_WEAPON_ID);
            }
            else
            {
                primaryweaponData = m_parentMgr.m_weapon;
            }
        }
        else if (isPVPBattle && m_parentMgr.transform.GetComponent<Creature>().type != PointType.PT_Player)
        {
            //pvp else use selfdata
            primaryweaponData = GameRoot.GetGameSystem<PVPSys>().GetEnemyWeapon();
        }
        else
        {
            if (CutSceneSys.Instance.CheckIsInCutScene())
            {
                //cutscene use some data
                primaryweaponData = new EquipData(CUT_SCENE_WEAPON_ID, 0, CUT_SCENE_WEAPON_LV, 1, 200);
            }
            else
            {
                //use self weapon
                primaryweaponData = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal);
                alternateWeaponData = EquipSys.Instance.GetSecondaryWeapon(WeaponSwapType.Normal);
            }
        }

        // Without a usable primary weapon nothing is built.
        if (!EquipSys.CheckEquipAvailable(primaryweaponData))
        {
            return;
        }

        // A missing alternate aborts only outside PVP and only while weapon switching is open.
        // Otherwise the build goes on with the main weapon alone.
        if (!EquipSys.CheckEquipAvailable(alternateWeaponData))
        {
            if (!isPVPBattle && m_parentMgr.m_isWeaponChangeOpen)
            {
                return;
            }
        }

        // Recorded before any model loads; the wing animation below reads it.
        m_parentMgr.mainWeaponType = primaryweaponData.m_tableData.set;

        //init weapon model and animatorset
        if (EquipSys.CheckEquipAvailable(primaryweaponData))
        {
            InitWeaponObject(primaryweaponData, m_mainWeaponObject, WeaponType.MainWeapon, weapontype);
        }
        // In a PVP battle the offhand slot is never built here.
        if (!isPVPBattle)
        {
            if (EquipSys.CheckEquipAvailable(alternateWeaponData))
            {
                InitWeaponObject(alternateWeaponData, m_offhandWeaponObject, WeaponType.OffHandWeapon, weapontype);
            }
        }

        // In real-time PVP, for any creature other than the local account, the offhand comes from
        // KingStatueSys player data and replaces what was chosen above. If no data is found, the
        // method returns before a current slot is picked.
        if (m_parentMgr.m_playerContrller != null && m_parentMgr.m_playerContrller.m_creature != null && RealTimePVPSys.Instance.CheckIsRTPVPState() && m_parentMgr.m_playerContrller.m_creature.m_rid != CAccMgr.Instance.RID)
        {
            CRTPVPPlayerData rtpvpInfo = KingStatueSys.Instance.GetPlayDataFromCreature(m_parentMgr.m_playerContrller.m_creature);
            if (rtpvpInfo == null)
            {
                return;
            }

            alternateWeaponData = rtpvpInfo.FuWeapon;
            if (alternateWeaponData != null)
            {
                InitWeaponObject(alternateWeaponData, m_offhandWeaponObject, WeaponType.OffHandWeapon, weapontype);
            }            
        }

        //set current using weapon
        if (m_weaponType == 0)
        {
            m_currentObject = m_mainWeaponObject;
            FreeWeaponObject(m_offhandWeaponObject);
        }
        else
        {
            m_currentObject = m_offhandWeaponObject;
            FreeWeaponObject(m_mainWeaponObject);
        }

        InitCurrentWeapon();

        // 刷新一下c方的技能
        if (m_parentMgr.m_playerContrller != null && m_parentMgr.m_playerContrller.m_creature != null && !m_parentMgr.m_isInScene
            && GameState.GetGameType() != GameType.TYPE_PVP && GameState.GetGameType() != GameType.TYPE_TeamFuBen && GameState.GetGameType() != GameType.TYPE_GuildWarBattle
            && !m_parentMgr.m_isSelf)
        {
            m_parentMgr.m_playerContrller.InitAttackItem();
            m_parentMgr.m_playerContrller.m_creature.InitHighLightList();
        }

        if (m_parentMgr.wingAnimMgr != null)
        {
            m_parentMgr.wingAnimMgr.SetWingMoveAnim(m_parentMgr.RoleSex, m_parentMgr.mainWeaponType);
        }

        // Particles are hidden on characters whose RID differs from the local account.
        if (m_parentMgr != null && m_parentMgr.m_so != null && m_parentMgr.m_so.RID != CAccMgr.Instance.RID)
        {
            TortaDorTools.HidePlayerPartilce(m_parentMgr.gameObject);
        }
    }

    //init equipdata and map to monoobject
    private void InitWeaponObject(EquipData weapon, WeaponObject weaponObject, WeaponType weaponType, PlayerAnimatorType animatorType = PlayerAnimatorType.All)
    {
        GameObject weaponL = null;
        GameObject weaponR = null;
        Animator animatorL = null;
        Animator animatorR = null;
        string[] splitName = new string[0];
        string weaponOverControllerName = "";
        RessStorgeType cacheType = RessStorgeType.RST_Never;

        // A caching store type is requested only when this weapon's equip_id matches the local
        // player's equipped weapon in the same slot; otherwise RST_Never is kept.
        if (weaponType == WeaponType.MainWeapon)
        {
            if (EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal) != null && (EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal).m_equipID.equip_id == weapon.m_equipID.equip_id))
            {
                cacheType = ResourceMgr.GetCacheStoreType();
            }
        }
        else if (weaponType == WeaponType.OffHandWeapon)
        {
            if (EquipSys.Instance.GetSecondaryWeapon(WeaponSwapType.Normal) != null && (EquipSys.Instance.GetSecondaryWeapon(WeaponSwapType.Normal).m_equipID.equip_id == weapon.m_equipID.equip_id))
            {
                cacheType = ResourceMgr.GetCacheStoreType();
            }
        }
        // Names are cleared first so that a model that fails to load leaves an empty name in the
        // slot.
        weaponObject.m_leftWeaponName = "";
        weaponObject.m_rightWeaponName = "";
        weaponObject.m_weaponType = weaponType;
        // In a cutscene the weapon argument's models are ignored: the set comes from
        // m_curWeaponSet and the fixed names are used, two models when the secondary weapon is in
        // use.
        if (CutSceneSys.Instance.CheckIsInCutScene())
        {
            if (CutSceneSys.Instance.CheckUseSecondaryWeapon())
            {
                weaponObject.m_set = CutSceneSys.Instance.m_curWeaponSet;
                weaponL = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Weanpon, CUT_SCENE_WEAPONNAME_LEFT, cacheType);
                NGUITools.SetActive(weaponL, false);
                animatorR = weaponL.GetComponentInChildren<Animator>();
                InitWeaponScripts(weaponL, animatorR, weaponObject.m_set);
                weaponObject.m_weaponLeftPrefab = weaponL;
                weaponObject.m_leftWeaponName = CUT_SCENE_WEAPONNAME_LEFT;
                // splitName is overwritten by the right-hand name next, so only the last
                // assignment picks the controller.
                splitName = CUT_SCENE_WEAPONNAME_LEFT.Split('_');

                weaponR = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Weanpon, CUT_SCENE_WEAPONNAME_RIGHT, cacheType);
                NGUITools.SetActive(weaponR, false);
                animatorL = weaponR.GetComponentInChildren<Animator>();
                InitWeaponScripts(weaponR, animatorL, weaponObject.m_set);
                weaponObject.m_weaponRightPrefab = weaponR;
                weaponObject.m_rightWeaponName = CUT_SCENE_WEAPONNAME_RIGHT;
                splitName = CUT_SCENE_WEAPONNAME_RIGHT.Split('_');
            }
            else
            {
                weaponObject.m_set = CutSceneSys.Instance.m_curWeaponSet;
                weaponR = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Weanpon, CUT_SCENE_WEAPONNAME, cacheType);
                NGUITools.SetActive(weaponR, false);
                animatorL = weaponR.GetComponentInChildren<Animator>();
                InitWeaponScripts(weaponR, animatorL, weaponObject.m_set);
                weaponObject.m_weaponRightPrefab = weaponR;
                weaponObject.m_rightWeaponName = CUT_SCENE_WEAPONNAME;
                splitName = CUT_SCENE_WEAPONNAME.Split('_');
            }
        }
        else
        {
            weaponObject.m_set = weapon.m_tableData.set;
            if (EquipSys.CheckEquipAvailable(weapon))
            {
                if (weapon.m_tableData.model.Count > 0 && !weapon.m_tableData.model[0].Equals(""))
                {
                    string leftModelName = weapon.m_tableData.model[0];

                    // Until assets are ready, the trailing level digits are swapped for "00": 3
                    // characters are cut when equiplevel >= 100, else 2. Example: "abc_90" at
                    // level 90 becomes "abc_" + "00" = "abc_00", and "abc_120" at level 120 also
                    // becomes "abc_00".
                    if(!DownLoadSys.Instance.CheckIsAssetsReady())
                    {
                        int cutLen = weapon.m_tableData.equiplevel >= 100 ? 3 : 2;
                        leftModelName = leftModelName.Substring(0, leftModelName.Length - cutLen) + "00";
                    }

                    weaponL = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Weanpon, leftModelName, cacheType);
                    weaponObject.m_leftWeaponName = leftModelName;
                    if (weaponL != null)
                    {
                        animatorR = weaponL.GetComponentInChildren<Animator>();
                        // The model is parked far from the origin until it is attached to a hand
                        // node.
                        weaponL.transform.localPosition = new Vector3(10000, 10000, 10000);

                        // For sets 3 and 6 the left model starts visible; for every other set it
                        // starts hidden.
                        if (weaponObject.m_set == 3 || weaponObject.m_set == 6)//3:display fan in left hand
                        {
                            NGUITools.SetActive(weaponL, true);
                        }
                        else
                        {
                            NGUITools.SetActive(weaponL, false);
                        }

                        InitWeaponScripts(weaponL, animatorR, weaponObject.m_set);
                        weaponObject.m_weaponLeftPrefab = weaponL;
                        // The untrimmed table name is split here, so the controller lookup is the
                        // same whether or not assets are ready.
                        splitName = weapon.m_tableData.model[0].Split('_');
                    }
                }

                // The second model entry, when present and non-empty, goes through the same
                // trimming and loading as the first.
                if (weapon.m_tableData.model.Count > 1 && !string.IsNullOrEmpty(weapon.m_tableData.model[1]))
                {
                    string rightModelName = weapon.m_tableData.model[1];
                    if (!DownLoadSys.Instance.CheckIsAssetsReady())
                    {
                        int cutLen = weapon.m_tableData.equiplevel >= 100 ? 3 : 2;
                        rightModelName = rightModelName.Substring(0, rightModelName.Length - cutLen) + "00";
                    }
                    weaponObject.m_rightWeaponName = rightModelName;
                    weaponR = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Weanpon, rightModelName, cacheType);
                    if (weaponR != null)
                    {
                        animatorL = weaponR.GetComponentInChildren<Animator>();
                        weaponR.transform.localPosition = new Vector3(10000, 10000, 10000);

                        if (weaponObject.m_set == 3 || weaponObject.m_set == 6)//3:display fan in left hand
                        {
                            NGUITools.SetActive(weaponL, true);
                        }
                        else
                        {
                            NGUITools.SetActive(weaponL, false);
                        }

                        InitWeaponScripts(weaponR, animatorL, weaponObject.m_set);
                        weaponObject.m_weaponRightPrefab = weaponR;
                        splitName = weapon.m_tableData.model[1].Split('_');
                    }
                }
            }
        }

        // 特效缩放问题
        var rightScale = Vector3.one;
        var leftScale = Vector3.one;
        // For female characters each axis is the table's femaleModelScale component times
        // Constants.VALUE_RATIO. Only the main weapon writes this to the hand-node transforms; the
        // offhand only stores it in its slot.
        if (m_parentMgr.RoleSex == (int)EnumSex.Female)
        {
            m_weaponNodeRightTrans = TortaDorUITools.GetTrans(m_parentMgr.transform, "weaponNodeRight");
            m_weaponNodeLeftTrans = TortaDorUITools.GetTrans(m_parentMgr.transform, "weaponNodeLeft");

            // 女角色 设置一下武器缩放
            Vector3 scale = Vector3.one;
            if(m_weaponNodeRightTrans != null)
            {
                scale.x = scale.x * weapon.m_tableData.femaleModelScale.X * Constants.VALUE_RATIO;
                scale.y = scale.y * weapon.m_tableData.femaleModelScale.Y * Constants.VALUE_RATIO;
                scale.z = scale.z * weapon.m_tableData.femaleModelScale.Z * Constants.VALUE_RATIO;

                rightScale = scale;
                if(weaponType == WeaponType.MainWeapon)
                {
                    m_weaponNodeRightTrans.localScale = scale;
                }
            }
            scale = Vector3.one;
            if(m_weaponNodeLeftTrans != null)
            {
                scale.x = scale.x * weapon.m_tableData.femaleModelScale.X * Constants.VALUE_RATIO;
                scale.y = scale.y * weapon.m_tableData.femaleModelScale.Y * Constants.VALUE_RATIO;
                scale.z = scale.z * weapon.m_tableData.femaleModelScale.Z * Constants.VALUE_RATIO;
                leftScale = scale;
                if(weaponType == WeaponType.MainWeapon)
                {
                    m_weaponNodeLeftTrans.localScale = scale;
                }
            }
        }
        weaponObject.m_leftWeaponScale = rightScale;
        weaponObject.m_rightWeaponScale = leftScale;

        // With no model name at all, the method returns before the slot's override controller is
        // assigned, so the slot keeps any controller it held before.
        if (splitName.Length == 0)
        {
            return;
        }

        string weaponName = splitName[0];
        if (null != weaponL)
        {
            // Runs only when a left model was loaded.
            WindowRoot.SetGongAnimatorController(weaponName, m_parentMgr.RoleSex, weaponL.transform);
        }
        // The controller name comes from the first '_' segment, the role sex and the animator
        // type; GetOrAddAOController resolves it on the parent manager.
        weaponOverControllerName = TortaDorTools.GetPlayerAnimName(splitName[0], m_parentMgr.RoleSex, animatorType);
        weaponObject.m_weaponOverController = m_parentMgr.GetOrAddAOController(RessType.RT_WeanponController, weaponOverControllerName);

        // Weapon particles are scaled with the same values computed for the models.
        TortaDorUITools.SetWeaponParticleScale(weaponL, rightScale);
        TortaDorUITools.SetWeaponParticleScale(weaponR, leftScale);

        // When the country-war guard HP title check passes, HideWeaponParticle is called with
        // false on both models.
        if (CountryWarSys.Instance != null && CountryWarSys.Instance.CheckShowGuardHPTitle(true))
        {
            TortaDorUITools.HideWeaponParticle(weaponL, false);
            TortaDorUITools.HideWeaponParticle(weaponR, false);
        }
    }

    /// <summary>
    /// Toggles every ParticleSystem under gb, inactive ones included, off during battle war and on
    /// otherwise; a null object is ignored.
    /// </summary>
    private void HideWeaponEffect(GameObject gb)
    {
        if (gb != null)
        {
            var list = gb.GetComponentsInChildren<ParticleSystem>(true);
            for (int i = 0; list != null && i < list.Length; ++i)
            {
                list[i].gameObject.SetActive(!RealTimePVPSys.Instance.CheckIsBattleWar());
            }
        }
    }

    //init the monobehaviour script whether weapon has animation or not
    private void InitWeaponScripts(GameObject weaponObj, Animator anim, int weaponSet)
    {
        if (anim != null)
        {
            WeaponController shader = TortaDorTools.GetOrAddComponent<WeaponController>(weaponObj);
            shader.Init(weaponSet, m_parentMgr.m_isSelf, m_parentMgr.m_playerContrller);
        }

        Transform trans = TortaDorUITools.GetTrans(weaponObj.transform, "WeaponRenderer");
        if (trans != null)
        {
            TortaDorTools.GetOrAddComponent<ShaderController>(trans.gameObject);
        }
        else
        {
            TortaDorTools.GetOrAddComponent<ShaderController>(weaponObj);
        }
    }

    //change use weapon
    public void ChangeWeapon(long rid)
    {
        if (CutSceneSys.Instance.CheckIsInCutScene() && SceneManager.Instance != null && SceneManager.Instance.m_curSceneType != SceneType.MainCity)
        {
            return;
        }
        if (rid != m_parentMgr.m_playerContrller.m_creature.m_rid)
        {
            return;
        }

        EquipData mainweapon = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal);
        EquipData secondweapon = EquipSys.Instance.GetSecondaryWeapon(WeaponSwapType.Normal);

        //both weapons are all not exits,return
        if (mainweapon == null && secondweapon == null)
        {
            return;
        }

        // The slots are rebuilt unless the equipped pair looks like a swap of the current slots.
        // Example: main slot set 1 and offhand set 2, with EquipSys now reporting main 2 and
        // secondary 1, gives no rebuild, and the active slot just flips.
        if ((mainweapon != null && mainweapon.m_tableData.set != m_offhandWeaponObject.m_set) || (secondweapon != null && secondweapon.m_tableData.set != m_mainWeaponObject.m_set))
        {
            InitWeaponData();
        }

        if (m_currentObject != null && m_mainWeaponObject != null && m_offhandWeaponObject != null)
        {
            // Always switches to the opposite slot of the one now current.
            if (m_currentObject.m_weaponType == WeaponType.MainWeapon)
            {
                ChangeWeaponActive(m_offhandWeaponObject);
            }
            else if (m_currentObject.m_weaponType == WeaponType.OffHandWeapon)
            {
                ChangeWeaponActive(m_mainWeaponObject);
            }

            InitCurrentWeapon();
            // 刷新一下c方的技能
            if (!m_parentMgr.m_isInScene)
            {
                m_parentMgr.m_playerContrller.m_creature.m_fightLogic.InitAttackItem();
                m_parentMgr.m_playerContrller.m_creature.InitHighLightList();
            }

            // 仅在主场景中调用此接口
            if (!m_parentMgr.m_isInScene)
            {
                // Looks up the combo for key "11" on the new set; only the local player's switch
                // posts the ChangeWeapon2 UI message.
                var combo = CComboMgr.GetComboByWeaponAndKey(PSkillSys.Instance.m_weaponList, m_currentObject.m_set, "11", 0f, "self", false);
                if (combo != null && rid == CAccMgr.Instance.RID)
                {
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.ChangeWeapon2);
                }

                m_parentMgr.m_playerContrller.m_creature.InitPlayerDefaultSkill(m_parentMgr.m_playerContrller.m_creature, m_currentObject.m_set);
                m_parentMgr.m_playerContrller.m_creature.HandleTriggerBuff();
            }

            // A secondary set of 0 is not recorded as used.
            var curSet = EquipSys.Instance.GetCurSecondaryWeaponSet();
            if (curSet != 0)
            {
                GameRoot.GetGameSystem<CFightInfoSys>().addUsedWeaponID(curSet);
            }

            // Server and buff updates apply only to the local player. On the country border the
            // swap is requested from the server and the events fire in its callback. Elsewhere the
            // switch is applied locally and BuffPlayerInit fires at once, with true passed unless
            // in real-time PVP.
            if (rid == CAccMgr.Instance.RID)
            {
                if (RealTimePVPSys.Instance.CheckIsCountryBorder())
                {
                    EquipSys.Instance.ReqSwapWeapon(WeaponSwapType.Normal, (tortador.SCPackage msg) =>
                    {
                         EventSys.Instance.AddEventNow(EEventType.BuffPlayerInit, 0, false);
                         EventSys.Instance.AddEventNow(EEventType.WeaponChanged);
                    });
                }
                else
                {
                    EquipSys.Instance.SwitchWeaponInBattle(RealTimePVPSys.Instance != null && !RealTimePVPSys.Instance.CheckIsRTPVPState());

                    EventSys.Instance.AddEventNow(EEventType.BuffPlayerInit, 0, false);
                }
            }
        }
    }

    //free current weapon and use default weapon
    private void FreeWeaponObject(WeaponObject curObj)
    {
        if (curObj.m_weaponLeftPrefab != null)
        {
            ResourceAdaptImp.Instance.Destroy(RessType.RT_Weanpon, curObj.m_leftWeaponName, curObj.m_weaponLeftPrefab);
            curObj.m_weaponLeftPrefab = null;
        }
        if (curObj.m_weaponRightPrefab != null)
        {
            ResourceAdaptImp.Instance.Destroy(RessType.RT_Weanpon, curObj.m_rightWeaponName, curObj.m_weaponRightPrefab);
            curObj.m_weaponRightPrefab = null;
        }
    }

    //change weapon active
    private void ChangeWeaponActive(WeaponObject curObj)
    {
        if (m_currentObject.m_weaponLeftPrefab != null)
        {
            m_currentObject.m_weaponLeftPrefab.SetActive(false);
        }
        if (m_currentObject.m_weaponRightPrefab != null)
        {
            m_currentObject.m_weaponRightPrefab.SetActive(false);
        }

        //绑定武器
        m_currentObject = curObj;

        if (m_currentObject.m_weaponLeftPrefab != null)
        {
            m_currentObject.m_weaponLeftPrefab.SetActive(true);
        }
        if (m_currentObject.m_weaponRightPrefab != null)
        {
            m_currentObject.m_weaponRightPrefab.SetActive(true);
        }

        //do quick skill in stealth state
        CPlayer t_player = null;
        // For a stealthed player the new models are passed to OnChangeWeaponInStealth, but only if
        // at least one exists.
        if (m_parentMgr != null && m_parentMgr.m_creature != null)
        {
            t_player = m_parentMgr.m_creature as CPlayer;
            if (t_player != null)
            {
                if (t_player.m_isStealth)
                {
                    List<GameObject> t_list = new List<GameObject>();

                    if (m_currentObject.m_weaponLeftPrefab != null)
                    {
                        m_currentObject.m_weaponLeftPrefab.SetActive(true);
                        t_list.Add(m_currentObject.m_weaponLeftPrefab);
                    }

                    if (m_currentObject.m_weaponRightPrefab != null)
                    {
                        m_currentObject.m_weaponRightPrefab.SetActive(true);
                        t_list.Add(m_currentObject.m_weaponRightPrefab);
                    }

                    if (t_list.Count > 0)
                    {
                        t_player.OnChangeWeaponInStealth(t_list);
                    }
                }
            }
        }
    }

    //init the current using weapon info(animator/weaponNode...)
    private void InitCurrentWeapon()
    {
        if (m_currentObject == null)
        {
            return;
        }

        if (m_parentMgr.m_animMgr == null || m_parentMgr.m_animMgr.m_animator == null)
        {
            return;
        }
        //change cur weapon animator to parentMgr
        m_parentMgr.m_animMgr.m_animator.runtimeAnimatorController = m_currentObject.m_weaponOverController;
        // The hand nodes are looked up again on every call, so GetLeftWeaponTrans returns whatever
        // this or InitWeaponObject found last.
        m_weaponNodeRightTrans = TortaDorUITools.GetTrans(m_parentMgr.transform, "weaponNodeRight");
        m_weaponNodeLeftTrans = TortaDorUITools.GetTrans(m_parentMgr.transform, "weaponNodeLeft");

        if (m_currentObject.m_weaponLeftPrefab != null)
        {
            InitCurrentWeaponTrans(m_currentObject.m_weaponLeftPrefab.transform, m_weaponNodeLeftTrans);
        }
        if (m_currentObject.m_weaponRightPrefab != null)
        {
            InitCurrentWeaponTrans(m_currentObject.m_weaponRightPrefab.transform, m_weaponNodeRightTrans);
        }

        // 根据武器切换,把高亮目标清除掉
        bool isPVPBattle = (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.PVPState && m_parentMgr.transform.GetComponent<Creature>().type != PointType.PT_Player);

        //设定武器组索引
        if (m_parentMgr.m_isSelf || isPVPBattle || RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            // The weapon index is set only for self, a PVP enemy, or during real-time PVP.
            if (m_parentMgr.m_playerContrller != null)
            {
                m_parentMgr.m_playerContrller.CurrentWeaponIndex = m_currentObject.m_set;
                m_parentMgr.m_playerContrller.m_creature.InitHighLightList();
            }
        }
    }


    /// <summary>
    /// 根据服务器传来的道具ID来显示物品
    /// </summary>
    public void ChangePeachOrWeapon(EEventType eventId, object p1, object p2)
    {
        int type = (int)p1;
        AnimatorControllerMgr animMgr = (AnimatorControllerMgr)p2;
        if (type == 1)
        {
            ChangeState(animMgr.GetCurrentUseWeaponObject(), false);
        }
        else if (type == 2)
        {
            ChangeState(animMgr.GetCurrentUseWeaponObject(), false);
            AddPeachToPlayer(animMgr, true);
        }
        else if (type == 3)
        {
            AddPeachToPlayer(animMgr, false);
            ChangeState(animMgr.GetCurrentUseWeaponObject(), true);
        }
    }

    /// <summary>
    /// Reuses an existing "peach_eat" child of the left hand node and creates one only when none
    /// exists and active is true. Hiding with no peach present does nothing. Its scale follows the
    /// local account's sex.
    /// </summary>
    private void AddPeachToPlayer(AnimatorControllerMgr wc, bool active)
    {
        if (null == wc || null == wc.GetLeftWeaponTrans())
        {
            return;
        }

        Transform nodeTrans = wc.GetLeftWeaponTrans();
        Transform peachTrans = TortaDorUITools.GetTrans( nodeTrans, "peach_eat");
        if (null == peachTrans && active)
        {
            GameObject peachObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "peach_eat",RessStorgeType.RST_Never);
            if (null == peachObj)
            {
                return;
            }
            peachTrans = peachObj.transform;
            NGUITools.SetActive(peachTrans.gameObject, true);
            // The peach is put on the "Weapon" layer before being parented to the hand node.
            SetLayer(peachTrans, LayerMask.NameToLayer("Weapon"));
            peachTrans.parent = nodeTrans;
            peachTrans.localPosition = Vector3.zero;
            peachTrans.localEulerAngles = Vector3.zero;
            if (CAccMgr.Instance.Sex == (int)EnumSex.Female)
            {
                peachTrans.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            }
            else
            {
                peachTrans.localScale = Vector3.one;
            }
        }

        if (null != peachTrans && null != peachTrans.gameObject)
        {
            NGUITools.SetActive(peachTrans.gameObject, active);
        }
    }



    //get weapon left trans
    public Transform GetLeftWeaponTrans()
    {
        return m_weaponNodeLeftTrans;
    }
}
