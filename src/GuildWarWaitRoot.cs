/*
 * Keeps floating name labels and chat bubbles above the characters of a waiting scene, and also
 * runs a clock label, two countdown labels and a three-slot card team display. The scene-event
 * handlers are registered in CreateWindow. On enter events they add one label per scene object id
 * to m_nameLabels, and on leave events they remove it. Update then repositions every label and
 * bubble each frame by projecting the character's head point through the main camera into the UI
 * camera. Chat events build a bubble per speaker in which emotion ids become four-space gaps with
 * icons laid over them. The icon offsets are cached per message text, and InitChatBubble must run
 * first to load the ids.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GuildWarWaitRoot : WindowRoot
{
    /// <summary>
    /// Callback type for the per-second table below.
    /// </summary>
    public delegate void UpdatePerSecondFunc(SceneObjectLabel so);

    public List<Transform> m_nameTrans = new List<Transform>();
    public TortaDorDictionary<SceneObjectID, SceneObjectLabel> m_nameLabels = new TortaDorDictionary<SceneObjectID, SceneObjectLabel>();
    /// <summary>
    /// Only cleared in this file (CleanWindowDetial); nothing here adds to it or calls the stored
    /// functions.
    /// </summary>
    public Dictionary<SceneObjectLabel, UpdatePerSecondFunc> m_updatePerSecondDic = new Dictionary<SceneObjectLabel, UpdatePerSecondFunc>();

    public Transform m_nameRoot;
    public Transform m_waitTimeTrans;
    public Transform m_serveTimeTrans;

    /// <summary>
    /// Not read or written elsewhere in this file.
    /// </summary>
    public int m_selfLabelUpdateTimes = 0;
    public string m_guildName;
    
    /// <summary>
    /// Emotion id strings loaded by InitChatBubble. Until then the list is empty, so chat text is
    /// shown unchanged and gets no icons. Ids must be distinct, because ShowChatContent adds each
    /// one as a dictionary key.
    /// </summary>
    List<string> m_emotionIdList = new List<string>();
    /// <summary>
    /// At most one live chat bubble per character id. The bubble's transform is stored in the
    /// label's m_nameTrans slot so UpdateNameLabel can move it like a name label.
    /// </summary>
    TortaDorDictionary<SceneObjectID, SceneObjectLabel> m_playerChatDic = new TortaDorDictionary<SceneObjectID, SceneObjectLabel>();

    /// <summary>
    /// Cache keyed by the full message text that maps emotion id to icon offsets. A message seen
    /// again reuses the stored offsets instead of recomputing them.
    /// </summary>
    Dictionary<string, CChatSys.CEmotionItemPosInfo> m_EmotionPosDic = new Dictionary<string, CChatSys.CEmotionItemPosInfo>();

    /// <summary>
    /// Base local position of the "uname" label; a VIP badge shifts the name right from here by
    /// half the badge background width.
    /// </summary>
    public Vector3 local = new Vector3(0,0,0);

    public override void InitWindow(bool open = true, int state = 0)
    {
        base.InitWindow(open, state);
        // Syncs the hide-others button with the scene's current show-other-people flag each time
        // the window is initialised.
        InitInvisibleBtn(GetTrans("invisible_btn"), SceneManager.Instance.m_showOtherPeople);
    }

    protected override void CreateWindow()
    {
        // Handlers are registered before the SetNameGO hook runs. Subclasses that build name
        // objects there can therefore rely on scene events already being routed.
        base.CreateWindow();
        AddEventHandlers();
        SetNameGO();
        m_serveTimeTrans = GetTrans("txt_serve_time");
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks the base check rejects are dropped before the base class sees them.
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }
        string name = gb.name;

        // 冗长式判定  用于 某些特例的匹配  比如 家园的fujiang0    fujiang1 ....
        if(name.Contains("fujiang"))
            name = "fujiang";
        switch (name)
        {
            case "fujiang":
                HandleClickFujiang();
                break;

            case "invisible_btn":
                // Raises the toggle event with the inverted flag. The UI_Msg_HideOrShowOtherPeople
                // handler registered in AddEventHandlers applies it to the name labels, and the
                // button is then redrawn from the flag as it stands afterwards.
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_HideOrShowOtherPeople, !SceneManager.Instance.m_showOtherPeople);
                InitInvisibleBtn(gb.transform, SceneManager.Instance.m_showOtherPeople);
                break;
        }
    }

    protected void UpdateServeTimeShow()
    {
        // Shows server time of day as seconds since midnight. For example, 13:05:09 gives 13*3600
        // + 5*60 + 9 = 47109, which is then formatted by GetSecToStr.
        DateTime serverTime = TimerSys.Instance.GetCurrentDate();
        float mm = serverTime.Hour * 60 * 60 + serverTime.Minute * 60 + serverTime.Second;
        var str = TortaDorTools.GetSecToStr((int)mm);
        SetLabel(m_serveTimeTrans, str);
    }

    public virtual void HandleClickFujiang()
    {
        // The OK callback is a static slot on the selector window, so it must be set before the
        // window opens. On confirm it plays a sound, redraws the three slots from the team data
        // and closes the selector.
        HandleCardSelectWindow.m_okBtnFunc = delegate
        {
            SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1, 1);
            InitCardRoot();
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, false);
        };
        // Opens the selector with the same value, 16, that InitCardRoot uses as the team key.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, RessType.RT_Window, true, 16);
    }

    public void CleanWindowDetial()
    {
        m_updatePerSecondDic.Clear();
    }

    public virtual void AddEventHandlers()
    {
        // Handlers are added with no matching removal in this file.
        var eventsSys = GameRoot.GetGameSystem<EventSys>();
        eventsSys.AddHander(EEventType.EndCreateScene, OnEndCreateScene);
        eventsSys.AddHander(EEventType.SelfEnterScene, OnSelfEnterScene);
        eventsSys.AddHander(EEventType.SelfLeaveScene, OnSelfLeaveScene);
        eventsSys.AddHander(EEventType.PlayerEnterScene, OnPlayerEnterScene);
        eventsSys.AddHander(EEventType.PlayerLeaveScene, OnPlayerLeaveScene);
        eventsSys.AddHander(EEventType.NPCEnterScene, OnNPCEnterScene);
        eventsSys.AddHander(EEventType.NPCLeaveScene, OnNPCLeaveScene);
        eventsSys.AddHander(EEventType.PetEnterScene, OnPetEnterScene);
        eventsSys.AddHander(EEventType.PetLeaveScene, OnPetLeaveScene);
        eventsSys.AddHander(EEventType.Dradera_Msg_ShowOrHidenLabel, ShowOrHidenLabel);
        // The lambdas cast event parameters directly, so the sender must pass a SceneObjectType
        // and a long, an int and a string, and a bool respectively, or the cast throws.
        eventsSys.AddHander(EEventType.SceneObjectClicked, (eventId, p1, p2) =>
        {
            HandleNpcClick((SceneObjectType)p1, (long)p2);
        });
        eventsSys.AddHander(EEventType.UI_Msg_ChatBubbleMsg, (eventId, p1, p2) =>
        {
            HandleChatBubbleMsg((int)p1, (string)p2);
        });
        eventsSys.AddHander(EEventType.UI_Msg_VipLvUp, (eventid, p1, p2) =>
            {
                UpdateVipLevel();
            });
        eventsSys.AddHander(EEventType.UI_Msg_HideOrShowOtherPeople, (eventid, p1, p2) =>
        {
            HideOrShowName((bool)p1);
        });

    }

    private void HideOrShowName(bool show)
    {
        // Applies the flag through the base overload to every registered name label.
        HideOrShowName(show, m_nameLabels);
    }
    /// <summary>
    /// Inits the state. use for  overring~
    /// </summary>
    public virtual void InitState()
    {

    }

    /// <summary>
    /// Stops itself by name through Unity's CancelInvoke, so it is meant to run as a repeated
    /// Invoke. Once the activity end time reaches zero, the repetition stops and the InitState hook
    /// lets subclasses switch layout.
    /// </summary>
    public virtual void UpdateActivityLeftTime()
    {
        if (WorldBossSys.Instance.GetACEndLeft() <= 0)
        {
            CancelInvoke("UpdateActivityLeftTime");
            InitState();
            return;
        }
        string ResurrectionLeftTimeStr = TortaDorTools.GetSecToStr(WorldBossSys.Instance.GetACEndLeft());
        SetLabel(GetTrans("activityBeginTime"), TextData.GetText(EnumText.ET_WB_ActivityEndLeftTime, new string[] { ResurrectionLeftTimeStr }));
    }

    /// <summary>
    /// Stops when either the resurrection wait or the whole activity runs out. While both remain,
    /// it refreshes the resurrection countdown and the activity end countdown together.
    /// </summary>
    public virtual void UpdateResurrectionLeftTime()
    {
        if (WorldBossSys.Instance.GetResurrectionLeftTime() <= 0 || WorldBossSys.Instance.GetACEndLeft()<= 0)
        {
            CancelInvoke("UpdateResurrectionLeftTime");
            InitState();
            return;
        }

        string ResurrectionLeftTimeStr = TortaDorTools.GetSecToStr(WorldBossSys.Instance.GetResurrectionLeftTime());
        SetLabel(GetTrans("resurrectionLabel"), TextData.GetText(EnumText.ET_WB_ResurrectionLeftTime, new string[] { ResurrectionLeftTimeStr }));

        string ActivityEndLeftTime = TortaDorTools.GetSecToStr(WorldBossSys.Instance.GetACEndLeft());
        SetLabel(GetTrans("resurrectionEndLabel"), TextData.GetText(EnumText.ET_WB_ActivityEndLeftTime, new string[] { ActivityEndLeftTime }));
    }

    /// <summary>
    /// Team 16 is preferred. If it exists but is empty, or is missing, team 1 is shown instead.
    /// </summary>
    public virtual void InitCardRoot()
    {
        List<int> showList = new List<int>();

        if (CCardSys.Instance.m_cardTeamList.ContainsKey(16))
        {
            showList = CCardSys.Instance.m_cardTeamList[16];
            if (showList.Count == 0)//攻防出站一人直接防守
            {
                showList = CCardSys.Instance.m_cardTeamList[1];
            }
        }
        else
        {
            showList = CCardSys.Instance.m_cardTeamList[1];
        }
        // First resets all three slots to the "click to set up" prompt with the portrait hidden.
        // The second loop then fills the first showList.Count slots with cards, so slots beyond
        // the team size keep the prompt.
        for (int i = 0; i < 3; i++)
        {
            Transform itemRoot = GetTrans("fujiang" + i);
            SetActive(GetTrans(itemRoot, "label"), true);
            SetLabel(GetTrans(itemRoot, "label"), TextData.GetText(EnumText.ET_WB_ClickShanZhen));
            SetActive(GetTrans(itemRoot, "ico_pic"), false);
        }
        for (int i = 0; i < showList.Count; i++)
        {
            Transform itemRoot = GetTrans("fujiang" + i);
            SetActive(GetTrans(itemRoot, "label"), false);
            SetActive(GetTrans(itemRoot, "ico_pic"), true);
            CCardSys.CCard showCard = CCardSys.Instance.GetEnableCardByID(showList[i]);
            InitCard(itemRoot, showCard, 15);
        }
    }

    /// <summary>
    /// Only NPC clicks are handled. The NPC shown here is the world boss statue created in
    /// OnEndCreateScene, which exists only when GetLastFirstPlayer is non-null, so that player is
    /// available when clicked.
    /// </summary>
    public virtual void HandleNpcClick(SceneObjectType type, long id)
    {
        if (type == SceneObjectType.NPC)//大Boss
        {
            WorldBossSys.CACPlayer player = WorldBossSys.Instance.GetLastFirstPlayer();
            CRoleInfo roleInfo2Show = new CRoleInfo(player.m_id, player.m_name, player.m_level, player.m_avatarID, 3, player.m_vipLevel);
            GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleInfoFromOther(roleInfo2Show);

            // Converts the boss NPC's world point to screen space with the main camera, drops
            // depth, and maps it into the UI camera's world space so the watch window opens next
            // to the statue.
            Vector3 pos = Camera.main.WorldToScreenPoint(SceneManager.Instance.m_worldBossNPCPoint);
            pos.z = 0;
            CWatchPeopleData data = new CWatchPeopleData(UICamera.currentCamera.ScreenToWorldPoint(pos), roleInfo2Show);

            // The watch window reads the role data from the temp pool, so it is inserted before
            // the window is opened.
            UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeople, data);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window, true);
        }
    }

    public virtual void OnEndCreateScene(EEventType eventId, object param1, object param2)
    {
        // The boss NPC is created only when a previous first-place player exists.
        if (WorldBossSys.Instance.GetLastFirstPlayer() != null)
        {
            SceneManager.Instance.CreateNPC(SceneNPCSysType.WorldBossNPC);
        }
    }

    public virtual void OnSelfEnterScene(EEventType eventId, object param1, object param2)
    {
        // Leaving a scene raises SelfEnterScene with no self (SceneManager.HandleMountStausSelfChange).
        SceneObject so = param1 as SceneObject;
        if (so != null)
        {
            AddNameLabel(so);
        }
    }

    public virtual void OnSelfLeaveScene(EEventType eventId, object param1, object param2)
    {
        // Entries are copied out first because DelNameUI removes them from m_nameLabels. Removing
        // while walking the live collection by index would shift the indices and skip entries.
        Dictionary<SceneObjectID, SceneObjectLabel> d = new Dictionary<SceneObjectID, SceneObjectLabel>();
        for (int i = 0; i < m_nameLabels.Count; i++)
        {
            d.Add(m_nameLabels.GetKey(i), m_nameLabels.GetValue(i));
        }
        foreach (var v in d)
        {
            DelNameUI(v.Key);
        }
        // Clears anything DelNameUI left behind.
        m_nameLabels.Clear();
    }

    public virtual void OnPlayerEnterScene(EEventType eventId, object param1, object param2)
    {
        SceneObject so = param1 as SceneObject;
        if (so != null)
        {
            AddNameLabel(so);
        }
    }

    public virtual void OnNPCEnterScene(EEventType eventId, object param1, object param2)
    {
        SceneObject so = param1 as SceneObject;
        // Unlike player entry, there is no null check here; AddNameLabel calls so.GetID() at once,
        // so a null object throws.
        AddNameLabel(so);
    }

    public virtual void OnNPCLeaveScene(EEventType eventId, object param1, object param2)
    {
        // NPC and player leave events carry the id, not the object, and label removal is by that
        // id.
        SceneObjectID id = (SceneObjectID)param1;
        DelNameUI(id);
    }

    private void OnPetLeaveScene(EEventType eventId, object param1, object param2)
    {
        SceneObjectID id = param1 as SceneObjectID;
        DelNameUI(id);
    }

    private void OnPetEnterScene(EEventType eventId, object param1, object param2)
    {
        SceneObject so = param1 as SceneObject;
        AddNameLabel(so);
    }

    public virtual void ShowOrHidenLabel(EEventType eventId, object param1, object param2)
    {
        SceneObject so = param1 as SceneObject;
        // param2 must be a bool; param1's id selects the label, and every UILabel under it is
        // toggled without deactivating the object.
        bool show = (bool)param2;

        if (m_nameLabels.ContainsKey(so.GetID()))
        {
            UILabel[] labels = m_nameLabels[so.GetID()].m_nameTrans.GetComponentsInChildren<UILabel>();

            foreach (UILabel l in labels)
            {
                l.enabled = show;
            }
        }
    }

    public virtual void OnPlayerLeaveScene(EEventType eventId, object param1, object param2)
    {
        SceneObjectID id = (SceneObjectID)param1;
        DelNameUI(id);
    }

    /// <summary>
    /// Intentionally empty here; per-second work is not used in this window.
    /// </summary>
    protected override void UpdatePerSecond()
    {
    }

    protected void Update()
    {
        base.Update();
        // Runs every frame so labels and bubbles follow moving characters and camera changes.
        UpdateNameLabel();
    }

    public virtual void SetNameGO()
    {
    }

    public virtual void InitNameLabel()
    {
        // Builds labels for every object already in the scene, for a window opened after objects
        // entered. Duplicates are skipped by the id check in AddNameLabel.
        SceneManager.Instance.ForeachSceneObjectByValue(AddNameLabel);
    }

    public virtual void AddNameLabel(SceneObject so)
    {
        // One label per scene object id; a second enter event for the same id is ignored.
        if (m_nameLabels.ContainsKey(so.GetID()))
        {
            return;
        }

        GameObject go = null;
        // Only Self, Player and NPC have a label prefab. Other types, such as pets, leave go null
        // and get no label.
        switch (so.SceneObjectType)
        {
            case SceneObjectType.Self:
                go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem,"label_selfname");
                // The fixed name is what UpdateVipLevel searches for under m_nameRoot to find the
                // player's own label.
                go.name = "label_selfname";
                break;
            case SceneObjectType.Player:
                go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "label_playername_gwar_battle");
                break;
            case SceneObjectType.NPC:
                go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "label_npcname");
                break;
        }
        if (!NullUtil.IsNull(go))
        {
            if (so.SceneObjectType != SceneObjectType.Self)
                go.name = so.SceneObjectType.ToString()+"_"+so.GetID().rid;
            AddNameLabel(so, go.transform);
        }
    }

    public void InitChatBubble()
    {
        // Must run before chat messages arrive; ShowChatContent and the position code only
        // recognise ids in this list.
        m_emotionIdList = GameRoot.GetGameSystem<CChatSys>().getEmotionIdList();
    }

    public void HandleChatBubbleMsg(int roleId, string msg)
    {
        SceneObjectID id = new SceneObjectID();
        id.rid = roleId;
        // The id type must match how SceneManager registered the object. The local account's own
        // rid is looked up as Self and any other rid as Player; a role not in the scene gets no
        // bubble.
        id.type = roleId == CAccMgr.Instance.RID ? SceneObjectIDType.Self : SceneObjectIDType.Player;

        SceneObject so = SceneManager.Instance.GetSceneObject(id);
        if (so != null)
        {
            AddChatLabel(so, msg);
        }
    }
    public void AddChatLabel(SceneObject so, string msg)
    {
        GameObject playerChatGB = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, "PlayerChatItem");
        if (!NullUtil.IsNull(playerChatGB))
        {
            SetActive(playerChatGB.transform, true);
            // Placed over the speaker immediately; UpdateNameLabel keeps it there afterwards
            // through m_playerChatDic.
            SetNameLabelPos(playerChatGB.transform, so.transform);

            // Fills the text label, places emotion icons and returns the text with ids swapped for
            // spaces, which is what gets measured.
            string showMsg = ShowChatContent(playerChatGB.transform, msg);
            if (showMsg == "")//Do Not Contain EmotionId
                showMsg = msg;

            Vector2 s = NGUIText.CalculatePrintedSize(showMsg);

            // The background is 20 wider than the text. For height it is 60 for a printed height
            // of 30, and each further 30 of printed height adds 30, e.g. 60 gives 90.
            ResetSpriteSize(GetTrans(playerChatGB.transform, "backBG"), new Vector2(s.x + 20, (s.y / 30 - 1) * 30 + 60));
            playerChatGB.transform.parent = m_nameRoot;
            // Multi-line bubbles move the icon layer down by 5 so icons line up with the taller
            // text block.
            if (s.y > 30)
                GetTrans(playerChatGB.transform, "emotion_root").localPosition = new Vector3(-10, 43.5f, 0);
            else
                GetTrans(playerChatGB.transform, "emotion_root").localPosition = new Vector3(-10, 48.5f, 0);

            UITweener ut = playerChatGB.GetComponent<UITweener>();
            if (ut != null)
            {
                // Restarting the tween and clearing old finish callbacks keeps a reused prefab
                // from firing handlers that belong to another bubble.
                ut.ResetToBeginning();
                ut.enabled = true;
                ut.onFinished.Clear();
                ut.onFinished.Add(new EventDelegate(() =>
                {
                    // Removed by id; a bubble replaced by a newer one is destroyed before its
                    // tween ends, so this removes only this bubble's own entry.
                    if (m_playerChatDic.ContainsKey(so.GetID()))
                        m_playerChatDic.Remove(so.GetID());
                    GameObject.Destroy(playerChatGB);
                }));
            }
            // The four-argument constructor is used for bubbles; only the object and transform are
            // read back by this class.
            SceneObjectLabel label = new SceneObjectLabel(so, playerChatGB.transform, null, null);
            // A bubble this character still has showing is replaced, since the key is the
            // character's id.
            if (m_playerChatDic.ContainsKey(so.GetID()))
            {
                GameObject.Destroy(m_playerChatDic[so.GetID()].m_nameTrans.gameObject);
                m_playerChatDic.Remove(so.GetID());
            }
            m_playerChatDic.Add(so.GetID(), label);
        }
    }

    /// <summary>
    /// Each emotion id in the message is replaced by four spaces, which reserve room for the icon.
    /// An empty position list is created per id for computeEmotionPos_new to fill. The icons are
    /// then created and their offsets cached by showEmotionByPosDic.
    /// </summary>
    public string ShowChatContent(Transform trans, string msg)
    {
        string replaceStr = msg;
        Dictionary<string, List<Vector2>> emotionIdStrPosDic = new Dictionary<string, List<Vector2>>();
        for (int idx = 0; idx < m_emotionIdList.Count; idx++)
        {
            string checkId = m_emotionIdList[idx];
            replaceStr = replaceStr.Replace(checkId, "    ");

            List<Vector2> emotionPosList = new List<Vector2>();
            emotionIdStrPosDic.Add(checkId, emotionPosList);
        }
        SetLabel(GetTrans(trans, "value"), replaceStr);

        // msg is passed unchanged so the cache key in m_EmotionPosDic is the original text.
        string computeStr = computeEmotionPos_new(trans, msg, emotionIdStrPosDic, replaceStr);

        showEmotionByPosDic(trans, emotionIdStrPosDic, msg);

        return computeStr;
    }

    /// <summary>
    /// Walks the original message id by id, earliest occurrence first, and builds in substr the
    /// text that precedes each icon with earlier ids already counted as four spaces. It measures
    /// that prefix with NGUI wrapping to get the icon's offset inside the label, and returns the
    /// prefix plus whatever text follows the last id.
    /// </summary>
    public string computeEmotionPos_new(Transform trans, string msg, Dictionary<string, List<Vector2>> emotionIdStrPosDic, string computeStr)
    {
        string replaceSpaceStr;
        // printSize is the wrapped size of the whole space-replaced text; a height of 30 is
        // treated as one line and more as several.
        NGUIText.WrapText(computeStr, out replaceSpaceStr);
        Vector2 printSize = NGUIText.CalculatePrintedSize(replaceSpaceStr);
        int index = 0;
        // For multi-line text, finds the shortest prefix whose wrapped height already equals the
        // full height. index is then the character count at which the last line begins, used later
        // to measure text on that line only.
        if (printSize.y > 30)
        {
            for (int i = 0; i < computeStr.Length; i++)
            {
                string subString = computeStr.Substring(0, i);
                NGUIText.WrapText(subString, out replaceSpaceStr);
                Vector2 s = NGUIText.CalculatePrintedSize(replaceSpaceStr);
                if (s.y == printSize.y)
                {
                    index = i;
                    break;
                }
            }
        }

        string substr = "";
        string inputchatStr = msg;

        Vector2 pos = Vector2.zero;

        int isFirstSecondline = 0;

        while (msgIsContainOfEmotionId(inputchatStr))
        {
            int tmpEmotionFirstShowIndex = -1;
            // Finds the smallest position at which any id occurs in the remaining text. The next
            // loop then handles the first id in list order that starts there.
            for (int i = 0; i < m_emotionIdList.Count; i++)
            {
                int showIndex = inputchatStr.IndexOf(m_emotionIdList[i]);
                if (showIndex >= 0 && (tmpEmotionFirstShowIndex < 0 || showIndex < tmpEmotionFirstShowIndex))
                    tmpEmotionFirstShowIndex = showIndex;
            }
            for (int i = 0; i < m_emotionIdList.Count; i++)
            {
                string id = m_emotionIdList[i];
                int firstShowIndex = inputchatStr.IndexOf(id);

                if (tmpEmotionFirstShowIndex == firstShowIndex)
                {
                    // Counts occurrences in the whole message, not just the remainder, so it is at
                    // least one while the remainder still contains the id.
                    int showTime = ComputeEmotionAppearTime(msg, id);
                    if (showTime <= 0)
                        break;
                    else
                    {
                        string[] strArr = inputchatStr.Split(new string[] { id }, StringSplitOptions.None);

                        substr += strArr[0];

                        // A message and id seen before reuse the cached offsets. Nothing is added
                        // to emotionIdStrPosDic for them, so showEmotionByPosDic neither
                        // duplicates icons nor re-caches.
                        if (CurChatTypeContianKey(msg, id))
                        {
                            SetEmotionPosFromSaveDic(trans, msg, id);
                        }
                        else
                        {
                            string splitStr;
                            string restSplitStr = getTwoSplitStringOfLast(inputchatStr, id);
                            NGUIText.WrapText(substr + restSplitStr, out splitStr);
                            Vector2 subPrintedSize = NGUIText.CalculatePrintedSize(splitStr);


                            // Wrapping the prefix plus the following text broke inside the prefix.
                            // The icon therefore sits on the next line, x being the width of the
                            // prefix part after the break minus 34, y half the wrapped height down
                            // plus 15.
                            if (splitStr.Contains("\n") && splitStr.IndexOf("\n") < substr.Length)
                            {
                                pos = Vector2.zero;
                                pos.y -= subPrintedSize.y / 2;
                                pos.y += 15;

                                int indexk = splitStr.IndexOf("\n");
                                NGUIText.WrapText(substr.Substring(indexk + 1, substr.Length - (indexk + 1)), out splitStr);
                                subPrintedSize = NGUIText.CalculatePrintedSize(splitStr);
                                pos.x = subPrintedSize.x - 34;
                            }
                            else
                            {
                                NGUIText.WrapText(substr, out splitStr);
                                subPrintedSize = NGUIText.CalculatePrintedSize(splitStr);

                                // The prefix ends above the last line of multi-line text, or the
                                // text is a single line.
                                if ((subPrintedSize.y < printSize.y && printSize.y > 30) || (printSize.y == 30))
                                {
                                    // Icon fits on the prefix's current line. For example, full
                                    // size 300x60 and a prefix 120 wide give (120, 13), and
                                    // AddEmotionIcoGB then adds half the sprite size and subtracts
                                    // 7 from y.
                                    if (subPrintedSize.x <= printSize.x - 5)
                                    {
                                        pos = Vector2.zero;
                                        if (substr == "")
                                            pos.x = subPrintedSize.x - 5;
                                        else
                                            pos.x = subPrintedSize.x;

                                        if (printSize.y > 30)
                                            pos.y += 13;
                                        else
                                            pos.y += 8;
                                    }
                                    else
                                    {
                                        // The prefix overflows the full width. The first such icon
                                        // gets x = prefix width - full width - 13, and four extra
                                        // spaces are added to substr. Later ones use prefix width
                                        // - full width + 5. Both move down half the prefix height.
                                        if (isFirstSecondline == 0)
                                        {
                                            isFirstSecondline++;
                                            pos = Vector2.zero;
                                            pos.x = subPrintedSize.x - printSize.x - 5 - 8;
                                            pos.y -= subPrintedSize.y / 2;
                                            pos.y += 0;
                                            substr += "    ";
                                        }
                                        else
                                        {
                                            pos = Vector2.zero;
                                            pos.x = subPrintedSize.x - printSize.x + 5;
                                            pos.y -= subPrintedSize.y / 2;
                                            pos.y += 15;
                                        }
                                    }
                                }
                                else
                                {
                                    // The prefix reaches the last line: only the text from index
                                    // onward is measured, so x is the offset along that last line.
                                    NGUIText.WrapText(substr.Substring(index, substr.Length - index), out splitStr);

                                    subPrintedSize = NGUIText.CalculatePrintedSize(splitStr);

                                    pos = Vector2.zero;

                                    if (isFirstSecondline == 0)
                                    {
                                        pos.x = subPrintedSize.x + 18;
                                    }
                                    else
                                    {
                                        pos.x = subPrintedSize.x - 5;
                                    }
                                    pos.y -= printSize.y / 2;
                                    pos.y += 15;
                                }
                            }
                            emotionIdStrPosDic[id].Add(pos);
                        }
                        // Four spaces stand in for the icon just placed, matching the replacement
                        // made in ShowChatContent, so later prefixes measure the same as the
                        // displayed text.
                        substr += "    ";
                        inputchatStr = getTwoSplitStringOfLast(inputchatStr, id);
                    }
                    // Leaves the id loop after one id is handled, so the while condition rescans
                    // the shortened remainder.
                    break;
                }
            }
        }
        string lastStr = substr + inputchatStr;
        return lastStr;
    }

    public bool msgIsContainOfEmotionId(string msg)
    {
        for (int i = 0; i < m_emotionIdList.Count; i++)
        {
            if (msg.Contains(m_emotionIdList[i]))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Returns the text after the first occurrence, e.g. "abXYcd" with "XY" gives "cd"; callers
    /// only pass an id the text contains.
    /// </summary>
    public string getTwoSplitStringOfLast(string msg, string emotionIdStr)
    {
        int index = msg.IndexOf(emotionIdStr);
        string substr = msg.Substring(index + emotionIdStr.Length, msg.Length - (index + emotionIdStr.Length));
        return substr;
    }

    public void showEmotionByPosDic(Transform trans, Dictionary<string, List<Vector2>> emotionIdStrPosDic, string msg)
    {
        // Only positions computed in this pass are present; each icon is created and its offset
        // stored under the message text for reuse.
        foreach (string emotionIdStr in emotionIdStrPosDic.Keys)
        {
            List<Vector2> pos = emotionIdStrPosDic[emotionIdStr];
            for (int i = 0; i < pos.Count; i++)
            {
                AddEmotionIcoGB(trans, pos[i], emotionIdStr);
                addEmotionPosToSaveDic(msg, emotionIdStr, pos[i]);
            }
        }
    }
    /// <summary>
    /// Places every cached offset for this id at once; the message and id must already be in the
    /// cache, which CurChatTypeContianKey checks.
    /// </summary>
    public void SetEmotionPosFromSaveDic(Transform trans, string msg, string emotionIdStr)
    {
        List<Vector2> poss = m_EmotionPosDic[msg].m_EmotionPosDic[emotionIdStr];
        for (int i = 0; i < poss.Count; i++)
        {
            AddEmotionIcoGB(trans, poss[i], emotionIdStr);
        }
    }

    /// <summary>
    /// Creates the message's cache entry on its first offset and appends later ones to it.
    /// </summary>
    public void addEmotionPosToSaveDic(string msg, string emotionIdStr, Vector2 pos)
    {
        if (m_EmotionPosDic.ContainsKey(msg))
        {
            m_EmotionPosDic[msg].Add(emotionIdStr, pos);
        }
        else
        {
            CChatSys.CEmotionItemPosInfo emotionPosInfo = new CChatSys.CEmotionItemPosInfo(msg);
            emotionPosInfo.Add(emotionIdStr, pos);
            m_EmotionPosDic.Add(msg, emotionPosInfo);
        }
    }
    /// <summary>
    /// True only when the message text and this id are both already cached.
    /// </summary>
    public bool CurChatTypeContianKey(string msg, string emotionIdStr)
    {
        if (m_EmotionPosDic.ContainsKey(msg))
        {
            if (m_EmotionPosDic[msg].m_EmotionPosDic.ContainsKey(emotionIdStr))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
            return false;
    }
    /// <summary>
    /// Counts occurrences from the length removed, e.g. "axybxy" with "xy" loses 4 characters, and
    /// 4 / 2 = 2.
    /// </summary>
    public int ComputeEmotionAppearTime(string sourceStr, string emotionStr)
    {
        string remainingStr = sourceStr.Replace(emotionStr, "");
        int lastTime = (sourceStr.Length - remainingStr.Length) / emotionStr.Length;
        return lastTime;
    }

    public void AddEmotionIcoGB(Transform parentTrans, Vector2 pos, string emotionIdStr)
    {
        GameObject emotionItemGB = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "input_show_emotion_item");
        Transform itemTrans = emotionItemGB.transform;
        itemTrans.parent = GetTrans(parentTrans, "emotion_root");
        itemTrans.localScale = Vector3.one;

        Vector3 emotionPos = Vector3.zero;

        // pos marks the icon's left and bottom edge, so half the sprite size is added to centre
        // it, with 7 taken off y.
        Vector2 size = itemTrans.GetComponent<UISprite>().localSize;
        emotionPos.x = pos.x + size.x / 2;
        emotionPos.y = pos.y + size.y / 2 - 7;
        itemTrans.localPosition = emotionPos;

        char[] splitChars = new char[] { 'e' };
        // The sprite name is "faces_" plus the part of the id between its first and second 'e'; an
        // id with no 'e' leaves strArr with one element and index 1 throws.
        string[] strArr = emotionIdStr.Split(splitChars);

        SetSprite(itemTrans, "faces_" + strArr[1]);
    }

    /// <summary>
    /// Returns the text after the first occurrence, like getTwoSplitStringOfLast but using the
    /// one-argument Substring.
    /// </summary>
    public string getIndexOfEmotionIdStr(string sourceStr, string splitStr)
    {
        int index = sourceStr.IndexOf(splitStr);
        return sourceStr.Substring(index + splitStr.Length);
    }

    public virtual void AddNameLabel(SceneObject so, Transform trans)
    {
        SetActive(trans, true);
        // A label is kept only for a live object with a transform; otherwise the new instance is
        // destroyed and nothing is registered.
        if (so != null && so.transform != null)
        {
            SetNameLabelPos(trans, so.transform);
            SetNameLabelText(so, trans);
            trans.parent = m_nameRoot;
            NGUITools.SetLayer(trans.gameObject, m_nameRoot.gameObject.layer);
            SceneObjectLabel label = new SceneObjectLabel(so, trans);
            m_nameLabels.Add(so.GetID(), label);
            // Reapplies the current show-other-people flag to all labels so a new one matches the
            // rest.
            HideOrShowName(SceneManager.Instance.m_showOtherPeople);
        }
        else
        {
            GameObject.Destroy(trans.gameObject);
        }
    }

    public virtual void SetNameLabelText(SceneObject so, Transform trans)
    {
        var titleData = so.GetTitleData();
        Transform titleTransform = GetTrans(trans, "ico_title");
        // The title is shown only when title data exists and the object does not ask to hide it.
        if (titleData != null && so.GetHideTitleFlag() == false)
        {
            SetActive(titleTransform, true);
            CPlayerTitleSys.SetTitle(titleTransform, titleData, 153f, false, true);
        }
        else
        {
            SetActive(titleTransform, false);
        }

        var nameL = so.GetName();

        if (GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
        {
            // In guild war battle, self and members of the player's own guild share one colour tag
            // and everyone else gets another; outside battle all names use a third.
            if (so.SceneObjectType == SceneObjectType.Self || (so.GetGuildName() != null && so.GetGuildName().Equals(GuildSys.Instance.GetGuildName())))
            {
                TortaDorUITools.SetLabel(GetTrans(trans, "uname"), "[48b4f2]" + nameL);
            }
            else
            {
                TortaDorUITools.SetLabel(GetTrans(trans, "uname"), "[f51414]" + nameL);
            }
        }
        else
        {
            TortaDorUITools.SetLabel(GetTrans(trans, "uname"), "[d1ddec]" + nameL);
        }

        Transform vip = GetTrans(trans, "level");
        // VIP level 0 hides the badge. Any other level shows it and shifts the name right by half
        // the badge background width from local.
        if (so.GetVipLevel() == 0)
        {
            //是非vip player/self
            SetActive(vip, false);
        }
        else
        {
            SetActive(vip, true);
            int lvIndex = so.GetVipLevel();
            zenrelin.VIP vipLevelData = ResourceSys.Instance.GetEntry<zenrelin.ResVIPList>(lvIndex) as zenrelin.VIP;
            TortaDorUITools.SetSprite(GetTrans(vip, "bg"), vipLevelData.vipBGicon);
            TortaDorUITools.SetLabel(GetTrans(vip, "num"), "V" + lvIndex);
            int width = GetTrans(vip, "bg").GetComponent<UISprite>().width / 2;
            GetTrans(trans, "uname").localPosition = local + new Vector3(width, 0, 0);
        }
        string guildLe = "";
        // Null or empty guild names hide the guild line. For a non-empty name, Self gets no colour
        // tag, Player is coloured by same-guild or not, and other types are set to an empty
        // string.
        if (so.GetGuildName() == null || so.GetGuildName().Equals(""))
        {
            SetActive(GetTrans(trans, "guildname"), false);
        }
        else
        {
            switch (so.SceneObjectType)
            {
                case SceneObjectType.Self:
                    guildLe = "<" + so.GetGuildName() + ">";
                    break;
                case SceneObjectType.Player:
                    if (so.GetGuildName() == GuildSys.Instance.GetGuildName())
                    {
                        guildLe = "[0095d3]<" + so.GetGuildName() + ">";
                    }
                    else
                    {
                        guildLe = "[d51ddc]<" + so.GetGuildName() + ">";
                    }
                    break;

            }
            TortaDorUITools.SetLabel(GetTrans(trans, "guildname"), guildLe);

        }
    }

    public virtual void UpdateVipLevel()
    {
        // Refreshes only the player's own label, found by the fixed name set in AddNameLabel. If
        // the badge was hidden (VIP 0 before), it is shown and the name shifted as in
        // SetNameLabelText.
        int currvip = VipSys.Instance.GetVipLv();
        zenrelin.VIP vipLevelData = ResourceSys.Instance.GetEntry<zenrelin.ResVIPList>(currvip) as zenrelin.VIP;
        Transform self = GetTrans(m_nameRoot, "label_selfname");
        if (self != null)
        {
            Transform vip = GetTrans(self, "level");
            if (vip.gameObject.activeSelf)
            {
                SetSprite(GetTrans(vip, "bg"), vipLevelData.vipBGicon);
                SetLabel(GetTrans(vip, "num"), "V" + currvip);
            }
            else
            {
                SetActive(vip, true);
                SetSprite(GetTrans(vip, "bg"), vipLevelData.vipBGicon);
                SetLabel(GetTrans(vip, "num"), "V" + currvip);
                int width = GetTrans(vip, "bg").GetComponent<UISprite>().width / 2;
                GetTrans(self, "uname").localPosition = local + new Vector3(width, 0, 0);
            }

        }
    }

    /// <summary>
    /// Unknown ids are ignored. A known label is deactivated and dropped from the table; its object
    /// stays under m_nameRoot.
    /// </summary>
    public virtual void DelNameUI(SceneObjectID id)
    {
        if (!m_nameLabels.ContainsKey(id))
        {
            return;
        }

        SceneObjectLabel l = m_nameLabels[id];
        SetActive(l.m_nameTrans,false);
        m_nameLabels.Remove(id);
    }

    public virtual void UpdateNameLabel()
    {
        // Entries whose scene object is gone are skipped and stay where they were last placed.
        for (int i = 0; i < m_nameLabels.Count; i++)
        {
            SceneObjectLabel l = m_nameLabels.GetValue(i);
            if (!NullUtil.IsNull(l.m_so))
            {
                SetNameLabelPos(l.m_nameTrans, l.m_so.transform);
            }
        }

        for (int i = 0; i < m_playerChatDic.Count; i++)
        {
            SceneObjectLabel l = m_playerChatDic.GetValue(i);
            if (!NullUtil.IsNull(l.m_so))
            {
                SetNameLabelPos(l.m_nameTrans, l.m_so.transform);
            }
        }
    }

    /// <summary>
    /// Needs a CharacterController on the target to know its height; without one, or without a
    /// label, nothing moves.
    /// </summary>
    public virtual void SetNameLabelPos(Transform name, Transform go)
    {
        CharacterController cc = go.GetComponent<CharacterController>();
        if (NullUtil.IsNull(cc) || name == null)
        {
            return;
        }

        // Height above the pivot is controller height times the target's x scale plus 0.4, e.g.
        // height 2 at scale 1 gives 2.4.
        float offY = cc.height * go.transform.localScale.x + 0.4f;

        Vector3 pos = go.transform.position + new Vector3(0f, offY, 0f);
        Vector3 screenPos = Camera.main.WorldToScreenPoint(pos);

        screenPos.z = 0f;
        // Screen depth is zeroed before mapping into the UI camera so the label lands on the UI
        // plane; if the window's camera is missing, the label is left in place.
        if (!NullUtil.IsNull(m_cameraStruct.m_camera))
        {
            Vector3 uiPos = m_cameraStruct.m_camera.ScreenToWorldPoint(screenPos);
            name.position = uiPos;
            name.localScale = Vector3.one;
        }
    }
}
