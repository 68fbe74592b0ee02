using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Объект, который шаблон генерации ставит в клетку карты.
/// </summary>
public abstract class ICanBeInTemplate : MonoBehaviour
{
    public abstract void Spawn(float i, float j, List<KeyValuePairSer> spawnParam = null);
}
