-- checkinData: the daily check-in. The server keeps the days signed; signing marks today once. The title
-- system reads the counts (the longest and the current run of days, the total).
checkinData = checkinData or {}
local T = tortadorLuaTool

checkinData.m_info = { total = 0, series = 0, max_series = 0, today = false, days = {} }

function checkinData.Init()
    T.OnNotify("checkin_update", checkinData.OnInfo)
end

function checkinData.Reset()
    checkinData.m_info = { total = 0, series = 0, max_series = 0, today = false, days = {} }
end

function checkinData.OnInfo(data)
    checkinData.m_info = data
end

function checkinData.ReqInfo(cb)
    T.Send("checkin_info", {}, function(data)
        if data then checkinData.OnInfo(data) end
        if cb then cb(data) end
    end)
end

-- Signs today; the reply is the new counts (a second sign on one day is refused by the server).
function checkinData.Sign(cb)
    T.Send("checkin_sign", {}, function(data, err)
        if data then checkinData.OnInfo(data) end
        if cb then cb(data, err) end
    end)
end

function checkinData.IsTodaySigned()
    return checkinData.m_info.today == true
end

function checkinData.GetSignMaxSeries()
    return checkinData.m_info.max_series or 0
end

function checkinData.GetSignTotalCount()
    return checkinData.m_info.total or 0
end

function checkinData.GetCurSignSeries()
    return checkinData.m_info.series or 0
end
