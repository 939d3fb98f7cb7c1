/*
 * Shows a yes/no prompt in one of two modes, chosen by the state passed to InitWindow. State 0
 * announces the current covene from CoveneSys, and any other state walks TeamSys.TeamInvite from
 * its head. UpdatePerSecond drives a countdown on the No button's label for states 0 and 1. The
 * covene mode closes when its run-out time passes. The invite mode drops the head invite on an
 * answer or a timeout, shows the next one, and closes once the queue is empty.
 */
using UnityEngine;
using zenrelin;

public class HandleCoveneWarnWindow : WindowRoot
{
    /// <summary>
    /// 0 selects covene mode and any other value sets up invite mode, though UpdatePerSecond counts
    /// down only for 1.
    /// </summary>
    public int m_curState;
    private int m_countDownSec;
    private tortador.SCTeamAreaInvite m_curTeamInvite;

    protected override void CreateWindow()
    {
        base.CreateWindow();

    }

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            m_curState = state;
            InitWindowDetail();
        }
    }

    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();

        if (m_curState == 0)
        {
            RefreshCoveneBtnContext();
        }
        else if (m_curState == 1)
        {
            RefreshTeamInviteBtnContext();
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (gb == null || !CheckBtnCanClick(gb))
            return;
        base.HandleWidgetClick(gb);
        string name = gb.name;
        switch (name)
        {
            case "YesBtn":
                // In covene mode, Yes travels to the covene and closes. In invite mode it passes
                // the invite to DealTeamInvite, removes it only if it is still the head by ==, and
                // shows the next.
                if (m_curState == 0)
                {
                    CoveneSys.Instance.GoCovenerPlace();
                    InitWindow(false, 0);
                }
                else
                {
                    TeamSys.Instance.DealTeamInvite(m_curTeamInvite);
                    //处理掉这个
                    if (TeamSys.Instance.TeamInvite.Count > 0 && m_curTeamInvite == TeamSys.Instance.TeamInvite.GetValue(0))
                    {
                        TeamSys.Instance.TeamInvite.RemoveAt(0);
                    }
                    SetupTeamInviteWindow();
                }
                break;
            case "NoBtn":
                if (m_curState == 1)
                {
                    //处理掉这个
                    if (TeamSys.Instance.TeamInvite.Count > 0 && m_curTeamInvite == TeamSys.Instance.TeamInvite.GetValue(0))
                    {
                        TeamSys.Instance.TeamInvite.RemoveAt(0);
                    }
                    SetupTeamInviteWindow();
                }
                else
                {
                    InitWindow(false, 0);
                }
                break;
            default:
                break;

        }
    }

    private void InitWindowDetail()
    {
        if (m_curState == 0)
        {
            SetupCoveneWindow();
        }
        else
        {
            SetupTeamInviteWindow();
        }
    }

    private void SetupCoveneWindow()
    {
        CoveneDoor curCovene = CoveneSys.Instance.GetCurCovene();
        // Country covenes show the caller's job name and guild covenes the title text for m_job;
        // other types leave the title empty.
        CoveneType type = (CoveneType)curCovene.m_type;
        string layerName = "";
        if (type == CoveneType.CT_Country)
        {
            layerName = CCountrySys.Instance.GetJobName(curCovene.m_rid);
        }
        else if (type == CoveneType.CT_Guild)
        {
            layerName = TextData.GetText(GuildSys.m_titleTextMap[(GuildTitleType)curCovene.m_job]);
        }

        string place = GetMapName((SceneType)curCovene.m_scene, curCovene.m_countryMapID);

        string strShow = TextData.GetText(EnumText.ET_CoveneWarnTipsDesc, layerName, curCovene.m_name, place);

        SetLabel(GetTrans("label"), strShow);

        RefreshCoveneBtnContext();
    }

    /// <summary>
    /// Three scene types map to fixed texts; any other scene is named after the country id.
    /// </summary>
    private string GetMapName(SceneType scene, int country)
    {
        if (scene == SceneType.MainCity)
        {
            return TextData.GetText(590104);
        }
        else if (scene == SceneType.GuildTerritory)
        {
            return TextData.GetText(590105);
        }
        else if (scene == SceneType.CountryBorder)
        {
            return TextData.GetText(590103);
        }
        else
        {
            return CCountrySys.Instance.GetCountryName(country);
        }
    }

    private void RefreshCoveneBtnContext()
    {
        CoveneDoor curCovene = CoveneSys.Instance.GetCurCovene();
        int curTs = TimerSys.Instance.GetCurrentDateTime();
        // Seconds left until m_runoutTS. For example, a run-out of 1000 with the current time at
        // 985 shows 15, and at 0 or below the window closes.
        long leftTime = curCovene.m_runoutTS - curTs;

        if (leftTime <= 0)
        {
            InitWindow(false);
            return;
        }
        SetLabel(GetTrans(GetTrans("NoBtn"), "Label"), TextData.GetText(EnumText.ET_COveneWarnWinCancelDesc, leftTime.ToString()));

    }

    private void SetupTeamInviteWindow()
    {
        if (TeamSys.Instance.TeamInvite.Count <= 0)
        {
            InitWindow(false, 0);
        }
        else
        {
            m_curTeamInvite = TeamSys.Instance.TeamInvite.GetValue(0);
            if (!TeamSys.Instance.IsInTeam())
            {
                SetLabel(GetTrans("label"), TextData.GetText(2000571, m_curTeamInvite.name, m_curTeamInvite.level.ToString(), m_curTeamInvite.fight.ToString()));
            }
            else
            {
                SetLabel(GetTrans("label"), TextData.GetText(2000572, m_curTeamInvite.name, m_curTeamInvite.level.ToString(), m_curTeamInvite.fight.ToString()));
            }

            // One is added because RefreshTeamInviteBtnContext decrements before it shows the
            // value, so a constant of 10 starts the display at 10.
            m_countDownSec = (int)ConstantsData.GetValue(501725) + 1;
            RefreshTeamInviteBtnContext();
        }
    }

    private void RefreshTeamInviteBtnContext()
    {
        m_countDownSec--;
        // After 0 has been shown, the next tick drops the head invite if it is still the one
        // shown, then moves to the next.
        if (m_countDownSec < 0)
        {
            //处理掉这个
            if (TeamSys.Instance.TeamInvite.Count > 0 && m_curTeamInvite == TeamSys.Instance.TeamInvite.GetValue(0))
            {
                TeamSys.Instance.TeamInvite.RemoveAt(0);
            }
            SetupTeamInviteWindow();
        }
        else
        {
            SetLabel(GetTrans(GetTrans("NoBtn"), "Label"), TextData.GetText(EnumText.ET_COveneWarnWinCancelDesc, m_countDownSec.ToString()));
        }
    }
}
