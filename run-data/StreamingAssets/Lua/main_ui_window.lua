-- main_ui_window: the main city's HUD. It shows the role (name, level, VIP, money, diamonds), the fighting
-- pet and the check-in counts, asks the server for the Lua systems' data when it is made, and its buttons
-- open the Lua windows (activities, pets, mall, new PvP, super VIP), the task window, the guild, country,
-- friend, rank and arena windows, the formation and the mounts, and sign today's check-in.
-- The C# main window forwards its clicks here too (SceneBaseWindow.HandleWidgetClick); those it does not know
-- are left to it.
main_ui_window = main_ui_window or {}
local T = tortadorLuaTool
local M = main_ui_window

M.m_win = nil
M.m_rtBtn = ""

local function Label(name, text)
    if M.m_win == nil then return end
    local trans = M.m_win:GetTrans(name)
    if trans ~= nil then
        M.m_win:SetLabel(trans, tostring(text))
    end
end

function M.CreateWindow(win)
    -- The C# main city window forwards its making here too; the HUD is the Lua window of its own.
    if win.m_currentWindowEnum ~= TortaDorWindowEnum.luaWindow then return end
    M.m_win = win
    checkinData.ReqInfo(function() M.Refresh() end)
    ActivityData.ReqData(nil)
    newPvpDataSys.ReqInfo(nil)
end

function M.InitWindow(open, state)
    if open then
        M.Refresh()
    end
end

-- Writes the role's and the Lua systems' data into the HUD's labels.
function M.Refresh()
    local acc = T.Acc()
    local W = T.Wrap()
    Label("lbl_name", acc.Name or "")
    Label("lbl_level", "Lv." .. acc.Level)
    Label("lbl_vip", "VIP" .. W:VipSys_GetVipLv())
    Label("lbl_money", W:PackSys_GetMoney())
    Label("lbl_diamond", W:PackSys_GetDiamond())
    -- the fighting pet as PetSys.GetFightPetInfo hands it to the C# pet system
    local petID = PetSys.m_fightIds[1]
    local info = petID and PetSys.GetFightPetInfo(petID)
    if info then
        local pet = info.m_netInfo
        Label("lbl_pet", pet.name .. " Lv." .. pet.level .. " ATK " .. pet.attributes.attack.curr)
    else
        Label("lbl_pet", "-")
    end
    Label("lbl_checkin", checkinData.GetSignTotalCount() .. "/" .. checkinData.GetCurSignSeries())
end

function M.UpdatePerSecond()
    M.Refresh()
end

function M.OnFocus(focus)
    if focus then
        M.Refresh()
    end
end

function M.HandleWidgetClick(go)
    local name = go.name
    if name == "btn_activity" then
        T.OpenLuaWindow("activity_base_ui_window", 0)
    elseif name == "btn_pet" then
        OpenPetUIWindow()
    elseif name == "btn_pvp" then
        T.OpenLuaWindow("new_pvp_selectmain_ui_window", 0)
    elseif name == "btn_vip" then
        T.OpenLuaWindow("superVIP_ui_window", 0)
    elseif name == "btn_arena" then
        T.Wrap():JingJiChang()
    elseif name == "btn_zhuanpan" then
        T.OpenLuaWindow("zhuanpan_ui_window", 0)
    elseif name == "btn_guild" then
        T.Wrap():GuildSys_ShowGuildUI()
    elseif name == "btn_country" then
        T.Wrap():CountrySys_ShowMainUIWindow()
    elseif name == "btn_friend_window" then
        T.Wrap():TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.Friend_ui_window, true, 0, "")
    elseif name == "btn_rank" then
        T.Wrap():RankSys_OpenRankWindow(1) -- tortador.RankEnum.TYPE_LEVEL
    elseif name == "btn_checkin" then
        checkinData.Sign(function(data, err)
            if data == nil then
                T.Tips(luanet.import_type("TextData").GetText(EnumText.ET_SignIn_HasSign))
            end
            M.Refresh()
        end)
    elseif name == "btn_task" then
        -- The task window (C#), on the tab it last showed.
        T.Wrap():TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.task_ui_window, true, 0, "")
    elseif name == "menuBtn_skill" then
        -- The skill window on its weapon page (the main city's skill button).
        T.Wrap():TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.first_skill_ui_window, true, 0, "")
    elseif name == "btn_phalanx" then
        -- The formation window (C#), which asks for the formation's data on its first opening.
        T.Wrap():TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.phalanx_ui_window, true, 0, "")
    elseif name == "btn_mount" then
        -- The mount window (C#), on the mount list.
        T.Wrap():TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.zuoqi_main_ui_window, true, 0, "")
    elseif name == "btn_card" then
        -- The cards window (C#), which asks for the role's cards first when it has none yet.
        T.Wrap():CCardSys_OpenCardSysWindow()
    elseif name == "btn_rune" then
        -- The rune window (C#), on the equipment slots' rune holes and the rune bag.
        T.Wrap():TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.rune_main_ui_window, true, 0, "")
    elseif name == "btn_shenshou" then
        -- The constellation window (C#), on the role's constellations.
        T.Wrap():TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.constellation_main_ui_window, true, 0, "")
    elseif name == "surpeior_icon" then
        -- The king icon (CCountrySys.IsShowKingCampaignBtn): the campaign's vote, or the guild ranking without a king.
        T.Wrap():CountrySys_KingThroneIconClick()
    elseif name == "btn_dazao" then
        -- The making window (C#, EquipMakeWinodw): equipment made from materials by level menu.
        T.Wrap():TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.dazao_ui_window, true, 0, "")
    end
end

-- The right-top bar: the system button name was touched, so its group (sysBtns) shows.
function M.SwitchRTBtnByName(name)
    M.m_rtBtn = name
    if M.m_win == nil then return end
    local group = M.m_win:GetTrans("sysBtns")
    if group ~= nil then
        M.m_win:SetActive(group, true)
    end
end

-- The guild button of the right-top bar (the C# main window hands it on).
function M.GuildRTBtnClicked()
    M.SwitchRTBtnByName("btn_guild")
end

function M.ClearEventHandler()
end

function M.ClearMemory()
    M.m_win = nil
end
