/// <summary> Country main job kind. </summary>
public enum ECCMainType
{
    ECCMainType_King = 1
}
