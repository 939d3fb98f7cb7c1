/// <summary> Guild menu entry. </summary>
public enum GuildMenuType
{
    Raid = 1,
    TreasureTower = 2,
    Donate = 3,
    PeachParty = 4,
    Info = 5,
    Shop = 6,
    Booty = 7,
    YaBiaoGuard = 8,
    Collect = 9,
    Yayun = 10
}
