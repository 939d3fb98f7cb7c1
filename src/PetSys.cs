/*
 * Manages the local player's equipped fighting pets and the pet objects spawned for other players,
 * and exchanges pet movement, skills, buffs, attributes, damage and pet swaps with the real-time
 * PVP server. Equipped pets come from the Lua PetSys tables into m_equipPets, whose order is spawn
 * priority, and m_equipPetInfoDic. The create methods pick the first pet not in death cooldown,
 * build a pooled PetData and queue an asset preload; the preload callback calls CreatePetObject,
 * which instantiates the model and registers it in m_objects, m_objectKeys and m_masterToPetMap.
 * m_masterCreatingPetMap holds, per master, the pet id of the latest pending creation, so a stale
 * callback, or one cancelled by DestroyObject or Clear, creates nothing. SysUpdate ticks death
 * cooldowns, whose expiry raises events that respawn pets, and prunes destroyed objects; Init must
 * run before Instance or any handler is usable.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Collections;
using tortador;
using zenrelin;

public class PetSys : ISystem {
    /// <summary>
    /// Assigned in Init, so it is null until Init has run.
    /// </summary>
    public static PetSys Instance;
    /// <summary>
    /// Master switch read first by each Send*ToSvr method; when false they return without sending
    /// anything.
    /// </summary>
    private bool m_openNet = true;

    /// <summary>
    /// Index into m_equipPets of the pet spawned for the local player, or -1 when none; it is set
    /// only inside load callbacks, so it stays -1 while a creation is still pending.
    /// </summary>
    public int m_curActivePetIndex = -1;
    /// <summary>
    /// The local player's spawned pet; ResetActivePet clears it before each respawn and the preload
    /// callback assigns it once the object exists.
    /// </summary>
    public PetCreature m_curActPet;
    /// <summary>
    /// Local player's equipped pets in priority order: index 0 is the main pet, and creation picks
    /// the lowest index that is not in death cooldown.
    /// </summary>
    public List<RTPetKey> m_equipPets = new List<RTPetKey>();
    /// <summary>
    /// Per-pet stats read from Lua, keyed like m_equipPets; the create methods index it directly,
    /// so every key in the list must also be present here or the lookup throws.
    /// </summary>
    public Dictionary<RTPetKey, PetInfoItem> m_equipPetInfoDic = new Dictionary<RTPetKey, PetInfoItem>();

    public bool m_petCanShowFX = true;

    /// <summary>
    /// Used by UpdatePetObjects to compute a loading level for other players' pets relative to
    /// SelfGB.
    /// </summary>
    protected CCountryLoadMgr m_loadMgr = new CCountryLoadMgr();

    /// <summary>
    /// Set in Init from constant 501826 multiplied by 0.01.
    /// </summary>
    public float m_kingStatueFixValue { get; private set; }

    /// <summary>
    /// Divided by 100 here so SyncMasterHurtToPet can multiply damage by it directly; the next
    /// three are used as read.
    /// </summary>
    public float ConstantsData_501807 = ConstantsData.GetValue(501807) / 100.0f;
    /// <summary>
    /// Death cooldown length in seconds: AddDeathPetCoolDown stores it and UpdatePetDeathCoolDown
    /// subtracts Time.deltaTime from it each frame.
    /// </summary>
    public float ConstantsData_501808 = ConstantsData.GetValue(501808);
    /// <summary>
    /// Multiplied by the pet's level and added with 501825 to the defense denominator in
    /// SyncMasterHurtToPet.
    /// </summary>
    public float ConstantsData_501824 = ConstantsData.GetValue(501824);
    public float ConstantsData_501825 = ConstantsData.GetValue(501825);

    #region DeathCoolDown

    /// <summary>
    /// Keys with a running death cooldown, kept beside m_coolDownDic so the update can walk them by
    /// index; AddDeathPetCoolDown, UpdatePetDeathCoolDown and Clear change both together, so they
    /// hold the same keys.
    /// </summary>
    private List<RTPetKey> m_coolDownKeys = new List<RTPetKey>();
    private Dictionary<RTPetKey, float> m_coolDownDic = new Dictionary<RTPetKey, float>();
    /// <summary>
    /// Scratch list reused each frame to collect expired keys, so they are removed after the
    /// decrement loop rather than while m_coolDownKeys is being indexed.
    /// </summary>
    private List<RTPetKey> m_tempKeys = new List<RTPetKey>();

    #endregion

    #region Objects

    /// <summary>
    /// Keys of m_objects in insertion order, used for index-based iteration in UpdatePetObjects,
    /// Clear and ClearOtherPets.
    /// </summary>
    private List<RTPetKey> m_objectKeys = new List<RTPetKey>();
    private Dictionary<RTPetKey, PetCreature> m_objects = new Dictionary<RTPetKey, PetCreature>();
    /// <summary>
    /// Master role id to the key of the last pet registered for that master, so each master
    /// resolves to at most one pet.
    /// </summary>
    private Dictionary<long, RTPetKey> m_masterToPetMap = new Dictionary<long, RTPetKey>();
    /// <summary>
    /// Master role id to the pet id of the newest pending creation. Every load callback compares
    /// against it and returns when a later request changed it or DestroyObject or Clear removed it;
    /// CreatePetObject removes it when instantiation finishes.
    /// </summary>
    private Dictionary<long, int> m_masterCreatingPetMap = new Dictionary<long, int>();

    #endregion

    private UnityEngine.Transform _rootTrans;

    /// <summary>
    /// Lazily resolves the parent of all pet objects: a child named Pet under AutoAdd in world boss
    /// game state, otherwise under Dradera3D_ui_window or, failing that, AutoAdd, creating the
    /// child with zero local position and unit scale if it is missing. The result is cached; when
    /// no parent exists it returns null and tries again on the next access, and CreatePetObject
    /// then returns null.
    /// </summary>
    public UnityEngine.Transform RootTrans {
        get {
            if (_rootTrans == null) {
                GameObject parentGB = null;
                if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState &&
                    GameState.GetGameType() == GameType.TYPE_WorldBoss) {
                    parentGB = GameObject.Find("AutoAdd");
                }
                else {
                    parentGB = GameObject.Find("Dradera3D_ui_window");
                    if (parentGB == null) {
                        parentGB = GameObject.Find("AutoAdd");
                    }
                }

                if (parentGB != null) {
                    _rootTrans = TortaDorUITools.GetTrans(parentGB.transform, "Pet");
                    if (_rootTrans == null) {
                        GameObject go = new GameObject();
                        go.name = "Pet";
                        _rootTrans = go.transform;
                        _rootTrans.parent = parentGB.transform;
                        _rootTrans.localPosition = Vector3.zero;
                        _rootTrans.localScale = Vector3.one;
                    }
                }
            }

            return _rootTrans;
        }
    }

    #region Pet Data

    private GameObject _m_selfGB;
    private const int M_PVP_MAX_DIRECTION = 16;

    /// <summary>
    /// Cached game object of the local player, looked up again whenever the cache compares equal to
    /// null, which for a Unity object also covers a destroyed one.
    /// </summary>
    public GameObject SelfGB {
        get {
            if (_m_selfGB == null) _m_selfGB = GetMasterGameObject(CAccMgr.Instance.RID);
            return _m_selfGB;
        }
    }

    #endregion

    #region Pet Sync To Svr

    /// <summary>
    /// Values from the last move that was sent; CheckNeedSyncMove compares the current values
    /// against these to decide whether to send again.
    /// </summary>
    private Vector3 m_lastSyncTargetPos = Vector3.zero;

    private float m_lastSyncSpeed;
    private float m_lastSyncSpeedBonus;
    private Vector3 m_lastSyncPos = Vector3.zero;
    /// <summary>
    /// Pet position sampled by GetDirection on each sync call.
    /// </summary>
    private Vector3 m_curSyncPos = Vector3.zero;

    /// <summary>
    /// Buff changes queued by AddSyncBuff until SendPetBufToSvr flushes them.
    /// </summary>
    private List<BuffInfo> m_needSyncBuffLs = new List<BuffInfo>();
    /// <summary>
    /// Attribute changes queued by AddNeedSyncAttr; apart from type 1 there is at most one entry
    /// per target, attribute type and value type.
    /// </summary>
    private List<AttrChangedInfo> m_needSyncAttrLs = new List<AttrChangedInfo>();

    /// <summary>
    /// Damage to the local pet summed by AddSelfPetDamaged; SendPetDamagedToSvr sends only while it
    /// is above zero and then resets it.
    /// </summary>
    private EvalueDouble m_hpDamaged = new EvalueDouble(0);
    /// <summary>
    /// HP carried between spawns: in real-time PVP a respawned main pet starts with this value
    /// unless the call is a first init.
    /// </summary>
    private EvalueDouble m_curPetCurrentHP = new EvalueDouble(0);
    /// <summary>
    /// Id of the local pet that last took damage; 0 means there is nothing to send.
    /// </summary>
    private int m_curPetID = 0;

    #endregion

    /// <summary>
    /// Must run before any other use: sets Instance, reads the scale constant, registers all event
    /// handlers and routes the enter-notify message to SyncPetChangeFromSvr.
    /// </summary>
    public override void Init() {
        Instance = this;

        m_kingStatueFixValue = ConstantsData.GetValue(501826) * 0.01f;

        InitEvent();

        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_ENTER_NOTIFY, SyncPetChangeFromSvr);
    }

    /// <summary>
    /// Destroys all pet objects and clears cooldowns, then forgets the equipped list, so no pet can
    /// be created until the Lua data is read again.
    /// </summary>
    public override void Reset() {
        Clear(true);

        m_equipPets.Clear();
        m_equipPetInfoDic.Clear();
    }

    /// <summary>
    /// Runs each frame: cooldowns are ticked first, then registered objects are checked for
    /// destruction and loading level.
    /// </summary>
    public override void SysUpdate() {
        UpdatePetDeathCoolDown();
        UpdatePetObjects();
    }

    private void InitEvent() {
        // 死亡事件
        EventSys.Instance.AddHander(EEventType.Pet_Die, (eventID, p1, p2) => {
            // Guards against an index of -1 or one past a shrunken list; the death cooldown and
            // the chat notice apply only to a pet still in the list.
            if (m_curActivePetIndex >= 0 && m_curActivePetIndex < m_equipPets.Count) {
                // 加死亡cd
                AddDeathPetCoolDown(m_equipPets[m_curActivePetIndex]);

                // In the country border the dead pet's name is posted to the system chat channel,
                // provided its info is still known.
                if (RealTimePVPSys.Instance.CheckIsCountryBorder()) {
                    if (m_equipPetInfoDic.ContainsKey(m_equipPets[m_curActivePetIndex]))
                        CChatSys.Instance.AddChatSystemChannelInfo(TextData.GetText(2000930,
                            m_equipPetInfoDic[m_equipPets[m_curActivePetIndex]].m_petName));
                }
            }

            // Runs even when the index was invalid, so every death leads to a search for the next
            // pet not in cooldown.
            CreateNextActivePet();
        });

        // 死亡cd时间过了
        EventSys.Instance.AddHander(EEventType.Pet_DeathCoolDown, (eventID, p1, p2) => {
            // UpdatePetDeathCoolDown raises this for a local pet only when it is the main pet or
            // no pet is active. When the main pet comes back, CreateMainActivePet destroys
            // whatever is out and picks index 0 again, then reports the change; otherwise the next
            // available pet is spawned.
            if (m_equipPets.IndexOf((RTPetKey) p1) == 0) {
                // first
                CreateMainActivePet(() => {
                    SendPetChangeToSvr(m_curActPet);
                    if (m_curActPet != null && RealTimePVPSys.Instance.CheckIsCountryBorder()) {
                        string tips = TextData.GetText(2000931, m_curActPet.m_petData.m_name);
                        WindowRoot.ShowTips(tips);
                        CChatSys.Instance.AddChatSystemChannelInfo(tips);
                    }
                }, true);
            }
            else {
                // not first
                CreateNextActivePet();
            }
        });

        // Rebuilds the active pet when the pet function switch is on; isFirstInit true makes
        // CreateMainActivePet restart the carried HP at the maximum in real-time PVP.
        EventSys.Instance.AddHander(EEventType.PetChange, (eventid, p1, p2) => {
            if (!FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionSwitch.Switch_Pet)) {
                return;
            }

            if (m_curActPet != null) {
                // Destroyed here and again inside CreateMainActivePet, whose second call finds no
                // object and only clears the master's pending-creation entry.
                DestroyObject(m_curActPet.m_petData.m_petKey);
            }

            Instance.CreateMainActivePet(isFirstInit: true);
        });

        EventSys.Instance.AddHander(EEventType.SetLevelStateType, (eventid, p1, p2) => {
            if (!FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionSwitch.Switch_Pet)) {
                return;
            }

            // p1 carries the level state: completion clears pets outside world boss, and monster
            // stand-by drops the active pet's current target.
            var eLevelType = (GameState.ELevelStateType) p1;
            if (eLevelType == GameState.ELevelStateType.Level_Complete) {
                if (GameState.GetGameType() != GameType.TYPE_WorldBoss) {
                    // Clear() uses its default clearCD true, so running death cooldowns are reset
                    // as well.
                    Clear();
                }
            }
            else if (eLevelType == GameState.ELevelStateType.Level_MonsterStandBy) {
                if (m_curActPet != null) {
                    ((PetController) m_curActPet.m_fightLogic).ResetTarget();
                }
            }
        });

        EventSys.Instance.AddHander(EEventType.AutoAttackSearchDoor, (eventId, p1, p2) => {
            if (m_curActPet != null) {
                // The pet's position is corrected only when no tip is being shown.
                bool isShowTip = (bool) p1;
                if (!isShowTip) {
                    ((PetController) m_curActPet.m_fightLogic).m_stateMachine.ModifyPetPos();
                }
            }
        });

        EventSys.Instance.AddHander(EEventType.PetResetPos, (eventId, p1, p2) => {
            if (m_curActPet != null) {
                ((PetController) m_curActPet.m_fightLogic).m_stateMachine.ModifyPetPos();
            }
        });

        EventSys.Instance.AddHander(EEventType.RefreshFightPetData, (eventId, p1, p2) => {
            // Lua numbers arrive boxed as double, hence the double cast before int. A positive id
            // refreshes that one pet; null, 0 or a negative value reloads the whole list.
            if (p1 != null && ((int) (double) p1) > 0) {
                UpdateEquipPetByID((int) (double) p1);
            }
            else
                InitDataFromLuaSystem();
        });

        EventSys.Instance.AddHander(EEventType.InitFightPetData, (eventId, p1, p2) => { InitDataFromLuaSystem(); });
    }

    public void InitDynamicData() { }

    /// <summary>
    /// Rebuilds m_equipPets and m_equipPetInfoDic from the Lua GetFightPetInfoList table; the list
    /// order follows the enumeration of the table's values and becomes spawn priority. Ids already
    /// added are skipped through Contains, which relies on RTPetKey.Equals. With the default
    /// isFristInit false it then recreates the active pet with isFirstInit true.
    /// </summary>
    private void InitDataFromLuaSystem(bool isFristInit = false) {
        Hashtable myHt =
            GameRoot.Instance.GetLuaSystem("PetSys").GetLuaTableData("GetFightPetInfoList");

        m_equipPetInfoDic.Clear();
        m_equipPets.Clear();

        if (myHt != null) {
            foreach (Hashtable petInfo in myHt.Values) {
                long petID = (long) (double) petInfo["m_id"];
                RTPetKey key = new RTPetKey(CAccMgr.Instance.RID, (int) petID);
                if (!m_equipPets.Contains(key)) {
                    PetInfoItem info = InitPetInfoItem(petInfo);
                    m_equipPets.Add(key);
                    m_equipPetInfoDic.Add(key, info);
                }
            }
        }

        if (!isFristInit) {
            CreateMainActivePet(isFirstInit: !isFristInit);
        }

        // Raised after every reload, including when the Lua table was null and the lists stay
        // empty.
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_AttackCombatValueChange,
            CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.PetSys);
    }

    /// <summary>
    /// Refreshes one pet's stats from Lua GetFightPetInfo, appending it at the end of the priority
    /// list when unknown. When it is the pet currently out, CreateSelfPetByPetKey runs for it at
    /// its list index; the key is unchanged, so CreatePetObject finds the existing object and
    /// re-initialises it instead of instantiating a new model. When the Lua system or entry is
    /// missing nothing changes, but the combat value event is still raised.
    /// </summary>
    private void UpdateEquipPetByID(int petID) {
        RTPetKey petKey = new RTPetKey(CAccMgr.Instance.RID, petID);

        var petSys = GameRoot.Instance.GetLuaSystem("PetSys");
        if (petSys != null) {
            var petInfo = petSys.GetLuaTableData("GetFightPetInfo", petID);
            if (petInfo != null) {
                if (m_equipPetInfoDic.ContainsKey(petKey)) {
                    m_equipPetInfoDic[petKey] = InitPetInfoItem(petInfo);
                }
                else {
                    m_equipPets.Add(petKey);
                    m_equipPetInfoDic.Add(petKey, InitPetInfoItem(petInfo));
                }

                if (m_curActPet != null && m_curActPet.m_petData.m_petKey.m_materRid == petKey.m_materRid &&
                    m_curActPet.m_petData.m_petKey.m_petID == petKey.m_petID) {
                    // 替换的是当前战斗宠物
                    for (int i = 0; i < m_equipPets.Count; i++) {
                        if (m_equipPets[i].m_materRid == petKey.m_materRid && m_equipPets[i].m_petID == petKey.m_petID) {
                            CreateSelfPetByPetKey(petKey, i);
                            break;
                        }
                    }
                }
            }
        }

        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_AttackCombatValueChange,
            CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.PetSys);
    }

    /// <summary>
    /// Converts one Lua pet entry into a PetInfoItem. Numbers come through as double and are cast
    /// to int; m_netInfo must hold level, name, type, attributes with curr and min for attack, HP,
    /// defense and magicDefense, and both skill tables, or a cast or lookup throws. Example:
    /// attributes.attack.curr 520 becomes quality attack 520 and attributes.attack.min becomes
    /// minatk, the same keys PrepareQualityDic writes.
    /// </summary>
    private PetInfoItem InitPetInfoItem(Hashtable petInfo) {
        long id = (long) (double) petInfo["m_id"];
        RTPetKey key = new RTPetKey(CAccMgr.Instance.RID, (int) id);
        Hashtable petNetInfo = (Hashtable) petInfo["m_netInfo"];

        PetInfoItem info = new PetInfoItem();
        info.m_petID = (int) id;
        info.m_level = (int) (double) petNetInfo["level"];
        info.m_petName = (string) petNetInfo["name"];
        // Any type other than physical maps to 1, the same 0/1 convention used where pets are
        // built from server Pet records.
        info.m_attackType = ((string) petNetInfo["type"]).Equals("physical") ? 0 : 1;
        info.m_quality = new TortaDorDictionary<string, EvalueInit>();
        info.m_quality["attack"] = new EvalueInit((int) (double) ((Hashtable) ((Hashtable) petNetInfo["attributes"])
            ["attack"])["curr"]);
        info.m_quality["minatk"] = new EvalueInit((int) (double) ((Hashtable) ((Hashtable) petNetInfo["attributes"])
            ["attack"])["min"]);
        info.m_quality["HP"] =
            new EvalueInit((int) (double) ((Hashtable) ((Hashtable) petNetInfo["attributes"])["HP"])["curr"]);
        info.m_quality["minHP"] =
            new EvalueInit((int) (double) ((Hashtable) ((Hashtable) petNetInfo["attributes"])["HP"])["min"]);
        info.m_quality["defense"] = new EvalueInit((int) (double) ((Hashtable) ((Hashtable) petNetInfo["attributes"])
            ["defense"])["curr"]);
        info.m_quality["mindef"] = new EvalueInit((int) (double) ((Hashtable) ((Hashtable) petNetInfo["attributes"])
            ["defense"])["min"]);
        info.m_quality["magicDefense"] = new EvalueInit((int) (double) ((Hashtable) ((Hashtable) petNetInfo
            ["attributes"])["magicDefense"])["curr"]);
        info.m_quality["minmgd"] = new EvalueInit((int) (double) ((Hashtable) ((Hashtable) petNetInfo["attributes"])
            ["magicDefense"])["min"]);

        info.m_passiveSkill = new List<int>();
        // Skill order follows the Hashtable's value enumeration, and each id arrives as a double.
        foreach (double skill in ((Hashtable) petNetInfo["random_skills"]).Values) {
            info.m_passiveSkill.Add((int) skill);
        }

        info.m_inbornSkill = new List<int>();
        foreach (double skill in ((Hashtable) petNetInfo["inborn_skills"]).Values) {
            info.m_inbornSkill.Add((int) skill);
        }

        return info;
    }

    /// <summary>
    /// Walks m_objectKeys by index and drops keys whose creature was destroyed or whose dictionary
    /// entry is gone; i is decremented after each removal so the element that shifted into slot i
    /// is not skipped. Only other players' pets get a loading level, computed against SelfGB.
    /// </summary>
    public void UpdatePetObjects() {
        for (var i = 0; i < m_objectKeys.Count; i++) {
            PetCreature pet;
            if (m_objects.TryGetValue(m_objectKeys[i], out pet)) {
                // Unity's overloaded null check is true for a destroyed PetCreature too, so
                // objects destroyed elsewhere are pruned here.
                if (pet == null) {
                    ClearObjectCache(m_objectKeys[i]);
                    i--;
                }
                else {
                    // update lod
                    if (pet.m_petData.m_masterRoleID != CAccMgr.Instance.RID && SelfGB != null) {
                        int loadLevel = m_loadMgr.CaculateMonsterLoadingLevel(SelfGB, pet);
                        pet.m_loadController.SetLoadingLevel(loadLevel);
                    }
                }
            }
            else {
                m_objectKeys.RemoveAt(i);
                i--;
            }
        }
    }

    #region Death Cool Down

    /// <summary>
    /// Two passes: every cooldown first loses Time.deltaTime and those at or below zero are
    /// collected, then they are removed and events raised, so the lists are not changed while being
    /// indexed. Example: a 10 second cooldown at 60 frames per second expires about 600 frames
    /// after AddDeathPetCoolDown.
    /// </summary>
    private void UpdatePetDeathCoolDown() {
        for (int i = 0, imax = m_coolDownKeys.Count; i < imax; i++) {
            m_coolDownDic[m_coolDownKeys[i]] -= Time.deltaTime;
            if (m_coolDownDic[m_coolDownKeys[i]] <= 0) {
                m_tempKeys.Add(m_coolDownKeys[i]);
            }
        }

        for (int i = 0, imax = m_tempKeys.Count; i < imax; i++) {
            m_coolDownDic.Remove(m_tempKeys[i]);
            m_coolDownKeys.Remove(m_tempKeys[i]);
            if (m_tempKeys[i].m_materRid == CAccMgr.Instance.RID) {
                // A local pet's expiry is announced only for the main pet at index 0 or when
                // nothing is active, so a lower-priority pet coming off cooldown does not replace
                // a living active pet; it simply becomes eligible again on the next search.
                if (m_equipPets.IndexOf(m_tempKeys[i]) == 0 || m_curActivePetIndex < 0) {
                    EventSys.Instance.AddEvent(EEventType.Pet_DeathCoolDown, m_tempKeys[i]);
                }
            }
            else {
                // Pets of other players raise their own event instead of respawning here.
                EventSys.Instance.AddEvent(EEventType.Pet_OtherPlayerDeathCoolDown, m_tempKeys[i]);
            }
        }

        m_tempKeys.Clear();
    }

    /// <summary>
    /// Starts a death cooldown at the full configured length; a second death while cooling down
    /// resets the timer instead of adding a duplicate key.
    /// </summary>
    public void AddDeathPetCoolDown(RTPetKey petKey) {
        if (!m_coolDownKeys.Contains(petKey)) {
            m_coolDownDic.Add(petKey, ConstantsData_501808);
            m_coolDownKeys.Add(petKey);
        }
        else {
            m_coolDownDic[petKey] = ConstantsData_501808;
        }
    }

    /// <summary>
    /// Matching goes through RTPetKey.Equals, so a freshly built key with the same master and pet
    /// id is found.
    /// </summary>
    public bool CheckPetIsInCoolDown(RTPetKey petKey) {
        return m_coolDownKeys.Contains(petKey);
    }

    /// <summary>
    /// Overload for a local player's pet by id: returns the remaining seconds, or 0 when it is not
    /// cooling down.
    /// </summary>
    public float CheckPetIsInCoolDown(int petID) {
        RTPetKey key = new RTPetKey(CAccMgr.Instance.RID, petID);
        if (m_coolDownKeys.Contains(key)) {
            return m_coolDownDic[key];
        }

        return 0;
    }

    #endregion

    /// <summary>
    /// Resolves the object a pet follows: for the local player the player object, falling back to
    /// the self scene object; for others the PVP player's object in the country border, or the
    /// scene player in main city or guild territory. Any other state, or a player that cannot be
    /// found, gives null.
    /// </summary>
    public GameObject GetMasterGameObject(long masterRid) {
        GameObject parentGB = null;

        if (masterRid == CAccMgr.Instance.RID) {
            parentGB = CPlayer.GetSelf().m_player != null ? CPlayer.GetSelf().m_player.gameObject : null;
            if (parentGB == null) {
                SceneObject so = SceneManager.Instance.GetSelfSceneObject();
                if (so != null) {
                    parentGB = so.gameObject;
                }
            }
        }
        else if (RealTimePVPSys.Instance.CheckIsCountryBorder()) {
            CRTPVPPlayerData pvpMaster = RealTimePVPSys.Instance.m_data.GetPlayerByRid(masterRid);
            if (pvpMaster != null) {
                parentGB = pvpMaster.m_gb;
            }
        }
        else if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState ||
                 GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GuildTerritoryState) {
            var player = SceneManager.Instance.GetScenePlayerByRid(masterRid);
            if (player != null) {
                parentGB = player.gameObject;
            }
        }

        return parentGB;
    }

    /// <summary>
    /// Only forgets the active pet; the object itself is not destroyed here.
    /// </summary>
    public void ResetActivePet() {
        m_curActPet = null;
        m_curActivePetIndex = -1;
    }

    /// <summary>
    /// Destroys the current pet and spawns the highest-priority equipped pet not in cooldown at the
    /// local player's position, with its passive and inborn skills. Nothing is spawned when no pet
    /// is equipped, SelfGB is null or every pet is cooling down; m_curActPet then stays null and
    /// createCB is never called. The object appears later in the preload callback, which sets
    /// m_curActPet, raises Pet_UpScene, sets the index and then runs createCB.
    /// </summary>
    public void CreateMainActivePet(Action createCB = null, bool isFirstInit = false) {
        if (m_curActPet != null) {
            DestroyObject(m_curActPet.m_petData.m_petKey);
        }

        ResetActivePet();

        if (m_equipPets.Count > 0 && SelfGB != null) {
            int newActPetIdx = -1;
            for (int i = 0; i < m_equipPets.Count; i++) {
                if (!CheckPetIsInCoolDown(m_equipPets[i])) {
                    newActPetIdx = i;
                    break;
                }
            }

            if (newActPetIdx < 0) {
                return;
            }

            PetData petData = ObjectPool.PopObject<PetData>();
            petData.InitData(m_equipPets[newActPetIdx].m_petID, m_equipPetInfoDic[m_equipPets[newActPetIdx]].m_level,
                m_equipPets[newActPetIdx].m_materRid, m_equipPetInfoDic[m_equipPets[newActPetIdx]].m_quality,
                m_equipPetInfoDic[m_equipPets[newActPetIdx]].m_attackType);
            petData.InitSvrInfo(SelfGB.transform.position,
                m_equipPetInfoDic[m_equipPets[newActPetIdx]].m_passiveSkill,
                m_equipPetInfoDic[m_equipPets[newActPetIdx]].m_inbornSkill,
                m_equipPetInfoDic[m_equipPets[newActPetIdx]].m_petName, 0);

            // Outside real-time PVP the pet always starts at full HP. In real-time PVP it inherits
            // m_curPetCurrentHP: a main pet that had 300 of 1000 HP comes back at 300, unless
            // isFirstInit first resets the carried value to the maximum.
            if (GameState.GetGameType() != GameType.TYPE_RTPVP) {
                m_curPetCurrentHP.m_value = petData.m_maxHP;
            }
            else {
                if (isFirstInit) {
                    m_curPetCurrentHP.m_value = petData.m_maxHP;
                }

                petData.m_currentHP = (long) m_curPetCurrentHP.m_value;
            }

            // Marks this pet as the master's newest pending creation; an earlier pending callback
            // for the same master now sees a different id and returns.
            if (m_masterCreatingPetMap.ContainsKey(petData.m_masterRoleID)) {
                m_masterCreatingPetMap[petData.m_masterRoleID] = petData.m_petKey.m_petID;
            }
            else {
                m_masterCreatingPetMap.Add(petData.m_masterRoleID, petData.m_petKey.m_petID);
            }

            CPreloadSys.Instance.AddPetLoadItem(petData, () => {
                // Returns when a newer creation, DestroyObject or Clear changed or removed the
                // entry while the assets were loading.
                if (!m_masterCreatingPetMap.ContainsKey(petData.m_masterRoleID) ||
                    m_masterCreatingPetMap[petData.m_masterRoleID] != petData.m_petKey.m_petID) {
                    return;
                }

                // Yields null when the model, RootTrans or SelfGB is missing at this point.
                m_curActPet = CreatePetObject(petData, RootTrans, SelfGB);

                EventSys.Instance.AddEventNow(EEventType.Pet_UpScene, m_curActPet);
                // The index is set to the list position of the pet that was actually spawned.
                m_curActivePetIndex = newActPetIdx;
                if (createCB != null) {
                    createCB();
                }
            });
        }
    }

    /// <summary>
    /// Clears the active pet reference without destroying any object, then starts creation for the
    /// first equipped pet not in cooldown through CreateSelfPetByPetKey, which reports the change
    /// to the server when its load finishes. Because m_curActPet was cleared at the top, a change
    /// with pet id 0 and HP 0 is sent below unless that creation completed during the call, and
    /// also when every pet is cooling down.
    /// </summary>
    public void CreateNextActivePet() {
        ResetActivePet();

        for (int i = 0; i < m_equipPets.Count; i++) {
            if (!CheckPetIsInCoolDown(m_equipPets[i])) {
                CreateSelfPetByPetKey(m_equipPets[i], i, () => {
                    if (m_curActPet != null && RealTimePVPSys.Instance.CheckIsCountryBorder()) {
                        string tips = TextData.GetText(2000931, m_curActPet.m_petData.m_name);
                        WindowRoot.ShowTips(tips);
                        CChatSys.Instance.AddChatSystemChannelInfo(tips);
                    }
                });
                break;
            }
        }

        if (m_curActPet == null) {
            SendPetChangeToSvr(null);
        }
    }

    /// <summary>
    /// Spawns the given equipped pet with empty passive and inborn skill lists and records sort as
    /// its list index. The preload callback reports the change to the server even when creation
    /// yields null; only on success does it set the index, raise Pet_UpScene and PetAddOrUpdateHP
    /// and run cb. petKey must be in m_equipPetInfoDic or the lookup throws.
    /// </summary>
    private void CreateSelfPetByPetKey(RTPetKey petKey, int sort, Action cb = null) {
        PetData petData = ObjectPool.PopObject<PetData>();
        petData.InitData(petKey.m_petID, m_equipPetInfoDic[petKey].m_level, petKey.m_materRid,
            m_equipPetInfoDic[petKey].m_quality, m_equipPetInfoDic[petKey].m_attackType);
        // Also resets the HP carried for real-time PVP to this pet's maximum.
        m_curPetCurrentHP.m_value = petData.m_maxHP;

        // When SelfGB is null the server info, including position and name, is left unset on the
        // pooled PetData.
        if (SelfGB != null) {
            petData.InitSvrInfo(SelfGB.transform.position, new List<int>(), new List<int>(),
                m_equipPetInfoDic[petKey].m_petName, 0);
        }

        if (m_masterCreatingPetMap.ContainsKey(petData.m_masterRoleID)) {
            m_masterCreatingPetMap[petData.m_masterRoleID] = petData.m_petKey.m_petID;
        }
        else {
            m_masterCreatingPetMap.Add(petData.m_masterRoleID, petData.m_petKey.m_petID);
        }

        CPreloadSys.Instance.AddPetLoadItem(petData, () => {
            if (!m_masterCreatingPetMap.ContainsKey(petData.m_masterRoleID) ||
                m_masterCreatingPetMap[petData.m_masterRoleID] != petData.m_petKey.m_petID) {
                return;
            }

            m_curActPet = CreatePetObject(petData, RootTrans, SelfGB);
            SendPetChangeToSvr(m_curActPet);
            if (m_curActPet == null) {
                return;
            }

            m_curActivePetIndex = sort;
            EventSys.Instance.AddEventNow(EEventType.Pet_UpScene, m_curActPet);

            EventSys.Instance.AddEventNow(EEventType.PetAddOrUpdateHP, m_curActPet.m_petData,
                m_curActPet.m_petData.m_isShowHP);

            if (cb != null) cb();
        });
    }

    /// <summary>
    /// Builds the same eight quality entries InitPetInfoItem reads from Lua, here from a server Pet
    /// record; without a record every entry is 1000.
    /// </summary>
    private TortaDorDictionary<string, EvalueInit> PrepareQualityDic(Pet petItem) {
        TortaDorDictionary<string, EvalueInit> qualityDic = new TortaDorDictionary<string, EvalueInit>();
        if (petItem != null) {
            qualityDic["attack"] = new EvalueInit(petItem.attack);
            qualityDic["minatk"] = new EvalueInit(petItem.minatk);
            qualityDic["HP"] = new EvalueInit(petItem.HP);
            qualityDic["minHP"] = new EvalueInit(petItem.minHP);
            qualityDic["defense"] = new EvalueInit(petItem.defense);
            qualityDic["mindef"] = new EvalueInit(petItem.mindef);
            qualityDic["magicDefense"] = new EvalueInit(petItem.magicDefense);
            qualityDic["minmgd"] = new EvalueInit(petItem.minmgd);
        }
        else {
            qualityDic["attack"] = new EvalueInit(1000);
            qualityDic["minatk"] = new EvalueInit(1000);
            qualityDic["HP"] = new EvalueInit(1000);
            qualityDic["minHP"] = new EvalueInit(1000);
            qualityDic["defense"] = new EvalueInit(1000);
            qualityDic["mindef"] = new EvalueInit(1000);
            qualityDic["magicDefense"] = new EvalueInit(1000);
            qualityDic["minmgd"] = new EvalueInit(1000);
        }

        return qualityDic;
    }

    /// <summary>
    /// Spawns one pet for another player: the first entry of petInfoDic, in dictionary enumeration
    /// order, whose key is not in death cooldown, after which the loop stops. The object is
    /// registered but never assigned to m_curActPet. When parentGB is null the server info is
    /// skipped and CreatePetObject later returns null.
    /// </summary>
    public void CreateOtherPlayerNextActivePet(GameObject parentGB, Dictionary<RTPetKey, Pet> petInfoDic) {
        foreach (KeyValuePair<RTPetKey, Pet> petItemKV in petInfoDic) {
            if (!CheckPetIsInCoolDown(petItemKV.Key)) {
                PetData petData = ObjectPool.PopObject<PetData>();
                petData.InitData(petItemKV.Key.m_petID, petItemKV.Value.pet_lev, petItemKV.Key.m_materRid,
                    PrepareQualityDic(petItemKV.Value), petItemKV.Value.ptype == "physical" ? 0 : 1);
                if (parentGB != null) {
                    petData.InitSvrInfo(parentGB.transform.position, petItemKV.Value.random_skills, new List<int>(),
                        petItemKV.Value.name, 0);
                }

                if (m_masterCreatingPetMap.ContainsKey(petData.m_masterRoleID)) {
                    m_masterCreatingPetMap[petData.m_masterRoleID] = petData.m_petKey.m_petID;
                }
                else {
                    m_masterCreatingPetMap.Add(petData.m_masterRoleID, petData.m_petKey.m_petID);
                }

                CPreloadSys.Instance.AddPetLoadItem(petData, () => {
                    if (!m_masterCreatingPetMap.ContainsKey(petData.m_masterRoleID) ||
                        m_masterCreatingPetMap[petData.m_masterRoleID] != petData.m_petKey.m_petID) {
                        return;
                    }

                    CreatePetObject(petData, RootTrans, parentGB);
                });

                break;
            }
        }
    }

    private PetCreature GetSelfCurActivePet() {
        return this.m_curActPet;
    }

    /// <summary>
    /// Null when the master has no registered pet or the mapped key no longer has an object.
    /// </summary>
    private PetCreature GetPetObjectByMasterRid(long masterRid) {
        if (m_masterToPetMap.ContainsKey(masterRid) && m_objects.ContainsKey(m_masterToPetMap[masterRid])) {
            return m_objects[m_masterToPetMap[masterRid]];
        }

        return null;
    }

    #region Sync Immediately

    // 同步自己的宠物 伤害
    public void SyncMasterHurtToPet(long masterRid, bool isPhysic, int damage = -1) {
        // Passes part of the master's damage to the master's pet: with the pet's physical or magic
        // defense, reduceRatio = defense / (defense + ConstantsData_501824 * level +
        // ConstantsData_501825), and the pet takes damage * ConstantsData_501807 * (1 -
        // reduceRatio - m_buffAttackedDamageAdd), rounded up. Example: defense 100, level 10,
        // ConstantsData_501824 2 and ConstantsData_501825 80 give reduceRatio 0.5; damage 200 with
        // a factor of 0.3 and no buff bonus gives 30.
        PetCreature pet = GetPetObjectByMasterRid(masterRid);

        if (pet != null) {
            float defense = isPhysic ? pet.m_petData.m_physicalDefense : pet.m_petData.m_magicDefense;
            float reduceRatio = defense / (defense + ConstantsData_501824 * pet.m_petData.m_level + ConstantsData_501825);
            float sharedDamage = damage * ConstantsData_501807 * (1 - reduceRatio - pet.m_petData.m_buffAttackedDamageAdd);
            pet.SyncDamaged(Mathf.CeilToInt(sharedDamage));
        }
    }

    /// <summary>
    /// Points the master's pet at creature, or clears its target when creature is null; when
    /// creature is itself a PetCreature the call returns without changing anything. forceInit is
    /// passed through to SetCurTarget.
    /// </summary>
    public void NotifyPetSetTarget(long masterRid, Creature creature = null, bool forceInit = false) {
        if (creature is PetCreature) {
            return;
        }

        PetCreature pc = GetPetObjectByMasterRid(masterRid);
        if (pc != null) {
            PetController npc = pc.m_fightLogic as PetController;
            if (npc != null) {
                if (creature != null) {
                    npc.SetCurTarget(creature, forceInit);
                }
                else {
                    npc.ResetTarget();
                }
            }
        }
    }

    #endregion

    /// <summary>
    /// Releases every registered pet object, empties the object, master and pending-creation maps
    /// and both sync queues, and forgets the active pet. Since m_masterCreatingPetMap is cleared,
    /// any preload still in flight returns without creating. clearCD false keeps running death
    /// cooldowns; the equipped list is kept either way.
    /// </summary>
    public void Clear(bool clearCD = true) {
        for (int i = 0, imax = m_objectKeys.Count; i < imax; i++) {
            PetCreature objectData;
            if (m_objects.TryGetValue(m_objectKeys[i], out objectData)) {
                if (objectData != null)
                    objectData.Release();
            }
        }

        m_objects.Clear();
        m_objectKeys.Clear();

        m_needSyncAttrLs.Clear();
        m_needSyncBuffLs.Clear();
        m_masterToPetMap.Clear();
        m_masterCreatingPetMap.Clear();

        // Pending damage is dropped together with m_curPetID below, so SendPetDamagedToSvr has
        // nothing to send.
        m_hpDamaged = new EvalueDouble(0);

        if (clearCD) {
            m_coolDownKeys.Clear();
            m_coolDownDic.Clear();
        }

        ResetActivePet();
        m_petCanShowFX = true;
        m_curPetID = 0;
    }

    /// <summary>
    /// Destroys every pet not owned by the local player. Keys are copied first because
    /// DestroyObject removes them from m_objectKeys, which would shift the indexes the loop is
    /// using.
    /// </summary>
    public void ClearOtherPets() {
        // 清缓存数据
        List<RTPetKey> keys = new List<RTPetKey>();
        for (int i = 0, imax = m_objectKeys.Count; i < imax; i++) {
            if (m_objectKeys[i].m_materRid != CAccMgr.Instance.RID) {
                keys.Add(m_objectKeys[i]);
            }
        }

        for (int i = 0, imax = keys.Count; i < imax; i++) {
            DestroyObject(keys[i]);
        }
    }

    /// <summary>
    /// Turns a loaded PetData into a live pet and returns null when data, root or master is
    /// missing. If an object with the same master and pet id is registered it is re-initialised
    /// with the new data and returned; otherwise the model is instantiated, given layer, colliders,
    /// weapon and transparency components, controller, creature and animator, registered, and its
    /// HP event raised. On the instantiate path the master's pending-creation entry is removed
    /// whether the model loads or not.
    /// </summary>
    private PetCreature CreatePetObject(PetData objectData, Transform rootTrans, GameObject masterGB) {
        if (objectData == null || rootTrans == null || masterGB == null) {
	        return null;
        }

        var key = new RTPetKey(objectData.m_masterRoleID, objectData.m_ID);

        if (m_objects.ContainsKey(key)) {
            m_objects[key].Init(objectData, masterGB);
            m_objects[key].m_petData.m_gb = m_objects[key].gameObject;

            return m_objects[key];
        }

        string model = objectData.m_modelPath;

        DownLoadSys.Instance.CheckIsAssetsReady();

        GameObject petGB = CreateGameObject(model, objectData.m_name, rootTrans, objectData.m_bornPos,
            objectData.m_scale * Vector3.one, masterGB.transform.localEulerAngles);

        if (petGB != null) {
            if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.PVPState) {
                // In PVP state the pet is moved from its spawn point by 2 on x for the local
                // player's pet or 3 on x for others, and by -1 on z.
                Vector3 pvpOffSet = new Vector3(2, 0, -1);
                if (objectData.m_masterRoleID != CAccMgr.Instance.RID) {
                    pvpOffSet = new Vector3(3, 0, -1);
                }

                petGB.transform.position = petGB.transform.position + pvpOffSet;
            }

            // Loading 模块
            TortaDorTools.SetActive(petGB, true);
            // Puts the whole pet hierarchy on the master's layer.
            NGUITools.SetLayer(petGB, masterGB.layer);

            objectData.SetGB(petGB);

            petGB.GetOrAddComponent<AnimMgr>().Init();

            Collider[] cols = petGB.GetComponentsInChildren<Collider>();
            for (int i = 0; i < cols.Length; i++) {
                cols[i].enabled = true;
            }

            // 武器
            Transform weaponTrans = TortaDorUITools.GetTrans(petGB.transform, "Bon_Weapon");
            // Attack components are added only when the Bon_Weapon child already carries a
            // BoxCollider.
            if (weaponTrans != null && weaponTrans.GetComponent<BoxCollider>() != null) {
                weaponTrans.gameObject.GetOrAddComponent<AttackItemCtrl>();
                weaponTrans.gameObject.GetOrAddComponent<AttackCollision>();
            }

            // 半透 controller
            Transform meshRendererTrans = TortaDorUITools.GetTrans(petGB.transform, "MeshRenderer");
            if (meshRendererTrans != null) {
                meshRendererTrans.gameObject.GetOrAddComponent<ShaderController>().StartTransparent(false);
            }

            petGB.GetOrAddComponent<PetController>();
            PetCreature rtnValue = petGB.GetOrAddComponent<PetCreature>();

            TortaDorTools.InitPetAnimator(petGB, objectData.m_animalCtrlName);

            rtnValue.Init(objectData, masterGB);
            AddObject(key, rtnValue);

            EventSys.Instance.AddEventNow(EEventType.PetAddOrUpdateHP, objectData, objectData.m_isShowHP);

            // 特效 是否显示
            bool isSelf = (CAccMgr.Instance.RID == objectData.m_masterRoleID);
            ParticleSystem[] particleSystems = petGB.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < particleSystems.Length; i++) {
                particleSystems[i].gameObject.SetActive(isSelf);
            }

            // 触发被动技能
            if (isSelf) {
                // Passive skill buffs are applied to the master creature, and only for the local
                // player's pet.
                TriggerPassiveSkillBuf(rtnValue.m_masterCreature, objectData);
            }

            // Creation is finished, so the master no longer has a pending request.
            m_masterCreatingPetMap.Remove(objectData.m_masterRoleID);

            return rtnValue;
        }

        m_masterCreatingPetMap.Remove(objectData.m_masterRoleID);
        return null;
    }

    /// <summary>
    /// Instantiates the model and places it under rootTrans. It first tries pos moved by minus one
    /// on each axis and moves back to pos when the collider check reports a hit within radius 1.5
    /// on any layer except Ground. A missing model asset is logged and gives null; scale and local
    /// euler angles are applied after parenting.
    /// </summary>
    private GameObject CreateGameObject(string model, string name, Transform rootTrans, Vector3 pos,
        Vector3 scale, Vector3 rotation) {
        GameObject petObject =
            (GameObject) ResourceMgr.GetInstantiateAsset(RessType.RT_Pet, model, RessStorgeType.RST_Never,
                false);

        if (petObject == null) {
            CDebug.LogError("no this model " + model);
            return null;
        }

        Transform trans = petObject.transform;

        trans.position = pos - new Vector3(1, 1, 1);
        if (TortaDorTools.CheckHasCollider(trans, 1.5f, ~(1 << LayerMask.NameToLayer("Ground")), "ColliderBox")) {
            trans.position = pos;
        }

        trans.parent = rootTrans;
        trans.localScale = scale;
        trans.localEulerAngles = rotation;
        return petObject;
    }

    /// <summary>
    /// Registers a created pet; a key already present is left untouched. The master map is
    /// overwritten, so a master resolves to the most recently added pet even when an older one is
    /// still in m_objects.
    /// </summary>
    protected virtual void AddObject(RTPetKey key, PetCreature value) {
        if (!m_objects.ContainsKey(key)) {
            m_objects.Add(key, value);
            m_objectKeys.Add(key);
            if (m_masterToPetMap.ContainsKey(key.m_materRid)) {
                m_masterToPetMap[key.m_materRid] = key;
            }
            else {
                m_masterToPetMap.Add(key.m_materRid, key);
            }
        }
    }

    /// <summary>
    /// Drops a key from all three lookup structures without releasing the object.
    /// </summary>
    private void ClearObjectCache(RTPetKey id) {
        m_objects.Remove(id);
        m_objectKeys.Remove(id);
        // Removes the master entry even if it points at a different pet of that master.
        m_masterToPetMap.Remove(id.m_materRid);
    }

    /// <summary>
    /// Cancels any pending creation for the key's master, even one for a different pet id, then
    /// unregisters and releases the object when it exists.
    /// </summary>
    public void DestroyObject(RTPetKey id) {
        m_masterCreatingPetMap.Remove(id.m_materRid);
        if (m_objects.ContainsKey(id)) {
            PetCreature objectData = m_objects[id];
            ClearObjectCache(id);
            objectData.Release();
        }
    }

    public void DestroyObjectByMasterID(long masterID) {
        if (m_masterToPetMap.ContainsKey(masterID)) {
            DestroyObject(m_masterToPetMap[masterID]);
        }
    }

    /// <summary>
    /// A freshly built key works here because RTPetKey compares and hashes by value.
    /// </summary>
    public PetCreature GetPetObject(long masterRid, int petID) {
        RTPetKey key = new RTPetKey(masterRid, petID);
        if (m_objects.ContainsKey(key)) {
            return m_objects[key];
        }

        return null;
    }

    public bool IsSelfPet(PetData petData) {
        return petData.m_masterRoleID == CAccMgr.Instance.RID;
    }

    #region 创建宠物 for CountryWar and Edit SceneOnly

    // for countryWar, edit scene, other
    public void CreatePet(ScenePlayerData playerData, SceneObject parentOB) {
        // Replaces the pet shown for a scene player: the pet registered for playerData.m_ID is
        // destroyed, then a new one is created under parentOB when both arguments are given. Does
        // nothing while the pet function switch is off.
        if (!FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionSwitch.Switch_Pet)) {
            return;
        }

        if (playerData != null) {
            DestroyObjectByMasterID(playerData.m_ID);
        }

        if (playerData != null && parentOB != null) {
            CreatePet(playerData.m_petInfo, parentOB.RID, parentOB.transform, 0);
        }
    }

    // for countryWar, edit scene, other
    public void CreatePet(PetTeamInfo petInfo, long rid, Transform parentTrans, int country = 0) {
        // Spawns only the first pet in petInfo.pets with a positive id that is not dead; null info
        // or no such pet spawns nothing.
        if (!FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionSwitch.Switch_Pet)) {
            return;
        }

        if (petInfo != null) {
            for (int j = 0, jMax = petInfo.pets.Count; j < jMax; j++) {
                if (petInfo.pets[j].pet_id > 0 && !petInfo.pets[j].dead) {
                    CreatePetToolFunc(petInfo.pets[j], rid, parentTrans, country);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Shared creation path for pets of other masters, including server change pushes. Unlike the
    /// local path it takes the record's HP and the country id. The callback checks parentTrans
    /// again because Unity's null check is also true for a transform destroyed while the assets
    /// loaded.
    /// </summary>
    private void CreatePetToolFunc(tortador.Pet petInfo, long rid, Transform parentTrans, int country = 0) {
        if (petInfo == null) {
            return;
        }

        PetData petData = ObjectPool.PopObject<PetData>();
        petData.InitData(petInfo.pet_id, petInfo.pet_lev, rid, PrepareQualityDic(petInfo),
            petInfo.ptype == "physical" ? 0 : 1);
        // parentTrans is read immediately for the spawn position, so it must not be null at this
        // point.
        petData.InitSvrInfo(parentTrans.position, petInfo.random_skills, new List<int>(), petInfo.name,
            petInfo.pet_hp, country);

        if (m_masterCreatingPetMap.ContainsKey(petData.m_masterRoleID)) {
            m_masterCreatingPetMap[petData.m_masterRoleID] = petData.m_petKey.m_petID;
        }
        else {
            m_masterCreatingPetMap.Add(petData.m_masterRoleID, petData.m_petKey.m_petID);
        }

        CPreloadSys.Instance.AddPetLoadItem(petData, () => {
            if (!m_masterCreatingPetMap.ContainsKey(petData.m_masterRoleID) ||
                m_masterCreatingPetMap[petData.m_masterRoleID] != petData.m_petKey.m_petID) {
                return;
            }

            if (parentTrans != null) {
                CreatePetObject(petData, RootTrans, parentTrans.gameObject);
            }
        });
    }

    #endregion

    #region Buf

    /// <summary>
    /// Keeps only the highest stage of each skill series: walking from the end, a skill is removed
    /// when any skill in the list has the same series and a higher stage. Example: one series at
    /// stages 1 and 3 leaves only stage 3, while two entries of equal stage are both kept. The list
    /// is changed in place, and each id must exist in ResPetSkillList.
    /// </summary>
    private void HandlePassiveSkill(ref PetData petData) {
        // 处理低等级被动技能
        for (int i = petData.m_passiveSkils.Count - 1; i >= 0; i--) {
            ResPetSkill skill = (ResPetSkill) ResourceSys.Instance.GetEntry<ResPetSkillList>(petData
                .m_passiveSkils[i]);
            for (int j = petData.m_passiveSkils.Count - 1; j >= 0; j--) {
                ResPetSkill otherSkill =
                    (ResPetSkill) ResourceSys.Instance.GetEntry<ResPetSkillList>(
                        petData.m_passiveSkils[j]);
                if (skill.series == otherSkill.series && skill.stage < otherSkill.stage) {
                    petData.m_passiveSkils.RemoveAt(i);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Applies the active local pet's filtered passive skills as buffs on its master; does nothing
    /// without an active pet.
    /// </summary>
    public void TriggerActivedPetPassiveSkillBuf() {
        if (m_curActPet != null) {
            HandlePassiveSkill(ref m_curActPet.m_petData);

            CBuffSys.Instance.BuffPetInit(m_curActPet.m_masterCreature, m_curActPet.m_petData.m_passiveSkils);
        }
    }

    public void TriggerPassiveSkillBuf(Creature masterCreature, PetData petData) {
        if (masterCreature == null || petData == null) {
            return;
        }

        HandlePassiveSkill(ref petData);

        CBuffSys.Instance.BuffPetInit(masterCreature, petData.m_passiveSkils);
    }

    /// <summary>
    /// Clears buffs for petData's passive skill list as stored, without running the stage filter
    /// again.
    /// </summary>
    public void ClearPassiveSkillBuf(Creature masterCreature, PetData petData) {
        if (masterCreature == null || petData == null) {
            return;
        }

        CBuffSys.Instance.BuffPetClear(masterCreature, petData.m_passiveSkils);
    }

    #endregion

    #region Sync To Svr

    /// <summary>
    /// Last movement values recorded by GetDirection for a sync; CheckNeedSyncMove reads them and
    /// SendPetPosToSvr receives them.
    /// </summary>
    public Vector3 m_currentSyncTargetPos { get; private set; }
    public Creature.CreatureGameState m_currentCreatureState { get; private set; }
    public float m_currentSyncSpeed { get; private set; }
    public float m_currentSyncSpeedBonus { get; private set; }

    /// <summary>
    /// In real-time PVP the yaw is snapped to the nearest multiple of 22.5 degrees, 16 directions:
    /// yaw 50 gives 50/22.5 + 0.5 = 2.72, truncated to 2, so 45 degrees; yaw 350 gives 16, so 360.
    /// With sync set it also records speed, bonus, position and state and sends a move when
    /// CheckNeedSyncMove agrees. Outside real-time PVP the unsnapped rotation is returned and
    /// nothing is recorded.
    /// </summary>
    public Quaternion GetDirection(PetCreature petCreature, Vector3 input, float speed, float speedBonus, bool sync,
        Vector3 targetPos) {
        if (RealTimePVPSys.Instance.CheckIsRTPVPState()) {
            Quaternion value = Quaternion.LookRotation(input);
            Vector3 euler = value.eulerAngles;
            float ppre = 22.5f;
            int div = (int) (euler.y / ppre + 0.5f);
            euler.y = div * ppre;
            value.eulerAngles = euler;

            if (sync) {
                m_currentSyncSpeed = speed;
                m_currentSyncSpeedBonus = speedBonus;
                m_curSyncPos = petCreature.transform.position;
                // A new target is recorded only while moving, when speed times bonus is above
                // zero; when stopped the previous target stays as the comparison value.
                if (speed * speedBonus > 0) {
                    m_currentSyncTargetPos = targetPos;
                }

                m_currentCreatureState = petCreature.CreatureState;

                if (CheckNeedSyncMove()) {
                    SendPetPosToSvr(petCreature, m_currentCreatureState, m_currentSyncSpeed, m_currentSyncSpeedBonus,
                        targetPos);
                }
            }

            return value;
        }

        return Quaternion.LookRotation(input);
    }

    /// <summary>
    /// Decides whether a move sync is due and, when it is, stores the current values as the new
    /// baseline.
    /// </summary>
    private bool CheckNeedSyncMove() {
        // While the guard HP title is shown, movement of less than 5 units since the last sync is
        // not sent.
        if (CountryWarSys.Instance.CheckShowGuardHPTitle(false) && Vector3.Distance(m_curSyncPos, m_lastSyncPos) < 5) {
            return false;
        }

        // With target, speed and bonus unchanged, a sync is sent only when the pet enters another
        // 10-unit cell on x or z. Example: last x 19 is column 1 and current x 21 is column 2, so
        // the sync goes out and the last position moves on. The int cast truncates toward zero, so
        // x from -9.9 to 9.9 all fall in column 0.
        if (m_currentSyncTargetPos == m_lastSyncTargetPos &&
            m_currentSyncSpeed == m_lastSyncSpeed &&
            m_currentSyncSpeedBonus == m_lastSyncSpeedBonus) {
            int lastCol = (int) (m_lastSyncPos.x / 10f);
            int lastRow = (int) (m_lastSyncPos.z / 10f);

            int curCol = (int) (m_curSyncPos.x / 10f);
            int curRow = (int) (m_curSyncPos.z / 10f);

            if (Math.Abs(curCol - lastCol) > 0 || Math.Abs(curRow - lastRow) > 0) {
                m_lastSyncPos = m_curSyncPos;
                return true;
            }

            return false;
        }

        // Any change in target, speed or bonus is always sent and becomes the new baseline.
        m_lastSyncTargetPos = m_currentSyncTargetPos;
        m_lastSyncSpeed = m_currentSyncSpeed;
        m_lastSyncSpeedBonus = m_currentSyncSpeedBonus;
        m_lastSyncPos = m_curSyncPos;

        return true;
    }

    /// <summary>
    /// Queues a buff change for the next SendPetBufToSvr; nothing is sent here.
    /// </summary>
    public void AddSyncBuff(int bID, int causeType, int causeID, long targetRID, long carriaerRID, bool add,
        int clientKey) {
        BuffInfo buffInfo = new BuffInfo();
        buffInfo.bid = bID;
        buffInfo.type = causeType;
        buffInfo.id = causeID;
        buffInfo.targetRid = targetRID;
        buffInfo.carriaerRid = carriaerRID;
        buffInfo.key = clientKey;

        m_needSyncBuffLs.Add(buffInfo);
    }

    /// <summary>
    /// Queues an attribute change. Type 1 entries are always appended; any other type replaces an
    /// earlier entry with the same target, attribute type and value type, so only the newest value
    /// of each goes out. Types 0, 1 and 22 flush the queue at once through SendPetAttrToSvr, the
    /// rest wait for the next flush.
    /// </summary>
    public void AddNeedSyncAttr(AttrChangedInfo aci) {
        if (aci.attrType == 1) {
            // pos, no dispel, always update
            m_needSyncAttrLs.Add(aci);
        }
        else {
            AttrChangedInfo needUpdateAatr = m_needSyncAttrLs.Find(findValue => {
                return findValue.targetRid == aci.targetRid && findValue.attrType == aci.attrType &&
                       findValue.valueType == aci.valueType;
            });

            if (needUpdateAatr != null) {
                m_needSyncAttrLs.Remove(needUpdateAatr);
            }

            m_needSyncAttrLs.Add(aci);
        }

        if (aci.attrType == 1 || aci.attrType == 0 ||
            aci.attrType == 22) // 血量, hp, str, ...
        {
            SendPetAttrToSvr();
        }
    }

    /// <summary>
    /// Counts damage only for the local player's pets; curHP and petID overwrite earlier values, so
    /// a later send carries the latest HP.
    /// </summary>
    public void AddSelfPetDamaged(long rid, int petID, float damage, long curHP) {
        if (rid == CAccMgr.Instance.RID) {
            m_hpDamaged.m_value += damage;
            m_curPetCurrentHP.m_value = curHP;
            m_curPetID = petID;
        }
    }

    /// <summary>
    /// Routes real-time PVP push messages to the sync handlers; pet change and model update pushes
    /// both go to SyncPetChangeFromSvr.
    /// </summary>
    public void RegisterNetPush() {
        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.CS_CHANLLENGE_PET_CHANGE_PUSH, SyncPetChangeFromSvr);
        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.SC_AREA_CMD_UPDATE_MODEL, SyncPetChangeFromSvr);

        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.CS_CHANLLENGE_PET_MOVE_PUSH, SyncPetPosFromSvr);

        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.CS_CHANLLENGE_PET_INPUT_PUSH, SyncPetSkillFromSvr);
        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.CS_CHANLLENGE_PET_BUFF_PUSH, SyncPetPosFromSvr);

        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.CS_CHANLLENGE_PET_BUFF_CHANGE_ATTR_PUSH, SyncPetAttrFromSvr);

        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.CS_CHANLLENGE_PET_NORMAL_ATTACK_DAMAGE_PUSH, SyncPetDamagedFromSvr);
    }

    /// <summary>
    /// Sends a move only when the net switch is on, a war is running and the pet exists. The
    /// position sent is targetPos rather than the pet's current position, together with state,
    /// speed and speed bonus; the reply is ignored.
    /// </summary>
    public void SendPetPosToSvr(PetCreature petCreature, Creature.CreatureGameState state, float speed,
        float speedBonus, Vector3 targetPos) {
        if (!m_openNet) {
            return;
        }

        if (!RealTimePVPSys.Instance.m_isInWar) {
            return;
        }

        if (petCreature == null) {
            return;
        }

        if (RealTimePVPSys.Instance.m_isInWar) {
            CSPackageBody body = new CSPackageBody();
            body.chanllengeMove = new CSChanllengeMove();
            body.chanllengeMove.pet_id = petCreature.m_petData.m_petKey.m_petID;
            body.chanllengeMove.posNow = Vector3Util.PVPPosition(targetPos);
            body.chanllengeMove.posNow.isSafe = 0;
            body.chanllengeMove.posNow.state = (int) state;
            body.chanllengeMove.posNow.speed = speed;
            body.chanllengeMove.posNow.speedbonus = speedBonus;
            RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_CHANLLENGE_MOVE, body, (msg) => { });
        }
    }

    // 就算攻击对象超出攻击范围 也算这轮攻击
    public void SendPetSkillToSvr(PetCreature petCreature, int skillIndex) {
        // Sends a skill use with the pet's position and yaw; a damage entry naming the target is
        // added only when the pet's target is a real-time PVP player, and SyncPetSkillFromSvr
        // reads the first such entry on the receiving side.
        if (!m_openNet) {
            return;
        }

        if (petCreature == null) {
            return;
        }

        if (RealTimePVPSys.Instance.m_isInWar) {
            CSPackageBody body = new CSPackageBody();
            body.chanllengeInput = new CSChanllengeInput();
            body.chanllengeInput.skillInfo = new PvpSkillInfo();
            body.chanllengeInput.skillInfo.id = skillIndex;
            body.chanllengeInput.posNow = Vector3Util.PVPPosition(petCreature.transform);
            body.chanllengeInput.pet_id = petCreature.m_petData.m_petKey.m_petID;
            body.chanllengeInput.angle = petCreature.transform.eulerAngles.y;
            Creature target = (petCreature.m_fightLogic as PetController).GetTarget();
            if (target is CRTPVPPlayer) {
                DamagePopInfo di = new DamagePopInfo();
                di.rid = target.m_rid;
                body.chanllengeInput.damagePotInfo.Add(di);
            }

            RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_CHANLLENGE_PET_INPUT, body, (msg) => { });
        }
    }

    /// <summary>
    /// Flushes queued buff changes for the active pet. Outside a war the queue is kept; with no
    /// active pet it is dropped. Only entries whose carrier id cast to int equals the active pet's
    /// id are sent, yet the whole queue is cleared afterwards. The reply sets each returned buff's
    /// cc_times and refreshes the efficient buff list.
    /// </summary>
    public void SendPetBufToSvr() {
        if (!m_openNet) {
            return;
        }

        if (m_needSyncBuffLs.Count == 0) {
            return;
        }

        if (!RealTimePVPSys.Instance.m_isInWar) {
            return;
        }

        if (m_curActPet == null) {
            m_needSyncBuffLs.Clear();
            return;
        }

        CSPackageBody body = new CSPackageBody();
        body.chanllengeBuff = new CSChanllengeBuff();
        body.chanllengeBuff.add = true;

        for (int i = 0; i < m_needSyncBuffLs.Count; i++) {
            if ((int) m_needSyncBuffLs[i].carriaerRid == m_curActPet.m_petData.m_petKey.m_petID) {
                body.chanllengeBuff.buff.Add(m_needSyncBuffLs[i]);
            }
        }

        RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_CHANLLENGE_BUFF, body, (msg) => {
            if (msg != null && msg.body != null && msg.body.chanllengeBuff != null &&
                msg.body.chanllengeBuff.add) {
                if (msg.body.chanllengeBuff.buff != null && msg.body.chanllengeBuff.buff.Count > 0) {
                    for (int i = 0; i < msg.body.chanllengeBuff.buff.Count; i++) {
                        BuffInfo bi = msg.body.chanllengeBuff.buff[i];
                        BuffData temp = CBuffSys.Instance.GetBuff(bi.bid, bi.carriaerRid);
                        if (temp != null) {
                            temp.m_buff.m_ccTimes = bi.cc_times;
                            CBuffSys.Instance.UpdateEfficientBuffList(temp);
                        }
                    }
                }
            }
        });
        m_needSyncBuffLs.Clear();
    }

    /// <summary>
    /// Flushes queued attribute changes for the active pet. Without an active pet the queue is
    /// dropped even outside a war, while outside a war with a pet it is kept. Type 0 entries get
    /// the active pet's max HP as their current value, only entries whose target id as int equals
    /// the pet id are sent, and the queue is then cleared.
    /// </summary>
    public void SendPetAttrToSvr() {
        if (!m_openNet) {
            return;
        }

        if (m_needSyncAttrLs.Count == 0) {
            return;
        }

        if (m_curActPet == null) {
            m_needSyncAttrLs.Clear();
            return;
        }

        if (!RealTimePVPSys.Instance.m_isInWar) {
            return;
        }

        CSPackageBody body = new CSPackageBody();
        body.chanllengeBuffChangedAttr = new CSChanllengeBuffChangedAttr();
        body.chanllengeBuffChangedAttr.pet_id = m_curActPet.m_petData.m_petKey.m_petID;

        for (int i = 0; i < m_needSyncAttrLs.Count; i++) {
            if (m_needSyncAttrLs[i].attrType == 0) {
                m_needSyncAttrLs[i].curValue = (long) m_curActPet.m_creatureData.m_maxHP;
            }

            if (m_curActPet.m_petData.m_petKey.m_petID == (int) m_needSyncAttrLs[i].targetRid) {
                body.chanllengeBuffChangedAttr.attrs.Add(m_needSyncAttrLs[i]);
            }
        }

        RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_CHANLLENGE_PET_BUFF_CHANGE_ATTR, body, (msg) => { });
        m_needSyncAttrLs.Clear();
    }

    /// <summary>
    /// Tells the server which pet is out now and its current HP; a null pet sends pet id 0 and HP
    /// 0.
    /// </summary>
    public void SendPetChangeToSvr(PetCreature petCreature) {
        if (!m_openNet) {
            return;
        }

        if (!RealTimePVPSys.Instance.m_isInWar) {
            return;
        }

        CSPackageBody body = new CSPackageBody();
        body.chanllengeChangePet = new CSChanllengeChangePet();
        body.chanllengeChangePet.pet_id = petCreature != null ? petCreature.m_petData.m_petKey.m_petID : 0;
        body.chanllengeChangePet.hp = petCreature != null ? petCreature.m_petData.m_currentHP : 0;

        RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_CHANLLENGE_PET_CHANGE, body, (msg) => { });
    }

    /// <summary>
    /// Sends only when damage has been summed and a pet id is set. The message carries the pet's
    /// latest HP rather than the damage total; afterwards both reset, so nothing more is sent until
    /// AddSelfPetDamaged runs again.
    /// </summary>
    public void SendPetDamagedToSvr() {
        if (!m_openNet) {
            return;
        }

        if (m_hpDamaged.m_value <= 0 || m_curPetID == 0) {
            return;
        }

        if (!RealTimePVPSys.Instance.m_isInWar) {
            return;
        }

        var body = new CSPackageBody();
        body.chanllengePetNormalAttackDamage = new CSChanllengePetNormalAttackDamage();
        body.chanllengePetNormalAttackDamage.damages = new PetDamageInfo();
        body.chanllengePetNormalAttackDamage.damages.curHP = (long) m_curPetCurrentHP.m_value;
        body.chanllengePetNormalAttackDamage.damages.pet_id = m_curPetID;

        RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_CHANLLENGE_PET_NORMAL_ATTACK_DAMAGE, body, (msg) => { });

        m_hpDamaged = new EvalueDouble(0);
        m_curPetID = 0;
    }

    #region Sync From Svr

    /// <summary>
    /// Applies a pushed move to the matching pet's controller; pushes with pet id 0 or for unknown
    /// pets are ignored.
    /// </summary>
    private void SyncPetPosFromSvr(SCPackage msg) {
        if (msg != null && msg.body != null && msg.body.chanllengeMove != null &&
            msg.body.chanllengeMove.pet_id > 0) {
            PetCreature pc = GetPetObject(msg.body.chanllengeMove.rid, (int) msg.body.chanllengeMove.pet_id);

            if (pc != null && pc.m_fightLogic != null) {
                (pc.m_fightLogic as PetController).SyncPosFormSvr(Vector3Util.Vector3(msg.body.chanllengeMove.posNow),
                    msg.body.chanllengeMove.posNow.speed);
            }
        }
    }

    /// <summary>
    /// The pet is found by the push's targetRid and pet id; the first damage entry's rid, or 0 when
    /// there is none, is passed on as the target player.
    /// </summary>
    private void SyncPetSkillFromSvr(SCPackage msg) {
        if (msg != null && msg.body != null && msg.body.chanllengeInput != null &&
            msg.body.chanllengeInput.pet_id > 0) {
            PetCreature pc = GetPetObject(msg.body.chanllengeInput.targetRid,
                msg.body.chanllengeInput.pet_id);

            if (pc != null && pc.m_fightLogic != null) {
                long targetRtPvpPlayerId = 0;
                if (msg.body.chanllengeInput.damagePotInfo.Count > 0) {
                    targetRtPvpPlayerId = msg.body.chanllengeInput.damagePotInfo[0].rid;
                }

                (pc.m_fightLogic as PetController).SyncSkillFormSvr(msg.body.chanllengeInput.skillInfo.id,
                    msg.body.chanllengeInput.angle, Vector3Util.Vector3(msg.body.chanllengeInput.posNow),
                    targetRtPvpPlayerId);
            }
        }
    }

    private void SyncPetBufFromSvr(SCPackage msg) {
        if (msg != null && msg.body != null && msg.body.chanllengeBuff != null &&
            msg.body.chanllengeBuff.pet_id > 0) {
            PetCreature pc = GetPetObject(msg.body.chanllengeBuff.rid, msg.body.chanllengeBuff.pet_id);

            if (pc != null) {
            }
        }
    }

    private void SyncPetAttrFromSvr(SCPackage msg) {
        if (msg != null && msg.body != null && msg.body.chanllengeBuffChangedAttr != null &&
            msg.body.chanllengeBuffChangedAttr.pet_id > 0) {
            PetCreature pc = GetPetObject(msg.body.chanllengeBuffChangedAttr.rid,
                msg.body.chanllengeBuffChangedAttr.pet_id);

            if (pc != null) {
            }
        }
    }

    /// <summary>
    /// Sets the matching pet's HP to the server value; pushes for unknown pets are ignored.
    /// </summary>
    private void SyncPetDamagedFromSvr(SCPackage msg) {
        if (msg != null && msg.body != null && msg.body.chanllengePetNormalAttackDamage != null) {
            PetDamageInfo di = msg.body.chanllengePetNormalAttackDamage.damage_info;
            PetCreature pc = GetPetObject(di.rid, di.pet_id);
            if (pc != null) {
                pc.SyncSvrDamaged(di.curHP);
            }
        }
    }

    /// <summary>
    /// Replaces another master's pet: the existing one is destroyed first in every case. For a
    /// known real-time PVP player a new pet is created only when the push carries a living pet,
    /// under the player's transform with its country id; otherwise a scene player with that rid
    /// gets the pushed pet, and CreatePetToolFunc returns at once when it is null.
    /// </summary>
    private void SyncPetChangeFromSvr(SCPackage msg) {
        if (msg != null && msg.body != null && msg.body.chanllengeChangePet != null) {
            DestroyObjectByMasterID(msg.body.chanllengeChangePet.rid);

            CRTPVPPlayerData playerInfo =
                RealTimePVPSys.Instance.m_data.GetPlayerByRid(msg.body.chanllengeChangePet.rid);
            if (playerInfo != null && playerInfo.m_rtPlayer != null) {
                if (msg.body.chanllengeChangePet.pet != null && !msg.body.chanllengeChangePet.pet.dead) {
                    TortaDorTools.PvpDebug("pet of", msg.body.chanllengeChangePet.rid, "comes:", msg.body.chanllengeChangePet.pet.name);
                    CreatePetToolFunc(msg.body.chanllengeChangePet.pet, msg.body.chanllengeChangePet.rid,
                        playerInfo.m_rtPlayer.transform, playerInfo.m_countryId);
                }
            }
            else {
                ScenePlayer player = SceneManager.Instance.GetScenePlayerByRid(msg.body.chanllengeChangePet.rid);
                if (player != null) {
                    CreatePetToolFunc(msg.body.chanllengeChangePet.pet, msg.body.chanllengeChangePet.rid,
                        player.transform);
                }
            }
        }
    }

    #endregion

    #endregion

    #region 天资

    /// <summary>
    /// Value key of master role id and pet id used by every pet list and dictionary in PetSys; two
    /// instances with equal fields are interchangeable.
    /// </summary>
    public class RTPetKey {
        public long m_materRid;
        public int m_petID;

        public RTPetKey(long materRid, int petID) {
            m_materRid = materRid;
            m_petID = petID;
        }

        /// <summary>
        /// Example: master 12345 and pet 7 hash to 12345007. The product is computed as long and
        /// cast to int, which keeps the low 32 bits in the default unchecked context; equal keys
        /// still produce equal hashes.
        /// </summary>
        public override int GetHashCode() {
            return (int) (m_materRid * 1000 + m_petID);
        }

        /// <summary>
        /// Throws on a null argument; Equals filters null before calling it.
        /// </summary>
        public bool IsEquals(RTPetKey obj) {
            return m_materRid == obj.m_materRid && m_petID == obj.m_petID;
        }

        public override bool Equals(object obj) {
            var info = obj as RTPetKey;
            if (info == null) {
                return false;
            }

            return this.IsEquals(info);
        }
    }

    /// <summary>
    /// Stats of one equipped pet as read from Lua, consumed by the create methods.
    /// </summary>
    public class PetInfoItem {
        public int m_petID;
        public int m_level;
        public string m_petName;
        public TortaDorDictionary<string, EvalueInit> m_quality;
        public List<int> m_passiveSkill;
        public List<int> m_inbornSkill;
        public int m_attackType;
    }

    // 获得天资字符串信息
    private List<int> zizhiPerce;

    /// <summary>
    /// Maps a percentage to a text: the four thresholds from constants 501809 to 501812 are read
    /// once and cached. At or below the first gives text 2000804, 100 or more gives 2000807, and a
    /// value with threshold[i] &lt;= perce &lt; threshold[i+1] gives 2000805 + i. Example with
    /// thresholds 20, 40, 60, 80: 50 falls in bracket 1, so text 2000806; anything no branch
    /// matches falls back to 2000804.
    /// </summary>
    public string GetZiZhiStrByPrece(int perce) {
        if (zizhiPerce == null) {
            zizhiPerce = new List<int>();
            for (int i = 501809; i <= 501812; i++) {
                zizhiPerce.Add((int) ConstantsData.GetValue(i));
            }
        }

        if (perce <= zizhiPerce[0]) {
            return TextData.GetText(2000804);
        }

        if (perce >= 100) {
            return TextData.GetText(2000807);
        }

        for (int i = 0; i < zizhiPerce.Count - 1; i++) {
            if (zizhiPerce[i] <= perce && zizhiPerce[i + 1] > perce) {
                return TextData.GetText((2000805 + i));
            }
        }

        return TextData.GetText(2000804);
    }

    #endregion

    #region 宠物动作控制器

    /// <summary>
    /// Returns the animator controller name from the pet resource table, or an empty string when
    /// the id has no entry.
    /// </summary>
    public static string GetAnimalControllerName(int petID) {
        var petres = (ResPet) ResourceSys.Instance.GetEntry<ResPetList>(petID);
        if (petres != null) {
            return petres.animalCtrlName;
        }

        return "";
    }

    #endregion

    #region 其他方法

    /// <summary>
    /// Returns false while the scene is in fight status, and in that case with showTip set also
    /// shows tip 2000917.
    /// </summary>
    public bool CheckCanSetFightPet(bool showTip) {
        if (showTip && SceneManager.Instance.IsInFighttStatus()) {
            WindowRoot.ShowTips(2000917);
        }

        return !SceneManager.Instance.IsInFighttStatus();
    }

    #endregion
}
