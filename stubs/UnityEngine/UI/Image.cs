// Stand-in for the Unity engine (UnityEngine.UI.Image): sprite and fill state.
namespace UnityEngine.UI
{
    /// <summary>UI image.</summary>
    public class Image : Graphic
    {
        public Sprite sprite;
        [SerializeField] float m_FillAmount = 1f;

        public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }

        /// <summary>Sizes the RectTransform to the sprite (100 pixels a unit).</summary>
        public void SetNativeSize()
        {
            if (sprite != null && rectTransform != null) rectTransform.sizeDelta = (Vector2)sprite.bounds.size * 100f;
        }
    }
}
