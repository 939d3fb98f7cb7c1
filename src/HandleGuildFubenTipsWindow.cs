/*
 * Shows a countdown tip while a guild dungeon level is in cooldown. It displays the challenger's
 * avatar and name, or a default text when there is none, followed by the remaining time as minutes
 * and seconds. The time is read from GuildSys when the window opens. Update lowers it once per
 * second and closes the window when it reaches zero or GuildSys reports the level is no longer in
 * CD.
 */
using UnityEngine;

public class HandleGuildFubenTipsWindow : WindowRoot
{
    private GuildSys.CGuildFuBenLevel m_cityLevelInfor;
    private tortador.ChallengerInfo m_roleInfo;

    private int m_leftTime = 60;

    private int m_curCity = 1;
    private int m_curStage = 1;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open,state);
        if (open == true)
        {
            InitWindowDetail();
        }
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        string _gbName = gb.name;
        // Either the back button or the background closes the window.
        if ((_gbName == "btn_back") || (_gbName == "bg_blk"))
        {
            InitWindow(false);
        }
    }

    private void InitWindowDetail()
    {
        // The selected stage and touched city choose the level, and that level's ID then supplies
        // the challenger info and remaining CD seconds.
        m_curStage = GameRoot.GetGameSystem<GuildSys>().getSelectStage();
        m_curCity = GameRoot.GetGameSystem<GuildSys>().getMainWindowTouchedCityIndex();
        m_cityLevelInfor = GameRoot.GetGameSystem<GuildSys>().getLevelByCityAndStage(m_curCity, m_curStage);
        m_roleInfo = GameRoot.GetGameSystem<GuildSys>().getChangeInfo(m_cityLevelInfor.m_ID);
        m_leftTime = GameRoot.GetGameSystem<GuildSys>().GetCDTimeByLevelID(m_cityLevelInfor.m_ID);
        ShowRoleInfo();
        timeIndex = 0;
    }

    void ShowRoleInfo()
    {
        if (m_roleInfo != null)
        {
            SetSprite(GetTrans("ico"), GetHeadByAvatar(m_roleInfo.avatar, false));
            SetLabel(GetTrans("txt_content"), "[d1ddec]" + m_roleInfo.name + TextData.GetText(400163) + ComputerTimeStr(m_leftTime));
        }
        else
        {
            SetLabel(GetTrans("txt_content"), TextData.GetText(400164)+ TextData.GetText(400163) + ComputerTimeStr(m_leftTime));
        }
    }

    float timeIndex;

    void Update()
    {
        // Accumulates frame time and acts once a full second has passed. It resets to 0 rather
        // than subtracting 1, so the extra fraction of that frame is dropped.
        timeIndex += Time.deltaTime;
        if (timeIndex >= 1)
        {
            timeIndex = 0;
            m_leftTime--;

            if (m_leftTime <= 0 || !GameRoot.GetGameSystem<GuildSys>().CheckLevelInCD(m_cityLevelInfor.m_ID))
            {
                InitWindow(false);
                return;
            }

            if (m_roleInfo != null)
            {
                string _m_Content = TortaDorString.LinkString("[d1ddec]", m_roleInfo.name, TextData.GetText(400163), ComputerTimeStr(m_leftTime));
                SetLabel(GetTrans("txt_content"), _m_Content);
            }
            else
            {
                string _m_Content = TortaDorString.LinkString(TextData.GetText(400164), TextData.GetText(400163), ComputerTimeStr(m_leftTime));
                SetLabel(GetTrans("txt_content"), _m_Content);
            }
        }
    }

    /// <summary>
    /// Splits seconds into minutes and zero-padded seconds with a fixed leading 0. For example, 75
    /// gives "01:15" and 65 gives "01:05".
    /// </summary>
    string ComputerTimeStr(int deltaTime)
    {
        int t_M = deltaTime / 60;
        int t_S = deltaTime % 60;
        string str = "";
        if (t_S < 10)
        {
            str = "0" + t_S;
        }
        else
        {
            str = t_S.ToString();
        }
        return "0" + t_M + ":" + str;
    }
}
