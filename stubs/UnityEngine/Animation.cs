// Stand-in for the Unity engine (UnityEngine.Animation): clips play for their length on scaled time, then stop; no curves are applied.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Legacy animation player.</summary>
    public class Animation : Behaviour
    {
        public AnimationClip clip;
        [SerializeField] List<AnimationState> states = new();

        public AnimationState this[string name] => states.Find(s => s.name == name);

        public bool isPlaying => states.Exists(s => s.enabled);

        /// <summary>Adds a clip under a name (host: as set in the inspector).</summary>
        public void AddClip(AnimationClip clip, string newName)
        {
            states.RemoveAll(s => s.name == newName);
            states.Add(new AnimationState { clip = clip, name = newName });
        }

        public bool Play()
        {
            if (clip == null) return false;
            var s = states.Find(x => x.clip == clip);
            if (s == null) AddClip(clip, clip.name);
            return Play(s?.name ?? clip.name);
        }

        /// <summary>Plays a clip from its start (a playing clip goes on); the others stop.</summary>
        public bool Play(string animation)
        {
            var s = this[animation];
            if (s == null) return false;
            foreach (var o in states) if (o != s) { o.enabled = false; o.time = 0; }
            s.enabled = true;
            return true;
        }

        public void Stop()
        {
            foreach (var s in states) { s.enabled = false; s.time = 0; }
        }

        /// <summary>Would apply the current pose; there are no curves here.</summary>
        public void Sample() { }

        void Update()
        {
            foreach (var s in states)
                if (s.enabled)
                {
                    s.time += Time.deltaTime * s.speed;
                    if (s.time >= s.length) { s.enabled = false; s.time = 0; }
                }
        }
    }
}
