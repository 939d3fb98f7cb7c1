/// <summary> Page of the player (clothes) window. </summary>
public enum PlayerWindowSwitchType
{
    Equip = 0,
    Wing = 1,
    Ornament = 2,
    Title = 3,
    Avatar = 4
}
