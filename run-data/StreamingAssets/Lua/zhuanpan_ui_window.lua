-- zhuanpan_ui_window: the wheel: its slots (an item and a count each, from the server) and the spins left today;
-- a spin asks the server, which draws the slot and refuses when no spin is left; the slot won is marked.
zhuanpan_ui_window = zhuanpan_ui_window or {}
local T = tortadorLuaTool
local W = zhuanpan_ui_window
W.SLOTS = 6
W.m_data = { slots = {}, spins = 0 }
W.m_won = 0

local function ItemName(id)
    local item = T.Entry("ResItemsList", id)
    return item and item.name or tostring(id)
end

function W.CreateWindow(win)
    W.m_win = win
end

function W.InitWindow(open, state)
    if not open then return end
    W.m_won = 0
    W.Refresh()
    T.Send("zhuanpan_info", {}, function(data)
        if data then W.m_data = data end
        if W.m_win then W.Refresh() end
    end)
end

function W.Refresh()
    for i = 1, W.SLOTS do
        local slot = W.m_data.slots[i]
        W.m_win:SetActive(W.m_win:GetTrans("slot_" .. i), slot ~= nil)
        if slot then
            T.Label(W.m_win, "slot_" .. i, ItemName(slot.item_id) .. " x" .. slot.num .. (i == W.m_won and " *" or ""))
        end
    end
    T.Label(W.m_win, "lbl_spins", W.m_data.spins)
end

function W.HandleWidgetClick(go)
    local name = go.name
    if name == "btn_close" then
        T.CloseLuaWindow("zhuanpan_ui_window")
    elseif name == "btn_spin" then
        T.Send("zhuanpan_spin", {}, function(data, err)
            if data then
                W.m_data = data
                W.m_won = data.won
            end
            if W.m_win then W.Refresh() end
        end)
    end
end

function W.ClearMemory()
    W.m_win = nil
end
