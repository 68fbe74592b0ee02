using System;

/// <summary>
/// Вариант версии для платформы.
/// </summary>
[Serializable]
public class PlatformVersionEntry
{
    /// <summary>
    /// Платформа.
    /// </summary>
    public Platforms platform;
    /// <summary>
    /// Версия.
    /// </summary>
    public int version;
}
