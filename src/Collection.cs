using UnityEngine;

/// <summary>
/// Коллекция предметов.
/// </summary>
public class Collection : MonoBehaviour
{
}
