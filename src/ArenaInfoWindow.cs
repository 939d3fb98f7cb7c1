/*
 * Shows another player's arena (PvP) profile read from the shared UI temp data pool: portrait,
 * name, level, rank, fight value, both weapons and three card slots. InitWindow fetches the enemy
 * record first, closes the window again when it is missing, and otherwise rebuilds the rune hole
 * map and equipment table before anything is drawn, because the weapon tooltips read m_holeMap.
 * Clicking the title background closes the window, and clicking an item frame hands the same
 * record on to the detailed check window.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;
using zenrelin;


public class ArenaInfoWindow : WindowRoot
{
    /// <summary>
    /// Rune holes per equipment slot, keyed by hole index; reset and refilled from the enemy's rune
    /// list each time the window opens.
    /// </summary>
    private Dictionary<EquipPos, Dictionary<int, CFuWenSys.CHoleData>> m_holeMap = new Dictionary<EquipPos, Dictionary<int, CFuWenSys.CHoleData>>();
    // 存储有符文的部位
    private List<int> m_equipedPosMap = new List<int>();
    /// <summary>
    /// Enemy record taken from the temp data pool on open; every draw and click handler reads it.
    /// </summary>
    private  PVPSys.EnemyInfo m_data;
    /// <summary>
    /// Enemy equipment keyed by slot position; the first entry for a position wins and later
    /// duplicates are dropped.
    /// </summary>
    private Dictionary<int,EquipData> m_equipDataList = new Dictionary<int,EquipData>();
    //填充装备孔map数据
    private void InitFuWenHoleDic()
    {
        m_equipedPosMap.Clear();
        m_equipDataList.Clear();
        // The map is reset first, so runes from a previously viewed player do not carry over.
        CFuWenSys.InitHoleMap(m_holeMap);
        if(m_data.data.fuwenInfo == null)
        {
            // Returning here also skips the equipment loop below, so m_equipDataList stays empty
            // when the enemy has no rune list.
            return;
        }
        for(int i=0;i<m_data.data.fuwenInfo.Count;++i)
        {
            fuwenPosInfo one = m_data.data.fuwenInfo[i];
            CFuWenSys.AddItemToHoleMap(m_holeMap, one.pos, one.index, one.fuwen_id, one.level, one.exp, one.case_id);
            // A slot holding several runes is recorded once, so the list holds distinct positions.
            if(!m_equipedPosMap.Contains(one.pos))
            {
                m_equipedPosMap.Add(one.pos);
            }
        }

        List<Equip> newEquips = m_data.data.new_equips;
        for(int i = 0; i < newEquips.Count; i++)
        {
            EquipData newItem = new EquipData(newEquips[i].equip_id, 0, newEquips[i].strength_level, newEquips[i].promotion_lev, newEquips[i].promotion_radio,0);
            if(m_equipDataList.ContainsKey(newEquips[i].pos) == false)
                m_equipDataList.Add(newEquips[i].pos,newItem);
        }
    }

    /// <summary>
    /// The camera and base window are set up before the data check, so a missing record opens and
    /// then immediately closes the window through the recursive call.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1);
        base.InitWindow(open, state);
        if(open)
        {
            m_data = (PVPSys.EnemyInfo)(UITempDataPool.GetData(EnumUITempData.ETD_PvpInfo));
            if(m_data == null)
            {
                InitWindow(false);
                return;
            }
            InitFuWenHoleDic();
            ResEquipSuitBuff resEquipSuitBuffItem = EquipSys.Instance.GetElsePlayerEquipSuitBuffItem(m_data.data);
            // The suit buff is computed from the enemy's data, not the local player's.
            m_curEquipSuitBuffID = resEquipSuitBuffItem.ID;
            InitWindowDetail(state);
        }
    }

    private void InitWindowDetail(int state)
    {
        ResAvatar ra = (ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(m_data.base_data.avtar);
        // 头像
        SetSprite(GetTrans("icon_head"), ra.head1);
        // Display state 4 hides the ranking block; every other state shows it.
        if(state == 4)
        {
            SetActive(GetTrans("paiming"), false);
        }
        else
        {
            SetActive(GetTrans("paiming"), true);
        }
        SetLabel(GetTrans("name"), m_data.base_data.name);
        SetLabel(GetTrans("level"), m_data.base_data.level);
        string rank = m_data.base_data.rank.ToString();
        SetLabel(GetTrans("rank_num"), rank);
        SetLabel(GetTrans("zld_num"), m_data.base_data.fight);
        EquipData item=EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon,m_data.data,true);
        InitItem(GetTrans("weapon_1"), item);


        item=EquipSys.GetEquipFromDetailInfo(EquipPos.SecondaryWeapon,m_data.data,true);
        InitItem(GetTrans("weapon_2"), item);
		// Card slots are named carditem1 to carditem3 and map to cards[i - 1]; with two cards,
		// slot 3 is drawn locked.
		for(int i = 1; i < 4; i++)
        {
            Transform cardTrans = GetTrans("carditem" + i);
            
			if(i<= m_data.data.cards.Count)
			{
				InitCard(cardTrans, m_data.data.cards[i - 1]);
			}
			else
			{
				InitCard(cardTrans, null);
			}
        }
    }
    
    /// <summary>
    /// A null weapon shows the lock and hides the icon, quality frame and grade; otherwise it fills
    /// icon, colour-prefixed name and promotion grade, and wires a click tooltip that includes rune
    /// data from m_holeMap.
    /// </summary>
    private void InitItem(Transform trans, EquipData weapon)
    {
        if(weapon == null)
        {
            SetActive(GetTrans(trans, "icon"), false);
            SetActive(GetTrans(trans, "quality"), false);
            SetActive(GetTrans(trans, "lock"), true);
            InitToolShowItem(GetTrans(trans, "icon_frame"), null, true);
            SetActive(GetTrans(trans, "pinjie"), false);

            return;
        }
        SetActive(GetTrans(trans, "icon"), true);
        SetActive(GetTrans(trans, "quality"), true);
        SetActive(GetTrans(trans, "lock"), false);
        SetQulity(GetTrans(trans, "quality"), weapon.m_tableData.quality);
        SetSprite(GetTrans(trans, "icon"), weapon.m_tableData.icon);
        SetLabel(GetTrans(trans, "txt"), GetqulityColor(weapon.m_tableData.quality) + weapon.m_tableData.name);
        SetEquipPinJie(GetTrans(trans, "pinjie"), weapon.m_promotionLv);

        InitToolClickEquip(GetTrans(trans, "icon_frame"), weapon, null, CFuWenSys.GetToolTipsFuWenItem(EquipPos.SecondaryWeapon, weapon, m_holeMap));
    }
    
    private void InitCard(Transform trans, CardInfo_one carInfo)
    {
        if(carInfo == null)
        {
            SetActive(GetTrans(trans, "stars"), false);
            SetActive(GetTrans(trans, "icon"), false);
            SetActive(GetTrans(trans, "quality"), false);
            SetActive(GetTrans(trans, "lock"), true);
            SetActive(GetTrans(trans, "qulityPlus"), false);
            return;
        }
        
        SetActive(GetTrans(trans, "lock"), false);
        SetActive(GetTrans(trans, "stars"), false);
        SetActive(GetTrans(trans, "icon"), true);
        SetActive(GetTrans(trans, "quality"), true);
        CardState cardstate = (CardState)ResourceSys.Instance.GetEntry<ResCardStateList>(carInfo.id);
        SetSprite(GetTrans(trans, "icon"), cardstate.icon);
        SetCardQulity(GetTrans(trans, "quality"), carInfo.adv_level);

        // 进阶等级特效
        UnityEngine.Vector2 AdvLev = GetQualityByAdvLevel(carInfo.adv_level);
        // A zero y from GetQualityByAdvLevel means no plus frame; otherwise y picks the sprite,
        // e.g. 2 gives "frame_common_plus2".
        if(AdvLev.y == 0.0f)
        {
            SetActive(GetTrans(trans, "qulityPlus"), false);
        }
        else
        {
            SetActive(GetTrans(trans, "qulityPlus"), true);
            SetSprite(GetTrans(trans, "qulityPlus"), "frame_common_plus" + AdvLev.y);
        }

        CCardSys.CCard curCard = new CCardSys.CCard(carInfo);
        InitToolShowCard(GetTrans(trans, "icon_frame"), curCard, false, null, null, false);

        // For jiang_type 2 the effect gets 2 * 2 + 1 = 5, scaled by the quality sprite width over
        // 70, so a 140-wide frame gives 2.
        if(carInfo.jiang_type > 0)
        {
            AddFXForEquip(GetTrans(trans, "quality"), (int)(ConstantsData.GetValue(190027)), carInfo.jiang_type * 2 + 1, GetTrans(trans, "quality").GetComponent<UISprite>().localSize.x / 70f, 101);
        }
        else
        {
            AddFXForEquip(GetTrans(trans, "quality"), 0, 0, 1f, 4);
        }
    }


    protected override void HandleWidgetClick(GameObject go)
    {
        base.HandleWidgetClick(go);
        
        string name = go.name;
        switch(name)
        {
        case "bg_title":
            InitWindow(false, 0);
            break;
        // Before opening the check window with state 1, the current enemy record is put back under
        // the PvP key.
        case "icon_frame":
            if(m_data == null)
            {
                return;
            }
            UITempDataPool.InsetData(EnumUITempData.ETD_PvpInfo, m_data);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.check_main_ui_window, true, 1);
            break;
        }
    }
}
