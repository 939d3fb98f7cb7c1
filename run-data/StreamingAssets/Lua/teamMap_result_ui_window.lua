-- teamMap_result_ui_window: the team dungeon's result (TeamSys_GetTeamMapResult, a Lua literal): the time, the
-- exp and gold won, the rewards and the team mates; leaving exits the dungeon.
teamMap_result_ui_window = teamMap_result_ui_window or {}
local T = tortadorLuaTool
local W = teamMap_result_ui_window

function W.CreateWindow(win)
    W.m_win = win
end

function W.InitWindow(open, state)
    if not open then return end
    local chunk = load(T.Wrap():TeamSys_GetTeamMapResult(), "teamMapResult", "t", {})
    local r = chunk and chunk() or {}
    T.Label(W.m_win, "lbl_time", r.passTime or "")
    T.Label(W.m_win, "lbl_exp", r.exp or 0)
    T.Label(W.m_win, "lbl_gold", r.gold or 0)
    local n = 0
    for _, item in ipairs(r.rewards or {}) do n = n + item.num end
    for _, item in ipairs(r.addReward or {}) do n = n + item.num end
    T.Label(W.m_win, "lbl_items", n)
    T.Label(W.m_win, "lbl_mates", #(r.teammates or {}))
end

function W.HandleWidgetClick(go)
    if go.name == "btn_exit" then
        T.Wrap():TeamSys_ExitTeamMap()
        T.CloseLuaWindow("teamMap_result_ui_window")
    end
end

function W.ClearMemory()
    W.m_win = nil
end
