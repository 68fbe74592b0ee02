// Stand-in for the Unity engine (UnityEngine.UI.AspectRatioFitter): settings only.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>Keeps a width/height ratio.</summary>
    public class AspectRatioFitter : UIBehaviour
    {
        public float aspectRatio = 1f;
    }
}
