/*
 * Drives the player window's accessory-strengthening tab: it shows six equipment slots, the
 * selected item's next-level preview and its costs, and sends the strengthen request to the
 * server. The open flow is InitWindow, then InitWindowDetail, which runs RefreshLeftView (slots
 * and model), RefreshRight (cost panel) and RefreshOther (combat value, diamond checkbox). The
 * selected item lives in the static m_weapon, which all of these read, which clicks replace and
 * which closing clears. RefreshRight picks one of two panels: "jinjie" when the next level needs
 * materials, and "cuilian" when it only costs money and one counted item. After a successful
 * strengthen, either a follow-up window opens or a chain of timed coroutines plays effects and
 * ends by calling InitWindowDetail again. A failed request sets m_hasNetError so that the next
 * open refetches the item data first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using tortador;
using zenrelin;

public class OrnamentWindow : TopBarRoot
{
    /// <summary>
    /// Set only by the strengthen request's failure callback. While true, the next InitWindow(open)
    /// requests fresh item info and redraws from the reply instead of drawing at once.
    /// </summary>
    bool m_hasNetError = false;
    private float m_time = 0;
    /// <summary>
    /// Assigned in CreateWindow. RefreshRight and CheckStrong read item prices and icons through
    /// it, so they depend on CreateWindow having run first.
    /// </summary>
    private ResourceSys m_sys;
    private float m_expSpeed = 0.2f;
    private Vector3 m_EquipVec = new Vector3(157, 0, 0);
    private Vector3 m_weaponVec = new Vector3(166, 0, 0);
    private Vector3 m_AlignedVec = Vector3.zero;
    private Vector3 m_weaponAlignedVec = Vector3.zero;
    private Vector3 m_CamePosition = Vector3.zero;
    private int m_uplevel = 0;
    /// <summary>
    /// When true, RefreshLeftView builds the player model once and then clears the flag, so later
    /// refreshes in the same open reuse the model.
    /// </summary>
    private bool m_isNeedPrefab = true;
    private GameObject m_prefab;
    private List<Transform> m_EquipTransform;
    private GameObject m_Equiprefab;
    private GameObject m_weaponprefab;
    private List<Weapon> m_weaponList;
    private Transform m_Effectrans;
    /// <summary>
    /// Selected item, shared as a static. InitWindow(false) resets it to null so the next open
    /// falls back to slot index 0.
    /// </summary>
    public static Weapon m_weapon = null;
    /// <summary>
    /// Toggled by the checkbox and sent as use_diamond. CheckStrong lets diamonds cover a material
    /// shortfall only while this is true, and RefreshRight resets it when nothing is short.
    /// </summary>
    private bool m_isUseDiamond;
    float width = 0;
    
    /// <summary>
    /// Cached by showPeople together with m_playerModel, so CheckPlayerControlLayer can compare
    /// their layers every second.
    /// </summary>
    private Transform m_playerControl;
    private Transform m_playerModel;

    /// <summary>
    /// Passed back into ShowLianHuaTai and replaced by the value it returns, so the same object is
    /// handed back on each model rebuild.
    /// </summary>
    private GameObject lianHuaTaiGO = null;
	/// <summary>
	/// Makes the 20-unit name shift in InitName happen once; otherwise every refresh would move the
	/// label further left.
	/// </summary>
	private bool m_nameCorrect = false;

    int type = 0;
    public override void InitWindow(bool open = true, int state = 0)
    {        
		// The camera is set up before the base window initialises, on both open and close.
		InitCamera(open, true, true);
		base.InitWindow (open, state);  
        if (open)
        {
            if (m_hasNetError) 
            {
                // Error path: the reply reloads WeaponSys, then draws with m_isNeedPrefab false.
                // showPeople below already ran right after sending, before the reply arrived, so
                // the model is not built twice.
                WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_SHIPIN_INFO, new CSPackageBody(), (SCPackage msg) =>
                {
                    //更新武器信息
                    WeaponSys.CreateInstance().InitData(msg);
                    m_isNeedPrefab = false;

                    InitWindowDetail();
                    m_hasNetError = false;
                });
                //初始化人物，翅膀
                showPeople();
            }
            else
            {
                // Normal open: the model is rebuilt once, inside RefreshLeftView.
                m_isNeedPrefab = true;
                InitWindowDetail();
            }
        }
        else
        {
            // Closing drops the selection so a reopened window starts from the first slot.
            m_weapon = null;
        }
    }
    #region 销毁该界面所有内存

    protected override void ClearMemory()
    {
        base.ClearMemory();
        // Destroys every child of PlayerControl so the model built by showPeople is released with
        // the window. Unity's Destroy takes effect at the end of the frame, so childCount stays
        // stable while the loop indexes children.
        Transform playerControl = GetTrans("PlayerControl");
        if (playerControl != null)
        {
            for (int i = 0; i < playerControl.childCount; i++)
            { 
                Transform child = playerControl.GetChild(i);
                if (child != null)
                {
                    Destroy(child.gameObject);
                }
            }
        }
        
    }

    #endregion

    protected override void OnFucus()
    {
        // Refreshes on focus when no guide system exists, or when the guide allows this window to
        // refresh.
        if (NewPlayerGuideSys.Instance == null || NewPlayerGuideSys.Instance.CanWeaponStrongWindowRefresh())
        {
            InitWindowDetail();            
        }
    }

    private void InitWindowDetail()
    {
        //create top bar
        InitTopBar();
        //创建左侧武器列表
        RefreshLeftView();

        // The list is reloaded by RefreshLeftView first, so this fallback searches current data.
        // Index 0 matches the item whose equip ID is 1001.
        if (m_weapon == null)
        {
            m_weapon = GetIndexWeapon(m_weaponList, 0);
        }

        RefreshRight();

        RefreshOther();

        //刷新Tab页红点
        SetPlayerWindowTabRedPoint();

        //Step3
        bool isOpen = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Wing) <= CAccMgr.Instance.Level;
        SetActive(GetTrans("step3"), isOpen);

        //Depth
        Transform topBarRoot = GetTrans("topBarRoot");
        topBarRoot.GetComponent<UIPanel>().depth = 0;
    }

    private void RefreshOther()
    {
        // Shows the total equipment combat value, sizes the flame effect to fit it, and mirrors
        // m_isUseDiamond on the checkbox icon.
        SetLabel(GetTrans(GetTrans("zdl_root"), "value"), CombatValue.GetTotalEquipCombat());
        SetFireFxOnCombatValue();
        SetActive(GetTrans(GetTrans("checkbox"), "checkico"), m_isUseDiamond);
    }

    /// <summary>
    /// 战力左边设置火焰特效
    /// </summary>
    private void SetFireFxOnCombatValue()
    {
        Transform transFx = GetTrans("fx_ui_zhanli");
        int valueWidth = GetTrans("zdl").GetComponent<UISprite>().width;
        int zhanliWidth = GetTrans("value").GetComponent<UILabel>().width;
        float addScale = 86f;
        // The flame stretches over the sprite and label widths together, with 86 as the unit.
        // Example: widths 100 and 72 give scaleX 172 / 86 = 2.0. Y and Z are set to 0.
        float scaleX = (valueWidth + zhanliWidth) / addScale;
        transFx.localScale = new Vector3(scaleX, 0, 0);
    }

    private void RefreshLeftView()
    {
        // m_weaponList holds the current items used for selection and totals. roleEquips supplies
        // per-slot open levels and must have at least six entries, since the loop indexes 0 to 5
        // directly.
        m_weaponList = WeaponSys.CreateInstance().GetCurrentWeapons(WeaponType.Weapon_RoleEquip);
        List<Weapon> roleEquips = WeaponSys.CreateInstance().GetRoleEquipByType(WeaponType.Weapon_RoleEquip);
        if (m_weapon == null && m_weaponList.Count > 0)
        {
            m_weapon = GetIndexWeapon(m_weaponList, 0);
        }
        int openNum = 0;
        for (int i = 0; i < 6; i++)
        {
            Weapon weapon = WeaponSys.CreateInstance().GetWeaponByID(roleEquips[i].ID.equip);

            // The slot object name comes from the equip ID minus 1000, so ID 1001 maps to
            // "equip1". Indexes elsewhere use ID minus 1001, so the same item is index 0.
            Transform slotTrans = GetTrans("equip" + (weapon.ID.equip - 1000));
            if (weapon != null && m_weapon != null && m_weapon.ID.equip == weapon.ID.equip)
            {
				SetActive(GetTrans(slotTrans, "chose"), true);
                SetActive(GetTrans(GetTrans(slotTrans, "chose"), "select"), true);
            }
            else
            {
				SetActive(GetTrans(slotTrans, "chose"), false);
                SetActive(GetTrans(GetTrans(slotTrans, "chose"), "select"), false);
            }
            if (weapon != null)
            {
                SetActive(GetTrans(slotTrans, "icon"), true);
                SetColor(GetTrans(slotTrans, "icon"), new Color(1f, 1f, 1f, 1f));               
                SetSprite(GetTrans(slotTrans, "icon"), weapon.icon);
            }
            else
            {
                SetActive(GetTrans(slotTrans, "lock"), true);
            }

            // A slot counts as open when its openLevel is at or below the player's level;
            // otherwise it takes the locked layout below.
            if (weapon != null && roleEquips[i].openLevel <= CPlayer.GetSelf().m_level)
            {
                SetActive(GetTrans(slotTrans, "quality"), true);
                SetActive(GetTrans(slotTrans, "lock"), false);
                SetQulity(GetTrans(slotTrans, "quality"), weapon.qualityid);
                // The quest state is looked up by zero-based slot index. States 1 and 2 both show
                // the lvup marker. This branch always hides the slot red point.
                int state = WeaponSys.CreateInstance().CheckEquipHasQuest(weapon.ID.equip - 1001);
                if (state == 2)
                {
                    SetActive(GetTrans(slotTrans, "lvup"), true);
                    SetActive(GetTrans(slotTrans, "redPoint"), false);
                }
                else if (state == 1)
                {
                    SetActive(GetTrans(slotTrans, "lvup"), true);
                    SetActive(GetTrans(slotTrans, "redPoint"), false);
                }
                else
                {
                    SetActive(GetTrans(slotTrans, "lvup"), false);
                    SetActive(GetTrans(slotTrans, "redPoint"), false);
                }
                SetActive(GetTrans(slotTrans, "label"), true);
                // Shows the "+N" enhancement count under a colour tag only for levels above zero.
                if (weapon.equiplevel > 0)
                {
                    SetActive(GetTrans(slotTrans, "num"), true);
                    SetLabel(GetTrans(slotTrans, "num"), "[4be432]+" + weapon.equiplevel);
                }
                else
                {
                    SetActive(GetTrans(slotTrans, "num"), false);
                }
                // Looks up the same item again. A non-zero level shows the bg and "+N" label;
                // level zero hides frame and label.
                if (WeaponSys.CreateInstance().GetWeaponByID(roleEquips[i].ID.equip).equiplevel != 0)
				{
					SetActive(GetTrans(slotTrans, "bg"), true);
                    SetActive(GetTrans(slotTrans, "label"), true);
                    SetLabel(GetTrans(slotTrans, "label"), "+" + weapon.equiplevel);
                }
                else
                {
					SetActive(GetTrans(slotTrans, "frame"), false);
                    SetActive(GetTrans(slotTrans, "label"), false);
                }
                SetActive(GetTrans(slotTrans, "Label"), false);
                openNum++;
            }
            else
            {
                // Locked layout: shows the required level, text 1787 filled with that level, and
                // the item icon tinted black at half alpha.
                SetLabel(GetTrans(slotTrans, "lock_level"), "Lv"+roleEquips[i].openLevel);
                SetActive(GetTrans(slotTrans, "lock"), true);                
                SetActive(GetTrans(slotTrans, "quality"), false);
                SetActive(GetTrans(slotTrans, "canStrongAnim"), false);
				SetActive(GetTrans(slotTrans, "frame"), false);
                SetActive(GetTrans(slotTrans, "Label"), true);
                SetLabel(GetTrans(slotTrans, "Label"), TextData.GetText(1787, new string[] { roleEquips[i].openLevel.ToString() }));
                SetActive(GetTrans(slotTrans, "num"), false);
                SetActive(GetTrans(slotTrans, "lvup"), false);
                SetActive(GetTrans(slotTrans, "icon"), true);
                SetActive(GetTrans(slotTrans, "redPoint"), false);
                SetColor(GetTrans(slotTrans, "icon"), new Color(0f, 0f, 0f, 0.5f));
                SetSprite(GetTrans(slotTrans, "icon"), weapon.icon);
            }
        }
        SetLabel(GetTrans("zdl_value"), "1");
        // The model is built at most once per open, since the flag is cleared first.
        if (m_isNeedPrefab)
        {
            m_isNeedPrefab = false;
            showPeople();
        }
    }

    private void showPeople()
    {
        //同步玩家信息，变身为具体的人
        string modelName = CClothesSys.Instance.getCurClothesModelName();
        ShowPeopleAndWing(modelName);
        Transform player = GetTrans(GetTrans("PlayerControl"), modelName);
        lianHuaTaiGO = ShowLianHuaTai(player, lianHuaTaiGO, 1.3f);
        TortaDorUITools.ShowUIModelStand(player);
        // Cached for the once-per-second layer check.
        m_playerControl = GetTrans("PlayerControl");
        m_playerModel = GetTrans(GetTrans("PlayerControl"), "Player");

        //添加武器、防具、披风特效
        int minStarLevel = TortaDorUITools.GetAllEquipMinStarLevel();
        TortaDorUITools.AddSuitFxToPlayerModel(GetTrans("PlayerControl").parent, player, minStarLevel, false);

        TortaDorUITools.ShowWeaponEffectActive(GetTrans(player, "weaponNodeLeft"), minStarLevel);
        TortaDorUITools.ShowWeaponEffectActive(GetTrans(player, "weaponNodeRight"), minStarLevel);
    }

    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        // Runs once per second, keeping the control root on the same layer as the model.
        CheckPlayerControlLayer();
    }

    /// <summary>
    /// 检查PlayerControl的层级是否符合要求
    /// </summary>
    private void CheckPlayerControlLayer()
    {
        // Checks both transforms and their GameObjects before reading layers, since the model may
        // have been destroyed by ClearMemory.
        if (null != m_playerModel && null != m_playerControl && null != m_playerControl.gameObject && null!=m_playerModel.gameObject)
        {
            int controlLayer = m_playerControl.gameObject.layer;
            int modelLayer = m_playerModel.gameObject.layer;
            if(controlLayer != modelLayer)
            {
                // The model's layer wins; the control root is moved onto it.
                WindowRoot.SetLayer(m_playerControl.gameObject, modelLayer);
            }
        }
    }

    private void RefreshRight()
    {
        InitName();

        SetActive(GetTrans("fx_qianghuachenggong_ui"), false);
        // With no selection, both cost panels are hidden and nothing else on the right is drawn.
        if (m_weapon == null)
        {
            SetActive(GetTrans("cuilian"), false);
            SetActive(GetTrans("jinjie"), false);
            return;
        }

        SetGray(GetTrans("back_btn"),false,true,true);

        ShowCuilianBtnRedPoint();

        // The next level is the same equip ID at level + 1; its config supplies the preview and
        // costs, and it is null past the last level.
        Weapon nextLevelWeapon = Weapon.CreateInstance(m_weapon.ID.equip , m_weapon.ID.level + 1);

        int curNum;     //当前缺少的物品数量（大于0表示不缺少，小于0表示缺少）
        int costNum;    //如果缺少的情况下，需要消耗宝石的数量
        Transform otherEquip;
        int i;

        // Material-advance mode applies when a next level exists and the current item's first
        // material requirement is above zero.
        if (nextLevelWeapon != null && m_weapon.item.Count > 0 && m_weapon.item[0].num > 0)
        {
            
            SetActive(GetTrans("cuilian"), false);
            SetActive(GetTrans("jinjie"), true);

            SetGray(GetTrans("btn_final"), false, true);
            SetGray(GetTrans("btn_one_keyfinal"), false, true);
            SetGray(GetTrans("btn_jinjie_final"), false, true);

            // Up to two material rows, Item1 and Item2. A row is hidden when the item lists fewer
            // materials than its index.
            for (i = 0; i < 2; i++)
            {
                string name = TortaDorString.LinkString("Item" , (i + 1));
                if (m_weapon.item.Count <= i)
                {
                    //强化物品数量小于1时，隐藏第二个进阶石
                    SetActive(GetTrans(name), false);
                    continue;
                }
                Transform trans = GetTrans(name);
                SetActive(trans, true);

                ResItem resItem = m_sys.GetEntry<ResItemsList>(m_weapon.item[i].id) as ResItem;
                SetSprite(trans.Find("icon"),resItem.icon);
                SetItemQulity(trans.Find("quality"), resItem);
                SetLabel(trans.Find("name"), GetqulityColor(resItem.quality) + resItem.name);
                SetActive(GetTrans(trans, "redPoint"), false);
                // The label reads owned/required, with one colour tag when the pack covers the
                // requirement and another when it is short. A short row also gets a red point when
                // the pack reports the material can be combined.
                if (m_weapon.item[i].num <= PackSys.CreateInstance().GetItemByID(m_weapon.item[i].id).num )
                {
                    SetLabel(trans.Find("Label"), "[19d42b]" + PackSys.CreateInstance().GetItemByID(m_weapon.item[i].id).num + "[26d4df]/" + m_weapon.item[i].num);
                }
                else
                {
                    if (PackSys.CreateInstance().CheckCanCombain(m_weapon.item[i].id))
                    {
                        SetActive(GetTrans(trans, "redPoint"), true);
                    }
                    SetLabel(trans.Find("Label"), "[f51414]" + PackSys.CreateInstance().GetItemByID(m_weapon.item[i].id).num + "[26d4df]/" + m_weapon.item[i].num);
                }
            }

            costNum = 0;
            // Only the first material is priced in diamonds: shortfall × item value. Example: need
            // 5, own 2, so curNum = -3; at value 10, costNum = 30.
            curNum = PackSys.CreateInstance().GetItemByID(m_weapon.item[0].id).num - m_weapon.item[0].num;
            if (curNum < 0)
            {
                costNum += (m_sys.GetEntry<ResItemsList>(m_weapon.item[0].id) as ResItem).value * (-curNum);
            }

            // The diamond cost label changes colour tag depending on whether the current diamonds
            // cover it. The required-level label moves to x 278 to make room for the cost.
            if (costNum > 0)
            {
                SetActive(GetTrans("note"), true);
                SetActive(GetTrans(GetTrans("jinjie"), "MoneyCost"), true);
                if (costNum > PackSys.CreateInstance().GetDiamond(false))
                {
                    SetLabel(GetTrans(GetTrans("jinjie"), "label_cost"), "[f51414]" + costNum);
                }
                else
                {
                    SetLabel(GetTrans(GetTrans("jinjie"), "label_cost"), "[19d42b]" + costNum);
                }
                GetTrans("need_level_label").localPosition = new Vector3(278, -286, 0);
            }
            else
            {
                SetActive(GetTrans("note"), false);
                SetActive(GetTrans(GetTrans("jinjie"), "MoneyCost"), false);
                // With no shortfall, the diamond option is switched off, so the checkbox cannot
                // stay checked without a cost.
                m_isUseDiamond = false;
                GetTrans("need_level_label").localPosition = new Vector3(190, -286, 0);
            }

            // This greying by level is provisional. The openLevel check further down runs later
            // and sets the final state of the same button.
            if (nextLevelWeapon != null && nextLevelWeapon.level <= CAccMgr.Instance.Level)
            {
                SetGray(GetTrans("btn_jinjie_final"), false, true);
            }
            else
            {
                SetGray(GetTrans("btn_jinjie_final"), true, true);
            }
			
            otherEquip = GetTrans("OldOrnament");
            // The current item's name gets a "+N" suffix only when its enhancement level is above
            // zero.
            if (m_weapon.equiplevel == 0)
            {
                SetLabel(GetTrans(otherEquip, "name"), GetqulityColor(m_weapon.qualityid) + m_weapon.name);
            }
            else
            {
                SetLabel(GetTrans(otherEquip, "name"), GetqulityColor(m_weapon.qualityid) + m_weapon.name + "+" + m_weapon.equiplevel);
            }

            SetSprite(GetTrans(otherEquip, "icon"), m_weapon.icon);
            SetQulity(GetTrans(otherEquip, "quality"), m_weapon.qualityid);

            otherEquip = GetTrans("NewOrnament");
            if (nextLevelWeapon != null && nextLevelWeapon.equiplevel == 0)
            {
                SetLabel(GetTrans(otherEquip, "name"), GetqulityColor(nextLevelWeapon.qualityid) + nextLevelWeapon.name);
            }
            else
            {
                SetLabel(GetTrans(otherEquip, "name"), GetqulityColor(nextLevelWeapon.qualityid) + nextLevelWeapon.name + "+" + nextLevelWeapon.equiplevel);
            }

            // Decides the final grey state of the advance button: grey with text 1780 when the
            // account is below the next level's openLevel, otherwise enabled with text 1779.
            if (nextLevelWeapon != null && nextLevelWeapon.openLevel > CAccMgr.Instance.Level)
            {
                SetLabel(GetTrans("need_level_label"), "[26d4df]" + TextData.GetText(1780, new string[] { (nextLevelWeapon.openLevel).ToString() }));
                SetGray(GetTrans("btn_jinjie_final"), true, true);
            }
            else
            {
                //需求等级
                SetLabel(GetTrans("need_level_label"), TextData.GetText(1779, new string[] { nextLevelWeapon.openLevel.ToString() }));
                SetGray(GetTrans("btn_jinjie_final"), false, true);
            }

            //1_attr
            GetEquiProperty(m_weapon, nextLevelWeapon, GetTrans("jinjie"));

            SetSprite(GetTrans(otherEquip, "icon"), nextLevelWeapon.icon);
            SetQulity(GetTrans(otherEquip, "quality"), nextLevelWeapon.qualityid);

            // Returning here keeps the cuilian layout below from overwriting this panel.
            return;
        }

        // Money-and-item mode: used at max level or when the next step needs no materials.
        SetActive(GetTrans("cuilian"), true);
        SetActive(GetTrans("jinjie"), false);

        SetGray(GetTrans("btn_final"), false, true);
        SetGray(GetTrans("btn_one_keyfinal"), false, true);
        SetGray(GetTrans("btn_jinjie_final"), false, true);

        otherEquip = GetTrans("cuilian");

        // The extra cost item comes from cost1ID. If it is not found in the item table, the cost
        // row is hidden and the button red points are cleared.
        ResItem resItem2 = m_sys.GetEntry<ResItemsList>(m_weapon.cost1ID) as ResItem;

        if (resItem2 != null)
        {
            SetActive(GetTrans("MoneyCost"), true);

            bool enoughMoney = m_weapon.cost <= PackSys.CreateInstance().GetMoney();
            bool enoughItem = m_weapon.cost1 <= PackSys.CreateInstance().GetItemByID(m_weapon.cost1ID).num;
             LoadIcon(GetTrans("coin2"),resItem2.icon);
            // Each cost gets one colour tag when affordable and another when not.
            string color1 = enoughMoney ? "[26d4df]" : "[f51414]";
            string color2 = enoughItem ? "[26d4df]" : "[f51414]";
            SetLabel(GetTrans(otherEquip, "label_cost"), color1+ m_weapon.cost);
            SetLabel(GetTrans(otherEquip, "label_cost2"), color2 + m_weapon.cost1);

            // The buttons show a red point only when both the money and the item cost are covered.
            ShowCuilianBtnRedPoint(enoughMoney&enoughItem);
        }
        else
        {
            SetActive(GetTrans("MoneyCost"), false);
            ShowCuilianBtnRedPoint();
        }

        otherEquip = GetTrans("cuilianWeapon");
        SetQulity(GetTrans(otherEquip, "quality"), m_weapon.qualityid);
        SetSprite(GetTrans(otherEquip, "icon"), m_weapon.icon);
        if (m_weapon.equiplevel == 0)
        {
            SetLabel(GetTrans("weapon_name"), GetqulityColor(m_weapon.qualityid) + m_weapon.name);
        }
        else
        {
            SetLabel(GetTrans("weapon_name"), GetqulityColor(m_weapon.qualityid) + m_weapon.name + "+" + m_weapon.equiplevel);
        }


        // nextLevelWeapon may be null here, and GetEquiProperty then hides the arrow and new value
        // on each row.
        GetEquiProperty(m_weapon, nextLevelWeapon, GetTrans("cuilian"));

        // Stays hidden until showEffect turns it on after a strengthen.
        SetActive(GetTrans("fx_qianghua"), false);
    }

    /// <summary>
    /// With the default false, this clears the red points on both strengthen buttons.
    /// </summary>
    private void ShowCuilianBtnRedPoint(bool active=false)
    {        
        SetActive(GetTrans(GetTrans("btn_final"),"redPoint"), active);
        SetActive(GetTrans(GetTrans("btn_one_keyfinal"), "redPoint"), active);
    }

    private void InitName()
    {
        Transform role_root = GetTrans("name_root");
		Transform nameTrans = GetTrans(role_root, "name");
        // Label text is the account name, then " Lv." and the level, then the formatted guild
        // name.
        SetLabel(nameTrans, CAccMgr.Instance.Name + " Lv." + CAccMgr.Instance.Level + GetFormatGuildNameStr());
        Transform vipTrans = GetTrans(GetTrans(role_root, "vip"), "VIPRoot");
        SetVipTrans(vipTrans, VipSys.Instance.GetVipLv());
        SetSpriteFromSelfAtlas(GetTrans(role_root, "country_ico"), GetCountryIcon(CAccMgr.Instance.CountryType));

		// When the VIP root is inactive, the name moves 20 units left once to close the gap,
		// guarded by m_nameCorrect.
		if(!m_nameCorrect && null!=nameTrans && null!=vipTrans && null!=vipTrans.gameObject && !vipTrans.gameObject.activeSelf)
		{
			nameTrans.localPosition = new Vector3(nameTrans.localPosition.x - 20, nameTrans.localPosition.y, nameTrans.localPosition.z);
			m_nameCorrect = true;
		}
    }

    private void initLeftList(bool needResetPosition)
    {
        // After the list call, final1 is shown and final hidden.
        InitEquipList(needResetPosition);

        SetActive(GetTrans("final1"), true);
        SetActive(GetTrans("final"), false);
    }

    private void InitEquipList(bool needResetPositon = false)
    {
    }

    /// <summary>
    /// 显示文字中央对齐的效果
    /// </summary>
    private void CenterAlignedTrans(Transform parent, Transform labelTrans, Vector3 vec)
    {
        UILabel label = labelTrans.GetComponent<UILabel>();
        int length = label.text.Length;
        parent.localPosition = new Vector3(vec.x, vec.y, vec.z);
    }

    /// <summary>
    /// First step of the success effect chain (0.2 s, then 0.5 s, then 0.7 s, about 1.4 s in all),
    /// started from the strengthen reply.
    /// </summary>
    private IEnumerator showEffect()
    {
        yield return new WaitForSeconds(0.2f);
        SetActive(GetTrans("fx_qianghua"), true);
        // Started by method name as a string, so renaming showStrongTips breaks this call without
        // a compile error.
        StartCoroutine("showStrongTips");
    }

    private IEnumerator showStrongTips()
    {
        yield return new WaitForSeconds(0.5f);
        SetActive(GetTrans("fx_qianghuachenggong_ui"), true);
        if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.Special))
        {
            // Fires the Special guide condition with "3" only when the guide says it is needed;
            // the reply handler fires "5" on its own.
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.Special, new string[] { "3" });
        }
        StartCoroutine(DelayStopFx());
    }

    private IEnumerator DelayStopFx()
    {
        yield return new WaitForSeconds(0.7f);
        SetActive(GetTrans("fx_qianghuachenggong_ui"), false);
        SetActive(GetTrans("fx_qianghua"), false);
        // Hides both effects and redraws everything, which also restores the buttons the reply had
        // greyed.
        InitWindowDetail();
    }

    /// <summary>
    /// Returns a copy of the item's seven stats and fills numbered "_attr" rows. Rows go in a fixed
    /// order: hp, attack, defense, magic defense, hit, dodge, crit. Only non-zero stats take a row,
    /// so the rows stay packed. Example: hp 0, attack 50, defense 20 puts attack in 1_attr and
    /// defense in 2_attr.
    /// </summary>
    private AttributeSet GetEquiProperty(Weapon weapon, Weapon nextWeapon, Transform parentTrans)
    {
        AttributeSet set = new AttributeSet();
        set.attack = weapon.attack;
        set.hit = weapon.hit;
        set.hp = weapon.hp;
        set.magicDefense = weapon.magicDefense;
        set.dodge = weapon.dodge;
        set.defense = weapon.defense;
        set.crit = weapon.crit;

        // The first stat always goes into row 1; later rows are named from set.count + 1.
        Transform t1 = GetTrans(parentTrans, "1_attr");

        //生命值 hp
        if (weapon.hp != 0)
        {
            SetLabel(GetTrans(t1, "old_Num"), TortaDorString.LinkString("[f6f5ff]", TextData.GetText(EnumText.ET_WS_MAX_HP, new string[] { ": " }), weapon.hp));
            // With no next level, the arrow and new value are hidden and only the current value
            // shows.
            if (nextWeapon == null)
            {
                SetActive(GetTrans(t1, "attow"), false);
                SetActive(GetTrans(t1, "new_Num"), false);
            }
            else
            {
                SetActive(GetTrans(t1, "attow"), true);
                SetActive(GetTrans(t1, "new_Num"), true);
                SetLabel(GetTrans(t1, "new_Num"), TortaDorString.LinkString("[0eef48]", nextWeapon == null ? 0 : nextWeapon.hp));
            }
            // Counting a filled row moves the next stat to the following row name.
            set.count++;
        }

        //攻击 attack
        t1 = GetTrans(parentTrans, (set.count + 1) + "_attr");
        if (weapon.attack != 0)
        {
            SetLabel(GetTrans(t1, "old_Num"), TortaDorString.LinkString("[f6f5ff]", TextData.GetText(EnumText.ET_WS_ATTACK_UP, new string[] { ": " }), weapon.attack));
            if (nextWeapon == null)
            {
                SetActive(GetTrans(t1, "attow"), false);
                SetActive(GetTrans(t1, "new_Num"), false);
            }
            else
            {
                SetActive(GetTrans(t1, "attow"), true);
                SetActive(GetTrans(t1, "new_Num"), true);
                SetLabel(GetTrans(t1, "new_Num"), TortaDorString.LinkString("[0eef48]", nextWeapon == null ? 0 : nextWeapon.attack));
            }
            set.count++;
        }

        //防御 defense
        t1 = GetTrans(parentTrans, (set.count + 1) + "_attr");
        if (weapon.defense != 0)
        {
            SetLabel(GetTrans(t1, "old_Num"), TortaDorString.LinkString("[f6f5ff]", TextData.GetText(EnumText.ET_DEFENSE_UP, new string[] { ": " }), weapon.defense));
            if (nextWeapon == null)
            {
                SetActive(GetTrans(t1, "attow"), false);
                SetActive(GetTrans(t1, "new_Num"), false);
            }
            else
            {
                SetActive(GetTrans(t1, "attow"), true);
                SetActive(GetTrans(t1, "new_Num"), true);
                SetLabel(GetTrans(t1, "new_Num"), TortaDorString.LinkString("[0eef48]", nextWeapon == null ? 0 : nextWeapon.defense));
            }
            set.count++;
        }

        //魔法防御 magic defense
        t1 = GetTrans(parentTrans, (set.count + 1) + "_attr");
        if (weapon.magicDefense != 0)
        {
            SetLabel(GetTrans(t1, "old_Num"), TortaDorString.LinkString("[f6f5ff]", TextData.GetText(EnumText.ET_WS_MAGIC_DEFENSE_UP, new string[] { ": " }), weapon.magicDefense));
            if (nextWeapon == null)
            {
                SetActive(GetTrans(t1, "attow"), false);
                SetActive(GetTrans(t1, "new_Num"), false);
            }
            else
            {
                SetActive(GetTrans(t1, "attow"), true);
                SetActive(GetTrans(t1, "new_Num"), true);
                SetLabel(GetTrans(t1, "new_Num"), TortaDorString.LinkString("[0eef48]", nextWeapon == null ? 0 : nextWeapon.magicDefense));
            }
            set.count++;
        }

        //命中 hit
        t1 = GetTrans(parentTrans, (set.count + 1) + "_attr");
        if (weapon.hit != 0)
        {
            SetLabel(GetTrans(t1, "old_Num"), TortaDorString.LinkString("[f6f5ff]", TextData.GetText(EnumText.ET_WS_HIT_UP, new string[] { ": " }), weapon.hit));
            if (nextWeapon == null)
            {
                SetActive(GetTrans(t1, "attow"), false);
                SetActive(GetTrans(t1, "new_Num"), false);
            }
            else
            {
                SetActive(GetTrans(t1, "attow"), true);
                SetActive(GetTrans(t1, "new_Num"), true);
                SetLabel(GetTrans(t1, "new_Num"), TortaDorString.LinkString("[0eef48]", nextWeapon == null ? 0 : nextWeapon.hit));
            }
            set.count++;
        }

        //闪避 dodge
        t1 = GetTrans(parentTrans, (set.count + 1) + "_attr");
        if (weapon.dodge != 0)
        {
            SetLabel(GetTrans(t1, "old_Num"), TortaDorString.LinkString("[f6f5ff]", TextData.GetText(EnumText.ET_WS_DODGE_UP, new string[] { ": " }), weapon.dodge));
            if (nextWeapon == null)
            {
                SetActive(GetTrans(t1, "attow"), false);
                SetActive(GetTrans(t1, "new_Num"), false);
            }
            else
            {
                SetActive(GetTrans(t1, "attow"), true);
                SetActive(GetTrans(t1, "new_Num"), true);
                SetLabel(GetTrans(t1, "new_Num"), TortaDorString.LinkString("[0eef48]", nextWeapon == null ? 0 : nextWeapon.dodge));
            }
            set.count++;
        }

        //暴击 crit
        t1 = GetTrans(parentTrans, (set.count + 1) + "_attr");
        if (weapon.crit != 0)
        {
            SetLabel(GetTrans(t1, "old_Num"), TortaDorString.LinkString("[f6f5ff]", TextData.GetText(EnumText.ET_WS_CRIT_UP, new string[] { ": " }), weapon.crit));
            if (nextWeapon == null)
            {
                SetActive(GetTrans(t1, "attow"), false);
                SetActive(GetTrans(t1, "new_Num"), false);
            }
            else
            {
                SetActive(GetTrans(t1, "attow"), true);
                SetActive(GetTrans(t1, "new_Num"), true);
                SetLabel(GetTrans(t1, "new_Num"), TortaDorString.LinkString("[0eef48]", nextWeapon == null ? 0 : nextWeapon.crit));
            }
        }

        return set;
    }

    /// <summary>
    /// For each list index, hides two effect children under "skillico_" + i and "skillico" + i when
    /// those objects exist. Called after a strengthen.
    /// </summary>
    private void DiableEffect()
    {
        if (m_weaponList != null)
        {
            for (int i = 0; i < m_weaponList.Count; i++)
            {
                if (GetTrans(transform, "skillico_" + i) != null)
                {
                    SetActive(GetTrans(transform, "skillico_" + i).Find("fx_wuqiqianghua_ui_01"), false);
                }
                if (GetTrans(transform, "skillico" + i) != null)
                {
                    SetActive(GetTrans(transform, "skillico" + i).Find("fx_zhuangbeiqianghua_ui_01"), false);
                }
            }
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        m_isUseDiamond = false;
        // Caches the resource system for RefreshRight and CheckStrong, and resets the diamond
        // option each time the window is created.
        m_sys = GameRoot.GetGameSystem<ResourceSys>();
        SetLabel(GetTrans(GetTrans("step5"), "Label"), TextData.GetText(188001));
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks rejected by CheckBtnCanClick stop here, before the base handler sees them.
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);

        if (gb == null)
        {
            return;
        }
        // Dispatches on the clicked object's name, so renaming a widget in the prefab silently
        // unbinds it.
        switch (gb.transform.name)
        {
            case "step1":
                {
                    SwitchPlayerItemWindow(PlayerWindowSwitchType.Equip);
                }
                break;
            case "step2":
                {
                    SwitchPlayerItemWindow(PlayerWindowSwitchType.Avatar);
                }
                break;
            case "step3":
                {
                    SwitchPlayerItemWindow(PlayerWindowSwitchType.Wing);
                }
                break;
            case "step5":
                {
                    SwitchPlayerItemWindow(PlayerWindowSwitchType.Title);
                }
                break;
            case "btn_return":
                {
                    InitWindow(false);
                }
                break;
            // btn_jinjie_final and btn_final both send a single strengthen (0); btn_one_keyfinal
            // sends the one-key version (1).
            case "btn_jinjie_final":
                {
                    ClickStrongEquip(0);
                }
                break;
            case "btn_one_keyfinal":
                {
                    ClickStrongEquip(1);
                }
                break;
            case "btn_final":
                {
                    ClickStrongEquip(0);
                }
                break;
            // Slot "equipN" selects zero-based index N - 1.
            case "equip1":
                {
                    ClickItems(0);
                }
                break;
            case "equip2":
                {
                    ClickItems(1);
                }
                break;
            case "equip3":
                {
                    ClickItems(2);
                }
                break;
            case "equip4":
                {
                    ClickItems(3);
                }
                break;
            case "equip5":
                {
                    ClickItems(4);
                }
                break;
            case "equip6":
                {
                    ClickItems(5);
                }
                break;
            case "Item1":
                {
                    ClickMaterail(0);
                }
                break;
            case "Item2":
                {
                    ClickMaterail(1);
                }
                break;
            case "checkbox":
                {
                    // Only RefreshOther runs here, updating the checkbox icon; the costs are
                    // recomputed on the next RefreshRight.
                    m_isUseDiamond = !m_isUseDiamond;
                    RefreshOther();
                }
                break;
            case "detailBtn":
                {
                    // Sums each stat over all current items and hands the totals and title to
                    // HandleAttributeWindow through its static fields, before that window opens.
                    AttributeSet attr = new AttributeSet();
                    for (int i = 0; i < m_weaponList.Count; i++)
                    {
                        attr.attack += m_weaponList[i].attack;
                        attr.hp += m_weaponList[i].hp;
                        attr.hit += m_weaponList[i].hit;
                        attr.dodge += m_weaponList[i].dodge;
                        attr.crit += m_weaponList[i].crit;
                        attr.defense += m_weaponList[i].defense;
                        attr.magicDefense += m_weaponList[i].magicDefense;
                    }
                    HandleAttributeWindow.m_title = TextData.GetText(400329);
                    HandleAttributeWindow.m_attr = attr;
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.attr_tips_ui_window, true);

                }
                break;
        }
    }

    /// <summary>
    /// Linear search that matches index against equip ID minus 1001 and returns null on no match.
    /// Example: index 2 finds the item with ID 1003.
    /// </summary>
    private Weapon GetIndexWeapon(List<Weapon> list, int index)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (index == (list[i].ID.equip - 1001))
            {
                return list[i];
            }
        }
        return null;

    }

    private void ClickItems(int index)
    {
        List<Weapon> roleEquips = WeaponSys.CreateInstance().GetRoleEquipByType(WeaponType.Weapon_RoleEquip);

        if (roleEquips == null)
        {
            return;
        }
        //表中数据检查
        Weapon checkParam = Weapon.CreateInstance(roleEquips[index].ID.equip, 0);
        if (checkParam == null || checkParam.level > CAccMgr.Instance.Level)
        {
            WindowRoot.ShowTips(TextData.GetText(EnumText.ET_WS_NOENOUGHLEVEL, new string[] { roleEquips[index].level.ToString() }));
            return;
        }
        // Selection goes through m_weaponList, so a slot with no current item sets m_weapon to
        // null and RefreshRight hides both panels.
        m_weapon = GetIndexWeapon(m_weaponList, index);

        RefreshRight();

        // Redraws only the selection highlight on the six slots, matched by equip ID.
        for (int i = 0; i < 6; i++)
        {
            Weapon weapon = null;
            if (i < roleEquips.Count)
            {
                weapon = WeaponSys.CreateInstance().GetWeaponByID(roleEquips[i].ID.equip);
            }
            Transform trans = GetTrans("equip" + (roleEquips[i].ID.equip - 1000));

            if (weapon != null && m_weapon != null && m_weapon.ID.equip == weapon.ID.equip)
            {
				SetActive(GetTrans(trans, "chose"), true);
                SetActive(GetTrans(GetTrans(trans, "chose"), "select"), true);
            }
            else
            {
				SetActive(GetTrans(trans, "chose"), false);
                SetActive(GetTrans(GetTrans(trans, "chose"), "select"), false);
            }
        }

    }

    private void ClickMaterail(int index)
    {
        if (m_weapon == null)
            return;
        // Ignores clicks on a material row the current item does not list.
        if (m_weapon.item == null || index >= m_weapon.item.Count)
            return;
        ResItem resItem1 = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_weapon.item[index].id) as ResItem;
        if (resItem1 != null)
        {
            // Opens the item description with the required count. The dungeon system then records
            // the first material's required count.
            EquipDescribWindow.InitWindowByEquip(EquipType.Jinjie, resItem1, null, m_weapon.item[index].num);
            EquipDescribWindow.SetIsNeedGetTargetNum(false);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.EquipDescrib_ui_window, true);
            GameRoot.GetGameSystem<CFuBenSys>().saveWantItemNum(m_weapon.item[0].num);
        }
    }

    private void ClickStrongEquip(int type)
    {
        if (m_weapon == null)
        {
            return;
        }
        // Checks run in order: a next level exists, coin cost, cost1 item, account level against
        // openLevel, then the single or one-key check. The first failure shows its own tip or
        // handler and stops.
        Weapon nextLevelWeapon = Weapon.CreateInstance(m_weapon.ID.equip , m_weapon.ID.level + 1);
        if (nextLevelWeapon == null)
        {
            WindowRoot.ShowTips(TextData.GetText(3171));
            return;
        }

        if (m_weapon.cost > PackSys.CreateInstance().GetMoney())
        {
            WindowRoot.HandleCoinNotEngough();
            return;
        }

        if (m_weapon.cost1 > PackSys.CreateInstance().GetItemByID(m_weapon.cost1ID).num)
        {
            WindowRoot.HandleYuHuanNotEngough();
            return;
        }

        if (CAccMgr.Instance.Level < nextLevelWeapon.openLevel)
        {
            WindowRoot.ShowTips(TextData.GetText(1785, new string[] { nextLevelWeapon.openLevel.ToString() }));
            return;    
        }

        if (type == 1)
        {
            if (!CheckOnKeyStrong())
            {
                return;
            }
        }
        else
        {
            if (!CheckStrong())
                return;
        }

        // The request carries the equip ID, the one-key flag (type 1) and the diamond option.
        CSPackageBody rb = new CSPackageBody();
        rb.spStrength = new CSShiPinStrengthReq();
        rb.spStrength.id = m_weapon.ID.equip;
        rb.spStrength.onekeystreng = (type == 1);
        rb.spStrength.use_diamond = m_isUseDiamond;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_SHIPIN_STRENGT, rb, (SCPackage msg) =>
        {
            // m_weapon is still the pre-strengthen item here. An item with materials opens the
            // advance window (arg 5); otherwise the buttons are greyed and the effect chain
            // starts, and its last step redraws the window.
            if (m_weapon.item.Count > 0)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.New_EquipAdvUp_ui_window, true, 5);
                PlayUISound(EnumUISounds.UI_Equipment_Advanced_1);
            }
            else
            {
                PlayerDelayUISound(EnumUISounds.UI_Equipment_Strengthen_1);
                SetGray(GetTrans("btn_one_keyfinal"), true, true);
                SetGray(GetTrans("btn_final"), true, true);
                SetGray(GetTrans("btn_jinjie_final"), true, true);
                ShowCuilianBtnRedPoint();
                SetGray(GetTrans("back_btn"), true, true, true);
                StartCoroutine(showEffect());
            }

            // The server's ID and level are applied to WeaponSys before m_weapon is reloaded from
            // it, so the selection reflects the new level.
            WeaponSys.CreateInstance().StrongWeapon(msg.body.sp_strengthRsp.infos.id, msg.body.sp_strengthRsp.infos.lev);
            m_weapon = WeaponSys.CreateInstance().GetWeaponByID(m_weapon.ID.equip);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat,
                CombatValue.CombatSysType.ShiPinSys);
            DiableEffect();
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshRoleInfoWindow, null, null);
            DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_Streng_Ex);

            //更新主界面红点信息
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow, null, null);

            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.Special, new string[] { "5" });
        }, () =>
        {
            // Failure only flags the error; the refetch happens on the next InitWindow(open).
            m_hasNetError = true;
        }, true, false, true);
    }

    private bool CheckStrong()
    {
        // Items with no material requirement need only the coin cost; a shortfall shows tip 1771.
        if (m_weapon.item.Count == 0)
        {
            if (m_weapon.cost > PackSys.CreateInstance().GetMoney())
            {
                WindowRoot.ShowTips(TextData.GetText(1771));
                return false;
            }
            else
            {
                return true;
            }
        }

        // Only the first material is checked. A non-negative difference means the pack covers it.
        int curNum = PackSys.CreateInstance().GetItemByID(m_weapon.item[0].id).num - m_weapon.item[0].num;
        Weapon nextWeapon = Weapon.CreateInstance(m_weapon.ID.equip , m_weapon.ID.level + 1);
        if (curNum >= 0)
        {
            return true;
        }
        else
        {
            if (m_isUseDiamond)
            {
                int costNum = 0;
                if (curNum < 0)
                {
                    // Same diamond price as RefreshRight: item value × shortfall. It must not
                    // exceed the current diamonds.
                    costNum += ((m_sys.GetEntry<ResItemsList>(m_weapon.item[0].id) as ResItem).value * (-curNum));
                }

                if (costNum > PackSys.CreateInstance().GetDiamond(false))
                {
                    WindowRoot.HandleDiamondNotEngough();
                    return false;
                }

                return true;
            }
            else
            {
                // Short on material without the diamond option: shows tip 61003 and refuses.
                WindowRoot.ShowTips(TextData.GetText(61003));
                return false;
            }
        }
    }

    /// <summary>
    /// Walks levels upward from the current one, adding each level's coin cost while the running
    /// total fits the player's money. It stops at the first missing config or the first level that
    /// needs materials. Example: money 250 and costs 100, 100, 100 sum to 200, since the third
    /// would reach 300. A total of 0 means nothing is affordable.
    /// </summary>
    private bool CheckOnKeyStrong()
    {
        int cost = 0;

        Weapon weapon = null;

        // The loop condition stays true for a non-negative start, so only the break ends the walk.
        for (int level = m_weapon.ID.level; level >= 0; level++)
        {
            weapon = Weapon.CreateInstance(m_weapon.ID.equip , level);
            if (weapon == null || weapon.item.Count > 0)
            {
                break;
            }
            if (cost + weapon.cost <= PackSys.CreateInstance().GetMoney())
            {
                cost += weapon.cost;
            }
        }

        if (cost == 0)
        {
            WindowRoot.HandleCoinNotEngough();
            return false;
        }

        return true;
    }
}
