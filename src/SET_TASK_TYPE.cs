/// <summary> Kind of set task. </summary>
public enum SET_TASK_TYPE
{
    INTELLIGENCE = 1,
    LETTER = 2,
    STEAL_BOOK = 3,
    FRAGMENTS_COMPOSE = 4,
    JINGSHI_COMPOSE = 5,
    PRINT_COMPRESSED = 6,
    MYSTSXUAN = 7,
    YUN_BIAO = 8,
    ZHU_ZAO = 9,
    INQUIRE = 10
}
