/// <summary> Boss quality threshold of a monster. </summary>
public enum BOSS_QUALITY
{
    BQ_BOSS = 3
}
