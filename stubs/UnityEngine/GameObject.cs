// Stand-in for the Unity engine (UnityEngine.GameObject): activity, components, hierarchy, scene membership.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>An object in a scene: holds a Transform and components.</summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new();
        internal bool dontDestroyOnLoad, isAsset;
        Transform m_Transform;

        /// <summary>
        /// Any string is accepted here. Unity throws when a tag that is not defined in the project
        /// is assigned.
        /// </summary>
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool rect)
        {
            this.name = name;
            m_Transform = rect ? new RectTransform() : new Transform();
            m_Transform.gameObject = this;
            components.Add(m_Transform);
            Engine.objects.Add(this);
        }

        public Transform transform => m_Transform;
        public GameObject gameObject => this;

        public bool activeInHierarchy => activeSelf && (m_Transform.parent == null || m_Transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            RefreshTree();
        }

        /// <summary>Sends the activation messages to this subtree after a change.</summary>
        internal void RefreshTree()
        {
            foreach (var c in components.ToArray()) if (c is Behaviour b && !b.destroyed) Engine.Refresh(b);
            foreach (var ch in m_Transform.children.ToArray()) if (!ch.destroyed) ch.gameObject.RefreshTree();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return m_Transform;
            if (type == typeof(RectTransform))
            {
                if (m_Transform is RectTransform r) return r;
                var rt = new RectTransform { gameObject = this };
                m_Transform.MoveTo(rt);
                components[0] = rt;
                m_Transform.destroyed = true;
                m_Transform = rt;
                return rt;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
            if (c is Behaviour b) Engine.Refresh(b);
            return c;
        }

        public T GetComponent<T>()
        {
            // A component removed by Destroy stops being found at once in this stub. In Unity it
            // can still be found until its delayed destruction at the end of the frame.
            foreach (var c in components) if (c is T t && !c.destroyed) return t;
            return default;
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        /// <summary>First component of type T depth-first from this object (inactive objects only when asked).</summary>
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            if (!includeInactive && !activeInHierarchy) return default;
            var own = GetComponent<T>();
            if (own != null) return own;
            foreach (var ch in m_Transform.children)
            {
                var c = ch.gameObject.GetComponentInChildren<T>(includeInactive);
                if (c != null) return c;
            }
            return default;
        }
    }
}
