/*
 * Turns gamepad input on Android, or keyboard keys in the Windows editor, into InputController
 * events that act like touches on UI buttons. Each frame SysUpdate refreshes the cooldown list and
 * the rage state, sends any due delayed releases, polls the input, and then dispatches. A held key
 * is recorded by AddEffectBtn. Once it has been down for EFFECT_TIME, UpdateEffectButton looks up
 * the operations configured for that key and window, tries multi-key combos first, and passes the
 * match to HandleOpertate. HandleOpertate checks the game state and sends through
 * SendTouchMessage, which drops cooling-down or locked buttons. Init must run first: it builds the
 * key order and the config map, and it subscribes the events that set the weapon-swap, QTE and
 * peerless flags.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lifecycle: Init once, SysUpdate every frame, Reset to clear per-session state, and Release to
/// shut the gamepad SDK down.
/// </summary>
public class InputControllerSys : ISystem
{
    /// <summary>
    /// Payload of an InputController event: the window and button that a matched operation targets.
    /// </summary>
    public class OperateItem
    {
        public string m_windowName;
        public string m_btnName;
        public OperateItem(string windowName, string btnName)
        {
            m_windowName = windowName;
            m_btnName = btnName;
        }
    }

    /// <summary>
    /// Tracks one currently held key from press to release; the entry is deleted on release, so
    /// every new press starts fresh.
    /// </summary>
    public class CButtonStatus
    {
        public string m_buttonName;
        /// <summary>
        /// Seconds held. On Android, AddEffectBtn adds deltaTime on each polled frame; in the
        /// editor, UpdateEffectButton adds it, because keyboard presses call AddEffectBtn only
        /// once.
        /// </summary>
        public float m_downTime;
        /// <summary>
        /// Cleared when this key triggers an operation or is consumed as part of a combo, so one
        /// press fires at most once until it is released.
        /// </summary>
        public bool m_unused = true;
        /// <summary>
        /// Window name captured at press time by CheckWindowName; lookups use it even if the window
        /// changes while the key is held.
        /// </summary>
        public string m_windowName;

        public CButtonStatus(string btnName, string windowName)
        {
            m_buttonName = btnName;
            m_windowName = windowName;
        }
    }

    /// <summary>
    /// A pending release of the normal-attack key; m_delayTime counts down in seconds in
    /// UpdateDelayUpButton.
    /// </summary>
    public class CDelayStatus
    {
        public string m_buttonName;
        public float m_delayTime;
        public CDelayStatus( string buttonName, float delayTime )
        {
            m_buttonName = buttonName;
            m_delayTime = delayTime;
        }
    }


    /// <summary>
    /// Assigned in Init from GameRoot, so it is unset until Init has run.
    /// </summary>
    public static InputControllerSys Instance;

    /// <summary>
    /// Static master switch; it is set only in Init, from the SDK platform. SysUpdate and
    /// CheckCanUseSkill do nothing, or return false, while it is off.
    /// </summary>
    public static bool Open_GameSir = false;
    /// <summary>
    /// Minimum hold time in seconds before a key can trigger, and also the delay before a
    /// normal-attack release is sent.
    /// </summary>
    public const float EFFECT_TIME = 0.05f;
    /// <summary>
    /// Config IDs with special press and release handling: normal attack gets a delayed release,
    /// and skill 2 is a charge with an immediate release.
    /// </summary>
    public const int Normal_OperateID = 1;
    public const int Skill2_OperateID = 3;

    /// <summary>
    /// Key name, then window name, then config operation IDs. A combo record is listed under each
    /// of its keys, so any of them can find it.
    /// </summary>
    private Dictionary<string, Dictionary<string, List<int>>>       m_btn2OperateIDDic          = new Dictionary<string, Dictionary<string, List<int>>>();
    /// <summary>
    /// Fixed ordinal for each key name, filled in Init; X is 0, Y is 1, B is 2 and so on, in the
    /// order of keyList.
    /// </summary>
    private Dictionary<string, int>                                 KeySortDic                  = new Dictionary<string, int>();
    /// <summary>
    /// Currently held keys; m_buttonTouchSortList holds the same names in press order, and the two
    /// are always added and removed together.
    /// </summary>
    private Dictionary<string, CButtonStatus>                       m_effectButtonDic           = new Dictionary<string, CButtonStatus>();
    private List<string>                                            m_buttonTouchSortList       = new List<string>();
    /// <summary>
    /// Releases waiting to be sent; an entry is dropped early if the same key is pressed again.
    /// </summary>
    private Dictionary<string, CDelayStatus>                        m_delayButtonUpDic          = new Dictionary<string, CDelayStatus>();
    /// <summary>
    /// Button names in cooldown, rebuilt every frame by UpdateSkillCDList; SendTouchMessage refuses
    /// presses on them.
    /// </summary>
    private List<string>                                            m_cdBtnList                 = new List<string>();
    /// <summary>
    /// Button names whose skill is missing or at level 0, rebuilt by InitLockBtnList;
    /// SendTouchMessage refuses them.
    /// </summary>
    private List<string>                                            m_lockBtnList               = new List<string>();
    
    /// <summary>
    /// Defaults only; InitStaticData overwrites both with the first key of the Normal_OperateID and
    /// Skill2_OperateID records.
    /// </summary>
    private string m_normalAttackString     = "X";
    private string m_skill2String = "B";
    private float m_disableNormalTime       = 2.0f;

    /// <summary>
    /// True between a dispatched normal-attack press and its release; RemoveEffectBtn schedules a
    /// delayed release only when it is set.
    /// </summary>
    private bool m_isNormalAttack = false;
    private bool m_isChangWeapon = false;       // 切换武器状态
    /// <summary>
    /// Indexed by skill slot number: index 0 is empty so that slot "1" maps to skill1Btn. Slots 1-4
    /// and 6-9 are the two weapon layouts, 5 is defense and 10 is weapon change.
    /// </summary>
    private string[] btns                   = { "","skill1Btn", "skill2Btn", "skill3Btn", "skill4Btn","defenseBtn" ,
                                                "skill6Btn", "skill7Btn", "skill8Btn" , "skill9Btn","changeWeaponBtn"};
    private bool m_isChargeSkillStart = false;
    private bool m_isAutoAttack = false;
    /// <summary>
    /// Set each frame by UpdateRage from the player's rage; required by the peerless operation.
    /// </summary>
    private bool m_isCanPeerless = false;
    /// <summary>
    /// Opened by QTEStart and closed once the QTE skill starts or the QTE ends.
    /// </summary>
    private bool m_isCanQTE = false;
    private bool m_isInPeerless = false;
    private bool m_isInQTE = false;

    public override void Init()
    {
        base.Init();
        Instance = GameRoot.GetGameSystem<InputControllerSys>();

        // The gamepad path is enabled only for one specific SDK platform; on every other platform
        // this system stays idle.
        if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_XiaoJiShouBing)
        {
            Open_GameSir = true;
        }

        // The gamepad SDK is started only on Android; the editor uses the keyboard path in
        // UpdatePCInput.
        if (Open_GameSir && Application.platform == RuntimePlatform.Android)
        {
            Gamesir.GamesirInput.onStart();
        }

        KeySortDic.Clear();
        // This order decides how TransferKeyListToMapKey concatenates combos, so a combo string is
        // the same whichever order its keys were pressed in.
        string[] keyList = new string[] { "X", "Y", "B", "A", "L1", "R1", "L2", "R2",
                                            "HATLeft", "HATUp", "HATRight", "HATDown", "R3Left", "R3Up", "R3Right", "R3Down",
                                            "SELECT", "START" };
        for(int i = 0; i < keyList.Length; i++)
        {
            KeySortDic.Add(keyList[i], i);
        }
        // Reads the config table; it must come after KeySortDic is filled and before any SysUpdate
        // dispatch.
        InitStaticData();

        // 监听换武器结束事件
        EventSys.Instance.AddHander(EEventType.ChangeWeaponEnd, delegate (EEventType eventId, object p1, object p2)
        {
            // Flips rather than sets, so every ChangeWeaponEnd event swaps between the two button
            // layouts; ResetStatusData brings it back to false.
            m_isChangWeapon = !m_isChangWeapon;
        });

        // 监听进出QTE事件  QTE可能会被字修改
        EventSys.Instance.AddHander(EEventType.QTEStart, delegate (EEventType eventId, object p1, object p2)
        {
            m_isCanQTE = true;
        });
        EventSys.Instance.AddHander(EEventType.QTESkillStart, delegate (EEventType eventId, object p1, object p2)
        {
            m_isCanQTE = false;
            m_isInQTE = true;
        });
        EventSys.Instance.AddHander(EEventType.QTEEnd, delegate (EEventType eventId, object p1, object p2)
        {
            m_isCanQTE = false;
            m_isInQTE = false;
        });        

        // 监听玩家升级
        EventSys.Instance.AddHander(EEventType.PlayerLevelUp, delegate (EEventType eventId, object p1, object p2)
        {
            // A level-up can unlock skills, so the lock list is recomputed.
            InitLockBtnList();
        });
        
        // 监听无双进出状态
        EventSys.Instance.AddHander(EEventType.UI_Msg_PeerlessBegin, delegate (EEventType eventId, object p1, object p2)
        {
            m_isInPeerless = true;
        });
        EventSys.Instance.AddHander(EEventType.UI_Msg_PeerlessEnd, delegate (EEventType eventId, object p1, object p2)
        {
            m_isInPeerless = false;
        });
        
        EventSys.Instance.AddHander(EEventType.PlayerInSceneForXJ, delegate (EEventType eventId, object p1, object p2)
        {
            // ResetStatusData empties m_lockBtnList and clears the swap flag, so InitLockBtnList
            // has to run after it and computes the unswapped layout.
            this.ResetStatusData();
            this.InitLockBtnList();
        });
    }

    public override void Release()
    {
        base.Release();
        // Mirrors the start condition in Init, so the SDK is shut down only where it was started.
        if (Open_GameSir && Application.platform == RuntimePlatform.Android)
        {
            Gamesir.GamesirInput.OnDestory();
        }
    }

    public override void SysUpdate()
    {
        base.SysUpdate();
        if (Open_GameSir)
        {
            // The editor branch uses the keyboard and needs only the game state. The Android
            // branch also needs a level state other than Level_None.
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState)
                {
                    // The order matters: the cooldown list and the rage flag are refreshed, and
                    // expired releases are sent, before new input is polled and dispatched in the
                    // same frame.
                    UpdateSkillCDList();
                    UpdateRage();
                    UpdateDelayUpButton();
                    UpdatePCInput();
                    UpdateEffectButton();
                }
            }
            else if (Application.platform == RuntimePlatform.Android && GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState
                && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_None)
            {
                UpdateSkillCDList();
                UpdateRage();
                UpdateDelayUpButton();
                UpdateFightInput();
                UpdateEffectButton();
            }
        }


    }

    public override void Reset()
    {
        base.Reset();
        // Clears the lock list without rebuilding it, so no button is locked until the next
        // level-up or scene-entry event.
        ResetStatusData();
    }

    private void OnApplicationQuit()
    {
        // The same platform condition as Init and Release.
        if (Open_GameSir && Application.platform == RuntimePlatform.Android)
        {
            Gamesir.GamesirInput.OnQuit();
        }
    }

    private List<int> GetRelateOperateIDListByBtnName(string btnName, string windowName)
    {
        // Returns the stored list itself, not a copy, so a caller that sorts it reorders the
        // cached entry.
        if (m_btn2OperateIDDic.ContainsKey(btnName) && m_btn2OperateIDDic[btnName].ContainsKey(windowName))
        {
            return m_btn2OperateIDDic[btnName][windowName];
        }
        // An empty list for a key or window with no configuration, so the caller's loop simply
        // finds nothing.
        return new List<int>();
    }

    /// <summary>
    /// Drops all held, delayed and locked state without sending any release event.
    /// </summary>
    public void ResetStatusData()
    {
        m_isNormalAttack = false;
        m_isChangWeapon = false;
        m_isCanPeerless = false;
        m_isCanQTE = false;
        m_isChargeSkillStart = false;
        m_isAutoAttack = false;
        m_delayButtonUpDic.Clear();
        m_buttonTouchSortList.Clear();
        m_effectButtonDic.Clear();
        m_isInPeerless = false;
        m_isInQTE = false;
        m_lockBtnList.Clear();
    }

    private void InitLockBtnList()
    {
        m_lockBtnList.Clear();
        // A cutscene forces weapon set 1, and set 0 is treated as 1. The main weapon therefore
        // always contributes three lock checks.
        int weaponSet = EquipSys.Instance.GetCurMainWeaponSet();
        if (CutSceneSys.Instance.CheckIsInCutScene())
        {
            weaponSet = 1;
        }
        // 兼容1.03需求，如果没有选择主/副武器，则认为选择了位置0的武器
        if(weaponSet == 0)
        {
            weaponSet = 1;
        }
        // 读取主武器锁定列表
        int start_index = 1;        // 起始按钮的索引
        // With weapons swapped, the main weapon's skills are on buttons 6-8 and the secondary
        // weapon's on 1-3.
        if (m_isChangWeapon)
        {
            start_index = 6;
        }
        AddLockBtnlList(start_index, weaponSet);

        weaponSet = EquipSys.Instance.GetCurSecondaryWeaponSet();
        start_index = 6;     // 起始按钮的索引
        // 读取副武器锁定列表
        if (weaponSet != 0)
        {
            if (m_isChangWeapon)
            {
                start_index = 1;
            }
            // The secondary weapon is checked only when one is equipped; set 0 means none, so
            // buttons 6-8, or 1-3 when swapped, stay unlocked.
            AddLockBtnlList(start_index, weaponSet);
        }
    }

    private void AddLockBtnlList(int start_index, int weaponSet)
    {
        PSkillSys.PSkill checkSkill;

        // Checks three consecutive buttons and asks for skill keys "1" to "3" relative to
        // start_index. For example, start_index 6 checks skill6Btn, skill7Btn and skill8Btn
        // against keys "1", "2" and "3".
        for (int i = start_index;i < start_index + 3; i++)
        {
            // In a cutscene outside the main city, the skills come from the scene's "Player"
            // object's own skill tree instead of the global weapon list.
            if(CutSceneSys.Instance.CheckIsInCutScene() && SceneManager.Instance.m_curSceneType != SceneType.MainCity)
            {
                Creature player = GameObject.Find("Player").GetComponent<Creature>();
                checkSkill = PSkillSys.Instance.GetSkillByWeaponAndKey(player.m_creatureData.m_skill_tree_list, weaponSet, (i - start_index + 1).ToString());
            }
            else
            {
                checkSkill = PSkillSys.Instance.GetSkillByWeaponAndKey(PSkillSys.Instance.m_weaponList, weaponSet, (i - start_index + 1).ToString());
            }
            
            // A slot with no skill, or with a level-0 skill, is locked; the length check keeps i
            // inside btns.
            if (checkSkill == null)
            {
                if(btns.Length > i)
                {
                    m_lockBtnList.Add(btns[i]);
                }
            }
            else
            {
                if (checkSkill.m_level == 0 && btns.Length > i )
                {
                    m_lockBtnList.Add(btns[i]);
                }
            }
        }
    }

    private string TransferKeyListToMapKey(List<string> keyList)
    {
        string mapKey = "";
        // Sorts the caller's list in place by KeySortDic ordinal, then concatenates; ["B","X"]
        // becomes "XB". A key missing from KeySortDic throws KeyNotFoundException.
        keyList.Sort(delegate (string x, string y)
        {
            return KeySortDic[x] - KeySortDic[y];
        });
        for(int i = 0; i < keyList.Count; i++)
        {
            mapKey += keyList[i];
        }
        return mapKey;
    }

    private void InitStaticData()
    {
        // Rebuilds the whole map from the config table, so repeated calls do not duplicate IDs.
        m_btn2OperateIDDic.Clear();
        var table = GameRoot.GetGameSystem<ResourceSys>().GetTable<zenrelin.ResInputControllerConfigList>();
        foreach (var item in table) 
        { 
            zenrelin.ResInputController record = item.Value as zenrelin.ResInputController;
            // A record with no keys adds nothing and leaves the default special-key strings as
            // they were.
            foreach(var keyCode in record.key)
            {
                // record 包含普攻和技能2的ID号  将这两个id记录下来
                if(record.ID == Normal_OperateID)
                {
                    // Assigned once per key of the record, always with key[0], so a combo record
                    // for these IDs still yields its first key.
                    m_normalAttackString = record.key[0];
                }
                else if(record.ID == Skill2_OperateID)
                {
                    m_skill2String = record.key[0];
                }
                // Creates the inner dictionary or list on first use, and appends the ID when the
                // same key and window already have operations.
                if (m_btn2OperateIDDic.ContainsKey(keyCode))
                {
                    if(m_btn2OperateIDDic[keyCode].ContainsKey(record.windowname))
                    {
                        // 已经有这个窗口了，代表按键点击了多个按钮
                        m_btn2OperateIDDic[keyCode][record.windowname].Add(record.ID);
                    }
                    else
                    {
                        List<int> tempList = new List<int>();
                        tempList.Add(record.ID);
                        m_btn2OperateIDDic[keyCode].Add(record.windowname, tempList);
                    }
                }
                else
                {
                    Dictionary<string, List<int>> tempMap = new Dictionary<string, List<int>>();
                    List<int> tempList = new List<int>();
                    tempList.Add(record.ID);
                    tempMap.Add(record.windowname, tempList);
                    m_btn2OperateIDDic.Add(keyCode, tempMap);
                }
            }
        }
    }

    private string CheckWindowName()
    {
        // Config windowname values must match these strings: the enum name of the topmost window,
        // or "play_ui_window" when none is returned.
        WindowRoot window = TortaDorWindowMgr.Instance.GetCurWindowForInputController(0);
        if (window != null)
        {
            return window.m_currentWindowEnum.ToString();
        }
        else
        {
            return "play_ui_window";
        }
    }

    private void AddEffectBtn(string name)
    {
        // A new press cancels a pending delayed release by removing it directly, not through
        // RemoveDelayButtonUp, so no release message is sent for the earlier press.
        m_delayButtonUpDic.Remove(name);
        if (!m_effectButtonDic.ContainsKey(name))
        {
            // New entries start at m_downTime 0 and unused, and are appended to the press-order
            // list.
            m_effectButtonDic.Add(name, new CButtonStatus(name, CheckWindowName()));
            m_buttonTouchSortList.Add(name);
        }
        else
        {
            // Reached on every later Android frame while the key is held; this is how hold time
            // accumulates there.
            m_effectButtonDic[name].m_downTime += Time.deltaTime;
        }
    }

    private void RemoveEffectBtn(string name)
    {

        if (m_effectButtonDic.ContainsKey(name))
        {
            m_effectButtonDic.Remove(name);
            m_buttonTouchSortList.Remove(name);

            // 处理普攻和技能2的抬起
            if (name == m_normalAttackString)
            {
                // Only a normal-attack press that was actually dispatched gets a release; the
                // release is delayed by EFFECT_TIME rather than sent at once.
                if(m_isNormalAttack)
                {
                    // A quick re-press within EFFECT_TIME cancels this delayed release in
                    // AddEffectBtn.
                    AddDelayButtonUp(name, EFFECT_TIME);
                }               
            }
            else if (name == m_skill2String && m_isChargeSkillStart)
            {
                // Releasing the skill-2 key while a charge is active sends the charge release
                // right away, with no delay.
                zenrelin.ResInputController controller = GetResInputControllerByID(Skill2_OperateID);
                HandleOpertate(controller, false);
            }
        }
    }

    private void AddDelayButtonUp(string buttonName, float sec)
    {
        // A repeat schedule restarts the countdown rather than adding a second entry.
        if (m_delayButtonUpDic.ContainsKey(buttonName))
        {
            m_delayButtonUpDic[buttonName].m_delayTime = sec;
        }
        else
        {
            m_delayButtonUpDic.Add(buttonName, new CDelayStatus(buttonName, sec));
        }
    }

    private void RemoveDelayButtonUp(string buttonName)
    {
        if (m_delayButtonUpDic.ContainsKey(buttonName))
        {
            // Only the normal-attack key sends a release event; any other name is just dropped.
            m_delayButtonUpDic.Remove(buttonName);

            // 处理普攻和技能2的抬起
            if (buttonName == m_normalAttackString)
            {
                zenrelin.ResInputController controller = GetResInputControllerByID(Normal_OperateID);
                HandleOpertate(controller, false);
            }
        }
    }

    private void UpdatePCInput()
    {
        // GetKeyDown and GetKeyUp fire on a single frame only, so each key calls AddEffectBtn once
        // per press, and UpdateEffectButton accumulates the hold time.
        if (Input.GetKeyDown(KeyCode.X))
        {
            AddEffectBtn(KeyCode.X.ToString());
        }
        else if (Input.GetKeyUp(KeyCode.X))
        {
            RemoveEffectBtn(KeyCode.X.ToString());
        }
        if (Input.GetKeyDown(KeyCode.B))
        {
            AddEffectBtn(KeyCode.B.ToString());
        }
        else if (Input.GetKeyUp(KeyCode.B))
        {
            RemoveEffectBtn(KeyCode.B.ToString());
        }
        if (Input.GetKeyDown(KeyCode.A))
        {
            AddEffectBtn(KeyCode.A.ToString());
        }
        else if (Input.GetKeyUp(KeyCode.A))
        {
            RemoveEffectBtn(KeyCode.A.ToString());
        }

        // J and N stand in for the L2 and right-stick-right gamepad inputs in the editor.
        if (Input.GetKeyDown(KeyCode.J))
        {
            AddEffectBtn("L2");
        }
        else if (Input.GetKeyUp(KeyCode.J))
        {
            RemoveEffectBtn("L2");
        }
        if (Input.GetKeyDown(KeyCode.N))
        {
            AddEffectBtn("R3Right");
        }
        else if (Input.GetKeyUp(KeyCode.N))
        {
            RemoveEffectBtn("R3Right");
        }
        if (Input.GetKeyDown(KeyCode.Y))
        {
            AddEffectBtn(KeyCode.Y.ToString());
        }
        else if (Input.GetKeyUp(KeyCode.Y))
        {
            RemoveEffectBtn(KeyCode.Y.ToString());
        }

    }

    private void UpdateFightInput()
    {
        // Each button is polled every frame: held calls AddEffectBtn, which adds hold time; not
        // held calls RemoveEffectBtn, which does nothing if the key was not recorded.
        if (Gamesir.GamesirInput.GetButtonX(Gamesir.GamepadNumber.Player1))
        {
            AddEffectBtn("X");
        }
        else if (!Gamesir.GamesirInput.GetButtonX(Gamesir.GamepadNumber.Player1))
        {
            RemoveEffectBtn("X");
        }

        if (Gamesir.GamesirInput.GetButtonY(Gamesir.GamepadNumber.Player1))
        {
            AddEffectBtn("Y");
        }
        else if (!Gamesir.GamesirInput.GetButtonY(Gamesir.GamepadNumber.Player1))
        {
            RemoveEffectBtn("Y");
        }

        if (Gamesir.GamesirInput.GetButtonB(Gamesir.GamepadNumber.Player1))
        {
            AddEffectBtn("B");
        }
        else if (!Gamesir.GamesirInput.GetButtonB(Gamesir.GamepadNumber.Player1))
        {
            RemoveEffectBtn("B");
        }

        if (Gamesir.GamesirInput.GetButtonA(Gamesir.GamepadNumber.Player1))
        {
            AddEffectBtn("A");
        }
        else if (!Gamesir.GamesirInput.GetButtonA(Gamesir.GamepadNumber.Player1))
        {
            RemoveEffectBtn("A");
        }

        if (Gamesir.GamesirInput.GetButtonL1(Gamesir.GamepadNumber.Player1))
        {
            AddEffectBtn("L1");
        }
        else if (!Gamesir.GamesirInput.GetButtonL1(Gamesir.GamepadNumber.Player1))
        {
            RemoveEffectBtn("L1");
        }

        if (Gamesir.GamesirInput.GetButtonR1(Gamesir.GamepadNumber.Player1))
        {
            AddEffectBtn("R1");
        }
        else if (!Gamesir.GamesirInput.GetButtonR1(Gamesir.GamepadNumber.Player1))
        {
            RemoveEffectBtn("R1");
        }

        if (Gamesir.GamesirInput.GetButtonL2(Gamesir.GamepadNumber.Player1))
        {
            AddEffectBtn("L2");
        }
        else if (!Gamesir.GamesirInput.GetButtonL2(Gamesir.GamepadNumber.Player1))
        {
            RemoveEffectBtn("L2");
        }

        if (Gamesir.GamesirInput.GetButtonR2(Gamesir.GamepadNumber.Player1))
        {
            AddEffectBtn("R2");
        }
        else if (!Gamesir.GamesirInput.GetButtonR2(Gamesir.GamepadNumber.Player1))
        {
            RemoveEffectBtn("R2");
        }

        // The right stick's horizontal axis is read as two digital keys, -1 as R3Left and 1 as
        // R3Right; any other value releases both.
        if (Gamesir.GamesirInput.GetR3DZ(Gamesir.GamepadNumber.Player1) == -1)
        {
            AddEffectBtn("R3Left");
        }
        else if (Gamesir.GamesirInput.GetR3DZ(Gamesir.GamepadNumber.Player1) == 1)
        {
            AddEffectBtn("R3Right");
        }
        else
        {
            RemoveEffectBtn("R3Left");
            RemoveEffectBtn("R3Right");
        }

        // The vertical axis works the same way, with 1 as R3Down and -1 as R3Up.
        if (Gamesir.GamesirInput.GetR3DRZ(Gamesir.GamepadNumber.Player1) == 1)
        {
            AddEffectBtn("R3Down");
        }
        else if (Gamesir.GamesirInput.GetR3DRZ(Gamesir.GamepadNumber.Player1) == -1)
        {
            AddEffectBtn("R3Up");
        }
        else
        {
            RemoveEffectBtn("R3Down");
            RemoveEffectBtn("R3Up");
        }

        if (Gamesir.GamesirInput.GetButtonSTART(Gamesir.GamepadNumber.Player1))
        {
            AddEffectBtn("START");
        }
        else if (!Gamesir.GamesirInput.GetButtonSTART(Gamesir.GamepadNumber.Player1))
        {
            RemoveEffectBtn("START");
        }

        if (Gamesir.GamesirInput.GetButtonSELECT(Gamesir.GamepadNumber.Player1))
        {
            AddEffectBtn("SELECT");
        }
        else if (!Gamesir.GamesirInput.GetButtonSELECT(Gamesir.GamepadNumber.Player1))
        {
            RemoveEffectBtn("SELECT");
        }
    }

    private void UpdateEffectButton()
    {
        // Scans held keys in press order and stops after the first dispatched operation, so at
        // most one operation fires per frame.
        for (int i = 0; i < m_buttonTouchSortList.Count; i++)
        {
            CButtonStatus buttonInfo = m_effectButtonDic[m_buttonTouchSortList[i]];
            // Only the editor advances hold time here; Android already did so in AddEffectBtn.
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                buttonInfo.m_downTime += Time.deltaTime;
            }
            // PC和Android下
            if (buttonInfo.m_unused && buttonInfo.m_downTime >= EFFECT_TIME)
            {
                // isClickType0 marks a combo candidate, isClickType1 stays true while every combo
                // key is held and unused, and isClick is true when all were held long enough.
                bool isClick = true;
                bool isClickType0 = false;
                bool isClickType1 = true;
                int target_key = 0;
                // Gets candidates for this key in the window it was pressed in.
                List<int> resourceIDList = GetRelateOperateIDListByBtnName(buttonInfo.m_buttonName, buttonInfo.m_windowName);
                // Sorts by descending key count, so combos are tried before single-key operations;
                // for example, a three-key combo comes before a two-key combo, which comes before
                // a single key.
                resourceIDList.Sort(delegate (int x, int y) {
                    zenrelin.ResInputController rx = GetResInputControllerByID(x);
                    zenrelin.ResInputController ry = GetResInputControllerByID(y);
                    return -rx.key.Count + ry.key.Count;
                });
                for (int j = 0; j < resourceIDList.Count; j++)
                {
                    zenrelin.ResInputController controller = GetResInputControllerByID(resourceIDList[j]);
                    // 组合按钮
                    if (controller.key.Count > 1)
                    {
                        // isClickType1 is reset for each combo candidate. Single-key candidates
                        // never read it.
                        isClickType0 = true;
                        isClickType1 = true;
                    }
                    else
                    {
                        isClickType0 = false;
                    }

                    // Stops at the first key that is unpressed, already used, or not yet held for
                    // EFFECT_TIME.
                    for (int k = 0; k < controller.key.Count; k++)
                    {
                        string keyCodeName = controller.key[k];
                        if (m_effectButtonDic.ContainsKey(keyCodeName))
                        {
                            // 只能使用按下时长达到EFFECT_TIME的组合
                            if (m_effectButtonDic[keyCodeName].m_unused && m_effectButtonDic[keyCodeName].m_downTime >= 0)
                            {
                                // The condition above only excludes used keys, because hold time
                                // never goes negative; this test is the real timing check.
                                if (m_effectButtonDic[keyCodeName].m_downTime >= EFFECT_TIME)
                                {
                                    isClick = true;
                                }
                                else
                                {
                                    isClick = false;
                                    break;
                                }
                            }
                            else
                            {
                                // An unpressed or consumed key means this combo cannot apply now,
                                // so isClickType1 is cleared and the next candidate is tried.
                                isClick = false;
                                isClickType1 = false;
                                break;
                            }
                        }
                        else
                        {
                            isClick = false;
                            isClickType1 = false;
                            break;
                        }
                    }

                    // For a combo whose keys are all held and unused: fire it if they are all past
                    // EFFECT_TIME; otherwise stop searching this frame. Take a combo of X and B
                    // with X held long enough and B just pressed: nothing fires, so X's single
                    // action does not pre-empt the combo, and the combo fires on a later frame.
                    if (isClickType0)
                    {
                        if (isClickType1)
                        {
                            if (isClick)
                            {
                                target_key = resourceIDList[j];
                                break;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        // A single-key candidate is this same key, already past EFFECT_TIME, so
                        // the first one found is chosen.
                        if (isClick)
                        {
                            target_key = resourceIDList[j];
                            break;
                        }
                    }
                }

                // Config IDs are positive; 0 means nothing matched, and the key stays unused so it
                // is re-checked next frame.
                if (target_key > 0)
                {
                    // Marks the triggering key used, then every key of the chosen combo, so none
                    // of them can fire again until released.
                    m_effectButtonDic[m_buttonTouchSortList[i]].m_unused = false;
                    zenrelin.ResInputController controller = GetResInputControllerByID(target_key);
                    if (controller == null)
                    {
                        // An ID with no config entry ends this frame's scan without dispatching.
                        break;
                    }
                    for (int j = 0; j < controller.key.Count; j++)
                    {
                        if (m_effectButtonDic.ContainsKey(controller.key[j]))
                        {
                            m_effectButtonDic[controller.key[j]].m_unused = false;
                        }
                    }
                    HandleOpertate(controller);
                    // Ends the outer scan once an operation has been dispatched.
                    break;
                }
            }
        }
    }

    private void UpdateDelayUpButton()
    {
        // Expired names are collected first and removed afterwards, because removing from a
        // Dictionary while enumerating its keys throws InvalidOperationException.
        List<string> removeList = new List<string>();
        foreach(var delayButton in m_delayButtonUpDic.Keys)
        {

            CDelayStatus buttonInfo = m_delayButtonUpDic[delayButton];
            // CDelayStatus is a class, so the countdown changes the stored entry directly.
            buttonInfo.m_delayTime -= Time.deltaTime;
            if(buttonInfo.m_delayTime <= 0)
            {
                removeList.Add(buttonInfo.m_buttonName);
            }
        }
        for(int i = 0; i < removeList.Count; i++)
        {
            RemoveDelayButtonUp(removeList[i]);
        }
    }

    private void HandleOpertate(zenrelin.ResInputController inputController, bool isClick = true)
    {
        // isClick is false only for the release calls from RemoveEffectBtn and
        // RemoveDelayButtonUp; every other call is a press.
        if (inputController == null)
        {
            return;
        }

        string useBtnName;

        switch (inputController.ID)
        {
            // 普通攻击
            case Normal_OperateID:  // 普通攻击
                    // Normal attack is sent without the CheckCanUseSkill gate, and
                    // m_isNormalAttack follows press and release.
                    SendTouchMessage(new OperateItem(inputController.windowname, inputController.btnname[0]), isClick);
                    m_isNormalAttack = isClick;
                    // 阻止连续瞬发
                    m_disableNormalTime = 2.0f;
                break;
            // 攻击技能
            case 2:
            case 4:
            case 11:
                if(CheckCanUseSkill())
                {
                    useBtnName = inputController.btnname[0];
                    // In the swapped layout, the second configured button is used when the record
                    // has one; otherwise the first is used.
                    if (m_isChangWeapon && inputController.btnname.Count > 1)
                    {
                        useBtnName = inputController.btnname[1];
                    }
                    SendTouchMessage(new OperateItem(inputController.windowname, useBtnName), isClick);
                }                      
                break;
            // 蓄力技能
            case Skill2_OperateID:
                if (CheckCanUseSkill())
                {
                    useBtnName = inputController.btnname[0];
                    if (m_isChangWeapon && inputController.btnname.Count > 1)
                    {
                        useBtnName = inputController.btnname[1];
                    }
                    // Sets the charge state on press and clears it on release. While it is set,
                    // releasing the skill-2 key ends the charge.
                    m_isChargeSkillStart = isClick;
                    SendTouchMessage(new OperateItem(inputController.windowname, useBtnName), isClick);
                }
                break;
            // QTE技能
            case 6:
                // The QTE operation needs the window opened by QTEStart.
                if (CheckCanUseSkill() && m_isCanQTE)
                {
                    SendTouchMessage(new OperateItem(inputController.windowname, inputController.btnname[0]), isClick);
                }
                break;
            // 开启或关闭自动攻击
            case 7:
                // Toggles the local auto-attack flag each time the message is sent; operation 8
                // relies on that flag.
                if(CheckCanUseSkill() && !CutSceneSys.Instance.CheckIsInCutScene())
                {
                    SendTouchMessage(new OperateItem(inputController.windowname, inputController.btnname[0]), isClick);
                    m_isAutoAttack = !m_isAutoAttack;
                }
                break;
            // 自动普攻
            case 8:
                if (CheckCanUseSkill() && m_isAutoAttack)
                {
                    SendTouchMessage(new OperateItem(inputController.windowname, inputController.btnname[0]), isClick);
                }
                break;
            // 无双
            case 10:
                if (CheckCanUseSkill() && m_isCanPeerless)
                {
                    SendTouchMessage(new OperateItem(inputController.windowname, inputController.btnname[0]), isClick);
                }
                break;
            // 复活
            case 15:
                // Checks only that the player is dead, not CheckCanUseSkill.
                if(GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie)
                {
                    SendTouchMessage(new OperateItem(inputController.windowname, inputController.btnname[0]), isClick);
                }
                break;
            case 12:
                if (CheckCanUseSkill())
                {
                    SendTouchMessage(new OperateItem(inputController.windowname, inputController.btnname[0]), isClick);
                }
                break;
            // IDs without a case are sent unconditionally, with no game-state check.
            default:
                    SendTouchMessage(new OperateItem(inputController.windowname, inputController.btnname[0]), isClick);
                break;
        }
    }

    private void SendTouchMessage(OperateItem item, bool isClick)
    {
        // Presses on a button that is cooling down or locked are dropped; only the listed releases
        // get through.
        if (!m_cdBtnList.Contains(item.m_btnName) && !m_lockBtnList.Contains(item.m_btnName))
        {
            EventSys.Instance.AddEventNow(EEventType.InputController, item, isClick);
        }
        else
        {
            if (!isClick && item.m_windowName == "play_ui_window" &&
                    (item.m_btnName == "skill2Btn" || item.m_btnName == "skill7Btn"))     // 技能2和技能7在CD中也需要处理松手时间
            {
                // A charge release still reaches the UI, so a charge started before the cooldown
                // can end.
                EventSys.Instance.AddEventNow(EEventType.InputController, item, isClick);
            }
        }
    }

    // 更新技能cd表中的按钮列表
    private void UpdateSkillCDList()
    {
        // When no player or controller is found, the method returns before the clear, so
        // m_cdBtnList keeps last frame's contents.
        Transform playerTransform = CPlayer.GetSelfTransform();
        if (playerTransform == null)
        {
            return;
        }
        PlayerController player = playerTransform.GetComponent<PlayerController>();
        if (player == null)
        {
            return;
        }


        m_cdBtnList.Clear();

        for (int i = 0; i < player.m_coolDownSkillDic.Count; i++)
        {
            string skillKey = player.m_coolDownSkillDic.GetKey(i);
            string btnName = "";
            string changeWeaponSkillKey = "";
            // Skill keys are parsed as slot numbers; slot "0" maps to the empty btns entry, which
            // the length check below skips.
            int key = int.Parse(skillKey); 
            if (!m_isChangWeapon)
            {
                btnName = btns[key];
            }
            else
            {
                // In the swapped layout, slots 1-4 move to 6-9 and 5 stays on defenseBtn. For
                // example, "2" becomes "7", which is skill7Btn. Any other slot maps to no button.
                switch (skillKey)
                {
                    case "1":   changeWeaponSkillKey = "6"; break;
                    case "2":   changeWeaponSkillKey = "7"; break;
                    case "3":   changeWeaponSkillKey = "8"; break;
                    case "4":   changeWeaponSkillKey = "9"; break;
                    case "5":   changeWeaponSkillKey = "5"; break;
                }
                if(changeWeaponSkillKey.Length > 0)
                {
                    btnName = btns[int.Parse(changeWeaponSkillKey)];
                }
                
            }
            if(btnName.Length > 0)
            {
                m_cdBtnList.Add(btnName);
            }
        }

        // Outside a fight, only the player's own cooldowns apply.
        if (GameRoot.Instance.CheckNowIsInFight())
        {
            // 未开启武器伙伴时按照关卡条件开启，开启武器伙伴时，队伍中没有武器伙伴角色也没有召唤物，则出武器伙伴技能cd
            if ((CAccMgr.Instance.Level < (int)ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount1Lv)) 
                && !CutSceneSys.Instance.CheckIsInCutScene() || 
                (CCardSys.Instance.GetCanCallCardLs(PVPTeam.self).Count == 0) ||
                GameState.GetGameType() == GameType.TYPE_GuildWarBattle ||
                RealTimePVPSys.Instance.CheckIsRTPVPState())
            {
                // The condition groups as (below the card level threshold and not in a cutscene)
                // or no callable cards or guild war or real-time PVP; if it holds, the fourth
                // skill button of the current layout is treated as cooling down.
                if (!m_isChangWeapon)
                {
                    if (!m_cdBtnList.Contains("skill4Btn"))
                    {
                        m_cdBtnList.Add("skill4Btn");
                    }
                }
                else
                {
                    if (!m_cdBtnList.Contains("skill9Btn"))
                    {
                        m_cdBtnList.Add("skill9Btn");
                    }
                }
            }
        }
    }

    // 更新怒气信息，只有怒气满之上允许使用无双
    private void UpdateRage()
    {
        // 公会战下不允许无双
        if(GameState.GetGameType() == GameType.TYPE_GuildWarBattle || GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
        {
            // Guild-war modes always turn peerless off.
            m_isCanPeerless = false;
            return;
        }

        int weaponSet = EquipSys.Instance.GetCurMainWeaponSet();
        if (PSkillSys.Instance.GetSkillByWeaponAndKey(PSkillSys.Instance.m_weaponList, weaponSet, "6") == null)
        {
            // Without a key-"6" skill on the main weapon set, the flag keeps its previous value.
            return;
        }

        // Integer rage divided by float max is float division. For example, 100 of 100 gives 1.0
        // and enables peerless, while 99 gives 0.99 and disables it.
        int curRage = (int)CPlayer.GetSelf().m_rage.GetValue();
        float maxRage = ConstantsData.GetValue(EnumConstants.EC_MaxRageValue);
        if((curRage / maxRage) >= 1.0f)
        {
            m_isCanPeerless = true;
        }
        else
        {
            m_isCanPeerless = false;
        }
    }

    public bool CheckCanUseSkill()
    {
        // 第三方控制器关闭
        if (!Open_GameSir)
        {
            // The order of checks matters: the master switch comes first, then peerless and QTE,
            // which block skills even in a cutscene.
            return false;
        }

        // 在无双内或者QTE内
        if (m_isInPeerless || m_isInQTE)
        {
            return false;
        }


        // 在演出剧情中，直接返回true
        if (CutSceneSys.Instance.CheckIsInCutScene())
        {
            // A cutscene allows skills whatever the level state is.
            return true;
        }
        
        // Outside cutscenes, only these three level states allow skills.
        return GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Normal || 
                GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy ||
                GameState.GetLevelStateType() == GameState.ELevelStateType.Level_InWaitArea;
    }

    #region 工具 或 缓存函数
    private zenrelin.ResInputController GetResInputControllerByID(int id)
    {
        // Returns null when the ID has no entry; HandleOpertate and the dispatch code check for
        // that.
        return ResourceSys.Instance.GetEntry<zenrelin.ResInputControllerConfigList>(id) as zenrelin.ResInputController;
    }
    #endregion
}
