-- sendflowers_record_ui_window: the flowers the player was given (the flower system's record from the server):
-- who sent a flower and the charm it gave; it opens beside the friend window, which closes it.
sendflowers_record_ui_window = sendflowers_record_ui_window or {}
local T = tortadorLuaTool
local W = sendflowers_record_ui_window
W.ROWS = 5

function W.CreateWindow(win)
    W.m_win = win
end

function W.InitWindow(open, state)
    if not open then return end
    local records = luanet.import_type("CSendFlowersSys").Instance:getRecvInfo()
    local n = records and records.Count or 0
    W.m_win:SetActive(W.m_win:GetTrans("txt_no_record"), n == 0)
    for i = 1, W.ROWS do
        local r = i <= n and records[i - 1] or nil
        W.m_win:SetActive(W.m_win:GetTrans("record_" .. i), r ~= nil)
        if r then
            local flower = T.Entry("ResSendFlowersList", r.flower_id)
            T.Label(W.m_win, "record_" .. i, r.name .. " +" .. (flower and flower.CharmValue or 0))
        end
    end
end

function W.HandleWidgetClick(go)
    if go.name == "btn_close" then
        T.CloseLuaWindow("sendflowers_record_ui_window")
    end
end

function W.ClearMemory()
    W.m_win = nil
end
