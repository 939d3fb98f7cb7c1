/// <summary> Sex kind of a profession. </summary>
public enum ProfessionSex
{
    TYPE_SEX_TYPE_FEMALE = 0
}
