// Stand-in for the Spine runtime (Spine.AnimationState): tracks, their time, and the events they pass.
using System.Collections.Generic;
using System.Linq;

namespace Spine
{
    /// <summary>Plays the skeleton's animations on tracks; Update raises Event when the time passes an event's time.</summary>
    public class AnimationState
    {
        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

        public event TrackEntryEventDelegate Event;

        readonly List<AnimationInfo> animations;
        readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        public AnimationState(List<AnimationInfo> animations)
        {
            this.animations = animations ?? new List<AnimationInfo>();
        }

        /// <summary>Starts the named animation on the track from time 0 (unknown names: length 0, no events).</summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            var info = animations.FirstOrDefault(a => a.name == animationName) ?? new AnimationInfo { name = animationName };
            return tracks[trackIndex] = new TrackEntry(info, loop);
        }

        public void ClearTrack(int trackIndex)
        {
            tracks.Remove(trackIndex);
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            return tracks.TryGetValue(trackIndex, out var entry) ? entry : null;
        }

        /// <summary>Advances every track; raises Event for each event time in (last time, new time], each loop round.</summary>
        public void Update(float delta)
        {
            foreach (var entry in tracks.Values.ToArray())
            {
                entry.Advance(delta);
                float from = entry.lastTime, to = entry.TrackTime, length = entry.Animation.length;
                entry.lastTime = to;
                int rounds = entry.loop && length > 0 ? (int)(to / length) : 0;
                for (int r = from > 0 && entry.loop && length > 0 ? (int)(from / length) : 0; r <= rounds; r++)
                    foreach (var t in entry.Animation.eventTimes)
                    {
                        float at = r * length + t;
                        if (at > from && at <= to) Event?.Invoke(entry, new Spine.Event(entry.Animation.name));
                    }
            }
        }
    }
}
