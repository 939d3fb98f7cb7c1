/*
 * Loads AudioSource prefabs through ResourceMgr, caches them in dictionaries keyed by enums or by
 * sound name, and plays them either as one-shot clips at the main camera's position or on a few
 * persistent child AudioSources for background music, stoppable UI sounds, loops, guide voices,
 * plot lines and scene objects. Init must run first, because it sets the static instance and
 * creates the background and common UI sources that later calls use without creating them again.
 * InitSounds is called per scene type and fills the caches that the Play methods read; a sound
 * that was never cached is silently not played. The static isPlaySound and isPlayBG flags, both
 * forced off while voice chat is active, gate almost every play call. SysUpdate expires the short
 * repeat guard used by PlayGameStateSound, and LateUpdate flushes at most one deferred sound per
 * frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using zenrelin;

public class SoundManager : ISystem
{
    public class RepetSound
    {
        public string m_soundName;

        public float  m_soundStartTime;

        public RepetSound(string name, float time)
        {
            this.m_soundName      = name;
            this.m_soundStartTime = time;
        }
    }

    /// <summary>
    /// Assigned only in Init, so it stays null until Init has run; the isVoiceChat setter and
    /// PlayPlayerSound reach the manager through it.
    /// </summary>
    public static SoundManager instance;

    /// <summary>
    /// The prefab AudioSource whose clip was last copied to the background source. PlayBGMusic
    /// compares its name with the wanted track name to decide whether to load again or only resume.
    /// </summary>
    private AudioSource m_currentBgMusicSounds;

    public const string                             SOUNDS_AB_NAME       = "Sounds";
    /// <summary>
    /// Read by PlayCutSceneBGMusic, which does nothing for a cutscene type that has no entry here.
    /// </summary>
    private      Dictionary<EnumCutSceneType, AudioSource> m_cutSceneSoundsDic = new Dictionary<EnumCutSceneType, AudioSource>();

    /// <summary>
    /// The one background-music player, added to this GameObject in Init. Every track is played by
    /// copying clip, volume and loop from a cached prefab source onto it.
    /// </summary>
    private AudioSource m_bgAudioSource;

    // ui常用声音控制器
    private AudioSource m_uiCommonSource;

    // 人物台词控制器
    private AudioSource m_voiceCommonSource;

    // 剧情音乐
    private AudioSource _m_plotAudioSource;

    // 场景音源
    private AudioSource _m_sceneSource;

    /// <summary>
    /// Backing field for m_uiSource, created lazily by that property.
    /// </summary>
    private AudioSource _m_uiSource;
    // 重复音效
    public  Dictionary<string, float> m_repetSoundDic       = new Dictionary<string, float>();
    /// <summary>
    /// Reused each SysUpdate to collect expired keys from m_repetSoundDic, because removing entries
    /// while enumerating a Dictionary throws InvalidOperationException.
    /// </summary>
    private List<string>              m_needRemoveKeyLs     = new List<string>();
    /// <summary>
    /// Seconds a game-state sound key stays in m_repetSoundDic. Example: a key played at game time
    /// 3.00 blocks a second call at 3.05; the SysUpdate that sees 3.10 or later removes it, and the
    /// next call plays again.
    /// </summary>
    private const float               MAX_REPET_TIME        = 0.1f;

    /// <summary>
    /// Makes Init idempotent so a second call cannot replace instance or add a second common UI
    /// source.
    /// </summary>
    private bool m_hasInit;

    /// <summary>
    /// 游戏状态下声音 不拉数据表，key为sound name
    /// </summary>
    private Dictionary<string, List<AudioSource>> m_gameStateAudioDic =
        new Dictionary<string, List<AudioSource>>();

    /// <summary>
    /// ui常用声音列表
    /// </summary>
    private Dictionary<EnumUISounds, AudioSource> m_uiSoundsDic =
        new Dictionary<EnumUISounds, AudioSource>();


    /// <summary>
    /// Position i is loaded under the key (EnumUISounds)i, so this order must match EnumUISounds.
    /// It holds 92 names, which is the same as the cap of 92 used in the UI loading loops.
    /// </summary>
    private string[] m_enumUISoundsName = new string[]
                                          {
                                              "UI_Accept_task",
                                              "UI_levelup",
                                              "UI_Equip_puton_1",
                                              "UI_Weapon_puton_1",
                                              "UI_Receive_Reward_1",
                                              "click_on_the",
                                              "UI_zhanlitisheng",
                                              "skill_upgrading",
                                              "skills_upgrading",
                                              "UI_New_Function",
                                              "aync",
                                              "rising_star",
                                              "wear",
                                              "summon",
                                              "sell",
                                              "read",
                                              "cat",
                                              "buy",
                                              "generals_arise",
                                              "weapons_to_strengthen",
                                              "card",
                                              "UI_Turn_Page_1",
                                              "UI_Fashion_Buy_1",
                                              "UI_Equipment_Strengthen_1",
                                              "UI_Weapons_Strengthen_1",
                                              "UI_Equipment_Advanced_1",
                                              "UI_Pavilion_Flash_1",
                                              "UI_Pavilion_Goods_1",
                                              "UI_Weapons_Unlock_1",
                                              "UI_Skill_Upgrade_1",
                                              "UI_Checkpoint_Unlock_1",
                                              "UI_Equipment_Weapons_1",
                                              "UI_Arena_Reset_1",
                                              "UI_Refresh_Addition_1",
                                              "UI_Receive_Chest_1",
                                              "UI_Physical_Buy_1",
                                              "UI_Skill_Points_1",
                                              "UI_Annex_Extraction_1",
                                              "UI_Equipment_Unlock_1",
                                              "UI_Pavilion_Fall_1",
                                              "General_Fish_Failure_1",
                                              "General_Fish_Great_1",
                                              "General_Fish_Perfect_1",
                                              "General_Fish_Success_1",
                                              "General_Fish_Swing_1",
                                              "General_Fish_Wait_1",
                                              "General_Fish_Catch_1",
                                              "UI_Weapons_Switch_1",
                                              "UI_Login_Interface_1",
                                              "UI_Synthesis_Weapon_1",
                                              "UI_Synthesis_Equipment_1",
                                              "UI_Equipment_Gem_1",
                                              "UI_UnEquipment_Gem_1",
                                              "UI_Synthesis_Gem_1",
                                              "UI_Synthesis_Fragment_1",
                                              "UI_Task_Complete_1",
                                              "UI_Wear_Equipment_1",
                                              "UI_yinxian",
                                              "UI_baozha",
                                              "UI_zhenfa_shangzhen",
                                              "UI_zhenfa_shengji",
                                              "UI_cangbaoge_zougezi",
                                              "UI_xiayiceng",
                                              "UI_cangbaoge_zhitouzi",
                                              "UI_shengshou_unlock",
                                              "UI_zhenfa_qianghua",
                                              "UI_Lieutenant_Rising_Star_1",
                                              "UI_Sell_1",
                                              "UI_Worldboss_Victory_1",
                                              "UI_Equip_Cube_1",
                                              "UI_Equip_getoff_1",
                                              "set_fire",
                                              "collect_mineral",
                                              "collect_stuff",
                                              "collect_task_during",
                                              "collect_during",
                                              "collect_task_end",
                                              "UI_flower_1",
                                              "UI_flower_2",
                                              "UI_flower_3",
                                              "UI_Unlock_Avatar",
                                              "UI_Equip_Gem",
                                              "UI_longgongbaozang",
                                              "UI_forge_gem",
                                              "UI_CountryWarBegin",
                                              "UI_CountryWarEnd",
                                              "UI_CountryWarKill",
                                              "UI_Ship_Anima",
                                              "UI_yuhu_1",
                                              "UI_yuhu_2",
                                              "UI_yuhu_3",
                                              "UI_yuhu_4"
                                          };


    /// <summary>
    /// 公共播报战斗语音
    /// </summary>
    private string[] m_enumFightCommonSounds = new string[]
                                               {
                                                   "player_inscene", //副本结束常规声音
                                                   "BGM_Victory",
                                                   "BGM_Lose",
                                                   "player_nuqiman", //怒气值满时
                                                   "scene_dropitem", //掉落物品
                                                   "scene_dropmoney",
                                                   "scene_pickitem", //拾取物品
                                                   "scene_pickmoney",
                                                   "scene_wuya_fly",
                                                   "warning",
                                                   "gold_rolling",
                                                   "UI_Summon_Lieutenant_1",
                                                   "UI_Worldboss_Portal_Enter_1",
                                                   "Battle_Monster_Trap_Tower_1",
                                                   "UI_fb_jushi",
                                                   "UI_fb_huoyan",
                                                   "UI_huanjing_xiayiceng",
                                                   "UI_xiayiceng",
                                                   "Battle_Gun_Skill02_Explode",
                                                   "Battle_Gun_Skill02_Burn",
                                                   //pvp音效
                                                   "battlepvp_1xue",
                                                   "battlepvp_2sha",
                                                   "battlepvp_3sha",
                                                   "battlepvp_4sha",
                                                   "battlepvp_5sha",
                                                   "battlepvp_3lian",
                                                   "battlepvp_4lian",
                                                   "battlepvp_5lian",
                                                   "battlepvp_6lian",
                                                   "battlepvp_7lian",
                                                   "battlepvp_8lian",
                                                   "battlepvp_9lian",
                                                   "battlepvp_10lian",
                                               };

    /// <summary>
    /// 公共音效
    /// </summary>
    private string[] m_enumCommonSounds = new string[]
                                          {
                                              "button_down_01",
                                              "UI_Copy_Enter_1",
                                              "UI_Return_City_1",
                                              "UI_Countdown_1",
                                              "UI_duobao_fanka",
                                              "pingjia_starfall",
                                              "BGM_sttlement",
                                              "scene_rebirth",
                                          };


    /// <summary>
    /// 背景音乐命名方式
    /// </summary>
    private string[] m_enumBgMusicName = new string[]
                                         {
                                             "BGM_UIScene",
                                             "BGM_BattleScene",
                                             "BGM_Worldboss_1",
                                             "BGM_Dradera",
                                         };


    /// <summary>
    /// Position i is cached under (GuideSoundType)i. It holds 39 entries: indices 0 to 23 end with
    /// "voice", and 24 to 38 are the entries after the inline 对话音效 marker. PlayGuideSound routes
    /// indices above 23 to the voice source.
    /// </summary>
    public string[] m_guidlSoundName = new string[]
                                       {
                                           "03s",
                                           "05s",
                                           "07s",
                                           "09s",
                                           "11s",
                                           "33s",
                                           "48s",
                                           "50s",
                                           "12s14s",
                                           "1m12s",
                                           "1m15s",
                                           "1m17s",
                                           "1m19s",
                                           "1m24s",
                                           "2m",
                                           "2m2s",
                                           "2m05s",
                                           "2m10s",
                                           "2m14s",
                                           "2m15s",
                                           "2m18s",
                                           "2m25s",
                                           "2m29s",
                                           "voice",

                                           //对话音效
                                           "s001",
                                           "s002",
                                           "s003",
                                           "s004",
                                           "s005",
                                           "s006",
                                           "s007",
                                           "s008",
                                           "s009",
                                           "s010",
                                           "s011",
                                           "s012",
                                           "s013",
                                           "s014",
                                           "s015"
                                       };



    /// <summary>
    /// 指引音效
    /// </summary>
    private Dictionary<GuideSoundType, AudioSource> m_guildSoundDic =
        new Dictionary<GuideSoundType, AudioSource>();


    /// <summary>
    /// Filled from m_enumFightCommonSounds by InitSounds for battle and world-boss scenes, with
    /// index i stored as (EnumFightCommonSounds)i.
    /// </summary>
    private Dictionary<EnumFightCommonSounds, AudioSource> m_fightSoundsDic =
        new Dictionary<EnumFightCommonSounds, AudioSource>();

    /// <summary>
    /// Indexed by (int)EnumSceneSoundType in LoadSceneSound, which range-checks against this
    /// array's 21 entries before indexing.
    /// </summary>
    public string[] m_sceneSoundName = new string[]
                                       {
                                           "Scene_airship",
                                           "Scene_chain_bridge",
                                           "Scene_gate",
                                           "Scene_jiguanmen",
                                           "Scene_kumumen_open",
                                           "Scene_kumumen_close",
                                           "Scene_lift",
                                           "Scene_lightening",
                                           "Scene_raft",
                                           "Scene_strop_loop",
                                           "Scene_jump",
                                           "Scene_strop_land",
                                           "Scene_hell_gate",
                                           "Scene_hell_zhenfa",
                                           "Scene_hell_ladder",
                                           "Scene_wood_door",
                                           "Scene_gear_door",
                                           "Scene_wood_bridge",
                                           "Scene_hell_StageDown",
                                           "Scene_hell_waterfall",
                                           "Scene_hell_anim",
                                       };


    //公共声音
    private Dictionary<EnumCommonSounds, AudioSource> m_commonSoundsDic =
        new Dictionary<EnumCommonSounds, AudioSource>();

    //地图上出现的带音效的场景物体
    private Dictionary<EnumSceneSoundType, AudioSource> m_sceneSoundDic =
        new Dictionary<EnumSceneSoundType, AudioSource>();

    /// <summary>
    /// Raw user setting for sound effects. Read it through isPlaySound, which also folds in voice
    /// chat.
    /// </summary>
    private static bool         _isPlaySound                   = true;
    /// <summary>
    /// Raw user setting for background music. The isVoiceChat setter reads this field directly, so
    /// leaving voice chat restarts music only when the user has music on.
    /// </summary>
    private static bool         _isPlayBG                      = true;
    private static bool         _isVoiceChat                   = false;
    /// <summary>
    /// Id returned by TimerSys for the pending auto-stop of a looping m_uiSource sound. -1 means
    /// none is pending, and the code treats only values above 0 as a live timer.
    /// </summary>
    private        int          m_stopUISoundTimer             = -1;
    /// <summary>
    /// ES_Num is the "nothing pending" sentinel. PlayDelaySounds sets a real value and LateUpdate
    /// consumes it.
    /// </summary>
    private        EnumUISounds m_delayUISounds                = EnumUISounds.ES_Num;
    private        EnumCommonSounds m_delayCommonSounds        = EnumCommonSounds.ES_Num;
    /// <summary>
    /// A one-shot volume override shared by PlayDelayCommonSounds and PlaySounds(EnumCommonSounds).
    /// A value of 1 means "use the prefab's own volume", and it is reset to 1 after each common
    /// sound plays.
    /// </summary>
    private        float            m_delayCommonSoundVol      = 1;

    /// <summary>
    /// Effective effect switch: true only when the user setting is on and voice chat is off.
    /// Setting it writes only the user flag.
    /// </summary>
    public static bool isPlaySound
    {
        set { _isPlaySound = value; }
        get { return _isPlaySound && !_isVoiceChat; }
    }

    /// <summary>
    /// Effective music switch, built the same way as isPlaySound. Assigning it does not start or
    /// stop the background source by itself.
    /// </summary>
    public static bool isPlayBG
    {
        set { _isPlayBG = value; }
        get { return _isPlayBG && !_isVoiceChat; }
    }

    /// <summary>
    /// Switching voice chat on stops the background music, and switching it off replays curBGM.
    /// Both happen only after Init has set instance and only when the raw music setting is on.
    /// </summary>
    public static bool isVoiceChat
    {
        set
        {
            _isVoiceChat = value;
            if ( instance != null && _isPlayBG )
            {
                if ( value )
                {
                    instance.StopBGMusic();
                }
                else
                {
                    // curBGM holds the last scene type requested from PlayBGMusic, even a request
                    // made while music was off, so this restores the right track.
                    instance.PlayBGMusic( curBGM );
                }
            }
        }
        get { return _isVoiceChat; }
    }
    /// <summary>
    /// Static, so it outlives a manager instance. It starts at main city for the case where
    /// PlayBGMusic has never been called.
    /// </summary>
    private static EnumSceneType curBGM = EnumSceneType.EST_MainCity;

    /// <summary>
    /// Reads the saved music and voice preferences when the component wakes, before any play call.
    /// Awake runs whether or not Init has been called.
    /// </summary>
    private void Awake()
    {
        string valMusic = PlayerPrefs.GetString( "key_Music" );
        string valVoice = PlayerPrefs.GetString( "key_Voice" );
        // PlayerPrefs.GetString returns an empty string for a missing key, so an unset preference
        // leaves the channel on and any stored non-empty value turns it off.
        if ( valMusic == "" )
        {
            isPlayBG = true;
        }
        else
        {
            isPlayBG = false;
        }

        if ( valVoice == "" )
        {
            isPlaySound = true;
        }
        else
        {
            isPlaySound = false;
        }
    }

    /// <summary>
    /// Lazily creates a "PlotSound" child with its own AudioSource. Unity's null comparison is also
    /// true for a destroyed object, so a destroyed child is rebuilt on the next access.
    /// </summary>
    private AudioSource m_plotAudioSource
    {
        get
        {
            if ( this._m_plotAudioSource == null )
            {
                GameObject go = new GameObject( "PlotSound" );
                go.transform.parent = this.transform;
                _m_plotAudioSource = go.AddComponent<AudioSource>();
            }

            return this._m_plotAudioSource;
        }
    }

    /// <summary>
    /// Lazy "SceneSound" child source used for looping scene-object sounds, built the same way as
    /// the plot source.
    /// </summary>
    private AudioSource m_sceneSource
    {
        get
        {
            if ( this._m_sceneSource == null )
            {
                GameObject go = new GameObject( "SceneSound" );
                go.transform.parent = this.transform;
                _m_sceneSource = go.AddComponent<AudioSource>();
            }

            return this._m_sceneSource;
        }
    }

    /// <summary>
    /// Lazy child source for stoppable UI sounds. Its GameObject is also named "UISound", like the
    /// child made in Init, but it is a separate object and AudioSource.
    /// </summary>
    private AudioSource m_uiSource
    {
        get
        {
            if ( this._m_uiSource == null )
            {
                GameObject go = new GameObject( "UISound" );
                go.transform.parent = this.transform;
                _m_uiSource = go.AddComponent<AudioSource>();
            }

            return this._m_uiSource;
        }
    }

    /// <summary>
    /// Sets up the singleton and the two sources that are never created lazily: the background
    /// source on this GameObject and the common UI source on a child. StopBGMusic, PauseBGMusic,
    /// PlaySoundsLoop and PlayGuideSound use these without null checks, so they depend on Init
    /// having run.
    /// </summary>
    public override void Init()
    {
        if ( m_hasInit )
            return;

        m_hasInit = true;

        base.Init();

        // instance is set before any sounds load, so static callers such as isVoiceChat can reach
        // the manager as soon as Init returns.
        instance = this;

        //背景音乐播放器
        m_bgAudioSource = TortaDorTools.GetOrAddComponent<AudioSource>( gameObject );

        // m_uiCommonSource is shared by looping fight sounds and guide sounds with indices up to
        // 23, so starting one replaces the clip of the other.
        GameObject go = new GameObject( "UISound" );
        go.transform.parent  = this.transform;
        m_uiCommonSource     = go.AddComponent<AudioSource>();
    }

    /// <summary>
    /// Each tick expires entries in m_repetSoundDic whose start time is MAX_REPET_TIME or more
    /// behind GameRoot.m_gameTime, which lets that sound key play again.
    /// </summary>
    public override void SysUpdate()
    {
        base.SysUpdate();

        // Clear first so keys collected on an earlier tick are not removed again.
        m_needRemoveKeyLs.Clear();
        using ( var soundIter = m_repetSoundDic.GetEnumerator() )
        {
            while ( soundIter.MoveNext() )
            {
                // Uses the difference in game time, not real time, so expiry follows whatever
                // clock GameRoot.m_gameTime advances by.
                if ( GameRoot.m_gameTime - soundIter.Current.Value >= MAX_REPET_TIME )
                {
                    m_needRemoveKeyLs.Add( soundIter.Current.Key );
                }
            }
        }

        // Removal is a second pass over the collected keys, because the dictionary cannot be
        // changed inside the enumeration above.
        for ( int i = 0 ; i < m_needRemoveKeyLs.Count ; ++i )
        {
            if ( m_repetSoundDic.ContainsKey( m_needRemoveKeyLs[i] ) )
            {
                m_repetSoundDic.Remove( m_needRemoveKeyLs[i] );
            }
        }
    }

    //卸载声音
    public void UnloadSounds()
    {
        // Drops the cached game-state, UI, fight and scene sources and stops any scene loop. The
        // common, guide and cutscene caches are kept. Because InitSounds loads common sounds only
        // while their dictionary is empty, they are not reloaded after this.
        m_gameStateAudioDic.Clear();

        m_uiSoundsDic.Clear();

        m_fightSoundsDic.Clear();

        m_sceneSoundDic.Clear();

        m_sceneSource.Stop();
    }

    //预加载剧情声音
    public void PreLoadCutSceneMusic()
    {
    }

    /// <summary>
    /// Switches the background source to a cutscene track cached in m_cutSceneSoundsDic. It
    /// requires isPlaySound and a main camera, and does nothing for an unknown cutscene type.
    /// </summary>
    public void PlayCutSceneBGMusic(EnumCutSceneType cutSceneEnum)
    {
        if ( !isPlaySound )
            return;
        if ( Camera.main != null )
        {
            if ( m_cutSceneSoundsDic.ContainsKey( cutSceneEnum ) )
            {
                AudioSource cutSceneBgMusic = m_cutSceneSoundsDic[cutSceneEnum];
                // This is recorded even when the clip is null. A later PlayBGMusic call then sees
                // a name that differs from the scene track and loads that track again.
                m_currentBgMusicSounds = cutSceneBgMusic;

                if ( cutSceneBgMusic.clip != null )
                {
                    m_bgAudioSource.clip   = cutSceneBgMusic.clip;
                    m_bgAudioSource.volume = cutSceneBgMusic.volume;
                    m_bgAudioSource.loop   = cutSceneBgMusic.loop;
                    m_bgAudioSource.Play();
                }
            }
        }
    }

    /// <summary>
    /// 播放ui声音
    /// </summary>
    /// <param name="soundsEnum"></param>
    /// <param name="time"></param>
    /// <param name="needStop"> </param>
    public void PlaySounds(EnumUISounds soundsEnum, float deferredTime, TimerSys.CallBack onPlayEnd = null, float time = -1f, bool needStop = false)
    {
        // Deferred form: passes a call to the immediate overload to TimerSys with deferredTime as
        // the wait. The sound switch and camera checks therefore happen when the timer fires, not
        // when this is called.
        TimerSys.Instance.AddTimerEventByLeftTime( () => PlaySounds( soundsEnum, onPlayEnd, time, needStop ), deferredTime );
    }
    /// <summary>
    /// Fires a UI sound as a one-shot at the camera and can schedule onPlayEnd. Nothing plays when
    /// sound is off, there is no main camera, or the enum is not cached. The end callback is
    /// registered only when a clip actually played.
    /// </summary>
    public void PlaySounds(EnumUISounds soundsEnum, TimerSys.CallBack onPlayEnd = null, float time = -1f, bool needStop = false)
    {
        if ( !isPlaySound )
            return;

        if ( Camera.main != null )
        {
            if ( m_uiSoundsDic.ContainsKey( soundsEnum ) )
            {
                AudioSource currentSource = m_uiSoundsDic[soundsEnum];

                if ( currentSource != null && currentSource.clip != null )
                {
                    // PlayClipAtPoint creates a temporary source at the camera position, so
                    // overlapping calls stack instead of cutting each other off, and the cached
                    // prefab source itself is not the one playing.
                    AudioSource.PlayClipAtPoint( currentSource.clip, Camera.mainCamera.transform.position,
                        currentSource.volume );

                    if ( onPlayEnd != null )
                    {
                        // A negative time means "wait for the clip". Example: a 1.5 s clip with
                        // time -1 schedules onPlayEnd at 1.5 s, while time 0.4 fires it at 0.4 s
                        // whatever the clip length.
                        if ( time < 0 )
                        {
                            time = currentSource.clip.length;
                        }
                        // With needStop, the timer first calls Stop on the cached prefab source
                        // and then invokes onPlayEnd.
                        if ( needStop )
                        {
                            TimerSys.Instance.AddTimerEventByLeftTime( () =>
                                {
                                    currentSource.Stop();
                                    onPlayEnd();
                                }, time );
                        }
                        else
                        {
                            TimerSys.Instance.AddTimerEventByLeftTime( onPlayEnd, time );
                        }
                    }
                }
                else
                {
                    Debug.LogError( " missing " + currentSource.name );
                }
            }
        }
    }

    /// <summary>
    /// 播放按钮声音
    /// </summary>
    /// <param name="soundsEnum"> </param>
    /// <param name="isLoop"> </param>
    public void PlayCanStopSounds(EnumUISounds soundsEnum, bool isLoop = false)
    {
        // Plays a UI sound on the single m_uiSource so it can be stopped later. Only one such
        // sound exists at a time: each call stops the previous one and cancels its pending
        // auto-stop timer.
        if ( !isPlaySound )
            return;

        if ( Camera.main != null )
        {
            if ( m_uiSoundsDic.ContainsKey( soundsEnum ) )
            {
                AudioSource currentSource = m_uiSoundsDic[soundsEnum];
                if ( currentSource != null && currentSource.clip != null && m_uiSource != null )
                {
                    // Stopping before swapping the clip restarts the sound even when the same enum
                    // is requested again.
                    m_uiSource.Stop();

                    m_uiSource.clip = currentSource.clip;
                    m_uiSource.loop = isLoop;
                    m_uiSource.Play();

                    // Cancels the previous loop's auto-stop timer so it cannot cut off the sound
                    // that is starting now.
                    if ( m_stopUISoundTimer > 0 )
                    {
                        TimerSys.Instance.RemoveTimerEvt( m_stopUISoundTimer );
                        m_stopUISoundTimer = -1;
                    }
                    // Looping sounds are capped: after 10 s the timer clears the id and stops
                    // m_uiSource. Non-looping sounds get no timer and simply end.
                    if ( isLoop )
                    {
                        m_stopUISoundTimer = TimerSys.Instance.AddTimerEventByLeftTime( () =>
                            {
                                m_stopUISoundTimer = -1;
                                m_uiSource.Stop();
                            }, 10f );
                    }
                }
                else
                {
                    Debug.LogError( " missing " + currentSource.name );
                }
            }
        }
    }

    /// <summary>
    /// 停止播放ui声音
    /// </summary>
    /// <param name="soundsEnum"></param>
    public void StopPlaySounds(EnumUISounds soundsEnum)
    {
        // Stops m_uiSource only if it currently holds this enum's clip, so asking to stop sound A
        // leaves a playing sound B alone (and logs). It also cancels the pending 10 s auto-stop.
        if ( !isPlaySound )
            return;

        if ( Camera.main != null )
        {
            if ( m_uiSoundsDic.ContainsKey( soundsEnum ) )
            {
                AudioSource currentSource = m_uiSoundsDic[soundsEnum];

                // Compares clip objects, so this works only while the cached prefab source still
                // references the same clip that PlayCanStopSounds copied.
                if ( m_uiSource != null && currentSource != null && m_uiSource.clip == currentSource.clip )
                {
                    if ( m_stopUISoundTimer > 0 )
                    {
                        TimerSys.Instance.RemoveTimerEvt( m_stopUISoundTimer );
                        m_stopUISoundTimer = -1;
                    }
                    m_uiSource.Stop();
                }
                else
                {
                    Debug.LogError( " missing " + currentSource.name );
                }
            }
        }
    }

    /// <summary>
    /// 播放ui延时声音
    /// </summary>
    /// <param name="soundsEnum"></param>
    public void PlayDelaySounds(EnumUISounds soundsEnum)
    {
        // Queues a UI sound for LateUpdate instead of playing it now. Only uncached enums are
        // ignored, and a second call in the same frame overwrites the first, so at most one queued
        // UI sound plays.
        if ( !isPlaySound )
            return;

        if ( m_uiSoundsDic.ContainsKey( soundsEnum ) )
        {
            m_delayUISounds = soundsEnum;
        }
    }

    /// <summary>
    /// Queues a common sound and its volume for LateUpdate. As with UI sounds, the latest call in a
    /// frame wins. A vol of 1 means the prefab volume is used.
    /// </summary>
    public void PlayDelayCommonSounds(EnumCommonSounds soundsEnum, float vol = 1)
    {
        if ( !isPlaySound )
            return;

        if ( m_commonSoundsDic.ContainsKey( soundsEnum ) )
        {
            m_delayCommonSounds     = soundsEnum;
            m_delayCommonSoundVol   = vol;
        }
    }

    /// <summary>
    /// Flushes at most one queued sound per frame. A queued UI sound wins and returns early, so a
    /// common sound queued in the same frame waits until the next LateUpdate.
    /// </summary>
    protected void LateUpdate()
    {
        if ( m_delayUISounds != EnumUISounds.ES_Num )
        {
            //播放通用ui声音
            PlaySounds( m_delayUISounds );
            m_delayUISounds = EnumUISounds.ES_Num;
            // Clearing to ES_Num before returning keeps the same UI sound from replaying every
            // frame.
            return;
        }
        if ( m_delayCommonSounds != EnumCommonSounds.ES_Num )
        {
            PlaySounds( m_delayCommonSounds );
            m_delayCommonSounds = EnumCommonSounds.ES_Num;
            return;
        }
    }

    /// <summary>
    /// 播放战斗语音
    /// </summary>
    /// <param name="soundsEnum"></param>
    public void PlaySounds(EnumFightCommonSounds soundsEnum)
    {
        // One-shot fight sound at the camera, used after InitSounds has filled m_fightSoundsDic
        // for battle or world-boss scenes. It does nothing if the sound is off, the camera is
        // missing, or the enum is uncached.
        if ( !isPlaySound )
            return;

        if ( Camera.main != null )
        {
            if ( m_fightSoundsDic.ContainsKey( soundsEnum ) )
            {
                AudioSource currentSource = m_fightSoundsDic[soundsEnum];

                if ( currentSource != null )
                {
                    if ( currentSource.clip != null )
                    {
                        AudioSource.PlayClipAtPoint( currentSource.clip, Camera.mainCamera.transform.position,
                            currentSource.volume );
                    }
                }
            }
        }
    }

    /// <summary>
    /// Has the same checks and playback as PlaySounds(EnumFightCommonSounds).
    /// </summary>
    public void PlaySound(EnumFightCommonSounds soundsEnum)
    {
        if ( !isPlaySound )
        {
            return;
        }
        if ( Camera.main != null )
        {
            if ( m_fightSoundsDic.ContainsKey( soundsEnum ) )
            {
                AudioSource currentSource = m_fightSoundsDic[soundsEnum];

                if ( currentSource != null )
                {
                    if ( currentSource.clip != null )
                    {
                        AudioSource.PlayClipAtPoint(currentSource.clip, Camera.mainCamera.transform.position,
                            currentSource.volume);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Loops a fight sound on the shared m_uiCommonSource, so only one fight loop runs at a time,
    /// and a guide sound on that source replaces it.
    /// </summary>
    public void PlaySoundsLoop(EnumFightCommonSounds soundsEnum)
    {
        if ( !isPlaySound )
            return;

        if ( Camera.main != null )
        {
            if ( m_fightSoundsDic.ContainsKey( soundsEnum ) )
            {
                AudioSource currentSource = m_fightSoundsDic[soundsEnum];

                if ( currentSource != null )
                {
                    if ( currentSource.clip != null )
                    {
                        // The clip, volume and loop flag are copied from the cached prefab source
                        // so that the prefab is never played itself.
                        m_uiCommonSource.clip   = currentSource.clip;
                        m_uiCommonSource.volume = currentSource.volume;
                        m_uiCommonSource.loop   = true;
                        m_uiCommonSource.Play();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Stops m_uiCommonSource whatever clip it holds, provided the given enum has a cached clip. It
    /// does not check that this enum is the one looping.
    /// </summary>
    public void StopSoundsLoop(EnumFightCommonSounds soundsEnum)
    {
        if ( !isPlaySound )
            return;

        if ( Camera.main != null )
        {
            if ( m_fightSoundsDic.ContainsKey( soundsEnum ) )
            {
                AudioSource currentSource = m_fightSoundsDic[soundsEnum];

                if ( currentSource != null )
                {
                    if ( currentSource.clip != null )
                    {
                        // loop is cleared as well as Stop called, so a later Play on this source
                        // without setting loop does not loop by accident.
                        m_uiCommonSource.loop = false;
                        m_uiCommonSource.Stop();
                    }
                }
            }
        }
    }

    /// <summary>
    /// 同时播放公用ui声音
    /// </summary>
    /// <param name="soundsEnum"></param>
    public void PlaySounds(EnumCommonSounds soundsEnum)
    {
        // Unlike the other UI paths this does not require a main camera; it falls back to the
        // manager's own position. It consumes the shared volume override.
        if ( !isPlaySound )
            return;

        if ( m_commonSoundsDic.ContainsKey( soundsEnum ) )
        {
            AudioSource currentSource = m_commonSoundsDic[soundsEnum];

            if ( currentSource != null && currentSource.clip != null )
            {
                // Example: PlayDelayCommonSounds(x, 0.5f) leaves 0.5 here, so the clip plays at
                // 0.5. With the default 1 the prefab's volume is used instead. The 0.0001
                // tolerance treats values within float error of 1 as the default.
                float vol = m_delayCommonSoundVol;
                if ( Mathf.Abs( vol - 1 ) < 0.0001f )
                {
                    vol = currentSource.volume;
                }
                if ( Camera.main != null )
                {
                    AudioSource.PlayClipAtPoint( currentSource.clip, Camera.main.transform.position, vol );
                }
                else
                {
                    AudioSource.PlayClipAtPoint( currentSource.clip, transform.position, vol );
                }
                // Resetting means the override applies to exactly one sound, including a direct
                // call made before LateUpdate runs.
                m_delayCommonSoundVol = 1;
            }
            else
            {
                Debug.LogError( " soung missing " + currentSource.name );
            }
        }
    }

    /// <summary>
    /// 停止背景音乐
    /// </summary>
    public void StopBGMusic()
    {
        // Uses m_bgAudioSource without a null check, so this requires Init to have run.
        if ( m_bgAudioSource.isPlaying == true )
        {
            m_bgAudioSource.Stop();
        }
    }

    /// <summary>
    /// Pausing keeps the clip on the background source, so ResumeBGMusic can continue without
    /// reloading.
    /// </summary>
    public void PauseBGMusic()
    {
        if ( m_bgAudioSource.isPlaying )
            m_bgAudioSource.Pause();
    }

    /// <summary>
    /// Does nothing while music is off or voice chat is active. Otherwise it plays the clip already
    /// on the background source.
    /// </summary>
    public void ResumeBGMusic()
    {
        if ( !isPlayBG )
            return;
        if ( !m_bgAudioSource.isPlaying )
            m_bgAudioSource.Play();
    }

    /// <summary>
    /// Plays the main-city track straight away, without recording curBGM. If the load fails but an
    /// earlier track was cached, that earlier track is replayed instead.
    /// </summary>
    public void PlayBGMusicTemp()
    {
        string enumBgMusicStr = m_enumBgMusicName[(int)EnumSceneType.EST_MainCity];

        GameObject uiBgMusicObj =
            ResourceMgr.InitAsset( RessType.RT_BGSounds, enumBgMusicStr,
                RessStorgeType.RST_Never ) as GameObject;
        if ( uiBgMusicObj != null )
        {
            m_currentBgMusicSounds = uiBgMusicObj.GetComponent<AudioSource>();
        }

        if ( m_currentBgMusicSounds != null )
        {
            m_bgAudioSource.clip   = m_currentBgMusicSounds.clip;
            m_bgAudioSource.volume = m_currentBgMusicSounds.volume;
            m_bgAudioSource.loop   = true;
            m_bgAudioSource.Play();
        }
    }

    /// <summary>
    /// 播放背景音乐
    /// </summary>
    /// <param name="sceneType"></param>
    public void PlayBGMusic(EnumSceneType sceneType)
    {
        // curBGM is stored before the early returns so that turning music back on, or leaving
        // voice chat, restores the track last asked for.
        curBGM = sceneType;
        // Returns when music is off; m_bgAudioSource is null if Init has not run.
        if ( !isPlayBG )
            return;

        if ( m_bgAudioSource == null )
            return;
        // A world-boss scene uses the world-boss track only while WorldBossSys reports InFight. In
        // any other state it falls back to the battle-scene track.
        if ( sceneType == EnumSceneType.EST_WorldBoss && WorldBossSys.Instance.GetState() != WorldBossState.InFight )
        {
            sceneType = EnumSceneType.EST_BattleScene;
        }

        // The enum's integer value indexes m_enumBgMusicName, so EnumSceneType values used here
        // must fall within its four entries and in matching order.
        string enumBgMusicStr = m_enumBgMusicName[(int)sceneType];

        // The track is reloaded only when the cached prefab source's name differs from the wanted
        // name. Asking again for the track already cached falls to the resume branch below.
        if ( m_currentBgMusicSounds == null ||
             (m_currentBgMusicSounds != null && m_currentBgMusicSounds.name != enumBgMusicStr))
        {
            GameObject uiBgMusicObj =
                ResourceMgr.InitAsset( RessType.RT_BGSounds, enumBgMusicStr,
                    RessStorgeType.RST_Never ) as GameObject;
            if ( uiBgMusicObj != null )
            {
                m_currentBgMusicSounds = uiBgMusicObj.GetComponent<AudioSource>();
            }
            else
            {
                return;
            }
            if ( m_currentBgMusicSounds != null )
            {
                if ( m_currentBgMusicSounds.clip != null )
                {
                    m_bgAudioSource.clip   = m_currentBgMusicSounds.clip;
                    m_bgAudioSource.volume = m_currentBgMusicSounds.volume;
                    m_bgAudioSource.loop   = true;
                    m_bgAudioSource.Play();
                }
            }
        }
        else if ( m_currentBgMusicSounds.name == enumBgMusicStr )
        {
            // When the same track is requested, it plays again if stopped, and also when the
            // current clip has the particular name tested here.
            if (m_bgAudioSource.isPlaying == false || m_bgAudioSource.clip.name == "Newble_BGM_4")
            {
                m_bgAudioSource.Play();
            }
        }
    }

    /// <summary>
    /// 预加载播放声音
    /// </summary>
    /// <param name="soundNames"></param>
    /// <param name="sex">
    /// 1：男，2：女，默认 -1
    /// </param>
    public void PreLoadPlaySoundSounds(List<string> soundNames, int sex = -1, RessStorgeType storeType = RessStorgeType.RST_Never)
    {
        // Caches one AudioSource per name from RT_UICardSound under m_gameStateAudioDic, skipping
        // names already cached. A null list does nothing, and a name whose asset or component is
        // missing gets no entry.
        for ( int i = 0 ; soundNames != null && i < soundNames.Count ; ++i )
        {
            string stateKeyStr = soundNames[i];

            if ( !m_gameStateAudioDic.ContainsKey( stateKeyStr ) )
            {
                List<AudioSource> soundsLs = new List<AudioSource>();

                #region soundList

                //选择合适的音效
                GameObject go = ResourceMgr.InitAsset( RessType.RT_UICardSound, stateKeyStr,
                    storeType ) as GameObject;
                if ( go != null && go.GetComponent<AudioSource>() != null )
                {
                    soundsLs.Add( go.GetComponent<AudioSource>() );
                }
                #endregion

                if ( soundsLs.Count > 0 )
                {
                    m_gameStateAudioDic.Add( stateKeyStr, soundsLs );
                }
            }
        }
    }

    /// <summary>
    /// 预加载游戏内状态声音
    /// </summary>
    /// <param name="soundsNameLs"></param>
    /// <param name="sex">1：男，2：女，默认 -1</param>
    public void PreLoadGameStateSounds(List<string> soundsNameLs, int sex = -1, RessStorgeType storeType = RessStorgeType.RST_Never)
    {
        // Builds the variant lists that PlayGameStateSound picks from: the base sound plus
        // optional variants with the suffixes _1 to _5, each tried in the skill folder first and
        // the common folder second. Keys already cached are skipped, so repeated preloads cost no
        // further loads.
        for ( int i = 0 ; soundsNameLs != null && i < soundsNameLs.Count ; ++i )
        {
            string stateKeyStr = soundsNameLs[i];

            //去掉 副标题 并且性别为女，转换成女性化
            if ( sex == 2 && stateKeyStr.Contains( "male" ) && !stateKeyStr.Contains( "female" ) )
            {
                // The same male-to-female rewrite as in PlayGameStateSound, so the cached key
                // matches what playback will look up. Example: with sex 2, a name containing
                // "atk_male" is stored as "atk_female".
                stateKeyStr = stateKeyStr.Replace( "male", "female" );
            }


            if ( !m_gameStateAudioDic.ContainsKey( stateKeyStr ) )
            {
                List<AudioSource> soundsLs = new List<AudioSource>();

                #region soundList

                //选择合适的音效
                GameObject go = ResourceMgr.InitAsset( RessType.RT_SkillSounds, stateKeyStr,
                    storeType ) as GameObject;
                // The common folder is tried only when the skill lookup returned nothing. An
                // object found there without an AudioSource ends the search for this name.
                if ( go != null && go.GetComponent<AudioSource>() != null )
                {
                    soundsLs.Add( go.GetComponent<AudioSource>() );
                }
                else if(go == null)//战斗队列  从common文件夹中读取
                {
                    go = ResourceMgr.InitAsset( RessType.RT_CommonSounds, stateKeyStr,
                    storeType ) as GameObject;
                    if (go != null && go.GetComponent<AudioSource>() != null)
                    {
                        soundsLs.Add(go.GetComponent<AudioSource>());
                    }
                }


                // Variants are tried for the fixed suffixes 1 through 5, so one key can hold up to
                // six sources. Example: "x", "x_1" and "x_3" existing gives a list of three.
                for ( int j = 1 ; j <= 5 ; ++j ) //加载同组音效
                {
                    string strSound = stateKeyStr + "_" + j;
                    GameObject strGo = ResourceMgr.InitAsset( RessType.RT_SkillSounds, strSound,
                        storeType ) as GameObject;
                    if ( strGo != null && strGo.GetComponent<AudioSource>() != null )
                    {
                        soundsLs.Add( strGo.GetComponent<AudioSource>() );
                    }
                    else if(strGo == null)//战斗队列  从common文件夹中读取  
                    {
                        strGo = ResourceMgr.InitAsset( RessType.RT_CommonSounds, strSound,
                        storeType ) as GameObject;
                        if (strGo != null && strGo.GetComponent<AudioSource>() != null)
                        {
                            soundsLs.Add(strGo.GetComponent<AudioSource>());
                        }
                    }
                }
                #endregion

                // Keys with no loaded source stay out of the dictionary, so a later preload call
                // tries them again.
                if ( soundsLs.Count > 0 )
                {
                    m_gameStateAudioDic.Add( stateKeyStr, soundsLs );
                }
            }
        }
    }

    /// <summary>
    /// 游戏内状态声音
    /// </summary>
    /// <param name="sound"></param>
    /// <param name="sex">1：男，2：女，默认 -1</param>
    public void PlayGameStateSound( string sound, int sex = -1, bool isPlayerSound = false, Transform relationTrans = null )
    {
        // Plays one randomly chosen variant of a preloaded game-state sound as a one-shot at the
        // camera. It swaps to the female key for sex 2, drops repeats of a key within
        // MAX_REPET_TIME, and in real-time PVP lowers the volume with distance from the local
        // player.
        if ( !isPlaySound )
            return;

        //去掉 副标题 并且性别为女，转换成女性化
        string stateKeyStr;
        // "female" contains "male", so the check for "female" stops a key that is already female
        // from being rewritten again.
        if ( sex == 2 && sound.Contains( "male" ) && !sound.Contains( "female" ) )
        {
            stateKeyStr = sound.Replace( "male", "female" );
        }
        else
        {
            stateKeyStr = sound;
        }

        //判断是否有重复播放的情况，有就直接返回
        if ( m_repetSoundDic.ContainsKey( stateKeyStr ) )
        {
            return;
        }

        // The key is recorded before it is checked that the sound exists or will play, so even a
        // call that ends up silent blocks the same key until SysUpdate expires it.
        m_repetSoundDic.Add( stateKeyStr, GameRoot.m_gameTime );

        if ( m_gameStateAudioDic.ContainsKey( stateKeyStr ) )
        {
            List<AudioSource> soundsLs = m_gameStateAudioDic[stateKeyStr];
            if ( soundsLs.Count > 0 )
            {
                // For keys containing "male" (which includes "female") with more than one variant,
                // Random.Range(0, 100) returns 0 to 99 and values below 25 skip playback, so about
                // a quarter of such calls are silent.
                if ( soundsLs.Count > 1 && stateKeyStr.Contains( "male" ) && UnityEngine.Random.Range( 0, 100 ) < 25 )
                {
                    return;
                }
                // The integer Range excludes its upper bound, so every index from 0 to Count - 1
                // can be picked.
                int randIndex = UnityEngine.Random.Range( 0, soundsLs.Count );

                AudioSource currentSource = soundsLs[randIndex];

                if(currentSource != null && currentSource.clip != null)
                {
                    float soundVolume = currentSource.volume;
                    
                    // Distance falloff applies only when a source transform is passed and
                    // RealTimePVPSys reports the real-time PVP state, and only if the local player
                    // (found by CAccMgr's RID) has a GameObject.
                    if ( relationTrans != null && RealTimePVPSys.Instance.CheckIsRTPVPState() )
                    {
                        CRTPVPPlayerData player = RealTimePVPSys.Instance.m_data.GetPlayerByRid( CAccMgr.Instance.RID );
                        if ( player != null )
                        {
                            if ( player.m_gb != null )
                            {
                                float distance = Vector3.Distance( player.m_gb.transform.position, relationTrans.position );
                                // Linear falloff reaching zero at 20 units. Example: a prefab
                                // volume of 0.8 at distance 5 gives 0.8 × 0.75 = 0.6; at 25 units
                                // the result is -0.2, which Max clamps to 0.
                                soundVolume = soundVolume * ( 1 - distance / 20 );  
                                soundVolume = Mathf.Max( 0, soundVolume );
                            }
                        }
                    }

                    AudioSource.PlayClipAtPoint( currentSource.clip, Camera.mainCamera.transform.position,
                        soundVolume );
                }
            }
        }
    }

    /// <summary>
    /// Fills the caches a scene type needs and starts its music. Common sounds load once. During a
    /// game-state cutscene it stops music, loads guide sounds and returns. Otherwise it plays the
    /// scene's background music and loads fight and/or UI sounds for battle, main city, Dradera or
    /// world boss.
    /// </summary>
    public void InitSounds(EnumSceneType sceneType)
    {
        //公共音效
        if ( m_commonSoundsDic.Count == 0 )
        {
            // Runs only while the dictionary is empty. The bound of 8 matches the eight common
            // names, and index i is stored as (EnumCommonSounds)i, so a name that fails to load is
            // not retried after another one succeeds.
            for ( int i = 0 ; i < 8 && i < m_enumCommonSounds.Length; ++i )
            {
                string soundStr = m_enumCommonSounds[i];
                UnityEngine.Object soundObj = ResourceMgr.InitAsset( RessType.RT_UISounds, soundStr,
                    RessStorgeType.RST_Never );
                if ( soundObj != null )
                {
                    AudioSource audioObj = ( (GameObject)soundObj ).GetComponent<AudioSource>();
                    m_commonSoundsDic.Add( (EnumCommonSounds)i, audioObj );
                }
            }
        }

        // 剧情主线期间引导，只有多首背景音乐，其他全是ui声音
        if ( GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState &&
            CutSceneSys.Instance.CheckIsInCutScene() )
        {
            // The cutscene branch silences background music and skips PlayBGMusic, so curBGM keeps
            // its previous value.
            if ( m_bgAudioSource != null )
            {
                m_bgAudioSource.Stop();
            }

            InitCutSceneGuildSound();

            return;
        }

        // Music starts before the sound caches are loaded, so it does not wait for the synchronous
        // loads below.
        PlayBGMusic( sceneType );

        if ( sceneType == EnumSceneType.EST_BattleScene )
        {
            //副本战斗的话加载战斗声音
            for ( int i = 0 ; i < 33 && i < m_enumFightCommonSounds.Length; ++i )
            {
                // Only enums not yet cached are loaded, so repeated battle entries reuse earlier
                // loads.
                if ( !m_fightSoundsDic.ContainsKey( (EnumFightCommonSounds)i ) )
                {
                    string fightSoundStr = m_enumFightCommonSounds[i];

                    GameObject fightSoundObj =
                        ResourceMgr.InitAsset( RessType.RT_CommonSounds, fightSoundStr,
                            RessStorgeType.RST_Never ) as GameObject;
                    if ( fightSoundObj != null )
                    {
                        AudioSource fightSoundSources = fightSoundObj.GetComponent<AudioSource>();
                        m_fightSoundsDic.Add( (EnumFightCommonSounds)i, fightSoundSources );
                    }
                }
            }

            // Battle scenes load UI sounds as well only when RealTimePVPSys reports the
            // country-border case.
            if ( RealTimePVPSys.Instance.CheckIsCountryBorder() )
            {
                LoadCommonUISound();
            }
            return;
        }
        else if ( sceneType == EnumSceneType.EST_MainCity ||
             sceneType == EnumSceneType.EST_Dradera )
        {
            // Main city and Dradera need only UI sounds, loaded through the path that may split
            // into synchronous and queued parts.
            LoadCommonUISound();
            return;
        }
        else if ( sceneType == EnumSceneType.EST_WorldBoss )
        {

            // World boss loads every fight sound asset and caches only the missing ones, then
            // loads all 92 UI sounds synchronously, without the queued path.
            for ( int i = 0 ; i < 33 && i < m_enumFightCommonSounds.Length; ++i )
            {
                string fightSoundStr = m_enumFightCommonSounds[i];

                GameObject fightSoundObj =
                    ResourceMgr.InitAsset( RessType.RT_CommonSounds, fightSoundStr,
                        RessStorgeType.RST_Never ) as GameObject;
                if ( fightSoundObj != null )
                {
                    AudioSource fightSoundSources = fightSoundObj.GetComponent<AudioSource>();
                    if ( !m_fightSoundsDic.ContainsKey( (EnumFightCommonSounds)i ) )
                    {
                        m_fightSoundsDic.Add( (EnumFightCommonSounds)i, fightSoundSources );
                    }
                }
            }

            // Objects that fail to load are skipped with continue, so later names still load and
            // the enum positions stay fixed.
            for ( int i = 0 ; i < 92 && i < m_enumUISoundsName.Length; ++i )
            {
                string soundStr = m_enumUISoundsName[i];
                UnityEngine.Object soundObj = ResourceMgr.InitAsset( RessType.RT_UISounds, soundStr,
                    RessStorgeType.RST_Never );
                if ( soundObj == null )
                {
                    continue;
                }

                AudioSource audioObj = ( (GameObject)soundObj ).GetComponent<AudioSource>();
                if ( !m_uiSoundsDic.ContainsKey( (EnumUISounds)i ) )
                {
                    m_uiSoundsDic.Add( (EnumUISounds)i, audioObj );
                }
            }
        }
    }

    /// <summary>
    /// Loads the 39 guide sounds into m_guildSoundDic, unless CutSceneSys reports that the cutscene
    /// has already played. When TortaDorTools.CheckLoadAllAB is true, it loads some ranges now and
    /// the rest after CABLoadSys finishes a queued load.
    /// </summary>
    public void InitCutSceneGuildSound()
    {
        if (CutSceneSys.Instance.m_played)
        {
            return;
        }

        if (TortaDorTools.CheckLoadAllAB())
        {
            List<CABItemLoad> itemLoadLs = new List<CABItemLoad>();
            // Queues indices 1 to 38 for the queued load; index 0 is covered by the immediate load
            // below.
            for (int i = 1; i < 39; ++i)
            {
                string soundStr = m_guidlSoundName[i];
                CABItemLoad itemLoad =
                    new CABItemLoad( new RessKey( RessType.RT_GuideSounds, soundStr ),
                        RessStorgeType.RST_Never );
                itemLoadLs.Add( itemLoad );
            }

            // Indices 0 to 4 and 23 to 27 are cached at once, so those guide lines can play before
            // the queued load finishes.
            InitCutSceneSound(0, 5);
            InitCutSceneSound(23, 28);

            // The callback fills the remaining ranges, 28 to 38 and 5 to 22. Together with the two
            // immediate calls, every index from 0 to 38 ends up attempted exactly once.
            CABLoadSys.Instance.StartLoadAync( itemLoadLs, delegate
            {
                InitCutSceneSound( 28, 39 );
                InitCutSceneSound( 5, 23 );
            } ); 
        }
        else
        {
            // Without that condition, all 39 entries load synchronously using the default range.
            InitCutSceneSound();
        }
    }

    /// <summary>
    /// Loads guide names for indices minNum up to, but not including, maxNum, caching each as
    /// (GuideSoundType)i. The default 39 equals the array length, and nothing else bounds maxNum.
    /// </summary>
    private void InitCutSceneSound(int minNum = 0, int maxNum = 39)
    {
        for ( int i = minNum ; i < maxNum ; ++i )
        {
            string soundStr = m_guidlSoundName[i];
            UnityEngine.Object soundObj = ResourceMgr.InitAsset( RessType.RT_GuideSounds, soundStr,
                RessStorgeType.RST_Never );
            if ( soundObj != null )
            {
                AudioSource audioObj = ( (GameObject)soundObj ).GetComponent<AudioSource>();
                // Existing keys are kept, so overlapping ranges or a second call do not throw on
                // Add.
                if ( !m_guildSoundDic.ContainsKey( (GuideSoundType)i ) )
                {
                    m_guildSoundDic.Add( (GuideSoundType)i, audioObj );
                }
            }
        }
    }

    /// <summary>
    /// Fills m_uiSoundsDic. When TortaDorTools.CheckLoadAllAB is true, the first ten entries load
    /// now and names from index 11 on are queued with CABLoadSys, then cached in its callback.
    /// Otherwise all entries load synchronously.
    /// </summary>
    private void LoadCommonUISound()
    {
        if ( TortaDorTools.CheckLoadAllAB() )
        {
            List<CABItemLoad> itemLoadLs = new List<CABItemLoad>();
            InitCommonUISound(0, 10);
            // Both the cap of 92 and the array length bound the queue, so it cannot index past
            // m_enumUISoundsName.
            for ( int i = 11 ; i < 92 && i < m_enumUISoundsName.Length ; ++i )
            {
                CABItemLoad itemLoad =
                    new CABItemLoad( new RessKey( RessType.RT_CommonSounds, m_enumUISoundsName[i] ),
                        RessStorgeType.RST_Never );
                itemLoadLs.Add( itemLoad );
            }
            // The callback starts at 11 and uses the default maxNum of 92.
            CABLoadSys.Instance.StartLoadAync( itemLoadLs, delegate
            {
                InitCommonUISound(11);
            } );
        }
        else
        {
            InitCommonUISound();
        }
    }

    /// <summary>
    /// Loads UI names from begin up to maxNum, capped at the array length, and caches each as
    /// (EnumUISounds)i. Null or unnamed objects are skipped, and existing keys are kept.
    /// </summary>
    private void InitCommonUISound(int begin = 0 ,int maxNum = 92)
    {
        for ( int i = begin ; i < maxNum && i < m_enumUISoundsName.Length ; ++i )
        {
            string soundStr = m_enumUISoundsName[i];
            UnityEngine.Object soundObj = ResourceMgr.InitAsset( RessType.RT_UISounds, soundStr,
                RessStorgeType.RST_Never );
            if ( soundObj == null )
            {
                continue;
            }
            else
            {
                if ( !string.IsNullOrEmpty( soundObj.name ) )
                {
                    AudioSource audioObj = ( (GameObject)soundObj ).GetComponent<AudioSource>();
                    if ( !m_uiSoundsDic.ContainsKey( (EnumUISounds)i ) )
                    {
                        m_uiSoundsDic.Add( (EnumUISounds)i, audioObj );
                    }
                }
            }
        }
    }

    /// <summary>
    /// 播放player 声音
    /// </summary>
    /// <param name="soundId">
    /// 声音id
    /// </param>
    public void PlayPlayerSound(int soundId, int profession)
    {
        //根据sounds id  和当前战斗角色的professiogn 播放声音
        //根据播报战斗语音
        ResBattleSound resHeroSounds =
            (ResBattleSound)ResourceSys.Instance.GetEntry<ResBattleSoundList>( soundId );

        // Picks a random sound name from the battle-sound table entry for soundId and this
        // profession, then plays it through PlayGameStateSound. Nothing plays if the entry is
        // missing or the list is empty. profession must be a valid index into the profession list,
        // because only that list's Count is checked.
        List<string> soundIDs = new List<string>();

        if ( resHeroSounds != null )
        {
            if ( resHeroSounds.profession.Count != 0
                 && resHeroSounds.profession[profession].sound.Count != 0 )
            {
                soundIDs.AddRange( resHeroSounds.profession[profession].sound );
            }

            if ( soundIDs.Count != 0 )
            {
                int randIndex = UnityEngine.Random.Range( 0, soundIDs.Count );

                if ( !string.IsNullOrEmpty( soundIDs[randIndex] ) )
                {
                    // profession is passed in the sex position, so a profession value of 2
                    // triggers the male-to-female key rewrite in PlayGameStateSound.
                    instance.PlayGameStateSound( soundIDs[randIndex], profession, true );
                }
            }
        }
    }

    /// <summary>
    /// Creates the "VoiceSound" child on first use. Both guide-sound overloads call this before
    /// touching m_voiceCommonSource.
    /// </summary>
    private void CheckVoiceSource()
    {
        if ( m_voiceCommonSource == null )
        {
            GameObject go = new GameObject( "VoiceSound" );
            go.transform.parent  = this.transform;
            m_voiceCommonSource  = go.AddComponent<AudioSource>();
        }
    }

    /// <summary>
    /// Plays a cached guide sound only while in a game-state cutscene, and returns the clip length
    /// so callers can time the next step. It returns 0 when nothing plays, so a 0 result means
    /// either a skipped call or an empty clip.
    /// </summary>
    public float PlayGuideSound( GuideSoundType sound, Action cb = null)
    {
        if ( !isPlaySound )
        {
            return 0;
        }
        if ( GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState
             && CutSceneSys.Instance.CheckIsInCutScene() )
        {
            if ( m_guildSoundDic.ContainsKey( sound ) )
            {
                AudioSource source = null;
                // Indices above 23, the s-prefixed dialogue entries, use the voice source, while
                // lower indices share m_uiCommonSource with looping fight sounds. Each source
                // plays one clip, so a new line cuts off the previous one on the same source.
                if ( (int)sound > 23 )
                {
                    CheckVoiceSource();
                    source = m_voiceCommonSource;
                }
                else
                {
                    source = m_uiCommonSource;
                }

                AudioSource tmpGuildSound = m_guildSoundDic[sound];
                if ( tmpGuildSound != null )
                {
                    source.clip   = tmpGuildSound.clip;
                    source.volume = tmpGuildSound.volume;
                    source.Play();
                    if ( cb != null )
                    {
                        // cb is scheduled for the clip's length. Example: a 2.5 s line returns
                        // 2.5, and cb fires 2.5 s later even if another guide sound replaces this
                        // one first.
                        TimerSys.Instance.AddTimerEventByLeftTime(()=>cb(), tmpGuildSound.clip.length);
                    }
                    // This reads source.clip, which was just copied from tmpGuildSound.clip, so it
                    // equals the length the callback was scheduled with. A null clip would throw
                    // here.
                    return source.clip.length;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Plays a guide sound by name on the voice source without the cutscene check and without
    /// caching in this class. It loads with RST_Always on every call.
    /// </summary>
    public void PlayGuideSound(string sound)
    {
        if ( !isPlaySound )
        {
            return;
        }
        // Returns silently for a missing prefab or one without an AudioSource; the voice source is
        // created only after both checks pass.
        GameObject prefab = ResourceMgr.InitAsset( RessType.RT_GuideSounds, sound, RessStorgeType.RST_Always ) as GameObject;
        if ( prefab == null )
        {
            return;
        }
        AudioSource aud = prefab.GetComponent<AudioSource>();
        if ( aud == null )
        {
            return;
        }
        CheckVoiceSource();
        m_voiceCommonSource.clip   = aud.clip;
        m_voiceCommonSource.volume = aud.volume;
        m_voiceCommonSource.Play();
    }

    /// <summary>
    /// Plays one plot line at a time on the plot source. Asking for the line already playing keeps
    /// it going instead of restarting it, and any other request stops the current line first.
    /// </summary>
    public void PlayPlotSound(string sound)
    {
        if (!isPlaySound)
        {
            return;
        }
        if (m_plotAudioSource == null)
        {
            return;
        }
        // The match is on clip name, so a different asset whose clip has the same name also counts
        // as already playing.
        if (m_plotAudioSource.isPlaying)
        {
            if (m_plotAudioSource.clip != null && m_plotAudioSource.clip.name == sound)
            {
                return;
            }
            m_plotAudioSource.Stop();
        }

        // Loading happens after the stop, so if the load fails the plot source is left silent.
        GameObject prefab =
            ResourceMgr.InitAsset(RessType.RT_UICardSound, sound, RessStorgeType.RST_Always) as GameObject;
        if (prefab != null)
        {
            AudioSource aud = prefab.GetComponent<AudioSource>();
            if (aud != null && aud.clip != null)
            {
                m_plotAudioSource.clip   = aud.clip;
                m_plotAudioSource.volume = aud.volume;
                m_plotAudioSource.Play();
            }
        }
    }

    /// <summary>
    /// Returns the cached source for a scene sound type, loading and caching it on first use. It
    /// returns null for out-of-range types, a missing prefab, or a prefab without an AudioSource.
    /// It ignores isPlaySound, so StopSceneSoundLoop can still find the source when sound is off.
    /// </summary>
    public AudioSource LoadSceneSound(EnumSceneSoundType soundType)
    {
        AudioSource source = null;
        if (m_sceneSoundDic.TryGetValue(soundType, out source))
        {
            return source;
        }
        else
        {
            int sound = (int) soundType;
            // The cast enum is range-checked because m_sceneSoundName is indexed directly by it.
            if (sound < 0 || sound >= m_sceneSoundName.Length)
            {
                return null;
            }
            string soundName = m_sceneSoundName[(int) soundType];
            GameObject prefab = ResourceMgr.InitAsset(RessType.RT_SceneSound, soundName, RessStorgeType.RST_Always) as GameObject;
            if (prefab == null)
            {
                return null;
            }
            source = prefab.GetComponent<AudioSource>();
            // Only a non-null source is cached, so a prefab without an AudioSource is loaded again
            // on every call.
            if (source != null)
            {
                if (m_sceneSoundDic.ContainsKey(soundType))
                {
                    m_sceneSoundDic[soundType] = source;
                }
                else
                {
                    m_sceneSoundDic.Add(soundType, source);
                }
            }
        }
        return source;
    }

    /// <summary>
    /// One-shot scene sound at the camera, which overlaps freely with other one-shots and with the
    /// scene loop.
    /// </summary>
    public void PlaySceneSound(EnumSceneSoundType soundType)
    {
        if (!isPlaySound)
        {
            return;
        }
        if (Camera.main == null)
        {
            return;
        }
        AudioSource aud = LoadSceneSound(soundType);
        if (aud != null && aud.clip != null)
        {
            AudioSource.PlayClipAtPoint( aud.clip, Camera.main.transform.position, aud.volume );
        }
    }

    /// <summary>
    /// Loops a scene sound on the single m_sceneSource, so starting a second loop replaces the
    /// first. UnloadSounds or StopSceneSoundLoop ends it.
    /// </summary>
    public void PlaySceneSoundLoop(EnumSceneSoundType soundType)
    {
        if (!isPlaySound)
        {
            return;
        }
        if (Camera.main == null)
        {
            return;
        }
        AudioSource aud = LoadSceneSound(soundType);
        if (aud != null && aud.clip != null)
        {
            // Settings are copied from the cached prefab source, as in the other loop paths, so
            // the prefab itself never plays.
            m_sceneSource.clip   = aud.clip;
            m_sceneSource.volume = aud.volume;
            m_sceneSource.loop   = true;
            m_sceneSource.Play();
        }
    }

    /// <summary>
    /// Stops the scene loop only when it is playing this type's clip, compared by clip name, so
    /// stopping another type does not cut the current loop.
    /// </summary>
    public void StopSceneSoundLoop(EnumSceneSoundType soundType)
    {
        AudioSource aud = LoadSceneSound(soundType);
        // Reading m_sceneSource here creates the child source if it does not exist yet, so the
        // null check on it always passes.
        if (m_sceneSource != null && aud != null && m_sceneSource.clip != null && aud.clip != null && m_sceneSource.clip.name == aud.clip.name)
        {
            m_sceneSource.loop = false;
            m_sceneSource.Stop();
        }
    }
}
