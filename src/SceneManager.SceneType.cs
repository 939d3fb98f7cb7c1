// The game's files name the scene kind both as SceneManager.SceneType and, everywhere else, as
// SceneType; both are this one enum.
global using SceneType = SceneManager.SceneType;

public partial class SceneManager
{
    /// <summary> Kind of scene the main-city scene manager is in. None between scenes; Max marks no valid scene. </summary>
    public enum SceneType
    {
        None = 0,
        MainCity = 1,
        TeamFubenMap = 2,
        CountryBorder = 3,
        CountryWangCheng = 4,
        CountryEnemyWangCheng = 5,
        CountryMonsterMap = 6,
        CountryEnumyMonsterMap = 7,
        CountryNanTianMen = 8,
        GuildWar_AttackCity = 9,
        GuildWar_Battle = 10,
        WorldBoss = 11,
        GuildTerritory = 12,
        Dungeon = 13,
        WilfareDungeon = 14,
        Max = 15
    }
}
