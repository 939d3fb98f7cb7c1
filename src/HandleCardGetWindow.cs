/*
 * Reveals a newly obtained card or pet. On open, the window stores the requested state, fills in
 * the labels, turns off scene fog, and starts a coroutine. After a short delay that coroutine
 * places a 3D model under a rotation point, which a dedicated camera renders on a free layer.
 * States from ECT_Pet upward take the pet path, fed by Lua queries; lower states take the card
 * path, fed by a card ID held in UITempDataPool. Closing destroys the model, restores fog, and may
 * raise a close event. The confirm button closes the window, then raises follow-up events or runs
 * the static callback depending on the state.
 */
using System;
using System.Collections;
using UnityEngine;
using tortador;
using zenrelin;

/// <summary>
/// 处理卡牌获取窗口
/// </summary>
public class HandleCardGetWindow : WindowRoot
{
    /// <summary>
    /// 当前状态
    /// </summary>
    private int m_currentState = (int)ECardGetType.ECT_Unlock;

    /// <summary>
    /// 回调函数
    /// </summary>
    public static Action m_callBack;

    /// <summary>
    /// 模型摄像机
    /// </summary>
    private Camera m_modelCamera = null;

    /// <summary>
    /// 模型旋转点
    /// </summary>
    private Transform m_modelPoint = null;

    /// <summary>
    /// 当前卡牌
    /// </summary>
    private CCardSys.CCard m_currentCard = null;

    /// <summary>
    /// 渲染设置
    /// </summary>
    private bool m_isRenderingSettings = false;

    /// <summary>
    /// 关闭/显示窗口
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);

        //执行基类函数
        base.InitWindow(open, state);

        //打开窗口
        if (true == open)
        {
            //按钮状态
            m_currentState = state;
            // Details are filled in after the state is stored, because InitWindowDetail and the
            // coroutines it starts all branch on m_currentState.
            InitWindowDetail();
            // Fog is global scene state, so its prior value is saved before it is switched off
            // while the model is shown.
            m_isRenderingSettings = RenderSettings.fog;
            if (m_isRenderingSettings == true)
            {
                RenderSettings.fog = false;
            }
        }
        //关闭窗口
        else
	    {
            // Destroying the model on close means the next open starts with an empty rotation
            // point.
            ClearModel();

            if (m_isRenderingSettings == true)
            {
                RenderSettings.fog = true;
                m_isRenderingSettings = false;
            }
            // States of 1000 or more close without the event, and the null check lets the window
            // close when no event system exists.
            if (m_currentState < 1000 && EventSys.Instance != null)
            {
                EventSys.Instance.AddEvent(EEventType.UI_Msg_CloseGetCardWindow, null, null);
            }
	    }
    }

    /// <summary>
    /// 清空内存(包括清空自身窗口内存)
    /// </summary>
    protected override void ClearMemory()
    {
        //执行基类函数
        base.ClearMemory();
		
		// Releasing the window also destroys any model children still under the rotation point.
		ClearModel();
    }

    /// <summary>
    /// 创建窗口
    /// </summary>
    protected override void CreateWindow()
    {
        //执行基类函数
        base.CreateWindow();

        //文字
        SetLabel(GetTrans("btn_certain"), TextData.GetText(EnumText.ET_LotterySure));

        //模型摄像机
        m_modelCamera = GetTrans("modelCamera").GetComponent<Camera>();
        // The model camera is forced to forward rendering whatever the project default is.
        m_modelCamera.renderingPath = RenderingPath.Forward;

        //模型旋转点
        m_modelPoint = GetTrans("modelPoint");
    }

    /// <summary>
    /// 处理按钮点击
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks that CheckBtnCanClick rejects are dropped before the base class sees them.
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }

        //执行基类函数
        base.HandleWidgetClick(gb);

        if (gb == null) { return; }

        //查看
        if (gb.name == "btn_certain")
        {
            HandleCertainClick();
        }
    }
	
	/// <summary>
    /// 初始化窗口状态
    /// </summary>
    private void InitTransState()
    {
        //展示的部分
        SetAllActive(m_currentTrans, true);
    }

    /// <summary>
    /// 初始化窗口详细
    /// </summary>
    private void InitWindowDetail()
    {
        // Every child is switched on first, so items hidden by an earlier open (toItemLabel,
        // toItemBg, contry) come back before each path hides what it does not need.
        InitTransState();

        // Any state at or above ECT_Pet is a pet; every lower state is a card.
        if (m_currentState >= (int)ECardGetType.ECT_Pet)
        {
            InitPet();
        }
        else
        {
            InitCard();
        }
    }

    /// <summary>
    /// 初始化卡牌
    /// </summary>
    private void InitCard()
    {
        //隐藏建筑动画
        SetActive(GetTrans("lianhuatai"), false);

        //当前卡牌是否不可用变成可用
        int currentCardID = (int)UITempDataPool.GetData(EnumUITempData.ETD_GetCardID);
        m_currentCard = null;
        // A non-null result from the enabled-card lookup is what the non-Unlock branch treats as a
        // successful conversion.
        m_currentCard = CCardSys.Instance.GetEnableCardByID(currentCardID);
        // The card state row supplies the conversion item, its count and the initial star level.
        CardState cardState = (CardState)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardStateList>(currentCardID);
        if (m_currentState == (int)ECardGetType.ECT_Unlock)
        {
            SetLabel(GetTrans("toItemLabel"), TextData.GetText(EnumText.ET_LotteryGetDisableCard));

            //先隐藏掉
            SetActive(GetTrans("toItemLabel"), false);
            SetActive(GetTrans("toItemBg"), false);
        }
        else
        {
            // When the card is already enabled, the label names the granted item and its count
            // from the card state row.
            if (m_currentCard != null)//转换成功
            {
                ResItem resItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(cardState.itermid);
                SetLabel(GetTrans("toItemLabel"), TextData.GetText(EnumText.ET_LotteryGetEnbaleCard, resItem.name, cardState.itermnum.ToString()));
				
            }
            else//转换失败
            {
                // Falls back to the disabled card. If that is missing too, a temporary card is
                // built from the ID so the name, combat value and model lookup below still have an
                // object.
                m_currentCard = CCardSys.Instance.GetDsbCardByID(currentCardID);

                if (m_currentCard == null)
                {
                    m_currentCard = new CCardSys.CCard(currentCardID, 0, 1, null);
                }
                //先隐藏掉
                SetActive(GetTrans("toItemLabel"), false);
                SetActive(GetTrans("toItemBg"), false);
            }
        }

        // Card names sit at x 106 and pet names at x 76; the card path shows the country icon,
        // while the pet path hides it.
        GetTrans("cardName").localPosition = new Vector3(106, 0, 0);
        SetLabel(GetTrans("cardName"), m_currentCard.m_name);

        //战斗值
        SetLabel(GetTrans("zdl"), TextData.GetText(EnumText.ET_CardCombatValue, m_currentCard.m_combatValue.ToString()));

        //星级
        SetLabel(GetTrans("cardStar"), GetCardStar(cardState.initStarLevel));

        // The sprite name is the prefix plus the country number, e.g. country 3 gives
        // "ico_fujiang_force3".
        SetSprite(GetTrans("contry"), "ico_fujiang_force" + m_currentCard.m_country);

        //模型
        StartCoroutine(InitModel());
    }

    /// <summary>
    /// 清除模型
    /// </summary>
    private void ClearModel()
    {
        // Returns early when CreateWindow has not yet assigned the rotation point.
        if (null == m_modelPoint)
        {
            return;
        }
        // Unity defers Destroy to the end of the frame, so the children stay in place and the
        // index loop reaches each one.
        for (int i = 0; i < m_modelPoint.childCount; i++ )
        {
            Transform tran = m_modelPoint.GetChild(i);
            if (tran != null)
            {
                Destroy(tran.gameObject);
            }
        }
    }

    /// <summary>
    /// 初始化武将模型
    /// </summary>
    private IEnumerator InitModel()
    {
        yield return new WaitForSeconds(0.15f);

        // A null cache entry leaves gb null, which sends the code to the no-model branch below.
        CCardModelCache.CCardCache cardCache = CCardModelCache.GetCardModelByID(m_currentCard.m_id);

        GameObject gb = null;
        if (cardCache != null)
        {
            gb = Instantiate(cardCache.m_modelGB);
        }

        yield return new WaitForEndOfFrame();

        //播放声音2D
        switch (m_currentState)
        {
            // The sound is chosen by the raw state, so any other value plays nothing here.
            case (int)ECardGetType.ECT_Unlock:
                PlayUISound(EnumUISounds.ES_GeneralsArise);
                break;
            case (int)ECardGetType.ECT_LevelUp:
                PlayUISound(EnumUISounds.ES_SkillUp);
                break;
            case (int)ECardGetType.ECT_StarUp:
                PlayUISound(EnumUISounds.ES_GeneralsArise);
                break;
            default:
                break;
        }

        // Even without a model, the camera and reveal effect are set up and lianhuatai is shown.
        if (gb == null) //卡牌没模型的，直接显示可用
        {
            // The camera is limited to one free layer bit, e.g. layer 9 gives mask 512, so only
            // objects moved onto that layer are drawn.
            int cardlayer = TortaDorWindowMgr.Instance.getUnusedLayer(TortaDorWindowMgr.WindowType.ET_ModelWindow, m_currentTrans);
            m_modelCamera.cullingMask = 1 << cardlayer;
            // One below the window camera's depth, so the model camera renders before the window's
            // camera.
            TortaDorTools.SetCameraDepth(m_modelCamera, m_cameraStruct.m_depth - 1);
            m_modelPoint.localScale = m_currentCard.m_modelSize * Vector3.one;
            SetLayer(GetTrans("fx_huodewujiang").gameObject, cardlayer);
            TimerSys.CallBack method = () =>
            {
                SetActive(GetTrans("lianhuatai"), true);
            };
            // lianhuatai, hidden in InitCard, appears again 0.2 seconds later through the timer
            // system.
            TimerSys.Instance.AddTimerEventByLeftTime(method, 0.2f);
        }
        else
        {
            TortaDorTools.InitMonsterAnimator(gb, gb.name, PlayerAnimatorType.UI);

            ParticleSystem[] particleSystems = gb.GetComponentsInChildren<ParticleSystem>();
            // Particle speed, size and gravity are multiplied by the card's model size so effects
            // match the scaled point, e.g. size 1.5 turns start size 2 into 3.
            for (int i = 0; particleSystems != null && i < particleSystems.Length; i++)
            {
                particleSystems[i].startSpeed = particleSystems[i].startSpeed * m_currentCard.m_modelSize;
                particleSystems[i].startSize = particleSystems[i].startSize * m_currentCard.m_modelSize;
                particleSystems[i].gravityModifier = particleSystems[i].gravityModifier * m_currentCard.m_modelSize;
            }

            Transform gbTran = gb.transform;
            SetActive(gbTran, true);
            m_modelPoint.localScale = m_currentCard.m_modelSize * Vector3.one;
            gbTran.parent = m_modelPoint;
            gbTran.localEulerAngles = Vector3.zero;

            gbTran.localPosition = Vector3.zero;

            // The rotation point carries m_modelSize and the model takes m_modelScale / 1000, so
            // the shown size is their product, e.g. 1.2 and 800 give 0.96.
            gbTran.localScale = Vector3.one * (cardCache.m_modelScale * 0.001f);
            //添加拖动
            AddCardDragRotation(m_modelPoint, m_currentCard.m_id);

            int cardlayer = TortaDorWindowMgr.Instance.getUnusedLayer(TortaDorWindowMgr.WindowType.ET_ModelWindow, m_currentTrans);
            m_modelCamera.cullingMask = 1 << cardlayer;
            TortaDorTools.SetCameraDepth(m_modelCamera, m_cameraStruct.m_depth - 1);
            m_modelPoint.localScale = m_currentCard.m_modelSize * Vector3.one;
            SetLayer(GetTrans("fx_huodewujiang").gameObject, cardlayer);
            // Moving the model onto the chosen layer puts it inside the camera's culling mask.
            SetLayer(gb, cardlayer);
            TimerSys.CallBack method = () =>
            {
                SetActive(GetTrans("lianhuatai"), true);
            };
            TimerSys.Instance.AddTimerEventByLeftTime(method, 0.2f);
        }

        //新手引导
        if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.ObtainCard))
        {
            // The guide receives the card ID under key "1" and the number of enabled cards under
            // key "2".
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.ObtainCard, "1", m_currentCard.m_id.ToString());
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.ObtainCard, "2", CCardSys.Instance.GetEnableCardList().Count.ToString());
        }

        TriggerNewPlayerGuideUIWindow();
        PlayRandomSound(m_currentCard);
    }
    /// <summary>
    /// 初始化宠物
    /// </summary>
    private void InitPet()
    {
        // The Lua call returns the pet ID as a double in its first result, which is then cast to
        // int.
        int petID = (int)(double)WindowBaseLua.m_luaMgr.CallLuaFunction("PetSys.GetCurShowPetID")[0];//PetSys.GetCurShowPetID
        ResPet petTable = (ResPet)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResPetList>(petID);
        LuaSystemRoot petSys = GameRoot.Instance.GetLuaSystem("PetSys_skill");
        double combatValue = petSys.GetLuaDoubleData("GetFightScore", petID);
        string name = petSys.GetLuaStringData("GetName", petID);
        
        // The fight score is truncated, e.g. 1234.9 shows as 1234.
        int fightValue = (int)combatValue;
        // Only the exact ECT_Pet state rewrites the item label; higher pet states keep whatever
        // text the label already holds.
        if ((int)ECardGetType.ECT_Pet == m_currentState)
        {
            SetLabel(GetTrans("toItemLabel"), TextData.GetText(172036,petTable.name));
        }
        GetTrans("cardName").localPosition = new Vector3(76, 0, 0);
        SetLabel(GetTrans("cardName"), name);
        SetLabel(GetTrans("zdl"), fightValue);
        SetLabel(GetTrans("cardStar"), GetCardStar(1));
        SetActive(GetTrans("contry"), false);
        //模型
        if (m_modelPoint.childCount != 0)
        {
            // Only the first child is released, through the resource system, before a new model is
            // loaded.
            ResourceAdaptImp.Instance.DestroyQuick(RessType.RT_Pet, m_modelPoint.GetChild(0).gameObject, null);
        }
        StartCoroutine(InitPetModel(petSys.GetLuaStringData("GetModelName", petID), petTable.modelUIsize, petID, petTable.type));
    }

    /// <summary>
    /// 初始化宠物模型
    /// </summary>
    private IEnumerator InitPetModel(string modelName, float modelSize, int petID, int type)
    {
        yield return new WaitForSeconds(0.15f);
        // The model is loaded synchronously once the 0.15 second delay has passed.
        GameObject gb = ResourceMgr.GetInstantiateAsset(RessType.RT_Pet, modelName, RessStorgeType.RST_Never, false, this) as GameObject;
        yield return new WaitForEndOfFrame();
        //播放声音2D
        switch (m_currentState % 10)
        {
            // The pet path switches on the state modulo 10, so any two states that differ by a
            // multiple of 10 play the same sound.
            case (int)ECardGetType.ECT_Unlock:
                PlayUISound(EnumUISounds.ES_GeneralsArise);
                break;
            case (int)ECardGetType.ECT_LevelUp:
                PlayUISound(EnumUISounds.ES_SkillUp);
                break;
            case (int)ECardGetType.ECT_StarUp:
                PlayUISound(EnumUISounds.ES_GeneralsArise);
                break;
            default:
                break;
        }

        // Unlike the card path, the pet size goes on the model itself, so the rotation point is
        // reset to unit scale.
        m_modelPoint.localScale = Vector3.one;
        Transform gbTran = gb.transform;
        SetActive(gbTran, true);
        gbTran.localScale = Vector3.one * modelSize;
        gbTran.parent = m_modelPoint;
        gbTran.localPosition = Vector3.zero;
        gbTran.localEulerAngles = Vector3.zero;

        ParticleSystem[] particleSystems = gb.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; particleSystems != null && i < particleSystems.Length; i++)
        {
            particleSystems[i].startSpeed = particleSystems[i].startSpeed * modelSize;
            particleSystems[i].startSize = particleSystems[i].startSize * modelSize;
            particleSystems[i].gravityModifier = particleSystems[i].gravityModifier * modelSize;
        }
        // Type 2 lowers the model by 0.75 times its size (size 2 gives y -1.5) and raises any
        // "shadow" child by 1.2.
        if (type == 2)//怪物偏移和光效
        {
            gb.transform.localPosition = new Vector3(0, -0.75f, 0) * modelSize;
            Transform tran = GetTrans(gb.transform, "shadow");
            if (tran != null)
            {
                tran.transform.localPosition = new Vector3(tran.localPosition.x, tran.localPosition.y + 1.2f, tran.localPosition.z);
            }
        }

        //添加拖动
        AddPetDragRotation(m_modelPoint, petID, true);

        int modellayer = TortaDorWindowMgr.Instance.getUnusedLayer(TortaDorWindowMgr.WindowType.ET_ModelWindow, m_currentTrans);
        m_modelCamera.cullingMask = 1 << modellayer;
        TortaDorTools.SetCameraDepth(m_modelCamera, m_cameraStruct.m_depth - 1);
        SetLayer(GetTrans("fx_huodewujiang").gameObject, modellayer);
        SetLayer(gb, modellayer);
        // The rotation point starts turned -30 degrees about the vertical axis.
        m_modelPoint.rotation = Quaternion.Euler(new Vector3(0, -30, 0)) * Quaternion.identity;
    }

    /// <summary>
    /// 播放音效
    /// </summary>
    private void PlayRandomSound(CCardSys.CCard card)
    {
        CCardModelCache.CCardCache cardCache = CCardModelCache.GetCardModelByID(card.m_id);
        // Plays the audio mapped to the card's first voice entry, but only when the cache, that
        // entry and a clip all exist; otherwise it stays silent.
        if (cardCache != null && card.m_cardvideoList.Count > 0 && cardCache.m_cardAudioDic.ContainsKey(card.m_cardvideoList[0]))
        {
            AudioSource tempAudioSource = cardCache.m_cardAudioDic[card.m_cardvideoList[0]];
            if (tempAudioSource != null && tempAudioSource.clip != null)
            {
                CCardSys.Instance.PlayCardSound(tempAudioSource);
            }
        }
    }

    /// <summary>
    /// 玩家点击确认
    /// </summary>
    private void HandleCertainClick()
    {
        // The window closes first, so fog is restored and the close event is raised before any
        // follow-up runs.
        InitWindow(false);

        switch (m_currentState)
        {
            //卡牌升级
            case (int)ECardGetType.ECT_LevelUp:
                {
                    //抛出一个战力发生变化的事件
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.CardSys);

                    // A level-up reports a combat value change, then asks to return to the lottery
                    // result.
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.ReturnToLotteryResult, null, null);
                    break;
                }
            //卡牌升星
            case (int)ECardGetType.ECT_StarUp:
                // A star-up runs the caller's callback once and clears it; every other state does
                // nothing further.
                if (!NullUtil.IsNull(m_callBack))
                {
                    m_callBack();
                }
                m_callBack = null;
                break;
            default:
                break;
        }
    }
}
