/// <summary> Function opened at a new VIP level, passed with EEventType.UI_Msg_OpenNewFunction. </summary>
public enum OpenNewFunction
{
    OpenStoreLv2 = 1,
    OpenStoreLv3 = 2,
    OpenStoreLv4 = 3
}
