-- shopping_purchase_window: buying one mall item (MallSys.ShowBuyItemWindow): its name, price, the count
-- (plus and minus) and the total; buying with too few diamonds is refused (MallSys.BuyItemByItemId).
shopping_purchase_window = shopping_purchase_window or {}
local T = tortadorLuaTool
local W = shopping_purchase_window

local function Label(name, text)
    local trans = W.m_win:GetTrans(name)
    if trans ~= nil then
        W.m_win:SetLabel(trans, tostring(text))
    end
end

function W.CreateWindow(win)
    W.m_win = win
end

function W.InitWindow(open, state)
    if open then
        W.Refresh()
    end
end

function W.Refresh()
    local id = MallSys.m_buyItemID
    local item = T.Entry("ResItemsList", id)
    local price = MallSys.GetMallPriceByItemId(id)
    Label("lbl_item_name", item and item.name or tostring(id))
    Label("lbl_price", price)
    Label("lbl_num", MallSys.m_buyNum)
    Label("lbl_total", price * MallSys.m_buyNum)
    Label("lbl_have", T.Wrap():PackSys_GetDiamond())
end

function W.HandleWidgetClick(go)
    local name = go.name
    if name == "btn_close" then
        T.CloseLuaWindow("shopping_purchase_window")
    elseif name == "btn_add" then
        MallSys.m_buyNum = MallSys.m_buyNum + 1
        W.Refresh()
    elseif name == "btn_sub" then
        MallSys.m_buyNum = math.max(1, MallSys.m_buyNum - 1)
        W.Refresh()
    elseif name == "btn_buy" then
        MallSys.BuyItemByItemId(MallSys.m_buyItemID, MallSys.m_buyNum, function(ok)
            if ok then
                T.CloseLuaWindow("shopping_purchase_window")
            else
                W.Refresh()
            end
        end)
    end
end

function W.ClearMemory()
    W.m_win = nil
end
