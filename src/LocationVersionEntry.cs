using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Версия для платформы.
/// </summary>
[Serializable]
public class LocationVersionEntry
{
    /// <summary>
    /// Локация.
    /// </summary>
    public AbstractLocationData location;
    /// <summary>
    /// Версии по платформам.
    /// </summary>
    public List<PlatformVersionEntry> version;
    /// <summary>
    /// Версия платформы.
    /// </summary>
    public int CurrentVesion
    {
        get
        {
            // Only the Google Play entry is read, on every platform. Without one, the version
            // becomes int.MaxValue and the entry is in effect never picked.
            PlatformVersionEntry entry = version.FirstOrDefault(e => e.platform == Platforms.GOOGLE_PLAY);
            if (entry == null)
                return int.MaxValue;
            return entry.version;
        }
    }
}
