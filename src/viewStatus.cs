/// <summary> What another main-city player is doing, as the view status push sends it: 1 sits down to fish, 2 stands watching the float, 3 gives up, 4 gathers (5 is the peach party). </summary>
public enum viewStatus
{
    viewStatus_fishing = 1,
    viewStatus_watching = 2,
    viewStatus_giveUp = 3,
    viewStatus_collecting = 4
}
