// Stand-in for the Unity engine (UnityEngine.SceneManagement.SceneManager): scenes are builders the host registers.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    /// <summary>Loads scenes by name.</summary>
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new();

        /// <summary>Host: the builder that creates a scene's objects (run inside Engine.Build).</summary>
        public static void RegisterScene(string name, Action build) => builders[name] = build;

        /// <summary>Destroys the root objects of the current scene (not DontDestroyOnLoad ones, not assets) and builds the new one.</summary>
        public static void LoadScene(string sceneName)
        {
            foreach (var go in Engine.objects.ToArray())
                if (go && go.transform.parent == null && !go.dontDestroyOnLoad && !go.isAsset) Object.Destroy(go);
            if (builders.TryGetValue(sceneName, out var build)) Engine.Build(build);
            else Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
        }

        /// <summary>Progress rises over three frames, then the scene loads and the operation is done.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation { framesLeft = 3, onDone = () => LoadScene(sceneName) };
            Engine.operations.Add(op);
            return op;
        }

        internal static void Reset()
        {
            builders.Clear();
        }
    }
}
