/// <summary> Content ids of the top error window. </summary>
public enum EnumTopErrorWindow
{
    TeamLeaveMap = 1,
    TeamReBack = 2
}
