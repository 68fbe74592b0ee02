// Stand-in for the Unity engine (UnityEngine.Animator): records the state asked for.
namespace UnityEngine
{
    /// <summary>State-machine animation player.</summary>
    public class Animator : Behaviour
    {
        /// <summary>Host: the last state passed to Play.</summary>
        public string playedState { get; private set; }

        public void Play(string stateName) => playedState = stateName;
    }
}
