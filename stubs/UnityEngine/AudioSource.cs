// Stand-in for the Unity engine (UnityEngine.AudioSource): nothing is heard; a clip plays for its length (forever when looping).
namespace UnityEngine
{
    /// <summary>Plays sounds.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        float playedTime;

        public bool isPlaying { get; private set; }

        /// <summary>Plays the clip; does nothing while disabled or inactive, or without a clip.</summary>
        public void Play()
        {
            if (!isActiveAndEnabled || clip == null) return;
            isPlaying = true;
            playedTime = 0;
        }

        public void Stop() => isPlaying = false;

        void Update()
        {
            if (!isPlaying || loop) return;
            playedTime += Time.deltaTime;
            if (clip == null || playedTime >= clip.length) isPlaying = false;
        }

        void OnDisable() => isPlaying = false;
    }
}
