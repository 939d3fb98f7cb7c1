/// <summary>
/// 原生代码桥: the object native (platform) code would send its messages to; no file of the game
/// calls it beyond GameRoot adding it.
/// </summary>
public class NativeCode : ISystem
{
    public static NativeCode Instance = null;

    void Awake()
    {
        Instance = this;
    }

    public override void Init()
    {
        base.Init();
        Instance = this;
    }
}
