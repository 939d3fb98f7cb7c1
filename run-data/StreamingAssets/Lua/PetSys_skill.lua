-- PetSys_skill: a pet's skills, stars, model and scores for the star-up, card and buff code, from the pet the
-- server sent (PetSys) and its row in the pet table. Each star raises the attributes by a tenth of the base.
PetSys_skill = PetSys_skill or {}
local T = tortadorLuaTool
local NAMES = { "attack", "HP", "defense", "magicDefense" }

function PetSys_skill.Init()
end

function PetSys_skill.Reset()
end

local function Row(petID)
    return T.Entry("ResPetList", petID)
end

function PetSys_skill.GetCurPetID()
    return PetSys.m_fightIds[1] or 0
end

function PetSys_skill.GetStarNum(petID)
    local pet = PetSys.m_pets[petID]
    return pet and pet.star or 0
end

function PetSys_skill.GetName(petID)
    local pet = PetSys.m_pets[petID]
    if pet then return pet.name end
    local row = Row(petID)
    return row and row.name or ""
end

function PetSys_skill.GetModelName(petID)
    local row = Row(petID)
    return row and row.animalCtrlName or ""
end

-- The skills the pet has opened: its inborn skills and those it learned.
function PetSys_skill.GetOpenSkillList(petID)
    local pet = PetSys.m_pets[petID]
    local list = {}
    if pet == nil then return list end
    for _, s in ipairs(pet.inborn_skills or {}) do list[#list + 1] = s end
    for _, s in ipairs(pet.random_skills or {}) do list[#list + 1] = s end
    return list
end

-- The inborn skills open at star: one more each star, from the first.
function PetSys_skill.GetSkillListByStar(petID, star)
    local row = Row(petID)
    local list = {}
    if row == nil then return list end
    local n = math.min(math.max(star, 1), row.inbornskill.Count)
    for i = 0, n - 1 do
        list[#list + 1] = row.inbornskill[i]
    end
    return list
end

function PetSys_skill.GetTrueAttributeByID(petID)
    local pet = PetSys.m_pets[petID]
    local t = {}
    if pet == nil then return t end
    for _, name in ipairs(NAMES) do t[name] = pet.attributes[name].curr end
    return t
end

function PetSys_skill.GetLastStarLevelAttributeByID(petID)
    local pet = PetSys.m_pets[petID]
    local t = {}
    if pet == nil then return t end
    local star = pet.star or 0
    for _, name in ipairs(NAMES) do
        local a = pet.attributes[name]
        t[name] = star > 0 and math.floor(a.curr - a.min / 10) or a.curr
    end
    return t
end

function PetSys_skill.GetFightScore(petID)
    return PetSys.GetPetScore(petID)
end

function PetSys_skill.GetLastStarLevelFightScore(petID)
    local a = PetSys_skill.GetLastStarLevelAttributeByID(petID)
    if a.attack == nil then return 0 end
    return math.floor(a.attack * 2 + a.HP / 5 + a.defense + a.magicDefense)
end
