using UnityEngine;

/// <summary>
/// Сундук.
/// </summary>
public class ChestBehaviour : MonoBehaviour
{
}
