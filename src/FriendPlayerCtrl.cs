/*
 * Drives a helper friend character that enters the scene, performs one peerless attack and then
 * removes itself. InitFriendInScene caches components and plays the entrance animation. Its end
 * callback, or a fallback check in Update, calls HandleFriendPeless, which faces the first boss,
 * sets a pressed attack key and starts a coroutine. UpdateAttack turns that key into a combo
 * through GotoFirstAttack or GotoNextAttack. The coroutine waits for the attack, records its start
 * time and moves the camera, and Update ends the help fight once the attack's total time has
 * passed.
 */
using UnityEngine;
using System.Collections;

public class FriendPlayerCtrl : PlayerController
{
    public CFriend m_cfriend;

    void Start()
    {
        m_currentTrans = transform;
        fty = GameRoot.GetGameSystem<EventSys>();
        fty.AddEvent(EEventType.UI_Msg_HideComboPopup, null);//组合界面，发送消息到技能界面
        fty.AddEventNow(EEventType.FriendHelpFightBegin, null);//技能开始前发的消息
        WindowRoot.SetLayer(gameObject, LayerMask.NameToLayer("CardCreature"));
        fty.AddEventNow(EEventType.MoveCamera, "body_jinchang_friend", false);
    }

    /// <summary>
    /// Both times start at float.MaxValue, so gameTime minus either value is hugely negative and no
    /// timed check fires until the real time is recorded.
    /// </summary>
    float m_startSkillTime = float.MaxValue;
    float m_friendInSceneTime = float.MaxValue;
    void Update()
    {
        UpdateAttack();
        UpdateCheckFight();
        UpdateAttackEffect();
        // Example: with a start time of 10 and m_totalTime 4, the end event is sent and the object
        // destroyed at game time 14.
        if (m_hasStart && m_currAttack != null &&
            GameRoot.m_gameTime - m_startSkillTime >= m_currAttack.m_totalTime)
        {
            fty.AddEventNow(EEventType.FriendHelpFightEnd, null);
            ResourceAdaptImp.Instance.DestroyQuick(RessType.RT_Hero, gameObject);
        }

        if (!m_hasStart)
        {
            // This is a fallback in case the entrance callback does not arrive: it fires one
            // second plus about three frames after entry. The m_hasStart guard stops
            // HandleFriendPeless from running twice.
            if (GameRoot.m_gameTime - m_friendInSceneTime >= 1f + 3f * Time.deltaTime)
            {
                HandleFriendPeless();
            }
        }
    }

    void OnDestroy()
    {
        GameRoot.RemoveHandle(this);
    }

    bool m_hasStart = false;
    /// <summary>
    /// 当不出招的时候，就自动点
    /// </summary>
    void UpdateAttack()
    {
        // isJobInterval is true while the animation time is inside the current skill's hard-time
        // window, and a pressed key waits until that window is over.
        bool isJobInterval = true;

        if (m_currAttack == null)
        {
            isJobInterval = false;
        }
        else if (m_currAttack != null)
        {
            if (m_currAttack.m_skill != null)
            {
                isJobInterval = IsInTime(m_animMgr.m_playAnimTime,
                                           m_currAttack.m_skill.m_hardTime.x, m_currAttack.m_skill.m_hardTime.y);
            }
        }

        if (m_pressAttackKey != "" && !isJobInterval)
        {
            // The combo restarts when there is no attack, no follow-up, or a different key;
            // otherwise the chain advances.
            if (m_currAttack == null || m_currAttack.m_nextAttack == null || m_pressAttackKey != m_currAttack.m_triggerKey)
            {
                GotoFirstAttack();
            }
            else
            {
                GotoNextAttack(false);
            }
        }
    }

    protected void GotoFirstAttack()
    {
        m_currAttack = CComboMgr.GetComboBySkillLs(m_creature.m_creatureData.m_skill_tree_list, m_cfriend.m_weaponSet, m_pressAttackKey);
        if (m_currAttack != null && m_currAttack.m_skill != null)
        {            
            m_currentSkill = m_currAttack.m_skill;
            PlayAttack();
        }
        else
        {
            // When no combo matches the key, or its skill is missing, the attack is dropped and the
            // key is cleared so the same lookup does not repeat every frame.
            m_currAttack = null;
            m_pressAttackKey = "";
        }
    }

    public void InitFriendInScene()
    {
        m_animMgr = gameObject.GetComponent<AnimMgr>();
        m_creature = gameObject.GetComponent<Creature>();
        m_cfriend = gameObject.GetComponent<CFriend>();
        m_currentTrans = transform;
        m_currentWeaPonIndex = m_cfriend.m_weaponSet;
        InitAttackItem();
        m_friendInSceneTime = GameRoot.m_gameTime;

        // The entrance animation starts about two frames later, and its end callback starts the
        // attack.
        TimerSys.Instance.AddTimerEventByLeftTime(delegate
        {
            m_animMgr.PlayInsceneEnd = HandleFriendPeless;
            m_animMgr.PlayInscene(1f);
        }, 2f * Time.deltaTime);
    }

    void HandleFriendPeless()
    {
        if (!m_hasStart)
        {
            m_hasStart = true;
            GameObject boss = null;

            // Only the first boss in the list is used for facing; with no boss, the current
            // rotation is kept.
            if (GameTargetManager.CreateInstance().GetBoss().Count > 0 && GameTargetManager.CreateInstance().GetBoss()[0] != null)
            {
                boss = GameTargetManager.CreateInstance().GetBoss()[0].gameObject;
            }

            if (boss != null)
            {
                SetQuaterniton(transform.position, boss.transform.position);
            }

            // UpdateAttack picks up this key on a following frame.
            m_pressAttackKey = "6";
            m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
 
            StartCoroutine("DelayShowFriendPeerlessCamera");
        }
    }

    IEnumerator DelayShowFriendPeerlessCamera()
    {
        // The coroutine waits until UpdateAttack has picked an attack, because m_currAttack is
        // filled in by GotoFirstAttack, or until the key is cleared because no combo matched.
        while (m_currAttack == null && m_pressAttackKey != "")
        {
            yield return new WaitForSeconds(Time.deltaTime);
        }

        if (m_currAttack == null)
        {
            fty.AddEventNow(EEventType.FriendHelpFightEnd, null);
            ResourceAdaptImp.Instance.DestroyQuick(RessType.RT_Hero, gameObject);
            yield break;
        }

        // This start time is what Update measures m_totalTime from.
        m_startSkillTime = GameRoot.m_gameTime;
        // The camera move is delayed until the start of the skill's hard-time window.
        yield return new WaitForSeconds(m_currAttack.m_skill.m_hardTime.x);
        fty.AddEventNow(EEventType.MoveCamera, "wushuang" + m_cfriend.m_weaponSet, false);
    }
}
