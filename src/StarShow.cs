/// <summary>How one of the five star slots of a pet shows: whether it is visible and its sprite.</summary>
public class StarShow
{
    public bool m_isShow;

    public string m_spriteName;

    public StarShow()
    {
    }

    public StarShow(bool isShow, string spriteName)
    {
        m_isShow = isShow;
        m_spriteName = spriteName;
    }
}
