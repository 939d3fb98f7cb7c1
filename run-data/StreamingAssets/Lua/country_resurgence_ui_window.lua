-- country_resurgence_ui_window: reviving on the country border: the revives left for money and for diamonds,
-- the free revive's countdown, and the stealth revive while it lasts; each button asks the battle system to
-- revive that way (RTBattle_ApplyRelive: 1 free, 2 money, 3 diamonds).
country_resurgence_ui_window = country_resurgence_ui_window or {}
local T = tortadorLuaTool
local W = country_resurgence_ui_window

function W.CreateWindow(win)
    W.m_win = win
end

function W.InitWindow(open, state)
    if not open then return end
    W.m_left = T.Wrap():CountryBattleSys_AutoFreeAliveTimeSecond()
    W.Refresh()
end

function W.Refresh()
    local Wr = T.Wrap()
    T.Label(W.m_win, "lbl_money_num", Wr:CountryBattleSys_MoneyAliveNum())
    T.Label(W.m_win, "lbl_diamond_num", Wr:CountryBattleSys_DiamondAliveNum())
    T.Label(W.m_win, "lbl_free_time", math.max(W.m_left, 0))
    W.m_win:SetActive(W.m_win:GetTrans("btn_free"), W.m_left <= 0)
    W.m_win:SetActive(W.m_win:GetTrans("stealth"), Wr:CountryBattleSys_IsStrongAliveTime())
end

function W.UpdatePerSecond()
    W.m_left = W.m_left - 1
    W.Refresh()
end

local function Revive(kind)
    T.AddEventNow("RTBattle_ApplyRelive", kind, T.Wrap():CountryBattleSys_IsStrongAliveTime())
end

function W.HandleWidgetClick(go)
    local name = go.name
    if name == "btn_free" then
        Revive(1)
    elseif name == "btn_money" then
        Revive(2)
    elseif name == "btn_diamond" then
        Revive(3)
    end
end

function W.ClearMemory()
    W.m_win = nil
end
