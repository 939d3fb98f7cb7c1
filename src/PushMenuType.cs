/// <summary> Activity push entry. </summary>
public enum PushMenuType
{
    Luxury = 0,
    Yexiao = 1,
    WorldBoss = 2,
    GuildBattle = 3
}
