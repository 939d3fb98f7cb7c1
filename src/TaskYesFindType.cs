/// <summary> Kind of activity the find-back (yes find) list covers. </summary>
public enum TaskYesFindType
{
    Experiment = 1,
    Pantaohui = 2,
    Set_fire = 3,
    Intelligence = 4,
    Steal_book = 5,
    Letter = 6,
    TeamPworld = 7,
    FindTreasure = 8,
    FindGold = 9,
    MonsterExperiment = 10,
    HadesExperiment = 11,
    HeavenExperiment = 12,
    ChargeDart = 13
}
