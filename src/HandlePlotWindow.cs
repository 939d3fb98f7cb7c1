/*
 * Plays a scripted dialogue over the UI. The plot ID comes from UITempDataPool, and each talk
 * entry's From value decides whether the hero panel (dialog0) or the monster/NPC panel (dialog1)
 * speaks. CreateWindow builds the hero model and hooks the typewriter and tween components once.
 * Each opening then runs InitWindowDetail → InitTalk, which either slides the speaker in through
 * the PlayAnimationIn coroutine or starts BeginTypeWriter directly. Widget clicks and the
 * m_skipTime timeout in Update call HandleClick, which first completes the typing and then
 * advances m_talkIndex. After the last talk, UIFadeOut reverses the tweens and FinishPlot reports
 * the plot and closes the window.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using zenrelin;

public class HandlePlotWindow : WindowRoot
{
    ResPlot m_plot = null;
    /// <summary>
    /// Index into m_plot.talk. It is reset to 0 on every opening and compared with talk.Count to
    /// detect the end.
    /// </summary>
    int m_talkIndex = 0;
    ResMonster m_monster;
    /// <summary>
    /// Set to true once the current line may be left for the next one. It is set by the
    /// typewriter's onFinished callback and by the protect timer.
    /// </summary>
    bool m_canClickPass = false;
    bool m_hasPlayTypeEffectFinish = false;


    /// <summary>
    /// Caches the last loaded monster ID, so the same speaker's model is not rebuilt while the boss
    /// node still holds it.
    /// </summary>
    int m_lastSpeakMonsterID = 0;

    TweenPosition m_heroTweenPos;
    TweenPosition m_bossTweenPos;
    TweenAlpha m_bgTweenAlpha;

    TypewriterEffect m_currentTypeWriter = null;

    /// <summary>
    /// The From value of the current talk. 0 means the hero, 1 means the boss or NPC resolved at
    /// runtime, and any other value is used directly as a monster table ID.
    /// </summary>
    int m_nowSpeaking = 0;

    /// <summary>
    /// The label of the current speaker. HandleClick uses it to force-finish typing, and UIFadeOut
    /// uses it to hide the text.
    /// </summary>
    Transform m_nowSpeakingDialog = null;

    /// <summary>
    /// Real-time deadline after which Update calls HandleClick automatically. It is pushed forward
    /// by InitTalk and when typing finishes.
    /// </summary>
    private float m_skipTime;

    /// <summary>
    /// Target hero height. For example, a CharacterController 2.0 high gives scale 2.4/2.0 = 1.2.
    /// </summary>
    private const float m_standardHeight = 2.4f;

    /// <summary>
    /// Converts extra scale into a vertical offset. Scale 1.2 gives y = (1.2-1)*3 = 0.6.
    /// </summary>
    private const float m_heroYPosScale = 3.0f;

    public override void InitWindow(bool open = true, int state = 0)
    {
        // The camera is set up before the base window opens or closes. The anchors assigned later
        // rely on m_cameraStruct.m_camera.
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            HandleAnchorInMainCity();
            InitWindowDetail();
        }
        // Raises the same flag on open and close, so other UI can lock its action buttons while
        // the plot shows.
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_LockActBtn, open);
    }

    // CreateWindow是在第一次打开界面的时候被调用。
    protected override void CreateWindow()
    {
        base.CreateWindow();
        //隐藏掉creatureCamera摄像机
        Transform trans = GetTrans("creatureCamera");
        if (trans != null)
        {
            SetActive(trans, false);
        }

        string modelName = GameRoot.GetGameSystem<CClothesSys>().getCurClothesModelName();

        // Builds the hero from the currently worn clothes model. It is parented under the "hero"
        // node, which m_heroTweenPos slides in.
        Object player = ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, modelName, RessStorgeType.RST_Never, false, this);
        GameObject p = (GameObject)player;
        p.name = "Player";
        //设置父结点        
        p.transform.parent = GetTrans("hero");


        //设置缩放值
        float scale = 1;
        CharacterController controller = p.GetComponent<CharacterController>();
        if (controller != null)
        {
            // Normalises the hero's on-screen size whatever the model's collider height. Without a
            // controller, the scale stays 1.
            scale = m_standardHeight / controller.height;
        }
        p.transform.localScale = new Vector3(scale, scale, scale);
        //设置旋转值
        p.transform.localEulerAngles = Vector3.zero;
        p.transform.localPosition = new Vector3(0, (scale - 1) * m_heroYPosScale, 0);
        SetActive(GetTrans(p.transform, "Root_node"), false);
        TortaDorTools.HidePlayerPartilce(p);
        //因为上面的缩放会影响到粒子的效果，传入对象效果回缩放
        ScaleParticle(p);
        Transform mesh = TortaDorUITools.GetTrans(p.transform, "MeshRenderer");
        if (mesh != null)
        {
            SkinnedMeshRenderer smr = mesh.GetComponent<SkinnedMeshRenderer>();
            if (smr != null && smr.material != null)
            {
                smr.enabled = true;
                smr.material.SetFloat("_HighLight", 1);
            }
        }

        EquipData data = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal);
        if (EquipSys.CheckEquipAvailable(data))
        {
            // Uses the weapon's first model entry unless it is an empty string, in which case the
            // second entry drives the animator.
            if (!data.m_tableData.model[0].Equals(""))
            {
                TortaDorTools.InitPlayerAnimator(p, data.m_tableData.model[0], CAccMgr.Instance.Sex, PlayerAnimatorType.UI);
            }
            else
            {
                TortaDorTools.InitPlayerAnimator(p, data.m_tableData.model[1], CAccMgr.Instance.Sex, PlayerAnimatorType.UI);
            }

        }


        //打字机获取，设置播放速度
        TypewriterEffect[] effectList = m_currentTrans.GetComponentsInChildren<TypewriterEffect>(true);
        for (int i = 0; i < effectList.Length; ++i)
        {
            TypewriterEffect effect = effectList[i];
            // Types 15 characters per second. Every typewriter under the window gets the same
            // finish handler.
            effect.charsPerSecond = 15;
            effect.onFinished.Add(new EventDelegate(delegate ()
            {
                // Typing done, whether naturally or by Finish() from HandleClick. Both flags open
                // the way to the next talk, and the icon under that dialog shows.
                m_hasPlayTypeEffectFinish = true;
                m_canClickPass = true;
                if (m_canClickPass)
                {
                    SetActive(GetTrans(effect.transform.parent, "clickIcon"), true);
                }
                // Restarts the auto-advance countdown from the moment typing ends.
                m_skipTime = Time.realtimeSinceStartup + ConstantsData.GetValue(501221);
            }));
        }

        // The tweens are created on demand. UIFadeOut returns early if any of them is missing.
        m_bgTweenAlpha = TortaDorTools.GetOrAddComponent<TweenAlpha>(GetTrans("dialog_bg").gameObject);



        m_heroTweenPos = TortaDorTools.GetOrAddComponent<TweenPosition>(GetTrans("hero").gameObject);
        m_bossTweenPos = TortaDorTools.GetOrAddComponent<TweenPosition>(GetTrans("boss").gameObject);

        //添加键盘事件函数委托

        EventSys.Instance.AddHander(EEventType.InputController, delegate (EEventType eventId, System.Object p1, System.Object p2)
        {
            // The handler is registered once and stays in place, so input is ignored while the
            // window is closed.
            if (m_open)
            {
                HandleInputController((InputControllerSys.OperateItem)p1);
            }
        });



    }


    void InitMonster()
    {
        int monsterID = 0;
        // Speaker 1 means the boss ID stored in UITempDataPool. If nothing is stored, monsterID
        // stays 0.
        if (m_nowSpeaking == 1)
        {

            object objBossId = UITempDataPool.GetData(EnumUITempData.ETD_PlotBossID);
            if (objBossId != null)
            {
                monsterID = (int)objBossId;
            }
        }
        else
        {
            monsterID = m_nowSpeaking;
        }

        Transform boss = GetTrans("boss");


        // && binds tighter than ||. The method returns when the boss node is missing, or when this
        // monster is already loaded and still shown.
        if (boss == null || m_lastSpeakMonsterID == monsterID && boss.childCount > 0)
        {
            return;
        }
        m_lastSpeakMonsterID = monsterID;
        // The table entry supplies the model path, the display name and the talk0/talk1/talk2
        // placement values.
        m_monster = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMonsterList>(monsterID) as ResMonster;
        // Returning here keeps the previous m_monster as null. BeginTypeWriter then shows an empty
        // name for dialog1.
        if (m_monster == null)//此怪物在资源表不存在
            return;

        GameObject monsterObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, m_monster.modelPath, RessStorgeType.RST_Never, true, this);
        if (monsterObj == null)//此怪物的资源路径有错
            return;
        if (TortaDorUITools.IsNeedChangeAnimator(m_monster.modelPath))
        {
            //设置模型
            TortaDorTools.InitMonsterAnimator(monsterObj, monsterObj.name, PlayerAnimatorType.UI);
        }

        // Puts the model on the boss node's layer, so the boss panel's camera renders it.
        SetLayer(monsterObj, boss.gameObject.layer);

        //累计大量boss层级的模型,必须清除掉
        for (int i = 0; i < boss.childCount; i++)
        {
            // Removes earlier speakers' models before adding the new one, so only one model stands
            // on the boss node.
            ResourceAdaptImp.Instance.DestroyQuick(RessType.RT_MonsterPrefab, boss.GetChild(i).gameObject, this, true);
        }

        monsterObj.transform.parent = boss;
        // talk0 of 0 keeps scale 1. Otherwise talk0 times VALUE_RATIO gives the scale.
        monsterObj.transform.localScale = Vector3.one * (m_monster.talk0 == 0 ? 1.0f : m_monster.talk0 * Constants.VALUE_RATIO);
        // talk2 and talk1 are stored in thousandths. For example, talk2 180000 gives a 180° yaw,
        // and talk1 500 raises the model 0.5.
        monsterObj.transform.localEulerAngles = new Vector3(0, m_monster.talk2 * 1.0f / 1000, 0);
        monsterObj.transform.localPosition = new Vector3(0, m_monster.talk1 * 1.0f / 1000, 0);
        //获得这个模型mesh渲染的材质球

        SkinnedMeshRenderer mesh = monsterObj.GetComponentInChildren<SkinnedMeshRenderer>();
        if (mesh != null && mesh.material != null)
        {
            mesh.enabled = true;
            mesh.material.SetFloat("_HighLight", 1);
        }

        // These IDs get extra, hand-set scale, offset or rotation on top of the table values.
        if (19001 == monsterID)
        {
            monsterObj.transform.localScale *= 0.6f;
            monsterObj.transform.localPosition += new Vector3(0, 0.85f, 0);
        }
        if (19095 == monsterID || 19096 == monsterID || 19097 == monsterID || 19098 == monsterID)
        {
            monsterObj.transform.localRotation = Quaternion.Euler(new Vector3(-90f, -160f, 0f));
        }
        if (monsterID == 19024)//诺曼魔王剧情做修改
        {
            Transform weapon_r = GetTrans(monsterObj.transform, "Bone_weapon_R_01");
            Transform particle = GetTrans(weapon_r, "Particle System");
            particle.GetComponent<ParticleSystem>().startSize = 0.2f;
        }
        TortaDorTools.HidePlayerPartilce(monsterObj);
        //设置隐藏QTE的提示
        Transform tran = TortaDorUITools.GetTrans(monsterObj.transform, "fx_qte_tishi_juese_01");
        if (tran != null)
        {
            SetActive(tran, false);
        }
        // Leaves the model in its standing idle animation.
        TortaDorTools.GetOrAddComponent<AnimMgr>(monsterObj).PlayAnimation(Creature.CreatureGameState.CGS_Stand, 1.0f);
    }

    void InitNPCMonster()//从NPC系统获取模型
    {
        int monsterID;
        if (m_nowSpeaking == 1)
        {
            // In NPC mode, speaker 1 is the current task NPC's monster, not the boss ID from the
            // pool.
            monsterID = TaskNPCSys.Instance.targetNPC.GetMonsterID();
        }
        else
        {
            monsterID = m_nowSpeaking;
        }
        // Same reuse rule as InitMonster: it skips the rebuild when the model is still present.
        if (m_lastSpeakMonsterID == monsterID && GetTrans("boss").childCount > 0)
        {
            return;
        }
        m_lastSpeakMonsterID = monsterID;
        m_monster = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMonsterList>(monsterID) as ResMonster;
        if (m_monster == null)//此怪物在资源表不存在
            return;
        //剧情表中的monster不再是monsterID,而是修改为NPCID，需要分别处理
        if (m_nowSpeaking == 1)
        {
            // Replaces the name on the entry returned by the resource table with the NPC's name.
            // BeginTypeWriter then shows this name and substitutes it for #BossName#.
            m_monster.name = TaskNPCSys.Instance.targetNPC.GetName();
        }
        GameObject monsterObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, m_monster.modelPath, RessStorgeType.RST_Never, true, this);
        if (monsterObj == null)
        {
            // If the monster prefab fails to load, the model named by the target NPC's own table
            // entry is used instead.
            ResNPC npc = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResNPCList>((double)TaskNPCSys.Instance.targetNPC.GetID().rid) as ResNPC;
            monsterObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, npc.model, RessStorgeType.RST_Never, true, this);
        }
        if (TortaDorUITools.IsNeedChangeAnimator(m_monster.modelPath))
        {
            //设置模型
            TortaDorTools.InitMonsterAnimator(monsterObj, monsterObj.name, PlayerAnimatorType.UI);
        }
        SetLayer(monsterObj, GetTrans("boss").gameObject.layer);
        //累计大量boss层级的模型,必须清除掉
        for (int i = 0; i < GetTrans("boss").childCount; i++)
        {
            ResourceAdaptImp.Instance.DestroyQuick(RessType.RT_MonsterPrefab, GetTrans("boss").GetChild(i).gameObject, this, true);
        }

        monsterObj.transform.parent = GetTrans("boss");
        // Same placement rules as InitMonster: scale from talk0, yaw from talk2 and height from
        // talk1, all in thousandths.
        monsterObj.transform.localScale = Vector3.one * (m_monster.talk0 == 0 ? 1.0f : m_monster.talk0 * Constants.VALUE_RATIO);
        monsterObj.transform.localEulerAngles = new Vector3(0, m_monster.talk2 * 1.0f / 1000, 0);
        monsterObj.transform.localPosition = new Vector3(0, m_monster.talk1 * 1.0f / 1000, 0);

        SkinnedMeshRenderer mesh = monsterObj.GetComponentInChildren<SkinnedMeshRenderer>();
        if (mesh != null && mesh.material != null)
        {
            mesh.material.SetFloat("_HighLight", 1);
        }

        if (19001 == monsterID)
        {
            monsterObj.transform.localScale *= 0.6f;
            monsterObj.transform.localPosition += new Vector3(0, 0.85f, 0);
        }
        if (19095 == monsterID || 19096 == monsterID || 19097 == monsterID || 19098 == monsterID)
        {
            monsterObj.transform.localRotation = Quaternion.Euler(new Vector3(-90f, -160f, 0f));
        }
        TortaDorTools.HidePlayerPartilce(monsterObj);
        //设置隐藏QTE的提示
        Transform tran = TortaDorUITools.GetTrans(monsterObj.transform, "fx_qte_tishi_juese_01");
        if (tran != null)
        {
            SetActive(tran, false);
        }
        TortaDorTools.GetOrAddComponent<AnimMgr>(monsterObj).PlayAnimation(Creature.CreatureGameState.CGS_Stand, 1.0f);
    }

    void ScaleParticle(GameObject gb)
    {
        ParticleSystem[] psArray = gb.GetComponentsInChildren<ParticleSystem>();
        // Keeps particles matched to the hero's scaling. For example, lossyScale.x 1.2 turns a
        // startSize of 0.5 into 0.6, and speed and gravity change by the same factor.
        for (int i = 0; psArray != null && i < psArray.Length; i++)
        {
            // 比例缩放
            psArray[i].startSpeed *= gb.transform.lossyScale.x;
            psArray[i].startSize *= gb.transform.lossyScale.x;
            psArray[i].gravityModifier *= gb.transform.lossyScale.x;
        }
    }

    //--------------------------------------------------------
    //事件函数

    protected override void HandleWidgetClick(GameObject gb)
    {
        //点了按钮要检测是否按钮是否能按的冷却时间
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string gbName = gb.name;
        // Any widget whose name contains "dialog" counts as a dialog click, for example "dialog0"
        // or "dialog_bg".
        if (gbName.Contains("dialog"))
        {
            gbName = "dialog";
        }

        switch (gbName)
        {
            case "dialog":
                HandleClick();
                break;
            case "skipBtn":
                UIFadeOut();
                break;
        }
    }

    void HandleAnchorInMainCity()
    {
        // Anchors are set up by hand only in the main-city state. Other states leave them as they
        // are.
        if (GameRoot.Instance.GetCurStateType() != JalvoLiaStateType.MainCityState)
        {
            return;
        }
        ManuallySetUIAnchor("dialog0", "left");
        ManuallySetUIAnchor("dialog1", "right");
        ManuallySetUIAnchor("dialog1", "left");
        UIAnchor bottomUIAnchor = GetTrans("bottom").GetComponent<UIAnchor>();
        if (NullUtil.IsNull(bottomUIAnchor.uiCamera))
        {
            bottomUIAnchor.uiCamera = m_cameraStruct.m_camera;
        }
        bottomUIAnchor.enabled = true;
    }

    private void ManuallySetUIAnchor(string parentTransName, string uiAnchorTransName)
    {
        // Gives the anchor the window's camera only if it has none yet, then enables it so it
        // repositions.
        UIAnchor uiAnchor = GetTrans(GetTrans(parentTransName),uiAnchorTransName).GetComponent<UIAnchor>();
        if (NullUtil.IsNull(uiAnchor.uiCamera))
        {
            uiAnchor.uiCamera = m_cameraStruct.m_camera;
        }
        uiAnchor.enabled = true;
    }

    bool m_bFirstFadeIn = true;
    void InitWindowDetail()
    {
        // Marks the next InitTalk as the first one, so the background fades in.
        m_bFirstFadeIn = true;
        //获得UITemp剧情表ID
        int plotTalkID = (int)UITempDataPool.GetData(EnumUITempData.ETD_PlotTalkID);
        m_plot = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResPlotList>(plotTalkID) as ResPlot;
        m_talkIndex = 0;


        InitTalk();

        // The skip button shows only during a fight, and never in the three country scene types
        // listed.
        GetTrans("skipBtn").gameObject.SetActive(
            GameRoot.Instance.CheckNowIsInFight()
            && (SceneManager.Instance.m_curSceneType != SceneType.CountryBorder && SceneManager.Instance.m_curSceneType != SceneType.CountryWangCheng && SceneManager.Instance.m_curSceneType != SceneType.CountryEnemyWangCheng));
    }

    void InitTalk()
    {
        ResPlotTalk talk = m_plot.talk[m_talkIndex];
        // A speaker change, or the first talk, needs the slide-in animation. A repeat speaker goes
        // straight to typing.
        bool isNeedTweenAgain = (m_nowSpeaking == talk.From ? false : true);
        if (m_bFirstFadeIn)
            isNeedTweenAgain = true;
        m_nowSpeaking = talk.From;

        Transform dialog0 = GetTrans("dialog0");
        Transform dialog1 = GetTrans("dialog1");
        //设置不可见
        SetActive(GetTrans(dialog0, "label_dialog"), false);
        SetActive(GetTrans(dialog0, "label_name"), false);
        SetActive(GetTrans(dialog0, "clickIcon"), false);
        SetActive(GetTrans(dialog1, "label_dialog"), false);
        SetActive(GetTrans(dialog1, "label_name"), false);
        SetActive(GetTrans(dialog1, "clickIcon"), false);

        //不允许点击
        m_bCanClick = false;
        //判断是否需要播放动画
        if (isNeedTweenAgain)
        {
            // Clicks stay blocked until PlayAnimationIn reaches BeginTypeWriter, which sets
            // m_bCanClick back to true.
            StartCoroutine(PlayAnimationIn());
        }

        else
        {
            BeginTypeWriter();
        }
        m_bFirstFadeIn = false;
        // Starts the auto-advance countdown for this talk.
        m_skipTime = Time.realtimeSinceStartup + ConstantsData.GetValue(501221);
    }

    bool m_bCanClick = true;
    /// <summary>
    /// First press while typing shows the whole line. A later press, once passing is allowed, moves
    /// on. After the last talk, the window fades out.
    /// </summary>
    private void HandleClick()
    {
        //播放界面的飞入飞出时不允许点击
        if (!m_bCanClick)
            return;

        if (false == m_hasPlayTypeEffectFinish)
        {
            if (null != m_nowSpeakingDialog)
            {
                m_currentTypeWriter = m_nowSpeakingDialog.GetComponent<TypewriterEffect>();
                m_hasPlayTypeEffectFinish = true;
                m_currentTypeWriter.Finish();
                return;
            }
        }

        else if (m_canClickPass == true)
        {
            // For example, with 3 talks, a click on index 2 makes it 3, which equals Count and
            // ends the plot.
            m_talkIndex++;
            if (m_talkIndex >= m_plot.talk.Count)
            {

                UIFadeOut();
                return;
            }
            InitTalk();
        }
    }

    void UIFadeOut()
    {
        //清除事件
        if (m_heroTweenPos == null || m_bossTweenPos == null || m_bgTweenAlpha == null)
        {
            return;
        }
        // Clears any finish callbacks left on the slide tweens before they are played in reverse.
        m_heroTweenPos.onFinished.Clear();
        m_bossTweenPos.onFinished.Clear();
        TweenPosition tp = null;
        // Only the current speaker's panel slides back out, together with the background.
        if (m_nowSpeaking == 0)
        {
            tp = m_heroTweenPos;
        }
        else
        {
            tp = m_bossTweenPos;
        }
        tp.PlayReverse();
        m_bgTweenAlpha.PlayReverse();
        // FinishPlot waits out the background fade before reporting and closing.
        StartCoroutine(FinishPlot());

        if (m_nowSpeakingDialog != null)
        {
            SetActive(m_nowSpeakingDialog, false);
            SetActive(GetTrans(m_nowSpeakingDialog.parent, "label_name"), false);
        }

        // The next opening starts with a background fade again.
        m_bFirstFadeIn = true;
    }

    void BeginTypeWriter()
    {

        //允许点击
        m_bCanClick = true;
        //获得需要更改信息的节点
        Transform dialog = null;
        // Speaker 0 fills dialog0 with the account name. Every other speaker uses dialog1 with the
        // monster's name, or an empty name.
        int tmpSpeaking = m_nowSpeaking;
        if (0 == tmpSpeaking)
        {
            dialog = GetTrans("dialog0");
            SetAllActive(GetTrans("dialog0"), true);
            SetActive(GetTrans(dialog, "Root_node"), false);
            SetLabel(GetTrans(dialog, "label_name"), CAccMgr.Instance.Name);
            SetActive(GetTrans("dialog1"), false);
        }
        else
        {
            dialog = GetTrans("dialog1");
            SetAllActive(GetTrans("dialog1"), true);
            SetLabel(GetTrans(dialog, "label_name"), m_monster != null ? m_monster.name : "");
            SetActive(GetTrans("dialog0"), false);
        }
        if (dialog != null)
        {
            TortaDorTools.HidePlayerPartilce(dialog.gameObject);
        }


        m_canClickPass = false;

        // Replaces #MaleName# with the player's name and #BossName# with the monster's name.
        if (m_talkIndex < m_plot.talk.Count)
        {
            ResPlotTalk talk = m_plot.talk[m_talkIndex];
            //替换文字
            string talkStr = talk.Content.Replace("#MaleName#", CAccMgr.Instance.Name);
            if (m_monster != null)
            {
                talkStr = talkStr.Replace("#BossName#", m_monster.name);
            }
            // Turns the two characters backslash-n stored in the table into real line breaks.
            talkStr = talkStr.Replace("\\n", "\n");
            m_currentTypeWriter = dialog.GetComponentInChildren<TypewriterEffect>();
            m_nowSpeakingDialog = GetTrans(dialog, "label_dialog");
            SetLabel(m_nowSpeakingDialog, talkStr);
            //必须要设置先设置文本内容和label再设置这个才能起作用
            m_currentTypeWriter.ResetToBeginning();
            SetActive(GetTrans(dialog, "clickIcon"), false);
            m_canClickPass = false;
            m_hasPlayTypeEffectFinish = false;
            if (!string.IsNullOrEmpty(talk.Sound))
                SoundManager.instance.PlayPlotSound(talk.Sound);
            // After the protect time, passing is allowed only if typing has finished by then.
            TimerSys.Instance.AddTimerEventByLeftTime(delegate ()
            {
                if (m_hasPlayTypeEffectFinish == true)
                {
                    //可以接着往后跳了
                    m_canClickPass = true;
                    Transform clickIcon = GetTrans(dialog, "clickIcon");
                    if (null != clickIcon)
                        SetActive(clickIcon, true);
                }
            }, ConstantsData.GetValue(EnumConstants.EC_PlotProtectTime));
        }
    }
    #region 协程动画
    IEnumerator FinishPlot()
    {
        // Runs after the background has finished fading out in reverse.
        yield return new WaitForSeconds(m_bgTweenAlpha.duration);
        // Reports the finished plot using its ID and condition, then raises the events for talk
        // end and battle-plot end.
        CPlotSys.Instance.SendPlayPlot(m_plot.ID, m_plot.condition);
        EventSys.Instance.AddEventNow(EEventType.ChangeTarget, 0, (CPlotSys.PlotTriggerType)m_plot.condition);//临时处理开场剧情任务目标为0的问题。

        EventSys.Instance.AddEventNow(EEventType.CGG_NPC_TALK_FINISH);
        // Passes the game state's current pass and batch with the battle-plot-over event.
        CBaseGameType.state tmpCurrentState = (GameRoot.Instance.GetState(JalvoLiaStateType.GameState) as GameState).getCurrentState();
        EventSys.Instance.AddEventNow(EEventType.TriggerInBattlePlotOver, tmpCurrentState.pass, tmpCurrentState.batch);

        Transform boss = GetTrans("boss");
        for (int i = 0; i < boss.childCount; i++)
        {
            ResourceAdaptImp.Instance.DestroyQuick(RessType.RT_MonsterPrefab, boss.GetChild(i).gameObject, null, true);
        }
        // Stops this window's coroutines before closing it, so no pending animation runs on a
        // hidden window.
        StopAllCoroutines();
        InitWindow(false);
    }

    IEnumerator PlayAnimationIn()
    {
        //是否是第一次FadeIn
        if (m_bFirstFadeIn)
        {
             // Only the first talk fades the background in. Later speaker changes still wait for
             // the same duration before sliding.
             m_bgTweenAlpha.PlayForward();
        }
        yield return new WaitForSeconds(m_bgTweenAlpha.duration);


        Transform dialog0 = GetTrans("dialog0");
        Transform dialog1 = GetTrans("dialog1");
        TweenPosition tweenPos = null;
        //主角对话
        if (0 == m_nowSpeaking)
        {
            SetActive(dialog0, true);
            SetActive(dialog1, false);
            tweenPos = m_heroTweenPos;
        }
        //怪物说话
        else
        {
            // In the main city or at the country border, the model comes from the NPC system
            // unless this is an after-fight talk.
            if (SceneManager.Instance.m_curSceneType == SceneType.MainCity || RealTimePVPSys.Instance.CheckIsCountryBorder())
            {
                if (TaskNPCSys.Instance.isAfterFightTalk == TaskNPCSys.mainCityTalkType.AFTER_FIGHT_TALK)
                {
                    InitMonster();
                }
                else
                {
                    InitNPCMonster();//从NPC系统获取模型
                }
            }
            else
            {
                InitMonster();
            }
            SetActive(dialog0, false);
            SetActive(dialog1, true);
            tweenPos = m_bossTweenPos;
        }

        // A tween left reversed by UIFadeOut is reset first, so PlayForward slides the panel in
        // again.
        if (AnimationOrTween.Direction.Backward == tweenPos.direction)
        {
            tweenPos.ResetToBeginning();
        }
        tweenPos.PlayForward();

        yield return new WaitForSeconds(tweenPos.duration);

        // Typing starts only after the slide has finished.
        BeginTypeWriter();

    }

    #endregion

    void Update()
    {
        base.Update();
        // Once the deadline passes, HandleClick runs every frame. It completes typing first, then
        // advances when passing is allowed.
        if (Time.realtimeSinceStartup > m_skipTime)
        {
            HandleClick();
        }
    }
}
