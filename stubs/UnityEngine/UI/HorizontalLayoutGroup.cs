// Stand-in for the Unity engine (UnityEngine.UI.HorizontalLayoutGroup): settings only, no layout is computed.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>Lays children out in a row.</summary>
    public class HorizontalLayoutGroup : UIBehaviour
    {
        public RectOffset padding = new RectOffset();
        public float spacing;
    }
}
