using zenrelin;

/// <summary>
/// What the tool tips show about a pet from its table row (a pet not owned yet): its name, its
/// combat score (the row's score plus its inborn skills' scores) and its stars (a new pet has one).
/// </summary>
public class CPetInfoItem
{
    public ResPet m_res;

    public string name;

    public int score;

    public int star_num = 1;

    public CPetInfoItem(ResPet res)
    {
        m_res = res;
        if (res == null)
        {
            name = "";
            return;
        }
        name = res.name;
        score = res.score;
        if (res.inbornskill != null && ResourceSys.Instance != null)
        {
            for (int i = 0; i < res.inbornskill.Count; i++)
            {
                ResSkill skill = ResourceSys.Instance.GetEntry<ResSkillList>(res.inbornskill[i]) as ResSkill;
                if (skill != null)
                {
                    score += skill.score;
                }
            }
        }
    }
}
