/// <summary> Ranking list of the rank window; the category buttons are laid out in this order (values 0 to 7). </summary>
public enum RankType
{
    RT_FIGHT = 0,
    RT_ARENA = 1,
    RT_LEVEL = 2,
    RT_CHARM = 3,
    RT_CFIGHT = 4,
    RT_CBOOK = 5,
    RT_CFEAT = 6,
    RT_CKILL = 7
}
