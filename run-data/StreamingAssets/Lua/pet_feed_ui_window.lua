-- pet_feed_ui_window: the pet shown (PetSys.GetCurShowPetID): its name, level, star, attributes and score,
-- whether it fights; the arrows page through the player's pets, the fight button sends it to fight and the
-- feed button feeds it (the server raises its level by one, up to the player's level); the feed item is bought
-- in the mall.
pet_feed_ui_window = pet_feed_ui_window or {}
local T = tortadorLuaTool
local W = pet_feed_ui_window

W.m_win = nil
W.FEED_ITEM = 790010

local function Label(name, text)
    local trans = W.m_win:GetTrans(name)
    if trans ~= nil then
        W.m_win:SetLabel(trans, tostring(text))
    end
end

local function PetIDs()
    local ids = {}
    for id in pairs(PetSys.m_pets) do ids[#ids + 1] = id end
    table.sort(ids)
    return ids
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
    local id = PetSys.GetCurShowPetID()
    local pet = PetSys.m_pets[id]
    W.m_win:SetActive(W.m_win:GetTrans("no_pet"), pet == nil)
    W.m_win:SetActive(W.m_win:GetTrans("pet_info"), pet ~= nil)
    if pet == nil then
        return
    end
    local a = pet.attributes
    Label("lbl_pet_name", pet.name)
    Label("lbl_pet_level", "Lv." .. pet.level)
    Label("lbl_pet_star", pet.star or 0)
    Label("lbl_pet_attack", a.attack.curr)
    Label("lbl_pet_hp", a.HP.curr)
    Label("lbl_pet_defense", a.defense.curr)
    Label("lbl_pet_score", PetSys.GetPetScore(id))
    W.m_win:SetActive(W.m_win:GetTrans("fighting"), PetSys.IsFighting(id))
    Label("lbl_mode", PetSys.m_feedWinState == 2 and "star" or "feed")
end

local function Page(step)
    local ids = PetIDs()
    if #ids == 0 then return end
    local cur = PetSys.GetCurShowPetID()
    local at = 1
    for i, id in ipairs(ids) do
        if id == cur then at = i end
    end
    at = (at - 1 + step) % #ids + 1
    PetSys.SetCurShowPet(ids[at])
    W.Refresh()
end

function W.HandleWidgetClick(go)
    local name = go.name
    if name == "btn_close" then
        T.CloseLuaWindow("pet_feed_ui_window")
    elseif name == "btn_prev" then
        Page(-1)
    elseif name == "btn_next" then
        Page(1)
    elseif name == "btn_fight" then
        PetSys.SendPetFightReq(PetSys.GetCurShowPetID(), function() W.Refresh() end)
    elseif name == "btn_feed" then
        PetSys.SendPetFeedReq(PetSys.GetCurShowPetID(), function() W.Refresh() end)
    elseif name == "btn_buy_feed" then
        MallSys.ShowBuyItemWindow(W.FEED_ITEM)
    elseif name == "btn_wash" then
        T.OpenLuaWindow("pet_wash_skill_ui_window", 0)
    end
end

function W.ClearMemory()
    W.m_win = nil
end
