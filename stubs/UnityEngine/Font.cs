// Stand-in for the Unity engine (UnityEngine.Font): a named placeholder.
namespace UnityEngine
{
    /// <summary>A text font.</summary>
    public sealed class Font : Object
    {
    }
}
