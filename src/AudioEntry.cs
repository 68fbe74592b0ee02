using System;
using UnityEngine;

/// <summary>
/// Звуки одного типа.
/// </summary>
[Serializable]
public class AudioEntry
{
    public AudioTypes type;

    public AudioClip[] clips;
}
