using System;

/// <summary>
/// Параметр спавна из шаблона.
/// </summary>
[Serializable]
public class KeyValuePairSer
{
}
