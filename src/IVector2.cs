using System;

/// <summary>
/// Целочисленная пара (границы случайной позиции).
/// </summary>
[Serializable]
public class IVector2
{
}
