/// <summary> Depth of special windows. </summary>
public enum EnumDepth
{
    ED_WaitWindow = 1,
    ED_WebView = 2
}
