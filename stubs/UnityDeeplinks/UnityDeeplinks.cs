// Small replacement for UnityDeeplinks (the deep links the OS opened the app with): there are none here.
/// <summary>Deep links of the OS: none; the calls are counted.</summary>
public static class UnityDeeplinks
{
    public static int checkCount;

    public static void CheckDeeplinks()
    {
        checkCount++;
    }
}
