// Stand-in for the Unity engine (UnityEngine.EventSystems.UIBehaviour): base of UI components.
namespace UnityEngine.EventSystems
{
    /// <summary>Base of UI components, with overridable messages.</summary>
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void OnDisable() { }

        public virtual bool IsActive() => isActiveAndEnabled;
    }
}
