/// <summary> Shape of a skill range. </summary>
public enum POWER_RANGE_SHAPE
{
    FAN_SHAPE = 0
}
