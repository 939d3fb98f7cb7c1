/// <summary> How a task completes. </summary>
public enum ETaskCompleteType
{
    TCT_Dungeon = 1
}
