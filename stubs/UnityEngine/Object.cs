// Stand-in for the Unity engine (UnityEngine.Object): names, fake-null after Destroy, Instantiate, Destroy, DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Base of every engine object.</summary>
    public class Object
    {
        internal bool destroyed, dying;
        [SerializeField] private string m_Name = "";

        public string name
        {
            get => this is Component c && c.gameObject is not null ? c.gameObject.name : m_Name;
            set { if (this is Component c && c.gameObject is not null) c.gameObject.name = value; else m_Name = value ?? ""; }
        }

        public override string ToString() => name + " (" + GetType().FullName + ")";
        public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent);

        public static void Destroy(Object obj) => Engine.DestroyObject(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            var go = (target as GameObject) ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.dontDestroyOnLoad = true;
        }

        static Object Clone(Object original, Transform parent)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject ?? (original as Component)?.gameObject;
            var map = new Dictionary<Object, Object>();
            var root = CloneTree(srcGo, map);
            foreach (var kv in map)
                if (kv.Key is not GameObject && kv.Key is not Transform) CopyFields(kv.Key, kv.Value, map);
            root.name = srcGo.name + "(Clone)";
            if (parent != null) root.transform.SetParent(parent, false);
            root.RefreshTree();
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, src.transform is RectTransform);
            map[src] = go;
            go.tag = src.tag;
            go.activeSelf = src.activeSelf;
            var st = src.transform; var t = go.transform;
            map[st] = t;
            t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
            if (st is RectTransform sr) CopyFields(sr, t, map);
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObject = go;
                go.components.Add(copy);
                if (c is Behaviour b) ((Behaviour)copy).m_Enabled = b.m_Enabled;
                map[c] = copy;
            }
            foreach (var child in st.children.ToArray())
                if (!child.destroyed) CloneTree(child.gameObject, map).transform.SetParentRaw(t);
            return go;
        }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new();

        static FieldInfo[] SerializedFields(Type type)
        {
            if (fieldCache.TryGetValue(type, out var fields)) return fields;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour)
                 && t != typeof(MonoBehaviour) && t != typeof(Transform) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly)
                        list.Add(f);
            return fieldCache[type] = list.ToArray();
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            foreach (var f in SerializedFields(src.GetType()))
            {
                var v = f.GetValue(src);
                if (CopyValue(v, f.FieldType, map, out var copy)) f.SetValue(dst, copy);
            }
        }

        static bool CopyValue(object v, Type type, Dictionary<Object, Object> map, out object copy)
        {
            copy = v;
            // Null references and value types are copied as they stand. A null array, List or
            // Serializable class field therefore stays null in the clone, and a struct's reference
            // fields are shared with the original. Unity's serializer gives such null fields empty
            // instances and copies struct contents field by field.
            if (v == null || v is string || type.IsValueType) return true;
            if (v is Object o) { if (map.TryGetValue(o, out var m)) copy = m; return true; }
            if (v is Array arr)
            {
                var et = arr.GetType().GetElementType();
                var na = Array.CreateInstance(et, arr.Length);
                for (int i = 0; i < arr.Length; i++) if (CopyValue(arr.GetValue(i), et, map, out var e)) na.SetValue(e, i);
                copy = na;
                return true;
            }
            var vt = v.GetType();
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                var et = vt.GetGenericArguments()[0];
                var nl = (IList)Activator.CreateInstance(vt);
                foreach (var item in (IList)v) nl.Add(CopyValue(item, et, map, out var e) ? e : null);
                copy = nl;
                return true;
            }
            if (vt.IsDefined(typeof(SerializableAttribute), false) && vt.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(vt))
            {
                copy = Activator.CreateInstance(vt, true);
                CopyFields(v, copy, map);
                return true;
            }
            return false;
        }
    }
}
