/*
 * Records snapshots of the local player's attack breakdown during a fight, hands the retained ones
 * to the battle-over request, and leaves the fight on an illegal-attack or illegal-time event.
 * SysUpdate takes a snapshot every 3 seconds of real time while a fight runs, and
 * PlayerInSceneOver forces one. AddAttCheck appends each snapshot to m_atkCheckLs and keeps up to
 * ten in m_finishSendLs. HandleBattleOver copies m_finishSendLs into the outgoing package together
 * with the timer heartbeat. Reset, leaving a fight, a weapon switch, or an attribute change in a
 * country-border match clears the pending list.
 */
using System;
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;

public class CAttCheckSys : ISystem
{
    public static CAttCheckSys Instance;
    /// <summary>
    /// Snapshots gathered since the last clear; reaching ten of them, or a forced check, calls
    /// SendCheckLs.
    /// </summary>
    private List<atk_info> m_atkCheckLs = new List<atk_info>();
    /// <summary>
    /// Holds at most ChecK_NUM snapshots for the battle-over request. Only Reset or being outside a
    /// fight empties it.
    /// </summary>
    private List<atk_info> m_finishSendLs = new List<atk_info>();
    private float m_lastCheckTime = 0f;
    /// <summary>
    /// Seconds of real time between two snapshots in SysUpdate.
    /// </summary>
    private float m_checkOffsetTime = 3f;
    private const int ChecK_NUM = 10; //累积10条
    public override void Init()
    {
        base.Init();
        Instance = this;

        // Both lists are pre-sized to 100 here and again after every full clear.
        m_atkCheckLs.Capacity = 100;
        m_finishSendLs.Capacity = 100;
        //注册攻击不合法事件监听
        EventSys.Instance.AddHander(EEventType.AttUnlegalEvt, (eventid, p1, p2) =>
            {
                // This handler shows the error window for the illegal-attack event; a second
                // handler for the same event, registered below, exits the fight.
                HandleErrorWindow.m_contentID = 61025;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 106);
                return;
            }
        );



        //注册玩家加载完成事件
        EventSys.Instance.AddHander(EEventType.PlayerInSceneOver, (eventid, p1, p2) =>
            {
                AddAttCheck(true);
            }
        );
        EventSys.Instance.AddHander(EEventType.UI_Msg_AttackCombatValueChange, OnAttrChanged);
        EventSys.Instance.AddHander(EEventType.UI_Msg_Attack, OnWeaponSwitched);

        EventSys.Instance.AddHander(EEventType.TimeUnlegalEvt, (EEventType eventID, object p1, object p2) =>
            {
                ExitGame();
            }
            );
        EventSys.Instance.AddHander(EEventType.AttUnlegalEvt, (EEventType eventID, object p1, object p2) =>
            {
                ExitGame();
            }
            );
    }

    public override void Reset()
    {
        base.Reset();
        m_atkCheckLs.Clear();
        m_finishSendLs.Clear();
        m_atkCheckLs.Capacity = 100;
        m_finishSendLs.Capacity = 100;
    }

    //UpdateSys中调用战斗中才需要每隔3秒算一次属性
    public override void SysUpdate()
    {
        base.SysUpdate();
        if (GameRoot.Instance.CheckNowIsInFight() && !GameState.CheckHasGameOver())
        {
            // realtimeSinceStartup ignores Time.timeScale, so slowed game time does not stretch
            // the interval. m_lastCheckTime starts at 0, so once 3 seconds of the session have
            // passed, the first fight tick takes a snapshot at once.
            if (Time.realtimeSinceStartup - m_lastCheckTime >= m_checkOffsetTime)
            {
                m_lastCheckTime = Time.realtimeSinceStartup;
                AddAttCheck(false);
            }
        }
        else
        {
            // Outside a fight, or once the game is over, both lists are dropped so the next fight
            // starts empty.
            m_atkCheckLs.Clear();
            m_finishSendLs.Clear();
            m_atkCheckLs.Capacity = 100;
            m_finishSendLs.Capacity = 100;
        }
    }

    //属性变化，城战的数据要删除
    private void OnAttrChanged(EEventType eventid, object p1, object p2)
    {
        if (RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            m_atkCheckLs.Clear();
        }
    }

    //切换武器，数据要删除
    private void OnWeaponSwitched(EEventType eventid, object p1, object p2)
    {
        // p1 must be a boxed SkillMessageType; only ChangeWeapon1 clears the pending snapshots.
        SkillMessageType _msgType = (SkillMessageType)p1;
        if (_msgType != SkillMessageType.ChangeWeapon1)
        {
            return;
        }
        m_atkCheckLs.Clear();
    }

    #region 攻击检查
    private void AddAttCheck(bool forceSend)
    {
        // No snapshot is taken during a cut scene, even when forced.
        if (CutSceneSys.Instance.CheckIsInCutScene())
            return;
        atk_info info = new atk_info();
        CreatureData attData = CPlayer.GetSelf();
        //攻击计算，没8条数值 累积+百分比(需要*100 服务器不接受小数点)
        //所有各系统/物品对破甲的加成(char.dat-特殊破防 + equip.dat-特殊 + 图鉴 + devote.dat 天赋
        int buffAtk = (int)attData.GetFloatAttributeValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.BuffEffect);
        // base_atk is always 0; the original attack goes into list_atk[0] instead.
        info.base_atk = 0;
        info.buff_atk_value = buffAtk;
        // Example: a total of 0.125 is scaled and truncated to 12.
        info.buff_atk_per = (int)(attData.GetFloatAttributeValue(CreatureAttributeType.BuffDamageAdd, CreatureAttributeValueType.Total) * 100);
        int baseAtk = (int)attData.GetFloatAttributeValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Original);
        // list_atk is positional: 17 entries in fixed order, with 0 kept in unused slots. Adding,
        // removing or reordering an entry shifts every later slot. Index 0 is the original attack,
        // which the retention step below compares.
        info.list_atk.Add(baseAtk);
        info.list_atk.Add(0);//增幅 <<太高等级会溢出
        // Each card part is truncated before summing, e.g. 10.6 + 20.6 + 5.6 gives 35, not 36.
        int card = (int)attData.GetFloatAttributeValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.CardWeaponAttribute) +
                (int)attData.GetFloatAttributeValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.CardWakeUpAttribute) +
                (int)attData.GetFloatAttributeValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.CardAdvanceAttribute);
        info.list_atk.Add(card); //卡片攻击

        int weapon = (int)attData.GetFloatAttributeValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.WeaponValue);
        info.list_atk.Add(weapon); //完启 ---武器攻击力
        int avatar = (int)attData.GetFloatAttributeValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Avatar);
        info.list_atk.Add(avatar); // 完启 --换装
        float atkbase_out = attData.GetFloatAttributeValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Original);
        // CardBroAdd is a factor on the original attack, e.g. 0.05 with attack 2000 gives 100.
        int broAdd = (int)(attData.GetFloatAttributeValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.CardBroAdd) * atkbase_out);
        info.list_atk.Add(broAdd); //完启 --同星
        info.list_atk.Add(0); //祭魂增幅
        int phalanxAdd = (int)attData.GetFloatAttributeValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.PhalanxAdd);

        info.list_atk.Add(phalanxAdd); //--斗阵额外增幅
        int equip = (int)attData.GetFloatAttributeValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Equip);
        info.list_atk.Add(equip); //完启 --神装增幅
        int constellation = (int)attData.GetFloatAttributeValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Constellation);
        info.list_atk.Add(constellation); //完启 -- 星座
        info.list_atk.Add(0);//常数
        int skin = (int)attData.GetFloatAttributeValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.FuWenAdd);
        info.list_atk.Add(skin); // 完启皮肤
        int title = (int)attData.GetFloatAttributeValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.TitleAdd);
        info.list_atk.Add(title); //称号
        int wing = (int)attData.GetFloatAttributeValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Wing);
        info.list_atk.Add(wing);// 翅膀 *
        int peerage = (int)attData.GetFloatAttributeValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.PeerageAdd);
        info.list_atk.Add(peerage);// 爵位属性*
        info.list_atk.Add(0);//内功
        int mount = (int)attData.GetFloatAttributeValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.MountAdd);
        info.list_atk.Add(mount);// 坐骑属性 *
        m_atkCheckLs.Add(info);
        // The snapshot is appended before this check, so the tenth snapshot itself triggers
        // SendCheckLs.
        if (m_atkCheckLs.Count >= ChecK_NUM || forceSend)
            SendCheckLs();

        // Until ten are held, every snapshot is kept. After that, the scan removes the first held
        // snapshot whose list_atk[0] is lower and appends the new one at the end; e.g. held bases
        // 500, 800, … and a new 600 drop the 500. If none is lower, the new one is discarded, so
        // the count stays at ten.
        if (m_finishSendLs.Count < ChecK_NUM)
            m_finishSendLs.Add(info);
        else
        {
            for (int i = 0; i < m_finishSendLs.Count; i++)
            {
                if (m_finishSendLs[i].list_atk[0] < info.list_atk[0])//最大的保留下来
                {
                    m_finishSendLs.RemoveAt(i);
                    m_finishSendLs.Add(info);
                    break;
                }
            }
        }
    }

    private void SendCheckLs()
    {
    }

    /// <summary>
    /// Copies the retained snapshots in their current order; with none retained the request has an
    /// empty atks list.
    /// </summary>
    private CSRoleAtkCheckReq GetAtkCheck()
    {
        CSRoleAtkCheckReq _req = new CSRoleAtkCheckReq();
        for (int i = 0; i < m_finishSendLs.Count; i++)
        {
            _req.atks.Add(m_finishSendLs[i]);//10条
        }
        return _req;
    }

    /// <summary>
    /// Fills the battle-over body in place with the retained attack snapshots and the TimerSys
    /// heartbeat.
    /// </summary>
    public void HandleBattleOver(ref tortador.CSPackageBody body)
    {
        body.roleAtkcheckReq = GetAtkCheck();
        body.heartbeat = TimerSys.Instance.GetTimeHeart();
    }

    //<<退出游戏发给各自游戏服务器的数据
    private void sendExitNetMsg()
    {
        // The fight type decides the request: a guild dungeon reports a finish, and every other
        // fight type sends a quit.
        if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Guild_FuBen)
        {
            CSPackageBody _body = new CSPackageBody();
            CSGuildPworldFinishReq _req = new CSGuildPworldFinishReq();
            GuildSys.CGuildFuBenLevel _curStage = GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel();
            _req.mapID = _curStage.m_ID;
            // The finish is reported with boss_hp 0 and type 2.
            _req.boss_hp = 0;
            _req.type = 2;
            _body.guildPworldFinishReq = _req;
            CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_FINISH, _body,
                (msg) =>
                {
                    //刷新这个本地副本的层数
                    GuildSys.CGuildFuBenLevel _curLevel = GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel();
                    // The schedules are divided by 100 as floats, e.g. 4500 becomes 45. The
                    // current guild level is read again inside this callback, at response time,
                    // not when the request was built.
                    SCGuildPworldFinishRsp _rsp = msg.body.guildPworldFinishRsp;
                    GameRoot.GetGameSystem<GuildSys>().updateGuildFuBenLevel(_curLevel.m_cityIndex, _curLevel.m_stage, _rsp.curr_map_schedule / 100f, _rsp.curr_boss_hp);
                    //刷新城池进度
                    GameRoot.GetGameSystem<GuildSys>().UpdateCityStatus(_curLevel.m_cityIndex, 1, _rsp.curr_city_schedule / 100f);
                    //扣除副本次数
                    GameRoot.GetGameSystem<GuildSys>().SubTodayFightTime(1);
                },
                null, false, false, null, true);
        }

            //副本，航海，镇妖
        else
        {
            CSPackageBody _body = new CSPackageBody();
            CSPworldQuitReq _req = new CSPworldQuitReq();
            _req.type = (int)GameRoot.GetGameSystem<CFightInfoSys>().getFightType();
            if (CFightInfoSys.Instance.getFightType() == FightType.TYPE_Fuben)
            {
                // For a normal dungeon the helper friend's ID is sent only when friend help was
                // used. Otherwise, and for all other types, -1 is sent.
                _req.friendRid = CBaseGameType.m_useFriendHelp == false ? -1 : FriendSys.getInstance().GetcurrentFriendID();
            }
            else
            {
                _req.friendRid = -1;
            }
            _body.pworldQuitReq = _req;
            // The quit response is ignored.
            CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_PWORLD_QUIT, _body,
                (msg) =>
                {
                    // do nothing
                },
                null, true, false, null, true);
        }
    }

    public void ExitGame()
    {
        // The exit request is built before resetFightType below, because sendExitNetMsg reads the
        // current fight type to choose the request.
        sendExitNetMsg();
        GameRoot.GetGameSystem<DropItemsMgr>().SwitchOff();
        //重置战斗状态
        if (CFightInfoSys.Instance.getFightType() == FightType.TYPE_Fuben)
        {
            JumpTriggerBoxColider.isJumping = false;
            if (CBaseGameType.m_useFriendHelp == false)//没使用助战的话要强行释放
            {
                if (FriendSys.getInstance() != null)
                {
                    // A friend is released and the help state reset only for an ID of 0 or more.
                    if (FriendSys.getInstance().GetcurrentFriendID() >= 0)
                    {
                        FriendSys.getInstance().UnUseFriends(FriendSys.getInstance().GetcurrentFriendID());
                        FriendSys.getInstance().ResetFriendHelp();
                    }
                }
            }
        }

        SceneManager.Instance.ReturnLastScene();
        GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();

        // Every exit through here is reported as a level failure with the ExitLv reason.
        EventSys.Instance.AddEventNow(EEventType.LevelFail, DataEyeSys.EnumLevelFailError.ELTE_ExitLv, null);

        Time.timeScale = 1.0f;   //缓动动作时间停止，否则等调用gc时会停止执行时的正常时间
    }//<<ExitGame

    #endregion
}
