-- MallSys: the mall. Its rows (ResMallList) name the items sold and their discount; the price is the item's
-- price (ResItemsList) less the discount, in diamonds. Buying asks the server, which takes the diamonds from the
-- player's bag (and refuses when they are too few); the client refuses at once when the bag shows too few.
MallSys = MallSys or {}
local T = tortadorLuaTool

MallSys.m_buyItemID = 0
MallSys.m_buyNum = 1

function MallSys.Init()
end

function MallSys.Reset()
    MallSys.m_buyItemID = 0
    MallSys.m_buyNum = 1
end

function MallSys.GetMallRowByItemId(itemID)
    for _, row in ipairs(T.Rows("ResMallList")) do
        if row.item_id == itemID then
            return row
        end
    end
    return nil
end

-- The price of one itemID in the mall, 0 when the mall does not sell it.
function MallSys.GetMallPriceByItemId(itemID)
    local row = MallSys.GetMallRowByItemId(itemID)
    if row == nil then
        return 0
    end
    local item = T.Entry("ResItemsList", itemID)
    if item == nil then
        return 0
    end
    local discount = row.discount
    if discount <= 0 or discount > 100 then discount = 100 end
    return math.floor(item.price * discount / 100)
end

-- Buys num of itemID; cb(ok, reply). Too few diamonds: refused with a tip, nothing is sent.
function MallSys.BuyItemByItemId(itemID, num, cb)
    num = num or 1
    local row = MallSys.GetMallRowByItemId(itemID)
    local price = MallSys.GetMallPriceByItemId(itemID)
    if row == nil or price == 0 then
        if cb then cb(false) end
        return false
    end
    local cost = price * num
    if T.Wrap():PackSys_GetDiamond() < cost then
        T.Tips(luanet.import_type("TextData").GetText(EnumText.ET_StoreNotEnoughDiamond))
        if cb then cb(false) end
        return false
    end
    -- the server takes the diamonds and pushes the bag's new counts
    T.Send("mall_buy", { mall_id = row.ID, item_id = itemID, num = num }, function(data, err)
        if cb then cb(data ~= nil, data, err) end
    end)
    return true
end

-- Opens the purchase window on itemID.
function MallSys.ShowBuyItemWindow(itemID)
    MallSys.m_buyItemID = itemID
    MallSys.m_buyNum = 1
    T.OpenLuaWindow("shopping_purchase_window", itemID)
end
