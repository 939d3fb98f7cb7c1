-- new_pvp_alive_ui_window: reviving in the new PvP battle: state 0 is the free revive, 1 the paid one; the
-- button asks the battle system to revive (RTBattle_ApplyRelive: 1 free, 3 for diamonds).
new_pvp_alive_ui_window = new_pvp_alive_ui_window or {}
local T = tortadorLuaTool
local W = new_pvp_alive_ui_window

function W.CreateWindow(win)
    W.m_win = win
end

function W.InitWindow(open, state)
    if not open then return end
    W.m_state = state
    W.m_win:SetActive(W.m_win:GetTrans("free"), state == 0)
    W.m_win:SetActive(W.m_win:GetTrans("paid"), state ~= 0)
end

function W.HandleWidgetClick(go)
    if go.name == "btn_alive" then
        T.AddEventNow("RTBattle_ApplyRelive", W.m_state == 0 and 1 or 3, false)
        T.CloseLuaWindow("new_pvp_alive_ui_window")
    end
end

function W.ClearMemory()
    W.m_win = nil
end
