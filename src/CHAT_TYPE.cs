/// <summary> Chat channel kind for speaker settings. </summary>
public static class CHAT_TYPE
{
    public const int Commander = 0;
}
