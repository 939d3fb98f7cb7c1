/// <summary> Weapon set: the normal one and the swapped ones for PVP and snatch; the server lists swapped ones by these values. </summary>
public enum WeaponSwapType
{
    Normal = 0,
    InBattle = 1,
    PVP = 2,
    Snatch = 3
}
