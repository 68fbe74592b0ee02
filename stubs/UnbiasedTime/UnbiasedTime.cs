// Small replacement for UnbiasedTime (a device-clock-independent time): here the system's UTC time.
using System;

/// <summary>The current time, in UTC.</summary>
public static class UnbiasedTime
{
    public static DateTime UtcNow()
    {
        return DateTime.UtcNow;
    }
}
