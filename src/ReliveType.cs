/// <summary> How a dead player revives. </summary>
public enum ReliveType
{
    ERT_INGAME_BUY = 1,
    ERT_INGAME_DIAMOND = 2,
    ERT_OUT_FREE = 3,
    ERT_OUT_DIAMOND = 4
}
