-- superVIP_ui_window: the super VIP's service: the player types a QQ number and a phone number and asks for a
-- code, then types the code to be verified; the award the super VIP gets is shown once verified.
superVIP_ui_window = superVIP_ui_window or {}
local T = tortadorLuaTool
local W = superVIP_ui_window

local function Input(name)
    local trans = W.m_win:GetTrans(name)
    local input = trans and T.Wrap():Mono_GetComponent(trans, "UIInput")
    return input and input.value or ""
end

function W.CreateWindow(win)
    W.m_win = win
end

function W.InitWindow(open, state)
    if open then T.Label(W.m_win, "lbl_state", "") end
end

function W.HandleWidgetClick(go)
    local name = go.name
    local Wr = T.Wrap()
    if name == "btn_close" then
        T.CloseLuaWindow("superVIP_ui_window")
    elseif name == "btn_send" then
        local qq, tel = Input("input_qq"), Input("input_tel")
        if qq == "" or tel == "" then
            return
        end
        Wr:LuaSystemRoot_SendSVipAndQQInfo(qq, tel, function(msg)
            T.Label(W.m_win, "lbl_state", "sent")
        end, nil)
    elseif name == "btn_verify" then
        local code = Input("input_code")
        if code == "" then
            return
        end
        Wr:LuaSystemRoot_SendSVipVerify(code, function(msg)
            T.Label(W.m_win, "lbl_state", "verified")
            Wr:LuaSystemRoot_ShowSuperVipAwardItemResult()
        end, nil)
    end
end

function W.ClearMemory()
    W.m_win = nil
end
