using UnityEngine;

/// <summary>
/// Заставка.
/// </summary>
public class SplashController : MonoBehaviour
{
}
