/// <summary> Quality of a set task. </summary>
public enum SET_TASK_QUALITY
{
    H = 0
}
