/// <summary> Kind of real-time object (ResRTMonsterID type): the same numbers as RTObjectMainMgr.RTObjectType, with
/// which the objects are made (RealTimeMonsterSys: area bosses RTAreaBoss, escort cars BusinessCar). </summary>
public enum ObjectRTTypes
{
    boss = 7,
    escortCar = 5
}
