// Stand-in for the Unity engine (UnityEngine.UI.LayoutElement): settings only.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>Layout sizes of one element.</summary>
    public class LayoutElement : UIBehaviour
    {
        public bool ignoreLayout;
        public float minWidth = -1, preferredWidth = -1;
    }
}
