/*
 * Shows a horizontally scrolling row of weapon cards, one per displayable skill tree. A click on a
 * card opens the skill-tree window, and a click on a card's unlock button opens the unlock window.
 * Opening the window and every focus run InitWindowDetial, which clones any missing cards from a
 * prefab loaded in CreateWindow, rebuilds the map from skill tree to card, and paints each card
 * through SetDataToPrefab. The scroll view is drawn by its own camera, which gets a free layer one
 * frame later, and Update bends the cards into an arc around that camera every frame. Two UI
 * events repaint the existing cards without rebuilding them, and targetWeapon lets only one
 * clicked object be handled at a time.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using zenrelin;

public class HandleFirstSkillWindow:
	TopBarRoot

{
    private Transform uiSVTrans = null;
    private Transform uiGridTrans = null;
    /// <summary>
    /// Separate camera that draws only the scroll view's layer; its world x position is the centre
    /// that Update bends the cards around.
    /// </summary>
    private Camera uiscrollCamera = null;
    private GameObject m_weaponGB = null;
    
    private UIScrollView m_weaponCardSV;

    /// <summary>
    /// Holds back the arc in Update until InitWindowDetial has set up the cards.
    /// </summary>
    private bool startCurvature = false;
    /// <summary>
    /// Button or card whose action is pending; while it is set, clicks on any other object are
    /// ignored, and the coroutines clear it once they act.
    /// </summary>
    private GameObject targetWeapon = null;

    void Update()
    {
        base.Update();
        if (!startCurvature) return;
        for (int i = 0; i < m_scrollTrans.Count; ++i)
        {
            // Horizontal world distance of this card from the scroll camera; it is zero for the
            // card in the centre.
            float dx = uiscrollCamera.transform.position.x - m_scrollTrans[i].position.x;
            // Depth falls off with the square of the distance: with zFinal 80 and zConst 30, dx 0
            // gives z 80, dx 1 gives 50 and dx 2 gives -40.
            float zex = zFinal - zConst * Mathf.Abs(dx*dx);
            m_scrollTrans[i].localPosition = new Vector3(m_scrollTrans[i].localPosition.x, m_scrollTrans[i].localPosition.y, zex);
            // Turn grows linearly with distance and is written into the local Y Euler angle; with
            // rotConst 10, dx 1 gives -10 degrees and dx -1 gives +10.
            float rotAngZ = -rotConst * dx;
            m_scrollTrans[i].localEulerAngles = new Vector3(m_scrollTrans[i].localEulerAngles.x, rotAngZ, m_scrollTrans[i].localEulerAngles.z);
        }
    }



	public override void InitWindow(bool open = true, int state = 0)
	{
		// The window camera is set up before the base init runs, and the card list is built only
		// when the window is opened.
		InitCamera(open, false, true, false);
		base.InitWindow(open, state);

		if (open)
		{
			InitWindowDetial();
			StartCoroutine(YieldResetCameraEnbaled());
		}
	}

    protected override void CreateWindow()
    {
        base.CreateWindow();

        // Card prefab, cloned by InitWindowDetial once for each new card.
        m_weaponGB = ResourceMgr.InitAsset(RessType.RT_UIItem, m_weaponName, RessStorgeType.RST_Never) as GameObject;

        //监听UI消息
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshFirstSkillWindow, (EEventType eventId, object p1, object p2) =>
        {
            // Both handlers only repaint the cards already in m_weaponCardList; they add no cards
            // for weapons that became displayable since the last rebuild.
            RefreshData();
        });
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_OnSkillPointChange, (EEventType eventId, object p1, object p2) =>
        {
            RefreshData();
        });
    }

	/// <summary>
	/// Runs on open and again on every focus. Card transforms are created only for displayable
	/// weapons that have none yet; the card-to-skill-tree map is cleared and rebuilt onto them.
	/// </summary>
	private void InitWindowDetial()
	{
		PSkillSys.Instance.SortSkillTreeList();
		//clear
		m_weaponCardList.Clear();

		//添加scrollView
		if(null == uiSVTrans)
		{
			// These lookups are done once, and later calls reuse the cached references.
			uiSVTrans = GetTrans("ui_scrollview");
			uiGridTrans = GetTrans(uiSVTrans,"uigrid");
			TortaDorTools.SetActive(uiSVTrans.gameObject,true);
			TortaDorTools.SetActive(uiGridTrans.gameObject,true);
			uiscrollCamera = GetTrans("uiscroll_camera").GetComponent<Camera>();
			m_weaponCardSV = uiSVTrans.GetComponent<UIScrollView>();
		}
		// Runs on every call, so the scroll camera gets its layer and depth assigned again on each
		// focus.
		StartCoroutine(WaitActivateScrollCamera());

		if (!FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionSwitch.Weapon_Gun))
		{
			for (int i = 0; i < PSkillSys.Instance.m_weaponList.Count; i++)
			{
				// This edits PSkillSys's shared list itself, so the weapon stays gone for every
				// later reader of that list; only the first entry with this id is removed.
				if (PSkillSys.Instance.m_weaponList[i].m_id == 6)
				{
					PSkillSys.Instance.m_weaponList.RemoveAt(i);
					break;
				}
			}	
		}

		//设定武器列表
		startCurvature = true;
		List<int> canDisplayWeaponIndex = new List<int>();
		for (int i = 0; i < PSkillSys.Instance.m_weaponList.Count; i++)
		{
			// A weapon is displayable when it is unlocked or the player's level has reached its
			// display level.
			if (EquipSys.Instance.CheckHasUnlockWeapon(PSkillSys.Instance.m_weaponList[i].m_id) || CPlayer.GetSelf().m_level >= PSkillSys.Instance.m_weaponList[i].m_displayLevel)
			{//如果解锁了该武器 或者玩家等级达到该武器解锁等级
				canDisplayWeaponIndex.Add(i);
			}
		}
		// Cards are cloned only for displayable weapons that have no card yet, so existing cards
		// are kept and the count grows as more weapons become displayable.
		if (m_scrollTrans.Count < canDisplayWeaponIndex.Count)
		{
			// Example: with 3 cards and 5 displayable weapons, this clones weapon_card3 and
			// weapon_card4, with buttons btn_unlock3 and btn_unlock4. These names are what
			// HandleWidgetClick matches by substring. Cards are never removed when fewer weapons
			// are displayable.
			for(int i = m_scrollTrans.Count ; i < canDisplayWeaponIndex.Count ; i++)
			{
				GameObject tmpGB = NGUITools.AddChild(uiGridTrans.gameObject, m_weaponGB);
				m_scrollTrans.Add(tmpGB.transform);
				tmpGB.name = m_weaponName + i;
				Transform tmpTrans = GetTrans(tmpGB.transform,"btn_unlock");
				if(null != tmpTrans)
					tmpTrans.name = "btn_unlock"+i;
                
			}
			// Lays out the newly added children in the grid.
			uiGridTrans.GetComponent<UIGrid>().Reposition();
		}
        

        int firstUnlockWeaponId = 0;//解锁的第一个武器ID
        int unlockWeaponNum = 0;//解锁的武器数量

        // After this loop, firstUnlockWeaponId holds the highest unlocked id in 0 to 6. When
        // exactly one weapon is unlocked, which is the only case that reads it, that is the one
        // unlocked weapon.
        for (int i = 0; i < 7; i++)
        {
            if (EquipSys.Instance.CheckHasUnlockWeapon(i))
            {
                firstUnlockWeaponId = i;
                unlockWeaponNum++;
            }
        }

        // Maps each weapon id to the index of its first entry in the list; later entries with the
        // same id are ignored.
        Dictionary<int, int> idIndexDic = new Dictionary<int, int>();
        for(int i = 0; i < PSkillSys.Instance.m_weaponList.Count; i++)
        {
            if(!idIndexDic.ContainsKey(PSkillSys.Instance.m_weaponList[i].m_id))
                idIndexDic.Add(PSkillSys.Instance.m_weaponList[i].m_id, i);
        }

        // With a single unlocked weapon, that weapon takes the first card and the others follow in
        // a fixed order. This needs m_scrollTrans to hold at least four cards (five with
        // Weapon_Gun on) and every listed id in idIndexDic; otherwise the indexing throws. If the
        // single id is none of these four types, no card is mapped at all.
        if (unlockWeaponNum == 1)//已解锁武器只有一个时，需要进行特殊处理
        {
            if (firstUnlockWeaponId == (int)EEquipType.EquipType_AssultRifle)
            {
                m_weaponCardList.Add(PSkillSys.Instance.m_weaponList[idIndexDic[firstUnlockWeaponId]], m_scrollTrans[0]);
                m_weaponCardList.Add(PSkillSys.Instance.m_weaponList[idIndexDic[(int)EEquipType.EquipType_SniperRifle]], m_scrollTrans[1]);
                m_weaponCardList.Add(PSkillSys.Instance.m_weaponList[idIndexDic[(int)EEquipType.EquipType_Pistol]], m_scrollTrans[2]);
                m_weaponCardList.Add(PSkillSys.Instance.m_weaponList[idIndexDic[(int)EEquipType.EquipType_ShotGun]], m_scrollTrans[3]);
                if (FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionSwitch.Weapon_Gun))
                {
                    m_weaponCardList.Add(PSkillSys.Instance.m_weaponList[idIndexDic[(int)EEquipType.EquipType_RLauncher]], m_scrollTrans[4]);
                }
            }
            else if (firstUnlockWeaponId == (int)EEquipType.EquipType_Pistol)
            {
                m_weaponCardList.Add(PSkillSys.Instance.m_weaponList[idIndexDic[firstUnlockWeaponId]], m_scrollTrans[0]);
                m_weaponCardList.Add(PSkillSys.Instance.m_weaponList[idIndexDic[(int)EEquipType.EquipType_SniperRifle]], m_scrollTrans[1]);
                m_weaponCardList.Add(PSkillSys.Instance.m_weaponList[idIndexDic[(int)EEquipType.EquipType_AssultRifle]], m_scrollTrans[2]);
                m_weaponCardList.Add(PSkillSys.Instance.m_weaponList[idIndexDic[(int)EEquipType.EquipType_ShotGun]], m_scrollTrans[3]);
                if (FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionSwitch.Weapon_Gun))
                {
                    m_weaponCardList.Add(PSkillSys.Instance.m_weaponList[idIndexDic[(int)EEquipType.EquipType_RLauncher]], m_scrollTrans[4]);
                }
            }
            else if (firstUnlockWeaponId == (int)EEquipType.EquipType_ShotGun)
            {
                m_weaponCardList.Add(PSkillSys.Instance.m_weaponList[idIndexDic[firstUnlockWeaponId]], m_scrollTrans[0]);
                m_weaponCardList.Add(PSkillSys.Instance.m_weaponList[idIndexDic[(int)EEquipType.EquipType_Pistol]], m_scrollTrans[1]);
                m_weaponCardList.Add(PSkillSys.Instance.m_weaponList[idIndexDic[(int)EEquipType.EquipType_SniperRifle]], m_scrollTrans[2]);
                m_weaponCardList.Add(PSkillSys.Instance.m_weaponList[idIndexDic[(int)EEquipType.EquipType_AssultRifle]], m_scrollTrans[3]);
                if (FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionSwitch.Weapon_Gun))
                {
                    m_weaponCardList.Add(PSkillSys.Instance.m_weaponList[idIndexDic[(int)EEquipType.EquipType_RLauncher]], m_scrollTrans[4]);
                }
            }
            else if (firstUnlockWeaponId == (int)EEquipType.EquipType_SniperRifle)
            {
                m_weaponCardList.Add(PSkillSys.Instance.m_weaponList[idIndexDic[firstUnlockWeaponId]], m_scrollTrans[0]);
                m_weaponCardList.Add(PSkillSys.Instance.m_weaponList[idIndexDic[(int)EEquipType.EquipType_Pistol]], m_scrollTrans[1]);
                m_weaponCardList.Add(PSkillSys.Instance.m_weaponList[idIndexDic[(int)EEquipType.EquipType_ShotGun]], m_scrollTrans[2]);
                m_weaponCardList.Add(PSkillSys.Instance.m_weaponList[idIndexDic[(int)EEquipType.EquipType_AssultRifle]], m_scrollTrans[3]);
                if (FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionSwitch.Weapon_Gun))
                {
                    m_weaponCardList.Add(PSkillSys.Instance.m_weaponList[idIndexDic[(int)EEquipType.EquipType_RLauncher]], m_scrollTrans[4]);
                }
            }
        }
        else
        {
            // Pairs the i-th displayable weapon with the i-th card. Cards left over from an
            // earlier, longer list stay unmapped and are not repainted.
            for (int i = 0; i < canDisplayWeaponIndex.Count; i++)
            {
                m_weaponCardList.Add(PSkillSys.Instance.m_weaponList[canDisplayWeaponIndex[i]], m_scrollTrans[i]);
            }
        }
		
		// Static button text is set before the per-card data is painted.
		SetStaticText();
		RefreshData();

		InitTopBar();

        //启动新手指导
        TriggerNewPlayerGuideUIWindow();
		// The window title is hidden when IsVTC is set and shown otherwise.
		if (LocalSys.Instance.IsVTC)
		{
			SetActive(GetTrans("window_title"),false);
		}
		else
		{
			SetActive(GetTrans("window_title"),true);
		}
    }

	private IEnumerator WaitActivateScrollCamera()
	{
		yield return new WaitForEndOfFrame();

		// Claims a layer that no other window uses for the scroll camera.
		int nullLayer = TortaDorWindowMgr.Instance.getUnusedLayer(2, transform);
		// One above the window camera's depth, so the cards draw over the window.
		TortaDorTools.SetCameraDepth(uiscrollCamera, m_cameraStruct.m_depth + 1);
		// Culling and event masks are a single bit: layer 9 gives 1 << 9 = 512, so the camera
		// draws and takes input only from that layer.
		uiscrollCamera.cullingMask = 1 << nullLayer;
		UICamera c = uiscrollCamera.GetComponent<UICamera>();
		c.eventReceiverMask = 1 << nullLayer;

		// Puts the scroll view's parent onto the claimed layer so the scroll camera sees it.
		WindowRoot.SetLayer(uiSVTrans.parent.gameObject, nullLayer);

		SetActive(c.transform, true);
	}

	private void SetStaticText()
	{
		foreach (KeyValuePair<PSkillSys.PSkillTree, Transform> kv in m_weaponCardList)
		{
            SetLabel(GetTrans(kv.Value, "button_name"), TextData.GetText(EnumText.ET_S_Unlock));
		}

	}

	private void RefreshData()
	{
		foreach (KeyValuePair<PSkillSys.PSkillTree, Transform> kv in m_weaponCardList)
		{
			SetDataToPrefab(kv.Key, kv.Value);
		}
	}

    public Dictionary<PSkillSys.PSkillTree, Transform> m_weaponCardList = new Dictionary<PSkillSys.PSkillTree, Transform>();

	private List<Transform> m_scrollTrans = new List<Transform>();


	private string m_weaponName = "weapon_card";

	Vector2 m_scale = new Vector2(256,374);
	public float zFinal = 80;
	public float zConst = 30;
	public float rotConst = 10;
	public float waitSec = 0.2f;
	/// <summary>
	/// Paints one card from its skill tree. Unlocked cards show the buff, its level and progress
	/// toward the next buff. Locked cards are greyed and show the discount and the unlock hint.
	/// </summary>
	private void SetDataToPrefab(PSkillSys.PSkillTree tree, Transform trans)
	{
		bool isUnlock = EquipSys.Instance.CheckHasUnlockWeapon(tree.m_id);

        // The red dot can appear only on the currently equipped main or secondary weapon, and only
        // when one of its skills can level up or advance.
        if (tree.m_id == EquipSys.Instance.GetCurMainWeaponSet() || tree.m_id == EquipSys.Instance.GetCurSecondaryWeaponSet())
        {
            SetActive(GetTrans(trans, "red"), PSkillSys.Instance.IsWeaponHasSkillCanLvUp(tree) || PSkillSys.Instance.IsWeaponHasSkillCanAdvUp(tree));
        }
        else
        {
            SetActive(GetTrans(trans, "red"), false);
        }
		
		SetSprite(GetTrans(trans, "name"), tree.m_nameIcon);
		SetSprite(GetTrans(trans, "weapon_pic"), tree.m_weaponIcon);

        Transform noteLabelTransform = GetTrans(trans, "note");
        SetLabel(noteLabelTransform, tree.m_attackType);

        UILabel noteLabel = noteLabelTransform.gameObject.GetComponent<UILabel>();
        // The non-short-circuit & evaluates both sides. The gradient is red for the text with id
        // 400637 on an unlocked weapon, blue for id 400638, and grey in every other case,
        // including every locked weapon.
        if (noteLabel.text.Contains(TextData.GetText(400637)) & isUnlock)
        {
            noteLabel.gradientTop = new Color(1.0f, 102.0f/255.0f, 95.0f/255.0f);
            noteLabel.gradientBottom = new Color(192.0f/255.0f, 26.0f/255.0f, 26.0f/255.0f);
        }
        else if (noteLabel.text.Contains(TextData.GetText(400638)) & isUnlock)
        {
            noteLabel.gradientTop = new Color(113.0f/255.0f, 220.0f/255.0f, 247.0f/255.0f);
            noteLabel.gradientBottom = new Color(14.0f/255.0f, 134.0f/255.0f, 226.0f/255.0f);
        }
        else
        {
            noteLabel.gradientTop = new Color(199.0f/255.0f, 199.0f/255.0f, 199.0f/255.0f);
            noteLabel.gradientBottom = new Color(92.0f/255.0f, 92.0f/255.0f, 92.0f/255.0f);
        }
		// Unlocked weapons, or hardness strings shorter than 8 characters, show the whole string;
		// a locked weapon with a 10-character string shows only its last 2 characters.
		SetLabel(GetTrans(trans, "label_hardness"), tree.m_hardness.Substring((isUnlock || tree.m_hardness.Length < 8 ? 0 : 8)));
		SetGray(GetTrans(trans, "name"), !isUnlock, false);

		//根据解锁与否初始化界面数据
		SetActive(GetTrans(trans, "btm"), isUnlock);			//解锁时有按钮
		SetActive(GetTrans(trans, "lock_btm"), !isUnlock);		//未解锁时有提示解锁进度
		SetGray(GetTrans(trans, "bg"), !isUnlock, false);
		SetGray(GetTrans(trans, "weapon_pic"), !isUnlock, false);

		//设置属性
		if (isUnlock)
		{
			// A buff id of -1 means the tree has no buff; the level shown is then 0.
			if (tree.m_buffId == -1)
			{//没有技能
				SetActive(GetTrans(trans, "current_buff"), false);
				SetActive(GetTrans(trans, "no_buff"), true);
				SetLabel(GetTrans(trans, "no_buff"), TextData.GetText(EnumText.ET_S_NOBUFF));
				SetLabel(GetTrans(trans, "level_value"), 0);
			}
			else
			{//有技能
				SetActive(GetTrans(trans, "no_buff"), false);
				SetActive(GetTrans(trans, "current_buff"), true);
				SetLabel(GetTrans(trans, "attr_topic"), TextData.GetText(EnumText.ET_S_BUFF_TITLE));
				SetLabel(GetTrans(trans, "level_value"), tree.m_level.ToString());
                
                // The buff entry is looked up by id, and its remark text becomes the attribute
                // line.
                ResBuff resBuff = (ResBuff)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResBuffList>(tree.m_buffId);
                SetLabel(GetTrans(trans, "attr_value"), resBuff.remark);
			}

			//进度条到下一点数点
			Transform sliderTrans = GetTrans(GetTrans(trans, "progress_bar"), "progress_value");
			// -1 marks the last buff as reached, so the bar is drawn full and the next-buff block
			// is hidden.
			if (tree.m_ownPointOfNextBuff == -1)
			{//满点
				SetActive(GetTrans(trans, "next_buff"), false);
				SetSpriteSlider(sliderTrans, 1f);
			}
			else
			{
				SetActive(GetTrans(trans, "next_buff"), true);
				SetLabel(GetTrans(trans, "next_attr_topic"), tree.m_ownPointOfNextBuff);
				SetLabel(GetTrans(trans, "next_attr_value"), TextData.GetText(EnumText.ET_S_NEXT_BUFF_PREREQUISITE, new string[] { tree.m_needPointOfNextBuff.ToString() }));
				// Multiplying by 1f forces float division: 3 of 12 points gives a fill of 0.25.
				SetSpriteSlider(sliderTrans, tree.m_ownPointOfNextBuff * 1f / tree.m_needPointOfNextBuff);
			}
		}
		else
		{
            //折扣
            float discount = EquipSys.Instance.GetdiscountInfo(tree.m_id);
            // The discount factor is shown on a ten scale: 0.8 shows 8, and 1.0 or more hides the
            // discount label.
            float discountNum = discount * 10;
            if (discountNum >= 10)
            {
                SetActive(GetTrans(trans, "discountlabel"), false);
            }
            else
            {
                SetActive(GetTrans(trans, "discountlabel"), true);
                SetLabel(GetTrans(trans, "discount_value"), discountNum.ToString());
            }
            SetLabel(GetTrans(trans, "unlock_info"), TextData.GetText(EnumText.ET_S_NeedWeaponToUnlock, new string[] { tree.m_name }));
            (GetTrans(trans, "label_hardness").GetComponent<UILabel>()).applyGradient = false;
            GetTrans(trans, "label_hardness").GetComponent<UILabel>().color = new Color(141.0f / 255.0f, 141.0f / 255.0f, 141.0f / 255.0f);
		}
	}

	private void SetSpriteSlider(Transform trans, float percent)
	{
		if (null == trans)
			return;
		UISprite sprite = trans.GetComponent<UISprite>();
		if (sprite != null)
		{
			// Inverted fill, with fillAmount in 0..1; a missing transform or sprite is silently
			// skipped.
			sprite.invert = true;
			sprite.fillAmount = percent;
		}
	}

	/// <summary>
	/// Reverse lookup from a card transform to its tree by a linear scan; returns null for any
	/// transform that is not a mapped card.
	/// </summary>
	private PSkillSys.PSkillTree GetSkillTree(Transform trans)
	{
		foreach (KeyValuePair<PSkillSys.PSkillTree , Transform> kv in m_weaponCardList)
		{
			if (kv.Value == trans)
			{
				return kv.Key;
			}
		}
		return null;
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		// The click gate is checked before the base handler runs.
		if (!CheckBtnCanClick(gb))
			return;
		base.HandleWidgetClick(gb);
		if (null == gb)
			return;
		string buttonName = gb.name;
		// Unlock buttons are named btn_unlock plus their index, and cards weapon_card plus theirs,
		// so the two checks match different objects.
		if (buttonName.Contains("btn_unlock"))
		{
			// A different object clicked while another is pending is dropped.
			if (null != targetWeapon && targetWeapon != gb)
				return;
			targetWeapon = gb;
			StartCoroutine(WaitOnCenterUnlock());
		}
        if (buttonName.Contains(m_weaponName))
        {
            if (null != targetWeapon && targetWeapon != gb)
                return;
            targetWeapon = gb;
            StartCoroutine(WaitOnCenter());
        }
	}

    private IEnumerator WaitOnCenter()
    {
        // There is no yield before the body's end, so the whole body runs inside the
        // StartCoroutine call.
        if (targetWeapon != null && uiscrollCamera != null && uiscrollCamera.GetComponent<UICamera>() != null)
        {
            PSkillSys.Instance.m_currentTree = GetSkillTree(targetWeapon.transform);
            targetWeapon = null;

            if (PSkillSys.Instance.m_currentTree != null)
            {

                uiscrollCamera.GetComponent<UICamera>().enabled = true;
                // For a locked weapon the camera input is turned back on but no window opens.
                if (!EquipSys.Instance.CheckHasUnlockWeapon(PSkillSys.Instance.m_currentTree.m_id))
                {
                    yield break;
                }
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.second_skill_ui_window);
            }
        }
    }


    private IEnumerator WaitOnCenterUnlock()
    {
        int openFirstWeaponSkillLv = (int)ConstantsData.GetValue(EnumConstants.UnlockWeaponLevel);
        // Below the configured level, an error tip with that level replaces the unlock window.
        if (null != CAccMgr.Instance && CAccMgr.Instance.Level <  openFirstWeaponSkillLv)
        {//检测等级
            //弹出提示框
			HandleErrTipsWindow.m_contentStr = TextData.GetText(2000082, new string[] { openFirstWeaponSkillLv.ToString() });
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow);
            targetWeapon = null;
        }
        else
        {
			// The unlock button sits two levels below the card root, so its grandparent is the
			// transform stored in m_weaponCardList.
			PSkillSys.PSkillTree tree = GetSkillTree(targetWeapon.transform.parent.parent);
			if (null != tree && uiscrollCamera.GetComponent<UICamera>() != null)
			{
                
                WeaponUnlockUIWindow.SetData(tree.m_id);
                uiscrollCamera.GetComponent<UICamera>().enabled = true;
				targetWeapon = null;
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_unlock_ui_window);
			}
        }
		yield break;
    }


	protected override void OnFucus()
	{
		base.OnFucus();

		// Each focus rebuilds the card map and repaints the cards, picking up newly unlocked or
		// displayable weapons.
		InitWindowDetial();
	}

	public override void SetScrollViewCanDrag(bool canDrag)
	{
		base.SetScrollViewCanDrag(canDrag);
        // Looked up on every call; if the scroll view or its component is missing, only the base
        // call takes effect.
        Transform scrollView = GetTrans("ui_scrollview");
        if (null == scrollView)
        {
            return;
        }
        UIScrollView uiv = scrollView.GetComponent<UIScrollView>();
        if (null == uiv)
        {
            return;
        }

        uiv.enabled = canDrag;
	}
}
