/// <summary> Default weapon set of a player model. </summary>
public enum PlayerWeaponSet
{
    Defaule_Sword = 0,
    Defaule_Rod = 1,
    Armor = 2
}
