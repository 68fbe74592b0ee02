using System;

/// <summary>
/// Объект фона.
/// </summary>
[Serializable]
public class BgObjectEntry
{
}
