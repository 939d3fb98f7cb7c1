/// <summary> How conditions combine. </summary>
public enum JudgeType
{
    MUTEXE = 0
}
