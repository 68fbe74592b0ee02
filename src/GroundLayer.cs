using System;

/// <summary>
/// Слой земли.
/// </summary>
[Serializable]
public class GroundLayer
{
}
