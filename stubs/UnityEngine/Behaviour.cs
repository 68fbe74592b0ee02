// Stand-in for the Unity engine (UnityEngine.Behaviour): a component that can be enabled; receives messages.
namespace UnityEngine
{
    /// <summary>A component that can be switched on and off.</summary>
    public class Behaviour : Component
    {
        internal bool m_Enabled = true, awoken, started, onEnabled, deferred, registered;

        public bool enabled
        {
            get => m_Enabled;
            set { if (m_Enabled == value) return; m_Enabled = value; if (gameObject != null) Engine.Refresh(this); }
        }

        public bool isActiveAndEnabled => m_Enabled && !destroyed && gameObject.activeInHierarchy;
    }
}
