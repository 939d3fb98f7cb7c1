/// <summary> Fight UI variant: the play window's state (HandlePlayWindow.InitWindow: 0 the common layout, as the
/// other fights open it; 1 the world boss's, which hides the extra controls). </summary>
public enum FightUIIndex
{
    FUI_common = 0,
    FUI_worldboss = 1
}
