-- threereward_access_ui_window: the week's loop task once the server made it: its name, star and progress;
-- going takes the player to the task's system.
threereward_access_ui_window = threereward_access_ui_window or {}
local T = tortadorLuaTool
local W = threereward_access_ui_window

local function Loop()
    return T.Wrap():TaskSys_GetInstance():GetWeekLoopMain()
end

function W.CreateWindow(win)
    W.m_win = win
end

function W.InitWindow(open, state)
    if not open then return end
    local loop = Loop()
    local task = loop.m_task
    T.Label(W.m_win, "lbl_task", task and task.taskName or "")
    T.Label(W.m_win, "lbl_star", loop.m_star)
    T.Label(W.m_win, "lbl_progress", loop.m_progress)
end

function W.HandleWidgetClick(go)
    local name = go.name
    if name == "btn_close" then
        T.CloseLuaWindow("threereward_access_ui_window")
    elseif name == "btn_go" then
        local task = Loop().m_task
        if task then
            T.Wrap():TaskSys_GoToSys(task)
        end
        T.CloseLuaWindow("threereward_access_ui_window")
    end
end

function W.ClearMemory()
    W.m_win = nil
end
