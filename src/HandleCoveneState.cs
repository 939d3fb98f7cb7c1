/// <summary> State of the covene window. </summary>
public enum HandleCoveneState
{
    TeamInvite = 0
}
