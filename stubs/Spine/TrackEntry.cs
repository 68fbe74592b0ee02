// Stand-in for the Spine runtime (Spine.TrackEntry): an animation playing on a track.
namespace Spine
{
    /// <summary>An animation on a track and its time.</summary>
    public class TrackEntry
    {
        float trackTime;
        internal float lastTime = -1;
        internal bool loop;

        internal TrackEntry(AnimationInfo animation, bool loop)
        {
            Animation = animation;
            this.loop = loop;
        }

        public AnimationInfo Animation { get; }

        /// <summary>Seconds played; setting it skips the events in between.</summary>
        public float TrackTime
        {
            get => trackTime;
            set { trackTime = value; lastTime = value > 0 ? value : -1; }
        }

        /// <summary>True once TrackTime has reached the animation's length.</summary>
        public bool IsComplete => trackTime >= Animation.length;

        internal void Advance(float delta)
        {
            trackTime += delta;
        }
    }
}
