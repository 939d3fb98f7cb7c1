/// <summary> Sex choice. </summary>
public enum PlayerSexOp
{
    PSO_Female = 0
}
