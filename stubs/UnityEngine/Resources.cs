// Stand-in for the Unity engine (UnityEngine.Resources): assets are objects the host registers by path.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Loading assets by path and finding live objects.</summary>
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new();

        /// <summary>Host: registers an asset for Load (a GameObject asset belongs to no scene).</summary>
        public static void Register(string path, Object asset)
        {
            assets[path] = asset;
            var go = asset as GameObject ?? (asset as Component)?.gameObject;
            if (go) go.isAsset = true;
        }

        public static T Load<T>(string path) where T : Object
        {
            if (!assets.TryGetValue(path, out var a) || !a) return null;
            if (a is T t) return t;
            var go = a as GameObject ?? (a as Component)?.gameObject;
            return go == null ? null : typeof(T) == typeof(GameObject) ? go as T : go.GetComponent<T>();
        }

        /// <summary>Live scene objects of a type, inactive ones too.</summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            var list = new List<T>();
            foreach (var go in Engine.objects.ToArray())
            {
                if (!go || go.transform.root.gameObject.isAsset) continue;
                if (go is T g) list.Add(g);
                foreach (var c in go.components) if (c is T t && !c.destroyed) list.Add(t);
            }
            return list.ToArray();
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            Engine.operations.Add(op);
            return op;
        }
    }
}
