/*
 * Drives a fishing mini-game window with four views chosen by InitWindwoByState: a menu with task
 * target, reward stars and rods (0), a timing game (1), a catch result panel (2) and a newly
 * unlocked rod panel (3). A round runs in this order: BeginPlay, the FISH_START request,
 * InitPlayUI and StartPlay. Update then scrolls five icons past a marker, and EndPlay and
 * HandleFish grade each press. After the fifth icon, HandleResult sends FISH_FINISH and FISH_DATA,
 * and DelayShowBox opens view 2. All views read the fish data and SelectRod held by SceneManager,
 * and the counters perTime and beTime carry the game's hits into the reward shown afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using tortador;
using zenrelin;
using UnityEngine;

/// <summary>
/// Window state lives in instance fields except TIME_LIST, MOVE_WIDTH and MOVE_SPEED, which are
/// static and shared by every FishWindow instance. TIME_LIST's contents are rewritten each round
/// even though the array reference is readonly.
/// </summary>
public class FishWindow : WindowRoot
{
    /// <summary>
    /// Index (0 to 4) of the icon the player must hit next. -1 means no round is running, which
    /// makes Update and EndPlay do nothing. StartPlay sets it to 0, and HandleFish returns it to -1
    /// after the fifth icon.
    /// </summary>
    private int m_curKey = -1;
    /// <summary>
    /// Last view shown, used when InitWindwoByState is called without a state. View 3 is never
    /// stored here, so a later default refresh returns to the view shown before the rod panel.
    /// </summary>
    private int m_CurState;
    /// <summary>
    /// Round progress as this window tracks it: 0 after opening or closing, 2 once FISH_START
    /// succeeds, 1 once FISH_FINISH succeeds. HandleResult refuses to send unless it is 2, and
    /// UseGrod sends its rod-change event only while it is 1.
    /// </summary>
    private int m_CurFishState;

    /// <summary>
    /// Result of the last FISH_FINISH request. InitTips reads fishID from it, so view 2 must only
    /// be shown after HandleResult has stored it.
    /// </summary>
    private tortador.SCFishFinishRsp m_fishRsp;
    /// <summary>
    /// Next TIME_LIST entry whose event 2 Update has not fired yet in this round.
    /// </summary>
    private int m_moveIndex;

    /// <summary>
    /// Seconds after the row starts moving at which each of the five icons reaches the marker.
    /// Entry 0 stays 3.0 and feeds MOVE_SPEED; InitPlayUI overwrites entries 1 to 4 each round with
    /// random gaps.
    /// </summary>
    private static readonly float[] TIME_LIST = new float[] { 3.0f, 4.1f, 5.2f, 6.7f, 7.4f };
    /// <summary>
    /// Distance the row covers in TIME_LIST[0] seconds. It is replaced by the screen width every
    /// time the window opens.
    /// </summary>
    private static int MOVE_WIDTH = 5000;
    /// <summary>
    /// Diamond price to unlock a rod, indexed by rod number 1 to 3; rod 1 costs nothing.
    /// </summary>
    private static readonly int[] bugGrodCost = new int[] { 0, 0, 98, 888 };
    /// <summary>
    /// Names of the result effect objects, indexed by the HandleFish grade: 0 defeat, 1 good, 2
    /// perfect.
    /// </summary>
    private static readonly string[] effects = new string[] { "defeat", "good", "perfect" };
    /// <summary>
    /// Scale applied to the effects entry with the same index when it is shown.
    /// </summary>
    private static readonly float[] effectscale = new float[] { 0.87f, 0.91f, 1.0f };
    /// <summary>
    /// Row speed in units per second, MOVE_WIDTH / TIME_LIST[0]. For a screen width of 1200 it is
    /// 1200 / 3.0 = 400.
    /// </summary>
    private static float MOVE_SPEED = 0.0f;
    /// <summary>
    /// Seconds since the current round's row began moving. It is compared with TIME_LIST to fire
    /// event 2 ahead of each icon.
    /// </summary>
    private float m_playTime = 0.0f;

    /// <summary>
    /// Player position captured when the menu is shown; BeginPlay moves the player back here.
    /// Vector3.zero means nothing was captured, and BeginPlay then leaves the player where it is.
    /// </summary>
    private UnityEngine.Vector3 fishStartPos = UnityEngine.Vector3.zero;
    /// <summary>
    /// Local position the row is reset to at the start of each round.
    /// </summary>
    private UnityEngine.Vector3 m_orginalPosition = new UnityEngine.Vector3(-327f, 0f, 0f);
    /// <summary>
    /// Set by ClickFishSaoDang so that closing the window also fires UI_Msg_UpdateMainWinTask. It
    /// is cleared each time the window opens.
    /// </summary>
    private bool m_useOneKeyFish = false;

    /// <summary>
    /// Render layer borrowed for the 3D models in views 2 and 3; -1 means none is held. InitNewGrod
    /// or InitTips borrows it on first need, and InitWindow gives it back when the window closes.
    /// </summary>
    private int m_fish_layer = -1;

    /// <summary>
    /// Button x positions used when both last_btn and reagain_btn are shown. With one button it
    /// sits at their midpoint, (-204.3 + 225.6) / 2 = 10.65.
    /// </summary>
    private float lPosX = -204.3f;
    private float rPosX = 225.6f;

    /// <summary>
    /// Set from the bonus item level each time the menu is built.
    /// </summary>
    private int lastStar;

    /// <summary>
    /// Width of the marker sprite, the unit for grading: press and miss distances are measured as
    /// fractions of it.
    /// </summary>
    private int m_matchWidth = 0;

    private bool m_IsGetGrod = false;

    private float positionX;

    /// <summary>
    /// Name of the last effect started by HandleFish. DelayStopFx reads it only when its wait ends,
    /// so a newer grade changes which effect gets hidden.
    /// </summary>
    private string fxStr = "";
    /// <summary>
    /// Set when the result view is built while a task reward is still unclaimed.
    /// </summary>
    private bool m_isComplete = false;

    private int m_resultFish;

    /// <summary>
    /// The handler is registered once, in Awake. A null first argument is dropped before the int
    /// cast, because unboxing null to int would throw.
    /// </summary>
    private void Awake()
    {
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.FishWindowEvent, (eventId, p1, p2) => {
            if (null != p1) {
                DealWindowEvent((int)p1);
            }
        });
    }

    /// <summary>
    /// InitCamera runs before the base class. Opening resets the round flags and closes the window
    /// again through the close branch when SceneManager has no fish data. Otherwise it adopts the
    /// server's current rod, builds the requested view, then recomputes MOVE_WIDTH and MOVE_SPEED.
    /// Closing returns the borrowed layer, fires DradeRa_Msg_FishSceneEnable with 4 and the
    /// selected rod, and stops coroutines unless both memory flags are set.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        this.InitCamera(open, true, -1);
        base.InitWindow(open, state);

        if (open)
        {
            //重置
            m_CurFishState = 0;
            m_useOneKeyFish = false;

            // Without fish data no view can be built, so the window shows a tip, closes itself and
            // returns before any view code runs.
            if (GameRoot.GetGameSystem<SceneManager>().GetFishData() == null)
            {
                WindowRoot.ShowTips(TextData.GetText(400080));
                this.InitWindow(false);
                return;
            }
            // The server's current rod becomes the selected rod before any view is drawn, because
            // InitMainUI highlights it and BeginPlay sends it.
            SceneManager.Instance.SelectRod = SceneManager.Instance.GetFishData().curr_rod;
            InitWindwoByState(state);

            // Recomputed on each open so the row speed follows the current screen width; see
            // MOVE_SPEED for a worked value.
            MOVE_WIDTH = TortaDorWindowMgr.Instance.GetScreenWidth();
            MOVE_SPEED = MOVE_WIDTH / TIME_LIST[0];
            EventSys.Instance.AddEvent(EEventType.Dradera_Msg_HideAreaColliderBtn, true);
        }
        else
        {
            // Gives back the layer borrowed by InitNewGrod or InitTips and marks it as not held,
            // so the next model view borrows one again.
            TortaDorWindowMgr.Instance.RevertUnusedLayer(m_fish_layer);
            m_fish_layer = -1;
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.DradeRa_Msg_FishSceneEnable, 4, SceneManager.Instance.SelectRod);
            // Fires only if ClickFishSaoDang was used while the window was open this time.
            if (m_useOneKeyFish)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdateMainWinTask);
            }
            EventSys.Instance.AddEvent(EEventType.Dradera_Msg_HideAreaColliderBtn, false);
            // Pending coroutines (round start, effect hiding, delayed result and reward refreshes)
            // are stopped on close unless both Clear_Memory_RealTime and CLEAR_MEMORY_REALTIME are
            // true.
            if (!GameRoot.Clear_Memory_RealTime || !Constants.CLEAR_MEMORY_REALTIME)
                StopAllCoroutines();
        }
    }

    //state:0 , 1 , 2, 3
    public void InitWindwoByState(int m_state = -1, int godIndex = -1)
    {
        // -1 means redraw the current view, as UseGrod and DealWindowEvent request.
        if (m_state == -1) m_state = m_CurState;
        // View 3 is a one-off panel and is not remembered, so m_CurState keeps the view to go back
        // to.
        if (m_state != 3)
        {
            m_CurState = m_state;
        }
        if (m_state == 0) //菜单
        {
            SetActive(GetTrans("fishing_main_window"), true);
            SetActive(GetTrans("fishing_play_window"), false);
            SetActive(GetTrans("fishing_tips_window"), false);
            // godIndex is passed on as the new star index. Any value other than -1 makes
            // InitMainUI play the star particles, which RefreshTask relies on.
            InitMainUI(godIndex);
            // Captured after the menu is built, so each later BeginPlay restores this spot.
            fishStartPos = SceneManager.Instance.GetSelfPos();
        }
        else if (m_state == 1) //游戏
        {
            SetActive(GetTrans("fishing_main_window"), false);
            SetActive(GetTrans("fishing_play_window"), true);
            SetActive(GetTrans("fishing_tips_window"), false);
            // Each entry into view 1 starts a new round from scratch.
            InitPlayUI();
        }
        else if (m_state == 2) //提示
        {
            SetActive(GetTrans("fishing_main_window"), false);
            SetActive(GetTrans("fishing_play_window"), false);
            SetActive(GetTrans("fishing_tips_window"), true);
            // InitTips depends on m_fishRsp, so this branch is reached through DelayShowBox after
            // HandleResult.
            InitTips();
        }
        else if (m_state == 3) //提示
        {
            SetActive(GetTrans("fishing_main_window"), false);
            SetActive(GetTrans("fishing_play_window"), false);
            SetActive(GetTrans("fishing_tips_window"), true);
            InitNewGrod(godIndex);
        }
    }

    /// <summary>
    /// Builds the menu from the shared fish data: the task fish and quality, bonus rewards and
    /// stars from the task's rewardID, remaining attempts, the three rod frames, and either task
    /// progress or a pending reward panel. The task and bonus entries for target.ID and
    /// target.rewardID are cast and used directly, so both must exist in the tables.
    /// </summary>
    private void InitMainUI(int newStarIndex = -1)
    {
        SetShowSaoDangBtn();

        SCFishDataRsp sCFishDataRsp = GameRoot.GetGameSystem<SceneManager>().GetFishData();
        FishTarget target = sCFishDataRsp.target;
        zenrelin.FishTask resfishTask = (zenrelin.FishTask)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResFishTaskList>(target.ID);
        Fishbonus bouns = (Fishbonus)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResFishbonusList>(target.rewardID);

        Transform rewardTrans = GetTrans("reward");

        // The bonus entry's first two items fill the money and diamond slots, so bouns.item needs
        // at least two entries here.
        ResItem itemData = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(bouns.item[0].id);
        Transform oneTarget = GetTrans(rewardTrans, "money");
        SetLabel(oneTarget, "x" + bouns.item[0].num);
        SetSprite(GetTrans(oneTarget, "ico"), itemData.icon1);
        itemData = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(bouns.item[1].id);
        oneTarget = GetTrans(rewardTrans, "diamond");
        SetLabel(oneTarget, "x" + bouns.item[1].num);
        SetSprite(GetTrans(oneTarget, "ico"), itemData.icon1);

        Transform taskTrans = GetTrans("goal");
        // The second value shown is (1 + VIP fishtimes) * 10; for example, fishtimes 2 gives 30.
        SetLabel(GetTrans(taskTrans, "note"), TextData.GetText(69011, new string[] { sCFishDataRsp.surplus_times.ToString(), ((1 + VipSys.Instance.GetCurrentVip().fishtimes) * 10).ToString() }));
        Transform pickRod = GetTrans("pickrod");
        int otherTitle = 69022;
        // Rod frames 1 to 3. An owned rod is clickable and hides its price. An unowned rod shows
        // its bugGrodCost price and buy button and is not clickable.
        for (int i = 1; i < 4; i++)
        {
            Transform rod = GetTrans(pickRod, "frame" + i);
            if (sCFishDataRsp.rodIDs.Contains(i))
            {
                SetActive(GetTrans(rod, "diamond"), false);
                SetActive(GetTrans(rod, "frame2_select"), false);
                SetActive(GetTrans(rod, "btn"), false);
                SetActive(GetTrans(rod, "label1"), true);
                SetClickable(rod, true);
                if (1 != i)
                {
                    SetLabel(GetTrans(rod, "label_use"), "[26d4df]" + TextData.GetText(69038 + i));
                    SetActive(GetTrans(rod, "label_use"), true);
                }
                else
                {
                    SetLabel(GetTrans(rod, "label1"), "[26d4df]" + TextData.GetText(69038 + i));
                    SetActive(GetTrans(rod, "label_use"), false);
                }
            }
            else
            {
                SetActive(GetTrans(rod, "diamond"), true);
                SetActive(GetTrans(rod, "btn"), true);
                SetLabel(GetTrans(rod, "diamond"), "x" + bugGrodCost[i]);
                SetActive(GetTrans(rod, "frame2_select"), false);
                SetActive(GetTrans(rod, "label_use"), true);
                SetLabel(GetTrans(rod, "label_use"), "[26d4df]" + TextData.GetText(69038 + i));
                SetActive(GetTrans(rod, "label1"), false);
                SetClickable(rod, false);
            }
            // otherTitle starts at the rod 1 text and is switched before use for rods 2 and 3, so
            // each frame gets its own title.
            if (i == 2)
            {
                otherTitle = 69016;
            }
            else if (i == 3)
            {
                otherTitle = 69017;
            }
            SetLabel(GetTrans(rod, "label"), TextData.GetText(otherTitle));
            SetActive(GetTrans(rod, "label_note"), false);
            // Rods 2 and 3 show a value of 5 * (rod - 1), so 5 and 10. This matches the 0.05 per
            // rod step that InitTips adds to the catch reward.
            if (1 != i)
            {
                SetLabel(GetTrans(rod, "label1"), TextData.GetText(69061, new string[] { (5 * (i - 1)).ToString() }));
                SetActive(GetTrans(rod, "label1"), true);
            }
        }
        // Only the selected rod's frame gets the highlight and note. SelectRod must be 1 to 3 for
        // this lookup to find a frame.
        Transform selectRod = GetTrans(pickRod, "frame" + SceneManager.Instance.SelectRod);
        SetActive(GetTrans(selectRod, "frame2_select"), true);
        SetActive(GetTrans(selectRod, "label_note"), true);


        SetFishTargetProcessEvent(GetTrans("ico_fish"), resfishTask);
        SetSprite(GetTrans("ico_fish"), resfishTask.fishicon);
        SetQulity(GetTrans("fish_quality"), resfishTask.quality);
        SetLabel(GetTrans("reward_start_title"), TextData.GetText(171081 + bouns.itemlevel - 1));

        // A star index other than -1 comes from a refresh, so the lit stars also play their
        // particles; otherwise all particles are stopped. Either way the first itemlevel of the
        // five stars are lit; for example, level 3 lights star0 to star2.
        if (-1 != newStarIndex)
        {
            for (int i = 0; i < 5; i++)
            {
                if (i < bouns.itemlevel)
                {
                    SetGray(GetTrans(rewardTrans, "star" + i), false, false);
                    ParticleState(GetTrans(rewardTrans, "star" + i).gameObject, true);
                }
                else
                {
                    SetGray(GetTrans(rewardTrans, "star" + i), true, false);
                    ParticleState(GetTrans(rewardTrans, "star" + i).gameObject, false);
                }
                lastStar = bouns.itemlevel;
            }
        }
        else
        {
            for (int i = 0; i < 5; i++)
            {
                if (i < bouns.itemlevel)
                {
                    SetGray(GetTrans(rewardTrans, "star" + i), false, false);
                    lastStar = i;
                }
                else
                {
                    SetGray(GetTrans(rewardTrans, "star" + i), true, false);
                }
                ParticleState(GetTrans(rewardTrans, "star" + i).gameObject, false);
            }
            lastStar = bouns.itemlevel;
        }

        SetActive(GetTrans("refresh_all"), true);

        SetGray(GetTrans("refresh"), false, true);
        // At level 5, the last of the five stars, the refresh button is grayed.
        if (bouns.itemlevel == 5)
        {
            SetGray(GetTrans("refresh"), true, true);
            
        }else
        {
            SetActive(GetTrans("refresh_all"), true);
        }
        SetActive(GetTrans("getwindow"), false);
        SetActive(GetTrans("fish_label0"), true);
        // An unclaimed task reward takes priority. Progress shows as complete, the refresh
        // controls are hidden, and the reward slots are repainted with the pending items next to
        // get_btn.
        if (sCFishDataRsp.rewardItems.Count > 0)
        {
            SetLabel(GetTrans("fish_label0"), resfishTask.name + target.num + "/" + target.num);
            SetActive(GetTrans("getwindow"), true);
            SetActive(GetTrans(GetTrans("getwindow"), "title"), true);
            SetActive(GetTrans(GetTrans("getwindow"), "get_btn"), false);
            SetActive(GetTrans(GetTrans(GetTrans("getwindow"), "get_btn"), "fx_diaoyu_lingjiang"), false);
            SetActive(GetTrans("refresh_all"), false);
            if (sCFishDataRsp.rewardItems.Count > 0)
            {
                ResItem item = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(sCFishDataRsp.rewardItems[0].id);
                Transform tran = GetTrans(rewardTrans, "money");
                SetLabel(tran, "x" + sCFishDataRsp.rewardItems[0].num);
                SetSprite(GetTrans(tran, "ico"), item.icon1);
                if (sCFishDataRsp.rewardItems.Count >= 2)
                {
                    item = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(sCFishDataRsp.rewardItems[1].id);
                    tran = GetTrans(rewardTrans, "diamond");
                    SetLabel(tran, "x" + sCFishDataRsp.rewardItems[1].num);
                    SetSprite(GetTrans(tran, "ico"), item.icon1);
                }
                else
                {
                    SetActive(GetTrans(rewardTrans, "money"), false);
                }
                SetActive(GetTrans("getwindow"), true);
                SetActive(GetTrans(GetTrans("getwindow"), "title"), false);
                SetActive(GetTrans(GetTrans("getwindow"), "get_btn"), true);
                SetActive(GetTrans(GetTrans("getwindow"), "done"), false);
            }
        }
        else
        {
            // While the task is open, progress is the count of the target fish found in the
            // player's items. It defaults to 0 when none is listed; for example, 2 of 5 shows name
            // + "2/5".
            if (target.status == 0)
            {
                SetActive(GetTrans("refresh_all"), true);
                SetActive(GetTrans("getwindow"), false);
                SetGray(GetTrans("refresh"), false, true);
                if (bouns.itemlevel == 5)
                { 
                    SetGray(GetTrans("refresh"), true, true); 
                }
                SetLabel(GetTrans("fish_label0"), resfishTask.name + "0/" + target.num);
                for (int i = 0; i < sCFishDataRsp.items.Count; i++)
                {
                    if (target.ID == sCFishDataRsp.items[i].id)
                    {
                        SetLabel(GetTrans("fish_label0"), resfishTask.name + sCFishDataRsp.items[i].num + "/" + target.num);
                    }
                }
            }
            else
            {
                // A status other than 0 with no pending reward is shown as complete, with no claim
                // button.
                SetLabel(GetTrans("fish_label0"), resfishTask.name + target.num + "/" + target.num);
                SetActive(GetTrans("getwindow"), true);
                SetActive(GetTrans(GetTrans("getwindow"), "done"), false);
                SetActive(GetTrans("refresh_all"), false);
                SetActive(GetTrans("get_btn"), false);
            }
        }

        // The refresh price label is read from constant 240003 each time the menu is built.
        int cost = (int)ConstantsData.GetValue(240003);
        SetLabel(GetTrans(GetTrans("refresh_all"), "btn_title_money"), "x" + cost);
        SetLabel(GetTrans(GetTrans("goal"), "label"), TextData.GetText(69012, new string[] { GetBossName(), target.num.ToString(), resfishTask.name.ToString() }));
    }

    /// <summary>
    /// Shows the fish_saodang button when the hero level reaches constant 240016 or the VIP entry's
    /// fishquick is 1. In that case the play buttons move left to make room; otherwise the
    /// top-level play button is centered.
    /// </summary>
    private void SetShowSaoDangBtn()
    {
        int heroLevel = CAccMgr.Instance.Level;
        int vipShow = VipSys.Instance.GetCurrentVip().fishquick;
        Transform saodang = GetTrans(GetTrans("pickrod"), "fish_saodang");
        if (heroLevel >= (int)ConstantsData.GetValue(240016) || 1 == vipShow)
        {
            SetActive(saodang, true);
            SetLabel(saodang, TextData.GetText(69051));
            Transform plays = GetTrans(GetTrans("pickrod"), "play");
            UnityEngine.Vector3 oldVector = plays.localPosition;
            UnityEngine.Vector3 oldVector2 = saodang.localPosition;
            int saodangWidth = saodang.GetComponent<UIWidget>().width;
            // Places play left of fish_saodang using integer math. A width of 200 gives 200 * 5 /
            // 4 = 250, so play's x becomes the saodang x minus 235.
            plays.localPosition = new UnityEngine.Vector3(oldVector2.x - saodangWidth * 5 / 4 + 15, oldVector.y, oldVector.z);
            Transform startFish = GetTrans("play");
            startFish.localPosition = new UnityEngine.Vector3(-150, startFish.localPosition.y, startFish.localPosition.z);
        }
        else
        {
            SetActive(saodang, false);
            Transform plays = GetTrans("play");
            plays.localPosition = new UnityEngine.Vector3(0, plays.localPosition.y, plays.localPosition.z);
        }
    }

    /// <summary>
    /// Picks one of nine consecutive text entries from the target ID plus a day counter. The clock
    /// value plus 21600, divided by 86400, changes once every 86400 units, so the name stays fixed
    /// for a target within each such period. Example: ID 10003 and counter 19000 give 29003 % 9 =
    /// 5, so text 69034 is used.
    /// </summary>
    private string GetBossName()
    {
        SCFishDataRsp scFishDataRsp = GameRoot.GetGameSystem<SceneManager>().GetFishData();
        long now = (TimerSys.Instance.GetCurrentDateTimeLong() + 6 * 60 * 60) / (24 * 60 * 60);
        long select = scFishDataRsp.target.ID + now;
        return TextData.GetText(69029 + (int)(select % 9));
    }

    /// <summary>
    /// Builds the tip data for rod 1, 2 or 3 from its title, a number and an icon name. Any other
    /// index passes null to InitFishRodsTipsItem.
    /// </summary>
    private void SetFishGrodIcoPressEvent(Transform trans, int index)
    {
        CFishItem fishItem = null;
        switch (index)
        {
            case 1:
                fishItem = new CFishItem(TextData.GetText(69022), 1, "ico_yugan_001", TextData.GetText(69024));
                break;
            case 2:
                fishItem = new CFishItem(TextData.GetText(69016), 3, "ico_yugan_002", TextData.GetText(69025));
                break;
            case 3:
                fishItem = new CFishItem(TextData.GetText(69017), 5, "ico_yugan_003", TextData.GetText(69026));
                break;
        }
        InitFishRodsTipsItem(trans, fishItem, false);
    }
    private void SetFishTargetProcessEvent(Transform trans, zenrelin.FishTask fishTask)
    {
        InitFishTaskTipsItem(trans, fishTask, false);
    }

    /// <summary>
    /// GetComponentsInChildren is called without includeInactive, so only particle systems on
    /// active objects are started or stopped.
    /// </summary>
    private void ParticleState(GameObject starObj, bool state)
    {
        ParticleSystem[] particleSystems = starObj.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < particleSystems.Length; i++)
        {
            if (state)
            {
                particleSystems[i].Play();
            }
            else
            {
                particleSystems[i].Stop();
            }
        }
    }

    /// <summary>
    /// Counts of perfect and good hits in the current round. InitPlayUI resets them, HandleResult
    /// sends them, and InitTips turns them into the reward bonus.
    /// </summary>
    private int perTime;
    private int beTime;

    /// <summary>
    /// Last rod index passed to UseGrod, recorded even when that rod is not owned.
    /// </summary>
    private int m_useGrodIndex = 1;
    /// <summary>
    /// Sets up one round. It randomizes icon arrival times, resets the row, clock and hit counters,
    /// and hides leftover effects. It then shows all five icons, places each so it reaches the
    /// marker at its time, and starts StartPlay.
    /// </summary>
    private void InitPlayUI()
    {
        // Each gap is the integer Random.Range(8, 15), which gives 8 to 14, divided by 10, so 0.8
        // to 1.4 seconds. Example: gaps 1.1, 0.9, 1.4 and 0.8 give times 3.0, 4.1, 5.0, 6.4 and
        // 7.2.
        for (int i = 1; i < TIME_LIST.Length; ++i)
        {
            TIME_LIST[i] = TIME_LIST[i - 1] + UnityEngine.Random.Range(8, 15) / 10f;
        }

        GetTrans("row").localPosition = m_orginalPosition;
        m_playTime = 0.0f;
        perTime = 0;
        beTime = 0;

        m_matchWidth = GetTrans("fishico_point").GetComponent<UISprite>().width;

        SetActive(GetTrans("fx_diaoyu_piaoliang_ui"), false);
        SetActive(GetTrans("fx_diaoyu_wanmei_ui"), false);
        for (int j = 0; j < 3; j++)
        {
            SetActive(GetTrans(effects[j]), false);
        }
        Transform rodCuttingBoard = GetTrans("btn_rod");

        Transform row = GetTrans(rodCuttingBoard, "row");
        UIButtonMessage rodUIButtM = GetTrans("btn_pointing").GetComponent<UIButtonMessage>();
        if (rodUIButtM != null)
        {
            // Makes btn_pointing report on press rather than on click, so the grade uses the
            // moment the button goes down.
            rodUIButtM.trigger = UIButtonMessage.Trigger.OnPress;
        }
        SetActive(GetTrans("float_label"), false);
        for (int i = 1; i <= 5; ++i)
        {
            SetActive(GetTrans(row, "ico" + i), true);
        }
        for (int i = 1; i <= TIME_LIST.Length; i++)
        {
            // Icon i starts TIME_LIST[i-1] * MOVE_SPEED left of the marker and covers that
            // distance in TIME_LIST[i-1] seconds. Example: speed 400 and time 4.1 put icon 2 1640
            // units left of the marker.
            GetTrans("ico" + i).localPosition = new Vector3(-(TIME_LIST[i - 1] * MOVE_SPEED) + GetTrans("fishico_point").localPosition.x, 0, 0);
        }
        // Movement and grading begin only when StartPlay sets m_curKey to 0.
        StartCoroutine(StartPlay());
    }

    /// <summary>
    /// Builds view 3 for a newly unlocked rod. It shows the rod's title and description, loads its
    /// model, and gives the model's tagged animators an override of the shared rod controller. The
    /// model is then drawn on the borrowed layer through fishCamera.
    /// </summary>
    private void InitNewGrod(int index)
    {
        m_IsGetGrod = true;
        SetActive(GetTrans("get_exp"), false);
        Transform rwanrd = GetTrans("fish");
        string str = TextData.GetText(69016);
        if (index == 3)
        {
            str = TextData.GetText(69017);
        }
        // The first eight characters of the rod title are dropped for this label, as InitTips also
        // does. The text must have at least eight characters or Substring throws.
        SetLabel(GetTrans(rwanrd, "label"), str.Substring(8));
        SetActive(GetTrans("get_diamond"), false);
        SetActive(GetTrans(rwanrd, "fishtask_label1"), false);
        Transform rodCuttingBoard = GetTrans("FishCard");
        for (int i = 0; i < rodCuttingBoard.childCount; i++)
        {
            SetActive(rodCuttingBoard.GetChild(i), false);
        }
        // Each unlock instantiates a new model under FishCard; the loop above only deactivates the
        // earlier children.
        GameObject rod = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Weanpon, "fish_grod0" + index, RessStorgeType.RST_Never, false, this);
        NGUITools.SetActive(rod, true);
        Animator rcBAnimator = rod.GetComponentInChildren<Animator>();
        GameObject rodAnimatorGd = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_WeaponAnimController, "fish_grod", RessStorgeType.RST_Never, false, this);
        if (null != rodAnimatorGd)
        {
            Animator rodAni = rodAnimatorGd.GetComponent<Animator>();
            // A fresh AnimatorOverrideController wrapping the template's controller is assigned
            // only to animators on objects tagged WeaponAnimNode. The template object is then
            // deactivated.
            AnimatorOverrideController rodAnimatorOverrideController = new AnimatorOverrideController();
            rodAnimatorOverrideController.runtimeAnimatorController = rodAni.runtimeAnimatorController;

            Animator[] rodAnimators = rod.GetComponentsInChildren<Animator>();
            for (int i = 0; i < rodAnimators.Length; ++i)
            {
                if (rodAnimators[i].gameObject.CompareTag("WeaponAnimNode"))
                {
                    rodAnimators[i].runtimeAnimatorController = rodAnimatorOverrideController;
                }
            }
            rodAnimatorGd.SetActive(false);
        }
        // The layer is borrowed only if none is held. The culling mask 1 << layer makes fishCamera
        // draw only objects on that layer; for example, layer 20 gives mask 1048576.
        if (m_fish_layer == -1) m_fish_layer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans, null);
        GetTrans("fishCamera").gameObject.layer = m_fish_layer;
        GetTrans("fishCamera").GetComponent<Camera>().cullingMask = 1 << m_fish_layer;
        rcBAnimator.Play("male_stopstand", 0, 0f);
        // The layer is set on the whole hierarchy, because camera culling uses each object's own
        // layer.
        SetChildLayer(rod.transform, m_fish_layer);
        Transform FishCard = GetTrans("FishCard");
        rod.transform.parent = FishCard;
        rod.transform.localPosition = new Vector3(-269, -174, 900);
        rod.transform.localRotation = Quaternion.Euler(new Vector3(0, -180, -50));
        rod.transform.localScale = new Vector3(400, 400, 400);
        GetTrans("text_sell").GetComponent<UILabel>().alignment = NGUIText.Alignment.Center;
        SetLabel(GetTrans("text_sell"), "");
        SetActive(GetTrans("text_sell"), true);
        Transform ga = GetTrans("fish_Grod_des_label");
        SetActive(ga, true);
        SetLabel(ga, TextData.GetText(69023 + index));
        ga.GetComponent<UILabel>().spacingY += 5;
        SetActive(GetTrans("reagain_btn"), false);
        SetActive(GetTrans("fishtask_label"), false);
        SetLabel(GetTrans("last_btn"), TextData.GetText(51));
        GetTrans("last_btn").localPosition = new Vector3((lPosX + rPosX) / 2, GetTrans("last_btn").localPosition.y, 0);
        SetActive(GetTrans("fx_diaoyu_huode_01"), false);
        SetActive(GetTrans("fx_diaoyu_huode_03"), false);
        SetActive(GetTrans("fx_diaoyu_huode_02"), false);

        bool hunshi = false;
        bool shuijing = false;
        // Rod 2 shows huode_04, and every other index shows huode_05.
        if (2 == index)
        {
            hunshi = true;
        }
        else
        {
            shuijing = true;
        }

        SetActive(GetTrans("fx_diaoyu_huode_04"), hunshi);
        SetActive(GetTrans("fx_diaoyu_huode_05"), shuijing);
        SetActive(GetTrans("Shengwang_label"), false);
    }
    /// <summary> 设置child层 </summary>
    /// <param name="trans"></param>
    /// <param name="layer"></param>
    private void SetChildLayer(Transform trans, int layer)
    {
        trans.gameObject.layer = layer;
        for (int i = 0; i < trans.childCount; i++)
        {
            SetChildLayer(trans.GetChild(i), layer);
        }
    }
    /// <summary>
    /// Builds view 2 after a catch. It shows the caught fish and its rewards, scaled by the
    /// activity multiplier, the hit bonus and the rod bonus. It adds a model chosen by fish ID on
    /// the borrowed layer, the task progress, and the last_btn and reagain_btn layout. It requires
    /// m_fishRsp from HandleResult.
    /// </summary>
    private void InitTips()
    {
        Transform fxTrans = GetTrans(GetTrans("fishing_tips_window"), "seal");
        SetActive(fxTrans, false);
        zenrelin.FishTask resFish = (zenrelin.FishTask)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResFishTaskList>(m_fishRsp.fishID);

        Transform fishtask = GetTrans("fish");
        SetLabel(GetTrans(fishtask, "label"), TextData.GetText(69013));
        Transform lab = GetTrans(fishtask, "fish_Grod_des_label");
        SetActive(lab, true);
        SetLabel(lab, resFish.name);
        SetActive(GetTrans(fishtask, "fishtask_label1"), true);
        ResItem item = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(resFish.item[0].id);
        Transform moneyRt = GetTrans("get_diamond");
        // The multiplier comes from a Lua call with type 8. The seal object appears only when its
        // integer part exceeds 1, but the full value is used in the reward math.
        double multiple = GameRoot.Instance.GetLuaSystem("ActivityData").GetLuaDoubleData("GetMultipleByType", new object[] { 8 });
        int multipleValue = (int)multiple;
        if (multipleValue > 1)
        {
            SetActive(fxTrans, true);
            PlayTweensInChildren(fxTrans, true);
            SetLabel(GetTrans(fxTrans, "label"), "x" + multipleValue);
        }
        SetActive(moneyRt, true);

        //grod
        float grod_base = (SceneManager.Instance.SelectRod - 1) * 0.05f;
        // First reward amount = num * (expBase + grod_base + 1) * multiple, truncated, where
        // grod_base = (rod - 1) * 0.05. Example: num 200, rod 3 (0.1), expBase 0.15 and multiple 1
        // give 200 * 1.25, about 250 before truncation.
        float expBase = (ConstantsData.GetValue(240014) * perTime) + (ConstantsData.GetValue(240015) * beTime);

        SetLabel(moneyRt, "x" + (int)(resFish.item[0].num * ((expBase + grod_base + 1) * (float)multiple)));

        // The rod part of the bonus text is added only for rods 2 and 3. It uses the rod's title
        // minus its first eight characters and its 5 or 10 value; rod 1 leaves it empty.
        string bufferStr = ", ";
        if (1 < SceneManager.Instance.SelectRod)
        {
            bufferStr += TextData.GetText(69016 + SceneManager.Instance.SelectRod - 2).Substring(8)
               + TextData.GetText(69061, new string[] { (5 * (SceneManager.Instance.SelectRod - 1)).ToString() });
        }
        else
        {
            bufferStr = "";
        }
        SetActive(GetTrans("Shengwang_label"), true);
        // expBase is shown as a whole percent, so 0.15 becomes 15.
        SetLabel(GetTrans("Shengwang_label"), "[14ef72]" + TextData.GetText(69046, new string[] { ((int)(expBase * 100)).ToString(), bufferStr }));

        SetActive(GetTrans(moneyRt, "ico"), true);
        SetSprite(GetTrans(moneyRt, "ico"), item.icon1);
        // The second item, when present, is scaled only by the multiplier, not by the hit and rod
        // bonuses.
        if (resFish.item.Count >= 2)
        {
            SetActive(GetTrans("get_exp"), true);
            item = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(resFish.item[1].id);
            moneyRt = GetTrans("get_exp");
            SetLabel(moneyRt, "x" + (int)(resFish.item[1].num * multiple));
            SetSprite(GetTrans(moneyRt, "ico"), item.icon1);
        }
        else
        {
            SetActive(GetTrans("get_exp"), false);
        }

        SetActive(GetTrans("fx_diaoyu_huode_01"), false);
        SetActive(GetTrans("fx_diaoyu_huode_02"), false);
        SetActive(GetTrans("fx_diaoyu_huode_03"), false);
        SetActive(GetTrans("fx_diaoyu_huode_04"), false);
        SetActive(GetTrans("fx_diaoyu_huode_05"), false);
        string preFabStr = "";
        // Fish ID ranges choose the model and highlight effect. IDs up to 10004, 10006, 10009 and
        // 10012 each get their own prefab, and anything higher, including the 10013 that
        // HandleResult substitutes for ID 0, gets shuicao_prefab.
        if (resFish.ID <= 10004)
        {
            preFabStr = "caoyu_prefab";
            Transform caoyu = GetTrans("fx_diaoyu_huode_01");
            SetActive(caoyu, true);
        }
        else if (resFish.ID <= 10006)
        {
            SetActive(GetTrans("fx_diaoyu_huode_02"), true);
            preFabStr = "jinli_prefab";
        }
        else if (resFish.ID <= 10009)
        {
            SetActive(GetTrans("fx_diaoyu_huode_03"), true);
            preFabStr = "jinglongyu_prefab";
        }
        else if (resFish.ID <= 10012)
        {
            Transform caoyu = GetTrans("fx_diaoyu_huode_01");
            SetActive(caoyu, true);
            preFabStr = "baoxiang_prefab";
        }
        else
        {
            Transform caoyu = GetTrans("fx_diaoyu_huode_01");
            SetActive(caoyu, true);
            preFabStr = "shuicao_prefab";
        }



        Transform rodCuttingBoard = GetTrans("FishCard");
        for (int i = 0; i < rodCuttingBoard.childCount; i++)
        {
            SetActive(rodCuttingBoard.GetChild(i), false);
        }
        // Uses the same borrow-if-not-held rule as InitNewGrod, so both model views share one
        // layer until the window closes.
        if (m_fish_layer == -1) m_fish_layer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans);
        GetTrans("text_sell").GetComponent<UILabel>().alignment = NGUIText.Alignment.Left;
        SetActive(GetTrans("text_sell"), true);
        SetActive(GetTrans("fishtask_label"), true);
        SetLabel(GetTrans("text_sell"), TextData.GetText(69027));

        GameObject pglGB = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, preFabStr, RessStorgeType.RST_Never, false, this);
        pglGB.SetActive(true);

        Camera camera = GetTrans("fishCamera").GetComponent<Camera>();
        // fishCamera is set one depth step above this window's camera so the model draws over the
        // UI.
        TortaDorTools.SetCameraDepth(camera, this.GetCameraStruct().m_depth + 1);
        GetTrans("fishCamera").gameObject.layer = m_fish_layer;
        camera.cullingMask = 1 << m_fish_layer;
        SetChildLayer(pglGB.transform, m_fish_layer);
        pglGB.transform.parent = rodCuttingBoard;
        Transform pglTransform = pglGB.transform;

        // Placement is set per prefab. baoxiang_prefab also loses its DissolveController and plays
        // die for one second before StopAnimation disables its Animator.
        switch (preFabStr)
        {
            case "caoyu_prefab":
                pglTransform.localPosition = new Vector3(-187, 276, 1000);
                pglTransform.localScale = new Vector3(804, 804, 804);
                pglTransform.localRotation = Quaternion.Euler(11.5f, -103.7f, -113.8f);
                break;
            case "jinli_prefab":
                pglTransform.localPosition = new Vector3(-187, 276, 1000);
                pglTransform.localScale = new Vector3(804, 804, 804);
                pglTransform.localRotation = Quaternion.Euler(11.5f, -103.7f, -113.8f);
                break;
            case "jinglongyu_prefab":
                pglTransform.localPosition = new Vector3(-187, 276, 1000);
                pglTransform.localScale = new Vector3(804, 804, 804);
                pglTransform.localRotation = Quaternion.Euler(11.5f, -103.7f, -113.8f);
                break;
            case "baoxiang_prefab":
                pglTransform.localPosition = new Vector3(0, -497, 1000);
                pglTransform.localScale = new Vector3(800, 800, 800);
                pglTransform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
                Destroy(pglTransform.GetComponentInChildren<DissolveController>());
                Animator animunit = pglTransform.GetComponentInChildren<Animator>();
                animunit.enabled = true;
                animunit.Play("die");
                StartCoroutine(StopAnimation(animunit));
                break;
            case "shuicao_prefab":
                pglTransform.localPosition = new Vector3(0, -300, 500);
                pglTransform.localScale = new Vector3(350, 260, 350);
                pglTransform.localRotation = Quaternion.Euler(new Vector3(-90, 0, 0));
                break;
        }

        // Task progress re-reads the shared fish data, which HandleResult reloaded with FISH_DATA
        // before this view opened.
        SCFishDataRsp scFishDataRsp = GameRoot.GetGameSystem<SceneManager>().GetFishData();
        FishTarget target = scFishDataRsp.target;
        zenrelin.FishTask reFish = (zenrelin.FishTask)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResFishTaskList>(target.ID);
        int haveNum = reFish.num;
        SetLabel(GetTrans(GetTrans("reagain_btn"), "label"), TextData.GetText(400087));
        // reagain_btn is offered while attempts remain; otherwise last_btn moves to the center
        // alone.
        if (GameRoot.GetGameSystem<SceneManager>().GetFishData().surplus_times > 0)
        {
            SetActive(GetTrans("reagain_btn"), true);
            GetTrans("reagain_btn").localPosition = new Vector3(rPosX, GetTrans("reagain_btn").localPosition.y, 0);
            GetTrans("last_btn").localPosition = new Vector3(lPosX, GetTrans("last_btn").localPosition.y, 0);
        }
        else
        {
            GetTrans("last_btn").localPosition = new Vector3((lPosX + rPosX) / 2, GetTrans("last_btn").localPosition.y, 0);
            SetActive(GetTrans("reagain_btn"), false);
        }
        SetLabel(GetTrans("last_btn"), TextData.GetText(1202));
        // With no pending reward, an open task shows progress with colored count text and a
        // finished task shows a fixed text. With a pending reward, reagain_btn is forced visible,
        // last_btn gets different text, and m_isComplete is set.
        if (scFishDataRsp.rewardItems.Count == 0)
        {
            if (target.status == 0)
            {
                haveNum = 0;
                for (int i = 0; i < scFishDataRsp.items.Count; i++)
                {
                    if (scFishDataRsp.items[i].id == reFish.ID)
                    {
                        haveNum = scFishDataRsp.items[i].num;
                    }
                }
                SetLabel(GetTrans("fishtask_label"), TextData.GetText(69023, new string[] { reFish.name, "[f51414]" + haveNum + "[19d42b]/" + target.num }));
            }
            else
            {
                SetLabel(GetTrans("fishtask_label"), TextData.GetText(69028));
            }
        }
        else
        {
            SetLabel(GetTrans("fishtask_label"), TextData.GetText(69028));
            if (scFishDataRsp.rewardItems.Count > 0)
            {
                SetActive(GetTrans("reagain_btn"), true);
                SetLabel(GetTrans("last_btn"), TextData.GetText(400088));
                m_isComplete = true;
                GetTrans("reagain_btn").localPosition = new Vector3(rPosX, GetTrans("reagain_btn").localPosition.y, 0);
                GetTrans("last_btn").localPosition = new Vector3(lPosX, GetTrans("last_btn").localPosition.y, 0);
            }
        }
        SetActive(GetTrans(fishtask, "fish_Grod_des_label"), true);
        // The main window's task display is told to update after every catch view.
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdateMainWinTask);
    }


    /// <summary>
    /// Lets the animation run for one second, then disables the Animator so the pose stays where it
    /// was.
    /// </summary>
    IEnumerator StopAnimation(Animator animator)
    {
        yield return new WaitForSeconds(1f);
        animator.enabled = false;
    }

    /// <summary>
    /// Claims the task reward. Its success handler closes wancheng_ui_window, plays a sound and
    /// re-requests FISH_DATA with an empty handler.
    /// </summary>
    private void LastGetReward(int id)
    {
        tortador.CSPackageBody cSPackageBody = new tortador.CSPackageBody();

        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_FISH_GET_REWARD, cSPackageBody, (pack1) =>
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, false, -1, "");
            PlayUISound(EnumCommonSounds.ES_StarFall);
            CSPackageBody cs = new CSPackageBody();
            WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FISH_DATA, cs, (msg) =>
            {
            }, null, true, false, true);
        }, null, true, false, true);

    }

    /// <summary>
    /// Routes clicks by object name. Clicks blocked by CheckBtnCanClick never reach the base
    /// handler, and a null object is dropped after the base call.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb, false)) { return; }//屏蔽点击
        base.HandleWidgetClick(gb);
        if (null == gb) { return; }
        string gname = gb.name;
        switch (gname)
        {
            case "play":
                BeginPlay();
                break;
            case "btn_pointing":
                EndPlay();
                break;
            case "last_btn":
                InitWindwoByState(0);
                break;
            case "refresh":
                RefreshTask();
                break;
            case "buybait":
                BuyBait();
                break;
            case "frame1":
                UseGrod(1);
                break;
            case "frame2":
                UseGrod(2);
                break;
            case "frame3":
                UseGrod(3);
                break;
            // btn_rod only fires event 2 and does not grade anything.
            case "btn_rod":
                PlayFishRisetothebait();
                break;
            // This is a rod frame's button. The first digit from 1 to 3 found in the parent's name
            // picks the rod; if none is found the index stays 0 and goes to UnLock. Owned rods are
            // selected, and others go to the unlock prompt.
            case "btn":
                string parentName = gb.transform.parent.name;
                int index = 0;
                for (int i = 1; i < 4; i++)
                {
                    if (parentName.Contains("" + i))
                    {
                        index = i;
                        break;
                    }
                }
                if (GameRoot.GetGameSystem<SceneManager>().GetFishData().rodIDs.Contains(index))
                {
                    UseGrod(index);
                }
                else
                {
                    UnLock(index);
                }
                break;
            case "TipsBG":
                break;
            // Both close paths reset the round state, fire scene event 4 with the selected rod,
            // and hide the window through the window manager.
            case "bg_blk":
            case "closebtn":
                EventSys.Instance.AddEvent(EEventType.Dradera_Msg_RefreshRedPoint);
                m_CurFishState = 0;
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.DradeRa_Msg_FishSceneEnable, 4, SceneManager.Instance.SelectRod);
                EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_ShowFishHidenDradera, false, null);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fishing_ui_window, false, 0, "");
                break;
            case "get_btn":
                GetReward();
                break;
            case "reagain_btn":
                BeginPlay();
                break;
            case "fish_saodang":
                ClickFishSaoDang();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Returns to the menu first, then claims the pending reward if there is one. On success the
    /// items of the server's rewardID go to wancheng_ui_window, with RewardCallBack registered as
    /// its callback. On failure, FISH_DATA is requested with an empty handler.
    /// </summary>
    private void GetReward()
    {
        tortador.SCFishDataRsp scFishDataRsp = GameRoot.GetGameSystem<SceneManager>().GetFishData();
        InitWindwoByState(0);

        if (scFishDataRsp.rewardItems.Count == 0)
        {
            WindowRoot.ShowTips(TextData.GetText(69050));
            return;
        }

        CSPackageBody cs = new CSPackageBody();
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FISH_GET_REWARD, cs, (pack1) =>
        {
            Fishbonus fishbonus = (Fishbonus)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResFishbonusList>(pack1.body.fishGetrewardRsp.rewardID);
            List<RewardItem> rewardItems = new List<RewardItem>();
            for (int i = 0; i < fishbonus.item.Count; i++)
            {
                rewardItems.Add(new RewardItem(fishbonus.item[i].id, fishbonus.item[i].num, 0));
            }
            // This is a static callback slot. It must be set before wancheng_ui_window opens, and
            // it points at this instance.
            HandleTaskResultWindow.m_cbk = RewardCallBack;

            UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData(TextData.GetText(69020), rewardItems));
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, -1000000000, "");
        }, () =>
        {
            CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_FISH_DATA, null, (msg) =>
            {
            }, null, false, false, null, false, false, null);
        }, true, false, false);
    }

    /// <summary>
    /// Runs when wancheng_ui_window calls back. It shows the getwindow title and hides get_btn, and
    /// after DelayInit's two seconds it reloads FISH_DATA and rebuilds the menu.
    /// </summary>
    private void RewardCallBack(int id)
    {
        SetActive(GetTrans("getwindow"), true);
        SetActive(GetTrans(GetTrans("getwindow"), "title"), true);
        SetActive(GetTrans(GetTrans("getwindow"), "get_btn"), false);
        PlayUISound(EnumCommonSounds.ES_StarFall);
        StartCoroutine(DelayInit());
    }
    IEnumerator<WaitForSeconds> DelayInit()
    {
        yield return new WaitForSeconds(2);
        CSPackageBody cs = new CSPackageBody();
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FISH_DATA, cs, (msg) =>
        {
            InitWindwoByState(0);
        }, null, true, false, true);
    }

    //end
    private void EndPlay()
    {
        // Grades a press on btn_pointing against the current icon, using the btn_rod row that
        // Update also uses for misses. The distance as a fraction of m_matchWidth picks the grade:
        // below 0.15 is perfect, below 0.8 is good, and anything else is defeat. Example: width
        // 100 and distance 50 give 0.5, which is good.
        if (m_curKey == -1)
        {
            return;
        }
        Transform rodCuttingBoard = GetTrans("btn_rod");
        Transform row = GetTrans(rodCuttingBoard, "row");
        Transform icon = GetTrans(row, "ico" + (m_curKey + 1));
        Transform baiIcon = GetTrans("fishico_point");
        float matchPoint = icon.localPosition.x + row.localPosition.x;
        // A press while the icon is still more than one marker width short of the marker counts
        // for nothing, and the player can press again.
        if ((matchPoint + m_matchWidth) < baiIcon.localPosition.x)
        {
            return;
        }
        // Example: width 100 and the icon 10 units from the marker give 0.1, perfect; 90 units
        // gives 0.9, defeat.
        float per = Mathf.Abs((baiIcon.localPosition.x - matchPoint) / m_matchWidth);
        if (per < 0.15)
        {
            HandleFish(2);
        }
        else if (per < 0.8)
        {
            HandleFish(1);
        }
        else
        {
            HandleFish(0);
        }
    }


    /// <summary>
    /// Hides the effect named in fxStr 0.8 seconds later. It is started by name so HandleFish can
    /// stop a pending one by name and restart the timer.
    /// </summary>
    IEnumerator<WaitForSeconds> DelayStopFx()
    {
        yield return new WaitForSeconds(0.8f);
        Transform fx = GetTrans(fxStr);
        SetActive(fx, false);
    }

    /// <summary>
    /// Fires scene event 2 with the selected rod. Update calls it 0.3 seconds before each icon
    /// arrives, and btn_rod calls it directly.
    /// </summary>
    private void PlayFishRisetothebait()
    {
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.DradeRa_Msg_FishSceneEnable, 2, SceneManager.Instance.SelectRod);
    }

    //start
    private void BeginPlay()
    {
        // Starts a round only if at least one attempt remains. It puts the player back at
        // fishStartPos, fires ToFishPlace at once, and sends FISH_START with the selected rod.
        // Only the success response sets m_CurFishState to 2 and opens view 1, so a failed request
        // leaves the menu as it is.
        if (GameRoot.GetGameSystem<SceneManager>().GetFishData().surplus_times >= 1)
        {
            if (fishStartPos != UnityEngine.Vector3.zero)
            {
                GameObject self = SceneManager.Instance.GetSelfGB();
                if (null != self)
                {
                    self.transform.position = fishStartPos;
                }
            }
            tortador.CSPackageBody cs = new CSPackageBody();
            cs.fishStartReq = new CSFishStartReq();

            cs.fishStartReq.rodID = SceneManager.Instance.SelectRod;
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.DradeRa_Msg_ToFishPlace);
            WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FISH_START, cs, (pack1) =>
            {
                m_CurFishState = 2;
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.DradeRa_Msg_FishSceneEnable, 1, SceneManager.Instance.SelectRod);
                InitWindwoByState(1);
                NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module61);
            }, null, true, false, true);
        }
        else
        {
            WindowRoot.ShowTips(TextData.GetText(69001));
        }
    }

    /// <summary>
    /// These are cached lookups of the moving row, the row under btn_rod and the marker. Unity's
    /// overloaded == treats a destroyed transform as null, so a destroyed cache entry is looked up
    /// again.
    /// </summary>
    private Transform m_row
    {
        get
        {
            if (null == _m_row)
            {
                _m_row = GetTrans("row");
            }
            return _m_row;
        }
    }
    private Transform _m_row;
    private Transform m_row1
    {
        get
        {
            if (null == _m_row1)
            {
                _m_row1 = GetTrans(GetTrans("btn_rod"), "row");
            }
            return _m_row1;
        }
    }
    private Transform _m_row1;

    private Transform m_icon
    {
        get
        {
            if (null == _m_icon)
            {
                _m_icon = GetTrans("fishico_point");
            }
            return _m_icon;
        }
    }
    private Transform _m_icon;

    /// <summary>
    /// The integer Random.Range(0, 1) always returns 0, so the wait is zero seconds. Setting
    /// m_curKey to 0 is what starts Update's movement and miss checks.
    /// </summary>
    IEnumerator<WaitForSeconds> StartPlay()
    {
        yield return new WaitForSeconds(UnityEngine.Random.Range(0, 1));
        m_curKey = 0;
        m_moveIndex = 0;
    }

    /// <summary>
    /// While a round runs, advances the clock and the row and fires event 2 0.3 seconds before each
    /// arrival time, so at 3.8 for an icon due at 4.1. The current icon is counted as a defeat once
    /// it is more than half a marker width past the marker.
    /// </summary>
    void Update()
    {
        if (m_curKey != -1)
        {
            m_playTime += Time.deltaTime;
            m_row.localPosition += new UnityEngine.Vector3(Time.deltaTime * MOVE_SPEED, 0, 0);

            if (m_moveIndex < TIME_LIST.Length)
            {
                if (m_playTime > TIME_LIST[m_moveIndex] - 0.3f)
                {
                    m_moveIndex++;
                    PlayFishRisetothebait();
                }
            }
            Transform tea = GetTrans(m_row1, "ico" + (m_curKey + 1));
            float position = tea.localPosition.x + m_row1.localPosition.x;
            // (marker - icon) / width below -0.5 means the icon is right of the marker by over
            // half a width. Example: width 100 and the icon at marker + 60 give -0.6. At most one
            // miss is handled per frame, since HandleFish moves m_curKey on.
            if (((m_icon.localPosition.x - position * 1.0f) / m_matchWidth) < -0.5f)
            {
                HandleFish(0);
            }
        }
    }

    /// <summary>
    /// Applies a grade: 0 defeat, 1 good or 2 perfect. It shows that effect with a one-second fade
    /// and hides the others, counts good and perfect hits with a float label, and plays the sound.
    /// It then hides the icon and moves to the next. After the fifth icon, m_curKey becomes -1 and
    /// HandleResult sends the round.
    /// </summary>
    private void HandleFish(int index)
    {
        for (int i = 0; i < 3; i++)
        {
            if (index == i)
            {
                SetActive(GetTrans(effects[i]), true);
                TweenAlpha ta = TortaDorTools.GetOrAddComponent<TweenAlpha>(GetTrans(effects[i]).gameObject);
                UISprite uisprite = GetTrans(effects[i]).GetComponent<UISprite>();
                if (null != uisprite)
                {
                    uisprite.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                }
                ta.enabled = true;
                ta.from = 1;
                ta.to = 0.0f;
                ta.duration = 1.0f;

                // A copy of i is taken for the closure, because a C# for-loop variable is shared
                // across iterations; the finish callback must hide the effect that started it.
                int curIndex = i;
                // Resetting first restarts the fade even when the same grade repeats before the
                // last fade ended.
                ta.ResetToBeginning();
                GetTrans(effects[curIndex]).localScale = new Vector3(effectscale[curIndex], effectscale[curIndex], effectscale[curIndex]);
                ta.SetOnFinished(() =>
                {
                    SetActive(GetTrans(effects[curIndex]), false);
                });
                ta.PlayForward();
            }
            else
            {
                SetActive(GetTrans(effects[i]), false);
            }
        }

        EnumUISounds fishResultSoundType = EnumUISounds.General_Fish_Failure_1;
        SetActive(GetTrans("fx_diaoyu_piaoliang_ui"), false);
        SetActive(GetTrans("fx_diaoyu_wanmei_ui"), false);

        // Only a DelayStopFx started by name can be stopped by name. This cancels the pending hide
        // so the new effect gets a full 0.8 seconds.
        StopCoroutine("DelayStopFx");
        Transform floatLabel = GetTrans("float_label");
        if (1 == index)
        {
            fxStr = "fx_diaoyu_piaoliang_ui";
            StartCoroutine(DealyActiveParticleSystem(fxStr));
            StartCoroutine("DelayStopFx");
            fishResultSoundType = EnumUISounds.General_Fish_Great_1;
            // Each good hit adds constant 240015 to expBase in InitTips, and the label shows that
            // constant as a whole percent.
            beTime++;
            SetActive(floatLabel, true);
            float percent = ConstantsData.GetValue(240015) * 100;
            SetLabel(floatLabel, TextData.GetText(69047, new string[] { ((int)percent).ToString() }));
            TweenAlpha tp = TortaDorTools.GetOrAddComponent<TweenAlpha>(floatLabel.gameObject);
            tp.ResetToBeginning();
            tp.enabled = true;
            tp.duration = 1f;
            tp.to = 0f;
            tp.from = 1f;
            tp.SetOnFinished(()=>{
                tp.enabled = false;
                floatLabel.gameObject.SetActive(false);
                tp.onFinished.Clear();
            });
            tp.PlayForward();
        }
        else if (2 == index)
        {
            fxStr = "fx_diaoyu_wanmei_ui";
            StartCoroutine(DealyActiveParticleSystem(fxStr));
            StartCoroutine("DelayStopFx");
            fishResultSoundType = EnumUISounds.General_Fish_Perfect_1;
            // Each perfect hit adds constant 240014 to expBase in InitTips.
            perTime++;
            SetActive(floatLabel, true);
            SetLabel(floatLabel, TextData.GetText(69047, new string[] { ((int)(ConstantsData.GetValue(240014) * 100)).ToString() }));
            TweenAlpha tp = TortaDorTools.GetOrAddComponent<TweenAlpha>(floatLabel.gameObject);
            tp.enabled = true;
            tp.ResetToBeginning();
            tp.duration = 1f;
            tp.to = 0f;
            tp.from = 1f;
            tp.SetOnFinished(()=>{
                tp.enabled = false;
                floatLabel.gameObject.SetActive(false);
                tp.onFinished.Clear();
            });
            tp.PlayForward();
        }
        PlayerDelayUISound(fishResultSoundType);
        Transform rodCuttingBoard1 = GetTrans("btn_rod");
        Transform rodTrans1 = GetTrans(rodCuttingBoard1, "row");
        SetActive(GetTrans(rodTrans1, "ico" + (m_curKey + 1)), false);

        m_curKey++;
        // There are five icons, keys 0 to 4, so key 5 ends the round.
        if (m_curKey > 4)
        {
            m_curKey = -1;
            HandleResult();
        }
    }

    /// <summary>
    /// Waits one frame before activating the effect and playing its particles. By then HandleFish
    /// has already deactivated both effect objects in the frame it ran.
    /// </summary>
    IEnumerator DealyActiveParticleSystem(string fxName)
    {
        yield return null;
        SetActive(GetTrans(fxName), true);
        ParticleSystem[] particleSystems = GetTrans(fxName).GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem particleSystem in particleSystems)
        {
            particleSystem.Play();
        }
    }

    /// <summary>
    /// Sends the round's good and perfect counts with FISH_FINISH, but only when FISH_START
    /// succeeded for this round. On success it keeps the response, sets state 1 and reloads
    /// FISH_DATA. Unless IsCovening or the window is inactive, view 2 then opens two seconds later.
    /// A failure of either request returns to the menu.
    /// </summary>
    private void HandleResult()
    {
        if (m_CurFishState != 2)
        {
            WindowRoot.ShowTips(TextData.GetText(69049));
            return;
        }
        tortador.CSPackageBody cs = new CSPackageBody();
        cs.fishFinishReq = new CSFishFinishReq();

        cs.fishFinishReq.pretty = beTime;
        cs.fishFinishReq.perfect = perTime;
        // When disconnected, the menu is shown at once, and the request is still sent afterwards.
        if (!CNetSys.Instance.CheckConnected())
        {
            InitWindwoByState(0);
        }
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FISH_FINISH, cs, (pack1) =>
        {
            CSPackageBody cs1 = new CSPackageBody();
            m_fishRsp = pack1.body.fishFinishRsp;
            // A fish ID of 0 is replaced with 10013, which InitTips places in its last model
            // range.
            if (pack1.body.fishFinishRsp.fishID == 0)
            {
                m_fishRsp.fishID = 10013;
            }
            m_CurFishState = 1;
            WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FISH_DATA, cs1, (msg) =>
            {
                // IsCovening is checked before the scene event and sound, while the active check
                // comes after them.
                if (CoveneSys.Instance.IsCovening()) return;
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.DradeRa_Msg_FishSceneEnable, 3, SceneManager.Instance.SelectRod);
                PlayerDelayUISound(EnumUISounds.General_Fish_Catch_1, 0);
                if (!gameObject.activeSelf)
                {
                    return;
                }
                StartCoroutine(DelayShowBox());
            }, () =>
            {
                InitWindwoByState(0);
            }, false, false, true);

        }, () =>
        {
            InitWindwoByState(0);
        }, false, false, true);
    }


    /// <summary>
    /// Waits two seconds, plays the success sound and opens view 2.
    /// </summary>
    IEnumerator<WaitForSeconds> DelayShowBox()
    {
        yield return new WaitForSeconds(2);
        PlayerDelayUISound(EnumUISounds.General_Fish_Success_1, 0);
        InitWindwoByState(2, -1);
    }

    /// <summary>
    /// Rerolls the task target for diamonds. The request is sent only with at least 10 diamonds and
    /// fewer than 30 used attempts. A response with target ID 0 or status 0 counts as failure. On
    /// success the new target replaces the shared one, and the menu is rebuilt with the new level
    /// as star index so the lit stars play particles.
    /// </summary>
    private void RefreshTask()
    {
        int cost = PackSys.CreateInstance().GetDiamond(false);
        if (cost < 10)
        {
            WindowRoot.HandleDiamondNotEngough();
            return;
        }

        if (GameRoot.GetGameSystem<SceneManager>().GetFishData().used_times >= 30)
        {
            WindowRoot.ShowTips(TextData.GetText(69005));
            return;
        }
        CSPackageBody cs = new CSPackageBody();
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FISH_REFRESH_TARGET, cs, (pack1) =>
        {
            if (pack1.body.fishRefreshtargetRsp.target.ID == 0 || pack1.body.fishRefreshtargetRsp.status == 0)
            {
                WindowRoot.ShowTips(TextData.GetText(69019));
            }
            else
            {
                GameRoot.GetGameSystem<SceneManager>().GetFishData().target = pack1.body.fishRefreshtargetRsp.target;
                PlayerDelayUISound(EnumUISounds.UI_Refresh_Addition_1);
                Fishbonus bouns = (Fishbonus)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResFishbonusList>(GameRoot.GetGameSystem<SceneManager>().GetFishData().target.rewardID);
                WindowRoot.ShowTips(TextData.GetText(69018, new string[] { bouns.itemlevel.ToString() }));
                InitWindwoByState(0, bouns.itemlevel);
            }
        }, () =>
        {
            WindowRoot.ShowTips(TextData.GetText(69019));
        }, true, false, true);
    }

    private void BuyBait()
    {
        // Opens the bait purchase popup, blocked once used plus remaining attempts reach 30. Under
        // 20 price tier 1 is used, otherwise tier 2, and last_num is the VIP allowance minus the
        // tier. Example: fishtimes 2 gives vipTimes 3; at 15 the tier is 1 and last_num is 2, at
        // 25 the tier is 2 and last_num is 1.
        if (GameRoot.GetGameSystem<SceneManager>().GetFishData().used_times + GameRoot.GetGameSystem<SceneManager>().GetFishData().surplus_times >= 30)
        {
            WindowRoot.ShowTips(TextData.GetText(69005));
            return;
        }

        int vipTimes = 1 + VipSys.Instance.GetCurrentVip().fishtimes;

        zenrelin.BuytimesID bug_fish_bait = new BuytimesID();
        bug_fish_bait.sys = 9;

        if (GameRoot.GetGameSystem<SceneManager>().GetFishData().used_times + GameRoot.GetGameSystem<SceneManager>().GetFishData().surplus_times < 20)
        {
            BuyDiamondWindow.num = 0;
            BuyDiamondWindow.last_num = vipTimes - 1;
            bug_fish_bait.num = 1;
        }
        else
        {
            BuyDiamondWindow.num = 1;
            BuyDiamondWindow.last_num = vipTimes - 2;
            bug_fish_bait.num = 2;
        }

        // A last_num of 0 or less shows the limit message in the error window instead of the
        // popup.
        if (BuyDiamondWindow.last_num <= 0)
        {
            HandleErrorWindow.m_contentStr = TextData.GetText(400089) + "\n[00ff00]" + TextData.GetText(1110);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
            return;
        }

        // The price comes from the Buytimes entry keyed by system 9 and the tier, and the popup
        // calls SendBuy on confirm.
        zenrelin.Buytimes resItemsList = (zenrelin.Buytimes)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResBuytimesList>(bug_fish_bait);
        BuyDiamondWindow.cost_name = ((ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(resItemsList.coinid)).name;
        BuyDiamondWindow.fish_cost_money = resItemsList.coinnum;
        BuyDiamondWindow.callback = SendBuy;
        BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_BuyYuer, 0, null, EnumUISounds.UI_Physical_Buy_1);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true);
    }

    /// <summary>
    /// Checks diamonds against the popup price, closes the popup and requests 10 baits. On success
    /// the shared remaining count is raised by 10 locally and the menu is rebuilt, without a
    /// FISH_DATA reload.
    /// </summary>
    private void SendBuy()
    {
        int cost = PackSys.CreateInstance().GetDiamond(false);
        if (cost < BuyDiamondWindow.fish_cost_money)
        {
            WindowRoot.HandleDiamondNotEngough();
            return;
        }
        CSPackageBody cs = new CSPackageBody();
        cs.fishBuybaitReq = new CSFishBuybaitReq();
        cs.fishBuybaitReq.num = 10;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, false, 0);
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FISH_BUY_BAIT, cs, (pack1) =>
        {
            GameRoot.GetGameSystem<SceneManager>().GetFishData().surplus_times += 10;
            InitWindwoByState(0);
        }, null, true, false, true);
    }
    /// <summary>
    /// Rod chosen in UnLock, waiting for the confirm dialog to call SendUnlock.
    /// </summary>
    int m_tempUnlockGod = 0;
    /// <summary>
    /// Asks the player to confirm buying a rod at its bugGrodCost price, only when it is not owned
    /// and the diamonds suffice. The dialog's OK calls SendUnlock.
    /// </summary>
    private void UnLock(int index)
    {
        if (!GameRoot.GetGameSystem<SceneManager>().GetFishData().rodIDs.Contains(index))
        {
            int cost = PackSys.CreateInstance().GetDiamond(false);
            if (cost < bugGrodCost[index])
            {
                WindowRoot.HandleDiamondNotEngough();
                return;
            }
            int costNum = bugGrodCost[index];
            m_tempUnlockGod = index;
            string rod = TextData.GetText(69016);
            if (m_tempUnlockGod == 3)
            {
                rod = TextData.GetText(69017);
            }
            HandleErrorWindow.m_contentStr = TextData.GetText(69021, new string[] { costNum.ToString(), rod });
            HandleErrorWindow.m_okCallBack = SendUnlock;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1, "", null);
        }
        else
        {
            WindowRoot.ShowTips(TextData.GetText(69007));
        }
    }

    /// <summary>
    /// Blocks a second BUY_FISH_ROD request until the first one succeeds or fails.
    /// </summary>
    private bool sendUnlocked = false;
    private void SendUnlock(System.Object param1 = null, System.Object param2 = null)
    {
        if (sendUnlocked) return;
        sendUnlocked = true;
        // Copied so the response uses the rod that was requested even if UnLock changes
        // m_tempUnlockGod meanwhile.
        int saveUnlockGod = m_tempUnlockGod;

        tortador.CSPackageBody cs = new CSPackageBody();
        cs.fishBuyfishrodReq = new CSFishBuyfishrodReq();
        cs.fishBuyfishrodReq.rodID = saveUnlockGod;
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FISH_BUY_FISH_ROD, cs, (pack1) =>
        {
            // The rod is added to the shared list at most once, and then view 3 shows it.
            if (!GameRoot.GetGameSystem<SceneManager>().GetFishData().rodIDs.Contains(saveUnlockGod))
            {
                GameRoot.GetGameSystem<SceneManager>().GetFishData().rodIDs.Add(saveUnlockGod);
            }
            InitWindwoByState(3, saveUnlockGod);
            PlayUISound(EnumUISounds.UI_Lieutenant_Rising_Star_1);

            sendUnlocked = false;
        }, () =>
        {
            sendUnlocked = false;
        }, true, false, true);        
    }

    /// <summary>
    /// Only a change to an owned rod updates SelectRod and redraws the current view. It also fires
    /// event 5 when a catch result is current (state 1). Reselecting the same rod does nothing.
    /// </summary>
    private void UseGrod(int index)
    {
        m_useGrodIndex = index;
        if (!GameRoot.GetGameSystem<SceneManager>().GetFishData().rodIDs.Contains(index))
        {
            WindowRoot.ShowTips(TextData.GetText(69006));
            return;
        }
        if (SceneManager.Instance.SelectRod != index)
        {
            SceneManager.Instance.SelectRod = index;
            if (1 == m_CurFishState)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.DradeRa_Msg_FishSceneEnable, 5, SceneManager.Instance.SelectRod);
            }
            InitWindwoByState();
        }
    }

    //快速钓鱼
    private void ClickFishSaoDang()
    {
        // Needs at least one attempt. It then opens main_saodang_ui_window and sets
        // m_useOneKeyFish, so closing this window also updates the main window task.
        if (SceneManager.Instance.GetFishData().surplus_times == 0)
        {
            WindowRoot.ShowTips(TextData.GetText(69001));
            return;
        }
        HandleFirstSaoDangWindow.type = HandleFirstSaoDangWindow.WindowType.TYPE_Fish;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.main_saodang_ui_window, true, 0);
        m_useOneKeyFish = true;
    }


    /// <summary>
    /// CallLthOnEnable redraws whichever view is current, and other event values are ignored.
    /// </summary>
    private void DealWindowEvent(int eventType)
    {
        if (eventType == (int)FishWindowEvent.CallLthOnEnable)
            InitWindwoByState();
    }
}
