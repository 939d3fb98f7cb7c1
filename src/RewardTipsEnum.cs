/// <summary> Which reward tips the reward tips window shows. </summary>
public enum RewardTipsEnum
{
    none = 0,
    GuildFuben = 1,
    WingsAct = 2
}
