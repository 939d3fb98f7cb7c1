/*
 * Runs a tabbed mount-equipment window whose panels raise one selected equip by awakening (tab 1),
 * advancing (tab 2) or promoting (tab 4). InitWindow takes the tab from its state argument, and
 * InitWindowDetail shows that panel and runs its refresh chain. HandleWidgetClick routes widget
 * clicks by GameObject name to tab switching, arrows, checkboxes, material popups or upgrade
 * requests. The static SelectMountEquip and NowShowMountID are the shared state the refreshes
 * read, and server replies replace SelectMountEquip before redrawing. Per-tab checkboxes,
 * CheckCanBuyMall and GetNeedMallPrice decide whether a request asks to buy missing materials, and
 * float deadlines block repeat awaken and advance requests for one second.
 */
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;
using System;

/// <summary>
/// Tab ids 1, 2 and 4 index both the panel switch and the tab1, tab2 and tab4 child transforms; id
/// 3 is accepted by InitWindowDetail but draws nothing.
/// </summary>
public class MountEquipUpWindow : TopBarRoot
{
    // Open states (tabs): 1 觉醒, 2 进阶, 4 升品.
    public const int WIN_STATE_AWAKE_UP = 1;
    /// <summary>
    /// These values arrive as InitWindow's state and become m_btnChooseIndex, which
    /// CheckCanBuyMall, GetNeedMallPrice and IsClickEquipItem also branch on.
    /// </summary>
    public const int WIN_STATE_JINJIE = 2;
    public const int WIN_STATE_SHENG_PIN = 4;

    /// <summary>
    /// NumGreen marks bare new or preview values and NumWhite the labeled current values;
    /// DefaultDescrip replaces every value when GetAttr runs in description mode.
    /// </summary>
    const string NumGreen = "[19d42b]";      //数值颜色
    const string NumWhite = "[f6f5ff]";
    const string DefaultDescrip = "--";

    /**************************改进绘制*******************************/
    Transform m_tabTrans = null;     //标签按钮组
    /// <summary>
    /// Built over the tab container in SetUIElement; RefreshBtnGroup clicks the matching tab child
    /// through it so the highlighted tab follows m_btnChooseIndex.
    /// </summary>
    TortaDorButtonGroup m_buttonGroup;  //按钮组
    /// <summary>
    /// Besides choosing the panel, this id selects the VIP threshold and shortage lookup in
    /// CheckCanBuyMall and GetNeedMallPrice, so it must be set before those run.
    /// </summary>
    int m_btnChooseIndex = 1;      //选中的按钮组的按钮
    /// <summary>
    /// Star cap for RefreshAttrUnActived: at or above it the unactivated list is blanked, below it
    /// thresholds run up to this value in steps of Constent_501604.
    /// </summary>
    const int maxStar = 15;

    /// <summary>
    /// All transform lookups happen once here, after the base window is created; later refreshes
    /// use the cached references.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetUIElement();
        SetEventHandler();
    }

    /// <summary>
    /// Only the awaken attribute scroll view is released, and only if RefreshJXAttrScrollView has
    /// already created it.
    /// </summary>
    protected override void ClearMemory()
    {
        if (m_jxAttrscrollView != null)
        {
            m_jxAttrscrollView.ClearAndDestoryFromMemory();
        }
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    Transform m_jxTrans = null;
    Transform m_jxItem = null;
    TortaDorScollView m_jxAttrscrollView = null;
    Transform m_jxAttrscrollViewRootNode = null;
    List<CScrollConstruct> m_jxAttrscrollViewCS = null;
    /// <summary>
    /// Cell size handed to both scroll constructs built from the attrlabel template in
    /// SetUIElement.
    /// </summary>
    Vector2 m_jxAttrScale = new Vector2(380f, 5f);
    /// <summary>
    /// Index into m_jxEquips of the equip on the awaken panel; OnJXArrowClicked clamps it and the
    /// per-index refreshes check it against Count before use.
    /// </summary>
    int m_curJXIndex = 0;
    bool m_jxBuyItem = false;
    /// <summary>
    /// Starts true; AwakeStageReq sends buy type 1 only while this is true and CheckCanBuyMall
    /// passes.
    /// </summary>
    bool m_jxCheckBoxClick = true; //购买
    /// <summary>
    /// Rebuilt by RefreshJXScrollView() from SelectMountEquip alone, so it holds at most that one
    /// equip, and none when it is not at m_pos 0 or fails the availability or getequip checks.
    /// </summary>
    List<EquipData> m_jxEquips = null;    

    //升级
    Transform gapTrans = null;              //间隙条
    Transform progressTrans = null;         //进度条
    UISprite expSprite = null;              //经验图片
    /// <summary>
    /// Clones of gapTrans made by RefreshAwakeStage; they are kept across refreshes and reused, and
    /// surplus ones are hidden rather than destroyed.
    /// </summary>
    List<GameObject> positionsList = new List<GameObject>();    //进度条间隙位置

    /// <summary>
    /// Both scroll constructs come from the same attrlabel template with the same cell size; their
    /// list order, 0 then 1, is what the CScrollGet indices in RefreshJXAttrScrollView refer to.
    /// </summary>
    void SetUIElement()
    {
        m_tabTrans = GetTrans("tab");
        m_buttonGroup = new TortaDorButtonGroup(m_tabTrans, true);

        m_jxTrans = GetTrans("juexing");
        m_jxItem = GetTrans(m_jxTrans, "content_left");
        m_jxAttrscrollViewRootNode = GetTrans(GetTrans(m_jxTrans, "content_right"), "scroll_view_root");
        Transform attrlabel = GetTrans(m_jxTrans, "attrlabel");
        SetActive(attrlabel, false);
        var attrActived = new CScrollConstruct(attrlabel.gameObject, m_jxAttrScale);
        var attrUnActived = new CScrollConstruct(attrlabel.gameObject, m_jxAttrScale);
        m_jxAttrscrollViewCS = new List<CScrollConstruct>();
        m_jxAttrscrollViewCS.Add(attrActived);
        m_jxAttrscrollViewCS.Add(attrUnActived);

        m_equipTrans = new List<Transform>();
        m_jinjieTrans = GetTrans("jinjie");
        // Slots equip1 to equip10 are looked up and missing ones skipped, so list position matches
        // slot number only while the names are contiguous; RefreshEquips reads entries 0 to 5.
        for (int i = 1; i <= 10; i++)
        {
            Transform equip = GetTrans(m_jinjieTrans, "equip" + i);
            if (equip != null)
            {
                m_equipTrans.Add(equip);
            }
        }

        m_combatValue = GetTrans(GetTrans("zdl_root"), "value");
        
        //升品
        mount_shengpinTrans = GetTrans("shengpin");
        m_shengpinequipTrans = new List<Transform>();
        // RefreshEquips indexes entries 0 to 5 of this list directly, so the promotion panel needs
        // all six slots equip1 to equip6.
        for (int i = 1; i <= 6; i++)
        {
            Transform equip = GetTrans(mount_shengpinTrans, "equip" + i);
            if (equip != null)
            {
                m_shengpinequipTrans.Add(equip);
            }
        }

        m_shengpincombatValue = GetTrans(GetTrans(mount_shengpinTrans, "zdl_root"), "value");

        // Replaces the field's default of 3 with the configured value that RefreshAttrUnActived
        // uses as its star step.
        Constent_501604 = (int)ConstantsData.GetValue(501604);
    }

    void SetEventHandler()
    {
    }

    /// <summary>
    /// On open, the state picks the tab: the tab button is highlighted before InitWindowDetail
    /// draws the panel, then ReSetTab hides and repacks the tabs the selected equip cannot use.
    /// Closing clears m_showMountId so the next open rebuilds the mount model even for the same
    /// mount.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 1)
    {
        InitCamera(open, true, true);
        base.InitWindow(open, state);
        if (open)
        {
            SetActive(GetTrans("helpBtn"), false);
            m_btnChooseIndex = state;
            RefreshBtnGroup();
            InitWindowDetail();
            InitTopBar();

            ReSetTab(false);

            SetBackGroundCameraWithWndLayer();
        }
        else
        {
            m_showMountId = 0;
        }


    }

    /// <summary>
    /// Shows exactly one of the three panel roots and runs that panel's refresh; tab 3 and unknown
    /// ids change nothing, leaving whichever panel was shown before.
    /// </summary>
    void InitWindowDetail()
    {
        switch (m_btnChooseIndex)
        {
            case 1:
                SetActive(m_jxTrans, true);
                SetActive(m_jinjieTrans, false);
                SetActive(mount_shengpinTrans, false);
                StopAllCoroutines();
                RefreshJXScrollView();
                RefreshJXAttrScrollView();
                break;
            case 2:
                SetActive(m_jxTrans, false);
                SetActive(m_jinjieTrans, true);
                SetActive(mount_shengpinTrans, false);
                RefreshEquipJinjie();
                break;
            case 3:
                break;
            case 4:
                SetActive(m_jxTrans, false);
                SetActive(m_jinjieTrans, false);
                SetActive(mount_shengpinTrans, true);
                RefreshEquipShengPin();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Recognises a tab click by the parent's name: exactly four characters starting with tab, e.g.
    /// tab2 gives index 2. Re-clicking the current tab returns true without redrawing; another tab
    /// becomes current and is redrawn. Longer names such as tab10 fail the length check and fall
    /// through.
    /// </summary>
    private bool IsClickBtnGroup(GameObject gb)
    {
        string buttonGroup = gb.transform.parent.name;
        if (buttonGroup.Length == 4 && buttonGroup.Substring(0, 3).Equals("tab"))
        {
            // A fourth character that is not a digit makes Int32.Parse throw.
            int index = Int32.Parse(buttonGroup.Substring(3));
            if (index == m_btnChooseIndex)
            {
                return true;
            }
            m_btnChooseIndex = index;
            OnBtnGroupClicked();
            return true;
        }
        return false;
    }

    void OnBtnGroupClicked()
    {
        RefreshBtnGroup();
        InitWindowDetail();
    }

    /// <summary>
    /// Looks the tab up from the window root rather than from m_tabTrans, then clicks it through
    /// the button group so the highlight matches the current tab.
    /// </summary>
    void RefreshBtnGroup()
    {
        string strIndex = "tab" + m_btnChooseIndex;
        Transform nameTransform = GetTrans(strIndex);
        m_buttonGroup.ClickButton(nameTransform);
    }

    /// <summary>
    /// tab1 needs a selected equip of quality 7 or more with an awaken config, and tab2 needs an
    /// up-level config; tab4 is left as it is.
    /// </summary>
    void ReSetTab(bool reSetTab1 = true)
    {
        SetActive(GetTrans(m_tabTrans, "tab1"), SelectMountEquip != null && SelectMountEquip.m_mountEquipQuality >= 7 && EquipSys.CheckCanAwakeInConfig(SelectMountEquip));

        if (SelectMountEquip == null || !EquipSys.CheckCheckCanUpLevelInConfig(SelectMountEquip, true))
        {
            SetActive(GetTrans(m_tabTrans, "tab2"), false);
        }else{
            SetActive(GetTrans(m_tabTrans, "tab2"), true);
        }

        // Visible tabs are packed left to right in child order at x = -7 + 200 + 120 * count, so
        // the first three visible ones sit at 193, 313 and 433 on y -70, and hidden tabs leave no
        // gap.
        int count = 0;
        Transform trans = null;
        for (int i = 0; i < m_tabTrans.childCount; ++i)
        {
            trans = m_tabTrans.GetChild(i);
            if (trans.gameObject.activeSelf)
            {
                trans.localPosition = new Vector3(-7 + 100 * 2 + 120 * count, -70, 0);
                count++;
            }
        }
    }

    /// <summary>
    /// SelectMountEquip must be non-null here. It is kept only if it sits at m_pos 0, passes
    /// CheckEquipAvailable and has a getequip other than -1; m_curJXIndex is then pointed at it by
    /// equip id. When the list ends up empty the index is not reset, so the per-index refreshes
    /// rely on their own Count checks.
    /// </summary>
    void RefreshJXScrollView()
    {
        if (m_jxEquips == null)
        {
            m_jxEquips = new List<EquipData>();
        }
        m_jxEquips.Clear();
        if (SelectMountEquip.m_pos == 0)
        {
            m_jxEquips.Add(SelectMountEquip);
        }
        // Filtering builds a new list and swaps it in, so dropped entries are never indexed by the
        // later refreshes.
        List<EquipData> jxneed = new List<EquipData>();
        for (int i = 0; i < m_jxEquips.Count; ++i)
        {
            EquipData data = m_jxEquips[i];
            if (EquipSys.CheckEquipAvailable(data))
            {
                if (data.m_tableData.getequip != -1)//选择不可觉醒的装备，觉醒界面根本无法打开
                    jxneed.Add(data);
            }
        }
        m_jxEquips = jxneed;
        for (int i = 0; i < m_jxEquips.Count; ++i)
        {
            EquipData data = m_jxEquips[i];
            if (EquipSys.CheckEquipAvailable(data))
            {
                if (SelectMountEquip.m_equipID.equip_id == data.m_equipID.equip_id)
                {
                    m_curJXIndex = i;
                    break;
                }
            }
        }

        // RefreshJXMats runs before the effect is hidden because RefreshAwakeStage, called inside
        // it, is what looks up fxJueXingTrans.
        RefreshJXArrow();
        RefreshJXMats();
        RefreshJXScrollView(m_curJXIndex);
        SetActive(fxJueXingTrans, false);
    }


    /// <summary>
    /// btn_awake indexes m_jxEquips at m_curJXIndex directly, so it needs a non-empty awaken list.
    /// Names not matched here are tried as tab buttons first, then as slots or upgrade buttons of
    /// the active tab.
    /// </summary>
    override protected void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        if (null == gb) return;
        switch (gb.name)
        {
            case "jxarrowL":
                OnJXArrowClicked(-1);
                break;
            case "jxarrowR":
                OnJXArrowClicked(1);
                break;
            case "btn_awake":
                AwakeStageReq(m_jxEquips[m_curJXIndex]);
                break;
            case "icon_equip0":
                HandleClickJXMat();
                break;
            case "juexingCheckbox":
                HandleJXCheckButton();
                break;

            case "CostItem":
                HandleClickJinJieMat();
                break;
            //进阶复选框
            case "jinjieCheckbox":
                HandleClickJinjieCheckBox();
                break;
            //升品复选框
            case "shengpinCheckbox":
                // HandleClickShengPinMat toggles the promotion buy checkbox; it opens no material
                // popup.
                HandleClickShengPinMat();
                break;
            default:
                if (IsClickBtnGroup(gb)) break;
                if (IsClickEquipItem(gb)) break;
                break;
        }
    }

    /***************************绘制 觉醒界面 的控件*********************/
    void HandleJXCheckButton()
    {
        // The check mark and the price label are shown or hidden together with the flag, which
        // AwakeStageReq reads to choose the buy type.
        m_jxCheckBoxClick = !m_jxCheckBoxClick;
        Transform buttonTrans = GetTrans(m_jxTrans, "juexingCheckbox");
        SetActive(GetTrans(buttonTrans, "checkico"), m_jxCheckBoxClick);
        SetActive(GetTrans(buttonTrans, "num"), m_jxCheckBoxClick);
    }
    //开启关闭复选框

    void OnJXArrowClicked(int dir)
    {
        // Clamps to the list bounds: with three entries at index 2, dir 1 gives 3, which is
        // clamped back to 2. The redraw matches RefreshJXScrollView() except that the attribute
        // scroll view is rebuilt too.
        int newIndex = m_curJXIndex + dir;
        if (newIndex < 0)
            newIndex = 0;
        else if (newIndex >= m_jxEquips.Count)
            newIndex = m_jxEquips.Count - 1;
        m_curJXIndex = newIndex;
        RefreshJXScrollView(m_curJXIndex);
        RefreshJXAttrScrollView();
        RefreshJXMats();
        RefreshJXArrow();
    }
    //切换装备

    void RefreshJXScrollView(int transIndex)
    {
        // Draws the current equip on icon_equip1 and its awaken result on icon_equip2. The result
        // is a new EquipData built from the equip with only its table data replaced by the
        // getequip config, or by the current config when that lookup fails. An index past the
        // list, a null entry or a missing config returns and leaves the panel unchanged.
        if (m_jxEquips.Count <= transIndex)
            return;
        EquipData equip = m_jxEquips[transIndex];
        if (equip == null)
            return;
        ResItem equipItem = equip.m_tableData;
        if (equipItem == null)
            return;
        Transform itemTrans = m_jxItem;
        string nameText = "";
        nameText = TortaDorString.LinkString(WindowRoot.GetqulityColor(equip.m_mountEquipQuality),
            WindowRoot.GetEquipPinJieText(equip.m_promotionLv),equipItem.name);
        // A strength level above zero appends a plus suffix, e.g. level 5 gives name+5; level 0
        // adds nothing.
        if (equip.m_strengthLv > 0)
        {
            nameText = nameText + "+" + equip.m_strengthLv;
        }
        RefreshJXEquipIcon(GetTrans(itemTrans, "icon_equip1"), equip, nameText, equip.m_promotionLv);

        //获得curAwakeIndex级觉醒装备
        ResItem awakeEquip = EquipSys.GetEquipConfig(equipItem.getequip);
        if (null == awakeEquip)
        {
            awakeEquip = equipItem; //可能配置替换配置错误
        }
        EquipData awakeEquipData = new EquipData(equip);
        awakeEquipData.m_tableData = awakeEquip;
        nameText = TortaDorString.LinkString(WindowRoot.GetqulityColor(awakeEquipData.m_mountEquipQuality), 
            WindowRoot.GetEquipPinJieText(equip.m_promotionLv),awakeEquip.name);
        if (equip.m_strengthLv > 0)
        {
            nameText = nameText + "+" + equip.m_strengthLv;
        }
        RefreshJXEquipIcon(GetTrans(itemTrans, "icon_equip2"), (awakeEquip == null? equip: awakeEquipData), nameText, equip.m_promotionLv);

        //刷新属性
        Transform txtTrans = GetTrans(itemTrans, "txt_equipment");
        Transform upTrans = GetTrans(itemTrans, "icon_up");
        Transform nTrans = GetTrans(txtTrans, "txt_num_title");
        Transform atrrNew1 = GetTrans(txtTrans, "attr1add");
        string attrText = "";

        // attrText is reused: GetAttr first fills it with the labeled current values, then
        // GetAwakeAttr overwrites it with values one awaken level higher. GetAwakeAttr returns
        // false only for a null equip, and that hides both the preview label and the up arrow.
        GetAttr(ref attrText, equip);
        SetLabel(nTrans, attrText);

        bool active = GetAwakeAttr(ref attrText, equip);
        SetActive(atrrNew1, active);
        SetActive(upTrans, active);
        SetLabel(atrrNew1, attrText);
    }

    /// <summary>
    /// Builds one line per positive stat in the fixed order hp, attack, defense, magicDefense,
    /// crit, hit, dodge, then score, and appends the config's esdescrib. isDescrip puts the
    /// placeholder in place of every value, isNew writes bare NumGreen numbers, and otherwise each
    /// line is a NumWhite text-table label with its value. An unavailable equip, or one without
    /// table data, gives an empty string.
    /// </summary>
    private void GetAttr(ref string attrText, EquipData ed, bool isDescrip = false, bool isNew = false)
    {
        if (ed == null || !EquipSys.CheckEquipAvailable(ed) || ed.m_tableData == null)
        {
            attrText = "";
            return;
        }
        // Stats at zero or below add no line, so an equip with only hp and attack gets two stat
        // lines before the score.
        attrText = "[26d4df]";//字体颜色
        if (ed.m_totalAttrNoAdv.hp > 0)//血量
        {
            if (!isDescrip)
            {
                if (isNew)
                {
                    attrText = TortaDorString.LinkString(attrText, NumGreen, ed.m_totalAttrNoAdv.hp, "\n");
                }
                else
                {
                    attrText = TortaDorString.LinkString(attrText, NumWhite, TextData.GetText(1014, ": ", ed.m_totalAttrNoAdv.hp.ToString()), "\n");
                }
            }
            else
            {
                attrText = TortaDorString.LinkString(attrText, NumGreen, DefaultDescrip, "\n");
            }
        }
        if (ed.m_totalAttrNoAdv.attack > 0)//攻击
        {
            if (!isDescrip)
            {
                if (isNew)
                {
                    attrText = TortaDorString.LinkString(attrText, NumGreen, ed.m_totalAttrNoAdv.attack, "\n");
                }
                else
                {
                    attrText = TortaDorString.LinkString(attrText, NumWhite, TextData.GetText(1016, ": ", ed.m_totalAttrNoAdv.attack.ToString()), "\n");
                }
            }
            else
            {
                attrText = TortaDorString.LinkString(attrText, NumGreen, DefaultDescrip, "\n");
            }
        }
        if (ed.m_totalAttrNoAdv.defense > 0)//防御
        {
            if (!isDescrip)
            {
                if (isNew)
                {
                    attrText = TortaDorString.LinkString(attrText, NumGreen, ed.m_totalAttrNoAdv.defense, "\n");
                }
                else
                {
                    attrText = TortaDorString.LinkString(attrText, NumWhite, TextData.GetText(1018, ": ", ed.m_totalAttrNoAdv.defense.ToString()), "\n");
                }
            }
            else
            {
                attrText = TortaDorString.LinkString(attrText, NumGreen, DefaultDescrip, "\n");
            }
        }
        if (ed.m_totalAttrNoAdv.magicDefense > 0)//魔防
        {
            if (!isDescrip)
            {
                if (isNew)
                {
                    attrText = TortaDorString.LinkString(attrText, NumGreen, ed.m_totalAttrNoAdv.magicDefense, "\n");
                }
                else
                {
                    attrText = TortaDorString.LinkString(attrText, NumWhite, TextData.GetText(1019, ": ", ed.m_totalAttrNoAdv.magicDefense.ToString()), "\n");
                }
            }
            else
            {
                attrText = TortaDorString.LinkString(attrText, NumGreen, DefaultDescrip, "\n");
            }
        }
        if (ed.m_totalAttrNoAdv.crit > 0)//暴击
        {
            if (!isDescrip)
            {
                if (isNew)
                {
                    attrText = TortaDorString.LinkString(attrText, NumGreen, ed.m_totalAttrNoAdv.crit, "\n");
                }
                else
                {
                    attrText = TortaDorString.LinkString(attrText, NumWhite, TextData.GetText(1021, ": ", ed.m_totalAttrNoAdv.crit.ToString()), "\n");
                }
            }
            else
            {
                attrText = TortaDorString.LinkString(attrText, NumGreen, DefaultDescrip, "\n");
            }
        }
        if (ed.m_totalAttrNoAdv.hit > 0)//命中
        {
            if (!isDescrip)
            {
                if (isNew)
                {
                    attrText = TortaDorString.LinkString(attrText, NumGreen, ed.m_totalAttrNoAdv.hit, "\n");
                }
                else
                {
                    attrText = TortaDorString.LinkString(attrText, NumWhite, TextData.GetText(1020, ": ", ed.m_totalAttrNoAdv.hit.ToString()), "\n");
                }
            }
            else
            {
                attrText = TortaDorString.LinkString(attrText, NumGreen, DefaultDescrip, "\n");
            }
        }
        if (ed.m_totalAttrNoAdv.dodge > 0)//闪避
        {
            if (!isDescrip)
            {
                if (isNew)
                {
                    attrText = TortaDorString.LinkString(attrText, NumGreen, ed.m_totalAttrNoAdv.dodge, "\n");
                }
                else
                {
                    attrText = TortaDorString.LinkString(attrText, NumWhite, TextData.GetText(1015, ": ", ed.m_totalAttrNoAdv.dodge.ToString()), "\n");
                }
            }
            else
            {
                attrText = TortaDorString.LinkString(attrText, NumGreen, DefaultDescrip, "\n");
            }
        }

        if (ed.m_score > 0)
        {
            if (!isDescrip)
            {
                if (isNew)
                {
                    attrText = TortaDorString.LinkString(attrText, NumGreen, ed.m_score, "\n");
                }
                else
                {
                    // Unlike the stat lines, the score line is linked from separate pieces with
                    // its own separator instead of being formatted by TextData.GetText.
                    attrText = TortaDorString.LinkString(attrText, NumWhite, TextData.GetText(3182), " :  ", ed.m_score, "\n");
                }
            }
            else
            {
                // The score placeholder has no trailing newline, so in description mode esdescrib
                // continues on the same line.
                attrText = TortaDorString.LinkString(attrText, NumGreen, DefaultDescrip);
            }
        }

        // esdescrib is appended in every non-empty case, description mode included.
        attrText = attrText + ed.m_tableData.esdescrib;
    }

    private void GetAttrNum(ref string attrText, EquipData ed)
    {
        if (ed == null)
        {
            attrText = "";
            return;
        }

        attrText = NumGreen;//字体颜色
        if (ed.m_totalAttrNoAdv.hp > 0)//血量
        {
            attrText = attrText + ed.m_totalAttrNoAdv.hp;
            attrText = attrText + "\n";
        }
        if (ed.m_totalAttrNoAdv.attack > 0)//攻击
        {
            attrText = attrText + ed.m_totalAttrNoAdv.attack;
            attrText = attrText + "\n";
        }
        if (ed.m_totalAttrNoAdv.defense > 0)//防御
        {
            attrText = attrText + ed.m_totalAttrNoAdv.defense;
            attrText = attrText + "\n";
        }
        if (ed.m_totalAttrNoAdv.magicDefense > 0)//魔防
        {
            attrText = attrText + ed.m_totalAttrNoAdv.magicDefense;
            attrText = attrText + "\n";
        }
        if (ed.m_totalAttrNoAdv.crit > 0)//必爆
        {
            attrText = attrText + ed.m_totalAttrNoAdv.crit;
            attrText = attrText + "\n";
        }
        if (ed.m_totalAttrNoAdv.hit > 0)//命中
        {
            attrText = attrText + ed.m_totalAttrNoAdv.hit;
            attrText = attrText + "\n";
        }
        if (ed.m_totalAttrNoAdv.dodge > 0)//闪避
        {
            attrText = attrText + ed.m_totalAttrNoAdv.dodge;
            attrText = attrText + "\n";
        }

        if (ed.m_score > 0)
        {
            attrText = attrText + ed.m_score;
            attrText = attrText + "\n";
        }
    }

    /// <summary>
    /// Fills one awaken icon slot. The frame quality and the effect colour come from the equip
    /// passed in, while the grade badge and effect tier come from promotionLv, which both callers
    /// take from the current equip.
    /// </summary>
    void RefreshJXEquipIcon(Transform trans, EquipData ed, string nameText, int promotionLv)
    {
        Transform frameTrans = GetTrans(trans, "frame2");
        Transform iconTrans = GetTrans(trans, "icon");
        Transform starTrans = GetTrans(trans, "label_star");
        Transform nameTrans = GetTrans(trans, "name");

        SetQulity(frameTrans, ed.m_mountEquipQuality);
        LoadIcon(iconTrans, ed.m_tableData.icon);
        SetLabel(starTrans, WindowRoot.GetEquipStarText(ed.m_tableData.star));
        SetLabel(nameTrans, nameText);
        WindowRoot.SetEquipPinJie(GetTrans(trans,"pinjie"),promotionLv);
        AddFXForEquipNew(trans, promotionLv, ed.m_mountEquipQuality, 1.2f, 101);

    }

    /// <summary>
    /// Previews the stats one awaken level up by raising m_awake on a new EquipData built from the
    /// equip and recalculating attributes and score on it. The output is bare NumGreen numbers in
    /// GetAttr's stat order, without labels or esdescrib.
    /// </summary>
    bool GetAwakeAttr(ref string attrText, EquipData nowEquipData)
    {
        if (nowEquipData == null)
        {
            attrText = "";
            return false;
        }
        EquipData awEquipData = new EquipData(nowEquipData);
        awEquipData.m_awake += 1;//觉醒一级进行显示
        awEquipData.CalcAttr();
        awEquipData.CalcScore();
        attrText = NumGreen;//字体颜色

        if (awEquipData.m_totalAttrNoAdv.hp > 0)//血量
        {
            attrText = TortaDorString.LinkString(attrText, NumGreen, awEquipData.m_totalAttrNoAdv.hp, "\n");
        }
        if (awEquipData.m_totalAttrNoAdv.attack > 0)//攻击
        {
            attrText = TortaDorString.LinkString(attrText, NumGreen, awEquipData.m_totalAttrNoAdv.attack, "\n");
        }
        if (awEquipData.m_totalAttrNoAdv.defense > 0)//防御
        {
            attrText = TortaDorString.LinkString(attrText, NumGreen, awEquipData.m_totalAttrNoAdv.defense, "\n");
        }
        if (awEquipData.m_totalAttrNoAdv.magicDefense > 0)//魔防
        {
            attrText = TortaDorString.LinkString(attrText, NumGreen, awEquipData.m_totalAttrNoAdv.magicDefense, "\n");
        }
        if (awEquipData.m_totalAttrNoAdv.crit > 0)//暴击
        {
            attrText = TortaDorString.LinkString(attrText, NumGreen, awEquipData.m_totalAttrNoAdv.crit, "\n");
        }
        if (awEquipData.m_totalAttrNoAdv.hit > 0)//命中
        {
            attrText = TortaDorString.LinkString(attrText, NumGreen, awEquipData.m_totalAttrNoAdv.hit, "\n");
        }
        if (awEquipData.m_totalAttrNoAdv.dodge > 0)//闪避
        {
            attrText = TortaDorString.LinkString(attrText, NumGreen, awEquipData.m_totalAttrNoAdv.dodge, "\n");
        }

        if (awEquipData.m_score > 0)
        {
            attrText = TortaDorString.LinkString(attrText, NumGreen, awEquipData.m_score, "\n");
        }

        return true;
    }

    /// <summary>
    /// The scroll view is created on first use from the cached root and constructs, then reused.
    /// Each refresh asks for one row from construct 0, filled by RefreshAttrActived, and one from
    /// construct 1, filled by RefreshAttrUnActived, resets the view and sets the draggable camera's
    /// local y to -0.5.
    /// </summary>
    void RefreshJXAttrScrollView()
    {
        if (m_curJXIndex >= m_jxEquips.Count)
            return;
        EquipData equip = m_jxEquips[m_curJXIndex];
        if (equip == null)
            return;

        if (m_jxAttrscrollView == null)
        {
            m_jxAttrscrollView = new TortaDorScollView(m_jxAttrscrollViewRootNode, m_jxAttrscrollViewCS);
            m_jxAttrscrollView.m_hasShowd = false;
        }

        List<CScrollGet> scrollGets = new List<CScrollGet>();
        scrollGets.Add(new CScrollGet(0, 1, new InitBatchCallBack(RefreshAttrActived)));
        scrollGets.Add(new CScrollGet(1, 1, new InitBatchCallBack(RefreshAttrUnActived)));
        m_jxAttrscrollView.GetScrollView(scrollGets);
        m_jxAttrscrollView.ResetScrollView(true);

        Vector3 hPos = m_jxAttrscrollView.getDraggableCamera().transform.localPosition;
        hPos.y = -0.5f;
        m_jxAttrscrollView.getDraggableCamera().transform.localPosition = hPos;
    }
    //刷新属性

    void RefreshJXMats()
    {
        // Redraws the stage bar, then at most two material slots from the equip's awaken cost
        // list. With fewer entries the first unused slot is hidden and the loop stops, e.g. one
        // cost hides icon_equip1. The buy row is set inside the loop, so with no cost entries it
        // keeps its earlier state.
        if (m_curJXIndex >= m_jxEquips.Count)
            return;
        EquipData equip = m_jxEquips[m_curJXIndex];
        Transform transRoot = GetTrans(m_jxTrans, "content_right");
        Transform transItems = GetTrans(transRoot, "items");

        RefreshAwakeStage(transRoot, equip);

        for (int i = 0; i < 2; i++)
        {
            Transform trans = GetTrans(transItems, "icon_equip" + i);
            if (equip.m_tableData.equip.Count <= i)
            {
                SetActive(trans, false);
                break;
            }
            AwakeCost awakeCost = equip.m_tableData.equip[i];
            RefreshJXMat(trans, awakeCost);
            Transform buyTrans = GetTrans(m_jxTrans, "juexingBuy");
            if (CheckCanBuyMall() == true)
            {
                SetActive(buyTrans, true);
                SetLabel(GetTrans(buyTrans, "num"), GetNeedMallPrice().ToString(), true);
            }else{
                SetActive(buyTrans, false);
            }
        }
    }

    /// <summary>
    /// Shows one awaken material with an owned/needed count. Type 80 items are counted through
    /// EquipSys.GetUnEquipedEquipNum, passing the selected equip, and other items through the pack.
    /// When owned is at least the need the whole count takes one colour tag; when it is short, the
    /// owned part is coloured differently, e.g. 2/5. The material config is stored in awakeEquip
    /// for the popup, so the last slot drawn wins.
    /// </summary>
    void RefreshJXMat(Transform trans, AwakeCost ac)
    {
        ResItem resItem = EquipSys.GetEquipConfig(ac.id);
        if (null == resItem)
        {
            SetActive(trans, false);
            return;
        }
        SetActive(trans, true);
        Transform iconTrans = GetTrans(trans, "icon");
        Transform qualityTrans = GetTrans(trans, "quality");
        Transform starTrans = GetTrans(trans, "label_star");
        Transform numTrans = GetTrans(trans, "txt_num");
        Transform nameTrans = GetTrans(trans, "name");

        LoadIcon(iconTrans, resItem.icon);
        SetQulity(qualityTrans, resItem.quality);
        SetLabel(starTrans, WindowRoot.GetEquipStarText(resItem.star));

        string numText = "";
        int count = 0;
        if (resItem.type == 80)
        {
            count = EquipSys.Instance.GetUnEquipedEquipNum(resItem.ID, SelectMountEquip);
        }else{
            count = PackSys.CreateInstance().GetItemByID(resItem.ID).num;
        }
        if (count >= ac.num)
        {
            numText = "[d1ddec]" + count + "/" + ac.num;
        }
        else
        {
            numText = "[f51414]" + count + "[d1ddec]" + "/" + ac.num;
        }
        SetLabel(numTrans, numText);

        string nameText = WindowRoot.GetqulityColor(resItem.quality) + resItem.name;
        SetLabel(nameTrans, nameText);

        awakeEquip = resItem;
    }
    //刷新觉醒素材

    void RefreshAwakeStage(Transform trans, EquipData equip)
    {
        // Draws the awaken stage bar. resItem.awake is the stage count: allStages - 1 markers
        // divide the bar, the fill is anchored to the marker of the current awaken level, and a
        // count of 0 switches to the completed look. If the config, the gap template or the
        // progress bar is missing, only the effect lookup and the template's activation take
        // place.
        Transform stageTrans = GetTrans(trans, "stage");
        Transform stageTitleTrans = GetTrans(stageTrans, "stage_label");
        Transform expTrans = GetTrans(stageTrans, "exp");
        fxJueXingTrans = GetTrans(expTrans, "fxJueXing");
        //progressTrans 用于描述进度条
        if (NullUtil.IsNull(progressTrans))
        {
            progressTrans = GetTrans(stageTrans, "progressbar");
            if (progressTrans != null)
            {
                expSprite = progressTrans.GetComponent<UISprite>();
            }
    
        }

        if (NullUtil.IsNull(gapTrans))
        {
            gapTrans = GetTrans(stageTrans, "gap");
        }

        // The template is shown so clones come out active, and it is hidden again after the
        // markers are placed.
        if (gapTrans != null)
        {
            gapTrans.gameObject.SetActive(true);
        }
        
        ResItem resItem = ResourceSys.Instance.GetEntry<ResItemsList>(equip.m_equipID.equip_id) as ResItem;
    
        if ( resItem != null && gapTrans != null && progressTrans != null)
        {

            int allStages = resItem.awake;//共几阶

            //标题显示
            SetLabel(stageTitleTrans,resItem.star+TextData.GetText(400625)+equip.m_awake+TextData.GetText(400626));
   
            // allStages segments need allStages - 1 markers, e.g. 4 stages need 3. Clones beyond
            // that count are hidden, and missing ones are cloned from the template under the exp
            // node.
            int ddValue = allStages -1;

            if (ddValue > 0)
            {
                //位置复用
                if (ddValue < positionsList.Count)
                {
                    for (int i = ddValue; i < positionsList.Count; ++i)
                    {
                        positionsList[i].SetActive(false);
                    }
                }
                else if (ddValue > positionsList.Count)
                {
                    for (int i = positionsList.Count; i < ddValue; ++i)
                    {
                        GameObject newGapObj = UnityEngine.Object.Instantiate(gapTrans.gameObject);
                        if (newGapObj != null)
                        {
                            positionsList.Add(newGapObj);
                            newGapObj.transform.parent = expTrans;
                            newGapObj.transform.localScale = Vector3.one;
                            newGapObj.transform.localPosition = gapTrans.localPosition;
                        }
                    }
                }

                //设置位置
                for (int i = 0; i < ddValue && i < positionsList.Count; ++i)
                {
                    positionsList[i].SetActive(true);


                    GameObject gapObj = positionsList[i];
                    gapObj.transform.localPosition = gapTrans.localPosition;
                    Vector3 localpos = gapObj.transform.localPosition;
                    // Markers split the span from the template's x to its mirror -x into allStages
                    // equal parts: a template at x -150 with 3 stages gives a step of 100, so
                    // markers land at -50 and 50.
                    float disPerPositon = (-gapTrans.localPosition.x * 2) / allStages;
                    float addpos = disPerPositon * (i + 1);
                    localpos.x += addpos; //:增加x轴的偏移量
                    gapObj.transform.localPosition = localpos;
                }
            }else//为第一阶
            {
                for (int i = 0; i < positionsList.Count; ++i)
                {
                    positionsList[i].SetActive(false);
                }
            }

            //进度条间隙隐藏
            gapTrans.gameObject.SetActive(false);

          
            // Awaken 0 hides the fill. Otherwise the fill's right edge follows marker m_awake - 1
            // at an offset of 2, e.g. awaken 2 anchors to the second marker; if that marker does
            // not exist the bar is left as it was.
            if (equip.m_awake == 0)//无阶时，将进度条隐藏（最开始）
            {
           
                progressTrans.gameObject.SetActive(false);
            }
            else if (equip.m_awake > 0 && positionsList.Count > equip.m_awake - 1)
            {
                progressTrans.gameObject.SetActive(true);
                expSprite.rightAnchor.target = positionsList[equip.m_awake-1].transform;
                expSprite.rightAnchor.Set(0,2f);
                expSprite.ResetAnchors();
                expSprite.UpdateAnchors();
            }

            // A stage count of 0 also gives ddValue -1 above, so every marker is hidden; the title
            // is replaced and the awaken button is swapped for its completed variant.
            if (allStages == 0)//满级了
            {
                SetLabel(stageTitleTrans, TextData.GetText(400627));

                //满级，进度条图片切换
                GetTrans(stageTrans, "progressbarComplete").gameObject.SetActive(true);
                GetTrans("jxMat_label").gameObject.SetActive(false);

                GetTrans("btn_awake").gameObject.SetActive(false);
                GetTrans("btn_awake_complete").gameObject.SetActive(true);
            }
            else
            {
                GetTrans(stageTrans, "progressbarComplete").gameObject.SetActive(false);
                GetTrans("jxMat_label").gameObject.SetActive(true);

                GetTrans("btn_awake").gameObject.SetActive(true);
                GetTrans("btn_awake_complete").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Left arrow shows from index 1 on and right arrow before the last entry, so a single entry at
    /// index 0 hides both.
    /// </summary>
    void RefreshJXArrow()
    {
        Transform leftTrans = GetTrans(m_jxTrans, "jxarrowL");
        Transform rightTrans = GetTrans(m_jxTrans, "jxarrowR");
        SetActive(leftTrans, m_curJXIndex > 0);
        SetActive(rightTrans, m_curJXIndex < m_jxEquips.Count - 1);
    }
    //刷新切换箭头

    float diffAwakeTime = 1f;
    /// <summary>
    /// Holds a realtimeSinceStartup deadline, where 0 means nothing is pending. AwakeStageReq sets
    /// it diffAwakeTime seconds ahead and both callbacks clear it, so a second press is ignored
    /// until a reply arrives or the time passes.
    /// </summary>
    float m_canClickAwakeBtn = 0;
    /// <summary>
    /// Asks MountSys for upgrade kind 1 with the equip id and case id of the current list entry,
    /// sending buy type 1 only when the checkbox is on and CheckCanBuyMall passes. An EquipData
    /// built from the entry before the call is kept as the before state for the result window.
    /// </summary>
    void AwakeStageReq(EquipData equip)
    {
        if (m_canClickAwakeBtn != 0 && m_canClickAwakeBtn > Time.realtimeSinceStartup)
        {
            return;
        }
        var msgBody = new CSPackageBody();
        msgBody.equipAwakeReq = new CSEquipAwakeReq();
        msgBody.equipAwakeReq.id = equip.m_equipID;
        EquipData beforeEquip = new EquipData(m_jxEquips[m_curJXIndex]);
        int isBuyType = m_jxCheckBoxClick && CheckCanBuyMall() ? 1 : 0;

        m_canClickAwakeBtn = Time.realtimeSinceStartup + diffAwakeTime;
        MountSys.Instance.MEquipAwakeUpgrade(1, beforeEquip.m_equipID.equip_id, beforeEquip.m_equipID.case_id, isBuyType, (EquipData newEquip) =>
        {
            // A null result closes the window instead of redrawing.
            if (newEquip == null)
            {
                InitWindow(false, 1);
                return;
            }
            // The new equip replaces both the shared selection and the list entry before the
            // redraw, so later requests use its ids.
            SelectMountEquip = newEquip;

            m_jxEquips[m_curJXIndex] = newEquip;
            RefreshJXScrollView(m_curJXIndex);
            RefreshJXAttrScrollView();
            RefreshJXMats();

            HandleEquipAdvUpWindow.m_JXBeforeEquip = beforeEquip;
            HandleEquipAdvUpWindow.m_JXAfterEquip = m_jxEquips[m_curJXIndex];
            
            //升了几阶----->
            if (HandleEquipAdvUpWindow.m_JXBeforeEquip.m_tableData.ID != HandleEquipAdvUpWindow.m_JXAfterEquip.m_tableData.ID)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.New_EquipAdvUp_ui_window, true, 8);
                EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.MountSys);
            }

            SoundManager.instance.PlaySounds(EnumUISounds.UI_Synthesis_Gem_1);

            // The off-then-on pair re-enables the effect object even when it was already active.
            SetActive(fxJueXingTrans, false);
            SetActive(fxJueXingTrans, true);

            m_canClickAwakeBtn = 0;
        }, () =>
        {
            m_canClickAwakeBtn = 0;
        });

        

    }
    //请求阶数觉醒

    //点击装备材料
    void HandleClickJXMat()
    {
        // Opens the item description popup for the material last drawn by RefreshJXMat and asks it
        // to show the target count.
        EquipDescribWindow.InitWindowByEquip(EquipType.CanCombain, awakeEquip);
        EquipDescribWindow.SetIsNeedGetTargetNum(true);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.EquipDescrib_ui_window, true);
    }

    /// <summary>
    /// Buying is offered when the VIP level reaches the tab's configured threshold, with the
    /// advance and promote tabs sharing one key, some material is short, and the Lua mall prices
    /// that material above zero. Only the first short material is priced; any other tab gives
    /// false.
    /// </summary>
    bool CheckCanBuyMall()
    {
        if (m_btnChooseIndex == 1)
        {
            //达到觉醒VIP等级
            if (VipSys.Instance.GetVipLv() >= ConstantsData.GetValue(501349))
            {
                //搜寻第几个材料缺少多少个
                KeyValuePair<string, string> pair = NeedBuyAwakeStage();
                if (!string.IsNullOrEmpty(pair.Key))
                {
                    int total = GetMallPrice(int.Parse(pair.Key));
                    if (total > 0)
                        return true;
                }
            }
            return false;
        }
        else if(m_btnChooseIndex == 2)
        {
            //达到进阶VIP等级
            if (VipSys.Instance.GetVipLv() >= ConstantsData.GetValue(501350))
            {
                //开启可购买之后
                //搜寻第几个材料缺少多少个
                KeyValuePair<string, string> pair = NeedBuyJinJie();
                if (!string.IsNullOrEmpty(pair.Key))
                {
                    int total = GetMallPrice(int.Parse(pair.Key));
                    if (total > 0)
                        return true;
                }
            }
            return false;
        }
        else if (m_btnChooseIndex == 4)
        {
            //达到进阶VIP等级
            if (VipSys.Instance.GetVipLv() >= ConstantsData.GetValue(501350))
            {
                //开启可购买之后
                //搜寻第几个材料缺少多少个
                KeyValuePair<string, string> pair = NeedBuyShengPin();
                if (!string.IsNullOrEmpty(pair.Key))
                {
                    int total = GetMallPrice(int.Parse(pair.Key));
                    if (total > 0)
                        return true;
                }
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// Total cost is the unit mall price of the first short material times its shortfall, e.g.
    /// price 20 with 3 missing gives 60. It returns 0 when nothing is short or the tab has no buy
    /// path, and the VIP check is not repeated, so callers pair it with CheckCanBuyMall.
    /// </summary>
    int GetNeedMallPrice()//计算后数值
    {
        if (m_btnChooseIndex == 1)
        {
            KeyValuePair<string, string> pair = NeedBuyAwakeStage();
            if (!string.IsNullOrEmpty(pair.Key))
            {
                return GetMallPrice(int.Parse(pair.Key)) * int.Parse(pair.Value);
            }
        }
        else if (m_btnChooseIndex == 2)
        {
            KeyValuePair<string, string> pair = NeedBuyJinJie();
            if (!string.IsNullOrEmpty(pair.Key))
            {
                return GetMallPrice(int.Parse(pair.Key)) * int.Parse(pair.Value);
            }
        }
        else if (m_btnChooseIndex == 4)
        {
            KeyValuePair<string, string> pair = NeedBuyShengPin();
            if (!string.IsNullOrEmpty(pair.Key))
            {
                return GetMallPrice(int.Parse(pair.Key)) * int.Parse(pair.Value);
            }
        }
        return 0;
    }
    /// <summary>
    /// Needs a non-empty awaken list. It scans the current entry's awaken costs in order and
    /// returns the first material whose pack count is below its need, as (id, shortfall) strings,
    /// e.g. need 5 with 2 owned gives the id and 3. Zero-count entries and ids without an equip
    /// config are skipped. No shortage, or no awaken config, gives the default pair, whose null Key
    /// callers test with IsNullOrEmpty.
    /// </summary>
    KeyValuePair<string, string> NeedBuyAwakeStage()
    {
        EquipData equip = m_jxEquips[m_curJXIndex];
        if (EquipSys.CheckCanAwakeInConfig(equip) == false)
        {
            return new KeyValuePair<string, string>();
        }
        ResItem item = equip.m_tableData; //装备ResItem
        List<ResItem> items = PackSys.CreateInstance().GetResItemList();

        for (int i = 0; i < item.equip.Count; ++i)
        {
            int tempID = 0;
            int needId = item.equip[i].id;
            int needCount = item.equip[i].num;

            ResItem curEquip = EquipSys.GetEquipConfig(needId);
            if (needCount == 0)
                continue;
            else if (null == curEquip)
                continue;

            tempID = PackSys.CreateInstance().GetItemByID(curEquip.ID).num;
            if (tempID < needCount)
            {
                return new KeyValuePair<string, string>(needId + "", (needCount - tempID) + "");
            }
        }
        return new KeyValuePair<string, string>();
    }

    /// <summary>
    /// Calls the Lua MallSys GetMallPriceByItemId with the item id and truncates the double result
    /// to int, so 19.9 becomes 19.
    /// </summary>
    int GetMallPrice(int itemId)
    {
        // 请求商城物品的金额兑换信息
        return (int)GameRoot.Instance.GetLuaSystem("MallSys").GetLuaDoubleData("GetMallPriceByItemId", itemId);
    }
    //计算买的价格
    void RefreshAttrActived(Transform trans, int transIndex)
    {
        // Row callback for construct 0: writes the title into the jihuo child, then lists each
        // advanced attribute of the current entry whose attradv_id is not -1, one per line, as
        // text from MountSys.
        if (m_curJXIndex >= m_jxEquips.Count)
            return;
        EquipData ed = m_jxEquips[m_curJXIndex];
        Transform jiHuoTrans = GetTrans(trans, "jihuo");
        
        string title = "[19d42b]["+TextData.GetText(103029)+"]\n";
        SetLabel(jiHuoTrans, title);

        string attrText = "";
        if( ed.m_attrAdv != null ) {
            for( int i = 0; i < ed.m_attrAdv.Count; ++i ) {
                if( ed.m_attrAdv[i] != null && ed.m_attrAdv[i].attradv_id != -1 ) {
                    attrText = TortaDorString.LinkString(attrText, MountSys.Instance.GetMountAttrAdvText(ed.m_attrAdv[i],true), "\n");
                }
                
            }
        }
        SetLabel(trans, attrText);
    }
    //按钮——已激活属性

    void RefreshAttrUnActived(Transform trans, int transIndex)
    {

        // Row callback for construct 1: lists the star thresholds not yet reached. With a step of
        // 3 the thresholds are 3, 6, 9, 12 and 15, so a 7-star equip lists 9, 12 and 15. A step
        // that does not divide 15 stops below it, e.g. 4 gives 4, 8 and 12. At maxStar or above,
        // both labels are blanked.
        if (m_curJXIndex >= m_jxEquips.Count)
            return;
        Transform jiHuoTrans = GetTrans(trans, "jihuo");
        string title = "[a1a1a1]["+TextData.GetText(103030)+"]\n";
   
        EquipData ed = m_jxEquips[m_curJXIndex];
        if (ed.m_tableData.star >= maxStar)
        {
            SetLabel(jiHuoTrans, "");
            SetLabel(trans, "");
            return;
        }
        SetLabel(jiHuoTrans, title);

        int diff = Constent_501604;

        string attrText = "[a1a1a1]";
  
        for (int i = 1; i <= maxStar/diff; ++i)
        {
            if (ed.m_tableData.star < i * diff)
            {
                attrText = TortaDorString.LinkString(attrText, TextData.GetText(2000508,(i * diff).ToString(),"1"),"\n");
            }
        }
        SetLabel(trans, attrText);
    }
    //按钮——未激活属性——星级
    /***************************绘制 炼化界面 的控件*********************/
    Transform m_jinjieTrans = null;
    List<Transform> m_equipTrans = null;
    Transform m_combatValue = null;
    /// <summary>
    /// Static selection. The awaken, advance and promote refreshes dereference it without a null
    /// check, so it must hold an equip before any panel is drawn; server replies and slot clicks
    /// replace it.
    /// </summary>
    public static EquipData SelectMountEquip;
    /// <summary>
    /// Key into MountSys.MountItems for the model on the advance and promote panels;
    /// RefreshMountModle skips rebuilding while it equals m_showMountId.
    /// </summary>
    public static int NowShowMountID;

    /// <summary>
    /// RefreashUpUI must run before SetCostJinJie because it stores m_nowLevelupConfig, which the
    /// cost display and the material popup read.
    /// </summary>
    void RefreshEquipJinjie()
    {
        SelectEquip(m_jinjieTrans);
        RefreshMountModle(m_jinjieTrans);
        RefreshEquips(m_equipTrans);
        RefreshCombatValueInfo(m_combatValue);
        RefreashUpUI(m_jinjieTrans);
        SetCostJinJie();
    }

    /// <summary>
    /// With no up-level config, the right panel shows the selected equip alone. Otherwise
    /// content_right shows it beside a copy switched to the config's getequip, drawn with bare
    /// green values through isNew.
    /// </summary>
    private void RefreashUpUI(Transform t)
    {
        m_nowLevelupConfig = EquipSys.GetEquipLevelUpConfig(SelectMountEquip.m_equipID.equip_id);
        SetActive(GetTrans(t, "content_right"), m_nowLevelupConfig != null);
        SetActive(GetTrans(t, "right"), m_nowLevelupConfig == null);
        if (m_nowLevelupConfig == null)
        {
            SetUpEquipUI(GetTrans(GetTrans(t, "right"), "icon"), SelectMountEquip, false, SelectMountEquip.m_promotionLv);
        }
        else
        {
            SetUpEquipUI(GetTrans(t, "icon_equip1"), SelectMountEquip, false, SelectMountEquip.m_promotionLv);
            EquipData need = new EquipData(SelectMountEquip);
            need.SetEquipID(m_nowLevelupConfig.getequip);
            SetUpEquipUI(GetTrans(t, "icon_equip2"), need, true, SelectMountEquip.m_promotionLv);
        }
    }

    /// <summary>
    /// Fills an equip card with icon, quality frame, stars (hidden at 0), coloured name with grade
    /// text, level, strength suffix, GetAttr block and grade badge. An unavailable equip hides the
    /// card; one without table data returns and leaves the card as it was. pinjieLv, not the
    /// equip's own promotion level, drives the badge, the name text and the effect.
    /// </summary>
    private void SetUpEquipUI(Transform trans, EquipData equip, bool isNew, int pinjieLv = 0)
    {
        Transform frameTran = GetTrans(trans, "frame2");
        Transform iconTrans = GetTrans(trans, "icon");
        Transform starTrans = GetTrans(trans, "label_star");
        Transform nameTrans = GetTrans(trans, "name");
        Transform lvTrans = GetTrans(trans, "level");
        Transform attrTrans = GetTrans(trans, "labeAttribute");
        Transform numTrans = GetTrans(trans, "num");
        Transform pinjieTrans = GetTrans(trans, "pinjie");
        Transform psNameTran = GetTrans(trans, "psname");
        if (!EquipSys.CheckEquipAvailable(equip))
        {
            SetActive(trans, false);
            return;
        }
        ResItem resItem = equip.m_tableData;
        if (resItem == null)
        {
            return;
        }
        SetActive(trans, true);
        LoadIcon(iconTrans, resItem.icon);
        SetQulity(frameTran, equip.m_mountEquipQuality);
        SetActive(starTrans, resItem.star > 0);
        SetLabel(starTrans, WindowRoot.GetEquipStarText(resItem.star));

        SetLabel(nameTrans, TortaDorString.LinkString(WindowRoot.GetQualityColorByQuality(equip.m_mountEquipQuality), WindowRoot.GetEquipPinJieText(pinjieLv), resItem.name));
        SetLabel(lvTrans, TortaDorString.LinkString("[fe6d2d]", "Lv.", resItem.level));
        SetLabel(numTrans, equip.m_strengthLv > 0 ? TortaDorString.LinkString("+", equip.m_strengthLv) : "");
        string attrtext = "";
        GetAttr(ref attrtext, equip, false, isNew);
        SetLabel(attrTrans, attrtext);
        WindowRoot.SetEquipPinJie(pinjieTrans, pinjieLv);
        SetActive(psNameTran, false);
        AddFXForEquipNew(trans, pinjieLv, equip.m_mountEquipQuality, 1.2f, 101);

    }

    /// <summary>
    /// Needs at least two cost entries, otherwise the earlier display stays. cost[0] is the
    /// material card with owned/needed and cost[1] is the amount on the coin label. An account
    /// level below needLevel puts the warning in place of the cost row; otherwise the buy row shows
    /// when CheckCanBuyMall passes, and it is hidden first so it never carries over from an earlier
    /// equip.
    /// </summary>
    void SetCostJinJie()
    {
        if (m_nowLevelupConfig == null || m_nowLevelupConfig.cost == null || m_nowLevelupConfig.cost.Count < 2)
        {
            return;
        }
        m_jinjieResItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_nowLevelupConfig.cost[0].id) as ResItem;
        Transform CanUp = GetTrans(m_jinjieTrans, "CanUp");
        Transform labelWarn = GetTrans(m_jinjieTrans, "labelWarn");
        Transform icon = GetTrans(CanUp, "coin");
        Transform costTrans = GetTrans(m_jinjieTrans, "CostItem");
        Transform iconTrans = GetTrans(costTrans, "icon");
        Transform frameTran = GetTrans(costTrans, "frame2");
        Transform numTrans = GetTrans(costTrans, "num");
        Transform nameTrans = GetTrans(costTrans, "name");
        LoadIcon(iconTrans, m_jinjieResItem.icon);
        SetQulity(frameTran, m_jinjieResItem.quality);
        int ownedNum = PackSys.CreateInstance().GetItemByID(m_nowLevelupConfig.cost[0].id).num;
        SetLabel(numTrans, GetNumStr(ownedNum, m_nowLevelupConfig.cost[0].num));
        string nameText = WindowRoot.GetqulityColor(m_jinjieResItem.quality) + m_jinjieResItem.name;
        SetLabel(nameTrans, nameText);
        ResEquipLevelup equipLevelConfig = EquipSys.GetEquipLevelUpConfig(SelectMountEquip.m_equipID.equip_id);

        Transform buyTrans = GetTrans(m_jinjieTrans, "jinjieBuy");
        SetActive(buyTrans, false);
        if (equipLevelConfig.needLevel > CAccMgr.Instance.Level)
        {
            SetActive(CanUp, false);
            SetActive(labelWarn, true);
            SetLabel(labelWarn, TextData.GetText(1785, TortaDorString.LinkString("[f51414]", equipLevelConfig.needLevel.ToString())));
        }
        else
        {
            SetActive(CanUp, true);
            SetActive(labelWarn, false);
            Transform diamondLabel = GetTrans(icon, "num");
            ownedNum = PackSys.CreateInstance().GetItemByID(m_nowLevelupConfig.cost[1].id).num;
            // The second cost takes the shortfall colour unless the owned amount strictly exceeds
            // the need.
            string color = ownedNum > m_nowLevelupConfig.cost[1].num ? "" : "[f51414]";
            SetLabel(diamondLabel, TortaDorString.LinkString(color, m_nowLevelupConfig.cost[1].num));
            if (CheckCanBuyMall() == true)
            {
                SetActive(buyTrans, true);
                Transform numLabel = GetTrans(buyTrans, "num");
                int shopValue = GetNeedMallPrice();
                SetLabel(numLabel, shopValue.ToString(), true);
            }
        }

    }

    /// <summary>
    /// Formats owned/needed; when short, only the owned number gets the shortfall tag, e.g. 3 of 5
    /// gives a tagged 3 followed by /5.
    /// </summary>
    string GetNumStr(int nowNum, int needNum)
    {
        string numStr = "";
        if (nowNum >= needNum)
        {
            numStr = TortaDorString.LinkString("[d1ddec]", nowNum, "/", needNum);
        }
        else
        {
            numStr = TortaDorString.LinkString("[f51414]", nowNum, "[d1ddec]", "/", needNum);
        }
        return numStr;
    }


    /// <summary>
    /// Draws mount positions 1 to 6 into t[0] to t[5]. An unavailable slot shows only its
    /// background icon. A filled one shows icon, optional +strength, quality, stars, grade and
    /// effect, plus the red point when EquipSys.CheckCanUpLevel passes. A slot without table data
    /// is left unchanged.
    /// </summary>
    void RefreshEquips(List<Transform> t)
    {
        for (int i = 1; i <= 6; ++i)
        {
            Transform trans_0 = t[i - 1];
            EquipData equip = MountSys.Instance.GetMunEquipDataByPos(i);
            Transform frameTrans = GetTrans(trans_0, "quality");
            Transform iconTrans = GetTrans(trans_0, "ico");
            Transform numTrans = GetTrans(trans_0, "num");
            Transform lvup = GetTrans(trans_0, "lvup");
            Transform label_star = GetTrans(trans_0, "label_star");
            Transform fx = GetTrans(trans_0, "fx_root");
            Transform awakeRedPoint = GetTrans(trans_0, "awakeRedPoint");
            Transform pinjieTrans = GetTrans(trans_0, "pinjie");
            Transform bgIcoTrans = GetTrans(trans_0,"bgico");
            if (!EquipSys.CheckEquipAvailable(equip))
            {
                SetActive(iconTrans, false);
                SetActive(numTrans, false);
                SetActive(lvup, false);
                SetActive(frameTrans, false);
                SetActive(label_star, false);
                SetActive(fx, false);
                SetActive(awakeRedPoint, false);
                SetActive(pinjieTrans, false);
                SetActive(bgIcoTrans,true);
            }
            else
            {
                ResItem item = equip.m_tableData;
                if (item != null)
                {
                    SetActive(iconTrans, true);
                    LoadIcon(iconTrans, item.icon);
                    if (equip.m_strengthLv > 0)
                    {
                        SetActive(numTrans, true);
                        SetLabel(numTrans, "[4be432]" + "+" + equip.m_strengthLv);
                    }
                    else
                    {
                        SetActive(numTrans, false);
                    }
                    SetActive(awakeRedPoint, EquipSys.CheckCanUpLevel(equip));
                    SetActive(frameTrans, true);
                    SetQulity(frameTrans, equip.m_mountEquipQuality);
                    SetActive(label_star, item.star > 0);
                    SetLabel(label_star, WindowRoot.GetEquipStarText(item.star));
                    WindowRoot.SetEquipPinJie(pinjieTrans, equip.m_promotionLv);
                    SetActive(bgIcoTrans, false);
                    AddFXForEquipNew(trans_0, equip.m_promotionLv, equip.m_mountEquipQuality, 1f, 101);

                }
            }
        }
    }

    void RefreshCombatValueInfo(Transform t)
    {
        SetLabel(t, MountSys.Instance.GetMountPower());
        SetFireFxOnCombatValue();
    }

    /// <summary>
    /// Stretches the effect to the combined width of the combat icon and value label over 862 / 10,
    /// which integer division makes 86: widths 100 and 72 give an x scale of 2. The y and z scales
    /// are set to 0.
    /// </summary>
    void SetFireFxOnCombatValue()
    {
        Transform fx = GetTrans("fx_ui_zhanli");

        int iconWith = ((UISprite)GetTrans("zdl").GetComponent("UISprite")).width;
        int labelWith = ((UILabel)GetTrans("value").GetComponent("UILabel")).width;
        float defaultWithAdd = 862 / 10;
        float hLocalScale = (iconWith + labelWith) / defaultWithAdd;
        fx.localScale = new Vector3((hLocalScale), 0, 0);
    }

    /// <summary>
    /// Highlight shared by both slot panels; SelectEquip turns off its select child before choosing
    /// a new one, which also clears a highlight left on the other panel.
    /// </summary>
    Transform m_nowSelectEquip = null;
    /// <summary>
    /// Finds the slot named equip plus the selected equip's config pos under t and shows its select
    /// child.
    /// </summary>
    void SelectEquip(Transform t)
    {
        if (m_nowSelectEquip != null)
        {
            SetActive(GetTrans(m_nowSelectEquip, "select"), false);
        }
        m_nowSelectEquip = GetTrans(t, TortaDorString.LinkString("equip", SelectMountEquip.m_tableData.pos));
        SetActive(GetTrans(m_nowSelectEquip, "select"), true);
    }

    /// <summary>
    /// Slot and upgrade-button clicks count only on the advance and promote tabs; on any other tab
    /// they are not handled.
    /// </summary>
    bool IsClickEquipItem(GameObject go)
    {
        if (null == go) return false;
        if (2 == m_btnChooseIndex)
            return IsClickJinjie(go);
        else if (4 == m_btnChooseIndex)
            return IsClickSP(go);
        return false;
    }

    /// <summary>
    /// Advance request deadline, set one second ahead by EquipJinjieReq and cleared by either
    /// callback; while it lies in the future, IsClickJinjie returns false for every click.
    /// </summary>
    float m_sendJinjie = 0;
    /// <summary>
    /// A name containing equip selects that mount position and redraws the panel and tabs when it
    /// holds an equip with table data. The advance button checks the config, then the account
    /// level, then each cost from last to first. For a short cost, HandleNotEnough gets the first
    /// chance to handle it; otherwise both buy availability and the checkbox are needed, or a tip
    /// is shown.
    /// </summary>
    bool IsClickJinjie(GameObject go)
    {
        if (null == go) return false;
        if (m_sendJinjie != 0 && m_sendJinjie > Time.realtimeSinceStartup) return false;
        string name = go.name;
        if (name.Contains("equip"))
        {
            // Names reaching here must have digits after their first five characters, e.g. equip3
            // gives position 3; anything else makes Int32.Parse throw.
            int pos = Int32.Parse(name.Substring(5));
            EquipData ed = MountSys.Instance.GetMunEquipDataByPos(pos);
            if (ed != null && ed.m_tableData != null)
            {
                SelectMountEquip = ed;
                RefreshEquipJinjie();
                ReSetTab(false);

            }
            return true;
        }
        if (name == "btnJinJie")
        {
            //判断是否可进阶
            ResEquipLevelup equipLevelConfig = EquipSys.GetEquipLevelUpConfig(SelectMountEquip.m_equipID.equip_id);
            if (null == equipLevelConfig)
            {
                return true;
            }

            //等级不足
            if (equipLevelConfig.needLevel > CAccMgr.Instance.Level)
            {
                WindowRoot.ShowErrorWindow(1100068);
                return true;
            }

            for (int i = equipLevelConfig.cost.Count - 1; i >= 0; --i)
            {
                int needId = equipLevelConfig.cost[i].id;
                int needCount = equipLevelConfig.cost[i].num;
                if (PackSys.CreateInstance().GetItemByID(needId).num < needCount)
                {
                    //提示材料不足
                     if (HandleNotEnough(needId))
                         return true;

                    if (CheckCanBuyMall() == false || m_jinjieCheckBoxClick == false)
                    {
                        WindowRoot.ShowTips(1771);
                        return true;
                    }
                }
            }
            EquipJinjieReq(SelectMountEquip);
        }
        return false;


    }


    /// <summary>
    /// Slot clicks work as in IsClickJinjie. The promote button needs a quality config for the
    /// current promotion level, quality of 7 or more and an equip level no lower than the config
    /// level, else a warning window. With buying off, a short material goes to HandleNotEnough and
    /// then an error; with buying on, HandleNotEnough is tried only when diamonds fall below
    /// GetNeedMallPrice.
    /// </summary>
    bool IsClickSP(GameObject go)
    {
        if (null == go) return false;
        string name = go.name;
        if (name.Contains("equip"))
        {
            int pos = Int32.Parse(name.Substring(5));
            EquipData ed = MountSys.Instance.GetMunEquipDataByPos(pos);
            if (ed != null && ed.m_tableData != null)
            {
                SelectMountEquip = ed;
                RefreshEquipShengPin();
                ReSetTab(false);
            }
            return true;
        }
        if (name.Contains("shengpinbtn"))
        {
            //判断是否可升品
            ResEquipQuality quality = ResourceSys.Instance.GetEntry<ResEquipQualityList>(SelectMountEquip.m_promotionLv) as ResEquipQuality;
            //紫色不可升品
            if (null == quality)
            {
                return true;
            }

            if (SelectMountEquip.m_mountEquipQuality < 7 || quality == null && SelectMountEquip.m_promotionLv != 6 || quality != null && SelectMountEquip.m_tableData.equiplevel < quality.level)
            {
                HandleErrTipsWindow.m_contentStr = TextData.GetText(EnumText.ET_EquipShengPinQualityWarn);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
                return true;
            }

            // Buying counts as chosen only when the checkbox is on and the jinjieBuy row under the
            // promotion panel is active; SetSPCost shows that row only when the first cost is
            // short and CheckCanBuyMall passes.
            bool canUse = m_shengpinCheckBoxClick;
            if (null != GetTrans(mount_shengpinTrans, "jinjieBuy"))
            {
                canUse = canUse && GetTrans(mount_shengpinTrans, "jinjieBuy").gameObject.activeSelf;
            }
            else
                canUse = false;
            for (int i = quality.cost.Count - 1; i >= 0; --i)
            {
                int needId = quality.cost[i].id;
                int needCount = quality.cost[i].num;
                if (needId != 0 && needCount != 0 && PackSys.CreateInstance().GetItemByID(needId).num < needCount)
                {
                    if (!canUse)
                    {
                        //提示材料不足
                        if (HandleNotEnough(needId))
                            return true;
                        WindowRoot.ShowErrorWindow(2000128/*强化石不足*/);
                        return true;
                    }else
                    {//判断钻石是否可用
                        if(PackSys.CreateInstance().GetDiamond(false) < GetNeedMallPrice())
                        {                            
                            if (HandleNotEnough(100030))
                            {
                                return true;
                            }									
                        }
                    }
                }
            }
            EquipShengPinReq(SelectMountEquip);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Sends the promotion request with equip id, config pos and is_diamond, using the same
    /// checkbox-and-visible-row rule as IsClickSP. The reply updates the equip, redraws, and
    /// compares the promotion level with a backup made before sending.
    /// </summary>
    void EquipShengPinReq(EquipData equip)
    {
        CSPackageBody msgBody = new CSPackageBody();
        msgBody.equipPromotionReq = new CSEquipPromotionReq();
        msgBody.equipPromotionReq.id = equip.m_equipID;
        msgBody.equipPromotionReq.pos = equip.m_tableData.pos;
        bool canUse = m_shengpinCheckBoxClick;
        if (null != GetTrans(mount_shengpinTrans, "jinjieBuy"))
        {
            canUse = canUse && GetTrans(mount_shengpinTrans, "jinjieBuy").gameObject.activeSelf;
        }
        else
            canUse = false;
        msgBody.equipPromotionReq.is_diamond = canUse ? 1 : 0;
        EquipData equipBak = new EquipData(SelectMountEquip);
        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_MEQUIP_PROMOTION, msgBody, (msg) =>
        {
            EquipSys.Instance.m_dataUpdate = true;
            OnReqShengPinEquip(equip, msg);
            RefreshSPUI();
            // A higher level opens the result window and raises the combat event; otherwise the
            // failure tip shows the rate change divided by 10, e.g. 250 to 300 reads 5.
            if (SelectMountEquip.m_promotionLv > equipBak.m_promotionLv)
            {
                HandleEquipAdvUpWindow.m_JXBeforeEquip = equipBak;
                HandleEquipAdvUpWindow.m_JXAfterEquip = SelectMountEquip;
                RefreshEquipShengPin();
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.New_EquipAdvUp_ui_window, true, 6);
                SoundManager.instance.PlaySounds(EnumUISounds.UI_Synthesis_Gem_1);
                EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.MountSys);
            }
            else
            {
                RefreshEquipShengPin();

                float showRate = (SelectMountEquip.m_promotionRate - equipBak.m_promotionRate) / 10f;
                HandleErrTipsWindow.m_contentStr = TextData.GetText(EnumText.ET_EquipShengPinFailDesc, showRate.ToString());
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
            }
            SetPlayerWindowTabRedPoint();
        }, null);
    }

    /// <summary>
    /// Levels above 100 are reduced by 100, e.g. 103 counts as 3. Level 6 is the top, and quality
    /// below 7, no config, or a config level above the equip level counts as locked; either case
    /// shows the single right card with a message. Otherwise the current and next cards and the
    /// cost are shown, with a success rate of m_promotionRate / 10, e.g. 250 shows 25.
    /// </summary>
    void RefreshSPUI()
    {
        int spLevel = SelectMountEquip.m_promotionLv;
        if (spLevel > 100)
        {
            spLevel = spLevel - 100;
        }
        bool isMaxLv = (spLevel == 6);
        ResEquipQuality quality = ResourceSys.Instance.GetEntry<ResEquipQualityList>(spLevel) as ResEquipQuality;
        bool isLimit = (SelectMountEquip.m_mountEquipQuality < 7 || null == quality || quality.level > SelectMountEquip.m_tableData.equiplevel);
        bool hasFromCond = isMaxLv || isLimit;
        SetActive(GetTrans(mount_shengpinTrans, "content_right"), !hasFromCond);
        SetActive(GetTrans(mount_shengpinTrans, "right"), hasFromCond);

        if (hasFromCond)
        {
            Transform wTrans = GetTrans(mount_shengpinTrans, "right");
            SetUpEquipUI(GetTrans(wTrans, "icon"), SelectMountEquip, false, spLevel);

            if (isMaxLv)
            {
                SetLabel(GetTrans(wTrans, "label0"), TextData.GetText(EnumText.ET_EquipShengPinWinTopDesc));
            }
            else
            {
                SetLabel(GetTrans(wTrans, "label0"), TextData.GetText(EnumText.ET_EquipShengPinLessCondition));
            }
            SetLabel(GetTrans(GetTrans(wTrans, "title"), "name"), TextData.GetText(EnumText.ET_EquipShengPinWinTopTitle));
        }
        else
        {
            SetUpEquipUI(GetTrans(mount_shengpinTrans, "icon_equip1"), SelectMountEquip, false, spLevel);

            EquipData need = new EquipData(SelectMountEquip);
            // The next-level preview is built from the selection at spLevel + 1 with rate 0.
            need.SetPromotionLevel(spLevel + 1, 0);
            SetUpEquipUI(GetTrans(mount_shengpinTrans, "icon_equip2"), need, true, spLevel + 1);
            SetSPCost(spLevel, SelectMountEquip.m_promotionRate / 10f);
        }

    }

    /// <summary>
    /// Shows the first cost of the level's quality config as the material card, plus the
    /// success-rate label. The buy row is hidden first and shown only when that material is short
    /// and CheckCanBuyMall passes. A missing config, an empty cost list or an unknown item returns
    /// before anything is drawn, leaving the old display.
    /// </summary>
    void SetSPCost(int spLevel, float sucRate = 0)
    {
        ResEquipQuality quality = ResourceSys.Instance.GetEntry<ResEquipQualityList>(spLevel) as ResEquipQuality;
        if (null == quality)
            return;
        if (quality.cost.Count <= 0)
            return;
        ResItem res = ResourceSys.Instance.GetEntry<ResItemsList>(quality.cost[0].id)as ResItem;
        if (null == res)
        {
            return;
        }
        m_spResItem = res;
        Transform CanUp = GetTrans(mount_shengpinTrans, "CanUp");
        Transform costTrans = GetTrans(mount_shengpinTrans, "SPCostItem");
        Transform iconTrans = GetTrans(costTrans, "icon");
        Transform frameTran = GetTrans(costTrans, "frame2");
        Transform numTrans = GetTrans(costTrans, "num");
        Transform nameTrans = GetTrans(costTrans, "name");
        LoadIcon(iconTrans, res.icon);
        SetQulity(frameTran, res.quality);
        int needNum = PackSys.CreateInstance().GetItemByID(quality.cost[0].id).num;
        SetLabel(numTrans, GetNumStr(needNum, quality.cost[0].num));
        string nameText = WindowRoot.GetqulityColor(res.quality) + res.name;
        SetLabel(nameTrans, nameText);
        SetLabel(GetTrans(GetTrans(mount_shengpinTrans, "probability"), "label"), TortaDorString.LinkString(sucRate.ToString(), "%"));
        Transform buyTrans = GetTrans(mount_shengpinTrans, "jinjieBuy");
        SetActive(buyTrans, false);
        if (quality.cost[0].num > needNum && CheckCanBuyMall())
        {
            SetActive(buyTrans, true);
            Transform numLabel = GetTrans(buyTrans, "num");
            int shopValue = GetNeedMallPrice();
            SetLabel(numLabel, shopValue.ToString(), true);
        }

    }

    /// <summary>
    /// Applies the first entry of the reply's change list to the equip's promotion level and rate
    /// and makes it the selection; a null anywhere on that path, or an empty list, changes nothing.
    /// </summary>
    void OnReqShengPinEquip(EquipData equip, SCPackage msg)
    {
        if (equip == null || msg == null || msg.body == null || msg.body.mequipChangeRsp == null || msg.body.mequipChangeRsp.dataChange == null || msg.body.mequipChangeRsp.dataChange.Count == 0)
        {
            return;
        }
        MEquip mEquip = msg.body.mequipChangeRsp.dataChange[0];
        equip.SetPromotionLevel(mEquip.promotion_lev, mEquip.promotion_rate);
        SelectMountEquip = equip;
    }

    /// <summary>
    /// Returns the first cost, in list order, that the pack cannot cover, as (id, shortfall)
    /// strings. No config, or an account level below needLevel, gives the default pair, so no
    /// purchase is offered before the level is reached.
    /// </summary>
    KeyValuePair<string, string> NeedBuyJinJie()
    {
        ResEquipLevelup equipLevelConfig = EquipSys.GetEquipLevelUpConfig(SelectMountEquip.m_equipID.equip_id);
        if (equipLevelConfig == null)
        {
            return new KeyValuePair<string, string>();
        }
        if (equipLevelConfig.needLevel > CAccMgr.Instance.Level)
        {
            return new KeyValuePair<string, string>();
        }
        for (int i = 0; i < equipLevelConfig.cost.Count; i++)
        {
            int needId = equipLevelConfig.cost[i].id;
            int needCount = equipLevelConfig.cost[i].num;
            if (PackSys.CreateInstance().GetItemByID(needId).num < needCount)
            {
                return new KeyValuePair<string, string>(needId.ToString(), (needCount - PackSys.CreateInstance().GetItemByID(needId).num).ToString());
            }
        }
        return new KeyValuePair<string, string>();
    }

    /// <summary>
    /// Same rule over the quality config for the raw promotion level, skipping entries whose id or
    /// count is 0.
    /// </summary>
    KeyValuePair<string, string> NeedBuyShengPin()
    {
        int qLevel = SelectMountEquip.m_promotionLv;
        ResEquipQuality quality = ResourceSys.Instance.GetEntry<ResEquipQualityList>(qLevel) as ResEquipQuality;
        if (quality == null)
        {
            return new KeyValuePair<string, string>();
        }
        for (int i = 0; i < quality.cost.Count; i++)
        {
            int needId = quality.cost[i].id;
            int needCount = quality.cost[i].num;
            if (needId != 0 && needCount != 0 && PackSys.CreateInstance().GetItemByID(needId).num < needCount)
            {
                return new KeyValuePair<string, string>(needId.ToString(), (needCount - PackSys.CreateInstance().GetItemByID(needId).num).ToString());
            }
        }
        return new KeyValuePair<string, string>();
    }

    /// <summary>
    /// Sends upgrade kind 2 for the equip. Success records before and after for the result window,
    /// replaces the selection, redraws the panel and tabs, raises the combat event and clears the
    /// deadline; failure only clears the deadline.
    /// </summary>
    void EquipJinjieReq(EquipData equip)
    {
        m_sendJinjie = Time.realtimeSinceStartup + 1f;
        int isBuyType = m_jinjieCheckBoxClick && CheckCanBuyMall() ? 1 : 0;
        MountSys.Instance.MEquipAwakeUpgrade(2, equip.m_equipID.equip_id, equip.m_equipID.case_id, isBuyType, (EquipData newEquip) =>
        {
            EquipSys.Instance.m_dataUpdate = true;
            HandleEquipAdvUpWindow.m_JXBeforeEquip = equip;
            HandleEquipAdvUpWindow.m_JXAfterEquip = newEquip;
            SelectMountEquip = newEquip;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.New_EquipAdvUp_ui_window, true, 4);
            SoundManager.instance.PlaySounds(EnumUISounds.UI_Synthesis_Gem_1);
            RefreshEquipJinjie();
            EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.MountSys);
            ReSetTab(false);
            m_sendJinjie = 0;
        }, () =>
        {
            m_sendJinjie = 0;
        });
    }

    /// <summary>
    /// Mount id of the model last built; InitWindow resets it to 0 on close.
    /// </summary>
    int m_showMountId = 0;
    /// <summary>
    /// Builds the model only when NowShowMountID differs from the last build or after a close
    /// reset. An unknown id or a missing camera node builds nothing, but m_showMountId is already
    /// updated, so the same id is not tried again until the window closes.
    /// </summary>
    void RefreshMountModle(Transform t)
    {
        if (m_showMountId != 0 && m_showMountId == NowShowMountID)
        {
            return;
        }
        m_showMountId = NowShowMountID;
        MountItem mountItem = null;
        MountSys.Instance.MountItems.TryGetValue(NowShowMountID, out mountItem);
        if (mountItem != null)
        {
            Transform mountControl = GetTrans(t, "mountControl");
            Transform mountCamera = GetTrans(t, "mountCamera");
            if (mountCamera == null)
            {
                return;
            }
            Camera camera = mountCamera.camera;
            InitMountModule(mountItem.m_mountCfg.prefab, mountItem.mountId, mountControl, camera);
            // The platform object is created or reused through ShowLianHuaTai, parented under the
            // model control and given the control's layer.
            lianHuaTaiGO = ShowLianHuaTai(mountControl, lianHuaTaiGO, 1.3f);
            lianHuaTaiGO.transform.parent = mountControl;
            lianHuaTaiGO.transform.localPosition = new Vector3(0, -0.01f, 0);
            WindowRoot.SetLayer(lianHuaTaiGO, mountControl.gameObject.layer);
            Transform rootPos = GetTrans(t, "mountRoot");
            if (rootPos != null)
            {
                rootPos.localEulerAngles = new Vector3(0, -30, 0);
            }
            SetLabel(GetTrans(t, "name"), mountItem.m_mountCfg.name);
            // Control and camera are moved by the same offset so their relative framing stays the
            // same; the offset is added to their current positions rather than assigned.
            Vector3 serPos = new Vector3(0, -6000, 0);
            mountControl.transform.localPosition += serPos;
            mountCamera.transform.localPosition += serPos;
        }
    }

    GameObject lianHuaTaiGO = null;
    /// <summary>
    /// Opens the description popup for the material stored by SetCostJinJie, with the needed count
    /// from cost[0] when the config has more than one cost, and 1 otherwise.
    /// </summary>
    void HandleClickJinJieMat()
    {
        int needValue = 1;
        if (m_nowLevelupConfig != null && m_nowLevelupConfig.cost != null && m_nowLevelupConfig.cost.Count > 1)
        {
            needValue = m_nowLevelupConfig.cost[0].num;
        }
        EquipDescribWindow.InitWindowByEquip(EquipType.CanCombain, m_jinjieResItem, null, needValue);
        EquipDescribWindow.SetIsJustShowTargetNum(true);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.EquipDescrib_ui_window, true);
    }

    bool m_jinjieCheckBoxClick = true;
    /// <summary>
    /// Works like the awaken checkbox; the flag gates buying in IsClickJinjie and EquipJinjieReq.
    /// </summary>
    void HandleClickJinjieCheckBox()
    {
        m_jinjieCheckBoxClick = !m_jinjieCheckBoxClick;
        Transform buttonTrans = GetTrans(m_jinjieTrans, "jinjieCheckbox");
        SetActive(GetTrans(buttonTrans, "checkico"), m_jinjieCheckBoxClick);
        SetActive(GetTrans(buttonTrans, "num"), m_jinjieCheckBoxClick);
    }
    //进阶复选框显示隐藏
    /********************绘制 淬炼界面*******************************/
    Transform mount_shengpinTrans = null;
    List<Transform> m_shengpinequipTrans = null;
    Transform m_shengpincombatValue = null;

    /// <summary>
    /// Same order as the advance refresh, ending with RefreshSPUI for the cards and the cost.
    /// </summary>
    void RefreshEquipShengPin()
    {
        SelectEquip(mount_shengpinTrans);
        RefreshMountModle(mount_shengpinTrans);
        RefreshEquips(m_shengpinequipTrans);
        RefreshCombatValueInfo(m_shengpincombatValue);
        RefreshSPUI();
    }
    /// <summary>
    /// Read by IsClickSP and EquipShengPinReq together with the buy row's visibility.
    /// </summary>
    bool m_shengpinCheckBoxClick = true;
    void HandleClickShengPinMat()
    {
        m_shengpinCheckBoxClick = !m_shengpinCheckBoxClick;
        Transform buttonTrans = GetTrans(mount_shengpinTrans, "shengpinCheckbox");
        SetActive(GetTrans(buttonTrans, "checkico"), m_shengpinCheckBoxClick);
        SetActive(GetTrans(buttonTrans, "num"), m_shengpinCheckBoxClick);
    }
    float m_sendshengpin = 0;
    /// <summary>
    /// Set by RefreshJXMat and read by HandleClickJXMat.
    /// </summary>
    ResItem awakeEquip;
    /// <summary>
    /// Found in RefreshAwakeStage, hidden after each list rebuild and re-enabled after a successful
    /// awaken.
    /// </summary>
    Transform fxJueXingTrans;
    /// <summary>
    /// Set by RefreashUpUI and read by SetCostJinJie and HandleClickJinJieMat.
    /// </summary>
    ResEquipLevelup m_nowLevelupConfig;
    /// <summary>
    /// Material config stored by SetCostJinJie for the advance material popup.
    /// </summary>
    ResItem m_jinjieResItem;
    ResItem m_shengpinResItem;
    /// <summary>
    /// Set by SetSPCost to the first promotion cost item.
    /// </summary>
    ResItem m_spResItem;
    /// <summary>
    /// Default of 3 until SetUIElement replaces it from ConstantsData.
    /// </summary>
    int Constent_501604= 3;
}
