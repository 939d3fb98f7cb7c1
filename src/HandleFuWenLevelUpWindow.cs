/*
 * Runs the upgrade screen for one FuWen target: it lists the candidate targets, lets the player
 * pick materials from a bag list and animates the predicted exp and level before sending a
 * level-up request. The static m_item and m_Pos must be set before the window opens, because
 * RefreshLeftWindow builds m_qhFuWens from them and SetQHFuWen builds the m_selectQHFuWen preview.
 * Clicks, long presses and quality-based auto-add all change the picked counts through SetExp.
 * SetExp adjusts m_exp and pushes exp deltas into the m_expList queue, which Update drains frame
 * by frame. OnQHClicked turns the picked counts into request lists, and its callback stops the
 * animation and refreshes the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class HandleFuWenLevelUpWindow : TopBarRoot
{
    private Transform m_leftRootTrans; //左边root
    private Transform m_rightRootTrans;//右边root

    /// <summary>
    /// Found under the left root in SetUIElement; the slider, icon, name, exp label and AnimRoot
    /// nodes are looked up beneath it.
    /// </summary>
    private Transform m_runeRootTrans;           //rune row trans
    private Transform m_baseAttrLabelTrans;      //base attr row trans
    private Transform m_taozhuangAttrLabelTrans; //套装属性
    private Transform m_taozhuangRootTrans;
 
    private Transform m_bagScrollViewTrans;
    /// <summary>
    /// Created on the first RefreshQHBag call and then reused; it shows one cell per m_bagItems
    /// entry.
    /// </summary>
    private TortaDorLimitScrollView m_bagScrollView;
    private Transform m_bagItem;
    private List<CScrollConstruct> m_bagScrollViewCS = new List<CScrollConstruct>();
    /// <summary>
    /// Candidate materials. An entry's index matches the "item_&lt;index&gt;" name that InitBagItem
    /// gives its cell, which is how clicks and presses map back to entries.
    /// </summary>
    private List<FuWenBagItemSelect> m_bagItems = new List<FuWenBagItemSelect>();
    /// <summary>
    /// Targets that the arrows step through, with m_curQHIndex as the cursor. Most refresh methods
    /// return early when the cursor is not below Count.
    /// </summary>
    private List<CFuWenSys.CFuWenData> m_qhFuWens = new List<CFuWenSys.CFuWenData>();//强化列表

    private int m_curQHIndex;//当前强化index
    /// <summary>
    /// -1 means nothing is playing; Update moves it to 0. AddExpToDeque only merges entries after
    /// this index, so the entry being played keeps its amount.
    /// </summary>
    private int m_curPlayIndex= -1;//当前动画播放index
    private TortaDorButtonGroup m_buttonGroup;

    /// <summary>
    /// Net exp of the current picks. SetExp raises or lowers it; ClearSelect and closing the window
    /// reset it. Auto-add reads it to tell whether anything was added.
    /// </summary>
    private float m_exp;//累加的exp
    /// <summary>
    /// Both are used per frame in Update: step = entry * deltaTime / m_durTime * m_speed, so one
    /// queue entry plays in about m_durTime seconds at speed 1.
    /// </summary>
    private float m_speed = 1f;//播放动画的速度
    private float m_durTime = 0.5f;//经验条动画持续时间

    /// <summary>
    /// Read by SetExp: while this is false, a new pick clears m_stopQHAnim so Update plays the
    /// queue again.
    /// </summary>
    private bool m_isPlayQHExpAnim;//强化经验条动画是否正在播放
    private bool m_isPlayQHSucAnim;//强化成功动画是否正在播放
    /// <summary>
    /// Pending exp deltas for the bar, positive for added materials and negative for removed ones,
    /// played one entry at a time.
    /// </summary>
    private List<float> m_expList = new List<float>();//动画播放队列
    /// <summary>
    /// Set by the level-up callback; on the next frame Update drops the queue and resets
    /// m_curPlayIndex.
    /// </summary>
    private bool m_stopQHAnim;

    /// <summary>
    /// Matched against m_qhFuWens by ID, level and caseID to choose the starting index. Its m_pos
    /// decides whether only this FuWen or every filled hole at that position is listed.
    /// </summary>
    public static CFuWenSys.CFuWenData m_item;//当前强化对象明细
    public static EquipPos m_Pos;
    /// <summary>
    /// Preview level and exp; SetQHFuWen rebuilds it from stored data and Update changes it while
    /// the queue plays.
    /// </summary>
    private QHEquip m_selectQHFuWen;//当前强化对象数据
    /// <summary>
    /// Exp already played from the current queue entry; the entry is removed once its absolute
    /// value is reached.
    /// </summary>
    private float m_curStepUseExp;//本轮动画播放的经验
 
    /// <summary>
    /// Gets deltaTime added and is reset to 0 in the same Update call, so each step uses only that
    /// frame's time.
    /// </summary>
    private float m_passTime;

    private int m_openQH;//强化onopen标志位

    Transform _m_slider;
    Transform m_slider //经验条
    {
        get
        {
            // Looked up once and cached; this needs m_runeRootTrans, which SetUIElement assigns.
            if (_m_slider == null)
            {
                _m_slider = GetTrans(m_runeRootTrans,"slider");
            }
            return _m_slider;
        }
    }

    /// <summary>
    /// 背包中可选的强化材料
    /// </summary>
    public class FuWenBagItemSelect : CFuWenSys.CBagData
    {
        /// <summary>
        /// Number of units picked for the upgrade. SetExp keeps it between 0 and m_num, and
        /// m_select is true whenever it is above 0.
        /// </summary>
        private int _selectNum;
        /// <summary>
        /// Item config, filled for every entry that GetOtherBagItems and GetFuWenBagItems build.
        /// Entries whose m_data is null are plain materials, not FuWen.
        /// </summary>
        public zenrelin.ResItem m_item;

        public bool m_select
        {
            get
            {
                return _selectNum > 0;
            }
        }

        public int m_selectNum
        {
            get
            {
                return _selectNum;
            }
            set
            {
                _selectNum = value;
            }
        }
    }

    /// <summary>
    /// 强化章节武器信息
    /// </summary>
    private class QHEquip
    {
        public int m_ID;
        public zenrelin.ResItem m_equipConfig;//强化前的武器基础数据

        public int m_lv;//强化等级 和武器基础数据无关

        /// <summary>
        /// Level configs for m_lv, m_lv - 1 and m_lv + 1, null where no config exists. A null next
        /// config stops leveling up in Update, and a null previous config stops leveling down.
        /// </summary>
        public zenrelin.ResFuWenLevel m_upgradeConfig;//经验数据config
        public zenrelin.ResFuWenLevel m_prevConfig;//经验数据config
        public zenrelin.ResFuWenLevel m_nextConfig;//经验数据config

        /// <summary>
        /// Exp inside the current level. It can drop below 0 for a moment when materials are
        /// removed, until Update moves the level down.
        /// </summary>
        public float m_curExp;
        /// <summary>
        /// Exp needed to finish the level: config exp times the item's costc, e.g. 100 * 2 = 200.
        /// </summary>
        public float m_fullExp;
    }

    /// <summary>
    /// 节点展示
    /// </summary>
    /// <param name="open"></param>
    public override void InitWindow( bool open = true, int state = 1 ){

        // The camera is set up before the base window opens.
        InitCamera(open);
        base.InitWindow(open, state);

        if (open)
        {
            // The success effect is hidden on open; OnQHClicked turns it off and on again to
            // replay it.
            SetActive(GetTrans("fx_chiban_qianghuachenggong"), false);

            m_openQH = 0;
            m_curQHIndex = 0;
            m_isPlayQHExpAnim = false;
            m_isPlayQHSucAnim = false;
            m_stopQHAnim = false;
            InitTopBar();
            // Builds the target list and preview, then the bag list.
            InitWindowDetail();
            SetActive(GetTrans("helpBtn"), false);
        }
        else
        {
            // Closing drops the picked exp. Coroutines, including the long-press repeater, are
            // stopped unless both real-time memory clearing flags are true.
            m_exp = 0;
            if (GameRoot.Clear_Memory_RealTime == false || Constants.CLEAR_MEMORY_REALTIME == false)
            {
                StopAllCoroutines();
            }
            m_isPlayQHSucAnim = false;
        }
    }

    protected override void CreateWindow(){

        base.CreateWindow();
        // Transforms are looked up before events are hooked up, so a bag refresh event finds
        // m_bagScrollViewTrans and m_bagItem already set.
        SetUIElement();

        SetEventHandler();
    }

    void SetUIElement()
    {
        m_leftRootTrans = GetTrans("left_root");
        m_rightRootTrans = GetTrans("right_root");
      
        m_baseAttrLabelTrans = GetTrans(GetTrans("base_attr_root"), "txt");
        m_taozhuangRootTrans = GetTrans("taozhuang_attr_root");
        m_taozhuangAttrLabelTrans = GetTrans(m_taozhuangRootTrans, "txt"); 

        m_bagScrollViewTrans = GetTrans(m_rightRootTrans, "ScrollView");
        m_bagItem = GetTrans(GetTrans("item_root"), "bag_item");

        m_runeRootTrans = GetTrans(m_leftRootTrans, "rune");

        // The bag item is the cell template handed to the scroll view in RefreshQHBag; it is
        // hidden so the template itself does not show.
        SetActive(m_bagItem, false);

        SetLabel(GetTrans(GetTrans("base_attr_root"), "name"), TextData.GetText(185023)); //基础属性
        SetLabel(GetTrans(m_taozhuangRootTrans, "name"), TextData.GetText(185024));       //套装属性
    }

    void SetEventHandler()
    {
        EventSys.Instance.AddHander(EEventType.SelectQualityTips, OnSelectQualityTips);
        // The bag list is rebuilt on this event only while the window is open.
        EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshFuWenMainWindowBag, (eventId, p1, p2) =>
        {
            if (m_open)
            {
                RefreshQHBag();
            }
        });

    }

    /// <summary>
    /// Handles the result of the quality tips window: it resets the preview and picks, then
    /// auto-picks units of the chosen qualities until the target's exp limit refuses them.
    /// </summary>
    void OnSelectQualityTips(EEventType eventId, object param1, object param2)
    {
        if (!m_open)
        {
            return;
        }
        // param2 names the window type, so results for other uses of the tips window are ignored.
        if ((int)param2 != (int)EQualitySelectType.STRENGTH) //if is not close tips window then return
        {
            return;
        }
        //index out of border
        if (m_qhFuWens.Count <= m_curQHIndex)
        {
            return;
        }
        int qualityMask = (int)param1;
        // qualityMask is a bit set of qualities picked in the tips window and is stored on the rune
        // system.
        CFuWenSys.Instance.m_strength_quality = qualityMask;//qualityMask为settings的index

        // The reset order matters. The preview is rebuilt from stored data, the panel is redrawn
        // at the stored level, and ClearSelect drops old picks before auto-add starts from zero.
        m_exp = 0;
        bool hasQualityItem = false;

        bool qReachLimitLevel = false;

        SetQHFuWen(-1);
        RefreshQHWindow(m_curQHIndex, m_qhFuWens[m_curQHIndex].m_baseData.m_level);
        ClearSelect();
        // Caps how many units are auto-picked in one pass, at about 300.
        int addCount = 0;
        // The bag is sorted with FuWen first and higher quality first, so those are tried before
        // the rest.
        for (int i = 0; i < m_bagItems.Count; i++)
        {
            if (addCount >= 300)
            {
                break;
            }
            FuWenBagItemSelect bi = m_bagItems[i];
            if (bi.m_data != null)
            {
                if (CheckQuality(bi.m_data.m_itemInfo.quality, qualityMask))
                {
                    hasQualityItem = true;
                    // Each unit is tested on its own: the current picks plus one more unit's exp
                    // are checked with CanAddExp. A refusal skips only that unit, and later units
                    // and items are still tried.
                    for (int j = 0; j < bi.m_num; j++)
                    {
                        //已加满300个
                        if (addCount > 300)
                        {
                            break;
                        }
                        int provideExp = GetProvideExp(bi, true);
                        //exp已达经验上限
                        if (CFuWenSys.CanAddExp(m_qhFuWens[m_curQHIndex], GetCurSelectedExp() + provideExp))
                        {
                            // Each SetExp call merges into the pending queue entry through
                            // AddExpToDeque, so the bar plays the whole auto-picked amount as one
                            // step.
                            SetExp(bi, 1);
                            ++addCount;
                        }
                    }
                }
            }
            else if (bi.m_item != null)
            {
                if (CheckQuality(bi.m_item.quality, qualityMask))
                {
                    hasQualityItem = true;
                    for (int j = 0; j < bi.m_num; j++)
                    {
                        if (addCount > 300)
                        {
                            break;
                        }
                        //audo adding 300 items limited
                        int provideExp = GetProvideExp(bi, true);
                        if (CFuWenSys.CanAddExp(m_qhFuWens[m_curQHIndex], GetCurSelectedExp() + provideExp))//exp已达经验上限
                        {
                            SetExp(bi, 1);
                            ++addCount;
                        }
                    }
                }
            }
        }

        // A tip is shown when a quality was chosen and matching items exist, but none of them
        // could be added.
        if (qualityMask != 0 && hasQualityItem && m_exp <= 0)
        {
            if(qReachLimitLevel)
            {
                WindowRoot.ShowTips(TextData.GetText(1782));
            }
            else
            {
                WindowRoot.ShowTips(TextData.GetText(105001));
            }
        }
        // Resets the cell count so every cell is drawn again with its new check mark and count.
        m_bagScrollView.InitItemCount(m_bagItems.Count, true);
        m_bagScrollView.SelectIndex = -1;
    }

    /// <summary>
    /// Sums each picked entry's unit exp times its picked count, e.g. 3 units of 50 exp give 150.
    /// Entries with neither m_data nor m_item add nothing.
    /// </summary>
    int GetCurSelectedExp()
    {
        int exp = 0;
        for (int i = 0; i < m_bagItems.Count; i++)
        {
            FuWenBagItemSelect bi = m_bagItems[i];
            if (bi.m_data != null)
            {
                if (bi.m_select)
                {
                    exp += GetProvideExp(bi, true) * bi.m_selectNum;
                }
            }
            else if (bi.m_item != null)
            {
                if (bi.m_select == true)
                {
                    exp += GetProvideExp(bi, true) * bi.m_selectNum;
                }
            }
        }
        return exp;
    }

    //Right Bag Window
    bool CheckQuality( int quality, int qualityMask )
    {
        // Each mask bit maps to one quality value: bit 1 to 0, bit 2 to 1, bit 4 to 3 and bit 8 to
        // 5. For example, mask 5 matches qualities 0 and 3, and any other quality never matches.
        if ((qualityMask & 1) != 0 && quality == 0)
        {
            return true;
        }
        if ((qualityMask & 2) != 0 && quality == 1)
        {
            return true;
        }
        if ((qualityMask & 4) != 0 && quality == 3)
        {
            return true;
        }
        if ((qualityMask & 8) != 0 && quality == 5)//紫色是5
        {
            return true;
        }
        return false;
    }

    int GetProvideExp(FuWenBagItemSelect bi, bool select) //拿到记录中，某个物品可以提供的exp
    {
        // FuWen exp comes from CalcExpProvide; a plain material gives its first attr value, or 0
        // without attrs. With select false the value is negated, e.g. 20 becomes -20, so removal
        // checks can add it to the current total.
        int itemExp = 0;
        if (bi.m_data != null)
        {
            itemExp = CFuWenSys.CalcExpProvide(bi.m_data, true);
        }
        else
        {
            if (bi.m_item.attr.Count > 0)
            {
                itemExp = bi.m_item.attr[0];
            }
            else
            {
                itemExp = 0;
            }
        }
        if (select)
        {
            return itemExp;
        }
        return -itemExp;
    }

    void SetExp( FuWenBagItemSelect bi, int addNum )
    {
        // The old count is kept so the exp delta can be worked out after clamping.
        int oldPreSelectNum = bi.m_selectNum;
        bi.m_selectNum += addNum;
        //限制选中数量
        if (bi.m_selectNum < 0)
        {
            bi.m_selectNum = 0;
        }
        // Clamped to what is owned. For example, 4 picked of 5 with addNum 3 becomes 5, and the
        // real delta is 1.
        if (bi.m_selectNum > bi.m_num)
        {
            bi.m_selectNum = bi.m_num;
        }
        //选中数量并没有变化
        if (oldPreSelectNum == bi.m_selectNum)
        {
            return;
        }

        // Same unit exp rule as GetProvideExp, taken without a sign.
        int itemExp = 0;//one item可以提供的exp
        if (bi.m_data != null)
        {
            itemExp = CFuWenSys.CalcExpProvide(bi.m_data, true);
        }
        else
        {
            if (bi.m_item.attr.Count > 0)
            {
                itemExp = bi.m_item.attr[0];
            }
            else
            {
                itemExp = 0;
            }
        }
        // The delta is recomputed from the clamped count, so m_exp and the queue only get the
        // change that really happened.
        addNum = bi.m_selectNum - oldPreSelectNum;
        m_exp += (addNum) * itemExp;
        AddExpToDeque(addNum * itemExp);

        // While a cell is held, the scroll view cells are named "item_<index>". The first five
        // characters plus m_pressIndex find the cell under the same parent that currently shows
        // the held entry.
        if (m_isPressing > 0)
        {
            string targetName = m_clickOrPressTrans.name.Substring(0, 5) + m_pressIndex;
            m_clickOrPressTrans = GetTrans(m_clickOrPressTrans.parent.transform, targetName);
        }

        // Refreshes the check mark and the count label. FuWen with a level above 0 hide the count,
        // as InitBagItem does.
        if (m_clickOrPressTrans != null)
        {
            SetActive(GetTrans(m_clickOrPressTrans, "icon_ticket"), bi.m_select);
            if(bi.m_data != null && bi.m_data.m_baseData.m_level>0)//符文
            {
                Transform existTrans = GetTrans(m_clickOrPressTrans, "select_num");
                SetActive(existTrans, false);
            }
            else
            {
                Transform existTrans = GetTrans(m_clickOrPressTrans, "select_num");
                SetActive(existTrans, true);
                if (bi.m_selectNum > 0)
                {
                    SetLabel(existTrans, bi.m_selectNum+"/"+bi.m_num);
                }
                else
                {
                    SetLabel(existTrans, bi.m_num);
                }
            }  
        }


        if (m_isPlayQHExpAnim == false)
        {
            m_stopQHAnim = false;
        }
    }

    /// <summary>
    /// Folds every queued entry after the one playing into a single entry together with the new
    /// delta; a zero sum adds nothing. Example: index 0 and list [30, 20, -10] plus 5 gives [30,
    /// 15]; index -1 and [10] plus 5 gives [15].
    /// </summary>
    void AddExpToDeque( float exp )
    {
        float remainExp = exp;
        for (int i = m_curPlayIndex + 1; i < m_expList.Count; i++)
        {
            remainExp += m_expList[i];
        }
        if (m_curPlayIndex + 1 < m_expList.Count)
        {
            m_expList.RemoveRange(m_curPlayIndex + 1, m_expList.Count - m_curPlayIndex - 1);
        }
        if (remainExp != 0)
        {
            m_expList.Add(remainExp);
        }
    }

    int m_isPressing;//0,未按住,1,按住加,2按住减
    /// <summary>
    /// m_isClickHappen: a click came since the last press. m_isPressHappen: the last press turned
    /// into a long press. m_scrDraging: the list was dragged since the last press. The delayed
    /// long-press check reads all three.
    /// </summary>
    bool m_isClickHappen;
    bool m_isPressHappen;
    bool m_scrDraging;
    
    Coroutine m_pressAddCor;

    private Transform m_clickOrPressTrans;//被点击的item
    /// <summary>
    /// Bag index of the held cell; -1 when nothing is held.
    /// </summary>
    private int m_pressIndex = -1;

    /// <summary>
    /// Each frame plays part of the current queue entry into m_selectQHFuWen, moving its level up
    /// or down across level borders, and redraws the left panel with the preview level.
    /// </summary>
    void Update()
    {
        //强化阶段动画
        if (m_curQHIndex < m_qhFuWens.Count && !m_stopQHAnim /*开始强化经验条动画*/ )
        {
            if (m_curPlayIndex < 0)
            {
                m_curPlayIndex = 0;
            }

            if (m_curPlayIndex < m_expList.Count)
            {
                // Configs are fetched again from m_lv every frame, because the level loops below
                // change m_lv.
                m_selectQHFuWen.m_upgradeConfig = CFuWenSys.GetResFuBenLevel(m_selectQHFuWen.m_lv);
                m_selectQHFuWen.m_prevConfig = CFuWenSys.GetResFuBenLevel(m_selectQHFuWen.m_lv - 1);
                m_selectQHFuWen.m_nextConfig = CFuWenSys.GetResFuBenLevel(m_selectQHFuWen.m_lv + 1);

                float preAnimalExp = m_expList[m_curPlayIndex];//每轮播放的总上限

                m_passTime += Time.deltaTime;
                // Example: an entry of 100, a 0.02 s frame, m_durTime 0.5 and speed 1 give 4 exp
                // this frame, so the entry plays in about 25 frames.
                float realUseExp = preAnimalExp * m_passTime / m_durTime * m_speed;

                //max
                if (Mathf.Abs(m_curStepUseExp + realUseExp) > Mathf.Abs(m_expList[m_curPlayIndex]))
                {
                    realUseExp = m_expList[m_curPlayIndex] - m_curStepUseExp;
                }

                m_curStepUseExp += realUseExp;

                m_selectQHFuWen.m_curExp += realUseExp;
                m_selectQHFuWen.m_fullExp = m_selectQHFuWen.m_upgradeConfig.exp * m_selectQHFuWen.m_equipConfig.costc;

                // Leftover exp carries into the next level, e.g. 230 against a full 200 gives the
                // next level with 30. At the last level there is no next config, so the loop stops
                // and curExp stays at or above fullExp.
                while (m_selectQHFuWen.m_curExp >= m_selectQHFuWen.m_fullExp)
                {
                    if (m_selectQHFuWen.m_nextConfig != null)
                    {
                        m_selectQHFuWen.m_lv++;
                        m_selectQHFuWen.m_curExp = m_selectQHFuWen.m_curExp - m_selectQHFuWen.m_upgradeConfig.exp * m_selectQHFuWen.m_equipConfig.costc;

                        m_selectQHFuWen.m_fullExp = m_selectQHFuWen.m_nextConfig.exp * m_selectQHFuWen.m_equipConfig.costc;
                        m_selectQHFuWen.m_upgradeConfig = CFuWenSys.GetResFuBenLevel(m_selectQHFuWen.m_lv);
                        m_selectQHFuWen.m_prevConfig = CFuWenSys.GetResFuBenLevel(m_selectQHFuWen.m_lv - 1);
                        m_selectQHFuWen.m_nextConfig = CFuWenSys.GetResFuBenLevel(m_selectQHFuWen.m_lv + 1);
                    }
                    else
                    {
                        break;
                    }
                }
                // Removing exp below 0 moves down a level and adds that level's full exp, e.g. -20
                // with a previous full of 150 gives 130. This stops where no lower config exists.
                while (m_selectQHFuWen.m_prevConfig != null && m_selectQHFuWen.m_curExp < 0)
                {
                    m_selectQHFuWen.m_lv--;
                    m_selectQHFuWen.m_curExp = m_selectQHFuWen.m_prevConfig.exp * m_selectQHFuWen.m_equipConfig.costc + m_selectQHFuWen.m_curExp;

                    m_selectQHFuWen.m_fullExp = m_selectQHFuWen.m_prevConfig.exp * m_selectQHFuWen.m_equipConfig.costc;

                    m_selectQHFuWen.m_upgradeConfig = CFuWenSys.GetResFuBenLevel(m_selectQHFuWen.m_lv);
                    m_selectQHFuWen.m_prevConfig = CFuWenSys.GetResFuBenLevel(m_selectQHFuWen.m_lv - 1);
                    m_selectQHFuWen.m_nextConfig = CFuWenSys.GetResFuBenLevel(m_selectQHFuWen.m_lv + 1);

                }

                RefreshQHWindowWhenExpAnimal();
                // A finished entry is removed while m_curPlayIndex stays put, so the next entry
                // moves into the current slot.
                if (Mathf.Abs(m_curStepUseExp) >= Mathf.Abs(m_expList[m_curPlayIndex]))
                {
                    m_curStepUseExp = 0;
                    m_expList.RemoveAt(m_curPlayIndex);
                }
                m_passTime = 0;
            }
        }
        else if(m_stopQHAnim)
        {
            // The stop branch drops any queued exp that has not played yet; the level-up callback
            // has already rebuilt the preview from the returned data.
            m_isPlayQHExpAnim = false;
            m_stopQHAnim = false;
            m_curPlayIndex = -1;
            m_expList.Clear();
        }
    }

    override protected void HandleWidgetClick(GameObject gb)
    {
        // Set before any check so that a pending long-press timer started by the same touch does
        // not fire.
        m_isClickHappen = true;
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }

        switch (gb.name)
        {
            case "btn_shengji":
                OnQHClicked();
                break;
            case "btn_auto_add":
                OnAutoAddClicked();
                break;
            case "qharrowL":
                OnQHArrowClicked(-1);
                break;
            case "qharrowR":
                OnQHArrowClicked(1);
                break;
            default:
                // Any other widget is checked as a bag cell or its check mark.
                IsClickQHBagItem(gb);
                break;
        }
    }

 
    override protected void HandleWidgetPressed(UIButtonMessage.PressObject pressObj)
    {
        base.HandleWidgetPressed(pressObj);
        string pressName = pressObj.m_GameObject.name;
        // A new press clears the flags, which the 0.5 s timer checks later.
        m_isClickHappen = false;
        m_scrDraging = false;
        m_isPressHappen = false;
        if (pressName.Substring(0, 4).Equals("item"))
        {
            // After 0.5 s with no click or drag, the press becomes a held add. The index is parsed
            // after the five-character "item_" prefix, and any earlier repeater is stopped before
            // a new one starts.
            TimerSys.Instance.AddTimerEventByLeftTime(() =>
            {
                if (!m_scrDraging && !m_isClickHappen)
                {
                    m_isPressing = 1;
                    m_isPressHappen = true;
                    m_pressIndex = int.Parse(pressName.Substring(5));
                    m_clickOrPressTrans = pressObj.m_GameObject.transform;
                    if (m_pressAddCor != null)
                    {
                        StopCoroutine(m_pressAddCor);
                    }
                    m_pressAddCor = StartCoroutine(DoingPressAddItem());
                }
            }, 0.5f);

        }
        else if (pressName.Equals("icon_ticket"))
        {
            // A held check mark removes units instead; the index comes from the name of the parent
            // cell.
            TimerSys.Instance.AddTimerEventByLeftTime(() =>
            {
                if (!m_scrDraging && !m_isClickHappen)
                {
                    m_isPressing = 2;
                    m_isPressHappen = true;

                    Transform trans = pressObj.m_GameObject.transform.parent;
                    m_clickOrPressTrans = trans;
                    m_pressIndex = int.Parse(trans.gameObject.name.Substring(5));
                    if (m_pressAddCor != null)
                    {
                        StopCoroutine(m_pressAddCor);
                    }
                    m_pressAddCor = StartCoroutine(DoingPressAddItem());
                }
            }, 0.5f);
        }

    }

    override protected void HandleWidgetRelease(UIButtonMessage.PressObject pressObj)
    {
        base.HandleWidgetRelease(pressObj);
        string pressName = pressObj.m_GameObject.name;
        if ( pressName.Substring(0,4).Equals("item") || pressName.Equals("icon_ticket") )
        {
            // Clearing m_isPressing ends the repeater loop at its next check. m_isPressHappen
            // stays set until the next press, so IsClickQHBagItem ignores a click on the item
            // meanwhile.
            m_pressIndex = -1;
            m_isPressing = 0;
        }
    }

    /// <summary>
    /// Handed to the scroll view; a drag keeps the pending long-press timer from starting the
    /// repeater.
    /// </summary>
    void ScrDragCallback(GameObject gb)
    {
        m_scrDraging = true;
    }
    /// <summary>
    /// Adds or removes one unit every 0.1 s while held. It stops with a tip as soon as CanAddExp
    /// refuses the next signed unit.
    /// </summary>
    IEnumerator DoingPressAddItem()
    {
        while (m_isPressing > 0)
        {
            if (m_pressIndex >= 0)
            {
                int sign = 1;
                if (m_isPressing == 2)
                {
                    sign = -1;
                }
                if (m_pressIndex < m_bagItems.Count && m_pressIndex >= 0)
                {
                    FuWenBagItemSelect bi = m_bagItems[m_pressIndex];
                    int provideExp = GetProvideExp(bi, m_isPressing == 1);
                    if (!CFuWenSys.CanAddExp(m_qhFuWens[m_curQHIndex], GetCurSelectedExp() + provideExp))//exp已达经验上限
                    {
                        WindowRoot.ShowTips(TextData.GetText(105001));
                        yield break;
                    }

                    SetExp(bi, sign);
                }
            }

            yield return new WaitForSeconds(0.1f);
        }
    }
    /// <summary>
    /// Moves to the next or previous target, clamped to the list; a move that lands on the same
    /// index does nothing.
    /// </summary>
    void OnQHArrowClicked(int dir) //框左右检索
    {
        int tgtQHIndex = m_curQHIndex + dir;
        if (tgtQHIndex < 0)
        {
            tgtQHIndex = 0;
        }
        else if (tgtQHIndex >= m_qhFuWens.Count)
        {
            tgtQHIndex = m_qhFuWens.Count - 1;
        }
        if (m_curQHIndex == tgtQHIndex)
        {
            return;
        }

        //强化动画在播放过程中点击左右 stopAllCoroutines
        StopAllCoroutines(); 
        m_isPlayQHExpAnim = false;
       
        m_curQHIndex = tgtQHIndex;
        SetQHFuWen( -1 );
        RefreshQHWindow(m_curQHIndex, m_qhFuWens[m_curQHIndex].m_baseData.m_level);
        // Picks made for the previous target are dropped.
        ClearSelect();
        RefreshQHArrow();

        //stop Anim
        m_curStepUseExp = 0;
        m_stopQHAnim = false;
        m_curPlayIndex = -1;
        m_expList.Clear();
    }
   
    void OnQHClicked()//强化按钮点击
    {
        if (m_curQHIndex >= m_qhFuWens.Count)
        {
            return;
        }
        // Only FuWen with a level above 0 go to fuwenmats, one entry per picked unit. Everything
        // else, including level-0 FuWen stacks, is merged by item ID into itemmats, with the
        // counts added together.
        List<tortador.FuwenItem> fuwenmats = new List<tortador.FuwenItem>();//suitable for level , only fit fuwen
        List<tortador.BagItem> itemmats = new List<tortador.BagItem>();//just used for gold and so on

        //merge and send notify
        for (int j = 0; j < m_bagItems.Count; j++)
        {
            FuWenBagItemSelect bagItem = m_bagItems[j];
            if (!bagItem.m_select)
            {
                continue;
            }
            if (bagItem.m_data != null && bagItem.m_data.m_baseData != null && bagItem.m_data.m_baseData.m_level > 0)
            {
                for (int i = 0; i < bagItem.m_selectNum; ++i)
                {
                    tortador.FuwenItem fuWenItem = new tortador.FuwenItem();
                    fuWenItem.fuwen_id = bagItem.m_data.m_baseData.m_ID;
                    fuWenItem.exp = bagItem.m_data.m_baseData.m_exp;
                    fuWenItem.case_id = bagItem.m_data.m_baseData.m_caseID;
                    fuWenItem.level = bagItem.m_data.m_baseData.m_level;

                    fuwenmats.Add(fuWenItem);
                }
            }
            else
            {
                bool merged = false;
                for (int i = 0; i < itemmats.Count; ++i)
                {
                    if (itemmats[i].id == bagItem.m_item.ID)
                    {
                        itemmats[i].num += bagItem.m_selectNum;
                        merged = true;
                        break;
                    }
                }
                if (!merged)
                {
                    tortador.BagItem tmpMat = new tortador.BagItem();//suitable for normal item , like Gold and so on
                    tmpMat.id = bagItem.m_item.ID;
                    tmpMat.num = bagItem.m_selectNum;
                    itemmats.Add(tmpMat);
                }
            }
        }

        // With nothing picked, a tip is shown and no request is sent.
        if (fuwenmats.Count <= 0 && itemmats.Count <= 0)
        {
            //no item to upgrade
            WindowRoot.ShowTips(TextData.GetText(103050));
            return;
        }

        CFuWenSys.CFuWenData fuwen = m_qhFuWens[m_curQHIndex];

        // The callback gets the upgraded data. It stops the bar animation, replaces the stored
        // target when the data is non-null, redraws at the new level and rebuilds the preview. The
        // effect is turned off and on so it plays again.
        CFuWenSys.Instance.SendFuWenLevelUpReq(fuwen.m_pos, fuwen.m_baseData.m_attrType, fuwen, itemmats, fuwenmats,
            (CFuWenSys.CFuWenData fuwenData) =>
            {
                //qh require ok
                m_stopQHAnim = true;
                if (fuwenData != null)
                {
                    //make sure data not null 必须
                    m_qhFuWens[m_curQHIndex] = fuwenData;
                }
                RefreshQHWindow(m_curQHIndex, m_qhFuWens[m_curQHIndex].m_baseData.m_level);
                SetQHFuWen(-1);
                SetActive(GetTrans("fx_chiban_qianghuachenggong"), false);
                SetActive(GetTrans("fx_chiban_qianghuachenggong"), true);

                SoundManager.instance.PlaySounds(EnumUISounds.UI_zhenfa_qianghua, null);
            });
    }

    void OnAutoAddClicked()//自动强化
    {
        // The STRENGTH type makes the tips window's result come back through SelectQualityTips to
        // OnSelectQualityTips.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sale_quality_tips_ui_window, true, (int)EQualitySelectType.STRENGTH, "");
    }

    bool IsClickQHBagItem( GameObject go )
    {
        // After a long press, the click that follows is ignored so it does not add one more unit.
        if (m_isPressHappen)
        {
            return false;
        }
        string name = go.name;

        // A tap on a cell adds one unit, and a tap on its check mark removes one from the parent
        // cell. The return value tells whether the widget was a bag cell.
        if (name.Substring(0, 4).Equals("item"))
        {
            int index = int.Parse(name.Substring(5));
            OnQHBagItemClicked(index, go.transform, 1);
            return true;
        }
        else if (name.Equals("icon_ticket"))
        {
            Transform trans = go.transform.parent.transform;
            int index = int.Parse(trans.name.Substring(5));
            OnQHBagItemClicked(index, trans, -1);
            return true;
        }
        return false;
    }

    void OnQHBagItemClicked( int index, Transform trans, int sign )
    {
        if (index >= m_bagItems.Count)
        {
            return;
        }
        
        FuWenBagItemSelect bi = m_bagItems[index];
        // For a removal the unit exp is negative, so the check is made on the total that would
        // remain.
        int provideExp = GetProvideExp(bi, (sign == 1));
        if (!CFuWenSys.CanAddExp(m_qhFuWens[m_curQHIndex], GetCurSelectedExp() + provideExp))//exp已达经验上限
        {
            WindowRoot.ShowTips(TextData.GetText(105001));
            return;
        }

        // Stored so that SetExp updates this cell's check mark and count.
        m_clickOrPressTrans = trans;
        SetExp(bi, sign);


    }

    void InitWindowDetail()
    {
        SetActive(GetTrans("fx_qianghuachenggong_ui"), false);
        // The left side goes first, because GetFuWenBagItems reads m_qhFuWens[m_curQHIndex] to
        // treat the target's own stack specially.
        RefreshLeftWindow();
        RefreshQHBag();
    }

    /// <summary>
    /// Draws the target's icon, quality, name with "+level", type text, exp text and slider. It
    /// returns early when the item info or the level config is missing.
    /// </summary>
    void SetRuneItem(CFuWenSys.CFuWenData fuwen, int curlevel)
    {
        zenrelin.ResItem itemData = fuwen.m_itemInfo;
        if (itemData == null)
        {
            return;
        }
        zenrelin.ResFuWenLevel cur_FuBenLvCfg = CFuWenSys.GetResFuBenLevel(curlevel);
        if (cur_FuBenLvCfg == null)
        {
            return;
        }

        Transform runeRootTrans = m_runeRootTrans;
        Transform iconTrans = GetTrans(runeRootTrans, "icon");
        Transform quality = GetTrans(runeRootTrans, "frame2");
        Transform runename = GetTrans(runeRootTrans, "rune_name");
        Transform runeshuxing = GetTrans(runeRootTrans, "rune_shuxing");
        Transform runeExp = GetTrans(runeRootTrans, "rune_exp");

        Transform slider = GetTrans(runeRootTrans, "slider");

        LoadIcon(iconTrans, itemData.icon);
        SetQulity(quality, itemData.quality);
        CheckGemIsCanShow(iconTrans, itemData, true, iconTrans);
        string name = WindowRoot.GetqulityColor(itemData.quality) + itemData.name;
        if (curlevel > 0)
        {
            name += "+" + curlevel;
        }
        SetLabel(runename, name);
        SetLabel(runeshuxing, TextData.GetText(185032, new string[] { CFuWenSys.GetFuWenTypeText(fuwen.m_baseData.m_attrType) }));

        // Exp figures come from the m_selectQHFuWen preview and not from the stored data, so the
        // label and slider follow the animation.
        int pre_UseExp = (int)m_selectQHFuWen.m_curExp; //本轮使用的经验值
        int full_Exp = (int)m_selectQHFuWen.m_fullExp;
        string expcHash = "[05d300]" + TextData.GetText(185033) + ": " + curlevel + " (" + pre_UseExp + "/" + full_Exp + ")";
        SetLabel(runeExp, expcHash);
        float useExpPercent = m_selectQHFuWen.m_curExp / m_selectQHFuWen.m_fullExp;
        SetSlider(slider, useExpPercent);

    }

    void SetBaseAttr(CFuWenSys.CFuWenData data, EquipPos pos, int level)
    {
        // Attribute text is built against the equipment now equipped at that position.
        EquipData equipData = EquipSys.Instance.GetEquipedEquip((int)pos);
        SetLabel(m_baseAttrLabelTrans, CFuWenSys.GetBaseAttrText(data, pos, equipData, level, true));
    }

    void SetTaoZhuangDetail(CFuWenSys.CFuWenData data, EquipPos pos, int level)
    {
        // Uses the first set entry: it shows every member grayed in its "rune<attrType>" slot,
        // then ungrays those owned at this position. Without set data the section is hidden.
        if (data.m_baseData.m_taoZhuangAttrList.Count > 0)
        {
            SetActive(m_taozhuangRootTrans, true);
            for (int i = 0; i < data.m_baseData.m_taoZhuangAttrList[0].Runeid.Count; ++i)
            {
                CFuWenSys.CFuWenData tempFw = new CFuWenSys.CFuWenData(data.m_baseData.m_taoZhuangAttrList[0].Runeid[i], 0, 0, 0);
                Transform t = GetTrans(m_taozhuangRootTrans, "rune" + tempFw.m_baseData.m_attrType);
                SetGray(t, true, false);
                SetSprite(GetTrans(t, "icon"), tempFw.m_itemInfo.icon);
                SetQulity(GetTrans(t, "frame2"), tempFw.m_itemInfo.quality);
            }
            List<CFuWenSys.CFuWenData> ownedFuWens = CFuWenSys.GetOwnedFuWenInSameSuitsByID(data.m_baseData.m_ID, pos, CFuWenSys.Instance.GetOwnHoleMap());

 
            for (int i = 0; i < ownedFuWens.Count; ++i)
            {
                Transform t = GetTrans(m_taozhuangRootTrans, "rune" + ownedFuWens[i].m_baseData.m_attrType);
                SetGray(t, false, false);
            }
            SetLabel(m_taozhuangAttrLabelTrans, CFuWenSys.GetTaoZhuangAttrText(data, pos, CFuWenSys.Instance.GetOwnHoleMap(), level, false, false));
        }
        else
        {
            SetActive(m_taozhuangRootTrans, false);
        }
    }
    
    void RefreshLeftWindow()
    {
        m_qhFuWens.Clear();
        // A FuWen opened from the bag is listed alone. For one at a position, every open hole
        // holding data is listed.
        if (m_item.m_pos == EquipPos.None)
        {
            m_qhFuWens.Add(m_item);
        }
        else
        {
            Dictionary<int, CFuWenSys.CHoleData> holeDatas = CFuWenSys.Instance.GetHoleDataByPos(m_item.m_pos);
            foreach (CFuWenSys.CHoleData hd in holeDatas.Values)
            {
                if (hd.m_open && hd.m_data != null)
                {
                    m_qhFuWens.Add(hd.m_data);
                }
            }
        }
        if (m_qhFuWens.Count <= 0)
        {
            return;
        }
        // Finds m_item in the list; if none matches, m_curQHIndex keeps its earlier value, which
        // is 0 right after opening.
        for (int i = 0; i < m_qhFuWens.Count; ++i)
        {
            if (m_item.m_baseData.m_ID == m_qhFuWens[i].m_baseData.m_ID
                && m_item.m_baseData.m_level == m_qhFuWens[i].m_baseData.m_level
                && m_item.m_baseData.m_caseID == m_qhFuWens[i].m_baseData.m_caseID)
            {
                m_curQHIndex = i;
                break;
            }
        }
        if (m_curQHIndex >= m_qhFuWens.Count)
        {
            return;
        }
        RefreshQHArrow();
        SetQHFuWen(-1);
        RefreshQHWindow(m_curQHIndex, m_item.m_baseData.m_level);
    }
    void RefreshQHArrow()
    {
        // Each arrow shows only when a move in that direction is possible.
        Transform tArrowL = GetTrans(m_leftRootTrans, "qharrowL");
        Transform tArrowR = GetTrans(m_leftRootTrans, "qharrowR");

        SetActive(tArrowL, m_curQHIndex > 0);
        SetActive(tArrowR, m_curQHIndex < (m_qhFuWens.Count - 1));
    }

    /// <summary>
    /// Redraws the left panel at an explicit level; callers pass the stored level.
    /// </summary>
    void RefreshQHWindow( int index, int level )//most refresh in this func
    {
        if (index >= m_qhFuWens.Count)
        {
            return;
        }

        CFuWenSys.CFuWenData fuwen = m_qhFuWens[index];

        SetRuneItem(fuwen, level);    
        SetBaseAttr(fuwen, m_Pos, level);
        SetTaoZhuangDetail(fuwen, m_Pos, level);
    }

    /// <summary>
    /// Redraws the left panel at the preview level while the bar is playing.
    /// </summary>
    void RefreshQHWindowWhenExpAnimal()
    {
        if (m_curQHIndex >= m_qhFuWens.Count)
        {
            return;
        }

        CFuWenSys.CFuWenData fuwen = m_qhFuWens[m_curQHIndex];
        SetRuneItem(fuwen, m_selectQHFuWen.m_lv);
        SetBaseAttr(fuwen, m_Pos, m_selectQHFuWen.m_lv);
        SetTaoZhuangDetail(fuwen, m_Pos, m_selectQHFuWen.m_lv);
    }

    /// <summary>
    /// Scroll view cell filler. Renaming the cell "item_&lt;index&gt;" is what click and press
    /// handling parse to find the entry.
    /// </summary>
    void InitBagItem(Transform trans, int index)
    {
        if (index >= m_bagItems.Count)
        {
            return;
        }
        trans.name = "item_" + index;
        Transform iconTrans = GetTrans(trans, "icon");
        Transform qualityTrans = GetTrans(trans, "quality");
        Transform selectTrans = GetTrans(trans, "icon_ticket");

        FuWenBagItemSelect bagItem = m_bagItems[index];
        LoadIcon(iconTrans, bagItem.m_item.icon);
        SetQulity(qualityTrans, bagItem.m_item.quality);
        SetActive(selectTrans, bagItem.m_select);
        CheckGemIsCanShow(iconTrans, bagItem.m_item, true, iconTrans);

        //level num
        Transform numTrans = GetTrans(trans, "num");
        Transform selectNum = GetTrans(trans, "select_num");
        SetActive(selectNum, false);

        // FuWen with a level show "+level" and no count; all other entries show "picked/owned", or
        // just the owned count when nothing is picked.
        if (bagItem.m_data != null)
        {     
            if (bagItem.m_data.m_baseData.m_level > 0)
            {
                SetActive(numTrans, true);
                SetLabel(numTrans, "+" + bagItem.m_data.m_baseData.m_level);
            }
            else
            {
                SetActive(numTrans, false);
                SetActive(selectNum, true);
                if (bagItem.m_selectNum > 0)
                {
                    SetLabel(selectNum, bagItem.m_selectNum+"/"+bagItem.m_num);
                }
                else
                {
                    SetLabel(selectNum, bagItem.m_num);
                }
            }      
        }
        else
        {
            if (bagItem.m_item != null)
            {
                SetActive(numTrans, false);

                SetActive(selectNum, true);
                if (bagItem.m_selectNum > 0)
                {
                    SetLabel(selectNum, bagItem.m_selectNum + "/" + bagItem.m_num);
                }
                else
                {
                    SetLabel(selectNum, bagItem.m_num);
                }
            }
        }  
    }

    /// <summary>
    /// Selection callbacks handed to the scroll view. Their bodies are empty, and pick state is
    /// kept in FuWenBagItemSelect.
    /// </summary>
    void SelectedBagItem( Transform trans, int index )
    {
    }
    void UnSelectedBagItem( Transform trans, int index )
    {
    }

    /// <summary>
    /// Creates the scroll view once, with InitBagItem filling cells and ScrDragCallback reporting
    /// drags. Each call then rebuilds m_bagItems and resets the cell count with no selected cell.
    /// </summary>
    void RefreshQHBag()
    {
        if (m_bagScrollViewCS == null)
        {
            m_bagScrollViewCS = new List<CScrollConstruct>();
        }
        if (m_bagScrollView == null)
        {
            m_bagScrollView = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(m_bagScrollViewTrans.gameObject);
            m_bagScrollView.Init(m_bagScrollViewTrans, m_bagItem.gameObject, InitBagItem, SelectedBagItem, UnSelectedBagItem, 
                new Vector2(90, 90), new Vector2(4, 6), LimitScrollViewDirection.SVD_Vertical, true, ScrDragCallback);
        }
        GetQHBagItems();
        m_bagScrollView.InitItemCount(m_bagItems.Count, false);
        m_bagScrollView.SelectIndex = -1;
    }

    void GetQHBagItems()
    {
        if (m_bagItems == null)
        {
            m_bagItems = new List<FuWenBagItemSelect>();
        }
        // Plain materials are added before FuWen, and SortQHBagItem then sets the final order.
        m_bagItems.Clear();
        GetOtherBagItems();
        GetFuWenBagItems();
        SortQHBagItem();
    }

    /// <summary>
    /// Order: FuWen type first, then higher quality. FuWen of equal quality go by ascending ID;
    /// other items go by set and then ID, both descending, and finally by level, higher first.
    /// </summary>
    void SortQHBagItem()
    {
        int neg = -1;
        int pos = 1;
        m_bagItems.Sort(
            // ReSharper disable once ArrangeAnonymousMethodBrace
            (wbis1, wbis2)=>
            {
                if (wbis1.m_item.type == (int)ITEM_TYPE.E_ITEM_TYPE_FUWEN && wbis2.m_item.type != (int)ITEM_TYPE.E_ITEM_TYPE_FUWEN)
                {
                    return neg;
                }
                if (wbis1.m_item.type != (int)ITEM_TYPE.E_ITEM_TYPE_FUWEN && wbis2.m_item.type == (int)ITEM_TYPE.E_ITEM_TYPE_FUWEN)
                {
                    return pos;
                }
                if (wbis1.m_item.quality > wbis2.m_item.quality)//按品质排
                {
                    return neg;
                }
                if (wbis1.m_item.quality < wbis2.m_item.quality)
                {
                    return pos;
                }

                if (wbis1.m_item.type == (int)ITEM_TYPE.E_ITEM_TYPE_FUWEN)
                {
                    return wbis1.m_item.ID - wbis2.m_item.ID;
                }

                if (wbis1.m_item.set > wbis2.m_item.set)
                {
                    return neg;
                }
                else if (wbis1.m_item.set < wbis2.m_item.set)
                {
                    return pos;
                }

                if (wbis1.m_item.ID > wbis2.m_item.ID)
                {
                    return neg;
                }
                else if (wbis1.m_item.ID < wbis2.m_item.ID)
                {
                    return pos;
                }
                //排序规则 等级
                return -wbis1.m_data.m_baseData.m_level + wbis2.m_data.m_baseData.m_level;
            });
    }

    /// <summary>
    /// The target is the current list entry, or m_item when the list is empty. Every FuWen is
    /// skipped when either it or the target fails CheckFuWenAvailable.
    /// </summary>
    void GetFuWenBagItems()
    {
        CFuWenSys.CFuWenData currentItem;
        if (m_curQHIndex >= 0 && m_qhFuWens.Count > m_curQHIndex)
        {
            currentItem = m_qhFuWens[m_curQHIndex];
        }
        else
        {
            currentItem = m_item;
        }
        CFuWenSys.Instance.ForeachFuWen(
            // ReSharper disable once ArrangeAnonymousMethodBrace
            (ed) =>
            {
                if (!CFuWenSys.CheckFuWenAvailable(currentItem) || !CFuWenSys.CheckFuWenAvailable(ed.m_data))
                {
                    return;
                }
                // A level-0 FuWen whose ID and caseID match an existing entry adds 1 to that
                // entry's count instead of making a new entry.
                FuWenBagItemSelect bagItem = m_bagItems.Find(
                    // ReSharper disable once ArrangeAnonymousMethodBrace
                    (FuWenBagItemSelect item) =>
                    {
                        return item.m_data != null && ed.m_data.m_baseData.m_caseID == item.m_data.m_baseData.m_caseID && ed.m_data.m_baseData.m_ID == item.m_data.m_baseData.m_ID && ed.m_data.m_baseData.m_level <= 0;
                    });
                if (NullUtil.IsNull(bagItem))
                {
                    bagItem = new FuWenBagItemSelect();
                    bagItem.m_item = ed.m_data.m_itemInfo;
                    bagItem.m_data = ed.m_data;
                    bagItem.m_num = ed.m_num;
                    bagItem.m_selectNum = 0;
                    // When a FuWen equals the target and the target came from the bag, one unit
                    // stands for the target itself: a stack of several is listed with one fewer,
                    // and a lone copy is left out.
                    if (CFuWenSys.CheckFuWenEqual(ed.m_data, currentItem))
                    {
                        if (currentItem.m_pos == EquipPos.None)//背包点击而来的设定为单个
                        {
                            if (bagItem.m_num > 1)
                            {
                                bagItem.m_num--;//操作对象面板数量
                                m_bagItems.Add(bagItem);
                            }
                        }
                        else
                        {
                            m_bagItems.Add(bagItem);
                        }
                    }
                    else
                    {
                        m_bagItems.Add(bagItem);
                    }
                }
                else
                {
                    bagItem.m_num++;
                }
            });
    }

    void GetOtherBagItems()
    {
        // Every resource item whose type counts as an upgrade material is listed, with the owned
        // count taken from the pack.
        TortaDorList<zenrelin.ResItem> itemList = PackSys.CreateInstance().GetResItemList();
        for (int i = 0; i < itemList.Count; ++i)
        {
            if (CFuWenSys.CheckTypeIsUpgradeMaterial((ITEM_TYPE)itemList[i].type))
            {
                int ownedCount = PackSys.CreateInstance().GetItemByID(itemList[i].ID).num;
                FuWenBagItemSelect bagItem = new FuWenBagItemSelect();
                bagItem.m_item = itemList[i];
                bagItem.m_num = ownedCount;
                bagItem.m_selectNum = 0;
                m_bagItems.Add(bagItem);
            }
        }
    }
    /// <summary>
    /// Rebuilds the preview from the stored target; -1 means the stored level. fullExp is config
    /// exp times costc cut to an int, e.g. 120 * 1.5 = 180, and it is 0 when either config is
    /// missing.
    /// </summary>
    void SetQHFuWen(int lv = -1)
    {
        if (m_curQHIndex >= m_qhFuWens.Count)
        {
            return;
        }
        if (lv == -1)//on click
        {
            lv = m_qhFuWens[m_curQHIndex].m_baseData.m_level;
        }
        if (m_selectQHFuWen == null)
        {
            m_selectQHFuWen = new QHEquip();
        }
        CFuWenSys.CFuWenData fuwen = m_qhFuWens[m_curQHIndex];
        m_selectQHFuWen.m_ID = fuwen.m_baseData.m_ID;
        m_selectQHFuWen.m_equipConfig = fuwen.m_itemInfo;
        m_selectQHFuWen.m_lv = lv;
        m_selectQHFuWen.m_upgradeConfig = CFuWenSys.GetResFuBenLevel(m_selectQHFuWen.m_lv);
        m_selectQHFuWen.m_prevConfig = CFuWenSys.GetResFuBenLevel(m_selectQHFuWen.m_lv - 1);
        m_selectQHFuWen.m_nextConfig = CFuWenSys.GetResFuBenLevel(m_selectQHFuWen.m_lv + 1);
        m_selectQHFuWen.m_curExp = fuwen.m_baseData.m_exp;
        if (m_selectQHFuWen.m_upgradeConfig == null || m_selectQHFuWen.m_equipConfig == null)
        {
            m_selectQHFuWen.m_fullExp = 0;
            return;
        }
        m_selectQHFuWen.m_fullExp = (int)(m_selectQHFuWen.m_upgradeConfig.exp * m_selectQHFuWen.m_equipConfig.costc);
    }
    /// <summary>
    /// Zeroes every pick and m_exp. The bag is redrawn only when something had been picked; the exp
    /// queue is not touched.
    /// </summary>
    void ClearSelect()
    {
        bool refresh = false;
        for (int i = 0; i < m_bagItems.Count; i++)
        {
            if (m_bagItems[i].m_select == true)
            {
                refresh = true;
                m_bagItems[i].m_selectNum = 0;

            }
        }
        m_exp = 0;
        if (refresh)
        {
            RefreshQHBag();
        }
    }

    /// <summary>
    /// Shows the text on the first inactive child under AnimRoot and restarts its tweens over 0.5
    /// s, or 0.35 s at double speed. Nothing happens when every child is already active.
    /// </summary>
    void PlaySingelEquipAnim(string str, bool isDoubleSpeed = false)
    {
        Transform animRootTrans = GetTrans(m_runeRootTrans, "AnimRoot");
        for (int i = 0; i < animRootTrans.childCount; ++i)
        {
            Transform t = animRootTrans.GetChild(i);
            bool state = NGUITools.GetActive(t.gameObject);
            if (!state)
            {
                SetActive(t, true);
                SetLabel(t, str);
                UITweener[] twens = t.GetComponents<UITweener>();
                for (int j = 0; j < twens.Length; ++j)
                {
                    twens[j].duration = 0.5f;
                    if (isDoubleSpeed)
                    {
                        twens[j].duration = 0.35f;
                    }
                    twens[j].ResetToBeginning();
                    twens[j].Play();
                }
                return;
            }
        }
    }

    public override void SetScrollViewCanDrag( bool canDrag )
    {
        base.SetScrollViewCanDrag(canDrag);
        // The call is forwarded only after RefreshQHBag has created the bag scroll view.
        if (m_bagScrollView != null )
        {
            m_bagScrollView.SetCanDrag(canDrag);
        }
    }
}
