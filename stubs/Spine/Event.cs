// Stand-in for the Spine runtime (Spine.Event): an event keyed in an animation.
namespace Spine
{
    /// <summary>An animation event; Name is the animation it is keyed in.</summary>
    public class Event
    {
        public readonly string Name;

        public Event(string name)
        {
            Name = name;
        }
    }
}
