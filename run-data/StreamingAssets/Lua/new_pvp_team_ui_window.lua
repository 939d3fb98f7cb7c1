-- new_pvp_team_ui_window: the team room of the new PvP mode: the player sits in it (other invitations wait)
-- until leaving; a room the server has closed shuts the window (newPvpDataSys).
new_pvp_team_ui_window = new_pvp_team_ui_window or {}
local T = tortadorLuaTool
local W = new_pvp_team_ui_window

function W.CreateWindow(win)
    W.m_win = win
end

function W.InitWindow(open, state)
    if not open then return end
    W.m_win:SetLabel(W.m_win:GetTrans("lbl_self"), T.Acc().Name or "")
    W.m_win:SetLabel(W.m_win:GetTrans("lbl_rank"), tostring(newPvpDataSys.GetCurBasicInfo().rank))
end

function W.HandleWidgetClick(go)
    if go.name == "btn_leave" or go.name == "btn_close" then
        newPvpDataSys.SendLeaveRoom(function()
            T.CloseLuaWindow("new_pvp_team_ui_window")
        end)
    end
end

function W.ClearMemory()
    W.m_win = nil
end
