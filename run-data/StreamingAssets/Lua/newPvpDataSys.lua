-- newPvpDataSys: the new PvP modes' basic data from the server: the player's rank, score and whether the
-- player sits in a PvP room (while so, other invitations are held back).
newPvpDataSys = newPvpDataSys or {}
local T = tortadorLuaTool

newPvpDataSys.m_basic = { rank = 0, score = 0 }
newPvpDataSys.m_inRoom = false

newPvpDataSys.m_lastResult = nil

function newPvpDataSys.Init()
    T.OnNotify("pvp_room", function(data) newPvpDataSys.m_inRoom = data.in_room == true end)
    local events = T.Wrap():EventSys_GetInstance()
    events:AddHander(EEventType.RTBattle_Result, function(id, text)
        newPvpDataSys.OnBattleResult(T.FromLiteral(text))
    end)
    -- The room's battle begins (SC_LOGIC_CMD_BATTLE_START_PUSH with its PvP server): the room's window closes (the server
    -- took the fighters out of the room) and the battle system connects there (RTBattle_Begin: the ip and the port).
    T.Net():registerMsgDeal(tortador.CS_CMD.SC_LOGIC_CMD_BATTLE_START_PUSH, function(msg)
        T.CloseLuaWindow("new_pvp_team_ui_window")
        T.AddEventNow("RTBattle_Begin", msg.body.battleStartPush.ip, msg.body.battleStartPush.port)
    end)
    -- A kill's tip in the battle (MultiPlayerPVPBaseSys.HandleKillNotice) shows on the battle's panel.
    events:AddHander(EEventType.RTBattle_PlayComboKillTips, function(id, text)
        if new_pvp_play_ui_window and new_pvp_play_ui_window.m_win then
            new_pvp_play_ui_window.ShowKillTips(text)
        end
    end)
    -- The battle's end (SC_PVP_CMD_BATTLE_COUNT_DOWN, CBattlePVPSys: its seconds left) shows on the battle's panel.
    events:AddHander(EEventType.RTBattle_WarEnd, function(id, text)
        if new_pvp_play_ui_window and new_pvp_play_ui_window.m_win then
            new_pvp_play_ui_window.ShowTimeLeft(tonumber(text))
        end
    end)
    events:AddHander(EEventType.RTBattle_ERRNO_BATTLE_NO_ROOM, function(id, textID)
        newPvpDataSys.m_inRoom = false
        T.CloseLuaWindow("new_pvp_team_ui_window")
        T.Tips(T.Text(textID))
    end)
end

-- A battle's end (the members' kills, deaths and new scores): the room is left and the rank asked anew.
function newPvpDataSys.OnBattleResult(result)
    newPvpDataSys.m_lastResult = result
    newPvpDataSys.m_inRoom = false
    local rid = T.Acc().RID
    for _, m in ipairs(result and result.members or {}) do
        if m.rid == rid then
            newPvpDataSys.m_basic.rank = m.new_rank
            newPvpDataSys.m_basic.score = m.new_rank_score
        end
    end
    if new_pvp_play_ui_window and new_pvp_play_ui_window.m_win then
        new_pvp_play_ui_window.ShowResult(result)
    end
end

-- Enters a team room of the new PvP mode (the server keeps it until the battle or leaving).
function newPvpDataSys.SendEnterRoom(cb)
    T.Send("pvp_room_enter", {}, function(data, err)
        if data then newPvpDataSys.m_inRoom = data.in_room == true end
        if cb then cb(data, err) end
    end)
end

function newPvpDataSys.SendLeaveRoom(cb)
    T.Send("pvp_room_leave", {}, function(data, err)
        if data then newPvpDataSys.m_inRoom = data.in_room == true end
        if cb then cb(data, err) end
    end)
end

function newPvpDataSys.Reset()
    newPvpDataSys.m_basic = { rank = 0, score = 0 }
    newPvpDataSys.m_inRoom = false
end

function newPvpDataSys.ReqInfo(cb)
    T.Send("pvp_info", {}, function(data)
        if data then
            newPvpDataSys.m_basic = data.basic or newPvpDataSys.m_basic
            newPvpDataSys.m_inRoom = data.in_room == true
            newPvp1v1Sys.OnInfo(data.one or {})
        end
        if cb then cb(data) end
    end)
end

function newPvpDataSys.IsInPvpRoom()
    return newPvpDataSys.m_inRoom
end

function newPvpDataSys.GetCurBasicInfo()
    return newPvpDataSys.m_basic
end
