// The start: the host's part of running the game (see README).
public static class Program
{
    public static int Main(string[] args)
    {
        return 0;
    }
}
