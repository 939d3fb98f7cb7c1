-- threereward_access_ui_window: the week's loop task once the server made it: its name, star and progress;
-- going takes the player to the task's system.
threereward_access_ui_window = threereward_access_ui_window or {}
local T = tortadorLuaTool
local W = threereward_access_ui_window

local function Label(name, text)
    W.m_win:SetLabel(W.m_win:GetTrans(name), tostring(text))
end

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
    Label("lbl_task", task and task.taskName or "")
    Label("lbl_star", loop.m_star)
    Label("lbl_progress", loop.m_progress)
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
