-- tortadorLuaTool: what every other script of the game uses: the C# side (WrapSys, the net system, events,
-- windows), the server's Lua messages (CS_LOGIC_CMD_CLIENT_LUA requests and CLIENT_NOTIFY pushes, a command
-- and a body written as a Lua literal) and opening a system's window by its id.
tortadorLuaTool = tortadorLuaTool or {}
local T = tortadorLuaTool

T.CMD_CLIENT_LUA = 210001

function T.Wrap()
    return WrapSys.Instance
end

function T.Net()
    return T.Wrap():CNetSys_GetInstance()
end

-- A Lua value written as a Lua literal (tables with keys in order, so the text is the same each time).
function T.ToLiteral(v)
    local t = type(v)
    if t == "string" then
        return string.format("%q", v)
    elseif t == "number" or t == "boolean" then
        return tostring(v)
    elseif t == "table" then
        local keys = {}
        for k in pairs(v) do keys[#keys + 1] = k end
        table.sort(keys, function(a, b)
            if type(a) == type(b) then return a < b end
            return type(a) == "number"
        end)
        local parts = {}
        for _, k in ipairs(keys) do
            local key = type(k) == "number" and ("[" .. k .. "]") or ("[" .. string.format("%q", k) .. "]")
            parts[#parts + 1] = key .. "=" .. T.ToLiteral(v[k])
        end
        return "{" .. table.concat(parts, ",") .. "}"
    end
    return "nil"
end

-- The value a Lua-literal text stands for (run without access to anything else); nil for no text.
function T.FromLiteral(text)
    if text == nil or text == "" then
        return nil
    end
    local chunk, err = load("return " .. text, "body", "t", {})
    if chunk == nil then
        T.Wrap():Util_LogError("lua body: " .. tostring(err))
        return nil
    end
    return chunk()
end

-- Sends the Lua command cmd with data; cb(reply, err) gets the server's reply body (nil and the error number
-- when the server refused).
function T.Send(cmd, data, cb)
    local req = tortador.CSClientLuaReq.New()
    req.cmd = cmd
    req.body = T.ToLiteral(data or {})
    local body = tortador.CSPackageBody.New()
    body.clientLuaReq = req
    T.Net():SendNetMsgByLua(T.CMD_CLIENT_LUA, body, function(msg)
        local rsp = msg.body and msg.body.clientLuaRsp
        if rsp == nil then
            if cb then cb(nil, msg.head.errno) end
            return
        end
        if rsp.err ~= 0 then
            if cb then cb(nil, rsp.err) end
            return
        end
        if cb then cb(T.FromLiteral(rsp.body) or {}, 0) end
    end)
end

-- fn(body) runs on each server push of the Lua command cmd.
function T.OnNotify(cmd, fn)
    T.Net():RegisterLuaMsgDeal(cmd, function(msg)
        fn(T.FromLiteral(msg.body.clientLuaRsp.body) or {})
    end)
end

function T.AddEvent(name, p1, p2)
    T.Wrap():EventSys_AddEvent(EEventType[name], p1, p2)
end

function T.AddEventNow(name, p1, p2)
    T.Wrap():EventSys_AddEventNow(EEventType[name], p1, p2)
end

function T.OpenLuaWindow(name, state)
    T.Wrap():TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.luaWindow, true, state or 0, name)
end

function T.CloseLuaWindow(name)
    T.Wrap():TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.luaWindow, false, 0, name)
end

function T.Text(id, ...)
    return T.Wrap():TextData_GetText(id, ...)
end

-- Sets the text of the label named name below a Lua window.
function T.Label(win, name, text)
    win:SetLabel(win:GetTrans(name), tostring(text))
end

function T.Tips(msg)
    luanet.import_type("WindowRoot").ShowTips(msg)
end

local function TableType(name)
    if string.find(name, "%.") then return name end
    return "zenrelin." .. name
end

-- The row key of the table tableType ("ResPetList"), nil when there is none.
function T.Entry(tableType, key)
    return T.Wrap():ResourceSys_GetEntry(TableType(tableType), key)
end

-- The rows of a table as a Lua list (in the table's order).
function T.Rows(tableType)
    local rows = {}
    local dict = T.Wrap():ResourceSys_GetTable(TableType(tableType))
    if dict == nil then
        return rows
    end
    local values = dict.Values:GetEnumerator()
    while values:MoveNext() do
        rows[#rows + 1] = values.Current
    end
    return rows
end

function T.Acc()
    return luanet.import_type("CAccMgr").Instance
end

-- Opens the window of the function (system) sysID: its Lua window, or the C# window named in its row.
function T.OpenSysWindowByID(sysID)
    local row = T.Entry("ResOpenNewFunctionAdvanceList", sysID)
    if row == nil then
        return false
    end
    local window = row.window
    if row.luawindow ~= nil and row.luawindow ~= "" then
        T.OpenLuaWindow(row.luawindow, 0)
        return true
    end
    local kind = TortaDorWindowEnum[window]
    if kind == nil then
        return false
    end
    T.Wrap():TortaDorWindowMgr_SetWindowStatus(kind, true, 0, "")
    return true
end

function T.Init()
end

function T.Reset()
end
