-- activity_base_ui_window: the server's activities, one a tab; the tab touched shows the activity's name, its
-- multiple and its rewards, each picked once (the pick button asks the server, which refuses a second pick).
activity_base_ui_window = activity_base_ui_window or {}
local T = tortadorLuaTool
local W = activity_base_ui_window
W.TABS = 4
W.REWARDS = 3
W.m_sel = 0

local function Trans(name)
    return W.m_win:GetTrans(name)
end

local function Label(name, text)
    local trans = Trans(name)
    if trans ~= nil then
        W.m_win:SetLabel(trans, tostring(text))
    end
end

local function ItemName(id)
    local item = T.Entry("ResItemsList", id)
    return item and item.name or tostring(id)
end

function W.CreateWindow(win)
    W.m_win = win
end

-- state: the activity to show (0: the first).
function W.InitWindow(open, state)
    if not open then return end
    W.m_sel = state or 0
    ActivityData.ReqData(function() W.Refresh() end)
    W.Refresh()
end

function W.Refresh()
    if W.m_win == nil then return end
    local ids = ActivityData.m_ids
    if ActivityData.m_list[W.m_sel] == nil then
        W.m_sel = ids[1] or 0
    end
    for i = 1, W.TABS do
        local id = ids[i]
        W.m_win:SetActive(Trans("act_" .. i), id ~= nil)
        if id ~= nil then
            Label("act_" .. i, ActivityData.m_list[id].name)
        end
    end
    local act = ActivityData.m_list[W.m_sel]
    W.m_win:SetActive(Trans("detail"), act ~= nil)
    if act == nil then return end
    Label("lbl_act_name", act.name)
    Label("lbl_act_multiple", "x" .. (act.multiple or 1))
    local rewards = act.rewards or {}
    for i = 1, W.REWARDS do
        local r = rewards[i]
        W.m_win:SetActive(Trans("reward_" .. i), r ~= nil)
        if r ~= nil then
            local picked = ActivityData.IsPicked(act, i)
            Label("lbl_reward_" .. i, ItemName(r.item_id) .. " x" .. r.num .. (picked and " (picked)" or ""))
            W.m_win:SetActive(Trans("btn_pick_" .. i), not picked)
        end
    end
end

function W.HandleWidgetClick(go)
    local name = go.name
    if name == "btn_close" then
        T.CloseLuaWindow("activity_base_ui_window")
        return
    end
    local tab = string.match(name, "^act_(%d+)$")
    if tab then
        W.m_sel = ActivityData.m_ids[tonumber(tab)] or 0
        W.Refresh()
        return
    end
    local pick = string.match(name, "^btn_pick_(%d+)$")
    if pick then
        ActivityData.SendPick(W.m_sel, tonumber(pick), function(data, err)
            W.Refresh()
        end)
    end
end

function W.ClearMemory()
    W.m_win = nil
end
