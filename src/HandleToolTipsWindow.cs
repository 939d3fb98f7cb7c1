/*
 * Builds and positions a popup that shows details for the tooltip target held by CItemTipMgr, such
 * as an item, equipment, a card, a pet or a rune. Opening runs InitWindowDetail, which fills the
 * shared name and icon header, then builds an optional side panel (InitSecWindow) for equipment
 * suit and rune-set text, then ChoseRoot shows the one body section that matches the tips type.
 * Three frames later, InitPos sizes the background around the content and places it next to the
 * widget that was clicked, and InitSecWindowPos then docks the side panel to the right of the main
 * panel. The flag m_isShowSecWindow is set during InitSecWindow and read by later steps, so that
 * build step must run before ChoseRoot and before the delayed positioning.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using zenrelin;
using System.Text;

public class HandleToolTipsWindow : WindowRoot
{
    /// <summary>
    /// Set only by InitSecWindow. InitEquipData reads it to add rune score, InitPos reads it to
    /// keep the panel on screen, and the delayed callback reads it to decide whether to place
    /// root_sec.
    /// </summary>
    private bool m_isShowSecWindow = false; //是否展示旁边的窗口

    /// <summary>
    /// The target fetched from CItemTipMgr when the window opens. The delayed positioning callback
    /// reads it after InitWindowDetail has returned.
    /// </summary>
    private CToolTipsItem m_item = null;

    /// <summary>
    /// Both flags are reset and set by InitSecWindow and read by InitSecWindowPos. The suit-buff
    /// flag decides whether the rune-set block is pushed down below the buff label.
    /// </summary>
    private bool m_isShowBuffText = false;   //装备套装文
    private bool m_isShowFuWenText = false;  //符文套装文

    //显示TIps
    public override void InitWindow(bool open = true,int state = 0)
    {
        // The window's camera is switched off during the build and turned back on three frames
        // later. This keeps the tooltip from being drawn while its sections are filled and before
        // the three-frame delayed layout in InitWindowDetail has placed it.
        InitCamera(open, true, -1, false);
        base.InitWindow(open, state);
        if (open)
        {
            m_cameraStruct.m_camera.enabled = false;
            InitWindowDetail();
            TimerSys.Instance.AddFrameEvtByLeftFrame(delegate ()
            {
                m_cameraStruct.m_camera.enabled = true;
            }, 3);
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
            return;
        base.HandleWidgetClick(gb);

        // Clicking the background widget named bg_close closes the tooltip by running InitWindow
        // with open set to false.
        if (gb.name == "bg_close")
        {
            InitWindow(false, 0);
        }
    }

    /// <summary>
    /// 显示物品详情的各个子窗体的读取
    /// </summary>
    //TIP   窗口的显示处理
    private void InitWindowDetail()
    {
        //1. 获取tooltip显示实体
        m_item = CItemTipMgr.Instance.getToolTipsItem();

        // If the manager has no target, the window closes itself at once and skips all section
        // setup.
        if(m_item == null)
        {
            this.InitWindow(false, 0);
            return;
        }

        //2. 设置界面的显示和关闭
        SetActive(GetTrans("root_sec"), false);
        // The side panel starts hidden and the flag starts false on every open; InitSecWindow
        // turns both on only when there is suit or rune text to show.
        m_isShowSecWindow = false;

        //2. 初始化 Common界面  即 基本信息部分
        InitCommonRoot(m_item);
        // This must run before ChoseRoot, because InitEquipData checks m_isShowSecWindow to decide
        // whether to add the rune score to the displayed power.
        InitSecWindow();

        //3. 根据不同物品的tips类型，设置不同的界面
        ChoseRoot(m_item);

        // The bottom label is shown here, but InitPos later hides it again unless the target is an
        // item that has a sale price to show.
        SetActive(GetTrans("bottom"), true);
        //4. 设置位置(需要webpugin渲染完成之后才能计算根节点)
        TimerSys.Instance.AddFrameEvtByLeftFrame(delegate ()
        {
            // Positioning waits three frames so the new labels and widgets have their final sizes
            // before the background is scaled to fit them. The side panel is placed only after the
            // main panel, because its position is relative to root.
            InitPos(m_item);
            if (m_isShowSecWindow)
            {
                InitSecWindowPos();
            }
        }, 3);

    }

    //所有UI的重置  确保进入界面的时候是最新的
    private void ResetRoot()
    {
        // Hides every child of totalRoot so that sections left over from a previous tooltip do not
        // stay visible; each Init method then shows only its own section.
        for (int i = 0; i < GetTrans("totalRoot").childCount;i++ )
        {
            SetActive(GetTrans("totalRoot").GetChild(i),false);
        }
    }

    /// <summary>
    ///初始化界面 物品名称部分 
    /// </summary> <param name="item"></param>
    private void InitCommonRoot(CToolTipsItem item)
    {
        //物品名称
        //假如强化等级大于0  则要显示强化等级
        if( item.m_level > 0)
        {
            // The name is prefixed with a quality color tag, and the enhance level is appended
            // when it is above zero, for example "+5". The icon frame and effects below use the
            // quality from the item's resource data for items and runes, and the tooltip's own
            // m_quility for every other type.
            SetLabel(GetTrans("txt_name"), GetqulityColor(item.m_quility) + item.m_name + "+" + item.m_level);
        }
        else
        {
            SetLabel(GetTrans("txt_name"), GetqulityColor(item.m_quility) + item.m_name);
        }
        
        LoadIcon(GetTrans( GetTrans("commonRoot") , "icon") , item.m_icon);

        if (item.m_itemTips == TipsEnum.TE_Item)
        {
            // For item tooltips, m_ob is expected to be a ResItem; a different object type here
            // would make the cast throw.
            ResItem resItem = (ResItem)item.m_ob;
            SetItemQulity(GetTrans("icon_square"), resItem); //icon 背景框的加载
            CheckGemIsCanShow(GetTrans("IconRoot"), resItem, true); //icon特效加载
            ShowGemFxByLevel(GetTrans(GetTrans("IconRoot"), "fx_root"), resItem.quality, 88f, resItem); //特效加载
        }
        else if (item.m_itemTips == TipsEnum.TE_FuWen)
        {
            CFuWenSys.CFuWenData realFuWenData = item.m_ob as CFuWenSys.CFuWenData;
            SetItemQulity(GetTrans("icon_square"), realFuWenData.m_itemInfo); //icon 背景框的加载
            CheckGemIsCanShow(GetTrans("IconRoot"), realFuWenData.m_itemInfo, true); //icon特效加载
        }
        else if(item.m_itemTips == TipsEnum.TE_Card || item.m_itemTips == TipsEnum.TE_ShopCard)
        {
            CheckGemIsCanShow(GetTrans("IconRoot"), null);
            SetQulity(GetTrans("icon_square"),item.m_quility);
            ShowGemFxByLevel(GetTrans(GetTrans("IconRoot"), "fx_root"), item.m_quility, 88f);
        }
        else
        {
            CheckGemIsCanShow(GetTrans("IconRoot"), null);
            SetQulity(GetTrans("icon_square"),item.m_quility);
            ShowGemFxByLevel(GetTrans(GetTrans("IconRoot"), "fx_root"), item.m_quility, 88f);
        }
         

        // Both of these are hidden by default. InitWing and InitCard, which run later through
        // ChoseRoot, turn them back on when needed.
        SetActive(GetTrans("wingRoot"), false);
        SetActive(GetTrans("qualityPlus"), false);
    }

    //根据不同tips类型 选择 设置哪个根节点
    private void ChoseRoot(CToolTipsItem item)
    {
        // Picks the body section from the tips type. Any type without a case here leaves every
        // section under totalRoot hidden, so only the common header shows.
        ResetRoot();

        switch (item.m_itemTips)
        {
            case TipsEnum.TE_Item:
                InitItem(item);
                break;
            case TipsEnum.TE_Wing:
                InitWing(item);
                break;
            case TipsEnum.TE_ShiPing:
                InitShiPing(item);
                break;
            case TipsEnum.TE_Avatar:
                InitAvatar(item);
                break;
            case TipsEnum.TE_Equip:
                // For equipment, m_ob holds the EquipData itself. The suit buff ID is passed along
                // so the suit bonus text can be added to the awakening block.
                InitEquipData((EquipData)item.m_ob, item.m_epSuitBuffID);
                break;
            case TipsEnum.TE_Card:
            case TipsEnum.TE_ShopCard:
                InitCard(item);
                break;
            case TipsEnum.TE_FishRod:
                InitFishRod(item);
                break;
            case TipsEnum.TE_Fish:
                InitFishTask(item);
                break;
            case TipsEnum.TE_AvatarSys:
                InitAvatarSys(item);
                break;
            case TipsEnum.TE_PetSkill:
                InitPetSkill(item);
                break;
            case TipsEnum.TE_Pet:
                InitPet(item);
                break;
            case TipsEnum.TE_CardSkill:
                InitCardSkill(item);
                break;
            case TipsEnum.TE_FuWen:
                InitFuWen(item);
                break;
        }
    }



    #region  初始化各个根节点

    //1. 初始化 普通物品的展示  注意 有的物品也会出现装备的工坊  eg：宠物装备
    private void InitItem(CToolTipsItem item)
    {
        // Sorts a plain item by its resource type. Gems use the shared equipment header plus a gem
        // description, equippable items are turned into EquipData built from their ID and use the
        // full equipment layout, and everything else uses the plain item section.
        ResItem resItem = (ResItem)item.m_ob;
        switch (resItem.type)
        {
            //宝石类型
            case (int)ITEM_TYPE.IT_GEM:
                {
                    InitWeaponRoot(resItem.score, TextData.GetText(1625));
                    InitDesc(GetGemDesc(resItem));
                    break;
                }
            //穿戴装备类型
            case (int)ITEM_TYPE.IT_EQUIP:
                {
                    //展示物品类型
                    EquipData equipItem = new EquipData(resItem.ID);
                    InitEquipData(equipItem, item.m_epSuitBuffID);
                    break;
                }
            default:
                {
                    InitNormalItem(resItem);
                    InitDesc(GetItemDesc(resItem));
                    break;
                }
        }
    }

    //初始化 装备共有的界面
    private void InitWeaponRoot(int score, string type , int equipLevel = -1)
    {
        // Fills the shared equipment header with the power score and type text. When equipLevel is
        // left at its default of -1, the level label is hidden; any other value is shown next to a
        // localized prefix.
        SetActive(GetTrans("equipRoot"), true);
        SetLabel(GetTrans(GetTrans("equipRoot"), "zdl"), score);
        SetActive(GetTrans("cardStar1"), false);
        SetLabel(GetTrans(GetTrans("equipRoot"), "labelType"), "[48b4f2]" + TextData.GetText(103051) + type);

        Transform labelLevel = GetTrans(GetTrans("equipRoot"), "labelLevel");
        SetActive(labelLevel, equipLevel != -1);
        if(equipLevel != -1)
        {
            SetLabel(labelLevel, TortaDorString.LinkString(TextData.GetText(2000241), equipLevel));
        }
    }

    /// <summary>
    /// Works like InitWeaponRoot, but writes into wingDetailRoot under totalRoot instead of
    /// equipRoot.
    /// </summary>
    private void InitWingRoot(int score, string type, int equipLevel = -1)
    {
        Transform wingDetailRoot = GetTrans(GetTrans("totalRoot"), "wingDetailRoot");
        SetActive(wingDetailRoot, true);
        SetLabel(GetTrans(wingDetailRoot, "zdl"), score);
        SetLabel(GetTrans(wingDetailRoot, "labelType"), "[48b4f2]" + TextData.GetText(103051) + type);

        Transform labelLevel = GetTrans(wingDetailRoot, "labelLevel");
        SetActive(labelLevel, equipLevel != -1);
        if (equipLevel != -1)
        {
            SetLabel(labelLevel, TortaDorString.LinkString(TextData.GetText(2000241), equipLevel));
        }
    }

    /// <summary>
    /// Hides the awakening, suit-buff and rune-set blocks and shows only the description label. A
    /// caller that needs one of those blocks must turn it on after calling this method, as
    /// InitFuWen does.
    /// </summary>
    private void InitDesc(string desc)
    {
        SetActive(GetTrans("AwakeItem"), false);
        SetActive(GetTrans("AwakeBuffItem"), false);
        SetActive(GetTrans("FuWenTaoZhuangItem"), false);

        SetActive(GetTrans("DescItem"), true);
        SetLabel(GetTrans("DescItem"), desc);
    }

    //2. 初始化 普通物品的介绍界面
    private void InitNormalItem(ResItem item)
    {
        // Shows the type text and how many the player owns. An item whose name matches a localized
        // text entry takes its count from PhysicalPower; every other item takes its count from the
        // pack entry for its ID.
        SetActive(GetTrans("itemRoot"), true);
        SetLabel(GetTrans(GetTrans("itemRoot"), "labelType"), TextData.GetText(103051) + GetItemTypeText((ITEM_TYPE)item.type));

        if (item.name == TextData.GetText(400103))
        {
            SetItemOwnLable(GetTrans(GetTrans("itemRoot"), "num"), PhysicalPower.instance.getPhysical());
        }else
        {
            SetItemOwnLable(GetTrans(GetTrans("itemRoot"), "num"), PackSys.CreateInstance().GetItem(item.ID).m_own);
        }
    }

    //3. 初始化 翅膀界面
    private void InitWing(CToolTipsItem item)
    {
        // Star count and displayed order come from the wing's quality and level. When quality is
        // 0, stars are level % 10, with 0 turned into 10, and order is level / 10 + 1: level 23
        // gives 3 stars and order 3, level 20 gives 10 stars and order 3. When quality is not 0,
        // no stars are shown and order is quality + 1, so quality 2 shows order 3.
        ResWingItem wingInfo = (ResWingItem)item.m_ob;

        InitWingRoot(wingInfo.score, TextData.GetText(400104),-1);
        
        int starNum = 0;
        if (wingInfo.ID.quality == 0)
        {
            starNum = wingInfo.ID.level % 10;
        }
        if (starNum == 0 && wingInfo.ID.quality == 0)
        {
            starNum = 10;
        }

        // Each star is the string "fs" joined into one label, so the label holds starNum copies;
        // when starNum is 0 the array is empty.
        string[] starOb = new string[starNum];

        for (int i = 0; i < starNum; i++)
        {
            starOb[i] = "fs";
        }
        SetLabel(GetTrans("wingStar1"), TortaDorString.LinkString(starOb));
        // This overwrites the header name set in InitCommonRoot: it uses the wing quality color
        // and drops the "+level" suffix.
        SetLabel(GetTrans("txt_name"), GetQualityColorByQuality(item.m_quility) + item.m_name);

        InitDesc(GetWingItemDesc(wingInfo));

        SetActive(GetTrans("wingRoot"), true);

        int equipLevel = (wingInfo.ID.quality + 1);
        if(wingInfo.ID.quality == 0)
        {
            equipLevel = (wingInfo.ID.level / 10) + 1;
        }

        SetLabel(GetTrans("txt_order"), equipLevel);
    }

    //4. 初始化 饰品界面
    private void InitShiPing(CToolTipsItem item)
    {
        Weapon weaponItem = (Weapon)item.m_ob;
        InitWeaponRoot(weaponItem.score, TextData.GetText(400105));

        InitDesc(GetWeaponDesc(weaponItem));
    }

    //5. 初始化 头像界面
    private void InitAvatar(CToolTipsItem item)
    {
        // Power is the avatar list score times a ratio. The ratio is 1 when no upgrade entry
        // exists for pos_lev; otherwise it is that entry's score times Constants.VALUE_RATIO. The
        // product is cut to an int.
        tortador.Avatar avatar = (tortador.Avatar)item.m_ob;

        ResAvatar resAvatar = (ResAvatar)ResourceSys.Instance.GetEntry<ResAvatarList>(avatar.id);

        float upgradeRatio = 1f;
        ResAvatarUpgradeItem resAvatarUpgrade = (ResAvatarUpgradeItem)ResourceSys.Instance.GetEntry<ResAvatarUpgradeList>(avatar.pos_lev);
        if (resAvatarUpgrade != null)
        {
            upgradeRatio = (resAvatarUpgrade.score * Constants.VALUE_RATIO);
        }

        InitWeaponRoot((int)(resAvatar.score * upgradeRatio), TextData.GetText(400069));

        InitDesc(GetAvatarDesc(avatar));
    }

    //6. 初始化 装备界面
    private void InitEquipData(EquipData equipData, ResEquipSuitBuffID epSuitBuffID)
    {
        // The shown power starts from the equipment's own score. It adds the socketed rune score
        // only when InitSecWindow has already opened the side panel and that rune score is
        // positive.
        int score = equipData.m_score;
        if (m_isShowSecWindow && m_item != null)
        {
            if (m_item.m_fuwenItemInfo != null)
            {
                if (m_item.m_fuwenItemInfo.m_score > 0)
                {
                    score += m_item.m_fuwenItemInfo.m_score;
                }
            }
        }

        InitWeaponRoot(score, GetEquipTypeText((EquipPos)equipData.m_tableData.pos,(EquipWeaponType)equipData.m_tableData.set), equipData.m_tableData.equiplevel);

        SetActive(GetTrans("DescItem"), true);
        SetActive(GetTrans("FuWenTaoZhuangItem"), false);

        string showDesc = "";
        showDesc += GetEuipDataDesc(equipData);
        SetLabel(GetTrans("DescItem"), showDesc);


        //觉醒属性
        StringBuilder sbAwakeBuffText = new StringBuilder();
        if (equipData.m_tableData.star > 0)
        {
            sbAwakeBuffText.Append("[19d42b]");
            // The awakening lines start at index 1, so the first buff in the equipment's buff list
            // is never listed here. Buff IDs that do not resolve to a ResBuff are skipped.
            for (int index = 1; index < equipData.m_tableData.buff.Count; index++)
            {
                ResBuff resBuff = ResourceSys.Instance.GetEntry<ResBuffList>(equipData.m_tableData.buff[index]) as ResBuff;
                if (null != resBuff)
                {
                    sbAwakeBuffText.Append(resBuff.remark);
                    sbAwakeBuffText.Append("\n");
                }
            }
        }
        // The suit bonus is added only when its table entry and its buff both exist. A blank line
        // is put before it when awakening lines already fill the builder, so the two groups stay
        // apart.
        if(epSuitBuffID != null)
        {
            if (GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResEquipSuitBuffList>(epSuitBuffID) != null)
            {
                if (epSuitBuffID != null)
                {
                    ResEquipSuitBuff resEqSuitBuff = (ResEquipSuitBuff)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResEquipSuitBuffList>(epSuitBuffID);
                    if (null != resEqSuitBuff)
                    {
                        ResBuff resBuffSuit = ResourceSys.Instance.GetEntry<ResBuffList>(resEqSuitBuff.addbuff) as ResBuff;
                        if (resBuffSuit != null)
                        {
                            if (sbAwakeBuffText.Length > 0)
                            {
                                sbAwakeBuffText.Append("\n");
                            }
                            sbAwakeBuffText.Append(TextData.GetText(400068));
                            sbAwakeBuffText.Append("\n[48b4f2]" + resBuffSuit.remark + "(" + resEqSuitBuff.describe + ")");
                            sbAwakeBuffText.Append("\n[19d42b]" + resEqSuitBuff.describeRemark);
                            sbAwakeBuffText.Append("\n");
                        }
                    }

                }
            }
        }

        
        // Records whether the star label is visible; the anchoring step below uses this to decide
        // which label the suit/awakening text hangs under.
        bool isShowStarLevel = false;
        //套装相关的属性
        if (equipData.m_tableData.star > 0)
        {
            SetActive(GetTrans("AwakeItem"), true);
            SetLabel(GetTrans("label_star"), GetEquipStarText(equipData.m_tableData.star));
            isShowStarLevel = true;

            // Literal backslash-n sequences in the table description are turned into real line
            // breaks before the description is added.
            if (!string.IsNullOrEmpty(equipData.m_tableData.describe))
            {
                sbAwakeBuffText.Append("\n");
                sbAwakeBuffText.Append("[ffffff]");
                sbAwakeBuffText.Append(equipData.m_tableData.describe.Replace("\\n", "\n"));
            }
        }
        else
        {
            SetActive(GetTrans("AwakeItem"), false);
        }

        if (sbAwakeBuffText.Length > 0)
        {
            //父物体UILabel的底部绑定到了星级标签上  判断星级标签是否显示 
            if (isShowStarLevel)
            {
                // The buff label's top is anchored 5 units below the star label when stars are
                // shown, or 20 units below the description when they are not, so the text does not
                // leave a gap or overlap.
                UILabel taoZhuanTag = GetTrans("AwakeBuffItem").GetComponent<UILabel>();
                if (taoZhuanTag != null)
                {
                    taoZhuanTag.topAnchor.target = GetTrans("label_star");
                    taoZhuanTag.topAnchor.absolute = -5;
                }
            }
            else
            {
                UILabel taoZhuanTag = GetTrans("AwakeBuffItem").GetComponent<UILabel>();
                if (taoZhuanTag != null)
                {
                    taoZhuanTag.topAnchor.target = GetTrans("DescItem");
                    taoZhuanTag.topAnchor.absolute = -20;
                }
            }

            SetActive(GetTrans("AwakeBuffItem"), true);
            SetLabel(GetTrans("AwakeBuffItem"), sbAwakeBuffText.ToString());
        }
        else
        {
            SetActive(GetTrans("AwakeBuffItem"), false);
        }

       
        // Deactivating and then reactivating infoRoot makes Unity run OnDisable and OnEnable on
        // its components, so they set themselves up again with the new text and anchors.
        SetActive(GetTrans("infoRoot"), false);
        SetActive(GetTrans("infoRoot"), true);
    }

    //7. 初始化 卡牌界面
    private void InitCard(CToolTipsItem toolTipsItem)
    {
        CCardSys.CCard card = (CCardSys.CCard)toolTipsItem.m_ob;

        // The x and y of the returned vector hold the card's base quality and its plus tier. A y
        // above 0 adds "+y" to the name and shows the matching frame_common_plus sprite. For
        // example, y = 2 selects frame_common_plus2.
        Vector2 adVLv = TortaDorUITools.GetQualityByAdvLevel(card.m_advLevel);//获取原始品质
        if (adVLv.y > 0)
        {
            SetLabel(GetTrans("txt_name"), GetCardColorByQuality(card.m_advLevel) + card.m_name + "+" + adVLv.y);
            SetActive(GetTrans("qualityPlus"), true);
            SetSprite(GetTrans("qualityPlus"), "frame_common_plus" + adVLv.y);
        }
        else
        {
            //名称
            SetLabel(GetTrans("txt_name"), GetCardColorByQuality(card.m_advLevel) + card.m_name);
        }
        

        SetActive(GetTrans("cardRoot"), true);

        //战力
        SetLabel(GetTrans(GetTrans("cardRoot"), "zdl"), card.m_combatValue);

        SetLabel(GetTrans("cardStar"), GetEquipStarText(card.m_starLevel));

        InitDesc(GetCardDesc(card));
    }

    /// <summary>
    /// Pets reuse the card section for power and stars, but take their star text from GetCardStar
    /// and their name without a quality color.
    /// </summary>
    private void InitPet(CToolTipsItem toolTipsItem)
    {
        CPetInfoItem realInfoItem = (CPetInfoItem)toolTipsItem.m_ob;
        SetLabel(GetTrans("txt_name"), realInfoItem.name);
        SetActive(GetTrans("cardRoot"), true);

        //战力
        SetLabel(GetTrans(GetTrans("cardRoot"), "zdl"), realInfoItem.score);

        SetLabel(GetTrans("cardStar"), GetCardStar(realInfoItem.star_num));

        InitDesc(GetPetDesc(realInfoItem));
    }

    //8. 初始化 符文界面
    private void InitFuWen(CToolTipsItem toolTipsItem)
    {
        // Uses the rune info attached to the tooltip when there is one. Otherwise it builds a
        // single-rune summary through GetToolTipsItemForFuWenSingle, whose empty fallback has no
        // runes, so the set-icon block below is skipped.
        CFuWenSys.CFuWenData itemInfo = (CFuWenSys.CFuWenData)toolTipsItem.m_ob;
        CFuWenInfoItem realFuWenInfoItem = null;
        if (toolTipsItem.m_fuwenItemInfo != null)
        {
            realFuWenInfoItem = toolTipsItem.m_fuwenItemInfo;
        }
        else
        {
            realFuWenInfoItem = GetToolTipsItemForFuWenSingle(itemInfo);
        }


        // Nothing in the rune section is filled unless the rune, its base data and its item info
        // are all present.
        if (itemInfo != null && itemInfo.m_baseData != null && itemInfo.m_itemInfo != null)
        {
            if (itemInfo.m_baseData.m_level > 0)
            {
                SetLabel(GetTrans("txt_name"), GetqulityColor(itemInfo.m_itemInfo.quality) + itemInfo.m_itemInfo.name + "+" + itemInfo.m_baseData.m_level);
            }
            else
            {
                SetLabel(GetTrans("txt_name"), GetqulityColor(itemInfo.m_itemInfo.quality) + itemInfo.m_itemInfo.name);
            }

            Transform fuwenRoot = GetTrans("fuwenRoot");
            SetActive(fuwenRoot, true);

            //战力
            SetLabel(GetTrans(fuwenRoot, "zdl"), realFuWenInfoItem.m_score);

            //符文类型
            SetLabel(GetTrans(fuwenRoot, "labelType"), TextData.GetText(103051) + CFuWenSys.GetFuWenTypeText(itemInfo.m_baseData.m_attrType));


            // InitDesc hides FuWenTaoZhuangItem, so this block is turned back on after that call.
            InitDesc(realFuWenInfoItem.m_showStr);


            //套装信息
            
            //第四行
            Transform taoZhuangTrans = GetTrans("FuWenTaoZhuangItem");

            if (realFuWenInfoItem.m_fuwenList.Count > 0 && realFuWenInfoItem.m_taozhuangStr.Length > 0)
            {
                //套装曾属性
                SetActive(taoZhuangTrans, true);

                if (itemInfo.m_baseData.m_taoZhuangAttrList.Count > 0)
                {
                    // Every rune in the first set definition is first drawn gray in the slot named
                    // "rune" plus its attribute type. The runes in m_fuwenList are then made not
                    // gray, so owned set pieces stand out from missing ones.
                    for (int i = 0; i < itemInfo.m_baseData.m_taoZhuangAttrList[0].Runeid.Count; i++)
                    {
                        CFuWenSys.CFuWenData fwItemData = new CFuWenSys.CFuWenData(itemInfo.m_baseData.m_taoZhuangAttrList[0].Runeid[i], 0, 0, 0, EquipPos.None);
                        if (fwItemData != null && fwItemData.m_baseData != null && fwItemData.m_itemInfo != null)
                        {
                            Transform itemFuWen = GetTrans(taoZhuangTrans, "rune" + fwItemData.m_baseData.m_attrType);
                            SetGray(itemFuWen, true);
                            SetSprite(GetTrans(itemFuWen, "icon"), fwItemData.m_itemInfo.icon);
                            SetQulity(GetTrans(itemFuWen, "frame2"), fwItemData.m_itemInfo.quality);
                        }
                    }

                    for (int i = 0; i < realFuWenInfoItem.m_fuwenList.Count; i++)
                    {
                        CFuWenSys.CFuWenData fwItemData = realFuWenInfoItem.m_fuwenList[i];

                        if (fwItemData != null && fwItemData.m_baseData != null)
                        {
                            Transform itemFuWen = GetTrans(taoZhuangTrans, "rune" + fwItemData.m_baseData.m_attrType);
                            SetGray(itemFuWen, false);
                        }
                    }

                }
            }

            // The set text is put before the rune's own description. It gets an extra color prefix
            // only when that set text is not empty.
            string fuwenliShuo = realFuWenInfoItem.m_taozhuangStr + "[ffffff]" + itemInfo.m_itemInfo.describe;
            if (realFuWenInfoItem.m_taozhuangStr.Length > 0)
            {
                fuwenliShuo = "[ffe1ad]" + fuwenliShuo; 
            }
            
            SetLabel(GetTrans(taoZhuangTrans, "txt_FuwenTaoZhuang"), fuwenliShuo);


            //第一行显示
            ResFuWenTaoZhuang resFuBenTaoZhuang = CFuWenSys.GetResFuBenTaoZhuang(itemInfo.m_baseData.m_suitID, 1);
            string fubenTaoZhuangName = "";
            if(resFuBenTaoZhuang != null)
            {
                fubenTaoZhuangName = resFuBenTaoZhuang.name;
            }
            else
            {
                fubenTaoZhuangName = TextData.GetText(1187);
            }

            string title = "[ffe1ad]" + "[" + fubenTaoZhuangName + "]";
            SetLabel(GetTrans(taoZhuangTrans, "fuwen_title"), title);
        }
    }

    //9. 初始化 鱼竿界面
    private void InitFishRod(CToolTipsItem toolTipsItem)
    {
        // Fishing rods and fish tasks show only a white description, with no power or type header.
        CFishItem fishItem = (CFishItem)toolTipsItem.m_ob;

        InitDesc("[ffffff]" + fishItem.m_desc);
    }

    //10. 初始化 鱼类界面
    private void InitFishTask(CToolTipsItem toolTipsItem)
    {
        FishTask fishTaskInfiInfo = (FishTask)toolTipsItem.m_ob;

        InitDesc("[ffffff]" + fishTaskInfiInfo.Describe);
    }

    //根据不同的物品 显示不同的位置
    private void InitPos(CToolTipsItem toolTipsItem)
    {

#region  设置背景的Scale
        //1. 设置滚动的位置
        GetTrans("content").parent = m_currentTrans; //计算出背景框的基本大小  用content变量做中间计算值
        // The content node is moved under the window root for a while so AutoSetBgScale can
        // measure it and size the background. The margin vector differs only in its last value: 60
        // when a sale price label must fit at the bottom, 20 otherwise. Content is then moved back
        // under root.
        GetTrans("content").localPosition = Vector3.zero;

        if (toolTipsItem.m_itemTips == TipsEnum.TE_Item)
        {
            ResItem item = (ResItem)toolTipsItem.m_ob;

            // The price line is shown only for items with a positive price, excluding one item
            // type value and one item ID.
            if(item.price>0 && item.type != 9 && item.ID != 100000)
            {
                //出售价格不为0,最新活动的代币物品(筛选出来，难看就行)
                WindowRoot.AutoSetBgScale(GetTrans("root"), GetTrans("content"), new Vector4(10f, -7f, 10f, 60f));
                SetActive(GetTrans("bottom"), true);
                SetLabel(GetTrans("bottom"), TextData.GetText(56) + item.price.ToString());
            }
            else
            {
                SetActive(GetTrans("bottom"), false);
                WindowRoot.AutoSetBgScale(GetTrans("root"), GetTrans("content"), new Vector4(10f, -7f, 10f, 20f));
            }
        }else
        {
            SetActive(GetTrans("bottom"), false);
            WindowRoot.AutoSetBgScale(GetTrans("root"), GetTrans("content"), new Vector4(10f,-7f,10f,20f));
        }
        GetTrans("content").parent = GetTrans("root"); //将root作为根进行处理
#endregion
        //1. 设置父物体的位置
        Transform transRoot = GetTrans("root");
        // Root is first placed at the world position of the clicked widget. Its local position is
        // then corrected for the scroll view's drag camera. In a horizontal view, x is reduced by
        // the camera's local x, and y by the camera's y plus its parent's y. In a vertical view
        // the axes are swapped.
        transRoot.position = new Vector3(toolTipsItem.m_showTrans.position.x, toolTipsItem.m_showTrans.position.y);

        Vector3 lp = transRoot.localPosition;

        if (toolTipsItem.m_scrollView != null)
        {
            Transform dragt = toolTipsItem.m_scrollView.getDraggableCamera().transform;
            if (toolTipsItem.m_scrollView.m_direction == ScrollViewDirection.SVD_Horizontal)
            {
                lp = new Vector3(lp.x - dragt.localPosition.x, lp.y - (dragt.parent.localPosition.y + dragt.localPosition.y), 0);
            }
            else
            {
                lp = new Vector3(lp.x - (dragt.parent.localPosition.x + dragt.localPosition.x), lp.y - dragt.localPosition.y, 0);
            }
        }
        else if (toolTipsItem.m_limitScrollview != null)
        {
            Transform dragt = toolTipsItem.m_limitScrollview.getDraggableCamera().transform;
            if (toolTipsItem.m_limitScrollview.Direction == LimitScrollViewDirection.SVD_Horizontal)
            {
                lp = new Vector3(lp.x - dragt.localPosition.x, lp.y - (dragt.parent.localPosition.y + dragt.localPosition.y), 0);
            }
            else
            {
                lp = new Vector3(lp.x - (dragt.parent.localPosition.x + dragt.localPosition.x), lp.y - dragt.localPosition.y, 0);
            }
        }

        //2.1 宽度计算
        int realWidth = transRoot.GetComponent<UISprite>().width;
        GetTrans("root1").GetComponent<UISprite>().width = realWidth;
        // Without a UIWidget on the clicked widget, a size of 100 is assumed. The panel moves away
        // from the widget by half its own width plus half the widget width, toward the screen
        // center. For example, width 400 and widget 100 give moveX 250, so lp.x 120 becomes -130.
        int btnWidth = 100;
        if (toolTipsItem.m_showTrans.GetComponent<UIWidget>() != null)
        {
            btnWidth = toolTipsItem.m_showTrans.GetComponent<UIWidget>().width;
        }
        int moveX = (realWidth / 2 + btnWidth / 2);
        if (lp.x >= 0)
        {
            lp.x -= moveX;
        }
        else
        {
            lp.x += moveX;
        }

        //防止挤出屏幕边界外 增加宽度计算
        if (m_isShowSecWindow)
        {
            if (lp.x >= 0)
            {
                float height = TortaDorWindowMgr.Instance.GetScreenWidth() / 2 - (lp.x + realWidth);
                if (height < 0)
                {
                    lp.x += (height);
                }
                
            }
        }

        //高度计算
        int height1 = transRoot.GetComponent<UISprite>().height;
        GetTrans("root1").GetComponent<UISprite>().height = height1;
        int btnHeight = 100;
        if (toolTipsItem.m_showTrans.GetComponent<UIWidget>() != null)
        {
            btnHeight = toolTipsItem.m_showTrans.GetComponent<UIWidget>().height;
        }
        int moveY = (height1 / 2 + btnHeight / 2);
        lp.y += moveY;
        int movey1 = (TortaDorWindowMgr.Instance.GetScreenHeight() / 2 - 10 - height1 / 2 - (int)lp.y);
        movey1 = Mathf.Min(0, movey1);
        lp.y += movey1;
        transRoot.localPosition = lp;
    }

    /// <summary>
    /// The shown power comes from CClothesSys, using the avatar level, slot level, avatar ID and
    /// the full avatar list of the system data.
    /// </summary>
    private void InitAvatarSys(CToolTipsItem item)
    {
        CsysDataItem realSysDataItem = (CsysDataItem)item.m_ob;
        InitWeaponRoot(CClothesSys.Instance.CaculateAvatarSysCombatValue(realSysDataItem.m_basic.level, realSysDataItem.m_detailInfo.avatar.pos_lev, realSysDataItem.m_detailInfo.avatar.id, realSysDataItem.m_detailInfo.allAvatars), TextData.GetText(400069));

        InitDesc(GetAvatarSysDesc(realSysDataItem.m_basic, realSysDataItem.m_detailInfo));
    }

    /// <summary>
    /// Pet skills and card skills share the petSkillRoot section and differ only in the description
    /// source and the localized hint text.
    /// </summary>
    private void InitPetSkill(CToolTipsItem item)
    {
        ResPetSkill realSkill = (ResPetSkill)item.m_ob;
        SetActive(GetTrans("petSkillRoot"), true);

        InitDesc(realSkill.describ);
        SetLabel(GetTrans(GetTrans("petSkillRoot"), "tips"), TextData.GetText(172013));
    }
    //24 初始化 卡牌技能界面
    private void InitCardSkill(CToolTipsItem item)
    {
        CardSkill realSkill = (CardSkill)item.m_ob;
        SetActive(GetTrans("petSkillRoot"), true);

        InitDesc(realSkill.describ);
        SetLabel(GetTrans(GetTrans("petSkillRoot"), "tips"), TextData.GetText(181024));
    }

    #endregion

    #region  //如果有第二个界面
    /// <summary>
    /// Builds the side panel. It shows the equipment suit bonus text when the suit buff entry and
    /// its buff resolve. For equipment tooltips with rune info, it also shows up to four rune icons
    /// in slots rune1 to rune4 and the rune summary text. The panel and m_isShowSecWindow are
    /// turned on only if at least one of these parts has content.
    /// </summary>
    private void InitSecWindow()
    {
        

        m_isShowBuffText = false;
        m_isShowFuWenText = false;

        string desc = "";
        Transform transTotal = GetTrans("root_sec");
        // This reads the target from the manager again rather than using m_item; InitWindowDetail
        // has just stored the same call's result in m_item.
        CToolTipsItem toolTipsItemCurrent = CItemTipMgr.Instance.getToolTipsItem();
        //suit装备的buff
        if (toolTipsItemCurrent.m_epSuitBuffID != null)
        {
            if (GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResEquipSuitBuffList>(toolTipsItemCurrent.m_epSuitBuffID) != null)
            {
                if (toolTipsItemCurrent.m_epSuitBuffID != null)
                {
                    ResEquipSuitBuff resEqSuitBuff = (ResEquipSuitBuff)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResEquipSuitBuffList>(toolTipsItemCurrent.m_epSuitBuffID);
                    if (null != resEqSuitBuff)
                    {
                        ResBuff resBuffSuit = ResourceSys.Instance.GetEntry<ResBuffList>(resEqSuitBuff.addbuff) as ResBuff;
                        if (resBuffSuit != null)
                        {
                            desc += "\n";
                            desc += TextData.GetText(400068);
                            desc += "\n[f6b202]" + resBuffSuit.remark + "(" + resEqSuitBuff.describe + ")";
                            desc += "\n[05d300]" + resEqSuitBuff.describeRemark;
                            desc += "\n";
                        }
                    }

                }
            }
        }

        //套装相关的属性
        if (desc.Length > 0)
        {
            m_isShowBuffText = true;

            SetActive(transTotal, true);//仅在需要的时候展示这个界面
            m_isShowSecWindow = true;
            SetActive(GetTrans(transTotal, "txt_EquipTaoZhuangItem"), true);
            SetLabel(GetTrans(transTotal, "txt_EquipTaoZhuangItem"), desc);
        }
        else
        {
            SetActive(GetTrans(transTotal, "txt_EquipTaoZhuangItem"), false);
        }

        if (toolTipsItemCurrent.m_fuwenItemInfo != null && toolTipsItemCurrent.m_fuwenItemInfo.m_fuwenList.Count > 0 && toolTipsItemCurrent.m_fuwenItemInfo.m_showStr.Length > 0 )
        {
            if(m_item.m_itemTips == TipsEnum.TE_Equip)
            {
                m_isShowFuWenText = true;

                if (!m_isShowSecWindow)
                {
                    m_isShowSecWindow = true;
                    SetActive(transTotal, true);//仅在需要的时候展示这个界面
                }
                SetActive(GetTrans(transTotal, "FuWenTaoZhuangRoot"), true);
                SetActive(GetTrans(transTotal, "txt_FuwenTaoZhuang"), true);
                SetActive(GetTrans(transTotal, "fuwen_title"), true);

                // Slot names are one-based, so rune i fills "rune" + (i + 1), and the loop after
                // it hides the slots from fuWenCount up to 4. For example, 2 runes show rune1 and
                // rune2 and hide rune3 and rune4.
                int fuWenCount = toolTipsItemCurrent.m_fuwenItemInfo.m_fuwenList.Count;
                for (int i = 0; i < fuWenCount; i++)
                {
                    CFuWenSys.CFuWenData realFuWenData = toolTipsItemCurrent.m_fuwenItemInfo.m_fuwenList[i];
                    Transform fuwenTrans = GetTrans(transTotal,"rune" + (i + 1));
                    SetActive(fuwenTrans, true);
                    if (realFuWenData.m_itemInfo != null)
                    {
                        SetSprite(GetTrans(fuwenTrans, "icon"), realFuWenData.m_itemInfo.icon);
                        SetQulity(GetTrans(fuwenTrans, "frame2"), realFuWenData.m_itemInfo.quality);
                    }
                }

                for (int i = fuWenCount; i < 4; i++)
                {
                    Transform fuwenTrans = GetTrans(transTotal,"rune" + (i + 1));
                    SetActive(fuwenTrans, false);
                }

                SetLabel(GetTrans(transTotal, "txt_FuwenTaoZhuang"), toolTipsItemCurrent.m_fuwenItemInfo.m_showStr);
            }
            
        }
        else
        {
            // Without rune info, all four slots and the rune text and title are hidden so they
            // don't carry over from an earlier tooltip.
            for (int i = 1; i <= 4; i++)
            {
                Transform fuwenTrans = GetTrans(transTotal, "rune" + i);
                SetActive(fuwenTrans, false);
            }

            SetActive(GetTrans(transTotal, "txt_FuwenTaoZhuang"), false);
            SetActive(GetTrans(transTotal, "fuwen_title"), false);
        }
    }

    /// <summary>
    /// Runs only after InitPos has sized and placed root. When suit text is shown, the rune block
    /// is moved down by the label height plus 10; a label 80 high puts it at y = -90. The panel
    /// height is then fitted to content_sec.
    /// </summary>
    private void InitSecWindowPos()
    {
        Transform transSec = GetTrans("root_sec");
        if (transSec == null)
        {
            return;
        }

        Transform transTotal = GetTrans("root");
        Transform transBuff = GetTrans(transSec, "txt_EquipTaoZhuangItem");
        Transform transFuWen = GetTrans(transSec, "FuWenTaoZhuangRoot");
        UISprite transFirst = transSec.GetComponent<UISprite>();

        int height = 0;
        if (m_isShowBuffText)
        {
            height = transBuff.GetComponent<UILabel>().height+10;
        }
        if (m_isShowFuWenText)
        {
            transFuWen.localPosition = new Vector3(transFuWen.localPosition.x, -height, 0);
        }

        Vector2 firstVec2 = GettBgScale(transSec, GetTrans("content_sec"),new Vector4(0,0,0,0));

        transFirst.height = (int)firstVec2.y;

        Vector2 totalWidget = transTotal.GetComponent<UISprite>().localSize;
        // The side panel is placed to the right of root: root half-width plus its own half-width
        // plus a 10-unit gap. It is raised by half of root's height from root's local y.
        float width = totalWidget.x / 2 + transFirst.width / 2 + 10;
        float firstH = totalWidget.y / 2;

        transSec.localPosition = new Vector3(transTotal.localPosition.x + width, firstH + transTotal.localPosition.y, 0);
    }

    /// <summary>
    /// Returns the size of the area that bounds all widgets under widgetRoot, widened by board. The
    /// bounds vector holds left in x, top in y, right in z and bottom in w, which is why x and w
    /// keep the minimum and y and z keep the maximum. Height gets 10 extra units. Returns zero size
    /// when bgTrans has no UIWidget.
    /// </summary>
    public Vector2 GettBgScale(Transform bgTrans, Transform widgetRoot, Vector4 board)
    {
        if (bgTrans.GetComponent<UIWidget>() == null)
        {
            return Vector2.zero;
        }
        Vector4 bounds = new Vector4(float.MaxValue, float.MinValue, float.MinValue, float.MaxValue);
        // GetComponentsInChildren also returns the root's own widget, so the root is measured once
        // with no relative transform and again relative to itself.
        UIWidget[] widgets = widgetRoot.GetComponentsInChildren<UIWidget>();

        UIWidget realWidget = widgetRoot.GetComponent<UIWidget>();
        if (realWidget != null)
        {
            bounds = GetWidgetBounds(realWidget, null);
        }

        for (int i = 0; widgets != null && i < widgets.Length; ++i)
        {
            Vector4 b = GetWidgetBounds(widgets[i], widgetRoot);
            bounds.x = b.x < bounds.x ? b.x : bounds.x;
            bounds.y = b.y > bounds.y ? b.y : bounds.y;
            bounds.z = b.z > bounds.z ? b.z : bounds.z;
            bounds.w = b.w < bounds.w ? b.w : bounds.w;
        }

        Vector3 bgTrans_lp = bgTrans.localPosition;

        bounds.x -= board.x;
        bounds.y += board.y;
        bounds.z += board.z;
        bounds.w -= board.w;
        int width = (int)(bounds.z - bounds.x);
        int height = (int)(bounds.y - bounds.w);

        return new Vector2(width, height + 10);
    }

    /// <summary>
    /// Builds a rune summary for one rune that is not socketed. It holds the rune as a one-item
    /// list, its base score for its position, a header plus the base attribute text, and the set
    /// text computed against a freshly initialized hole map. When the rune or its base data is
    /// missing, it returns an empty summary with score 0.
    /// </summary>
    private CFuWenInfoItem GetToolTipsItemForFuWenSingle(CFuWenSys.CFuWenData item)
    {
        List<CFuWenSys.CFuWenData> itemFuWenList = new List<CFuWenSys.CFuWenData>();

        if (item != null && item.m_baseData != null)
        {
            int score = item.CalculateBaseScoreByPos(item.m_pos, null);

            string showStr = "[ffe1ad]" + "\n[" + TextData.GetText(1187) + "]\n";
            string baseAttrText = CFuWenSys.GetBaseAttrText(item, item.m_pos, null, item.m_baseData.m_level);
            showStr += baseAttrText;
            Dictionary<EquipPos, Dictionary<int, CFuWenSys.CHoleData>> allHoleMap = new Dictionary<EquipPos, Dictionary<int, CFuWenSys.CHoleData>>();
            CFuWenSys.InitHoleMap(allHoleMap);
            string taoZhuangText = CFuWenSys.GetTaoZhuangAttrText(item, item.m_pos, allHoleMap, item.m_baseData.m_level);
            

            itemFuWenList.Add(item);

            return new CFuWenInfoItem(itemFuWenList, showStr,taoZhuangText , score);
        }
        return new CFuWenInfoItem(new List<CFuWenSys.CFuWenData>(), "","",0);
    }
    #endregion
}
