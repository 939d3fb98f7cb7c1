/// <summary> Rank list kind (sent to the server as int). </summary>
public enum RankType
{
    RT_FIGHT = 1,
    RT_ARENA = 2,
    RT_LEVEL = 3,
    RT_CHARM = 4,
    RT_CFIGHT = 5,
    RT_CBOOK = 6,
    RT_CFEAT = 7,
    RT_CKILL = 8
}
