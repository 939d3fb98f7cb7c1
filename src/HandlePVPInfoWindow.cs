/*
 * Shows another player's PVP profile window. On open it takes the enemy info from the UI temp data
 * pool and stores the suit buff ID computed from it. It then sets fixed slot labels, titles chosen
 * by state, and a camera that renders only the Enemy layer. InitFuWenHoleDic rebuilds the fuwen
 * hole map, the list of equipped positions and the position-to-equip map from that same enemy
 * data. Closing the window drops the data reference.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;
using zenrelin;

public class HandlePVPInfoWindow : TopBarRoot
{
	#region
	
	// 数据
	private PVPSys.EnemyInfo m_data;

	//福文孔位数据 位置-孔位索引-福文孔位NO
	private Dictionary<EquipPos, Dictionary<int, CFuWenSys.CHoleData>> m_holeMap = new Dictionary<EquipPos, Dictionary<int, CFuWenSys.CHoleData>>();

	//当前界面状态
	private int m_state;

	//英雄id
	public static int m_id;

	// 已经穿戴的位置
	List<int> m_equipedPosMap = new List<int>();

	//装备列表
	Dictionary<int, EquipData> m_equipDataList = new Dictionary<int, EquipData>();


	/// <summary>
	/// Needs m_data to be set first. If fuwenInfo is null it returns right after the hole map is
	/// reset, so the equip map stays empty as well.
	/// </summary>
	void InitFuWenHoleDic()
	{
		this.m_equipedPosMap.Clear();
		this.m_equipDataList.Clear();
		CFuWenSys.InitHoleMap(this.m_holeMap);
		if (this.m_data.data.fuwenInfo == null)
		{
			return;
		}
		for (int i = 0; i < this.m_data.data.fuwenInfo.Count; i++)
		{
			fuwenPosInfo item = this.m_data.data.fuwenInfo[i];
			CFuWenSys.AddItemToHoleMap(this.m_holeMap, item.pos, item.index, item.fuwen_id, item.level, item.exp, item.case_id);
			// A position is listed only once, even when several of its holes hold fuwen.
			if (!this.m_equipedPosMap.Contains(item.pos))
			{
				this.m_equipedPosMap.Add(item.pos);
			}
		}

		List<Equip> new_equips = this.m_data.data.new_equips;
		for (int i = 0; i < new_equips.Count; i++)
		{
			EquipData value = new EquipData(new_equips[i].equip_id, 0, new_equips[i].strength_level, new_equips[i].promotion_lev, new_equips[i].promotion_radio,0,null);
			// When two equips share a position, the first one is kept and later ones are skipped.
			if (!this.m_equipDataList.ContainsKey(new_equips[i].pos))
			{
				this.m_equipDataList.Add(new_equips[i].pos, value);
			}
		}
	}
	#endregion

	#region 系统函数

	/// <summary>
	/// The state is stored only when opening. The pooled PVP data is cast and dereferenced at once,
	/// so it must be in the pool before the window opens.
	/// </summary>
	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open);
		base.InitWindow(open, state);
		if (open)
		{
			m_state = state;
			m_data = (PVPSys.EnemyInfo)UITempDataPool.GetData(EnumUITempData.ETD_PvpInfo);
			ResEquipSuitBuff buff = EquipSys.Instance.GetElsePlayerEquipSuitBuffItem(m_data.data);
			m_curEquipSuitBuffID = buff.ID;
			InitWindowDetail();	
		}
		else
		{
		    ClearWindowDetail();
		}
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		// Clicks that fail CheckBtnCanClick never reach the base handler.
		if (!CheckBtnCanClick(gb)) return;
		base.HandleWidgetClick(gb);
		if (null == gb) return;
		string name = gb.name;
	}

	#endregion

	#region 数据处理函数

	void ClearWindowDetail()
	{
		m_data = null;
	}

	EquipData SetWeaponInfo(int weapon_id, Transform parent)
	{
		// Builds weapon display data with strength 0, promotion level 1 and ratio 200, whatever
		// the enemy actually has.
		EquipData equipData = new EquipData(weapon_id, 0, 0, 1, 200, 0, null);
		if (null == equipData)
		{
			SetActive(GetTrans(parent, "ink"), false);
			SetSprite(GetTrans(parent, "equ_icon"), "");
			SetSprite(GetTrans(parent, "frame"), "");
			SetActive(GetTrans(parent, "strong_lv_root"), false);
		}
		else
		{
			//设置鼠标响应
			InitToolClickEquip(parent, equipData, null, CFuWenSys.GetToolTipsFuWenItem((EquipPos)equipData.m_pos, equipData, m_holeMap));

			SetActive(GetTrans(parent, "ink"), true);
			SetSprite(GetTrans(parent, "equ_icon"), equipData.m_tableData.icon);
			SetQulity(GetTrans(parent, "frame"), equipData.m_tableData.quality);
			// The strength badge and its "+N" label appear only when the strength level is
			// nonzero, so a level of 3 shows "+3".
			SetActive(GetTrans(parent, "strong_lv_root"), equipData.m_strengthLv != 0);
			if (0 != equipData.m_strengthLv)
			{
				SetLabel(GetTrans(parent, "strong_lv"), "+" + equipData.m_strengthLv);
			}

			return equipData;
		}

		return null;
	}

	#endregion

	#region 界面刷新函数


	void RefreshData()
	{

	}

	#endregion
	

	/// <summary>
	/// An entry's position in this array is the prefab index for that equip set.
	/// </summary>
	int[] dic_prefabIndex_to_equipSet = new int[] { 21,22,23,24,25,26 };

	//获得预制体索引
	int GetEmptyFlagIndex(int set)
	{
		// Linear search: set 23 returns 2, and any set not in the array returns -1.
		for (int i = 0; i < dic_prefabIndex_to_equipSet.Length; i++)
		{
			if (set == dic_prefabIndex_to_equipSet[i])
			{
				return i;
			}
		}
		return -1;
	}

	void SetStaticData()
	{
        // Slots equ_6 and equ_7 always get the same fixed name texts, whether or not data is
        // present.
        Transform tfGridFuWen = GetTrans("equ_6");
        Transform tfGridWeapon = GetTrans("equ_7");
        SetLabel(GetTrans(tfGridFuWen, "name"), TextData.GetText(1764));
        SetLabel(GetTrans(tfGridWeapon, "name"), TextData.GetText(1765));
	}

	void InitWindowDetail()
	{

		//公用赋值
		SetStaticData();

		//填充数据
		if (m_data != null)
		{
			RefreshData();

			//标题
			if (m_state == 0)
			{
				// State 0 uses one fixed pair of title texts. Any other state uses the
				// PVP-specific texts.
				SetLabel(GetTrans("fujiang_tittle"), TextData.GetText(3148));
				SetLabel(GetTrans("weapon_tittle"), TextData.GetText(1712));
			}
			else
			{
				SetLabel(GetTrans("fujiang_tittle"), TextData.GetText(EnumText.ET_PVPFujiang));
				SetLabel(GetTrans("weapon_tittle"), TextData.GetText(EnumText.ET_PVPWeapon));
			}
		}

		// 摄像机显示模型设置
		Transform tform = GetTrans("Camera");
		Camera camera = tform.GetComponent<Camera>();
		int enemyLayer = LayerMask.NameToLayer("Enemy");
		// The camera draws one depth below this window's camera depth.
		TortaDorTools.SetCameraDepth(camera, m_cameraStruct.m_depth - 1);
		// Only the Enemy layer bit is set, so layer 9 would give mask 512. The camera object is
		// moved onto that layer too.
		camera.cullingMask = (1 << enemyLayer);
		WindowRoot.SetLayer(tform.gameObject, enemyLayer);

		//获得玩家的虚拟货币信息
		InitTopBar();

		//先隐藏帮助按钮
		SetActive(GetTrans("helpBtn"), false);
	}

}
