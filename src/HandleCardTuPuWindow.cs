/*
 * Shows one card's three awakening forms. A left column holds three switch buttons, a right panel
 * lists attribute bonuses, skill icons and a combat score, and a 3D model is drawn by its own
 * camera. Opening reads the selected card from UITempDataPool, labels the buttons and selects form
 * 1. Each switch restarts the model coroutine and refreshes the right panel. The coroutine gives
 * the hero and background cameras their own layers and loads the model asynchronously, with a
 * static sequence counter so that only the latest load instantiates.
 */
using zenrelin;
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class HandleCardTuPuWindow : WindowRoot
{
    /// <summary>
    /// -1 means no layer has been requested yet; closing resets both so the next open asks for
    /// layers again.
    /// </summary>
    private int m_uibgLayer = -1;
	private int m_heroLayer = -1;
	/// <summary>
	/// InitCardModel compares this with the card id to choose between rebuilding the model and only
	/// retinting its effect. It is not reset on close, so reopening with the same card keeps the
	/// existing model.
	/// </summary>
	private int m_lastCardModelID = -1;
	private int m_curSort = -1;//当前功能 1 2 3


	private CCardSys.CCard m_currentCard; //当前选中卡牌
    /// <summary>
    /// Static, so shared by every instance; each load increments it and its callback compares
    /// against the copy it captured.
    /// </summary>
    private static int m_currentSeq = -1; //只有模型加载协成才能操作，防止重复加载模型问题

	private List<Transform> m_btnList = new List<Transform>();
	private Transform m_btnOneTrans;	//觉悟1按钮
	private Transform m_btnTwoTrans;	//觉悟2按钮
	private Transform m_btnThreeTrans;	//觉悟3按钮
	private Transform m_txtAttrTrans;	//属性加成
	private Transform m_scoreTrans;		//战力值
	private Transform m_cardModelTrans;	//卡牌模型
    private CDragRotate m_dragRotate;

    public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open, false, -1, false);

        base.InitWindow(open, state);

		if(open)
		{	
            //加载界面详细信息
			InitWindowDetail();
		}
		else
		{
			m_uibgLayer = -1;
			m_heroLayer = -1;
			// Resetting to -1 keeps the next open's SwitchWakeUpShow(1) from being skipped by its
			// equality check.
			m_curSort = -1;

            // Coroutines are stopped here unless both real-time memory clearing flags are set.
            if (!Constants.CLEAR_MEMORY_REALTIME || !GameRoot.Clear_Memory_RealTime)
				StopAllCoroutines();
        }
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();

		m_btnOneTrans = GetTrans("btn_1");
		m_btnTwoTrans = GetTrans("btn_2");
		m_btnThreeTrans = GetTrans("btn_3");
		m_txtAttrTrans = GetTrans(GetTrans("attr_label"), "label0");
		m_scoreTrans = GetTrans("txt_score");
		
		// Clearing first keeps a repeated CreateWindow from adding duplicates; list index sort-1
		// maps forms 1-3 to buttons 0-2.
		m_btnList.Clear();
		m_btnList.Add(m_btnOneTrans);
		m_btnList.Add(m_btnTwoTrans);
		m_btnList.Add(m_btnThreeTrans);

        SetLabel(GetTrans("txt_level_title"), TextData.GetText(181018));
        SetLabel(GetTrans("txt_add_attr_title"), TextData.GetText(181013));
        SetLabel(GetTrans("txt_skill_title"), TextData.GetText(181012));
	}

	private void InitWindowDetail()
	{
		//获取当前选中卡牌对象
		m_currentCard = (CCardSys.CCard)UITempDataPool.GetData(EnumUITempData.ETD_CardSelect);

		//初始化左侧窗口
		InitLeftWindow();

		//选中觉悟1功能
		SwitchWakeUpShow(1);
	}

	//选中觉悟功能
	private void SwitchWakeUpShow(int sort)
	{
		// Clicking the already selected form does nothing, so the model is not reloaded.
		if(m_curSort != sort)
		{
			//隐藏当前选中的按钮
			SetSwitchBtnPressStatus(m_curSort, false);
			
			//赋值为新选中的按钮
			m_curSort = sort;

			//重新加载模型
			this.StopAllCoroutines();
			StartCoroutine(InitCardModel());

			//显示当前选中按钮
			SetSwitchBtnPressStatus(m_curSort, true);

			//初始化右侧窗口
			InitRightWindow();
		}
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		// Clicks rejected by CheckBtnCanClick never reach the base handler or the switch.
		if(!CheckBtnCanClick(gb)) return;
		
		base.HandleWidgetClick(gb);

		if(gb == null) return;
		string name = gb.name;
		switch (name)
		{
			case "btn_1":
				SwitchWakeUpShow(1);
				break;
			case "btn_2":
				SwitchWakeUpShow(2);
				break;
			case "btn_3":
				SwitchWakeUpShow(3);
				break;
			// Both the background and the back button close the window.
			case "btn_bg":
			case "btn_back":
			{
				InitWindow(false);
				break;
			}
				
		}
	}

	//染色切换按钮的状态(sort 1-3)
	private void SetSwitchBtnPressStatus(int sort, bool isPress)
	{
		if(sort == -1) return;

		if((sort-1) < m_btnList.Count)
		{
			SetActive(GetTrans(m_btnList[sort-1],"btn_press"), isPress);
		}
	}

	//设置按钮名字(sort 1-3)
	private void SetSwitchBtnName(int sort)
	{
		if(sort == -1) return;
		
		if((sort-1) < m_btnList.Count)
		{
			ResCardWakeUp res = CCardSys.Instance.GetResCardWakeUp(m_currentCard.m_id, sort);
			// The button title is the form's wake-up name, with its separator padded by a space on
			// each side.
			SetLabel(GetTrans(m_btnList[sort-1],"btn_title"), res.name.Replace("▪", " ▪ "));
		}
	}

	//初始化左侧窗口
	private void InitLeftWindow()
	{
		for(int i = 1; i <= 3; ++i)
		{
			SetSwitchBtnName(i);
			SetSwitchBtnPressStatus(i, false);
		}
	}

	//获取总属性加成
	private string GetTotalAttrAddString(CardRelationProperty property, int value)
	{
		// A property not in the switch yields an empty caption and the raw value.
		string getString = "";
		int getValue = value;
		switch(property)
		{
		case CardRelationProperty.HP:
		{
			getString = TextData.GetText(2306);
			// Example: a bonus of 50 on a card whose HP wake-up base is 200 shows 250.
			getValue += m_currentCard.m_maxHP.m_wakeUpBasicValue;
			break;
		}
		case CardRelationProperty.Attack:
		{
			getString = TextData.GetText(2308);
			getValue += m_currentCard.m_attack.m_wakeUpBasicValue;
			break;
		}
		case CardRelationProperty.PhysicDefend:
		{
			getString = TextData.GetText(2309);
			getValue += m_currentCard.m_defense.m_wakeUpBasicValue;
			break;
		}
		case CardRelationProperty.MagicDefend:
		{
			getString = TextData.GetText(2310);
			getValue += m_currentCard.m_magicDefense.m_wakeUpBasicValue;
			break;
		}
		case CardRelationProperty.Hit:
		{
			getString = TextData.GetText(2311);
			getValue += m_currentCard.m_hit.m_wakeUpBasicValue;
			break;
		}
		case CardRelationProperty.Dodge:
		{
			getString = TextData.GetText(2312);
			getValue += m_currentCard.m_dodge.m_wakeUpBasicValue;
			break;
		}
		case CardRelationProperty.Crit:
		{
			getString = TextData.GetText(2313);
			getValue += m_currentCard.m_crit.m_wakeUpBasicValue;
			break;
		}
		}

		// Builds caption, colon, padding and value, each colour set by an NGUI-style [rrggbb] tag.
		return TortaDorString.LinkString("[ffe1ad]", getString, ":", "                     ", "[f6b202]", getValue);
	}

	//初始化属性加成
	private void InitAttrLabel(int sort)
	{
		if(sort == -1) return;
		Dictionary<CardRelationProperty, int> dic = CCardSys.Instance.GetCardWarkUpAddAtrrDic(m_currentCard.m_id, sort);

		//计算总属性
		string getText = "";
		// The count is decremented before the test, so with 3 entries the first two end in a
		// newline and the last does not.
		int count = dic.Count;
		foreach(KeyValuePair<CardRelationProperty, int> each in dic)
		{
			--count;
			if(count > 0)
			{
				getText += (GetTotalAttrAddString(each.Key, each.Value) +  "\n");
			}
			else
			{
				getText += GetTotalAttrAddString(each.Key, each.Value);
			} 
			
		}

		SetLabel(m_txtAttrTrans, getText);
	}

	//初始化技能图标信息
	private void InitSkillIcon(int sort)
	{
        List<int> skillIDList = CCardSys.Instance.GetOtherCardWakeUPSkillList(m_currentCard.m_id,sort);
		for(int i = 0; i < skillIDList.Count; ++i)
		{
			CardSkill skillRes = CCardSys.Instance.GetResCardSkill(skillIDList[i]);
			// Skill slot i uses the child "skill{i}" under cardSkillRoot and the label
			// "txt_skillname{i}".
			Transform itemTrans = GetTrans(GetTrans("cardSkillRoot"), ("skill" + i.ToString()));
			SetActive(itemTrans, true);
			SetSprite(GetTrans(itemTrans, "ico"), skillRes.icon);
			SetQulity(GetTrans(itemTrans, "square"), skillRes.quality);
			// After the tooltip, an equip effect is added, scaled by the square sprite's width
			// over 70, so a 70-wide square gets scale 1.
			InitToolShowCardSkill(itemTrans, skillRes);

            //装备特效
            AddFXForEquip(GetTrans(itemTrans, "square"),
                (int)ConstantsData.GetValue(190027), skillRes.quality, GetTrans(itemTrans, "square").GetComponent<UISprite>().localSize.x / 70.0f, 101);

			Transform nameTrans = GetTrans( "txt_skillname" + i.ToString() );
			SetActive(nameTrans, true);
			SetLabel(nameTrans, skillRes.name);
		}
		// Hides the slots from the skill count up to 2, so a form with one skill shows only slot
		// 0.
		for(int i = skillIDList.Count; i < 3; ++i)
		{
			SetActive(GetTrans(GetTrans("cardSkillRoot"), ("skill" + i.ToString())), false);
			SetActive(GetTrans("txt_skillname" + i.ToString()), false);
		}
	}

	//初始化战力值
	private void InitFightScore(int sort)
	{
        // The shown score is the form's wake-up score plus the card's basic combat value.
        int score = CCardSys.Instance.GetOtherCardWakeUpScore(m_currentCard, sort)
            + CombatValue.GetCardBasicCombatByID(m_currentCard);

		SetLabel(m_scoreTrans, score);
	}

	//初始化右侧窗口
	private void InitRightWindow()
	{
		//初始化属性加成
		InitAttrLabel(m_curSort);
		//初始化技能图标
		InitSkillIcon(m_curSort);
		//初始化战力值
		InitFightScore(m_curSort);
	}

	//初始化卡牌模型
	private IEnumerator InitCardModel()
	{
		// The model is rebuilt only when the card changed; switching forms on the same card just
		// adjusts the awakening effect.
		if(m_lastCardModelID != m_currentCard.m_id)
		{
			//先改变卡牌的模型，再实例化角色，这样可以避免角色slot显示错误
			if (GetTrans("cardModelRoot").childCount != 0)
				GameObject.DestroyImmediate(GetTrans("cardModelRoot").GetChild(0).gameObject);

			// The id is recorded before the async load starts, so a later switch on the same card
			// takes the effect-only branch.
			m_lastCardModelID = m_currentCard.m_id;

			//异步加载模型
            DsyncLoadCardModel();
		}
		else
		{
			//调整野卡模型的觉醒特效
			InitCardWakeUpEffect(m_cardModelTrans, m_curSort, m_currentCard.m_modelSize);
		}
        // Layers are requested once per open and reused across form switches.
        if (m_heroLayer == -1)
            m_heroLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans);

        SetLayer(GetTrans("uiPlayerPrefab").gameObject, m_heroLayer);
        Camera cameraPrefab = GetTrans("cardCamera").camera;
        TortaDorTools.SetCameraDepth(cameraPrefab, m_cameraStruct.m_depth + 1);
        // The card camera sits one depth above the window camera and renders only the hero layer.
        cameraPrefab.cullingMask = (1 << m_heroLayer);
        
        Transform uiBgTrans = GetTrans("background_ui_root");
        if (uiBgTrans != null)
        {
            TortaDorTools.GetOrAddComponent<UIPanel>(uiBgTrans.gameObject);
            if (m_uibgLayer == -1)
                m_uibgLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans);
            while (m_heroLayer == m_uibgLayer)
            {
                yield return new WaitForSeconds(Time.deltaTime);
            }

            if (m_heroLayer == m_uibgLayer)
            {
                GameRoot.GetGameSystem<CNetSys>().SendImportantLog(new string[] { string.Format("CardInfo Bug BGLayer and heroLayer is {0}, {1}",
                m_heroLayer.ToString(), NGUITools.GetActive(gameObject).ToString()) });
            }
            Component bgCameraComponent = GetTrans(uiBgTrans, "bgCamera");
            Camera bgCameraPrefab = TortaDorTools.GetOrAddComponent<Camera>(bgCameraComponent.gameObject);
			// Clearing depth only lets the background draw over what earlier cameras left in the
			// colour buffer.
			bgCameraPrefab.clearFlags = CameraClearFlags.Depth;
            UICamera bgUICameraPrefab = TortaDorTools.GetOrAddComponent<UICamera>(bgCameraComponent.gameObject);

            SetLayer(uiBgTrans.gameObject, m_uibgLayer);
            // Depth order: background at window depth -2, window UI, then the card model at +1.
            TortaDorTools.SetCameraDepth(bgCameraPrefab, m_cameraStruct.m_depth - 2);
            bgCameraPrefab.cullingMask = (1 << m_uibgLayer);
            // The background UICamera takes input only from objects on its own layer.
            bgUICameraPrefab.eventReceiverMask = (1 << m_uibgLayer);
            bgUICameraPrefab.enabled = true;
        }
        
        // x of the result picks the name colour and y the plus suffix, so y=2 appends " +2" and
        // y=0 appends nothing.
        Vector2 advLevelSortList = TortaDorUITools.GetCardQualityByAdvLevel(m_currentCard.m_advLevel);
		string nameString = WindowRoot.GetCardColorByQuality((int)advLevelSortList.x) 
			+ CCardSys.Instance.GetResCardWakeUp(m_currentCard.m_id, m_curSort).name
			+ (advLevelSortList.y == 0 ? "" : " +" + advLevelSortList.y);
		SetLabel(GetTrans("cardName"), nameString);
		SetLabel(GetTrans("zdl"), TextData.GetText(EnumText.ET_CardCombatValue, new string[] { m_currentCard.m_combatValue.ToString() }));
		// The country icon sprite name is the prefix followed by the card's country value.
		SetSprite(GetTrans("contry"), "ico_fujiang_force" + m_currentCard.m_country);
	}

    private void DsyncLoadCardModel()
    {
        // Increment, then capture, so each load owns a distinct number.
        m_currentSeq += 1;
        int localSeq = m_currentSeq;
        ResMonster monsterRes = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMonsterList>(m_currentCard.m_monsterID) as ResMonster;
        CABLoadSys.Instance.StartLoadAync(monsterRes.modelPath, RessType.RT_MonsterPrefab, (() =>
        {
            // If another load started meanwhile, the counter has moved on and this callback does
            // nothing.
            if (localSeq == m_currentSeq)
            {
                DelayInitCardModel();
            }
        }));
    }
    private void DelayInitCardModel()
    {
        // Drag rotation is disabled while the model is replaced; AddCardDragRotation attaches one
        // again afterwards.
        CDragRotate comp = GetTrans("cardpersonRoot").GetComponent<CDragRotate>();
        if (comp != null)
            comp.enabled = false;

        GameObject model = GameObject.Instantiate(CCardModelCache.GetCardModelByID(m_currentCard.m_id).m_modelGB);
		var particleSystems = model.GetComponentsInChildren<ParticleSystem>();
		for (int i = 0; particleSystems != null && i < particleSystems.Length; i++)
		{
			// Particle speed, size and gravity are multiplied by the card's model size so effects
			// match the scaled model.
			particleSystems[i].startSpeed *= m_currentCard.m_modelSize;
			particleSystems[i].startSize *= m_currentCard.m_modelSize;
			particleSystems[i].gravityModifier *= m_currentCard.m_modelSize;
		}
        Transform trans = model.transform;
        SetActive(trans, true);

		// Scale is half the screen height times the model size, e.g. 720 and 1.2 give 432 on each
		// axis.
		GetTrans("uiPlayerPrefab").localScale = TortaDorWindowMgr.Instance.GetScreenHeight() / 2 * m_currentCard.m_modelSize * Vector3.one;
        trans.parent = GetTrans("cardModelRoot");
        trans.localPosition = Vector3.zero;
        // The instance's own transform is reset so only its root's scale and position apply.
        trans.localScale = Vector3.one;
        trans.localEulerAngles = Vector3.zero;
        m_cardModelTrans = trans;
        Transform cameraTrans = GetTrans("uiPlayerPrefab");//有影子的原因
        SetLayer(cameraTrans.gameObject, cameraTrans.gameObject.layer);
        m_dragRotate = AddCardDragRotation(GetTrans("cardpersonRoot"), m_currentCard.m_id);

        //调整野卡模型的觉醒特效
        InitCardWakeUpEffect(trans, m_curSort, m_currentCard.m_modelSize);
	}

	/// <summary>
	/// Activates the advancement effect matching y of GetCardQualityByAdvLevel and tints its
	/// particles by quality x.
	/// </summary>
	private void InitAdvLv()
	{
		int advLevel = m_currentCard.m_advLevel;
		Vector2 advLevelSortList = TortaDorUITools.GetCardQualityByAdvLevel(advLevel);

        Transform curLvFX = GetTrans("fx_pingjie_fujiang" + (int)advLevelSortList.y);
		// Only effect y is active, e.g. y=1 shows fx_pingjie_fujiang1 and hides 0 and 2.
		for (int i = 0; i < 3; ++i)
		{
			if (i != (int)advLevelSortList.y) SetActive(GetTrans("fx_pingjie_fujiang" + i), false);
			else SetActive(GetTrans("fx_pingjie_fujiang" + i), true);
		}

		// Qualities outside 1-6 leave the tint white.
		Color color = Color.white;
		switch ((int)advLevelSortList.x)
		{
		case 1: color = new Color(99 / 255f, 99 / 255f, 99 / 255f); break;
		case 2: color = Color.green; break;
		case 3: color = new Color(40 / 255f, 134 / 255f, 1); break;
		case 4: color = new Color(109 / 255f, 39 / 255f, 1); break;
		case 5: color = new Color(1, 164 / 255f, 28 / 255f); break;
		case 6: color = new Color(1, 41 / 255f, 41 / 255f); break;
		}

        GameObject GB = curLvFX.gameObject;
		ParticleSystem[] particles = GB.GetComponentsInChildren<ParticleSystem>(true);
		for (int i = 0; i < particles.Length; i++)
		{
			try
			{
				// Only RGB is replaced and the material's own alpha is kept. An exception on one
				// particle is swallowed so the rest are still tinted.
				Color c = particles[i].renderer.material.GetColor("_TintColor");
				c.r = color.r;
				c.g = color.g;
				c.b = color.b;
				particles[i].renderer.material.SetColor("_TintColor", c);
			}
			catch { }
		}
	}
}
