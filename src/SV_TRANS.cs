/// <summary> Which reward section a task NPC window shows. </summary>
public enum SV_TRANS
{
    PREVIEW = 0,
    REWARD = 1,
    st_reward = 2
}
