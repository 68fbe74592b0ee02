// Stand-in for the Unity engine (UnityEngine.UI.Selectable).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>Base of interactive UI controls.</summary>
    public class Selectable : UIBehaviour
    {
    }
}
