/// <summary> Main-city player info animation kind. </summary>
public enum MAINCITY_PLAYER_INFO_ANM_TYPE
{
    MCPIAT_SYSTEM_INFO_SHOW = 0
}
