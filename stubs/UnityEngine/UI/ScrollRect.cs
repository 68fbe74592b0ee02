// Stand-in for the Unity engine (UnityEngine.UI.ScrollRect): a change of position invokes onValueChanged.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>Scrolling view.</summary>
    public class ScrollRect : UIBehaviour
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        public ScrollRectEvent onValueChanged = new ScrollRectEvent();
        [SerializeField] Vector2 m_Position;

        public float horizontalNormalizedPosition
        {
            get => m_Position.x;
            set { if (m_Position.x == value) return; m_Position.x = value; onValueChanged.Invoke(m_Position); }
        }
    }
}
