/// <summary> State of the price bag window. </summary>
public enum EPriceBagState
{
    PBS_Normal = 0
}
