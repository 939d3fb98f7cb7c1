/// <summary> Page the web view opens (the window state): question, news, help, test or customer service. </summary>
public enum enumYunViewType
{
    YVT_QUESTION = 1,
    YVT_NEWS = 2,
    YVT_HELP = 3,
    YVT_TEST = 4,
    YVT_CUSTOMER = 5
}
