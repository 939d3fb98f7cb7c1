/// <summary> Level star condition id. </summary>
public enum ECondition
{
    EC_NOHP = 1,
    EC_HELPER = 2,
    EC_PROTECTHERO = 3,
    EC_PlayerMaxHP = 4,
    EC_Combo = 5,
    EC_Complete_Time = 6
}
