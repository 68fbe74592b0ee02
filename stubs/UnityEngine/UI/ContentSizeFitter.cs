// Stand-in for the Unity engine (UnityEngine.UI.ContentSizeFitter): settings only.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>Sizes a RectTransform to its content.</summary>
    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode { Unconstrained, MinSize, PreferredSize }

        public FitMode horizontalFit;
    }
}
