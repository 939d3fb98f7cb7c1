/// <summary>
/// Shows one formatted line with the king's name and country name from the SCCountryKingThroneRsp
/// stored in UITempDataPool under ETD_KingThrone. If nothing is stored there, the window closes
/// itself right after opening. Clicking the background or the close button closes it.
/// </summary>
public class KingThromeWindow : WindowRoot
{
    #region 面板启动
    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }

    protected override void HandleWidgetClick(UnityEngine.GameObject gb)
    {
        if (gb == null || !CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string name = gb.name;

        if (name == "bg" || name == "closebtn")
        {
            InitWindow(false);
        }
    }

    private void InitWindowDetail()
    {
        tortador.SCCountryKingThroneRsp kingInfo = (tortador.SCCountryKingThroneRsp)UITempDataPool.GetData(EnumUITempData.ETD_KingThrone);

        if(kingInfo == null)
        {
            InitWindow(false);
            return;
        }

        SetLabel(GetTrans(GetTrans("volumeSet"), "label"), TextData.GetText(2000327, kingInfo.kingName, kingInfo.countryName));
    }
    #endregion
}
