/// <summary> Role status. </summary>
public enum ROLE_STATUS
{
    ROLE_STATUS_ACTION = 0
}
