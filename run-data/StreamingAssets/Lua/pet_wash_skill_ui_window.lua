-- pet_wash_skill_ui_window: the shown pet's skills (inborn and learned); washing asks the server to draw the
-- learned skills anew (it takes the wash item the player has).
pet_wash_skill_ui_window = pet_wash_skill_ui_window or {}
local T = tortadorLuaTool
local W = pet_wash_skill_ui_window
W.SLOTS = 4

function W.CreateWindow(win)
    W.m_win = win
end

function W.InitWindow(open, state)
    if open then
        W.Refresh()
    end
end

local function SkillName(id)
    local row = T.Entry("ResPetSkillList", id)
    return row and row.name or tostring(id)
end

function W.Refresh()
    local id = PetSys.GetCurShowPetID()
    local skills = PetSys_skill.GetOpenSkillList(id)
    W.m_win:SetLabel(W.m_win:GetTrans("lbl_pet_name"), PetSys_skill.GetName(id))
    for i = 1, W.SLOTS do
        local slot = W.m_win:GetTrans("skill_" .. i)
        W.m_win:SetActive(slot, skills[i] ~= nil)
        if skills[i] ~= nil then
            W.m_win:SetLabel(slot, SkillName(skills[i]))
        end
    end
end

function W.HandleWidgetClick(go)
    local name = go.name
    if name == "btn_close" then
        T.CloseLuaWindow("pet_wash_skill_ui_window")
    elseif name == "btn_wash" then
        PetSys.SendPetWashReq(PetSys.GetCurShowPetID(), function() W.Refresh() end)
    end
end

function W.ClearMemory()
    W.m_win = nil
end
