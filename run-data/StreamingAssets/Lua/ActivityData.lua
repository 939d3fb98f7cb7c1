-- ActivityData: the server's activities. Each has an id, a kind, a name, rewards (items the player picks
-- once each) and, for the kinds that multiply a reward (gold, fishing, PvP, ...), the multiple while it runs.
-- The activity window lists them and picks their rewards; the C# reads the multiples and the pop-up data.
ActivityData = ActivityData or {}
local T = tortadorLuaTool

ActivityData.m_list = {}      -- activity id -> activity
ActivityData.m_ids = {}       -- ids in the server's order
ActivityData.m_wingData = {}

function ActivityData.Init()
    T.OnNotify("activity_update", ActivityData.OnList)
end

function ActivityData.Reset()
    ActivityData.m_list = {}
    ActivityData.m_ids = {}
end

function ActivityData.OnList(data)
    ActivityData.m_list = {}
    ActivityData.m_ids = {}
    for _, act in ipairs(data.activities or {}) do
        ActivityData.m_list[act.id] = act
        ActivityData.m_ids[#ActivityData.m_ids + 1] = act.id
    end
end

-- Asks the server for the activities; eventName (an EEventType) is raised when they are in.
function ActivityData.ReqData(cb)
    T.Send("activity_list", {}, function(data)
        if data then ActivityData.OnList(data) end
        if cb then cb(data) end
    end)
end

function ActivityData.ReqDataCallbackEvent(eventType)
    ActivityData.ReqData(function()
        T.Wrap():EventSys_AddEvent(eventType, nil, nil)
    end)
end

-- The activities of kind, keyed by id, with their content and what is picked.
function ActivityData.Data(kind)
    local t = {}
    for _, id in ipairs(ActivityData.m_ids) do
        local act = ActivityData.m_list[id]
        if act.kind == kind then
            local picked = {}
            for _, i in ipairs(act.picked or {}) do picked[i] = true end
            t[id] = { context = { content = act.content or {}, picked = picked }, name = act.name }
        end
    end
    return t
end

-- The multiple the running activities give rewards of type (1 when none runs).
function ActivityData.GetMultipleByType(mtype)
    local m = 1
    for _, id in ipairs(ActivityData.m_ids) do
        local act = ActivityData.m_list[id]
        if act.multiple_type == mtype and (act.multiple or 1) > m then
            m = act.multiple
        end
    end
    return m
end

function ActivityData.CheckHasChunjiehongbao()
    for _, id in ipairs(ActivityData.m_ids) do
        if ActivityData.m_list[id].kind == ActivityData.KIND_HONGBAO then
            return true
        end
    end
    return false
end
ActivityData.KIND_HONGBAO = 7
ActivityData.KIND_CHARGE = 3

function ActivityData.IsPicked(act, index)
    for _, i in ipairs(act.picked or {}) do
        if i == index then return true end
    end
    return false
end

-- Picks reward index of activity actID; cb(reply, err).
function ActivityData.SendPick(actID, index, cb)
    T.Send("activity_pick", { act_id = actID, index = index }, function(data, err)
        if data then
            local act = ActivityData.m_list[actID]
            if act then act.picked = data.picked end
        end
        if cb then cb(data, err) end
    end)
end

-- The pop-up's skip toggle: picks id of actID, and raises eventType with (id, picked) once the server took it.
function ActivityData.SendPickForCSharp(actID, id, eventType)
    ActivityData.SendPick(actID, id, function(data)
        if data then
            T.Wrap():EventSys_AddEvent(eventType, id, true)
        end
    end)
end

function ActivityData.openActWindowByID(actID)
    ActivityData.m_openID = actID
    T.OpenLuaWindow("activity_base_ui_window", actID)
end

local function ChargeAct(index)
    local n = 0
    for _, id in ipairs(ActivityData.m_ids) do
        local act = ActivityData.m_list[id]
        if act.kind == ActivityData.KIND_CHARGE then
            n = n + 1
            if n == index then return act end
        end
    end
    return nil
end

-- Continuous charge: the index-th charge activity, its days charged and whether its reward is picked.
function ActivityData.GetContinuousChargeChargedNum(index, isOlder)
    local act = ChargeAct(index)
    return act and (act.charged or 0) or 0
end

function ActivityData.CheckContinuousChargeCharged(index, isOlder)
    local act = ChargeAct(index)
    return act ~= nil and (act.charged or 0) >= (act.need or 1)
end

function ActivityData.CheckContinuousChargePicked(index, isOlder)
    local act = ChargeAct(index)
    return act ~= nil and ActivityData.IsPicked(act, 1)
end

-- The wing ranking, handed over as Lua source by the rank system.
function ActivityData.SetWingData(source)
    local chunk = load(source, "wing", "t", {})
    ActivityData.m_wingData = chunk and chunk() or {}
end
