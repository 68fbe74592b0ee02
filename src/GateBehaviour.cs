using UnityEngine;

namespace DiggyDog.Gates
{
    /// <summary>
    /// Ворота локации.
    /// </summary>
    public class GateBehaviour : MonoBehaviour
    {
    }
}
