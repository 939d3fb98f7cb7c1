/// <summary>
/// Holds one static int shared process-wide, starting at -1.
/// </summary>
public class HandleMapWindowData
{
    public static  int  npcidForChildNodeCurSelect = -1;
}
