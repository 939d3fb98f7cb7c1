/// <summary>
/// 加载背景系统: GameRoot adds it with the systems a start needs; no file of the game asks it for
/// anything, so it only keeps its instance.
/// </summary>
public class LoadingBgSys : ISystem
{
    public static LoadingBgSys Instance = null;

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
