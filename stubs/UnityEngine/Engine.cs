// Stand-in for the Unity engine: the host-facing loop (Frame, Pause, Send, Build, Reset) and the message machinery behind it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Does Unity's part for a console host or a test: frames, messages, object lifetimes.</summary>
    public static class Engine
    {
        internal sealed class Invocation { public MonoBehaviour target; public string method; public float due; }

        internal static readonly List<GameObject> objects = new();
        internal static readonly List<Invocation> invokes = new();
        internal static readonly List<AsyncOperation> operations = new();
        static readonly List<Behaviour> updatables = new(), deferred = new();
        static readonly List<Coroutine> coroutines = new();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new();
        static readonly Dictionary<Type, bool> frameTypes = new();
        static readonly object[] noArgs = new object[0];
        static int buildDepth;
        internal static bool inFrame;

        /// <summary>One frame: time, async operations, Start, FixedUpdate, Update, coroutines, Invoke, LateUpdate, end-of-frame coroutines.</summary>
        public static void Frame(float seconds = 1f / 60f)
        {
            inFrame = true;
            try
            {
                Time.frameCount++;
                Time.unscaledDeltaTime = seconds;
                Time.deltaTime = seconds * Time.timeScale;
                Time.unscaledTime += seconds;
                // Time.deltaTime is seconds times timeScale with no cap. Unity clamps deltaTime to
                // Time.maximumDeltaTime, so a long Frame here moves Time.time further than a Unity
                // frame would.
                Time.time += Time.deltaTime;
                foreach (var op in operations.ToArray()) { op.Tick(); if (op.isDone) operations.Remove(op); }
                updatables.RemoveAll(b => b.destroyed);
                objects.RemoveAll(g => g.destroyed);
                var snap = updatables.ToArray();
                foreach (var b in snap)
                    if (b.onEnabled && !b.started && !b.destroyed) { b.started = true; Call(b, "Start", noArgs); }
                // FixedUpdate runs exactly once per Frame with this frame's deltaTime. Unity steps
                // it on Time.fixedDeltaTime, zero or several times per frame.
                Run(snap, "FixedUpdate");
                Run(snap, "Update");
                RunCoroutines(false);
                foreach (var i in invokes.ToArray())
                {
                    if (i.due > Time.time || !invokes.Remove(i)) continue;
                    if (i.target && !Call(i.target, i.method, noArgs)) Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
                }
                Run(snap, "LateUpdate");
                RunCoroutines(true);
            }
            finally { inFrame = false; }
        }

        public static void Frames(int count, float seconds = 1f / 60f)
        {
            for (int i = 0; i < count; i++) Frame(seconds);
        }

        /// <summary>Sends OnApplicationPause(paused) to every active, enabled behaviour.</summary>
        public static void Pause(bool paused)
        {
            var args = new object[] { paused };
            foreach (var go in objects.ToArray())
                if (!go.destroyed)
                    foreach (var c in go.components.ToArray())
                        if (c is Behaviour b && b.onEnabled && !b.destroyed) Call(b, "OnApplicationPause", args);
        }

        /// <summary>Sends a message (with one argument unless arg is null) to the behaviours of an active target.</summary>
        public static void Send(GameObject target, string message, object arg = null)
        {
            if (!target || !target.activeInHierarchy) return;
            foreach (var c in target.components.ToArray())
                if (c is Behaviour b && !b.destroyed)
                {
                    if (arg == null && Call(b, message, noArgs)) continue;
                    Call(b, message, new[] { arg });
                }
        }

        /// <summary>Runs build with Awake/OnEnable held back until the outermost Build returns.</summary>
        public static void Build(Action build)
        {
            buildDepth++;
            try { build(); }
            finally
            {
                if (--buildDepth == 0)
                    while (deferred.Count > 0)
                    {
                        var list = deferred.ToArray();
                        deferred.Clear();
                        foreach (var b in list) { b.deferred = false; Refresh(b); }
                    }
            }
        }

        /// <summary>Forgets every object, scene, asset and timer; time back to 0; PlayerPrefs read again from the file.</summary>
        public static void Reset()
        {
            foreach (var go in objects)
            {
                go.destroyed = true;
                foreach (var c in go.components) c.destroyed = true;
            }
            objects.Clear(); invokes.Clear(); operations.Clear(); updatables.Clear(); deferred.Clear(); coroutines.Clear();
            buildDepth = 0;
            Resources.assets.Clear();
            SceneManagement.SceneManager.Reset();
            Time.time = Time.unscaledTime = Time.deltaTime = Time.unscaledDeltaTime = 0;
            Time.frameCount = 0;
            Time.timeScale = 1;
            Application.Reset();
            Handheld.Reset();
            Social.Active = null;
            PlayerPrefs.Reload();
        }

        static void Run(Behaviour[] snap, string message)
        {
            foreach (var b in snap)
                if (b.started && b.onEnabled && !b.destroyed) Call(b, message, noArgs);
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var c in coroutines.ToArray()) if (c.Ready(endOfFrame)) c.Step();
            coroutines.RemoveAll(c => c.done);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            coroutines.Add(c);
            c.Step();
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var c in coroutines) if (c.owner == (object)owner) c.Stop();
        }

        internal static MethodInfo FindMethod(Type type, string name, int argc)
        {
            if (methods.TryGetValue((type, name, argc), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length == argc) { m = mi; break; }
            return methods[(type, name, argc)] = m;
        }

        /// <summary>Calls a message if the behaviour's type declares it; exceptions are logged. False when not declared.</summary>
        internal static bool Call(Behaviour b, string name, object[] args)
        {
            var m = FindMethod(b.GetType(), name, args.Length);
            if (m == null) return false;
            try
            {
                if (m.Invoke(b, args) is IEnumerator routine && b is MonoBehaviour mb && b.gameObject.activeInHierarchy) StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return true;
        }

        static bool HasFrameMessages(Type t)
        {
            if (frameTypes.TryGetValue(t, out var has)) return has;
            has = FindMethod(t, "Start", 0) != null || FindMethod(t, "Update", 0) != null || FindMethod(t, "FixedUpdate", 0) != null || FindMethod(t, "LateUpdate", 0) != null;
            return frameTypes[t] = has;
        }

        /// <summary>Sends Awake/OnEnable/OnDisable as the behaviour's activity now requires (held back inside Build).</summary>
        internal static void Refresh(Behaviour b)
        {
            if (b.destroyed || b.dying) return;
            if (buildDepth > 0) { if (!b.deferred) { b.deferred = true; deferred.Add(b); } return; }
            var go = b.gameObject;
            if (!b.awoken && go.activeInHierarchy) { b.awoken = true; Call(b, "Awake", noArgs); if (b.destroyed || b.dying) return; }
            bool on = b.m_Enabled && go.activeInHierarchy;
            if (on && !b.onEnabled)
            {
                b.onEnabled = true;
                if (!b.registered && HasFrameMessages(b.GetType())) { b.registered = true; updatables.Add(b); }
                Call(b, "OnEnable", noArgs);
            }
            else if (!on && b.onEnabled) { b.onEnabled = false; Call(b, "OnDisable", noArgs); }
            if (!go.activeInHierarchy && b is MonoBehaviour mb) StopCoroutines(mb);
        }

        /// <summary>Destroys at once: OnDisable then OnDestroy for the subtree, then the objects read as null.</summary>
        internal static void DestroyObject(Object obj)
        {
            // Destruction happens at once, with OnDisable and OnDestroy run inside this call.
            // Unity delays Object.Destroy until after the current Update loop, so there the object
            // stays usable until then.
            if (!obj || obj.dying) return;
            if (obj is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
            obj.dying = true;
            if (obj is Behaviour one) { Kill(new List<Behaviour> { one }); one.gameObject.components.Remove(one); return; }
            if (obj is not GameObject go) { obj.destroyed = true; if (obj is Component c) c.gameObject.components.Remove(c); return; }
            var gos = new List<GameObject>();
            Collect(go, gos);
            var bs = new List<Behaviour>();
            foreach (var g in gos) { g.dying = true; foreach (var c in g.components) if (c is Behaviour b) bs.Add(b); }
            Kill(bs);
            foreach (var g in gos) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
            go.transform.SetParentRaw(null);
        }

        static void Collect(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (var t in go.transform.children) Collect(t.gameObject, into);
        }

        static void Kill(List<Behaviour> bs)
        {
            foreach (var b in bs) b.dying = true;
            foreach (var b in bs) if (b.onEnabled) { b.onEnabled = false; Call(b, "OnDisable", noArgs); }
            foreach (var b in bs) if (b.awoken) Call(b, "OnDestroy", noArgs);
            foreach (var b in bs)
            {
                b.destroyed = true;
                if (b is MonoBehaviour mb) { StopCoroutines(mb); invokes.RemoveAll(i => i.target == (object)mb); }
            }
        }
    }
}
