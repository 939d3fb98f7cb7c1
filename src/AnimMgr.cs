/*
 * Drives a creature's Unity Animator by clip name and runs one-shot callbacks when chosen clips
 * finish or are replaced. Every Play* method ends in PlayAnimator, which starts the clip, stores
 * its name and game state, and resets an elapsed-time counter. Update advances that counter by
 * frame time scaled by the animator speed, unless a GamePause event has set the pause flag.
 * UpdateCheckDelegate then compares the counter with the current clip length and runs the delegate
 * picked by the previous clip's name. The Animator is found lazily on this object or its children,
 * so the play methods work before Start has run.
 */
using UnityEngine;
using System;

public class AnimMgr : TortaDorMonoBehaviour {
    /// <summary>
    /// Backing field for m_animator. The m_animator getter fills it on first use, from this object
    /// first and then from its children.
    /// </summary>
    public Animator _m_animator;
    /// <summary>
    /// PlayMove uses this value plus MoveSpeedAdd in place of its speed argument, so the default
    /// gives a run speed of 1.2. ResetCreatureAnimator sets it back to 1.0.
    /// </summary>
    public float m_moveSpeed = 1.0f;
    public delegate void AnimMgrDelegate();
    /// <summary>
    /// Fallback completion callback for any clip name that GetAnimDelegate does not match. It is
    /// set to null just before it runs, so it fires at most once per assignment.
    /// </summary>
    public AnimMgrDelegate m_playEndCB;
    /// <summary>
    /// Scaled seconds since the last PlayAnimator call that was not blocked. UpdateCheckDelegate
    /// compares it with the clip length, and IsStop compares it with its time argument.
    /// </summary>
    public float m_playAnimTime;
    /// <summary>
    /// Also used as the CrossFade transition value for the idle, run and roll switches in
    /// PlayAnimator.
    /// </summary>
    const float MoveSpeedAdd = 0.2f;

    /// <summary>
    /// Set from the GamePause event payload. While true, Update neither advances m_playAnimTime nor
    /// checks for finished clips.
    /// </summary>
    bool m_isPause;

    Creature m_creature;

    public long m_playerId = 0;
    SceneObject m_sceneObject;

    /// <summary>
    /// Holds a clip name together with the game state it represents.
    /// </summary>
    class CToPlayAnim {
        public CToPlayAnim(string animName, Creature.CreatureGameState state) {
            m_animName = animName;
            m_state = state;
        }

        public string m_animName;
        public Creature.CreatureGameState m_state;
    }

    /// <summary>
    /// Resolves the Animator on first read, looking on this object and then its children. It stays
    /// null if neither has one, so callers check for null.
    /// </summary>
    public Animator m_animator {
        get {
            if (_m_animator == null) {
                _m_animator = GetComponent<Animator>();
                if (_m_animator == null) {
                    _m_animator = GetComponentInChildren<Animator>();
                }
            }
            return _m_animator;
        }

        set { _m_animator = value; }
    }

    /// <summary>
    /// Reads and writes Animator.speed directly. With no Animator it reads as 1.0, and writes are
    /// dropped.
    /// </summary>
    public float m_speed {
        get {
            if (m_animator != null) {
                return m_animator.speed;
            }
            return 1.0f;
        }
        set {
            if (m_animator != null) {
                m_animator.speed = value;
            }
        }
    }

    /// <summary>
    /// Repeats the Animator lookup, finds the Creature on this object or its children, and takes
    /// the SceneObject from this object only.
    /// </summary>
    void Start() {
        m_animator = GetComponent<Animator>();
        if (m_animator == null) {
            m_animator = GetComponentInChildren<Animator>();
        }

        m_creature = GetComponent<Creature>();
        m_sceneObject = GetComponent<SceneObject>();
        if(m_creature == null) {
            m_creature = GetComponentInChildren<Creature>();
        }

        // The handler casts p1 to bool, so a GamePause event must pass a bool as its first
        // payload.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GamePause, delegate(EEventType eventId, object p1, object p2) {
            m_isPause = (bool)p1;
        });

        // Turns off root motion when the controller's name contains "toushiche". The controller is
        // checked for null before its name is read.
        if(null != m_animator && null != m_animator.runtimeAnimatorController && m_animator.runtimeAnimatorController.name.Contains("toushiche")) {
            m_animator.applyRootMotion = false;
        }
    }

    /// <summary>
    /// Resolves the Animator early, in the same order as the m_animator getter.
    /// </summary>
    public void Init() {
        if (m_animator == null) {
            m_animator = GetComponent<Animator>();
        }
        if (m_animator == null) {
            m_animator = GetComponentInChildren<Animator>();
        }
    }

    void Update() {
        if (!m_isPause) {
            // Scaled by animator speed. For example, speed 2 over a 0.5 s frame adds 1.0 s.
            m_playAnimTime += Time.deltaTime * m_speed;
            UpdateCheckDelegate();
        }
    }

    private Creature.CreatureGameState m_animState;
    public Creature.CreatureGameState AnimState {
        get { return m_animState; }
        set { m_animState = value; }
    }

    /// <summary>
    /// Name of the clip last started by PlayAnimator, empty until the first one. It drives the
    /// transition and blocking rules and the callback lookup.
    /// </summary>
    public string m_currentStateName = "";

    /// <summary>
    /// One-shot completion callbacks. UpdateCheckDelegate runs one when the previous clip name
    /// matches it in GetAnimDelegate, and ResetDelegate clears it.
    /// </summary>
    public AnimMgrDelegate PlayVictoryEnd;
    public AnimMgrDelegate PlayDeathEnd;
    public AnimMgrDelegate PlayInsceneEnd;
    public AnimMgrDelegate PlayChuChang01End;
    public AnimMgrDelegate PlayStandbyEnd;
    public AnimMgrDelegate PlayStropStartEnd;
    public AnimMgrDelegate PlayStropEndEnd;
    public AnimMgrDelegate PlayDisapearEndEnd;

    public void PlayIdle(float speed = 1.0f) {
        PlayAnimator("idle", speed, Creature.CreatureGameState.CGS_Idle);
    }

    /// <summary>
    /// isNiuMoBox selects the run_niumo clip. The playback speed is always m_moveSpeed +
    /// MoveSpeedAdd.
    /// </summary>
    public void PlayMove(float speed = 1.0f, bool isNiuMoBox = false) {
        string niuMoStr = "run";
        if(isNiuMoBox)
            niuMoStr = "run_niumo";

        PlayAnimator(niuMoStr, m_moveSpeed + MoveSpeedAdd, Creature.CreatureGameState.CGS_Move);
    }

    public void PlayUIStand(float speed = 1.0f) {
        PlayAnimator("uistand", speed, Creature.CreatureGameState.CGS_Idle);
    }

    public void Playguowangstand(float speed = 1.0f) {
        PlayAnimator("guowangstand", speed, Creature.CreatureGameState.CGS_Idle);
    }

    public void PlayDeath(float speed = 1.0f, float startTime = 0f) {
        // Random.Range with int bounds excludes the upper bound, so deathIndex is 0 or 1 and each
        // die clip is picked about half the time. All three death names map to PlayDeathEnd.
        if(m_creature is CPlayer || m_creature is CPlayerMonster || m_creature is CRTPVPPlayer) {
            int deathIndex = UnityEngine.Random.Range(0, 2);
            if(deathIndex == 1) {
                PlayAnimator("die01", speed, Creature.CreatureGameState.CGS_Death, startTime);
            }
            else {
                PlayAnimator("die02", speed, Creature.CreatureGameState.CGS_Death, startTime);
            }
        }
        else {
            PlayAnimator("die", speed, Creature.CreatureGameState.CGS_Death, startTime);
        }
    }

    public void PlayDodge(float speed = 1.0f) {
        PlayAnimator("roll", speed, Creature.CreatureGameState.CGS_Dodge);
    }

    public void PlayFightAnimation(string name, float speed = 1.0f) {
        PlayAnimator(name, speed, Creature.CreatureGameState.CGS_Fight);
    }

    /// <summary>
    ///  受击动画，分为前挥与后挥
    /// </summary>
    public void PlayNoramlAttacked(bool front, float speed = 1.0f) {
        if(front) {
            PlayAnimator("hitfront", speed, Creature.CreatureGameState.CGS_Attacked);
        }
        else {
            PlayAnimator("hitback", speed, Creature.CreatureGameState.CGS_Attacked);
        }
    }

    public void PlayFloatingUp(float speed = 1.0f) {
        PlayAnimator("floatingup", speed, Creature.CreatureGameState.CGS_Attacked);
    }

    public void PlayFloatingDown(float speed = 1.0f) {
        PlayAnimator("floatingdown", speed, Creature.CreatureGameState.CGS_Attacked);
    }

    public void PlayDizziness(float speed = 1.0f) {
        PlayAnimator("dizziness", speed, Creature.CreatureGameState.CGS_Dizziness);
    }

    /// <summary>
    /// 起身动画
    /// </summary>
    public void PlayStandUp(float speed = 1.0f) {
        PlayAnimator("standup", speed, Creature.CreatureGameState.CGS_Attacked);
    }

    public void PlayQTEAttaked(string qteName, float speed = 1.0f) {
        PlayAnimator(qteName, speed, Creature.CreatureGameState.CGS_Attacked);
    }

    public void PlayResurrection(float speed = 1.0f) {
        // Reuses the idle clip but records CGS_Resurrect as the state.
        PlayAnimator("idle", speed, Creature.CreatureGameState.CGS_Resurrect);
    }

    public void PlayVictory(float speed = 1.0f) {
        PlayAnimator("victory", speed, Creature.CreatureGameState.CGS_Victory);
    }

    public void PlayCollapse(float speed = 1.0f) {
        PlayAnimator("collapse", speed, Creature.CreatureGameState.CGS_Collapse);
    }

    public void PlayCollapse1(float speed = 1.0f) {
        PlayAnimator("collapse01", speed, Creature.CreatureGameState.CGS_Collapse);
    }

    public void PlayCollapse2(float speed = 1.0f) {
        PlayAnimator("collapse02", speed, Creature.CreatureGameState.CGS_Collapse);
    }

    public void PlayInscene(float speed = 1.0f) {
        PlayAnimator("appearance", speed, Creature.CreatureGameState.CGS_InScene);
    }

    public void PlayChuChang01(float speed = 1.0f) {
        PlayAnimator("chuchang01", speed, Creature.CreatureGameState.CGS_Login1);
    }

    public void PlayChuChang02(float speed = 1.0f) {
        PlayAnimator("chuchang02", speed, Creature.CreatureGameState.CGS_Login2);
    }

    public void playStrop(float speed = 1.0f) {
        PlayAnimator("huasuo", speed, Creature.CreatureGameState.CGS_Strop);
    }

    public void playStand(float speed = 1.0f) {
        PlayAnimator("stand", speed, Creature.CreatureGameState.CGS_Stand);
    }

    public void playStandby(float speed = 1.0f, string standName = "standby") {
        PlayAnimator(standName, speed, Creature.CreatureGameState.CGS_Standby);
    }

    public void playStropDown(float speed = 1.0f) {
        PlayAnimator("huasuodown", speed, Creature.CreatureGameState.CGS_Strop_End);
    }

    public void playStropEnd(float speed = 1.0f) {
        PlayAnimator("huasuoend", speed, Creature.CreatureGameState.CGS_Strop_End);
    }

    public void PlayDisapper(float speed = 1.0f) {
        PlayAnimator("disappear", speed, Creature.CreatureGameState.CGS_Dispapper);
    }

    /// <summary>
    /// Returns true once a non-looping clip reaches normalized time 1. For a looping clip, it
    /// returns true only when a nonzero time is given and m_playAnimTime has passed it; for
    /// example, IsStop(3) on run returns true after 3.1 scaled seconds. A time within 0.0001 of
    /// zero counts as zero.
    /// </summary>
    public bool IsStop(float time = 0f) {
        if (m_animator != null) {
            AnimatorStateInfo info = m_animator.GetCurrentAnimatorStateInfo(0);
            if(!info.loop && info.normalizedTime >= 1.0f) {
                return true;
            }
            if(Mathf.Abs(time) > 0.0001 && info.loop && m_playAnimTime > time) {
                return true;
            }
        }
        return false;
    }

    public bool IsName(string animName) {
        if (null != m_animator) {
            // Checks only layer 0.
            return m_animator.GetCurrentAnimatorStateInfo(0).IsName(animName);
        }
        return false;
    }

    public void ResetCreatureAnimator() {
        if (null != m_animator) {
            // Both speeds are reset only when an Animator exists.
            m_animator.speed = 1.0f;
            m_moveSpeed = 1.0f;
        }
    }

    public void PlayAnimator(string name, float speed, Creature.CreatureGameState state, float startTime = 0f) {
        if (m_animator == null) {
            m_animator = GetComponent<Animator>();
        }

        if (m_animator == null) {
            m_animator = GetComponentInChildren<Animator>();
        }

        // The speed is applied before the blocking checks, so a request that gets blocked still
        // changes the speed of the clip already playing.
        if (null != m_animator) {
            m_speed = speed;

            //吃桃起身过程中，或吃桃动画未结束时，不切换到其他动画
            //站立、移动、翻滚与idle之间的切换使用过渡
            if((m_currentStateName == "chitaostandup" && null != GuildSys.Instance && GuildSys.Instance.IsStandUping())
               || (m_currentStateName != "chitaostandup" && m_currentStateName.Contains("chitao") && !name.Contains("chitao"))) {
                return;
            }

            // Only idle to run, run to idle and roll to idle blend with CrossFade, and these
            // ignore startTime. Every other request jumps straight to the clip on layer 0 at
            // normalized time startTime.
            if((m_currentStateName == "idle" && name == "run")
                || (m_currentStateName == "run" && name == "idle")
                || (m_currentStateName == "roll" && name == "idle")) {
                m_animator.CrossFade(name, MoveSpeedAdd);
            }
            else
                m_animator.Play(name, 0, startTime);
            
            // State, timer and name are updated only after a clip actually starts, so
            // UpdateCheckDelegate measures from this point.
            m_animState = state;
            m_playAnimTime = 0f;
            m_currentStateName = name;
        }
    }

    /// <summary>
    /// Clip name seen on the previous check. When it differs from the current name, the previous
    /// clip was replaced before finishing.
    /// </summary>
    private string m_lastPlayAnimationName = "";

    private void UpdateCheckDelegate() {
        string nowAnimationName = m_currentStateName;
        // A name containing "backup" is cut at its first underscore, so "victory_backup" is looked
        // up as "victory".
        if(nowAnimationName.Contains("backup")) {
            nowAnimationName = nowAnimationName.Split(new char[] { '_' })[0];
        }
        // The first check seeds the previous name, so nothing fires merely because the value
        // started empty.
        if(m_lastPlayAnimationName == "") {
            m_lastPlayAnimationName = nowAnimationName;
        }
        if(null != m_animator) {
            AnimatorStateInfo info = m_animator.GetCurrentAnimatorStateInfo(0);
            // A zero-length state gives no end point, so no callback can fire.
            if(info.length == 0) {
                return;
            }
            // The delegate is chosen by the previous name, so a clip replaced early still gets its
            // callback. m_playAnimTime is not reset here, so once it passes the length this
            // condition stays true every frame until the next PlayAnimator.
            if (m_lastPlayAnimationName != nowAnimationName || m_playAnimTime >= info.length) {

                //播放完成，调用回调

                AnimMgrDelegate cb = GetAnimDelegate();
                if (cb != null) {
                    // The delegate is cleared before it is invoked, so a callback that sets a
                    // new delegate for the same clip name keeps it.
                    ResetDelegate();
                    cb();
                }

                // Updated whether or not a callback existed.
                m_lastPlayAnimationName = nowAnimationName;
            }
        }
    }

    /// <summary>
    /// Maps the previous clip name to its delegate, with the three death names sharing one. Any
    /// other name uses m_playEndCB.
    /// </summary>
    private AnimMgrDelegate GetAnimDelegate() {
        AnimMgrDelegate cb = null;
        switch (m_lastPlayAnimationName) {
            case "victory":
                cb = PlayVictoryEnd;
                break;
            case "die":
            case "die01":
            case "die02":
                cb = PlayDeathEnd;
                break;
            case "appearance":
                cb = PlayInsceneEnd;
                break;
            case "chuchang01":
                cb = PlayChuChang01End;
                break;
            case "standby":
                cb = PlayStandbyEnd;
                break;
            case "huasuoend":
                cb = PlayStropEndEnd;
                break;
            case "disappear":
                cb = PlayDisapearEndEnd;
                break;

            default:
                cb = m_playEndCB;
                break;
        }
        return cb;
    }

    /// <summary>
    /// Mirrors the switch in GetAnimDelegate so that exactly the delegate just fetched is cleared.
    /// A new clip name must be added to both switches.
    /// </summary>
    private void ResetDelegate() {
        switch (m_lastPlayAnimationName) {
            case "victory":
                PlayVictoryEnd = null;
                break;
            case "die":
            case "die01":
            case "die02":
                PlayDeathEnd = null;
                break;
            case "appearance":
                PlayInsceneEnd = null;
                break;
            case "chuchang01":
                PlayChuChang01End = null;
                break;
            case "standby":
                PlayStandbyEnd = null;
                break;
            case "huasuoend":
                PlayStropEndEnd = null;
                break;
            case "disappear":
                PlayDisapearEndEnd = null;
                break;
            default:
                m_playEndCB = null;
                break;
        }
    }

    /// <summary>
    /// Move, Idle and Casual pass speed through, and the other handled states play at a fixed speed
    /// of 1. The Fish states also post Dradera_Msg_ChangeAnim with m_playerId and the clip name.
    /// </summary>
    public void PlayAnimation(Creature.CreatureGameState state, float speed = 1.0f, bool isNiuMoBox = false) {
        switch (state) {
            case Creature.CreatureGameState.CGS_Move:
                PlayMove(speed, isNiuMoBox);
                break;

            case Creature.CreatureGameState.CGS_Idle:
                PlayIdle(speed);
                break;

            case Creature.CreatureGameState.CGS_Fish_SitDown:
                PlayAnimator("male_sitdown", 1f, Creature.CreatureGameState.CGS_Fish_SitDown);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.Dradera_Msg_ChangeAnim, m_playerId, "male_sitdown");
                break;
            case Creature.CreatureGameState.CGS_Fish_Stand:
                PlayAnimator("male_stand", 1f, Creature.CreatureGameState.CGS_Fish_Stand);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.Dradera_Msg_ChangeAnim, m_playerId, "male_stand");
                break;
            case Creature.CreatureGameState.CGS_Fish_Stop:
                PlayAnimator("male_stop", 1f, Creature.CreatureGameState.CGS_Fish_Stop);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.Dradera_Msg_ChangeAnim, m_playerId, "male_stop");
                break;
            case Creature.CreatureGameState.CGS_Fish_Cast:
                PlayAnimator("male_cast", 1f, Creature.CreatureGameState.CGS_Fish_Cast);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.Dradera_Msg_ChangeAnim, m_playerId, "male_cast");
                break;
            case Creature.CreatureGameState.CGS_Fish_Risetothebait:
                PlayAnimator("male_Risetothebait", 1f, Creature.CreatureGameState.CGS_Fish_Risetothebait);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.Dradera_Msg_ChangeAnim, m_playerId, "male_Risetothebait");
                break;
            case Creature.CreatureGameState.CGS_Fish_Finishup:
                PlayAnimator("male_Finishup", 1f, Creature.CreatureGameState.CGS_Fish_Finishup);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.Dradera_Msg_ChangeAnim, m_playerId, "male_Finishup");
                break;
            case Creature.CreatureGameState.CGS_Fish_StopStand:
                PlayAnimator("male_stopstand", 1f, Creature.CreatureGameState.CGS_Fish_StopStand);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.Dradera_Msg_ChangeAnim, m_playerId, "male_stopstand");
                break;

            case Creature.CreatureGameState.CGS_Stand:
                PlayAnimator("uistand", 1f, Creature.CreatureGameState.CGS_Stand);
                break;
            case Creature.CreatureGameState.CGS_MainCityPrepare:
                PlayAnimator("pick", 1f, Creature.CreatureGameState.CGS_MainCityPrepare);
                break;
            case Creature.CreatureGameState.CGS_Fight_Jump:
                PlayAnimator("qitiao", 1f, Creature.CreatureGameState.CGS_Fight_Jump);
                break;
            case Creature.CreatureGameState.CGS_Statue_Fail:
                PlayAnimator("guowangfail", 1f, Creature.CreatureGameState.CGS_Statue_Fail);
                break;

            //随机播放的休闲动作
            case Creature.CreatureGameState.CGS_Casual:
                PlayCasual(speed);
                break;
            // These states, and any state not listed, leave the current clip untouched.
            case Creature.CreatureGameState.CGS_Standby:
            case Creature.CreatureGameState.CGS_Transfering:
            case Creature.CreatureGameState.CGS_Dispapper:
            case Creature.CreatureGameState.CSG_ZixiaJinGong:
            case Creature.CreatureGameState.CSG_ZixiaPaiShou:
            case Creature.CreatureGameState.CSG_ZixiaZhaoShou:
            case Creature.CreatureGameState.CSG_EatPeachSitDown:
            case Creature.CreatureGameState.CSG_EatPeach:
            case Creature.CreatureGameState.CSG_EatPeachUp:
            case Creature.CreatureGameState.CGS_RandomAnimal:
                break;
        }
    }

    /// <summary>
    /// The caller supplies both the clip name and the state to record.
    /// </summary>
    public void PlayRandomAnimation(Creature.CreatureGameState state, string name, float speed = 1.0f) {
        PlayAnimator(name, speed, state);
    }

    public void PlayEatPeachDown() {
        // Once this clip is current, PlayAnimator lets through only names containing chitao.
        PlayAnimator("chitaositdown", 1f, Creature.CreatureGameState.CSG_EatPeachSitDown);
    }

    public void PlayEatPeachUp() {
        // While this clip is current and GuildSys reports standing up, PlayAnimator ignores every
        // request.
        PlayAnimator("chitaostandup", 1f, Creature.CreatureGameState.CSG_EatPeachUp);
    }

    public void PlayIdleInMount(string animalNamePre, float speed = 1.0f) {
        // The mount prefix is joined straight onto the base clip name.
        PlayAnimator(animalNamePre + "idle", speed, Creature.CreatureGameState.CGS_Idle);
    }

    public void PlayMoveInMount(string animalNamePre, float speed = 1.0f) {
        PlayAnimator(animalNamePre + "run", speed, Creature.CreatureGameState.CGS_Move);
    }

    public void PlayCasualInMount(string animalNamePre, float speed = 1.0f) {
        PlayAnimator(animalNamePre + "standby", speed, Creature.CreatureGameState.CGS_Casual);
    }

    // 播放单机的随机动作
    public void PlayCasual(float speed = 1.0f) {
        // With no mount the name is plain "standby", which ends with PlayStandbyEnd. With a mount
        // prefix the name no longer matches "standby", so m_playEndCB is used.
        string animalPre = "";
        if(m_sceneObject == null) {
            // The SceneObject is looked up again on demand, since Start may not have run yet.
            m_sceneObject = GetComponent<SceneObject>();
        }
        if(null != m_sceneObject && m_sceneObject is ScenePlayer) {
            ScenePlayer scenePlayer = m_sceneObject as ScenePlayer;
            if(null != scenePlayer.MountSo) {
                animalPre = MountSys.GetAnimalNamePre(scenePlayer.MountSo.m_data.m_mountInfo.m_resID);
            }
        }
        PlayAnimator(animalPre + "standby", speed, Creature.CreatureGameState.CGS_Casual);
    }
}
