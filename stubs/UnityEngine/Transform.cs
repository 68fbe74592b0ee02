// Stand-in for the Unity engine (UnityEngine.Transform): hierarchy and placement (world position = parent's + local; rotation and scale do not move children).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Position, rotation, scale and place in the hierarchy.</summary>
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new();
        Transform m_Parent;

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => m_Parent; set => SetParent(value); }

        public Vector3 position
        {
            get => m_Parent == null ? localPosition : m_Parent.position + localPosition;
            set => localPosition = m_Parent == null ? value : value - m_Parent.position;
        }

        public Transform root => m_Parent == null ? this : m_Parent.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// A root transform gives 0 here, while Unity gives its order among the scene's root
        /// objects.
        /// </summary>
        public int GetSiblingIndex() => m_Parent == null ? 0 : m_Parent.children.IndexOf(this);

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == m_Parent || this is null) return;
            var pos = position;
            bool wasActive = gameObject.activeInHierarchy;
            SetParentRaw(p);
            if (worldPositionStays) position = pos;
            if (wasActive != gameObject.activeInHierarchy) gameObject.RefreshTree();
        }

        internal void SetParentRaw(Transform p)
        {
            m_Parent?.children.Remove(this);
            m_Parent = p;
            p?.children.Add(this);
        }

        /// <summary>Hands hierarchy and placement to a replacing transform (AddComponent&lt;RectTransform&gt;).</summary>
        internal void MoveTo(Transform t)
        {
            t.localPosition = localPosition; t.localRotation = localRotation; t.localScale = localScale;
            if (m_Parent != null) { int i = m_Parent.children.IndexOf(this); m_Parent.children[i] = t; t.m_Parent = m_Parent; }
            foreach (var c in children) { c.m_Parent = t; t.children.Add(c); }
            children.Clear();
        }
    }
}
