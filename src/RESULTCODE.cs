/// <summary> Result code. </summary>
public enum RESULTCODE
{
    RESULTCODE_SUCESSED = 0
}
