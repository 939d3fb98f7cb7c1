/// <summary> State of the money-not-enough window: the item id of what is short (the window reads its state as one). </summary>
public enum Money_Notenough_Ui_Window_State
{
    SS_DIAMONOTENOUGH = 100030
}
