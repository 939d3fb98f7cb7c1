/// <summary> Profession choice. </summary>
public enum PlayerProfessionOp
{
    PPO_SaoDao = 0
}
