/*
 * Drives a guild dice board: fourteen slots with slot 0 as the start, a dice model, a walking
 * highlight, a floor counter, four floor reward boxes, a reward-tip overlay and a skip-animation
 * checkbox stored in PlayerPrefs. RefreshView fills everything from an SCGuildDiceDataRsp.
 * StartRoll plays a dice clip, then YieldStep walks one slot per coroutine run; it wraps from slot
 * 13 to 0, raises m_curFloor, calls refreshNum on the wrap and calls m_onMoveEnd when m_leftStep
 * reaches zero. Clicks are ignored while steps remain. UpdatePerSecond counts down m_timeValue to
 * flash an idle effect.
 */
using System;
using System.Collections;
using tortador;
using zenrelin;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;
using Random = UnityEngine.Random;

public class HandleGuildTreasureTowerWindow : TopBarRoot
{
	public System.Action m_onRollClicked;
	public System.Action m_onBuyClicked;
	/// <summary>
	/// Box callbacks get the number parsed from the box's grandparent name from the sixth character
	/// on, so "floor3" gives 3.
	/// </summary>
	public System.Action<int> m_onBoxClicked;
	public System.Action<int,bool> m_onBoxPressed;
	public System.Action m_onMoveEnd;
	public System.Action refreshNum;
	#region components
	private Transform m_weekLevel;
	private Transform m_lucky;
	private Transform m_curAward;
	private Transform m_curAwardIco;
	private Transform m_nextAward;
	private Transform m_nextAwardIco;
    private Transform m_floorLabel;
    private Transform m_noteLabel;
    private Transform m_timesLabel;
    private Transform m_limitLabel;
    private Transform m_floorrewardtips;
    private Camera m_floorrewardCamera;
    private Transform m_dice;
    private Camera m_diceCamera;
    private Transform m_checkBox;
    private Transform m_checkIco;
    /// <summary>
    /// Holds "setOn" or "setOff", as read from the "key_trCheck" preference.
    /// </summary>
    private string isPlayAni;//checkbox状态
    /// <summary>
    /// When true, StartRoll plays the landing clip and walks with no per-step wait.
    /// </summary>
    public bool isJump;
    /// <summary>
    /// Set after a roll or buy callback; the next SetTimes plays the count tween once and clears
    /// it.
    /// </summary>
    public bool isScale;
    #endregion


    /// <summary>
    /// Indexed by slot, 0 to 13; index 0 is the start slot and shows no reward.
    /// </summary>
    private List<Transform> m_items;
    /// <summary>
    /// Indexed by floor minus one, holding floor1 to floor4.
    /// </summary>
    private List<Transform> m_boxes;
    #region variables
    private ResourceSys m_ressys;
    /// <summary>
    /// Slot currently highlighted, 0 to 13.
    /// </summary>
    private int m_curStep;
    /// <summary>
    /// Steps still to walk; any value above zero blocks clicks and roll/buy actions.
    /// </summary>
    private int m_leftStep;
    private bool m_isPlayPlaneFX;
    #endregion
    private bool isFirst = true;
    /// <summary>
    /// Seconds between steps when the animation is not skipped.
    /// </summary>
    private float m_stepInterval = 0.3f;
    /// <summary>
    /// Taken from data.layer in RefreshView and raised by one on each wrap; it chooses the reward
    /// rate, and the floor label caps it at 4.
    /// </summary>
    private int m_curFloor = 1;
    public override void InitWindow(bool open = true,int state = 0)
	{
        InitCamera(open, true, true, false);
        base.InitWindow(open,state);
        if (open)
        {
            // The top bar and the dice layer are set up one frame later rather than in this call.
            TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
            {
                InitTopBar();
                SetDiceLayer();
            }, 1);
        }else
        {
            // Closing clears the pack system's delayed-refresh flag.
            PackSys.CreateInstance().m_isNeedDelayRefresh = false;
        }
    }

    private void SetDiceLayer()
    {
        Transform _trans = GetTrans("model(put here)");
        Transform _layerFX = GetTrans("fx_ui_xiayiceng");
        SetActive(_layerFX, false);
        // Claims a free layer for the dice so that only its own camera and light render it.
        int _layer = TortaDorWindowMgr.Instance.getUnusedLayer(WindowLayer.WL_Window.GetHashCode(), m_currentTrans);
        SetLayer(_trans.gameObject, _layer);
        SetLayer(_layerFX.gameObject, _layer);

        Transform _camera = GetTrans("saiziCam");
        Transform _light = GetTrans("saiziLight");
        m_diceCamera = _camera.GetComponent<Camera>();
        Light _lightCamera = _light.GetComponent<Light>();
        // The mask has just that layer's bit set, e.g. layer 9 gives 1 << 9 = 512.
        m_diceCamera.cullingMask = 1 << _layer;
        _lightCamera.cullingMask = 1 << _layer;

        int _depth = m_cameraStruct.m_depth;
        // Dice camera depth is one above the window camera, so the model draws over the UI.
        TortaDorTools.SetCameraDepth(m_diceCamera, _depth + 1);
    }

    //将左右侧的面板放在镜头左右
    private void SetSidePosition()
    {
        // Integer math on half the screen width: width 1280 gives 640, so one panel goes to x =
        // 450 and the other to x = -450 in UI-root space.
        int screen_width= TortaDorWindowMgr.Instance.GetScreenWidth();
        Transform tip = GetTrans("tip");
        UIWidget tip_bg = GetTrans(GetTrans("bg_tips"), "bg0").GetComponent<UIWidget>();
        Vector3 tip_pos_local = TortaDorWindowMgr.Instance.m_uiRootTrans.InverseTransformPoint(tip.position);
        Vector3 tip_pos_new = new Vector3(screen_width / 2 * -1 + 190, tip_pos_local.y, tip_pos_local.z);
        Transform award = GetTrans("totalreward");
        UIWidget award_bg = GetTrans(GetTrans("bg_totalreward"), "bg0").GetComponent<UIWidget>();
        Vector3 award_pos_local = TortaDorWindowMgr.Instance.m_uiRootTrans.InverseTransformPoint(award.position);
        Vector3 award_pos_new = new Vector3(screen_width / 2 - 190, tip_pos_local.y, tip_pos_local.z);

        // The tip panel takes the right-hand position and the total-reward panel the left; both
        // use the tip's y and z.
        tip.position = TortaDorWindowMgr.Instance.m_uiRootTrans.TransformPoint(award_pos_new);
        award.position = TortaDorWindowMgr.Instance.m_uiRootTrans.TransformPoint(tip_pos_new);
    }

	protected override void CreateWindow ()
	{
        base.CreateWindow();
        SetUIElement();
        InitResourceSys();
        SetSidePosition();
        // Keeps the limit label current whenever the set of members who can gain exp changes.
        EventSys.Instance.AddHander(EEventType.Guild_CanGainExpMemberChanged, (EEventType type, object o1, object o2) =>
        {
            if (m_limitLabel != null)
            {
                SetLimitLabel();
            }
        });
	}

    private void SetLimitLabel()
    {
        Transform label1 = GetTrans(GetTrans("limit"), "label1");
        SetLabel(label1, TextData.GetText(100480));
        Transform label3 = GetTrans(GetTrans("limit"), "label3");
        SetLabel(label3, TextData.GetText(100481));
        // Reads, for example, "12/30": members able to gain exp from this activity against the
        // guild's member cap.
        SetLabel(m_limitLabel, GuildSys.Instance.GetCanGainExpMemberNum(GuildActivity.TreasureTower) + "/" + GuildSys.Instance.GetMaxGuildMemberNum());
    }
    private void SetUIElement()
    {
        Transform _tip = GetTrans("tip");
        Transform _label = GetTrans(_tip, "label");
        m_weekLevel = GetTrans(GetTrans(_label, "level"), "value");
        m_lucky = GetTrans(GetTrans(_label, "luck"), "value");
        m_curAward = GetTrans(GetTrans(_label, "reward"), "value");
        m_curAwardIco = GetTrans(GetTrans(_label, "reward"), "ico");
        m_nextAward = GetTrans(GetTrans(_label, "reward1"), "value");
        m_nextAwardIco = GetTrans(GetTrans(_label, "reward1"), "ico");

        Transform _main = GetTrans(GetTrans("animation_ui_root1"), "main");
        m_floorLabel = GetTrans(GetTrans(_main, "title1"), "Floorlabel");
        m_noteLabel = GetTrans(GetTrans(_main, "title1"), "notelabel");
        m_timesLabel = GetTrans(GetTrans(GetTrans(_main, "play_btn"), "times"), "timeslabel");
        m_floorrewardtips = GetTrans("floorrewardtips");
        Transform _camera = GetTrans(m_floorrewardtips, "UICamera");
        m_floorrewardCamera = _camera.GetComponent<Camera>();

        SetLabel(GetTrans("label_note"), TextData.GetText(EnumText.ET_Guild468));

        Transform _limit = GetTrans("limit");
        m_limitLabel = GetTrans(_limit, "label2");
        SetActive(_limit, true);
        SetActive(m_floorrewardtips, false);
        m_checkBox = GetTrans("checkbox");
        int _level = CAccMgr.Instance.Level;//玩家等级
        // The skip checkbox appears only at or above this level; below it, animations always play.
        int _checkboxLevel = (int)ConstantsData.GetValue(EnumConstants.EC_GuildCangbaogeJump);//跳过动画需要的等级
        if (_level >= _checkboxLevel)
        {
            SetActive(m_checkBox, true);
            m_checkIco = GetTrans(m_checkBox, "checkico");
            string _jumpAni = PlayerPrefs.GetString("key_trCheck");
            // A missing preference reads as empty and is treated as "setOff".
            if (_jumpAni == "")//默认不跳
            {
                isPlayAni = "setOff";
                isJump = false;
            }
            else
            {
                isPlayAni = _jumpAni;
            }
            // Any other stored string leaves isJump at its current value and the icon untouched.
            if (isPlayAni == "setOn")
            {
                SetActive(m_checkIco, true);//跳过动画
                isJump = true;
            }
            else if (isPlayAni == "setOff")
            {
                SetActive(m_checkIco, false);//不跳过动画
                isJump = false;
            }
        }
        else
        {
            SetActive(m_checkBox, false);
            isJump = false;
        }
        m_dice = GetTrans("saizi");
        m_items = new List<Transform>();
        Transform _items = GetTrans(_main, "slot_items");
        //总共14格，0是起点不用
        for (int i = 0; i < 14; i++)
        {
            Transform _item = GetTrans(_items, "item" + i);
            m_items.Add(_item);
        }
        m_boxes = new List<Transform>();
        Transform _allBoxes = GetTrans(GetTrans(GetTrans("animation_ui_root1"), "totalreward"), "content");
        //宝箱4个
        for (int i = 1;i<5;i++)
        {
            Transform _box = GetTrans(_allBoxes, "floor" + i);
            m_boxes.Add(_box);
        }

    }

    private void InitResourceSys()
    {
        m_ressys = GameRoot.GetGameSystem<ResourceSys>();
    }

    /// <summary>
    /// Grid ids, grid reward statuses and the four box statuses are read by index from data; slot 0
    /// gets only its highlight frame.
    /// </summary>
    public void RefreshView(SCGuildDiceDataRsp data)
    {
        m_curStep = data.currGrid;
        for (int i = 0; i < 14; i++)
        {
            Transform _item = m_items[i];
            if (i != 0)
            {

                Transform _ico = GetTrans(_item, "ico");
                Transform _quality = GetTrans(_item, "quality");
                Transform _value = GetTrans(_item, "value");
                int _id = data.diceGridInfos[i];
                ResCangbaoge _resCangbao = m_ressys.GetEntry<ResCangbaogeList>(_id) as ResCangbaoge;
                ResItem _resIcon = m_ressys.GetEntry<ResItemsList>(_resCangbao.reward[0].id) as ResItem;
                LoadIcon(_ico, _resIcon.icon);
                SetQulity(_quality, _resIcon.quality);
                SetCheckIcon(i,data.diceGridRewardStatus[i] != 0);

                //根据层数的不同展示不同的数额
                float _rate = -1.0f;
                int _num = -1;
                // Assigned on every slot, but always to the same value, data.layer.
                m_curFloor = data.layer;
                switch(m_curFloor)
                {
                    case 1:
                        _rate = ConstantsData.GetValue(EnumConstants.EC_GuildCangbaogeFloor1);
                        // The shown amount is the base amount times the floor rate, truncated: 10
                        // at rate 1.5 shows x15, and 3 at rate 1.5 shows x4.
                        _num = (int)(_resCangbao.reward[0].num * _rate);
                        break;
                    case 2:
                        _rate = ConstantsData.GetValue(EnumConstants.EC_GuildCangbaogeFloor2);
                        _num = (int)(_resCangbao.reward[0].num * _rate);
                        break;
                    case 3:
                        _rate = ConstantsData.GetValue(EnumConstants.EC_GuildCangbaogeFloor3);
                        _num = (int)(_resCangbao.reward[0].num * _rate);
                        break;
                    // Floor 4 and any higher floor share the floor-4 rate.
                    default:
                        _rate = ConstantsData.GetValue(EnumConstants.EC_GuildCangbaogeFloor4);
                        _num = (int)(_resCangbao.reward[0].num * _rate);
                        break;
                }
                SetLabel(_value, "x" + _num);
                //添加tips
                InitToolShowItem(_ico, _resIcon);
            }
            Transform _selectFrame = GetTrans(_item, "selectframe");
            SetActive(_selectFrame, i == m_curStep);
        }
        for (int i = 0; i < 4; i++)
        {
            int _state = data.rewardStatus[i];
            RefreshBox(i + 1,_state);
        }
        // The resting dice clip plays only on the first refresh that finds an Animator.
        if (isFirst)
        {
            Animator aniDice = m_dice.GetComponent<Animator>();
            if (!NullUtil.IsNull(aniDice))
            {
                aniDice.Play("dingge", 0, 0);
                isFirst = false;
            }
        }
        //将总次数改为可进入宝藏塔的人数
        SetLimitLabel();
        SetLabel(m_weekLevel, data.level);
        int _nextLevel = data.level + 1;
        Dictionary<object, IExtensible> _table = m_ressys.GetTable<ResCangbaogeLevelList>();
        // The next level is capped at the row count, e.g. level 10 of 10 rows gives next level 10,
        // so the next reward repeats the current one.
        if(_nextLevel > _table.Count)
        {
            _nextLevel = _table.Count;
        }
        ResCangbaogeLevel _curLevel = m_ressys.GetEntry<ResCangbaogeLevelList>(data.level) as ResCangbaogeLevel;
        ResItem _curType = m_ressys.GetEntry<ResItemsList>(_curLevel.reward[0].id) as ResItem;
        SetLabel(m_lucky, data.fate + "/" + _curLevel.fate);
        SetLabel(m_curAward, _curLevel.reward[0].num);
        LoadIcon(m_curAwardIco, _curType.icon);
        SetActive(m_curAwardIco, true);
        ResCangbaogeLevel _nextInfo = m_ressys.GetEntry<ResCangbaogeLevelList>(_nextLevel) as ResCangbaogeLevel;
        // With no row for the next level, the next reward value and icon are hidden.
        if(NullUtil.IsNull(_nextInfo))
        {
            SetActive(m_nextAward, false);
            SetActive(m_nextAwardIco, false);
        }else
        {
            SetActive(m_nextAward, true);
            SetActive(m_nextAwardIco, true);
            ResItem _nextType = m_ressys.GetEntry<ResItemsList>(_nextInfo.reward[0].id) as ResItem;
            SetLabel(m_nextAward, _nextInfo.reward[0].num);
            LoadIcon(m_nextAwardIco, _nextType.icon);
        }

        SetLabel(m_floorLabel, TortaDorTools.GetChineseNumeric((m_curFloor > 4 ? 4 : m_curFloor)));
        // Resets the remaining-steps note to 0.
        SetLabel(m_noteLabel, TextData.GetText(EnumText.ET_Guild428, "0"));
        // The tween plays here only if a roll or buy set isScale.
        SetTimes(data.surplus_times);
    }

    /// <summary>
    /// 开始转动筛子 步数 Roll !!!
    /// </summary>
    /// <param name="steps"></param>
    public void StartRoll(int steps)
    {
        m_leftStep = steps;
        Animator aniDice = m_dice.GetComponent<Animator>();
        if (!NullUtil.IsNull(aniDice))
        {
            if (isJump == true)//跳过动画播真实落点
            {
                if (steps == 1)
                {
                    aniDice.Play("dongzuo_dingge01", 0, 0);
                }
                else if (steps == 2)
                {
                    aniDice.Play("dongzuo_dingge02", 0, 0);
                }
                else if (steps == 3)
                {
                    aniDice.Play("dongzuo_dingge03", 0, 0);
                }
                else if (steps == 4)
                {
                    aniDice.Play("dongzuo_dingge04", 0, 0);
                }
                else if (steps == 5)
                {
                    aniDice.Play("dongzuo_dingge05", 0, 0);
                }
                else if (steps == 6)
                {
                    aniDice.Play("dongzuo_dingge06", 0, 0);
                }
            }
            else
            {
                if (steps == 1)
                {
                    aniDice.Play("dongzuo2", 0, 0);
                }
                else if (steps == 2)
                {
                    aniDice.Play("dongzuo1", 0, 0);
                }
                else if (steps == 3)
                {
                    aniDice.Play("dongzuo5", 0, 0);
                }
                else if (steps == 4)
                {
                    aniDice.Play("dongzuo3", 0, 0);
                }
                else if (steps == 5)
                {
                    aniDice.Play("dongzuo6", 0, 0);
                }
                else if (steps == 6)
                {
                    aniDice.Play("dongzuo4", 0, 0);
                }
            }
        }
        if (isJump == true)
        {
            DelayMove();
            return;
        }
        //2s为骰子从开始转动到停止需要的时间
        Invoke("DelayMove", 2f);
    }

    private void DelayMove()
    {
        StartCoroutine(YieldStep());
    }

    /// <summary>
    /// Each run moves one slot and then starts a new coroutine for the next step. Starting at slot
    /// 12 with 3 steps, it goes 12 to 13, 13 to 0 with the floor raised, 0 to 1, and the fourth run
    /// ends the walk.
    /// </summary>
    private IEnumerator YieldStep()
    {
        // End of walk: wait, notify, restart the idle timer and re-enable every frame's alpha
        // tween.
        if(m_leftStep <= 0)
        {
            yield return new WaitForSeconds(m_stepInterval);
            if(!NullUtil.IsNull(m_onMoveEnd))
            {
                m_onMoveEnd();
                m_timeValue = 10f;//因为点了神奇立方，每次骰子投掷结束后将计时时间设为10s
            }
            for (int i = 0; i < 14; i++)
            {
                Transform _item = m_items[i];
                Transform _selectFrame = GetTrans(_item, "selectframe");
                TweenAlpha _com = _selectFrame.GetComponent<TweenAlpha>();
                _com.enabled = true;
            }
            yield break;
        }

        if (isJump == false)
        {
            yield return new WaitForSeconds(m_stepInterval);
        }
        // The note shows the steps left after this one.
        SetLabel(m_noteLabel, TextData.GetText(EnumText.ET_Guild428, (m_leftStep - 1).ToString()));
        if(m_curStep == 13)// 达到最后一步
        {
            SoundManager.instance.PlaySounds(EnumUISounds.UI_xiayiceng, null);
            m_curStep = 0;//坐标点回头部
            Transform _value = GetTrans("item13");
            Transform _selectFrame = GetTrans(_value, "selectframe");
            SetActive(_selectFrame, false);
            m_curFloor++;
            Transform _slotItems = GetTrans("slot_items");
            Transform _layerFX = GetTrans("fx_ui_xiayiceng");
            // The floor effect, value pulse, check-icon clearing and refreshNum all run only when
            // refreshNum is assigned.
            if(!NullUtil.IsNull(refreshNum))
            {
                // The effect plays on the wrap onto floors up to 5, and the walk pauses 1.5 s
                // while it shows.
                if (m_curFloor <= 5)
                {
                    SetActive(_layerFX, true);
                    yield return new WaitForSeconds(1.5f);
                    SetActive(_layerFX, false);
                }
                for (int i = 1;i<14;i ++)
                {
                    if(m_curFloor <= 4)
                    {
                        string _itemLabel = "item" + i;
                        Transform _item = GetTrans(_slotItems, _itemLabel);
                        Transform _label = GetTrans(_item, "value");
                        iTween.ScaleTo(_label.gameObject, iTween.Hash("x", 1.5f, "y", 1.5f, "time", 0.3f));
                        iTween.ScaleTo(_label.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.5f, "delay", 0.8f));
                    }
                    SetCheckIcon(i,false);
                }
                //刷新数据
                if (m_curFloor <= 4)
                {
                    yield return new WaitForSeconds(0.6f);
                    refreshNum();
                }
            }
           
            SetLabel(m_floorLabel, TortaDorTools.GetChineseNumeric((m_curFloor > 4) ?4 : m_curFloor));
        }else 
        {
            m_curStep++;
        }
        m_leftStep--;
        // Only the current slot's frame is shown, and its alpha tween stays off during the walk.
        for (int i = 0; i < 14;i ++)
        {
            Transform _item = m_items[i];
            Transform _selectFrame = GetTrans(_item, "selectframe");
            SetActive(_selectFrame, i == m_curStep);
            //播放选中效果
            TweenAlpha _com = _selectFrame.GetComponent<TweenAlpha>();
            _com.enabled = false;
        }
        SoundManager.instance.PlaySounds(EnumUISounds.UI_cangbaoge_zougezi, null);
        StartCoroutine(YieldStep());
    }
    //刷新格子的数量
    public void RefreshNumberDisplay(SCGuildDiceDataRsp data)
    {
        for (int i = 0; i < 14; i++)
        {
            Transform _item = m_items[i];
            if (i != 0)
            {
                Transform _value = GetTrans(_item, "value");
                int _id = data.diceGridInfos[i];
                ResCangbaoge _resCangbao = m_ressys.GetEntry<ResCangbaogeList>(_id) as ResCangbaoge;
                //根据层数的不同展示不同的数额
                float _rate = -1.0f;
                int _num = -1;
                switch (m_curFloor)
                {
                    case 1:
                        _rate = ConstantsData.GetValue(EnumConstants.EC_GuildCangbaogeFloor1);
                        _num = (int)(_resCangbao.reward[0].num * _rate);
                        break;
                    case 2:
                        _rate = ConstantsData.GetValue(EnumConstants.EC_GuildCangbaogeFloor2);
                        _num = (int)(_resCangbao.reward[0].num * _rate);
                        break;
                    case 3:
                        _rate = ConstantsData.GetValue(EnumConstants.EC_GuildCangbaogeFloor3);
                        _num = (int)(_resCangbao.reward[0].num * _rate);
                        break;
                    default:
                        _rate = ConstantsData.GetValue(EnumConstants.EC_GuildCangbaogeFloor4);
                        _num = (int)(_resCangbao.reward[0].num * _rate);
                        break;
                }
                SetLabel(_value, "x" + _num);
            }
        }
    }

    //根据触发的点设置他的领取就受情况
    public void SetCheckIcon(int index, bool obtain = true)
    {
        Transform _item = m_items[index];
        SetActive(GetTrans(_item, "checkico"), obtain);
    }

    public void SetTimes(int times)
    {
      if(isScale)
      {
          PlayTweensInChildren(m_timesLabel, true);
          isScale = false;
      }
        SetLabel(m_timesLabel, times);
    }

    /// <summary>
    /// When show is true, icos, qualities and texts must each hold at least four entries, for item1
    /// to item4.
    /// </summary>
    public void ShowRewardTips(bool show = true, List<string> icos = null, List<int> qualities = null, List<string> texts = null)
    {
        if (show)
        {
            // The overlay gets its own free layer, and its camera is placed one above the dice
            // camera.
            int _layer = TortaDorWindowMgr.Instance.getUnusedLayer(WindowLayer.WL_Window.GetHashCode(), m_currentTrans);
            SetLayer(m_floorrewardtips.gameObject, _layer);
            m_floorrewardCamera.cullingMask = 1 << _layer;
            TortaDorTools.SetCameraDepth(m_floorrewardCamera, m_diceCamera.depth + 1);
        }
        else
        {
            int _layer = m_floorrewardtips.gameObject.layer;
            // Hiding hands the overlay's layer back to the window manager.
            TortaDorWindowMgr.Instance.RevertUnusedLayer(_layer);
        }

        SetActive(m_floorrewardtips, show);

        if (show)
        {
            for (int i = 0; i < 4; i++)
            {
                Transform _preward = GetTrans(m_floorrewardtips, "item" + (i + 1));
                Transform _ico = GetTrans(_preward, "ico");
                Transform _quality = GetTrans(_preward, "frame");
                Transform _label = GetTrans(_preward, "label");
                LoadIcon(_ico, icos[i]);
                SetQulity(_quality, qualities[i]);
                SetLabel(_label, texts[i]);
            }
        }

    }

    /// <summary>
    /// Idle countdown in seconds. Starting at 10, the tenth tick reaches 0 and shows the effect,
    /// then resets to 10; the next tick hides it again, so the effect flashes for one second every
    /// ten idle seconds.
    /// </summary>
    private float m_timeValue = 10f;
    private bool m_isStartTimer = true;
    protected override void HandleWidgetClick (GameObject gb)
	{
        // This check comes before the timer reset, so clicks during a walk neither act nor reset
        // the timer.
        if (m_leftStep > 0) return;
        m_timeValue = 10f;
        if (!CheckBtnCanClick(gb, false)) return;
		base.HandleWidgetClick (gb);
		if (gb == null)
			return;
        string name = gb.name;
		switch (name)
		{
		    // The background and the roll button both roll.
		    case "bgsazi":
		    case "rollBtn":
			    OnRollClicked();
			break;
			// Any widget named "ico" lands here; OnIcoClicked works out which box it belongs to
			// from the hierarchy.
			case "ico":
                OnIcoClicked(gb.transform);
			break;
            case "buyBtn":
            OnBuyClicked();
            break;
            case "checkbox":
                OnSwitchAniClicked();//点击切换
                break;
		}
	}

    //计时播放特效
    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        Transform LightFx = GetTrans("fx_ui_changzhu_cangbaoge");
        m_timeValue -= 1;
        if (m_timeValue <= 0f)
        {
            m_isPlayPlaneFX = true;
            SetActive(LightFx, m_isPlayPlaneFX);
            m_timeValue = 10f;
        }
        else
        {
            m_isPlayPlaneFX = false;
            SetActive(LightFx, m_isPlayPlaneFX);
        }
    }
    //点击跳过按钮，切换动画
    private void OnSwitchAniClicked()
    {
        // Ignored while the guild system blocks clicks; otherwise it flips the skip flag and saves
        // the choice.
        if (!GuildSys.Instance.canClick)
        {
            return;
        }
        if (isJump)
        {
            SetActive(m_checkIco, false);
            PlayerPrefs.SetString("key_trCheck", "setOff");
            isJump = false;
        }
        else
        {
            SetActive(m_checkIco, true);
            PlayerPrefs.SetString("key_trCheck", "setOn");
            isJump = true;
        }
    }
    private void OnRollClicked()
	{
		if (m_leftStep == 0)
         {
             // The out-of-rolls tip shows only when clicks are allowed; otherwise the next check
             // drops the click silently.
             if (GuildSys.Instance.m_data.m_diceData.surplus_times == 0&&GuildSys.Instance.canClick)
             {
                 ShowTips(TextData.GetText(EnumText.ET_Guild450));
                 return;
             }
             if (!GuildSys.Instance.canClick)//添加防连点
             {
                 return;
             }
			if (!NullUtil.IsNull(m_onRollClicked))
			{
				m_onRollClicked();
                // isScale is set only when a roll callback exists, so the count tween follows an
                // actual request.
                isScale = true;
			}
		}
	}

	private void OnBuyClicked()
	{
		if (m_leftStep == 0)
		{
            if (!GuildSys.Instance.canClick)//防连点
            {
                return;
            }
			if (!NullUtil.IsNull(m_onBuyClicked))
			{
				m_onBuyClicked();
                isScale = true;
			}
		}
	}

	private void OnIcoClicked(Transform trans)
	{
        if (!GuildSys.Instance.canClick)//防连点
        {
            return;
        }
        // The grandparent supplies the box name, e.g. "floor2"; names shorter than six characters
        // or with a non-numeric tail do nothing.
        Transform parent = trans.parent.parent;
		if (NullUtil.IsNull(parent))
			return;
		if (parent.name.Length < 6)
			return;
		int index;
		if (int.TryParse(parent.name.Substring(5), out index))
		{
			if (!NullUtil.IsNull(m_onBoxClicked))
			{
				m_onBoxClicked(index);
			}
		}
	}

	/// <summary>
	/// State 0 shows a grey lock that reports presses. State 1 shows a coloured lock with the
	/// surround effect and no press handler. State 2 shows the unlocked box. Other states change
	/// nothing, and floors past the list are ignored.
	/// </summary>
	public void RefreshBox(int floor, int state)
	{
		if (m_boxes.Count <= floor - 1)
			return;
		Transform box = m_boxes[floor - 1];
		Transform unlock = GetTrans(box, "unlock");
		Transform _lock = GetTrans(box, "lock");
		Transform lockIco = GetTrans(_lock, "ico");

		if (state == 0)
		{
			SetActive(unlock, false);
			SetActive(_lock, true);
			SetGray(_lock, true, false);
			ShowHuanRaoEffect(floor, false);
			ShowLingQuEffect(floor, false);
			UIEventListener.Get(lockIco.gameObject).onPress = onBoxPressed;

		}
		else if (state == 1)
		{
			SetActive(unlock, false);
			SetActive(_lock, true);
			SetGray(_lock, false, false);
			ShowHuanRaoEffect(floor, true);
			ShowLingQuEffect(floor, false);
			UIEventListener.Get(lockIco.gameObject).onPress = null;

		}
		else if (state == 2)
		{
			SetActive(unlock, true);
			SetActive(_lock, false);
			ShowHuanRaoEffect(floor, false);
			ShowLingQuEffect(floor, false);
			UIEventListener.Get(lockIco.gameObject).onPress = null;
		}
	}

	/// <summary>
	/// Attached only to state-0 lock icons, it reports both press and release with the parsed floor
	/// number.
	/// </summary>
	private void onBoxPressed(GameObject go, bool press)
	{
		Transform parent = go.transform.parent.parent;
		if (NullUtil.IsNull(parent))
			return;
		if (parent.name.Length < 6)
			return;
		int index;
		if (int.TryParse(parent.name.Substring(5), out index))
		{
			if (!NullUtil.IsNull(m_onBoxPressed))
			{
				m_onBoxPressed(index, press);
			}
		}
	}

	/// <summary>
	/// Toggles the box's "fx_ui_huanrao" child; floors past the list are ignored.
	/// </summary>
	public void ShowHuanRaoEffect(int floor, bool show = true)
	{
		if (m_boxes.Count <= floor - 1)
			return;
		Transform box = m_boxes[floor - 1];
		Transform effect = GetTrans(box, "fx_ui_huanrao");
		SetActive(effect, show);
	}

	/// <summary>
	/// Toggles the box's "fx_lingqu" child; RefreshBox hides it in every state.
	/// </summary>
	public void ShowLingQuEffect(int floor, bool show = true)
	{
		if (m_boxes.Count <= floor - 1)
			return;
		Transform box = m_boxes[floor - 1];
		Transform effect = GetTrans(box, "fx_lingqu");
		SetActive(effect, show);
	}

	/// <summary>
	/// m_onMoveEnd is not cleared here and stays assigned.
	/// </summary>
	public void ClearDelegate()
	{
		m_onBuyClicked = null;
		m_onRollClicked = null;
		m_onBoxClicked = null;
		m_onBoxPressed = null;
		refreshNum = null;
	}
}
