-- newPvp1v1Sys: the one-on-one mode: the player's rank, ELO and its stage, and the fight records. The stage
-- of an ELO comes from the stage rows (each row: the lowest ELO of the stage and its name).
newPvp1v1Sys = newPvp1v1Sys or {}
local T = tortadorLuaTool

-- Stages by the lowest ELO that reaches them.
newPvp1v1Sys.STAGES = {
    { elo = 0, name = "Bronze" },
    { elo = 1200, name = "Silver" },
    { elo = 1400, name = "Gold" },
    { elo = 1600, name = "Platinum" },
    { elo = 1800, name = "Diamond" },
}

newPvp1v1Sys.m_info = { rank = 0, elo = 1000, records = {} }
newPvp1v1Sys.m_showInvite = true

function newPvp1v1Sys.Init()
end

function newPvp1v1Sys.Reset()
    newPvp1v1Sys.m_info = { rank = 0, elo = 1000, records = {} }
    newPvp1v1Sys.m_showInvite = true
end

function newPvp1v1Sys.OnInfo(one)
    newPvp1v1Sys.m_info = {
        rank = one.rank or 0,
        elo = one.elo or 1000,
        records = one.records or {},
    }
    -- Matching or fighting one-on-one holds other invitations back.
    newPvp1v1Sys.m_showInvite = not one.matching
end

function newPvp1v1Sys.isShowInviteWindow()
    return newPvp1v1Sys.m_showInvite
end

function newPvp1v1Sys.GetStageLevelByELO(elo)
    local level = 1
    for i, s in ipairs(newPvp1v1Sys.STAGES) do
        if elo >= s.elo then level = i end
    end
    return level
end

function newPvp1v1Sys.GetStageStringByELO(elo)
    return newPvp1v1Sys.STAGES[newPvp1v1Sys.GetStageLevelByELO(elo)].name
end

function newPvp1v1Sys.GetMyPvp1v1Rank()
    return newPvp1v1Sys.m_info.rank
end

function newPvp1v1Sys.GetMyPvp1v1StageLevel()
    return newPvp1v1Sys.GetStageLevelByELO(newPvp1v1Sys.m_info.elo)
end

function newPvp1v1Sys.GetMyPvp1v1StageStr()
    return newPvp1v1Sys.GetStageStringByELO(newPvp1v1Sys.m_info.elo)
end

function newPvp1v1Sys.GetPvp1v1RecordInfo()
    return newPvp1v1Sys.m_info.records
end
