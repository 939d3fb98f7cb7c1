/// <summary> Activity kind key passed to Lua. </summary>
public enum EnumActivityType
{
    DemonKing = 1,
    TeamFuben = 2
}
