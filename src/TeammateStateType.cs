/// <summary> State of a teammate. </summary>
public enum TeammateStateType
{
    VIP = 0,
    Leader = 1
}
