// Stand-in for the Spine runtime (Spine.Unity.SkeletonAnimation): the component that plays a skeleton's animations.
using System.Collections.Generic;
using UnityEngine;

namespace Spine.Unity
{
    /// <summary>Holds the skeleton and its animation state; advances the state every frame.</summary>
    public class SkeletonAnimation : MonoBehaviour
    {
        /// <summary>The skeleton's animations (name, length, event times).</summary>
        public List<AnimationInfo> animations = new List<AnimationInfo>();
        /// <summary>The animation set on track 0 at initialisation.</summary>
        public string animationName;
        public bool loop;

        public AnimationState state;
        public Skeleton skeleton;

        /// <summary>The animation on track 0; setting it starts that animation there.</summary>
        public string AnimationName
        {
            get => state == null ? animationName : state.GetCurrent(0)?.Animation.name;
            set
            {
                animationName = value;
                if (state == null) return;
                if (string.IsNullOrEmpty(value)) state.ClearTrack(0);
                else state.SetAnimation(0, value, loop);
            }
        }

        void Awake()
        {
            Initialize(false);
        }

        /// <summary>Creates the state and skeleton (again when overwrite) and re-applies AnimationName.</summary>
        public void Initialize(bool overwrite)
        {
            if (state != null && !overwrite) return;
            state = new AnimationState(animations);
            skeleton = new Skeleton();
            if (!string.IsNullOrEmpty(animationName)) state.SetAnimation(0, animationName, loop);
        }

        void Update()
        {
            Update(Time.deltaTime);
        }

        public void Update(float delta)
        {
            state?.Update(delta);
        }
    }
}
