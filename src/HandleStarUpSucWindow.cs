/*
 * Shows the result screen after a card or a pet gains a star, choosing the branch by the state
 * passed to InitWindow (0 for a card, 1 for a pet). Opening the window reads the card from the UI
 * temp data pool or the pet id from Lua, then builds the model, star row, stat comparison rows and
 * skill panel, and starts timed coroutines that reveal the new star after fixed delays. A
 * background click while the window animator's first pass is still running snaps the stars to
 * their final state and stops those coroutines; once it has finished, the click closes the window.
 * m_state, m_petStarLevel, the model animator and the window animator are shared across these
 * steps, so InitWindowDetail must run before any click handling.
 */
using zenrelin;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HandleStarUpSucWindow : WindowRoot
{
    private CCardSys.CCard m_currentCard;
    private Animator ani;
    private Camera starCam;
    private Animator m_uiAni = null;
    private bool m_AllAniEnd = false;

     private Transform m_modelParentTrans;     //模型的父节点
     /// <summary>
     /// 模型id
     /// </summary>
     private int m_petID;
     private int m_petStarLevel;
     private int m_state;
     protected override void CreateWindow()
     {
         has_scale = false;
         base.CreateWindow();
         // The model parent is looked up once at creation and reused by ClearMemory, InitPrefab
         // and InitPet, which all destroy its children before adding or releasing models.
         m_modelParentTrans = GetTrans("fujiang_position");
     }


	public override void InitWindow(bool open = true, int state = 0)
    {
        // The camera is set up before the base window init; m_state is stored afterwards but
        // before InitWindowDetail, which branches on it.
        InitCamera(open);
        base.InitWindow(open, state);
        m_state = state;
        if (open)
        {
            InitWindowDetail();
        }
        else
        {
			// Pending Invoke calls and coroutines are cancelled on close only when the two
			// real-time memory clearing flags are not both set.
			if( ! (GameRoot.Clear_Memory_RealTime && Constants.CLEAR_MEMORY_REALTIME) )
			{
				CancelInvoke();
				StopAllCoroutines();
			}
        }
    }

    protected override void ClearMemory()
    {
        base.ClearMemory();
         // Destroy is deferred to the end of the frame in Unity, so childCount stays stable while
         // this loop walks every child by index.
         for(int i = 0; i < m_modelParentTrans.childCount; i ++)
         {
             Transform child = m_modelParentTrans.GetChild(i);
             if (child != null)
             {
                 Destroy(child.gameObject);
             }
         }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks rejected by CheckBtnCanClick never reach the base handler or the switch below.
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        if (gb == null) {
            return;
        }
        switch(gb.name)
        {
            case "Btn":
                InitWindow(false, 0);
                break;
            case "bgBtn":
              // normalizedTime below 1 means the current state on layer 0 of the window animator
              // has not finished its first pass; in that case the click only fast-forwards the
              // stars and the window stays open.
              if (Mathf.Clamp01(m_uiAni.GetCurrentAnimatorStateInfo(0).normalizedTime) < 1)
              {
                  starTweenScaleToEnd();
                  return;
              } else 
              {
                InitWindow(false, 0);
              }
               break;        
        }
    }

    private void InitWindowDetail()
    {
        this.m_AllAniEnd = false;
        // The window animator is cached on first open and re-enabled on each open, because
        // stopAnimatior switches it off six seconds after the previous open.
        if (null == m_uiAni)
        {
             m_uiAni = this.transform.GetComponent<Animator>();
        }
        m_uiAni.enabled = true;

        if (m_state == 0)
        {
            // State 0 depends on the star-up card having been stored under ETD_StarUpCard before
            // the window opens; every card method below reads m_currentCard.
            m_currentCard = (CCardSys.CCard)UITempDataPool.GetData(EnumUITempData.ETD_StarUpCard);
            InitPrefab();
            InitName();
            InitStar();
            Invoke("InitStar", 0.01f);
            InitPP();
            InitSkill();
        }
        else if (m_state == 1)
        {
            // The Lua call returns an object array whose first element is a Lua number (a double),
            // so it is unboxed as double before the int cast.
            m_petID = (int)(double)WindowBaseLua.m_luaMgr.CallLuaFunction("PetSys.GetCurShowPetID")[0];
            InitPet();
            InitPetName();
            InitPetStar();
            InitPetPP();
            InitPetSkill();
            PlayPetSound();
        }

        StartCoroutine(stopAnimatior());
    }

    /// <summary>
    /// 动画播放时间设置
    /// </summary>
    /// <returns></returns>
    private IEnumerator stopAnimatior()
    {
        // After six seconds the window animator is disabled, freezing the UI on whatever frame it
        // reached.
        yield return new WaitForSeconds(6.0f);
        m_uiAni.enabled = false;
    }

    private void InitPrefab()
    {
        for (int i = 0; i < m_modelParentTrans.childCount; i++)
        {
            // Any model from an earlier opening is removed before the new one is instantiated.
            Destroy(m_modelParentTrans.GetChild(i).gameObject);
        }
        CCardModelCache.CCardCache card = CCardModelCache.GetCardModelByID(m_currentCard.m_id);
        GameObject model = Instantiate(card.m_modelGB);
        if (model == null)
        {
            return;
        }
        TortaDorTools.InitMonsterAnimator(model, model.name, PlayerAnimatorType.UI, null);
        ParticleSystem[] partSys = model.GetComponentsInChildren<ParticleSystem>();
        Transform trans = model.transform;      
        // The parent's uniform scale is half the screen height times the card's model size, e.g. a
        // screen height of 720 and m_modelSize 0.01 give 3.6 on each axis.
        m_modelParentTrans.localScale = TortaDorWindowMgr.Instance.GetScreenHeight() / 2 * m_currentCard.m_modelSize * Vector3.one;
        trans.parent = m_modelParentTrans;
        trans.localPosition = Vector3.zero;
        // m_modelScale is stored in thousandths, so a value of 1000 gives the model a local scale
        // of 1.
        trans.localScale = Vector3.one * (card.m_modelScale * 0.001f);
        trans.localEulerAngles = Vector3.zero;
        SetLayer(model,trans.parent.gameObject.layer);
        //特效大小随模型缩放
        float zoom = model.transform.lossyScale.x;
        for(int i=0;partSys!=null && i<partSys.Length;i++)
        {
            partSys[i].startSpeed *= zoom;
            partSys[i].startSize *= zoom;
            partSys[i].gravityModifier *= zoom;
        }
        PlayUISound(EnumUISounds.UI_Equipment_Advanced_1);
        // The animator is kept in ani so the delayed star coroutines can later restart its idle
        // clip.
        ani = model.GetComponent<Animator>();
        if (!NullUtil.IsNull(ani))
        {
            // The timer plays the star-rise sound one second later unless m_AllAniEnd has been set
            // by then.
            TimerSys.Instance.AddTimerEventByLeftTime(delegate
            {
                if (m_AllAniEnd)
                {
                    return;
                }
                PlayerDelayUISound(EnumUISounds.UI_Lieutenant_Rising_Star_1);
            }, 1f);
            
        }
    }

    private void InitName()
    {
        Vector2 qualityLevelEx = TortaDorUITools.GetCardQualityByAdvLevel(m_currentCard.m_advLevel);
        // The name is a quality colour prefix, the card name, and " +N" only when the quality's
        // second component is non-zero, e.g. y = 2 gives "Name +2".
        string name = (GetCardColorByQuality((int)qualityLevelEx.x) + m_currentCard.m_name + (qualityLevelEx.y == 0 ? "": " +" + qualityLevelEx.y));
        GetTrans("cardName").localPosition = new Vector3(38, 0, 0);
        SetLabel(GetTrans("cardName"), name);
        SetActive(GetTrans("contry"), true);
        SetSprite(GetTrans("contry"), "ico_fujiang_force" + m_currentCard.m_country);
    }

    private void InitStar()
    {  
        // The label first shows the previous star level; DealyShowFX switches it to the new level
        // about 2.64 seconds later.
        SetLabel(GetTrans("label_star"), GetEquipStarText(m_currentCard.m_starLevel - 1));

        // The star level is folded into 1 to 5 to pick the effect node, e.g. level 7 gives 2 and
        // level 10 gives 5.
        int starLv = m_currentCard.m_starLevel % 5;
        starLv = starLv == 0 ? 5 : starLv;
        StartCoroutine(DealyShowFX(GetTrans("fx_ui_peltevo_xingxing" + starLv), ((m_currentCard.m_starLevel))));   
    }

    private void starTweenScaleToEnd()
    {
        // Snaps the star row straight to its final look, skipping the delayed reveal.
        Transform starRoot = GetTrans(GetTrans("bottomLayer"), "star");
        Transform starNode = null;

        if (m_state == 0)
        {
            // For cards, slots up to m_starLevel are shown with the filled sprite and the rest
            // hidden; both the star and its root are reset to unit scale, which skips any running
            // scale tween.
            for (int i = 1; i <= 5; ++i)
            {
                starNode = GetTrans(starRoot, "star" + i);
                if (i <= m_currentCard.m_starLevel)
                {
                    SetActive(starNode, true);
                    SetSprite(starNode, "ico_fujiang_star1");
                }
                else
                {
                    SetActive(starNode, false);
                }
                starNode.localScale = Vector3.one;
                starNode = GetTrans(starRoot, "star" + i + "root");
                starNode.localScale = Vector3.one;
            }
        }
        else if (m_state == 1)
        {
            // For pets, each of the five slots takes its visibility and sprite from
            // GetPetStarLevel for the current star count.
            Dictionary<int, StarShow> starShowDic = GetPetStarLevel(m_petStarLevel);
            for (int i = 1; i <= 5; ++i)
            {
                starNode = GetTrans(starRoot, "star" + i);
                if (starShowDic[i].m_isShow)
                {
                    SetActive(starNode, true);
                    SetSprite(starNode, starShowDic[i].m_spriteName);
                }
                else
                {
                    SetActive(starNode, false);
                }
            }
            // The same final icons are applied again after a delay of one frame's duration through
            // ResetPetStarIcon.
            Invoke("ResetPetStarIcon", Time.deltaTime);
        }

        // StopAllCoroutines halts the pending reveal coroutines, but Invoke calls are not
        // coroutines, so both scheduled resets still run.
        Invoke("ResetBtnAlpha", Time.deltaTime);
        StopAllCoroutines();


        
    }

    /// <summary>
    /// 修复武将升星升级之后，生成的星星头像不是最新的 bug.
    /// </summary>
    private void ResetPetStarIcon()
    {
        // Repeats the pet branch of starTweenScaleToEnd, setting all five slots from the current
        // pet star count.
        Transform starRoot = GetTrans(GetTrans("bottomLayer"), "star");
        Transform starNode = null;
        Dictionary<int, StarShow> starShowDic = GetPetStarLevel(m_petStarLevel);
        for (int i = 1; i <= 5; ++i)
        {
            starNode = GetTrans(starRoot, "star" + i);
            if (starShowDic[i].m_isShow)
            {
                SetActive(starNode, true);
                SetSprite(starNode, starShowDic[i].m_spriteName);
            }
            else
            {
                SetActive(starNode, false);
            }
        }
    }

    private void ResetBtnAlpha()
    {
        // 宠物升星界面，有一缓涌递减的动画，最终有可能不是透明度是 1 的 bug，这里最后强制为 1.
        UILabel noneSkillLabel = GetTrans(GetTrans("newSkillRoot"), "CombainLabel").GetComponent<UILabel>();
        noneSkillLabel.alpha = 1.0f;

        UILabel skillLabel  = GetTrans(GetTrans("noSkillRoot"), "CombainLabel").GetComponent<UILabel>();
        skillLabel.alpha = 1.0f;
    }

    /// <summary>
    /// Waits 2.34 s, toggles the effect node off and on so it restarts from the beginning, plays
    /// the star-fall sound, then after 0.3 s more shows the new star text.
    /// </summary>
    IEnumerator DealyShowFX(Transform trans, int level)
    {
        yield return new WaitForSeconds(2.34f);
        SetActive(trans, false);
        SetActive(trans, true);
        PlayUISound(EnumCommonSounds.ES_StarFall);
        yield return new WaitForSeconds(0.3f);
        SetLabel(GetTrans("label_star"), GetEquipStarText(level));
    }

    /// <summary>
    /// After 2 s shows the star node, swaps in the sprite when one is given, restarts its scale
    /// tween from the start, and after 2.5 s more replays the model's idle clip from time 0; ani
    /// must have been set by a model init first.
    /// </summary>
    IEnumerator DealyAddStar(Transform node, StarShow starShow = null)
    {
        yield return new WaitForSeconds(2.0f);
        SetActive(node, true);
        if (starShow != null)
        {
            SetSprite(node, starShow.m_spriteName);
        }
        TweenScale tweenScale = node.GetComponent<TweenScale>();
        if (tweenScale != null)
        {
            tweenScale.ResetToBeginning();
            tweenScale.PlayForward();
        }
        
        yield return new WaitForSeconds(2.5f);
        ani.Play("idle",0, 0f);
    }

    /// <summary>
    /// Pet version with shorter delays: 1.5 s before the star appears, then 1 s before idle, plus
    /// 1.5 s more for pet id 1006, after which both skill labels are forced back to full opacity.
    /// </summary>
    IEnumerator DealyAddStar_Pet(Transform node, StarShow starShow = null)
    {
        yield return new WaitForSeconds(1.5f);
        SetActive(node, true);
        if (starShow != null)
        {
            SetSprite(node, starShow.m_spriteName);
        }
        TweenScale tweenScale = node.GetComponent<TweenScale>();
        if (tweenScale != null)
        {
            tweenScale.ResetToBeginning();
            tweenScale.Play();
        }

        yield return new WaitForSeconds(1f);
        if (m_petID == 1006)
        {
            yield return new WaitForSeconds(1.5f);
        }
        ani.Play("idle", 0, 0f);
        UILabel noneSkillLabel = GetTrans(GetTrans("newSkillRoot"), "CombainLabel").GetComponent<UILabel>();
        noneSkillLabel.alpha = 1.0f;

        UILabel skillLabel = GetTrans(GetTrans("noSkillRoot"), "CombainLabel").GetComponent<UILabel>();
        skillLabel.alpha = 1.0f;

    }

    private void InitIcon()
    {
        LoadIcon(GetTrans(GetTrans("IconIcon"), "EquipOne"), m_currentCard.m_icon);
        SetCardQulity(GetTrans(GetTrans("IconIcon"), "square"), m_currentCard.m_advLevel);
        // The first icon shows the previous star level and the second the new one, both from the
        // same card icon and quality.
        SetLabel(GetTrans(GetTrans("IconIcon"), "starLv"), GetCardStar(m_currentCard.m_starLevel - 1));

        LoadIcon(GetTrans(GetTrans("upIcon"), "EquipOne"), m_currentCard.m_icon);
        SetCardQulity(GetTrans(GetTrans("upIcon"), "square"), m_currentCard.m_advLevel);
        SetLabel(GetTrans(GetTrans("upIcon"), "starLv"), GetCardStar(m_currentCard.m_starLevel));
    }

    private void InitPP()
    {


        ResourceSys rs = GameRoot.GetGameSystem<ResourceSys>();
        // Star-up rows for the new and previous levels are fetched so each stat's gain is their
        // difference.
        zenrelin.CardStar star1 = (zenrelin.CardStar)
            rs.GetEntry<zenrelin.ResCardStarUpList>(new CardStarID(m_currentCard.m_id, m_currentCard.m_starLevel));
        zenrelin.CardStar star0 = (zenrelin.CardStar)
            rs.GetEntry<zenrelin.ResCardStarUpList>(new CardStarID(m_currentCard.m_id, m_currentCard.m_starLevel - 1));
        // Each row shows the card's current total and, through SetArrow, the value before the
        // gain, e.g. combat 1200 with a score gain of 150 shows 1050 then 1200.
        SetArrow(GetTrans("fightCombat"), TextData.GetText(EnumText.ET_CardCombatScore),
            m_currentCard.m_combatValue, star1.score - star0.score);
        SetArrow(GetTrans("lifeRoot"), TextData.GetText(EnumText.ET_CardPpHp),
           m_currentCard.m_maxHP.m_totalValue, star1.maxHP - star0.maxHP);
        SetArrow(GetTrans("attRoot"), TextData.GetText(EnumText.ET_CardPpPhysicAtt),
            m_currentCard.m_attack.m_totalValue, star1.attack - star0.attack);
        SetArrow(GetTrans("defRoot"), TextData.GetText(EnumText.ET_CardPpPhysicDefense),
            m_currentCard.m_defense.m_totalValue, star1.defense - star0.defense);
        SetArrow(GetTrans("mDefRoot"), TextData.GetText(EnumText.ET_CardPpMagicDefense),
            m_currentCard.m_magicDefense.m_totalValue, star1.magicDefense - star0.magicDefense);
        SetArrow(GetTrans("hitRoot"), TextData.GetText(EnumText.ET_CardPpHit),
            m_currentCard.m_hit.m_totalValue, star1.hit - star0.hit);
        SetArrow(GetTrans("dodgeRoot"), TextData.GetText(EnumText.ET_CardPpDodge),
            m_currentCard.m_dodge.m_totalValue, star1.dodge - star0.dodge);
        SetArrow(GetTrans("critRoot"), TextData.GetText(EnumText.ET_CardPpCrit),
            m_currentCard.m_crit.m_totalValue, star1.crit - star0.crit);
    }

    private void InitSkill()
    {
        ResourceSys rs = GameRoot.GetGameSystem<ResourceSys>();
        zenrelin.CardStar star1 = (zenrelin.CardStar)
            rs.GetEntry<zenrelin.ResCardStarUpList>(new CardStarID(m_currentCard.m_id, m_currentCard.m_starLevel));
        SetActive(GetTrans("noSkillRoot"), false);
        SetActive(GetTrans("newSkillRoot"), true);
        // At most two skill slots exist; skills beyond the second in star1.skill are not shown,
        // and a slot with no skill is hidden.
        for (int i = 0; i < 2; ++i )
        {
            int newSkill = i + 1;
            Transform skillRoot = GetTrans(GetTrans("newSkillRoot"), "newSkill" + newSkill);
            if(i < star1.skill.Count)
            {
                int skillID = star1.skill[i];
                SetActive(skillRoot, true);
                zenrelin.CardSkill skill = (zenrelin.CardSkill)rs.GetEntry<zenrelin.ResCardSkillList>(skillID);
                LoadIcon(GetTrans(skillRoot, "skillicon"), skill.icon);
                SetLabel(GetTrans(skillRoot, "newskillLabel"), skill.name);
                // Only the text before the first backslash is kept, and two colour tags are
                // swapped for others that suit this panel.
                string describeStr = skill.describ.Split('\\')[0];
                describeStr = describeStr.Replace("[19d42b]", "[0b7200]");
                SetLabel(GetTrans(skillRoot, "skillDescrib"), describeStr.Replace("[48b4f2]", "[370f03]"));
            }
            else 
            {
                SetActive(skillRoot, false);
            }
        }
        // With no skills at this star level the no-skill panel replaces the new-skill panel.
        if (star1.skill.Count == 0)
        {
            SetActive(GetTrans("noSkillRoot"), true);
            SetActive(GetTrans("newSkillRoot"), false);
        }
    }

    /// <summary>
    /// Fills one stat row: the "pre" label gets now minus offset and the "now" label gets now, e.g.
    /// now 500 and offset 40 show 460 and 500.
    /// </summary>
    private void SetArrow(Transform trans, string ppName, int now, int offset)
    {
        SetLabel(GetTrans(trans, "ppName"), ppName);
        SetLabel(GetTrans(trans, "pre"), now - offset);
        SetLabel(GetTrans(trans, "now"), now);
    }

    /// <summary>
    /// 初始化宠物模型
    /// </summary>
    private void InitPet()
    {
        // Fixed local position the model parent is moved to once the pet model is attached.
        Vector3 position = new Vector3(-1, 56.7945f, -948.0858f);

        for (int i = 0; i < m_modelParentTrans.childCount; i++)
        {
            Destroy(m_modelParentTrans.GetChild(i).gameObject);
        }

        LuaSystemRoot lualoader = GameRoot.Instance.GetLuaSystem("PetSys_skill");
        // Model name and star count come from the PetSys_skill Lua system; Lua numbers arrive as
        // doubles and are truncated to int.
        string modelName = lualoader.GetLuaStringData("GetModelName", m_petID);
        m_petStarLevel = (int)lualoader.GetLuaDoubleData("GetStarNum", m_petID);
        var resPet = (ResPet)ResourceSys.Instance.GetEntry<ResPetList>(m_petID);
        //宠物同一模型l升5级更换特效，特效在模型上，所以模型也要换新
        int starLevel = (int)Mathf.Floor(m_petStarLevel / 5.0f);

        // Unlike the card path, the pet model is loaded through ResourceMgr and the parent scale
        // has no per-model size factor.
        GameObject model = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Pet, modelName, RessStorgeType.RST_Never, false, this);
        ParticleSystem[] partSys = model.GetComponentsInChildren<ParticleSystem>();

        Transform trans = model.transform;
        m_modelParentTrans.localScale = TortaDorWindowMgr.Instance.GetScreenHeight() / 2 * Vector3.one;
        trans.parent = m_modelParentTrans;
        trans.localPosition = Vector3.zero;
        trans.localEulerAngles = Vector3.zero;
        m_modelParentTrans.localPosition = position;
        SetLayer(model, m_modelParentTrans.gameObject.layer);
        //特效大小随模型缩放
        float zoom = model.transform.lossyScale.x;
        for (int i = 0; partSys != null && i < partSys.Length; i++)
        {
            partSys[i].startSpeed *= zoom;
            partSys[i].startSize *= zoom;
            partSys[i].gravityModifier *= zoom;
        }
        PlayUISound(EnumUISounds.UI_Equipment_Advanced_1);
        ani = model.GetComponent<Animator>();
        if (!NullUtil.IsNull(ani))
        {
            TimerSys.Instance.AddTimerEventByLeftTime(delegate
            {
                if (m_AllAniEnd)
                {
                    return;
                }
                PlayerDelayUISound(EnumUISounds.UI_Lieutenant_Rising_Star_1);
            }, 1f);
        }
    }

    /// <summary>
    /// 初始化宠物的名字
    /// </summary>
    private void InitPetName()
    {

    }

    /// <summary>
    /// 初始化宠物星级
    /// </summary>
    private void InitPetStar()
    {

        Transform starRoot = GetTrans(GetTrans("bottomLayer"), "star");
        Transform starNode = null;

        // The star row is moved onto a layer obtained from getUnusedLayer, and CamStar culls only
        // that layer (e.g. layer 9 gives mask 512); its depth is one above the window camera so
        // the stars draw on top.
        int starLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, this.transform);
        SetLayer(starRoot.gameObject, starLayer);
        starCam = GetTrans("CamStar").GetComponent<Camera>();
        starCam.cullingMask = 1 << starLayer;
        int depth = m_cameraStruct.m_depth;
        TortaDorTools.SetCameraDepth(starCam, depth + 1);


        // The current and previous star layouts are compared slot by slot; the first slot whose
        // visibility or sprite differs becomes the one to animate, and if none differ toShowIndex
        // stays 0 so no slot animates.
        Dictionary<int, StarShow> starShowDic = GetPetStarLevel(m_petStarLevel);
        Dictionary<int, StarShow> starShowDicLast = GetPetStarLevel(m_petStarLevel - 1);
        int toShowIndex = 0;
        for (int i = 1; i <= 5; ++i)
        {
            if (starShowDic[i].m_isShow != starShowDicLast[i].m_isShow || starShowDic[i].m_spriteName != starShowDicLast[i].m_spriteName)
            {
                toShowIndex = i;
                break;
            }
        }
        // Every slot first shows the previous layout with its scale tween disabled; the changed
        // slot later gets the new sprite from DealyAddStar_Pet, and every "root" tween restarts
        // from its beginning.
        for (int i = 1; i <= 5; ++i)
        {
            starNode = GetTrans(starRoot, "star" + i);
            TweenScale star = starNode.GetComponent<TweenScale>();
            if (starShowDicLast[i].m_isShow)
            {
                SetActive(starNode, true);
                SetSprite(starNode, starShowDicLast[i].m_spriteName);
                if (star != null)
                {
                    star.enabled = false;
                }
            }
            else
            {
                SetActive(starNode, false);
            }
            
            if (i == toShowIndex && !m_AllAniEnd)
            {
                StartCoroutine(DealyAddStar_Pet(starNode, starShowDic[i]));
            }

            starNode = GetTrans(starRoot, "star" + i + "root");
            star = starNode.GetComponent<TweenScale>();
            if (star != null)
            {
                star.ResetToBeginning();
                star.Play();
            }
        }
    }

    /// <summary>
    /// 初始化宠物战斗力
    /// </summary>
    private void InitPetPP()
    {
        // The three lists are parallel: index i gives the Lua attribute key, the row node and the
        // label text, so they must keep the same order and length.
        string[] propertyNames = { "maxHP", "attack", "defense", "magicDefense", "hit", "dodge", "crit" };
        string[] propertyPpRootNames = { "lifeRoot", "attRoot", "defRoot", "mDefRoot", "hitRoot", "dodgeRoot", "critRoot" };
        List<EnumText> enumTexts = new List<EnumText>();
        enumTexts.Add(EnumText.ET_CardPpHp);
        enumTexts.Add(EnumText.ET_CardPpPhysicAtt);
        enumTexts.Add(EnumText.ET_CardPpPhysicDefense);
        enumTexts.Add(EnumText.ET_CardPpMagicDefense);
        enumTexts.Add(EnumText.ET_CardPpHit);
        enumTexts.Add(EnumText.ET_CardPpDodge);
        enumTexts.Add(EnumText.ET_CardPpCrit);
        LuaSystemRoot lualoader = GameRoot.Instance.GetLuaSystem("PetSys_skill");
        // Fight scores and attribute tables come from Lua for the previous star level and the
        // current one.
        double fightScoreLast = lualoader.GetLuaDoubleData("GetLastStarLevelFightScore", m_petID);
        double fightScore = lualoader.GetLuaDoubleData("GetFightScore", m_petID);
        System.Collections.Hashtable propertyLastTable = lualoader.GetLuaTableData("GetLastStarLevelAttributeByID", m_petID);
        System.Collections.Hashtable propertyTable = lualoader.GetLuaTableData("GetTrueAttributeByID", m_petID);

        // Casting to int truncates, e.g. a score of 1234.9 shows as 1234 and the gain is the
        // truncated difference.
        SetArrow(GetTrans("fightCombat"), TextData.GetText(EnumText.ET_CardCombatScore), (int)(fightScore), (int)(fightScore - fightScoreLast));
        for (int i = 0; i < propertyNames.Length; ++i)
        {
            double oldValue = 0;
            double value = 0;
            // A key missing from the previous-level table shows 0 for both values; the current
            // table is read only when the previous one has the key.
            if (propertyLastTable.ContainsKey(propertyNames[i]))
            {
                oldValue = (double)propertyLastTable[propertyNames[i]];
                value = (double)propertyTable[propertyNames[i]];
            }
            else
            {
                oldValue = 0;
                value = 0;
            }
            SetArrow(GetTrans(propertyPpRootNames[i]), TextData.GetText(enumTexts[i]), (int)(value), (int)(value - oldValue));
        }
    }

    /// <summary>
    /// 初始化宠物技能
    /// </summary>
    private void InitPetSkill()
    {
        //相应图片  根据宠物技能 修改
        LuaSystemRoot lualoader = GameRoot.Instance.GetLuaSystem("PetSys_skill");
        // The Lua skill lists at the previous and current star levels are compared by size; a
        // larger current list means a skill was gained at this star.
        Hashtable lastSkillDic = lualoader.GetLuaTableData("GetSkillListByStar", this.m_petID, m_petStarLevel - 1);
        Hashtable curSkillDic = lualoader.GetLuaTableData("GetSkillListByStar", this.m_petID, m_petStarLevel);
        if(curSkillDic.Count > lastSkillDic.Count)
        {
            SetActive(GetTrans("noSkillRoot"), false);
            SetActive(GetTrans("newSkillRoot"), true);
            for (int i = 0; i < 2; ++i )
            {
                int newSkill = i + 1;
                Transform skillRoot = GetTrans(GetTrans("newSkillRoot"), "newSkill" + newSkill);
                // Only the first slot is filled, with the newest skill; the second slot is hidden.
                if(i < 1)
                {
                    SetActive(skillRoot, true);
                    int count = curSkillDic.Count;
                    // The Lua table is keyed by string indices starting at "1", so the count as a
                    // string selects the last entry, e.g. Count 3 reads key "3"; its value is a
                    // double cast to the skill id.
                    double skillId = (double)curSkillDic[count.ToString()];
                    var skill = (ResPetSkill)ResourceSys.Instance.GetEntry<ResPetSkillList>((int)skillId);
                    LoadIcon(GetTrans(skillRoot, "skillicon"), skill.icon);
                    SetLabel(GetTrans(skillRoot, "newskillLabel"), skill.name);
                    SetQulity(GetTrans(skillRoot, "frame"), skill.quality);
                    string describeStr = skill.describ;
                    describeStr = describeStr.Replace("[19d42b]", "[0b7200]");
                    SetLabel(GetTrans(skillRoot, "skillDescrib"), describeStr.Replace("[48b4f2]", "[370f03]"));

                }
                else 
                {
                    SetActive(skillRoot, false);
                }
            }
        }
        else
        {
            SetActive(GetTrans("noSkillRoot"), true);
            SetActive(GetTrans("newSkillRoot"), false);
        }
    }

    /// <summary>
    /// 播放宠物音效
    /// </summary>
    private void PlayPetSound()
    {
        // The star-up sound is the second entry of the pet's sound list, so pets with fewer than
        // two entries, or no resource row, play nothing.
        var resPet = (ResPet)ResourceSys.Instance.GetEntry<ResPetList>(m_petID);
        if (resPet == null || resPet.sound.Count < 2)
        {
            return;
        }
        //播放  升星音效
        GameObject soundObj = (GameObject)ResourceMgr.InitAsset(RessType.RT_PetSound, resPet.sound[1], RessStorgeType.RST_Never, null);
        if (soundObj != null)
        {
            // Sound plays through CCardSys only when the loaded object has an AudioSource with a
            // clip assigned.
            AudioSource source = soundObj.GetComponent<AudioSource>();
            if (source!= null && source.clip != null)
            {
                CCardSys.Instance.PlayCardSound(source);
            }
        }
    }
}
