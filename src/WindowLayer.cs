/// <summary> Window layer. </summary>
public enum WindowLayer
{
    WL_Window = 0
}
