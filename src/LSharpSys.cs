/// <summary>
/// L#系统, the host of hot-updated C# code (Constants.LSHARP_DLL_NAME): this build loads none, and
/// no file of the game calls it beyond GameRoot adding it.
/// </summary>
public class LSharpSys : ISystem
{
    public static LSharpSys Instance = null;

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
