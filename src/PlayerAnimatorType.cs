/// <summary> Which animator set a player model loads. </summary>
public enum PlayerAnimatorType
{
    UI = 0,
    All = 1,
    CutScene = 2,
    Country = 3
}
