/// <summary> Kind of real-time object (ResRTMonsterID type). </summary>
public enum ObjectRTTypes
{
    boss = 1,
    escortCar = 2
}
