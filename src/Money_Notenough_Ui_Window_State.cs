/// <summary> State of the money-not-enough window. </summary>
public enum Money_Notenough_Ui_Window_State
{
    SS_DIAMONOTENOUGH = 0
}
