/// <summary> State of a level. </summary>
public enum LevelStateType
{
    Start = 0
}
