// Stand-in for the Unity engine (UnityEngine.SpriteRenderer).
namespace UnityEngine
{
    /// <summary>Draws a sprite.</summary>
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
}
