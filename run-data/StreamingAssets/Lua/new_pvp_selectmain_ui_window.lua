-- new_pvp_selectmain_ui_window: the new PvP modes' entrance: the player's rank and one-on-one stage, the
-- rule window, and the team room.
new_pvp_selectmain_ui_window = new_pvp_selectmain_ui_window or {}
local T = tortadorLuaTool
local W = new_pvp_selectmain_ui_window

function W.CreateWindow(win)
    W.m_win = win
end

function W.InitWindow(open, state)
    if not open then return end
    W.Refresh()
    newPvpDataSys.ReqInfo(function() if W.m_win then W.Refresh() end end)
end

function W.Refresh()
    T.Label(W.m_win, "lbl_rank", newPvpDataSys.GetCurBasicInfo().rank)
    T.Label(W.m_win, "lbl_1v1_rank", newPvp1v1Sys.GetMyPvp1v1Rank())
    T.Label(W.m_win, "lbl_1v1_stage", newPvp1v1Sys.GetMyPvp1v1StageStr())
end

function W.HandleWidgetClick(go)
    local name = go.name
    if name == "btn_close" then
        T.CloseLuaWindow("new_pvp_selectmain_ui_window")
    elseif name == "btn_rule" then
        -- the rule window's team PvP page (2) shows the rank, its one-on-one page (3) the stage
        T.Wrap():TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.pvp_rule_ui_window, true, 2, "")
    elseif name == "btn_rule_1v1" then
        T.Wrap():TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.pvp_rule_ui_window, true, 3, "")
    elseif name == "btn_team" then
        newPvpDataSys.SendEnterRoom(function(data)
            if data then T.OpenLuaWindow("new_pvp_team_ui_window", 0) end
        end)
    end
end

function W.ClearMemory()
    W.m_win = nil
end
