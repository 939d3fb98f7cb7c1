/*
 * Runs a window that picks one attribute slot of the equipped mount item at a position (right
 * panel), draws a result from another item's attributes (left panel) and offers to save it. On
 * open it reads the static SelectMountEquip, looks up the equipped item at the same slot position,
 * fills both panels and preselects a slot. Clicking a property sets the 1-based m_selectProp.
 * Starting sends a request whose callback gives a 1-based index into the left attributes, and a
 * coroutine cycles a highlight over the left rows until it lands there. NowState then decides what
 * each later click does.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MountEquipJinglianWindow : WindowRoot
{
    /// <summary>
    /// Left-side item; it must be set before the window opens, since InitWindowDetail closes the
    /// window when it is null, and Reset clears it on every close.
    /// </summary>
    public static EquipData SelectMountEquip = null;
    /// <summary>
    /// Right-side item: the one equipped at the same table position as SelectMountEquip. Its
    /// attribute slot m_selectProp is the one being replaced.
    /// </summary>
    private EquipData posMountEquip = null;
    // 净连完成按钮
    private Transform jinglianFinish;
    //保存净连属性对比框内容按钮
    private Transform salebtn2;
    // 是否保存按钮
    private Transform salebtn;
    //当前属性
    private Transform nowAttr;
    //刷新后属性
    private Transform newAttr;
    // 左边装备
    private Transform leftTrans = null;
    // 右边装备
    private Transform rightTrans = null;
    // 开始净连按钮
    private Transform salebtn_kaishi = null;
    // 战力提升
    private Transform zhanlitisheng = null;
    // 左边属性list
    private List<Transform> m_leftPropertys = null;
    // 右边属性list
    private List<Transform> m_rightPropertys = null;
    // 选中的属性
    private int m_selectProp = 0;
    // 选中属性右边
    private Transform m_selectPropTrans = null;
    // 动态背景
    private Transform animation_ui_root;
    // 静态背景
    private Transform background_ui_root;
    //切换属性动画
    private Transform m_chooseTrans;
    /// <summary>
    /// Effect under m_chooseTrans. It is hidden while the highlight cycles and shown by EndPlay
    /// once the result row is reached.
    /// </summary>
    private Transform fx_jinglian_youshan;
    /// <summary>
    /// Completion effect, shown only after a successful save and hidden again on every open.
    /// </summary>
    private Transform fx_jinglianwangcheng;
    //净连结果面板缩放动效
    private TweenScale m_JLTweenSale = null;
    //窗口界面状态
    private JLWindowState NowState = JLWindowState.BeginState;
    /// <summary>
    /// 1-based index into SelectMountEquip.m_attrAdv returned by the request callback. EndPlaying
    /// and EndPlay subtract one to reach the row and the attribute.
    /// </summary>
    private int newAttrId;

    /// <summary>
    /// Click gate. BeginState accepts close, start and property clicks. PlayingState turns any
    /// click into a skip. JingLianOverState accepts only the two save buttons. PlayingEndState
    /// ignores everything until the delayed close.
    /// </summary>
    private enum JLWindowState
    {
        BeginState = 0,
        PlayingState = 1,
        JingLianOverState = 2,
        PlayingEndState = 3
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetUIElement();
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    /// <summary>
    /// Caches every widget the window touches, so later methods only toggle and fill these
    /// references.
    /// </summary>
    private void SetUIElement()
    {
        background_ui_root = GetTrans(transform, "background_ui_root");
        animation_ui_root = GetTrans(transform, "animation_ui_root");

        leftTrans = GetTrans(transform, "left");
        rightTrans = GetTrans(transform, "right");

        // Rows are collected in child order, so list index i is paired with attribute index i in
        // the panel fill loops and with index-1 in the highlight code.
        Transform temp1 = GetTrans(leftTrans, "property");
        m_leftPropertys = new List<Transform>();
        if (temp1 != null)
        {
            for (int i = 0; i < temp1.childCount; i++)
            {
                m_leftPropertys.Add(temp1.GetChild(i));
            }
        }
        Transform temp2 = GetTrans(rightTrans, "property");
        m_rightPropertys = new List<Transform>();
        if (temp2 != null)
        {
            for (int i = 0; i < temp2.childCount; i++)
            {
                m_rightPropertys.Add(temp2.GetChild(i));
            }
        }

        salebtn_kaishi = GetTrans(transform, "salebtn_kaishi");
        m_chooseTrans = GetTrans(transform, "chooseTrans");
        fx_jinglian_youshan = GetTrans(m_chooseTrans, "fx_jinglian_youshan");

        jinglianFinish = GetTrans(transform, "jinglianFinish");
        salebtn2 = GetTrans(jinglianFinish, "salebtn2");
        salebtn = GetTrans(jinglianFinish, "salebtn");
        zhanlitisheng = GetTrans(jinglianFinish, "zhanlitisheng");

        nowAttr = GetTrans(jinglianFinish, "nowAttr");
        newAttr = GetTrans(jinglianFinish, "newAttr");

        fx_jinglianwangcheng = GetTrans(transform, "fx_jinglianwangcheng");

        m_JLTweenSale = GetTrans(jinglianFinish, "ui_root").GetComponent<TweenScale>();

        // The label on the save button shows a configured value from ConstantsData entry 501605.
        SetLabel(GetTrans(salebtn, "label2"), ConstantsData.GetValue(501605).ToString(), true);
    }


    /// <summary>
    /// Opening resets the visuals that the save path hides or shows: both backgrounds on,
    /// completion effect off. It then builds the contents. Closing always ends with Reset, so the
    /// next open needs a fresh SelectMountEquip.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 1)
    {
        InitCamera(open);
        base.InitWindow(open, state);

        if (open)
        {
            SetActive(background_ui_root, true);
            SetActive(animation_ui_root, true);

            SetActive(fx_jinglianwangcheng, false);

            InitWindowDetail();
        }
        else
        {
            // With both real-time memory-clear flags set, running coroutines are not stopped here.
            if (GameRoot.Clear_Memory_RealTime && Constants.CLEAR_MEMORY_REALTIME)
            {

            }
            else
            {
                StopAllCoroutines();
            }

            Reset();
        }
    }

    private void Reset()
    {
        SelectMountEquip = null;
        posMountEquip = null;
        m_selectProp = 0;
        m_selectPropTrans = null;
    }

    /// <summary>
    /// Closes instead of showing when there is no left item or nothing is equipped at its position.
    /// Otherwise it returns to BeginState, with the result panel and highlight hidden and the start
    /// button grayed until a property is selected.
    /// </summary>
    private void InitWindowDetail()
    {
        if (SelectMountEquip == null)
        {
            InitWindow(false);
            return;
        }
        posMountEquip = MountSys.Instance.GetMunEquipDataByPos(SelectMountEquip.m_tableData.pos);
        if (posMountEquip == null)
        {
            InitWindow(false);
            return;
        }
        NowState = JLWindowState.BeginState;

        SetActive(salebtn_kaishi, true);
        SetActive(salebtn2, false);
        SetActive(salebtn, false);
        SetActive(jinglianFinish, false);
        SetActive(m_chooseTrans, false);
        SetGray(salebtn_kaishi, true);
        SetLabel(GetTrans(salebtn_kaishi, "btn_title_label"), TextData.GetText(2000555));
        SetRightEquip();
        SetLeftEquip();

        //默认选择第一个属性
        SelectDefProperty();
    }

    /// <summary>
    /// Right rows list every entry of m_attrAdv, including ones whose attradv_id is -1. The
    /// selection background, button and new markers start hidden; IsClickProperty later toggles bg
    /// and btn2.
    /// </summary>
    private void SetRightEquip()
    {
        Transform iconTrans = GetTrans(rightTrans, "EquipIconItem");
        SetQulity(GetTrans(iconTrans, "quality"), posMountEquip.m_mountEquipQuality);
        LoadIcon(GetTrans(iconTrans, "ico"), posMountEquip.m_tableData.icon);
        SetLabel(GetTrans(iconTrans, "label_star"), GetEquipStarText(posMountEquip.m_tableData.star));
        SetLabel(GetTrans(iconTrans, "zdl"), posMountEquip.m_score);
        string name = TortaDorString.LinkString(GetqulityColor(posMountEquip.m_tableData.quality), GetEquipPinJieText(posMountEquip.m_promotionLv), posMountEquip.m_tableData.name);
        SetLabel(GetTrans(rightTrans, "label_name"), name);
        
        Transform temp = null;
        for (int i = 0; i < m_rightPropertys.Count; i++)
        {
            temp = m_rightPropertys[i];
            if (posMountEquip.m_attrAdv != null && posMountEquip.m_attrAdv.Count > i)
            {
                SetActive(temp, true);
                SetLabel(GetTrans(temp, "label"), MountSys.Instance.GetMountAttrAdvText(posMountEquip.m_attrAdv[i]));
                SetActive(GetTrans(temp, "bg"), false);
                SetActive(GetTrans(temp, "btn2"), false);
                SetActive(GetTrans(temp, "arraw"), false);

                SetActive(GetTrans(temp, "label_new"), false);
            }
            else
            {
                SetActive(temp, false);
            }
        }
    }

    /// <summary>
    /// Unlike the right side, left rows skip entries with attradv_id -1. Rows beyond the attribute
    /// count are hidden.
    /// </summary>
    private void SetLeftEquip()
    {
        Transform leftIconTrans = GetTrans(leftTrans, "EquipIconItem");
        SetQulity(GetTrans(leftIconTrans, "quality"), SelectMountEquip.m_mountEquipQuality);
        LoadIcon(GetTrans(leftIconTrans, "ico"), SelectMountEquip.m_tableData.icon);
        SetLabel(GetTrans(leftIconTrans, "label_star"), GetEquipStarText(SelectMountEquip.m_tableData.star));
        SetLabel(GetTrans(leftIconTrans, "zdl"), SelectMountEquip.m_score);
        string name = TortaDorString.LinkString(GetqulityColor(SelectMountEquip.m_tableData.quality), GetEquipPinJieText(SelectMountEquip.m_promotionLv), SelectMountEquip.m_tableData.name);
        SetLabel(GetTrans(leftTrans, "label_name"), name);


        Transform leftTemp = null;
        for (int i = 0; i < m_leftPropertys.Count; i++)
        {
            leftTemp = m_leftPropertys[i];
            if (SelectMountEquip.m_attrAdv != null && SelectMountEquip.m_attrAdv.Count > i && SelectMountEquip.m_attrAdv[i].attradv_id != -1)
            {
                SetActive(leftTemp, true);
                SetLabel(GetTrans(leftTemp, "label"), MountSys.Instance.GetMountAttrAdvText(SelectMountEquip.m_attrAdv[i]));
                SetActive(GetTrans(leftTemp, "bg"), false);
            }
            else
            {
                SetActive(leftTemp, false);
            }
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);

        if (gb == null)
            return;

        // Once a save has succeeded, clicks are dropped so the pending delayed close runs
        // undisturbed.
        if (NowState == JLWindowState.PlayingEndState)
            return;

        // Any non-null click during the spin jumps straight to the final position.
        if (NowState == JLWindowState.PlayingState)
        {
            EndPlaying();
            return;
        }

        // In the result state only the two panel buttons act; closebtn and property clicks fall
        // through to the return.
        if (NowState == JLWindowState.JingLianOverState)
        {
            switch (gb.name)
            {
                case "salebtn2":      //保存净连属性对比框内容按钮
                    SaveAttr(false);
                    break;
                case "salebtn":          // 是否保存按钮
                    SaveAttr(true);
                    break;
            }
            return;
        }
        switch (gb.name)
        {
            case "closebtn":
                InitWindow(false);
                break;
            case "salebtn_kaishi":       // 开始净连
                StarJingLian();
                break;
        }

        // Property clicks are checked after the named buttons because their names follow the
        // pattern "property" plus one character rather than a fixed name.
        if (IsClickProperty(gb))
            return;
    }

    /// <summary>
    /// Saving calls MEquipQuenchingAfter with the equipped item's id and the selected slot. On
    /// success it blocks further clicks, swaps the backgrounds for the completion effect and closes
    /// 0.5 s later. Discarding closes immediately.
    /// </summary>
    private void SaveAttr(bool isSave)
    {
        if (isSave)
        {
            MountSys.Instance.MEquipQuenchingAfter(2, posMountEquip.m_equipID.equip_id, m_selectProp, () =>
           {
               NowState = JLWindowState.PlayingEndState;
               SetActive(background_ui_root, false);
               SetActive(animation_ui_root, false);

               SetActive(fx_jinglianwangcheng, true);
               StartCoroutine(DelayCloseWindow());
           });
            return;
        }
        InitWindow(false);
    }

    private IEnumerator DelayCloseWindow()
    {
        yield return new WaitForSeconds(0.5f);
        InitWindow(false);
    }

    //开始净连
    private void StarJingLian()
    {
        // Requires a selected slot (m_selectProp 0 means none) that fits the right item's list.
        // For example, m_selectProp 3 needs at least 3 attributes.
        if (m_selectProp == 0 || posMountEquip == null || posMountEquip.m_attrAdv == null || posMountEquip.m_attrAdv.Count < m_selectProp)
            return;
        // Sends the right item's id and slot together with the left item's equip and case ids. The
        // animation starts only from the callback.
        MountSys.Instance.MEquipQuenching(posMountEquip.m_equipID.equip_id, m_selectProp,
             SelectMountEquip.m_equipID.equip_id, SelectMountEquip.m_equipID.case_id, (int newId) =>
             {
                 newAttrId = newId;
                 StartCoroutine(ShowJingLianResult(newAttrId));
             });
    }

    //播放动画
    private IEnumerator ShowJingLianResult(int endIndex)
    {
        // Grays the start button and sets its label to text 2000557 while the highlight cycles.
        NowState = JLWindowState.PlayingState;
        SetGray(salebtn_kaishi, true);
        SetLabel(GetTrans(salebtn_kaishi, "btn_title_label"), TextData.GetText(2000557));

        // Counts left attributes that are non-null and not -1, which is the number of positions
        // the highlight cycles through.
        int totalCount = 0;

        for (int i = 0; i < SelectMountEquip.m_attrAdv.Count; i++)
        {
            if (SelectMountEquip.m_attrAdv[i] != null && SelectMountEquip.m_attrAdv[i].attradv_id != -1)
            {
                totalCount++;
            }
        }


        int curIndex = 0;
        // If the returned index lies outside 1..totalCount, there is no spin and it goes straight
        // to EndPlaying.
        if (endIndex >= 1 && endIndex <= totalCount)
        {
            SetActive(m_chooseTrans, true);
            SetActive(fx_jinglian_youshan, false);

            // ConstantsData 501606 is read in milliseconds. The loop keeps going until that time
            // has passed and also until the highlight sits on endIndex. With totalCount 3 and
            // endIndex 2, it visits 1,2,3,1,2… and stops on the first 2 after the deadline.
            float playTime = Time.realtimeSinceStartup + ConstantsData.GetValue(501606) / 1000.0f;
            do
            {
                curIndex++;
                if (curIndex > totalCount)
                {
                    curIndex = 1;
                }
                // Each step moves the highlight to the matching left row, shifted by offPos, then
                // waits 0.05 s.
                m_chooseTrans.localPosition = m_leftPropertys[curIndex - 1].localPosition + offPos;

                yield return speed;
            } while (Time.realtimeSinceStartup < playTime || curIndex != endIndex);
        }
        EndPlaying();
    }

    //结束播放
    private void EndPlaying()
    {
        // Stopping all coroutines ends the cycling loop when a click skips it. The highlight is
        // then placed on the final row at once.
        StopAllCoroutines();
        NowState = JLWindowState.JingLianOverState;
        SetActive(m_chooseTrans, true);
        m_chooseTrans.localPosition = m_leftPropertys[newAttrId - 1].localPosition + offPos;

        StartCoroutine(EndPlay());
    }

    /// <summary>
    /// Staged reveal: the effect appears after 0.2 s and the comparison panel after another 0.3 s,
    /// with its scale tween restarted from the beginning.
    /// </summary>
    private IEnumerator EndPlay()
    {
        yield return new WaitForSeconds(0.2f);


        SetActive(fx_jinglian_youshan, true);

        yield return new WaitForSeconds(0.3f);
        
        SetActive(salebtn2, true);
        SetActive(salebtn, true);
        SetActive(jinglianFinish, true);

        if (m_JLTweenSale != null)
        {
            m_JLTweenSale.ResetToBeginning();
            m_JLTweenSale.enabled = true;
        }

        // nowAttr shows the right item's selected slot and newAttr shows the drawn left attribute,
        // both converted from 1-based indices.
        SetLabel(nowAttr, MountSys.Instance.GetMountAttrAdvText(posMountEquip.m_attrAdv[m_selectProp - 1]));
        SetLabel(newAttr, MountSys.Instance.GetMountAttrAdvText(SelectMountEquip.m_attrAdv[newAttrId - 1]));

        // For example, a current score of 120 and a new score of 150 gives an offset of 30 and
        // shows the up widgets. Equal scores also show the up widgets, with 0.
        int nowTempScore = posMountEquip.m_attrAdv[m_selectProp - 1].attradv_score;
        int newTempScore = SelectMountEquip.m_attrAdv[newAttrId - 1].attradv_score;
        int offsetScore = Mathf.Abs(nowTempScore - newTempScore);

        SetActive(GetTrans(zhanlitisheng, "offsetNumDown"), nowTempScore > newTempScore);
        SetActive(GetTrans(zhanlitisheng, "DownIcon"), nowTempScore > newTempScore);
        SetActive(GetTrans(zhanlitisheng, "offsetNum"), nowTempScore <= newTempScore);
        SetActive(GetTrans(zhanlitisheng, "upIcon"), nowTempScore <= newTempScore);

        SetLabel(GetTrans(zhanlitisheng, "offsetNumDown"), offsetScore);
        SetLabel(GetTrans(zhanlitisheng, "offsetNum"), offsetScore);

        SetActive(salebtn_kaishi, false);
    }

    /// <summary>
    /// Handles a property click when the name is exactly nine characters and starts with
    /// "property". The ninth character is parsed as the 1-based slot, so "property3" selects slot
    /// 3. Clicking the already selected slot returns true without changes. Otherwise only the
    /// clicked right row shows its bg and btn2, and the start button is enabled.
    /// </summary>
    private bool IsClickProperty(GameObject gb)
    {
        string name = gb.name;
        if (name.Length == 9 && name.Substring(0, 8).Equals("property"))
        {
            int temp = int.Parse(name.Substring(8));
            if (temp == m_selectProp)
                return true;
            m_selectProp = temp;
            m_selectPropTrans = gb.transform;

            for (int i = 0; i < m_rightPropertys.Count; i++)
            {
                Transform tempTrans = m_rightPropertys[i];
                SetActive(GetTrans(tempTrans, "bg"), tempTrans == gb.transform);
                SetActive(GetTrans(tempTrans, "btn2"), tempTrans == gb.transform);
            }

            SetGray(salebtn_kaishi, false);
            SetLabel(GetTrans(salebtn_kaishi, "btn_title_label"), TextData.GetText(2000556));
            return true;
        }
        return false;
    }
    //选择空属性
    private void SelectDefProperty()
    {
        // Finds the first right attribute whose attradv_id is -1. Index 0 doubles as "not found",
        // so an empty first slot is not preselected either.
        int index = 0;
        for (int i = 0; i < posMountEquip.m_attrAdv.Count; i++)
        {
            if (posMountEquip.m_attrAdv[i].attradv_id == -1)
            {
                index = i;
                break;
            }
        }
        if (index > 0 && m_rightPropertys != null && m_rightPropertys.Count > index)
        {
            IsClickProperty(m_rightPropertys[index].gameObject);
        }
    }

    /// <summary>
    /// One cached wait object is reused for every highlight step.
    /// </summary>
    WaitForSeconds speed = new WaitForSeconds(0.05f);
    /// <summary>
    /// Added to a left row's localPosition to place m_chooseTrans on that row.
    /// </summary>
    Vector3 offPos = new Vector3(-239, 68, 0);
}
