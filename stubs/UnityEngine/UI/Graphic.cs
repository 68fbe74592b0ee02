// Stand-in for the Unity engine (UnityEngine.UI.Graphic): a drawn UI element (nothing is drawn).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>Base of Text and Image.</summary>
    public abstract class Graphic : UIBehaviour
    {
        public RectTransform rectTransform => transform as RectTransform;
    }
}
