-- new_pvp_play_ui_window: the new PvP battle's panel: the time fought and left, the kills' tips, and at the battle's end (RTBattle_Result,
-- newPvpDataSys) the player's kills, deaths and new rank score; leaving quits the battle, or after its result goes back
-- to the scene it was entered from.
new_pvp_play_ui_window = new_pvp_play_ui_window or {}
local T = tortadorLuaTool
local W = new_pvp_play_ui_window
W.m_seconds = 0

function W.CreateWindow(win)
    W.m_win = win
end

function W.InitWindow(open, state)
    if not open then return end
    W.m_seconds = 0
    W.m_over = false
    W.m_win:SetActive(W.m_win:GetTrans("result"), false)
    T.Label(W.m_win, "lbl_time", "00:00")
    T.Label(W.m_win, "lbl_kill_tips", "")
    W.m_left = nil
    T.Label(W.m_win, "lbl_left", "")
end

function W.UpdatePerSecond()
    W.m_seconds = W.m_seconds + 1
    T.Label(W.m_win, "lbl_time", string.format("%02d:%02d", W.m_seconds // 60, W.m_seconds % 60))
    if W.m_left and W.m_left > 0 and not W.m_over then
        W.ShowTimeLeft(W.m_left - 1)
    end
end

-- The seconds left until the battle's end, counted down each second.
function W.ShowTimeLeft(seconds)
    W.m_left = seconds
    T.Label(W.m_win, "lbl_left", string.format("%02d:%02d", seconds // 60, seconds % 60))
end

-- A kill's tip (first blood, a kill streak) by the killer's name.
function W.ShowKillTips(text)
    T.Label(W.m_win, "lbl_kill_tips", text)
end

function W.ShowResult(result)
    local rid = T.Acc().RID
    W.m_over = true
    W.m_win:SetActive(W.m_win:GetTrans("result"), true)
    for _, m in ipairs(result and result.members or {}) do
        if m.rid == rid then
            T.Label(W.m_win, "lbl_kill", m.kill)
            T.Label(W.m_win, "lbl_dead", m.dead)
            T.Label(W.m_win, "lbl_score", m.new_rank_score)
        end
    end
    T.Label(W.m_win, "lbl_win", result and result.winner or 0)
end

function W.HandleWidgetClick(go)
    if go.name == "btn_exit" then
        if W.m_over then
            -- The result has come and the battle's connection is closed: back to the scene left.
            T.Wrap():ReturnLastScene()
        else
            T.Wrap():CBattlePVPSys_ExitGame()
        end
    end
end

function W.ClearMemory()
    W.m_win = nil
end
