-- PetSys: the player's pets, as the server keeps them. The pet request (sent when the main city loads its data)
-- fills the list; calling a pet with its call-up item makes it the fighting pet. The C# PetSys reads the
-- fighting pets (GetFightPetInfoList / GetFightPetInfo) and spawns them; the pet windows show the list.
PetSys = PetSys or {}
local T = tortadorLuaTool

PetSys.m_pets = {}        -- pet id -> the server's pet info
PetSys.m_fightIds = {}    -- ids of the fighting pets, in order
PetSys.m_curShowPetID = 0
PetSys.m_feedWinState = 0

function PetSys.Init()
    T.OnNotify("pet_update", PetSys.OnPetsData)
end

function PetSys.Reset()
    PetSys.m_pets = {}
    PetSys.m_fightIds = {}
    PetSys.m_curShowPetID = 0
    PetSys.m_feedWinState = 0
end

-- Keeps the pets and fighting ids of a server reply or push.
function PetSys.OnPetsData(data)
    if data.pets then
        for _, pet in ipairs(data.pets) do
            PetSys.m_pets[pet.id] = pet
        end
    end
    if data.fight then
        PetSys.m_fightIds = data.fight
    end
end

-- The main city's pet request: one Lua net reply the city's loading waits for.
function PetSys.SendPetNetReq()
    T.Send("pet_info", {}, function(data)
        if data then
            PetSys.OnPetsData(data)
        end
        T.AddEvent("LuaNetCallBack")
        T.AddEvent("InitFightPetData")
    end)
end

-- Uses the call-up item itemID: the pet it calls joins the player and fights.
function PetSys.SendPetCallReq(itemID)
    local petID = PetSys.GetPetIDByCallItem(itemID)
    if petID == 0 then
        return
    end
    T.Send("pet_call", { item_id = itemID, pet_id = petID }, function(data, err)
        if data == nil then
            return
        end
        PetSys.OnPetsData(data)
        PetSys.m_curShowPetID = petID
        T.AddEvent("RefreshFightPetData")
    end)
end

function PetSys.GetPetIDByCallItem(itemID)
    for _, row in ipairs(T.Rows("ResPetList")) do
        if row.callupitem == itemID then
            return row.ID
        end
    end
    return 0
end

local function FightInfo(pet)
    return {
        m_id = pet.id,
        m_netInfo = {
            level = pet.level,
            name = pet.name,
            type = pet.type,
            attributes = pet.attributes,
            random_skills = pet.random_skills or {},
            inborn_skills = pet.inborn_skills or {},
        },
    }
end

function PetSys.GetFightPetInfoList()
    local list = {}
    for _, id in ipairs(PetSys.m_fightIds) do
        local pet = PetSys.m_pets[id]
        if pet then
            list[#list + 1] = FightInfo(pet)
        end
    end
    return list
end

function PetSys.GetFightPetInfo(petID)
    local pet = PetSys.m_pets[petID]
    if pet == nil then
        return nil
    end
    return FightInfo(pet)
end

function PetSys.IsFighting(petID)
    for _, id in ipairs(PetSys.m_fightIds) do
        if id == petID then return true end
    end
    return false
end

-- A pet's fight score: its attributes weighed as the combat value weighs a player's.
function PetSys.GetPetScore(petID)
    local pet = PetSys.m_pets[petID]
    if pet == nil then
        return 0
    end
    local a = pet.attributes
    return math.floor(a.attack.curr * 2 + a.HP.curr / 5 + a.defense.curr + a.magicDefense.curr)
end

function PetSys.GetAllPetScore()
    local sum = 0
    for _, id in ipairs(PetSys.m_fightIds) do
        sum = sum + PetSys.GetPetScore(id)
    end
    return sum
end

function PetSys.GetMaxScorePetID()
    local best, bestScore = 0, -1
    for id in pairs(PetSys.m_pets) do
        local s = PetSys.GetPetScore(id)
        if s > bestScore or (s == bestScore and id < best) then
            best, bestScore = id, s
        end
    end
    return best
end

function PetSys.GetCurShowPetID()
    if PetSys.m_curShowPetID == 0 then
        return PetSys.m_fightIds[1] or PetSys.GetMaxScorePetID()
    end
    return PetSys.m_curShowPetID
end

function PetSys.SetCurShowPet(petID)
    PetSys.m_curShowPetID = petID
end

function PetSys.SetFeedWinState(state)
    PetSys.m_feedWinState = state
end

-- The pet window: the feed window on the pet shown.
function OpenPetUIWindow()
    PetSys.m_feedWinState = 1
    T.OpenLuaWindow("pet_feed_ui_window", 0)
end

-- Sends petID to fight (the server keeps one fighting pet); the C# pet system reloads its fighting pets (no id: the
-- whole list, InitDataFromLuaSystem), so the new one replaces the old.
function PetSys.SendPetFightReq(petID, cb)
    T.Send("pet_fight", { pet_id = petID }, function(data)
        if data then
            PetSys.OnPetsData(data)
            T.AddEvent("RefreshFightPetData")
        end
        if cb then cb(data) end
    end)
end

-- Feeds petID: one level up on the server, which takes one feed item.
function PetSys.SendPetFeedReq(petID, cb)
    T.Send("pet_feed", { pet_id = petID }, function(data, err)
        if data then
            PetSys.OnPetsData(data)
            if PetSys.IsFighting(petID) then
                T.AddEvent("RefreshFightPetData", petID)
            end
        end
        if cb then cb(data, err) end
    end)
end

-- Washes petID's learned skills anew on the server.
function PetSys.SendPetWashReq(petID, cb)
    T.Send("pet_wash", { pet_id = petID }, function(data, err)
        if data then
            PetSys.OnPetsData(data)
        end
        if cb then cb(data, err) end
    end)
end
