/// <summary> Guild activity that gives members experience. </summary>
public enum GuildActivity
{
    Donate = 1,
    Fuben = 2,
    TreasureTower = 3
}
